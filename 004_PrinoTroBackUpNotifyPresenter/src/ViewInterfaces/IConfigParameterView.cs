using System.Collections.Generic;
using PrinoTro.BackUp.Notify.Domain;

namespace PrinoTro.BackUp.Notify.Presenter.ViewInterfaces
{
    /// <summary>
    /// 备份配置参数
    /// </summary>
   public interface IConfigParameterView
    {
       /// <summary>
       /// The presenter sets these delegates in Init; the view calls them in response to user
       /// actions.
       /// </summary>
       ChangeSelectDirectory changeSelectDirectory { get; set; }
       /// <summary>
       /// Replaces a directory's links with exactly the given list; null or empty removes them all.
       /// </summary>
       UpdateDNMapping updateDNMapping { get; set; }
       Monitoring monitoring { get; set; }
       /// <summary>
       /// Has the same signature as monitoring, so both start and stop use the Monitoring delegate.
       /// </summary>
       Monitoring stopMonitoring { get; set; }
       /// <summary>
       /// May return null when the log is empty.
       /// </summary>
       GetLog getLog { get; set; }
       MailSend mailSend { get; set; }
       void DatabindDirectory(List<Domain.Directory> directories);
       void DataBindNotifys(List<Domain.Notify> notifies);
    }
    /// <summary>
    /// 更改选择目录
    /// </summary>
    /// <param name="id"></param>
    /// <returns></returns>
    public delegate List<Domain.Notify> ChangeSelectDirectory(string id);
    /// <summary>
    /// 更新通知人映射
    /// </summary>
    /// <param name="id"></param>
    /// <param name="notifies"></param>
    public delegate void UpdateDNMapping(string id,List<Domain.Notify>notifies);
    /// <summary>
    /// 监听
    /// </summary>
    public delegate void Monitoring();
    /// <summary>
    /// 读取日志
    /// </summary>
    /// <returns></returns>
    public delegate List<string> GetLog();
    /// <summary>
    /// 发送邮件
    /// </summary>
    public delegate void MailSend();
}
