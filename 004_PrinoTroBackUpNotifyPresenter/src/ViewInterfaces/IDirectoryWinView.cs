using System.Collections.Generic;
using PrinoTro.BackUp.Notify.Domain;

namespace PrinoTro.BackUp.Notify.Presenter.ViewInterfaces
{
    public interface IDirectoryWinView
    {
        /// <summary>
        /// Called once in Init with the directory list from the service.
        /// </summary>
        void DataBindDirectiry(List<Domain.Directory> directories);
        /// <summary>
        /// Returns false when the service did not accept the new directory.
        /// </summary>
        DirectiryAdd directoryAdd { get; set; }
        DirectoryDelete directoryDelete { get; set; }
        DirectoryUpdate directoryUpdate { get; set; }
        flashList reflash { get; set; }
    }
    /// <summary>
    /// 新增目录
    /// </summary>
    /// <param name="name"></param>
    /// <param name="maxSize"></param>
    /// <param name="backupServer"></param>
    /// <param name="address"></param>
    /// <returns></returns>
    public delegate bool DirectiryAdd(string name, int maxSize, string backupServer, string address);
    /// <summary>
    /// 刷新
    /// </summary>
    /// <returns></returns>
    public delegate List<Domain.Directory> flashList();
    /// <summary>
    /// 修改目录
    /// </summary>
    /// <param name="directory"></param>
    /// <returns></returns>
    public delegate bool DirectoryUpdate(Domain.Directory directory);
    /// <summary>
    /// 删除目录
    /// </summary>
    /// <param name="currentID"></param>
    /// <returns></returns>
    public delegate bool DirectoryDelete(string currentID);
}
