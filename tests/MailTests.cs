/*
 * Runs a local netDumbster SMTP server for the whole fixture and checks what mailSend delivers.
 * The server collects every mail from both tests, so MailsTo filters by recipient, and each test
 * uses its own addresses and server names. One test expects a single mail to all of a directory's
 * notifiers, carrying the quota, the used space and the server's log line, with the log cleared
 * afterwards. The other expects the failure subject when no log line names the server.
 */
using System.Collections.Generic;
using System.Linq;
using netDumbster.smtp;
using NUnit.Framework;
using PrinoTro.BackUp.Notify.Common;

namespace PrinoTro.BackUp.Notify.Tests
{
    [TestFixture]
    public class MailTests
    {
        /// <summary>
        /// Both tests share this server; it is started once and stopped once.
        /// </summary>
        private SimpleSmtpServer smtp;

        [OneTimeSetUp]
        public void StartSmtp()
        {
            // sendMail always uses port 25; EmailServer in App.config points at this machine.
            smtp = SimpleSmtpServer.Start(25);
        }

        [OneTimeTearDown]
        public void StopSmtp()
        {
            smtp.Stop();
        }

        private List<SmtpMessage> MailsTo(string address)
        {
            // A mail addressed to several people counts for each of them.
            return smtp.ReceivedEmail.Where(m => m.ToAddresses.Any(a => a.Address == address)).ToList();
        }

        [Test]
        public void TheReportMailReachesEveryNotifierAndClearsTheLog()
        {
            Front front = new Front();
            Domain.Directory directory = front.AddDirectory("SRV-MAIL", null);
            front.Config.updateDNMapping(directory.ID, new List<Domain.Notify> { front.AddNotify("Ann", "ann@example.org"), front.AddNotify("Bob", "bob@example.org") });
            string line = "[SRV-MAIL]<now><Create>/backup/a.txt";
            LogCommon.Write(line);

            front.Config.mailSend();

            List<SmtpMessage> mails = MailsTo("ann@example.org");
            Assert.That(mails.Count, Is.EqualTo(1));
            // One message carries both recipients; it is not sent once per notifier.
            Assert.That(mails[0].ToAddresses.Select(a => a.Address), Is.EquivalentTo(new[] { "ann@example.org", "bob@example.org" }));
            Assert.That(mails[0].Subject, Is.EqualTo("服务器数据备份成功"));
            string body = mails[0].MessageParts[0].BodyData;
            Assert.That(body, Does.Contain("服务器名称:SRV-MAIL"));
            // The 100 comes from the quota Front.AddDirectory sets. Nothing in this test monitors
            // the directory, so the used space is expected to be 0.
            Assert.That(body, Does.Contain("服务器备份配额：100MB"));
            Assert.That(body, Does.Contain("服务器备份已用空间：0MB"));
            Assert.That(body, Does.Contain(line));
            Assert.That(front.Config.getLog(), Is.Null);
        }

        [Test]
        public void AServerWithNoLogLineGetsTheFailureMail()
        {
            Front front = new Front();
            Domain.Directory directory = front.AddDirectory("SRV-NOLOG", null);
            front.Config.updateDNMapping(directory.ID, new List<Domain.Notify> { front.AddNotify("Carl", "carl@example.org") });
            // This line is tagged with another server, so SRV-NOLOG has no line of its own.
            LogCommon.Write("[SRV-ELSE]<now><Create>/backup/b.txt");

            front.Config.mailSend();

            List<SmtpMessage> mails = MailsTo("carl@example.org");
            Assert.That(mails.Count, Is.EqualTo(1));
            Assert.That(mails[0].Subject, Is.EqualTo("服务器数据备份失败"));
        }
    }
}
