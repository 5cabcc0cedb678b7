/*
 * Totals the byte lengths of every file under a directory, descending into each subfolder through
 * recursion, so an empty tree gives 0.
 */
using System.IO;

namespace PrinoTro.BackUp.Notify.Common
{
    public class FileCommon
    {
        /// <summary>
        /// 计算文件大小函数(递归)
        /// </summary>
        /// <param name="directoryInfo"></param>
        /// <returns></returns>
        public static long SummaryFilesSize(DirectoryInfo directoryInfo)
        {
            long size = 0;

            // Lists only this level; an exception here, such as denied access, is not caught and
            // ends the whole sum.
            FileInfo[] files = directoryInfo.GetFiles();

            //文件
            foreach (FileInfo info in files)
            {
                size += info.Length;
            }

            DirectoryInfo[] directoryInfos = directoryInfo.GetDirectories();

            //文件夹
            foreach (DirectoryInfo directory in directoryInfos)
            {
                size += SummaryFilesSize(directory);
            }

            return size;
        }
    }
}
