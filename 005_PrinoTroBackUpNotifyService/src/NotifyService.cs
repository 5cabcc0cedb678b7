/*
 * Passes notify entries to and from an INotify store resolved from DataAccessIOC, calling
 * SaveToFile after each insert, update or delete; reads go straight through without saving.
 */
using System.Collections.Generic;
using PrinoTro.BackUp.Notify.Service.Interfaces;
using PrinoTro.BackUp.Notify.Domain;
using Unity;
using PrinoTro.BackUp.Notify.DataAccess;

namespace PrinoTro.BackUp.Notify.Service
{
    public class NotifyService : INotifyService
    {
        private INotify notifyDataAccess;

        public NotifyService()
        {
            notifyDataAccess = DataAccessIOC.Current.Resolve<INotify>();
        }

        public string Add(Domain.Notify notify)
        {
            // The returned id comes from InsertNotify, not from the passed object.
            string id = notifyDataAccess.InsertNotify(notify);
            notifyDataAccess.SaveToFile();
            return id;
        }

        public Domain.Notify Update(Domain.Notify notify)
        {
            Domain.Notify result = notifyDataAccess.UpdateNotify(notify);
            notifyDataAccess.SaveToFile();
            return result;
        }

        public string Delete(Domain.Notify notify)
        {
            // The file is saved even when DeleteNotify reports false. The caller gets the notify's
            // ID on success and string.Empty otherwise, so a non-null notify is required.
            bool result = notifyDataAccess.DeleteNotify(notify.ID);
            notifyDataAccess.SaveToFile();
            return result ? notify.ID : string.Empty;
        }

        public Domain.Notify GetNotifyById(string id)
        {
            return notifyDataAccess.GetNotifyById(id);         
        }
         
        public List<Domain.Notify> GetNotifies()
        {
            return notifyDataAccess.GetNotifys();
        }
    }
}
