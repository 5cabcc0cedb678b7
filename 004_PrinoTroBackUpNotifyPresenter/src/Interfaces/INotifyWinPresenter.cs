/*
 * Single-method contract; NotifyWinPresenter implements Init to bind its view.
 */
using PrinoTro.BackUp.Notify.Domain;

namespace PrinoTro.BackUp.Notify.Presenter.Interfaces
{
    public interface INotifyWinPresenter
    {
        void Init();
    }
    
 
}
