/*
 * Serves the directory window. Init binds the current directory list and gives the view refresh,
 * add, delete and update delegates, each of which calls IDirectoryService and reduces its answer
 * to true or false.
 */
using System;
using System.Collections.Generic;
using PrinoTro.BackUp.Notify.Domain;
using PrinoTro.BackUp.Notify.Service.Interfaces;
using PrinoTro.BackUp.Notify.Presenter.Interfaces;
using PrinoTro.BackUp.Notify.Presenter.ViewInterfaces;

namespace PrinoTro.BackUp.Notify.Presenter
{
    public class DirectoryWinPresenter:IDirectoryWinPresenter
    {
        IDirectoryWinView iDirectoryWinView;
        IDirectoryService iDirectoryService;
        public DirectoryWinPresenter(IDirectoryWinView iDirectoryWinView,IDirectoryService iDirectoryService)
        {
            this.iDirectoryService = iDirectoryService;
            this.iDirectoryWinView = iDirectoryWinView;
        }
        /// <summary>
        /// Re-reads the full directory list for the view's refresh.
        /// </summary>
        private List<Domain.Directory> reflash() {
            List<Domain.Directory> directories = iDirectoryService.GetDirectories();
            return directories;
        }
        /// <summary>
        /// 新增目录
        /// </summary>
        /// <param name="name"></param>
        /// <param name="size"></param>
        /// <param name="serverName"></param>
        /// <param name="address"></param>
        /// <returns></returns>
        private bool Add(string name,int size,string serverName,string address) {
            // Builds a new record with a fresh GUID string as its ID and the current local time as
            // CreateTime. A non-empty answer from the service means it was added, and a null or
            // empty answer gives false.
            Domain.Directory directory = new Domain.Directory();
            directory.ID = Guid.NewGuid().ToString();
            directory.Name = name;
            directory.MaxSize = size;
            directory.BackUpServer = serverName;
            directory.Address = address;
            directory.CreateTime = DateTime.Now;
            if (string.IsNullOrEmpty(iDirectoryService.Add(directory)))
                return false;
            else
                return true;
        }
        /// <summary>
        /// 删除目录
        /// </summary>
        /// <param name="currentId"></param>
        /// <returns></returns>
        private bool Delete(string currentId) {
            // The record is fetched again by ID before deleting; an unknown ID passes null to
            // Delete, which answers string.Empty, so the result is false.
            Domain.Directory directory= iDirectoryService.GetDirectoryById(currentId);
            if (string.IsNullOrEmpty(iDirectoryService.Delete(directory)))
                return false;
            else
                return true;
        }
        /// <summary>
        /// 更新目录
        /// </summary>
        /// <param name="directory"></param>
        private bool Update(Domain.Directory directory) {
            // Any non-null answer from the service counts as success, whereas Add and Delete also
            // need a non-empty answer.
            if (iDirectoryService.Update(directory) != null)
                return true;
            else
                return false;
        }
        public void Init()
        {
                // Binds the list read now; later reloads reach the view through the reflash
                // delegate.
                List<Domain.Directory> directories = iDirectoryService.GetDirectories();
                iDirectoryWinView.DataBindDirectiry(directories);
                iDirectoryWinView.reflash = new flashList(reflash);
                iDirectoryWinView.directoryAdd = new DirectiryAdd(Add);
                iDirectoryWinView.directoryDelete = new DirectoryDelete(Delete);
                iDirectoryWinView.directoryUpdate = new DirectoryUpdate(Update);
       }
    }
}
