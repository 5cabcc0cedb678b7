/*
 * Checks that updateDNMapping makes a directory's links match the given list, adding new pairs and
 * dropping missing ones. It also checks that changeSelectDirectory reports the result and answers
 * null once no links are left.
 */
using System.Collections.Generic;
using System.Linq;
using NUnit.Framework;
using PrinoTro.BackUp.Notify.Service;

namespace PrinoTro.BackUp.Notify.Tests
{
    [TestFixture]
    public class LinkTests
    {
        [Test]
        public void UpdateDNMappingAddsReplacesAndRemovesTheLinksThatChangeSelectDirectoryShows()
        {
            Front front = new Front();
            Domain.Directory directory = front.AddDirectory("SRV-LINK", null);
            Domain.Notify a = front.AddNotify("A", null), b = front.AddNotify("B", null), c = front.AddNotify("C", null);

            front.Config.updateDNMapping(directory.ID, new List<Domain.Notify> { a, b });
            Assert.That(front.Config.changeSelectDirectory(directory.ID).Select(n => n.ID), Is.EquivalentTo(new[] { a.ID, b.ID }));

            front.Config.updateDNMapping(directory.ID, new List<Domain.Notify> { b, c });
            // Going from {a, b} to {b, c} drops a's link, keeps b's and adds c's.
            Assert.That(front.Config.changeSelectDirectory(directory.ID).Select(n => n.ID), Is.EquivalentTo(new[] { b.ID, c.ID }));
            // A pair that is linked already is not linked twice.
            Assert.That(new DirectoryService().AddDNMapping(directory.ID, b.ID), Is.False);

            front.Config.updateDNMapping(directory.ID, new List<Domain.Notify>());
            Assert.That(front.Config.changeSelectDirectory(directory.ID), Is.Null);
        }
    }
}
