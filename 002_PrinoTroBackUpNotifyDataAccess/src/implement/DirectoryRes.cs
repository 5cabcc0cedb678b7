/*
 * Holds the directory list loaded from ConfigFile\Directory.xml and serves inserts, merges,
 * lookups and deletes against that in-memory list; it writes back only on SaveToFile. GetNotifys
 * and GetTemplate instead read files on every call. The mapping file is read through a new
 * XMLHelper, each mapped notifier Id is resolved through a new NotifyRes that loads Notifyer.xml,
 * and the template comes from MailTemplate.xml. These two methods therefore see only data already
 * saved to disk, not unsaved edits held by other repository instances.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using PrinoTro.BackUp.Notify.Domain;

namespace PrinoTro.BackUp.Notify.DataAccess.implement
{
    /// <summary>
    /// 文件资源库的维护类
    /// </summary>
    public class DirectoryRes : IDirectory
    {
        /// <summary>
        /// 目录数据表
        /// </summary>
        List<Domain.Directory> directories;
        /// <summary>
        /// XML文件操作类
        /// </summary>
        XMLHelper xmlHelper;
        /// <summary>
        /// 初始化对象
        /// </summary>
        public DirectoryRes()
        {
            xmlHelper = new XMLHelper(AppDomain.CurrentDomain.BaseDirectory + "ConfigFile\\Directory.xml");
            directories = xmlHelper.GetNodes<Domain.Directory>();
        }
        /// <summary>
        /// 插入某个文件夹
        /// </summary>
        /// <param name="directory">文件夹</param>
        /// <returns></returns>
        public string InsertDirectory(Domain.Directory directory)
        {
            string result = null;
            try
            {
                directories.Add(directory);
                // For a null argument, Add succeeds first and reading ID throws, so the method
                // returns null with the null entry already in the list.
                result = directory.ID;
            }
            catch (Exception ex)
            {
                result = null;
            }
            return result;
        }

        /// <summary>
        /// 获取目录集合
        /// </summary>
        /// <returns>文档集合</returns>
        public List<Domain.Directory> GetDirectorys()
        {
            return directories;
        }

        /// <summary>
        /// Merges the argument into every cached entry with the same ID, keeping the stored value
        /// for each field the argument leaves null, empty or non-positive. It returns the argument,
        /// not the stored entry, whether or not any match was found.
        /// </summary>
        public Domain.Directory UpdateDirectory(Domain.Directory directory)
        {
            for (int i = 0; i < directories.Count; i++)
            {
                if (directories[i].ID == directory.ID)
                {
                    directories[i].Name = string.IsNullOrEmpty(directory.Name) ? directories[i].Name : directory.Name;
                    // Keeps the later of the two times; for example, a stored 10:00 and an
                    // incoming 09:00 leaves 10:00.
                    directories[i].LastChangeTime = DateTime.Compare(directories[i].LastChangeTime, directory.LastChangeTime) > 0 ? directories[i].LastChangeTime : directory.LastChangeTime;
                    // A MaxSize of 0 or less means keep the stored value, so an update cannot
                    // lower it to 0; RealSize below follows the same rule.
                    directories[i].MaxSize = directory.MaxSize > 0 ? directory.MaxSize : directories[i].MaxSize;
                    directories[i].Notifys = directory.Notifys != null ? directory.Notifys : directories[i].Notifys;
                    directories[i].RealSize = directory.RealSize > 0 ? directory.RealSize : directories[i].RealSize;
                    directories[i].Template = directory.Template != null ? directory.Template : directories[i].Template;
                    directories[i].Address = string.IsNullOrEmpty(directory.Address) ? directories[i].Address : directory.Address;
                    directories[i].BackUpServer = string.IsNullOrEmpty(directory.BackUpServer) ? directories[i].BackUpServer : directory.BackUpServer;
                }
            }

            return directory;
        }

        /// <summary>
        /// 根据主键查找目录
        /// </summary>
        /// <param name="id">目录id</param>
        /// <returns></returns>
        public Domain.Directory GetDirectiryById(string id)
        {
            // Returns the first entry with that ID, or null when none has it.
            foreach (var item in directories)
            {
                if (item.ID == id)
                {
                    return item;
                }
            }
            return null;
        }
        /// <summary>
        /// 根据主键Id删除现有目录
        /// </summary>
        /// <param name="id">目录id</param>
        /// <returns>返回目录id</returns>
        public string DeleteDirectoryById(string id)
        {
            var tempDirectory = GetDirectiryById(id);
            if (tempDirectory != null)
            {
                directories.Remove(tempDirectory);
                return tempDirectory.ID;
            }
            else
            {
                // An empty string, not null, signals that no directory had that ID.
                return string.Empty;
            }
        }
        /// <summary>
        /// 获取通知人信息
        /// </summary>
        /// <param name="id">目录Id</param>
        /// <returns>通知人信息集合</returns>
        public List<Domain.Notify> GetNotifys(string id)
        {
            #region 根据ID进行匹配查询

            //创建目录关系对象缓存
            List<DirectoryNotifyMapping> directoryNotifyMappings = null;
            //创建和目录关联的通知人对象集合
            List<Domain.Notify> notifyers = new List<Domain.Notify>();
            //初始化一个notify对象
            NotifyRes notifyRes = new NotifyRes();
            //初始化XML文件操作实例
            XMLHelper xmlHelper = new XMLHelper(AppDomain.CurrentDomain.BaseDirectory + "ConfigFile\\DirectoryNotifyMaping.xml");
            //获取XML文件数据
            directoryNotifyMappings = xmlHelper.GetNodes<DirectoryNotifyMapping>();
            //查询集合
            if (directoryNotifyMappings != null)
                directoryNotifyMappings = directoryNotifyMappings.Where(directoryNotifyMapping => directoryNotifyMapping.DirectoryId == id).ToList();


            //匹配
            foreach (var temp in directoryNotifyMappings)
            {
                // Mappings that point to a notifier missing from Notifyer.xml are skipped.
                if (notifyRes.GetNotifyById(temp.NotifyId) != null)
                    notifyers.Add(notifyRes.GetNotifyById(temp.NotifyId));//获取通知人对象数据
            }
            #endregion

            // No matching notifier gives null rather than an empty list, so callers must check for
            // null.
            return notifyers.Count > 0 ? notifyers : null;
        }
        /// <summary>
        /// 获取系统设置模板，默认为第一个
        /// </summary>
        /// <returns></returns>
        public Domain.ObjectValue.SendTemplate GetTemplate()
        {
            //初始化XML文件操作实例
            XMLHelper xmlHelper = new XMLHelper(AppDomain.CurrentDomain.BaseDirectory + "ConfigFile\\MailTemplate.xml");
            //获取xml数据
            List<Domain.ObjectValue.SendTemplate> result = xmlHelper.GetNodes<Domain.ObjectValue.SendTemplate>();
            //返回第一个模板
            return result != null && result.Count > 0 ? result[0] : null;
        }
        /// <summary>
        /// 保存到File
        /// </summary>
        /// <returns>存储成功或者失败</returns>
        public bool SaveToFile()
        {
            // Only the cached list is written, replacing the whole file; GetNotifys and
            // GetTemplate results are not part of it.
            return xmlHelper.SaveToFile<Domain.Directory>(directories);
        }
    }
}
