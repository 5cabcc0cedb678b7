/*
 * Pairs one directory record with the FileWatchCommon built from it. This gives a thread a
 * parameterless Start to run and the owner a Stop to call later. Start arms the watcher, and Stop
 * disarms it and measures the folder again; both act on the watcher created in the constructor.
 */
using PrinoTro.BackUp.Notify.Domain;

namespace PrinoTro.BackUp.Notify.Common
{
    public class ThreadPackCommon
    {
        //文件监视通用类
        private FileWatchCommon fileWatchCommon;
        //目录实体类
        private PrinoTro.BackUp.Notify.Domain.Directory directory;

        //构造函数
        public ThreadPackCommon(PrinoTro.BackUp.Notify.Domain.Directory directory)
        {
            fileWatchCommon = new FileWatchCommon(directory);
            this.directory = directory;
        }

        //将线程对象进行封装
        public FileWatchCommon FileWacth
        {
            get { return fileWatchCommon; }
        }

        //目录实体类
        public PrinoTro.BackUp.Notify.Domain.Directory Direct
        {
            get { return directory; }
        }

        //开始监视文件目录
        public void Start()
        {
            fileWatchCommon.Monitoring();
        }

        //停止监视文件目录
        public void Stop()
        {
            fileWatchCommon.ShortMonit();
        }
    }
}
