using System.Collections.Generic;
using PrinoTro.BackUp.Notify.Domain;

namespace PrinoTro.BackUp.Notify.DataAccess
{
    /// <summary>
    /// 管理目录和通知人的接口
    /// </summary>
    public interface IDNMapping
    {
        /// <summary>
        /// 插入目录和通知人的关系
        /// </summary>
        /// <param name="directoryNotifyMapping">目录和通知人的关系</param>
        /// <returns>返回当前关系Id</returns>
        string InsertDN(Domain.DirectoryNotifyMapping directoryNotifyMapping);
        /// <summary>
        /// 删除某个关系
        /// </summary>
        /// <param name="directoryNotifyMapping">目录和通知人的关系对象</param>
        /// <returns>关系Id</returns>
        string DeleteDN(Domain.DirectoryNotifyMapping directoryNotifyMapping);
        /// <summary>
        /// 根据Id获取关系对象
        /// </summary>
        /// <param name="id">关系Id</param>
        /// <returns>目录和通知人的关系对象</returns>
        Domain.DirectoryNotifyMapping GetDNById(string id);
        /// <summary>
        /// 获取关系表
        /// </summary>
        /// <returns>返回关系表</returns>
        List<Domain.DirectoryNotifyMapping> GetDNs();
        /// <summary>
        /// 保存到xml文件中
        /// </summary>
        /// <returns>返回成功或者失败的消息</returns>
        bool SaveToFile();

    }
}
