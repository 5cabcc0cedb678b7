using System.Collections.Generic;
using PrinoTro.BackUp.Notify.Domain;

namespace PrinoTro.BackUp.Notify.Presenter.ViewInterfaces
{
    /// <summary>
    /// The presenter binds the grid and sets these delegates in Init.
    /// </summary>
    public interface INotifyWinView
    {
        void DataBindGrid(List<Domain.Notify> notifies);
        Reflush reflush { get; set; }
        /// <summary>
        /// Each of these delegates returns false on failure instead of throwing for a missing
        /// record.
        /// </summary>
        NotifyAdd notifyAdd { get; set; }
        NotifyDelete notifyDelete { get; set; }
        NotifyUpdate notifyUpdate { get; set; }
        
    }
    /// <summary>
    /// 刷新
    /// </summary>
    /// <returns></returns>
    public delegate List<Domain.Notify> Reflush();
    /// <summary>
    /// 新增用户
    /// </summary>
    /// <param name="notify"></param>
    /// <returns></returns>
    public delegate bool NotifyAdd(Domain.Notify notify);
    /// <summary>
    /// 删除用户
    /// </summary>
    /// <param name="currentId"></param>
    /// <returns></returns>
    public delegate bool NotifyDelete(string currentId);
    /// <summary>
    /// 修改用户
    /// </summary>
    /// <param name="notify"></param>
    /// <returns></returns>
    public delegate bool NotifyUpdate(Domain.Notify notify);
}
