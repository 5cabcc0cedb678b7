/*
 * Implements the three view interfaces for a console program. Each bind method prints only the
 * number of items it is handed and counts a null list as zero. Each delegate property is an empty
 * slot that a presenter fills and the calling program then invokes. The views keep no other state.
 */
using System;
using System.Collections.Generic;
using PrinoTro.BackUp.Notify.Presenter.ViewInterfaces;

namespace PrinoTro.BackUp.Notify.Example
{
    /// <summary>
    /// Console views: each prints what its presenter binds and keeps the delegates it is given.
    /// </summary>
    public class ConsoleNotifyWinView : INotifyWinView
    {
        public void DataBindGrid(List<Domain.Notify> notifies)
        {
            Console.WriteLine("notifiers: " + (notifies == null ? 0 : notifies.Count));
        }
        /// <summary>
        /// These start null, so each one must be set by the presenter before the program calls it
        /// to list, add, delete or update notifiers.
        /// </summary>
        public Reflush reflush { get; set; }
        public NotifyAdd notifyAdd { get; set; }
        public NotifyDelete notifyDelete { get; set; }
        public NotifyUpdate notifyUpdate { get; set; }
    }

    public class ConsoleDirectoryWinView : IDirectoryWinView
    {
        public void DataBindDirectiry(List<Domain.Directory> directories)
        {
            Console.WriteLine("directories: " + (directories == null ? 0 : directories.Count));
        }
        public DirectiryAdd directoryAdd { get; set; }
        public DirectoryDelete directoryDelete { get; set; }
        public DirectoryUpdate directoryUpdate { get; set; }
        /// <summary>
        /// Returns the stored directory list; the program searches it to find the directory it has
        /// just added.
        /// </summary>
        public flashList reflash { get; set; }
    }

    public class ConsoleConfigParameterView : IConfigParameterView
    {
        public ChangeSelectDirectory changeSelectDirectory { get; set; }
        public UpdateDNMapping updateDNMapping { get; set; }
        public Monitoring monitoring { get; set; }
        /// <summary>
        /// Uses the same Monitoring delegate type as monitoring, so starting and stopping are
        /// called in the same way.
        /// </summary>
        public Monitoring stopMonitoring { get; set; }
        public GetLog getLog { get; set; }
        public MailSend mailSend { get; set; }
        public void DatabindDirectory(List<Domain.Directory> directories)
        {
            Console.WriteLine("directories to configure: " + (directories == null ? 0 : directories.Count));
        }
        public void DataBindNotifys(List<Domain.Notify> notifies)
        {
            Console.WriteLine("notifiers to link: " + (notifies == null ? 0 : notifies.Count));
        }
    }
}
