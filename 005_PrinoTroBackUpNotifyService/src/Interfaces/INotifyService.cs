/*
 * Contract for adding, updating, deleting and reading notify entries; NotifyService implements it
 * over the INotify store.
 */
using System.Collections.Generic;
using PrinoTro.BackUp.Notify.Domain;
using PrinoTro.BackUp.Notify.DataAccess;

namespace PrinoTro.BackUp.Notify.Service.Interfaces
{
    public interface INotifyService
    {

        string Add(Domain.Notify notify);

        Domain.Notify Update(Domain.Notify notify);

        string Delete(Domain.Notify notify);

        Domain.Notify GetNotifyById(string id);

        List<Domain.Notify> GetNotifies();
    }
}
