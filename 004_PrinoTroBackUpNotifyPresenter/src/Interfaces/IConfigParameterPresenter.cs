/*
 * Single-method contract; ConfigParameterPresenter implements Init to bind its view.
 */
namespace PrinoTro.BackUp.Notify.Presenter.Interfaces
{
    /// <summary>
    /// 备份配置参数
    /// </summary>
   public interface IConfigParameterPresenter
    {
       void Init();
    }
}
