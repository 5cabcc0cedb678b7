/*
 * Holds the settings of one SMTP message and sends it with System.Net.Mail. Values come in through
 * the constructor and can be changed through the properties, which send reads only at call time.
 * It builds a new client each time, logs in with explicit credentials, sends a UTF-8 HTML body and
 * reports the result as a boolean instead of throwing.
 */
using System.Net.Mail;
using System.Text;
using System.Net;

namespace PrinoTro.BackUp.Notify.Common
{
    public class MailCommon
    {
        private string serverName;//smtp服务器名称
        private int portNumber;//SMTP端口号
        private string fromAddress;//发件人地址(同登陆邮箱名)
        private string toAddress;//收件人地址，多个以离号隔开
        private string title;//邮件标题
        private string content;//邮件内容
        private string userName;//登陆邮箱名
        private string passWrod;//登陆邮箱密码

        public MailCommon(string serverName, int portNumber, string fromAddress, string toAddress,
            string title, string content, string userName, string password)
        {
            this.serverName = serverName;
            this.portNumber = portNumber;
            this.fromAddress = fromAddress;
            this.toAddress = toAddress;
            this.title = title;
            this.content = content;
            this.userName = userName;
            this.passWrod = password;
        }

        /// <summary>
        /// 执行邮件发送
        /// </summary>
        public bool send()
        {
            try
            {
                // A new client is made for each call, so a changed ServerName or PortNumber takes
                // effect on the next send.
                SmtpClient smtp = new SmtpClient(ServerName);
                smtp.UseDefaultCredentials = false;
                smtp.Port = PortNumber;
                // Default credentials are switched off first, so the server sees UserName and
                // PassWord and not the process account.
                smtp.Credentials = new NetworkCredential(UserName, PassWord);
                smtp.DeliveryMethod = SmtpDeliveryMethod.Network;
                MailMessage mail = new MailMessage(FromAddress, ToAddress, Title, Content);
                mail.BodyEncoding = Encoding.UTF8;
                mail.IsBodyHtml = true; //文本被设置为HTML格式
                
                // Blocks until the server accepts or refuses the message.
                smtp.Send(mail);   //执行发送
                return true;
            }
            catch (System.Exception)
            {
                // Any failure becomes false and its cause is discarded. This covers a malformed or
                // empty address rejected by the MailMessage constructor, an unreachable server and
                // a refused login.
                return false;
            }
        }

        /// <summary>
        /// STMP服务地址名称
        /// </summary>
        public string ServerName
        {
            get { return serverName; }
            set { serverName = value; }
        }

        /// <summary>
        /// SMTP端口号
        /// </summary>
        public int PortNumber
        {
            get { return portNumber; }
            set { portNumber = value; }
        }

        /// <summary>
        /// 发件人地址
        /// </summary>
        public string FromAddress
        {
            get { return fromAddress; }
            set { fromAddress = value; }
        }

        /// <summary>
        /// 收件人地址
        /// </summary>
        public string ToAddress
        {
            get { return toAddress; }
            set { toAddress = value; }
        }

        /// <summary>
        /// 邮件标题
        /// </summary>
        public string Title
        {
            get { return title; }
            set { title = value; }
        }

        /// <summary>
        /// 邮件内容
        /// </summary>
        public string Content
        {
            get { return content; }
            set { content = value; }
        }

        /// <summary>
        /// 用户名
        /// </summary>
        public string UserName
        {
            get { return userName; }
            set { userName = value; }
        }

        /// <summary>
        /// 密码
        /// </summary>
        public string PassWord
        {
            get { return passWrod; }
            set { passWrod = value; }
        }
    }
}
