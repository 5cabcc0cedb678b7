/*
 * Serves the notify window. Init fills the grid with all notifies and gives the view add, refresh,
 * delete and update delegates that call INotifyService and turn its answers into true or false.
 */
using System.Collections.Generic;
using PrinoTro.BackUp.Notify.Domain;
using PrinoTro.BackUp.Notify.Service.Interfaces;
using PrinoTro.BackUp.Notify.Presenter.Interfaces;
using PrinoTro.BackUp.Notify.Presenter.ViewInterfaces;

namespace PrinoTro.BackUp.Notify.Presenter
{
    public class NotifyWinPresenter:INotifyWinPresenter
    {
        INotifyWinView iNotifyWinView;
        INotifyService iNotifyService;
        public NotifyWinPresenter(INotifyWinView iNotifyWinView, INotifyService iNotifyService)
        {
            this.iNotifyWinView = iNotifyWinView;
            this.iNotifyService = iNotifyService;
        }
        /// <summary>
        /// 新增用户
        /// </summary>
        /// <param name="notify"></param>
        /// <returns></returns>
        private bool Add(Domain.Notify notify) {
            // The notify counts as added only when the service answers with a non-empty string.
            if (!string.IsNullOrEmpty(iNotifyService.Add(notify)))
                return true;
            else
                return false;
        }
        /// <summary>
        /// 刷新
        /// </summary>
        /// <returns></returns>
        private List<Domain.Notify> Reflush() {
            return iNotifyService.GetNotifies();
        }
        /// <summary>
        /// 删除用户
        /// </summary>
        /// <param name="currentId"></param>
        /// <returns></returns>
        private bool Delete(string currentId) {
            // The ID is looked up first, and an unknown ID returns false without calling Delete.
            // Otherwise a non-empty answer from Delete means success.
            Domain.Notify notify = iNotifyService.GetNotifyById(currentId);
            if ((notify!=null)&&!string.IsNullOrEmpty (iNotifyService.Delete(notify)))
                return true;
            else
                return false;
        }
        /// <summary>
        /// 更新用户
        /// </summary>
        /// <param name="notify"></param>
        /// <returns></returns>
        private bool Update(Domain.Notify notify) {
            // A null notify fails before the service is called; otherwise any non-null answer
            // counts as updated.
            if ((notify != null) && (iNotifyService.Update(notify)!=null))
            {
                return true;
            }
            else
                return false;
        }
        public void Init()
        {
                // The grid is filled once here, and later reloads come from the Reflush delegate.
                iNotifyWinView.DataBindGrid(iNotifyService.GetNotifies());
                iNotifyWinView.notifyAdd = new NotifyAdd(Add);
                iNotifyWinView.reflush = new Reflush(Reflush);
                iNotifyWinView.notifyDelete = new NotifyDelete(Delete);
                iNotifyWinView.notifyUpdate = new NotifyUpdate(Update);
        }
    }
}
