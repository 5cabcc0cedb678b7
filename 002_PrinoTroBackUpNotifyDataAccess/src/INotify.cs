using System.Collections.Generic;
using PrinoTro.BackUp.Notify.Domain;

namespace PrinoTro.BackUp.Notify.DataAccess
{
    /// <summary>
    /// 管理通知人的资源接口
    /// Notify
    /// </summary>
   public interface INotify
    {
        /// <summary>
        /// 插入一个通知人对象到资源集合中
        /// </summary>
        /// <param name="notify">通知人对象</param>
        /// <returns>通知人Id</returns>
        string InsertNotify(Domain.Notify notify);
        /// <summary>
        /// 获取通知人集合
        /// </summary>
        /// <returns>通知人集合</returns>
        List<Domain.Notify> GetNotifys();
        /// <summary>
        /// 更新通知人
        /// </summary>
        /// <param name="notify">通知人对象</param>
        /// <returns>通知人对象</returns>
        Domain.Notify UpdateNotify(Domain.Notify notify);
        /// <summary>
        /// 根据id获取某个通知人对象
        /// </summary>
        /// <param name="id">id</param>
        /// <returns>通知人对象</returns>
        Domain.Notify GetNotifyById(string id);
        /// <summary>
        /// 根据Id删除某个通知人
        /// </summary>
        /// <param name="id">通知人Id</param>
        /// <returns>成功为true；否则为false</returns>
        bool DeleteNotify(string id);

        /// <summary>
        /// 保存到XML文件中
        /// </summary>
        /// <returns>成功为true；否则为false</returns>
        bool SaveToFile();
    }
}
