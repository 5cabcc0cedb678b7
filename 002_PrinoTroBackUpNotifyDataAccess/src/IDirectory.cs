using System.Collections.Generic;
using PrinoTro.BackUp.Notify.Domain;

namespace PrinoTro.BackUp.Notify.DataAccess
{
    /// <summary>
    /// 管理Directory的对象集合
    /// </summary>
   public interface IDirectory
    {
        /// <summary>
        /// 插入某个文件夹
        /// </summary>
        /// <param name="directory">文件夹</param>
        /// <returns></returns>
        string InsertDirectory(Domain.Directory directory);
        /// <summary>
        /// 获取目录集合
        /// </summary>
        /// <returns>目录集合</returns>
        List<Domain.Directory> GetDirectorys();
        /// <summary>
        /// 更新目录
        /// </summary>
        /// <param name="directory">目录对象</param>
        /// <returns>目录对象</returns>
        Domain.Directory UpdateDirectory(Domain.Directory directory);
        /// <summary>
        /// 根据主键查找目录
        /// </summary>
        /// <param name="id">目录id</param>
        /// <returns></returns>
        Domain.Directory GetDirectiryById(string id);
        /// <summary>
        /// 根据主键Id删除现有目录
        /// </summary>
        /// <param name="id">目录id</param>
        /// <returns></returns>
        string DeleteDirectoryById(string id);
        /// <summary>
        /// 获取通知人信息
        /// </summary>
        /// <param name="id">目录Id</param>
        /// <returns>通知人信息集合</returns>
        List<Domain.Notify> GetNotifys(string id);
        /// <summary>
        /// 获取模板信息
        /// </summary>
        /// <returns>模板信息</returns>
        Domain.ObjectValue.SendTemplate GetTemplate();
        /// <summary>
        /// 保存到xml
        /// </summary>
        /// <returns></returns>
        bool SaveToFile();
    }
}
