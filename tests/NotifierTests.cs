/*
 * Tests the notifier list through the presenters and reads Notifyer.xml again through a new
 * NotifyRes to confirm each save. It also checks that saving as nobody answers false instead of
 * throwing, and that deleting an unknown ID answers false.
 */
using System;
using System.Collections.Generic;
using NUnit.Framework;
using PrinoTro.BackUp.Notify.DataAccess;
using PrinoTro.BackUp.Notify.DataAccess.implement;
using Unity;

namespace PrinoTro.BackUp.Notify.Tests
{
    [TestFixture]
    public class NotifierTests
    {
        [Test]
        public void NotifiersAreAddedEditedListedAndDeleted()
        {
            Front front = new Front();
            Domain.Notify notify = front.AddNotify("Ann", "ann@example.org");
            Assert.That(front.Notifies.reflush().Exists(n => n.ID == notify.ID), Is.True);

            Assert.That(front.Notifies.notifyUpdate(new Domain.Notify { ID = notify.ID, Name = "Ann Lee", Email = "lee@example.org" }), Is.True);
            // A new repository rereads Notifyer.xml, so this checks what was saved.
            Domain.Notify saved = new NotifyRes().GetNotifyById(notify.ID);
            Assert.That(saved.Name, Is.EqualTo("Ann Lee"));
            Assert.That(saved.Email, Is.EqualTo("lee@example.org"));

            Assert.That(front.Notifies.notifyDelete(notify.ID), Is.True);
            List<Domain.Notify> left = front.Notifies.reflush();
            // reflush can answer null once the list is empty, and null counts as not found.
            Assert.That(left == null || !left.Exists(n => n.ID == notify.ID), Is.True);
            Assert.That(new NotifyRes().GetNotifyById(notify.ID), Is.Null);
        }

        [Test]
        public void SavingToADataFileThatCannotBeWrittenAnswersFalse()
        {
            // Resolves the notifier repository from the container.
            INotify notifies = DataAccessIOC.Current.Resolve<INotify>();
            // As nobody the data file cannot be written, so the save answers false; once Run
            // restores root, the same instance saves again.
            Nobody.Run(() => Assert.That(notifies.SaveToFile(), Is.False));
            Assert.That(notifies.SaveToFile(), Is.True);
        }

        [Test]
        public void DeletingAnUnknownNotifierAnswersFalse()
        {
            Assert.That(new Front().Notifies.notifyDelete(Guid.NewGuid().ToString()), Is.False);
        }
    }
}
