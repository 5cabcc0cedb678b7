/*
 * Covers three reads. A line written with LogCommon.Write comes back from getLog. The first mail
 * template is read through the container's IDirectory. A data file that does not exist makes
 * XMLHelper throw an ArgumentNullException whose ParamName holds the error code.
 */
using System;
using System.IO;
using NUnit.Framework;
using PrinoTro.BackUp.Notify.Common;
using PrinoTro.BackUp.Notify.DataAccess;
using Unity;

namespace PrinoTro.BackUp.Notify.Tests
{
    [TestFixture]
    public class LogAndTemplateTests
    {
        [Test]
        public void GetLogReadsTheLoggedLines()
        {
            // The timestamp keeps this line apart from lines that other tests write to the same
            // log.
            string line = "[SRV-LOG]<" + DateTime.Now + "><Create>/backup/log.txt";
            Assert.That(LogCommon.Write(line), Is.True);
            Assert.That(new Front().Config.getLog(), Has.Member(line));
        }

        [Test]
        public void GetTemplateReadsTheFirstMailTemplate()
        {
            Domain.ObjectValue.SendTemplate template = DataAccessIOC.Current.Resolve<IDirectory>().GetTemplate();
            Assert.That(template.Title, Is.EqualTo("服务器数据备份通知"));
            Assert.That(template.BodyContent, Is.Not.Empty);
        }

        [Test]
        public void AMissingDataFileThrowsError100003()
        {
            // A fresh GUID as the file name makes sure the file does not exist.
            string missing = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".xml");
            ArgumentNullException error = Assert.Throws<ArgumentNullException>(() => new XMLHelper(missing).GetNodes<Domain.Notify>());
            Assert.That(error.ParamName, Is.EqualTo("Error:100003"));
        }
    }
}
