/*
 * Runs the whole notifier workflow from the command line. It builds one DirectoryService and one
 * NotifyService, wires three console views to their presenters, and then acts only through the
 * delegates on the views. It adds a notifier and a directory and links them. It then watches the
 * folder until Enter is pressed, prints the log and the stored directories, and sends the report
 * mail. The delegates are called only after the presenters have been constructed and initialised.
 */
using System;
using System.Collections.Generic;
using PrinoTro.BackUp.Notify.Presenter;
using PrinoTro.BackUp.Notify.Service;

namespace PrinoTro.BackUp.Notify.Example
{
    /// <summary>
    /// Plays the front end's part: PrinoTroBackUpNotifyExample folder server name email
    /// </summary>
    public class Program
    {
        public static int Main(string[] args)
        {
            // Any count other than exactly four prints the usage line and ends with exit code 1.
            if (args.Length != 4)
            {
                Console.WriteLine("usage: PrinoTroBackUpNotifyExample <folder> <server> <name> <email>");
                return 1;
            }
            string folder = args[0], server = args[1];

            DirectoryService directoryService = new DirectoryService();
            NotifyService notifyService = new NotifyService();
            ConsoleNotifyWinView notifyView = new ConsoleNotifyWinView();
            ConsoleDirectoryWinView directoryView = new ConsoleDirectoryWinView();
            ConsoleConfigParameterView configView = new ConsoleConfigParameterView();
            new NotifyWinPresenter(notifyView, notifyService).Init();
            new DirectoryWinPresenter(directoryView, directoryService).Init();
            // Gets the same two service instances as the other presenters instead of new ones.
            new ConfigParameterPresenter(configView, directoryService, notifyService).Init();

            // The ID is a fresh GUID string; the name and email come from the third and fourth
            // arguments.
            Domain.Notify notify = new Domain.Notify { ID = Guid.NewGuid().ToString(), Name = args[2], Email = args[3] };
            Console.WriteLine("notifier added: " + notifyView.notifyAdd(notify));
            // Both the directory name and the server are the server argument, the quota is 1024
            // MB, and the address is the folder.
            Console.WriteLine("directory added: " + directoryView.directoryAdd(server, 1024, server, folder));
            // The newest directory of this server is the one just added.
            Domain.Directory directory = directoryView.reflash().FindLast(d => d.BackUpServer == server && d.Address == folder);
            // If FindLast matched nothing, directory is null and reading its ID throws a
            // NullReferenceException.
            configView.updateDNMapping(directory.ID, new List<Domain.Notify> { notify });

            configView.monitoring();
            Console.WriteLine("Monitoring " + folder + ": change files there, then press Enter.");
            Console.ReadLine();
            configView.stopMonitoring();

            Console.WriteLine("log:");
            // getLog can answer null, so an empty list stands in for it.
            foreach (string line in configView.getLog() ?? new List<string>())
                Console.WriteLine("  " + line);
            Console.WriteLine("directories:");
            foreach (Domain.Directory item in directoryView.reflash())
                Console.WriteLine("  " + item.BackUpServer + " " + item.Address + ": " + item.RealSize + " of " + item.MaxSize + " MB, last change " + item.LastChangeTime);

            configView.mailSend();
            // sendMail clears the log once a mail is sent.
            List<string> left = configView.getLog();
            // A null log counts as zero lines.
            Console.WriteLine("report mail sent; log lines left: " + (left == null ? 0 : left.Count));
            return 0;
        }
    }
}
