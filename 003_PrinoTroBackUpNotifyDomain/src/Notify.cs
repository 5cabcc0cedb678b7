/*
 * Holds one notifier's identifier, name and email address as plain get and set properties with no
 * checks, so any value, null included, is stored and returned exactly as given.
 */
namespace PrinoTro.BackUp.Notify.Domain
{
    /// <summary>
    /// 通知人
    /// </summary>
    public class Notify
    {
        #region Fields
        /// <summary>
        /// The callers shown fill this with a new GUID string.
        /// </summary>
        private string id;
        private string name;
        private string email;
        #endregion

        #region public Propertys
        /// <summary>
        /// 通知人编号
        /// </summary>
        public string ID
        {
            get { return id; }
            set { id = value; }
        }
        /// <summary>
        /// 姓名
        /// </summary>
        public string Name
        {
            get { return name; }
            set { name = value; }
        }
        /// <summary>
        /// 邮箱
        /// </summary>
        public string Email
        {
            get { return email; }
            set { email = value; }
        }
        #endregion
    }
}
