/*
 * Contract for storing folders and linking them to notify entries by id pair; DirectoryService
 * implements it and saves each change to file.
 */
using PrinoTro.BackUp.Notify.Domain;
using System.Collections.Generic;

namespace PrinoTro.BackUp.Notify.Service.Interfaces
{
    public interface IDirectoryService
    {
        string Add(Domain.Directory directory);

        Domain.Directory Update(Domain.Directory directory);

        string Delete(Domain.Directory directory);

        Domain.Directory GetDirectoryById(string id);

        List<Domain.Directory> GetDirectories();

        bool AddDNMapping(string directoryId,string notifyId);
        bool DeleteDNMapping(string driectoryId, string notifyId);
    }
}
