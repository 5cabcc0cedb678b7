/*
 * Holds one backed-up folder as plain mutable data: ID, address, name, used and maximum capacity,
 * backup server, two timestamps, the people to notify and the message template. Each property only
 * reads or writes its private field, so nothing is computed and no setter checks its value.
 */
using System;
using System.Collections.Generic;

namespace PrinoTro.BackUp.Notify.Domain
{
    /// <summary>
    /// 文件夹
    /// </summary>
    public class Directory
    {
        #region Fields
        private string id;
        private string address;
        private string name;
        /// <summary>
        /// Nothing ties this to maxSize, so a used size larger than the maximum is stored as given.
        /// </summary>
        private int realSize;
        private int maxSize;
        private string backUpServer;
        /// <summary>
        /// Both DateTime fields hold DateTime.MinValue until set, since neither has an initializer.
        /// </summary>
        private DateTime lastChangeTime;
        private DateTime createTime;
        /// <summary>
        /// Null until assigned, so a list must be set before anything is added through Notifys.
        /// </summary>
        private List<Notify> notifys;
        private Domain.ObjectValue.SendTemplate template;
        #endregion

        #region public Propertys
        /// <summary>
        /// 文件编号
        /// </summary>
        public string ID
        {
            get { return id; }
            set { id = value; }
        }
        /// <summary>
        /// 文件夹地址
        /// </summary>
        public string Address
        {
            get { return address; }
            set { address = value; }
        }
        /// <summary>
        /// 名称
        /// </summary>
        public string Name
        {
            get { return name; }
            set { name = value; }
        }
        /// <summary>
        /// 已用容量
        /// </summary>
        public int RealSize
        {
            get { return realSize; }
            set { realSize = value; }
        }
        /// <summary>
        /// 最大可用容量
        /// </summary>
        public int MaxSize
        {
            get { return maxSize; }
            set { maxSize = value; }
        }
        /// <summary>
        /// 备份服务器
        /// </summary>
        public string BackUpServer
        {
            get { return backUpServer; }
            set { backUpServer = value; }
        }
        /// <summary>
        /// 最后更改时间
        /// </summary>
        public DateTime LastChangeTime
        {
            get { return lastChangeTime; }
            set { lastChangeTime = value; }
        }
        /// <summary>
        /// 创建时间
        /// </summary>
        public DateTime CreateTime
        {
            get { return createTime; }
            set { createTime = value; }
        }
        /// <summary>
        /// 联系人列表
        /// </summary>
        public List<Notify> Notifys
        {
            get { return notifys; }
            // Keeps the caller's list reference, so later changes the caller makes to that list
            // appear here too.
            set { notifys = value; }
        }
        /// <summary>
        /// 通知模板
        /// </summary>
        public Domain.ObjectValue.SendTemplate Template
        {
            get { return template; }
            // Null until assigned; the SendTemplate object is held by reference, not copied.
            set { template = value; }
        }
        #endregion
    }
}
