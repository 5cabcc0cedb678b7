/*
 * Keeps process-wide lists of watcher threads, their wrappers and the directories they watch,
 * capped at 40 threads. CreateThread wraps a directory in a ThreadPackCommon, records all three
 * and starts a thread that runs the wrapper's Start. StopThread stops every recorded wrapper and
 * then aborts the threads. All state is static, so every caller shares the same lists.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using PrinoTro.BackUp.Notify.Domain;

namespace PrinoTro.BackUp.Notify.Common
{
    public class ThreadCommon
    {
        //头部线程集合
        private static List<Thread> thread = new List<Thread>();
        //线程监视集合
        private static List<ThreadPackCommon> watchCommon = new List<ThreadPackCommon>();
        //头部线程监视目录集合
        private static List<PrinoTro.BackUp.Notify.Domain.Directory> directories = new List<Domain.Directory>();

        //最大线程数
        private const int MaxThreadCount = 40;

        public ThreadCommon()
        {

        }

        /// <summary>
        /// 最大线程数
        /// </summary>
        public static int MaxCount
        {
            get { return MaxThreadCount; }
        }

        /// <summary>
        /// 当前活动线程总数
        /// </summary>
        public static int Count
        {
            get { return thread.Count; }
        }

        /// <summary>
        /// 总线程集合
        /// </summary>
        public static List<Thread> Threads
        {
            get { return ThreadCommon.thread; }
            set { ThreadCommon.thread = value; }
        }

        //目录类集合
        public static List<PrinoTro.BackUp.Notify.Domain.Directory> Directories
        {
            get { return directories; }
        }
        

        /// <summary>
        /// 创建线程并开始(增加线程集合)
        /// </summary>
        public static Thread CreateThread(PrinoTro.BackUp.Notify.Domain.Directory directory)
        {
            Thread myThread = null;
            // When 40 threads are recorded, nothing is added and the caller gets null.
            if (thread.Count < MaxThreadCount)
            {
                ThreadPackCommon pack = new ThreadPackCommon(directory);
                watchCommon.Add(pack);
                directories.Add(pack.Direct);
                // The thread only arms the watcher and then ends; the FileSystemWatcher keeps
                // raising events after the thread finishes.
                myThread = new Thread(pack.Start);
                thread.Add(myThread);
                myThread.Start();
            }
            return myThread;
        }

        /// <summary>
        /// 停止所有线程
        /// </summary>
        public static void StopThread()
        {
            if (thread.Count > 0)
            {
                // An exception from any Stop or Abort ends both loops early and is swallowed.
                try
                {
                    foreach (var c in watchCommon)
                    {
                        // Each Stop turns off the watcher's events and measures its folder again,
                        // so the directory's RealSize is refreshed before the threads are aborted.
                        c.Stop();
                    }
                    // Only the wrapper list is replaced; the thread and directory lists keep their
                    // entries.
                    watchCommon = new List<ThreadPackCommon>();

                    foreach (var x in thread)
                    {
                        x.Abort();
                    }
                }
                catch (Exception) 
                {
                    // ignored
                }
            }
        }

    }
}
