using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.InteropServices;
using System.Threading;
using NUnit.Framework;
using PrinoTro.BackUp.Notify.Presenter;
using PrinoTro.BackUp.Notify.Presenter.ViewInterfaces;
using PrinoTro.BackUp.Notify.Service;

namespace PrinoTro.BackUp.Notify.Tests
{
    /// <summary>
    /// Resets the data files and the log once, before the process-wide repositories read them.
    /// </summary>
    [SetUpFixture]
    public class DataFiles
    {
        [OneTimeSetUp]
        public void Reset()
        {
            foreach (string name in new[] { "Directory.xml", "Notifyer.xml", "DirectoryNotifyMaping.xml" })
                File.WriteAllText(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "ConfigFile", name), "<DocumentValue />");
            File.WriteAllText(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Log", "Log.txt"), string.Empty);
        }

        /// <summary>
        /// Polls until the condition holds or ten seconds pass.
        /// </summary>
        public static bool WaitFor(Func<bool> condition)
        {
            for (int i = 0; i < 100 && !condition(); i++)
                Thread.Sleep(100);
            return condition();
        }
    }

    /// <summary>
    /// Runs an action as the unprivileged user nobody, who may read root's files but not write
    /// them, and may not open a folder with mode 000.
    /// </summary>
    public static class Nobody
    {
        [DllImport("libc", SetLastError = true)]
        private static extern int seteuid(uint euid);

        public static void Run(Action action)
        {
            Assert.That(seteuid(65534), Is.EqualTo(0));
            try
            {
                action();
            }
            finally
            {
                seteuid(0);
            }
        }
    }

    public class TestNotifyWinView : INotifyWinView
    {
        public void DataBindGrid(List<Domain.Notify> notifies) { }
        public Reflush reflush { get; set; }
        public NotifyAdd notifyAdd { get; set; }
        public NotifyDelete notifyDelete { get; set; }
        public NotifyUpdate notifyUpdate { get; set; }
    }

    public class TestDirectoryWinView : IDirectoryWinView
    {
        public void DataBindDirectiry(List<Domain.Directory> directories) { }
        public DirectiryAdd directoryAdd { get; set; }
        public DirectoryDelete directoryDelete { get; set; }
        public DirectoryUpdate directoryUpdate { get; set; }
        public flashList reflash { get; set; }
    }

    public class TestConfigParameterView : IConfigParameterView
    {
        public ChangeSelectDirectory changeSelectDirectory { get; set; }
        public UpdateDNMapping updateDNMapping { get; set; }
        public Monitoring monitoring { get; set; }
        public Monitoring stopMonitoring { get; set; }
        public GetLog getLog { get; set; }
        public MailSend mailSend { get; set; }
        public void DatabindDirectory(List<Domain.Directory> directories) { }
        public void DataBindNotifys(List<Domain.Notify> notifies) { }
    }

    /// <summary>
    /// Joins the services, presenters and test views as a front end does.
    /// </summary>
    public class Front
    {
        public TestNotifyWinView Notifies = new TestNotifyWinView();
        public TestDirectoryWinView Directories = new TestDirectoryWinView();
        public TestConfigParameterView Config = new TestConfigParameterView();

        public Front()
        {
            DirectoryService directoryService = new DirectoryService();
            NotifyService notifyService = new NotifyService();
            new NotifyWinPresenter(Notifies, notifyService).Init();
            new DirectoryWinPresenter(Directories, directoryService).Init();
            new ConfigParameterPresenter(Config, directoryService, notifyService).Init();
        }

        public Domain.Notify AddNotify(string name, string email)
        {
            Domain.Notify notify = new Domain.Notify { ID = Guid.NewGuid().ToString(), Name = name, Email = email };
            Assert.That(Notifies.notifyAdd(notify), Is.True);
            return notify;
        }

        /// <summary>
        /// Adds a directory and returns it as the list holds it; the server name must be unique.
        /// </summary>
        public Domain.Directory AddDirectory(string server, string address)
        {
            Assert.That(Directories.directoryAdd("dir " + server, 100, server, address), Is.True);
            return Directories.reflash().Find(d => d.BackUpServer == server);
        }
    }
}
