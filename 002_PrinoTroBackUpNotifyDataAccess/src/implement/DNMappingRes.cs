/*
 * Keeps directory-to-notifier mapping records in memory, loaded once from
 * ConfigFile\DirectoryNotifyMaping.xml under the application base directory when the instance is
 * built. Insert, delete and lookups only change or read this cached list. Nothing reaches the file
 * until SaveToFile writes the whole list back through XMLHelper.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using PrinoTro.BackUp.Notify.Domain;

namespace PrinoTro.BackUp.Notify.DataAccess.implement
{
    /// <summary>
    /// 目录和通知人关系
    /// </summary>
    public class DNMappingRes : IDNMapping
    {
        /// <summary>
        /// 缓存集合
        /// </summary>
        List<DirectoryNotifyMapping> directoryNotifyMappings;
        /// <summary>
        /// 操作XML文件的实例
        /// </summary>
        XMLHelper xmlHelper;
        /// <summary>
        /// 初始化对象
        /// </summary>
        public DNMappingRes()
        {
            xmlHelper = new XMLHelper(AppDomain.CurrentDomain.BaseDirectory + "ConfigFile\\DirectoryNotifyMaping.xml");
            // If the file cannot be read, GetNodes throws and the constructor fails with it.
            directoryNotifyMappings = xmlHelper.GetNodes<DirectoryNotifyMapping>();
        }
        /// <summary>
        /// 插入目录和通知人的关系
        /// </summary>
        /// <param name="directoryNotifyMapping">目录和通知人的关系</param>
        /// <returns>返回当前关系Id</returns>
        public string InsertDN(Domain.DirectoryNotifyMapping directoryNotifyMapping)
        {
            // There is no duplicate check, so a record with an existing Id is added again, and
            // GetDNById then returns the earlier one.
            directoryNotifyMappings.Add(directoryNotifyMapping);
            return directoryNotifyMapping.Id;
        }
        /// <summary>
        /// 删除某个关系
        /// </summary>
        /// <param name="directoryNotifyMapping">目录和通知人的关系对象</param>
        /// <returns>关系Id</returns>
        public string DeleteDN(Domain.DirectoryNotifyMapping directoryNotifyMapping)
        {
            int i;
            for (i = 0; i < directoryNotifyMappings.Count; i++)
            {
                if (directoryNotifyMappings[i].Id == directoryNotifyMapping.Id)
                {
                    break;
                }
            }
            // i equals Count only when the scan found no match, so only the first record with that
            // Id is removed.
            if (i != directoryNotifyMappings.Count)
                directoryNotifyMappings.Remove(directoryNotifyMappings[i]);
            // The argument's Id is returned whether or not a record was removed.
            return directoryNotifyMapping.Id;
        }
        /// <summary>
        /// 根据Id获取关系对象
        /// </summary>
        /// <param name="id">关系Id</param>
        /// <returns>目录和通知人的关系对象</returns>
        public Domain.DirectoryNotifyMapping GetDNById(string id)
        {
            var result = directoryNotifyMappings.Where(directoryNotifyMapping => directoryNotifyMapping.Id == id);
            // Where never returns null, so the result is the first match, or null when none
            // exists.
            return result != null ? result.FirstOrDefault() : null;
        }
        /// <summary>
        /// 获取关系表
        /// </summary>
        /// <returns>返回关系表</returns>
        public List<Domain.DirectoryNotifyMapping> GetDNs()
        {
            // The cached list itself is returned, so callers that change it also change what
            // SaveToFile writes.
            return directoryNotifyMappings;
        }
        /// <summary>
        /// 保存到xml文件中
        /// </summary>
        /// <returns>返回成功或者失败的消息</returns>
        public bool SaveToFile()
        {
           return xmlHelper.SaveToFile<DirectoryNotifyMapping>(directoryNotifyMappings);
        }
    }
}
