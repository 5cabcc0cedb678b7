/*
 * Connects the backup configuration view to the directory and notify services by handing the view
 * delegates to private methods here, which the view then calls. Init must run first: it sets those
 * delegates and binds the initial directory and notify lists. Selecting a directory returns its
 * notify list, and saving a list is compared with the stored one and turned into add and delete
 * mapping calls. Monitoring starts one ThreadCommon thread per directory that has an address, and
 * stopping writes the thread-held directories back through the service. The LogCommon log feeds
 * both the view and the per-directory report mails, and a sent mail clears it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using PrinoTro.BackUp.Notify.Presenter.Interfaces;
using PrinoTro.BackUp.Notify.Service.Interfaces;
using PrinoTro.BackUp.Notify.Domain;
using PrinoTro.BackUp.Notify.Presenter.ViewInterfaces;
using PrinoTro.BackUp.Notify.Common;
using System.Configuration;

namespace PrinoTro.BackUp.Notify.Presenter
{
    /// <summary>
    /// 备份配置参数
    /// </summary>
   public class ConfigParameterPresenter:IConfigParameterPresenter
    {
       IConfigParameterView configParameterView;
       IDirectoryService directoryService;
       INotifyService notifyService;
        /// <summary>
        /// Only stores the three collaborators; nothing is bound until Init runs.
        /// </summary>
        public ConfigParameterPresenter(IConfigParameterView configParameterView,IDirectoryService directoryService,INotifyService notifyService)
        {
            this.configParameterView = configParameterView;
            this.directoryService = directoryService;
            this.notifyService = notifyService;
        }
        /// <summary>
        /// Serves as the view's selection callback, returning the stored notify list of the
        /// directory with this ID.
        /// </summary>
        private List<Domain.Notify> GetNotifys(string id)
        {
            Domain.Directory dictory = directoryService.GetDirectoryById(id);
            List<Domain.Notify> notifies = dictory.Notifys;
            return notifies;
        }
        /// <summary>
        /// 更新通知人映射
        /// </summary>
        /// <param name="notifies"></param>
        private void updateDNMapping(string id,List<Domain.Notify> notifies) {
            // Brings the stored directory-notify mappings in line with the list the view sends.
            // With stored {A,B} and new {B,C}, the first loop adds C, the second deletes A, and B
            // is left alone. An unknown directory ID changes nothing.
            Domain.Directory dictory= directoryService.GetDirectoryById(id);
            if (dictory!=null)
            {
                List<Domain.Notify> notifiesBefor = dictory.Notifys;
                Domain.Notify notifyItem;
                if (notifies != null && notifies.Count > 0)
                {
                    // No stored list means every given notify is new, so each one is mapped
                    // without comparing.
                    if (notifiesBefor == null)
                    {
                        foreach (Domain.Notify item in notifies)
                        {
                            notifyItem = item;
                            directoryService.AddDNMapping(id, notifyItem.ID);
                        }
                    }
                    else
                    {
                        #region 增加映射
                        foreach (Domain.Notify item in notifies)
                        {
                            notifyItem = item;
                            var notify = notifiesBefor.Where(notify1 => notify1.ID == notifyItem.ID); ;
                            // An empty match means this ID is not among the stored notifies.
                            if (notify != null && notify.Count() == 0)//增加映射
                            {
                                directoryService.AddDNMapping(id, notifyItem.ID);
                            }
                        }
                        #endregion

                        #region  删除映射
                        foreach (Domain.Notify item in notifiesBefor)
                        {
                            notifyItem = item;
                            var notify = notifies.Where(notify1 => notify1.ID == notifyItem.ID); ;
                            // A stored ID that is missing from the new list is unmapped.
                            if (notify != null && notify.Count() == 0)//删除映射
                            {
                                directoryService.DeleteDNMapping(id, notifyItem.ID);
                            }
                        }
                        #endregion
                    }
                }
                else if (notifiesBefor != null)
                {
                    // A null or empty new list removes every stored mapping of the directory.
                    foreach (Domain.Notify item in notifiesBefor)
                    {
                        notifyItem = item;
                        directoryService.DeleteDNMapping(id, notifyItem.ID);
                    }
                }
            }
        }
        /// <summary>
        /// 开始监听
        /// </summary>
        private void StartMonitoting() {
            // Starts one ThreadCommon thread per directory; entries with an empty Address get no
            // thread.
            List<Domain.Directory> diretorys = directoryService.GetDirectories();
            if (diretorys != null)
            {
                foreach (Domain.Directory item in diretorys)
                {
                   if(!string.IsNullOrEmpty(item.Address))
                    ThreadCommon.CreateThread(item);
                }
            }
        }
        private void StopMonitoring()
        {
            // Threads are stopped first, then each directory that ThreadCommon holds is saved
            // through the service with Update.
            ThreadCommon.StopThread();
            List<Domain.Directory> directories = ThreadCommon.Directories;
            if ((directories != null) && directories.Count > 0)
            {
                foreach (Domain.Directory directory in directories)
                {
                    directoryService.Update(directory);
                }
            }
        }
        /// <summary>
        /// 读取日志显示
        /// </summary>
        /// <returns></returns>
        private List<string>  GetLog() {
            string msg=LogCommon.Read();
            List<string> log = null;
            if (!string.IsNullOrEmpty(msg))
            {
                string pattern = "\r\n";
               // Splitting on the characters '\r' and '\n' separately turns "a\r\nb" into "a", "",
               // "b". The filter below drops the empty entries, leaving one item per log line.
               string[] list= msg.Split(pattern.ToCharArray());
               if (list.Count() > 0)
                   log = list.Where(s => !string.IsNullOrEmpty(s)).ToList();
            }
            // Stays null when the log is empty, and sendMail treats that as a failed backup.
            return log;
        }
        /// <summary>
        ///发送邮件 
        /// </summary>
        private void sendMail() {
            // The settings come from appSettings keys, and the sender is the adminEmail value. The
            // port is fixed at 25 in every MailCommon below.
            string emailServer = ConfigurationSettings.AppSettings["EmailServer"].ToString();
            string emailUser = ConfigurationSettings.AppSettings["EmailUser"].ToString();
            string emailPassword = ConfigurationSettings.AppSettings["EmailPassword"].ToString();
            string emailFrom = ConfigurationSettings.AppSettings["adminEmail"].ToString();
            List<Domain.Directory> directories = directoryService.GetDirectories();
            // The log is read once before the loop, so a LogCommon.Clear after one directory's
            // mail does not change what later directories see in the same call.
            List<string> log = GetLog();
            if (directories != null)
            {
                string emailTo;
                MailCommon mailCommon;
                 IEnumerable<string> logs;
                 List<string> logList;
                 string ds;
                foreach (Domain.Directory directory in directories)
                {
                    // A directory with no notifies, or whose notifies all lack an email, sends no
                    // mail.
                    if (directory.Notifys != null && directory.Notifys.Count > 0)
                    {
                        emailTo = null;
                        foreach (Domain.Notify item in directory.Notifys)
                        {
                           if(!string.IsNullOrEmpty(item.Email))
                                emailTo = emailTo + item.Email + ",";
                        }
                       if(string.IsNullOrEmpty(emailTo))
                       {
                           continue;
                       }
                        // Removes the trailing ',', so "a@x,b@x," becomes "a@x,b@x", the
                        // comma-separated list that MailMessage takes.
                        if (emailTo.IndexOf(',') > 0)
                            emailTo = emailTo.Substring(0, emailTo.LastIndexOf(','));
                      //发送邮件
                        if (log == null || log.Count <= 0)
                        {
                            // With no log lines at all, every directory with recipients gets the
                            // failure notice, and the log is cleared only if the send succeeds.
                            mailCommon = new MailCommon(emailServer, 25, emailFrom, emailTo, "服务器数据备份失败", "服务器数据备份失败请与管理员联系!", emailUser, emailPassword);
                            if (mailCommon.send())
                                LogCommon.Clear();
                        }
                        else
                        {
                            // Log lines are matched by the bracketed server name; for example,
                            // BackUpServer "db1" matches any line containing "[db1]".
                            logs=log.Where(s => s.IndexOf("[" + directory.BackUpServer + "]")>=0);
                            if (logs != null && logs.Count() > 0)
                            {
                                logList = logs.ToList();
                                ds = null;
                                //邮件内容
                                ds = ds + "服务器名称:" + directory.BackUpServer + "<br/>";
                                ds += "备份状态:成功<br>";
                                ds = ds + "服务器备份配额：" + directory.MaxSize.ToString()+"MB<br/>";
                                // A negative RealSize leaves out the used-space line, so -1 gives
                                // a body with only the name, status, quota and matched log lines.
                                if (!(directory.RealSize < 0))
                                {
                                 ds = ds + "服务器备份已用空间：" + directory.RealSize.ToString() + "MB<br/>";
                                }
                                foreach (string item in logList)
                                {
                                    ds = ds + item+"<br />";
                                }
                                mailCommon = new MailCommon(emailServer, 25, emailFrom, emailTo, "服务器数据备份成功", ds, emailUser, emailPassword);
                                if(mailCommon.send())
                                LogCommon.Clear();
                            }
                            else {
                                // Log lines exist but none name this server, so the server is
                                // reported as failed.
                                mailCommon = new MailCommon(emailServer, 25, emailFrom, emailTo, "服务器数据备份失败", "服务器数据备份失败请与管理员联系!", emailUser, emailPassword);
                                if (mailCommon.send())
                                    LogCommon.Clear();
                            }
                        }
                    }
                }
            }
        }
        public void Init()
        {
            // Hands the view its callbacks and initial lists, so the view calls these delegates
            // rather than the services directly.
            configParameterView.changeSelectDirectory = new ChangeSelectDirectory(this.GetNotifys);
            configParameterView.updateDNMapping =new UpdateDNMapping( this.updateDNMapping);
            configParameterView.DatabindDirectory(directoryService.GetDirectories());
            configParameterView.DataBindNotifys(notifyService.GetNotifies());
            configParameterView.monitoring = new Monitoring(StartMonitoting);
            configParameterView.stopMonitoring = new Monitoring(StopMonitoring);
            configParameterView.getLog = new GetLog(GetLog);
            configParameterView.mailSend = new MailSend(sendMail);
        }
    }
}
