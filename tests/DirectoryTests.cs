/*
 * Tests the directory list through the same presenters a front end uses, and reads the saved state
 * back through a new DirectoryRes or DNMappingRes. One test covers a partial update, a delete that
 * removes the directory's notifier links, and the listing afterwards. The other checks that
 * deleting an unknown ID answers false.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using NUnit.Framework;
using PrinoTro.BackUp.Notify.DataAccess.implement;
using PrinoTro.BackUp.Notify.Domain;

namespace PrinoTro.BackUp.Notify.Tests
{
    [TestFixture]
    public class DirectoryTests
    {
        [Test]
        public void DirectoriesAreAddedEditedListedAndDeletedWithAllTheirLinks()
        {
            Front front = new Front();
            // A null address is accepted, and Front.AddDirectory sets the quota to 100 MB.
            Domain.Directory directory = front.AddDirectory("SRV-DIR", null);
            Domain.Directory other = front.AddDirectory("SRV-DIR-OTHER", null);

            // An update that gives only the name keeps the other stored fields; a name with the
            // word System in it is saved as it is.
            Assert.That(front.Directories.directoryUpdate(new Domain.Directory { ID = directory.ID, Name = "System backup" }), Is.True);
            // A new repository reads what was saved, not the presenter's list in memory.
            Domain.Directory saved = new DirectoryRes().GetDirectiryById(directory.ID);
            Assert.That(saved.Name, Is.EqualTo("System backup"));
            // The update object left MaxSize at its default, yet the stored 100 is kept.
            Assert.That(saved.MaxSize, Is.EqualTo(100));
            Assert.That(saved.BackUpServer, Is.EqualTo("SRV-DIR"));

            List<Domain.Notify> notifies = new List<Domain.Notify> { front.AddNotify("A", null), front.AddNotify("B", null), front.AddNotify("C", null) };
            front.Config.updateDNMapping(directory.ID, notifies);
            // Linking only A to the other directory means exactly one row must survive the delete,
            // which shows that only the deleted directory's rows go.
            front.Config.updateDNMapping(other.ID, notifies.Take(1).ToList());

            Assert.That(front.Directories.directoryDelete(directory.ID), Is.True);
            Assert.That(front.Directories.reflash().Exists(d => d.ID == directory.ID), Is.False);
            Assert.That(new DirectoryRes().GetDirectiryById(directory.ID), Is.Null);
            List<DirectoryNotifyMapping> rows = new DNMappingRes().GetDNs();
            Assert.That(rows.Count(m => m.DirectoryId == directory.ID), Is.EqualTo(0));
            Assert.That(rows.Count(m => m.DirectoryId == other.ID), Is.EqualTo(1));
        }

        [Test]
        public void DeletingAnUnknownDirectoryAnswersFalse()
        {
            Assert.That(new Front().Directories.directoryDelete(Guid.NewGuid().ToString()), Is.False);
        }
    }
}
