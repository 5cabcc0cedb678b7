using System.IO;
using PrinoTro.BackUp.Notify.Domain;
using System;

namespace PrinoTro.BackUp.Notify.Common
{
    /// <summary>
    /// Watches one Directory's folder, subfolders included, and logs each create, change and delete
    /// to LogCommon with the backup server name.
    /// </summary>
    public class FileWatchCommon
    {
        //文件监视路径名称
        private string path;
        //文件大小
        private long realSize;
        //上次操作时间
        private DateTime lastTime;
        //目录实体类
        private PrinoTro.BackUp.Notify.Domain.Directory directory;
        //文件监视器
        private FileSystemWatcher fileSystemWatcher;



        //构造函数
        public FileWatchCommon(PrinoTro.BackUp.Notify.Domain.Directory directory)
        {
            // A null directory throws here, before any watcher is used.
            this.path = directory.Address;
            this.directory = directory;
            this.fileSystemWatcher = new FileSystemWatcher();
        }

        //判断待监视文件夹是否存在
        private bool Exists()
        {
            DirectoryInfo info = new DirectoryInfo(path);
            bool isSucess = false;
            try
            {
                if (info.Exists)
                {
                    realSize = FileCommon.SummaryFilesSize(info);
                    // Bytes become whole megabytes, truncated: 5,767,168 bytes gives 5 and
                    // 1,048,575 gives 0. Convert.ToInt32 throws past Int32.MaxValue megabytes.
                    this.directory.RealSize = Convert.ToInt32(realSize / (1024 * 1024));
                    isSucess = true;
                }
            }
            catch (Exception)
            {
                // A folder that cannot be measured, such as one with a subfolder that denies
                // access, keeps its last size and is still watched.
                isSucess = info.Exists;
            }
            return isSucess;
        }

        //监视文件目录
        public string Path
        {
            get { return path; }
        }

        //记录文件大小
        public long RealSize
        {
            get { return realSize; }
        }

        //最后操作时间
        public DateTime LastTime 
        {
            get { return lastTime; }
        }

        //配置管理器实体类
        public PrinoTro.BackUp.Notify.Domain.Directory FileDirectory
        {
            get { return directory; }
        }

        #region 文件监视器事件集合
        private void fileSystemWatcher_Changed(object sender, FileSystemEventArgs e)
        {
            if (directory != null)
            {
                // Line format is [server]<local time><Edit>full path.
                LogCommon.Write("[" + directory.BackUpServer + "]<" + DateTime.Now.ToString() + ">" + "<Edit>" + e.FullPath);
                // realSize is measured when monitoring starts and again when it stops, not here:
                // measuring reads the folders, which would raise Changed once more.
                directory.RealSize = Convert.ToInt32(realSize / (1024 * 1024));
                directory.LastChangeTime = DateTime.Now;
            }
        }

        private void fileSystemWatcher_Created(object sender, FileSystemEventArgs e)
        {
            if (directory != null)
            {
                LogCommon.Write("[" + directory.BackUpServer + "]<" +DateTime.Now.ToString() + ">" + "<Create>" + e.FullPath);
                directory.RealSize = Convert.ToInt32(realSize / (1024 * 1024));
                directory.LastChangeTime = DateTime.Now;
            }
        }

        private void fileSystemWatcher_Deleted(object sender, FileSystemEventArgs e)
        {
            if (directory != null)
            {
                LogCommon.Write("[" + directory.BackUpServer + "]<" +DateTime.Now.ToString() + ">" + "<Delete>" + e.FullPath);
                directory.RealSize = Convert.ToInt32(realSize / (1024 * 1024));
                directory.LastChangeTime = DateTime.Now;
            }
        }
        #endregion

        //开始监视目录
        public void Monitoring()
        {
            // A missing folder leaves the watcher unarmed, with no error raised.
            if (Exists())
            {
                fileSystemWatcher.Path = path;
                // LastAccess lets mere reads raise Changed where access times are updated, and a
                // single write can raise Changed more than once.
                fileSystemWatcher.NotifyFilter = NotifyFilters.FileName | NotifyFilters.DirectoryName | NotifyFilters.LastWrite | NotifyFilters.LastAccess;

                // Each call attaches the handlers again, so calling Monitoring twice logs every
                // event twice. Renamed is not subscribed, so renames go unlogged.
                fileSystemWatcher.Changed += new FileSystemEventHandler(fileSystemWatcher_Changed);
                fileSystemWatcher.Created += new FileSystemEventHandler(fileSystemWatcher_Created);
                fileSystemWatcher.Deleted += new FileSystemEventHandler(fileSystemWatcher_Deleted);

                fileSystemWatcher.IncludeSubdirectories = true;
                // Enabled last, after Path and handlers are set, so no event arrives before its
                // handler.
                fileSystemWatcher.EnableRaisingEvents = true;
            }
        }


        //停止监视目录
        public void ShortMonit()
        {
            // Handlers stay attached and the watcher is kept, so setting this back to true resumes
            // logging.
            fileSystemWatcher.EnableRaisingEvents = false;
            // Measured again once no event is raised, so the size saved at stop follows the
            // folder's contents.
            Exists();
        }

    }
}
