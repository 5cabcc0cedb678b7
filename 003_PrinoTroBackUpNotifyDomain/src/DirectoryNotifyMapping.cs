/*
 * Records one link between a folder and a person to notify as three strings: its own Id and the
 * two related IDs. Each property passes values straight to its field, and nothing here checks that
 * either ID matches an existing object.
 */
namespace PrinoTro.BackUp.Notify.Domain
{
    /// <summary>
    /// 文件与通知人的关系对象
    /// </summary>
    public class DirectoryNotifyMapping
    {
        #region Fields
        private string id;
        private string directoryId;
        private string notifyId;
        #endregion

        #region public Propertys
        /// <summary>
        /// 编号
        /// </summary>
        public string Id
        {
            get { return id; }
            set { id = value; }
        }
        /// <summary>
        /// 文件编号
        /// </summary>
        public string DirectoryId
        {
            get { return directoryId; }
            set { directoryId = value; }
        }
        /// <summary>
        /// 通知者编号
        /// </summary>
        public string NotifyId
        {
            get { return notifyId; }
            set { notifyId = value; }
        }
        #endregion
    }
}
