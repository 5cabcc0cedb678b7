/*
 * Caches notifier records loaded from ConfigFile\Notifyer.xml when constructed, and serves add,
 * update, lookup and delete on that in-memory list. SaveToFile rewrites the file with the whole
 * list. DirectoryRes creates a fresh instance for each GetNotifys call just to look notifiers up
 * by ID, so those lookups see only what is already saved.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using PrinoTro.BackUp.Notify.Domain;

namespace PrinoTro.BackUp.Notify.DataAccess.implement
{
    /// <summary>
    /// 通告机制
    /// </summary>
    public class NotifyRes:INotify
    {
        /// <summary>
        /// 通知人的缓存集合
        /// </summary>
        List<Domain.Notify> notifies = null;
        /// <summary>
        /// XML文件操作实例
        /// </summary>
        XMLHelper xmlHelper = null;
        /// <summary>
        /// 初始化对象
        /// </summary>
        public NotifyRes()
        {
            xmlHelper = new XMLHelper(AppDomain.CurrentDomain.BaseDirectory + "ConfigFile\\Notifyer.xml");
            notifies = xmlHelper.GetNodes<Domain.Notify>();
        }
        /// <summary>
        /// 插入一个通知人对象到资源集合中
        /// </summary>
        /// <param name="notify">通知人对象</param>
        /// <returns>通知人Id</returns>
        public string InsertNotify(Domain.Notify notify)
        {
            string result=null;
            try
            {
                // There is no duplicate check; a second notifier with the same ID is kept, and
                // lookups return the first one.
                notifies.Add(notify);
                result = notify.ID;
            }
            catch (Exception ex)
            {
                result = null;
            }
            return result;

        }
        /// <summary>
        /// 获取通知人集合
        /// </summary>
        /// <returns>通知人集合</returns>
        public List<Domain.Notify> GetNotifys()
        {
            // An empty cache returns null rather than an empty list; otherwise the cached list
            // itself is returned.
            return notifies.Count>0?notifies:null;
        }
        /// <summary>
        /// 更新通知人
        /// </summary>
        /// <param name="notify">通知人对象</param>
        /// <returns>通知人对象</returns>
        public Domain.Notify UpdateNotify(Domain.Notify notify)
        {
            try
            {
                // Every entry with a matching ID gets the argument's Name and Email, even null or
                // empty ones, unlike the merge in DirectoryRes. The argument is returned even when
                // nothing matched.
                for (int i = 0; i < notifies.Count; i++)
                {
                    if (notifies[i].ID == notify.ID)
                    {
                        notifies[i].Name = notify.Name;
                        notifies[i].Email = notify.Email;
                    }
                }
            }
            catch (Exception ex)
            {
                return null;
            }
            return notify;
        }
        /// <summary>
        /// 根据id获取某个通知人对象
        /// </summary>
        /// <param name="id">id</param>
        /// <returns>通知人对象</returns>
        public Domain.Notify GetNotifyById(string id)
        {
            var result = notifies.Where(p => p.ID == id);
            // Where never returns null, so the result is the first notifier with that ID, or null
            // when none matches.
            return result!=null && result.Count()>0 ? result.FirstOrDefault() : null;
        }
        /// <summary>
        /// 根据Id删除某个通知人
        /// </summary>
        /// <param name="id">通知人Id</param>
        /// <returns>成功为true；否则为false</returns>
        public bool DeleteNotify(string id)
        {
            int i;
            for (i = 0; i < notifies.Count; i++)
            {
                if (notifies[i].ID == id)
                {
                    break;
                }
            }

            // i reaches Count only when no entry matched, so false means nothing was removed, and
            // only the first match is removed.
            if (i != notifies.Count)
            {
                notifies.Remove(notifies[i]);
                return true;
            }
            return false;
        }
        /// <summary>
        /// 根据Notify资源库对象，生成XML文档
        /// </summary>
        /// <returns>成功为true；否则为false</returns>
        public bool SaveToFile()
        {
          // The file keeps only the notifiers in the cache, so any removed here disappear from
          // disk once this succeeds.
          return  xmlHelper.SaveToFile<Domain.Notify>(notifies);
        }
    }
}
