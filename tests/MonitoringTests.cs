/*
 * Tests folder watching end to end on real temporary folders. The first test writes 3 MiB and 2
 * MiB files and starts monitoring. It waits for the measured size, then checks that creating,
 * appending to and deleting a file each log a line tagged with the server. It also checks that
 * stopping saves the new size and time and that nothing is logged afterwards. The second test
 * locks a subfolder with chmod, arms the watcher as nobody, and expects changes in the top folder
 * still to be logged. Both tests delete their folder in finally.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Threading;
using NUnit.Framework;
using PrinoTro.BackUp.Notify.Common;
using PrinoTro.BackUp.Notify.DataAccess.implement;

namespace PrinoTro.BackUp.Notify.Tests
{
    [TestFixture]
    public class MonitoringTests
    {
        private static void WriteMiB(string path, int mebibytes)
        {
            // Writes a zero-filled file of mebibytes × 1024 × 1024 bytes; for example, 3 gives
            // 3,145,728 bytes.
            File.WriteAllBytes(path, new byte[mebibytes * 1024 * 1024]);
        }

        /// <summary>
        /// Calls chmod from libc, which ties this test to Unix; it returns 0 on success.
        /// </summary>
        [DllImport("libc", SetLastError = true)]
        private static extern int chmod(string path, uint mode);

        private static List<string> ServerLines(Front front, string kind, string server = "SRV-WATCH")
        {
            List<string> log = front.Config.getLog() ?? new List<string>();
            // Keeps lines that start with "[server]<" and contain kind. For example,
            // "[SRV-WATCH]<time><Create>/tmp/x/new.txt" matches "><Create>". The server prefix
            // keeps out lines that other tests add to the shared log.
            return log.Where(s => s.StartsWith("[" + server + "]<") && s.Contains(kind)).ToList();
        }

        [Test]
        public void MonitoringLogsEachChangeAndStoppingSavesTheMeasuredSize()
        {
            string folder = Path.Combine(Path.GetTempPath(), "backup-" + Guid.NewGuid());
            System.IO.Directory.CreateDirectory(Path.Combine(folder, "sub"));
            WriteMiB(Path.Combine(folder, "a.bin"), 3);
            WriteMiB(Path.Combine(folder, "sub", "b.bin"), 2);
            try
            {
                Front front = new Front();
                Domain.Directory directory = front.AddDirectory("SRV-WATCH", folder);
                front.Config.monitoring();
                // The watcher is armed on its own thread right after the folder is measured.
                Assert.That(DataFiles.WaitFor(() => directory.RealSize == 5), Is.True);
                // Leaves the watcher time to be armed before the first change is made.
                Thread.Sleep(1000);

                string file = Path.Combine(folder, "sub", "new.txt");
                File.WriteAllText(file, "x");
                // Each WaitFor polls for up to ten seconds.
                Assert.That(DataFiles.WaitFor(() => ServerLines(front, "><Create>").Any(s => s.EndsWith("new.txt"))), Is.True);
                File.AppendAllText(file, "y");
                Assert.That(DataFiles.WaitFor(() => ServerLines(front, "><Edit>").Any(s => s.EndsWith("new.txt"))), Is.True);
                File.Delete(file);
                Assert.That(DataFiles.WaitFor(() => ServerLines(front, "><Delete>").Any(s => s.EndsWith("new.txt"))), Is.True);
                // Stopping measures the folder again, with the file added while it was watched.
                WriteMiB(Path.Combine(folder, "c.bin"), 2);
                Assert.That(DataFiles.WaitFor(() => ServerLines(front, "><Create>").Any(s => s.EndsWith("c.bin"))), Is.True);

                front.Config.stopMonitoring();
                Domain.Directory saved = new DirectoryRes().GetDirectiryById(directory.ID);
                // 3 + 2 + 2 MiB gives 7; new.txt was deleted before the folder was measured again.
                Assert.That(saved.RealSize, Is.EqualTo(7));
                Assert.That(saved.LastChangeTime, Is.GreaterThan(DateTime.Now.AddMinutes(-5)));

                // ">" matches every line for this server, so this counts all of them; the count
                // must stay the same after the later write.
                int logged = ServerLines(front, ">").Count;
                File.WriteAllText(Path.Combine(folder, "after.txt"), "z");
                Thread.Sleep(1500);
                Assert.That(ServerLines(front, ">").Count, Is.EqualTo(logged));
            }
            finally
            {
                System.IO.Directory.Delete(folder, true);
            }
        }

        [Test]
        public void AFolderWithASubfolderThatDeniesAccessIsStillWatched()
        {
            string folder = Path.Combine(Path.GetTempPath(), "backup-" + Guid.NewGuid());
            string locked = Path.Combine(folder, "locked");
            System.IO.Directory.CreateDirectory(locked);
            // Octal 755 lets nobody enter the top folder, and mode 0 shuts nobody out of the
            // subfolder.
            Assert.That(chmod(folder, Convert.ToUInt32("755", 8)), Is.EqualTo(0));
            Assert.That(chmod(locked, 0), Is.EqualTo(0));
            try
            {
                Front front = new Front();
                Domain.Directory directory = front.AddDirectory("SRV-LOCKED", folder);
                // The watcher is armed as nobody, to whom the subfolder denies access.
                Nobody.Run(() => ThreadCommon.CreateThread(directory).Join());

                File.WriteAllText(Path.Combine(folder, "new.txt"), "x");
                Assert.That(DataFiles.WaitFor(() => ServerLines(front, "><Create>", "SRV-LOCKED").Any(s => s.EndsWith("new.txt"))), Is.True);
                // Monitoring is stopped before finally deletes the folder.
                front.Config.stopMonitoring();
            }
            finally
            {
                System.IO.Directory.Delete(folder, true);
            }
        }
    }
}
