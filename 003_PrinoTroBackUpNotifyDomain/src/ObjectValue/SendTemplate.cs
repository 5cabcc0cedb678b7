/*
 * Holds a message title and body as two plain strings; Directory keeps one of these as its
 * Template.
 */
namespace PrinoTro.BackUp.Notify.Domain.ObjectValue
{
    /// <summary>
    /// 邮件模板
    /// </summary>
    public class SendTemplate
    {
        #region Fields
        private string title;
        /// <summary>
        /// Null until set, since the field has no initializer.
        /// </summary>
        private string bodyContent;
        #endregion

        #region public Propertys
        /// <summary>
        /// 标题
        /// </summary>
        public string Title
        {
            get { return title; }
            set { title = value; }
        }
        /// <summary>
        /// 邮件正文
        /// </summary>
        public string BodyContent
        {
            get { return bodyContent; }
            set { bodyContent = value; }
        }

        #endregion
    }
}
