/*
 * Manages folder records and their links to notify entries through two data-access objects taken
 * from the DataAccessIOC container. Every write calls SaveToFile on the store it changed right
 * after the change, so each public call is persisted on its own. Reads fill each folder's Notifys
 * from GetNotifys before returning it. Links are plain directory-id and notify-id pairs that
 * AddDNMapping keeps unique and Delete clears before the folder goes.
 */
using PrinoTro.BackUp.Notify.Service.Interfaces;
using Unity;
using PrinoTro.BackUp.Notify.DataAccess;
using System.Collections.Generic;
using PrinoTro.BackUp.Notify.Domain;
using System.Linq;
using System;

namespace PrinoTro.BackUp.Notify.Service
{
    public class DirectoryService : IDirectoryService
    {
        private IDirectory directory;
        private IDNMapping dnMapping;
        /// <summary>
        /// Both stores are resolved once here, so DataAccessIOC.Current must have them registered
        /// before this is constructed.
        /// </summary>
        public DirectoryService()
        {
            directory = DataAccessIOC.Current.Resolve<IDirectory>();
            dnMapping = DataAccessIOC.Current.Resolve<IDNMapping>();
        }

        /// <summary>
        /// Returns the ID held by the passed object once it has been inserted and saved.
        /// </summary>
        public string Add(Domain.Directory directory)
        {
            this.directory.InsertDirectory(directory);
            this.directory.SaveToFile();
            return directory.ID;
        }

        public Domain.Directory Update(Domain.Directory directory)
        {
            // The store's result is returned even if null, and the file is saved either way.
            Domain.Directory result = this.directory.UpdateDirectory(directory);
            this.directory.SaveToFile();
            return result;
        }

        /// <summary>
        /// Mappings that name this folder are removed and saved first, then the folder itself. The
        /// result is whatever DeleteDirectoryById returns; a null folder deletes nothing and gives
        /// string.Empty.
        /// </summary>
        public string Delete(Domain.Directory directory)
        {
            string result = string.Empty;
            if (directory != null)
            {
                List<DirectoryNotifyMapping> mappings = dnMapping.GetDNs();
                if (mappings != null)
                {
                    // Walked from the end, since DeleteDN removes from this same list.
                    for (int i = mappings.Count - 1; i >= 0; i--)
                    {
                        if (mappings[i].DirectoryId == directory.ID)
                        {
                            dnMapping.DeleteDN(mappings[i]);
                        }
                    }
                }
                // Saved even when no mapping matched or the list was null, before the folder is
                // removed.
                dnMapping.SaveToFile();

                result = this.directory.DeleteDirectoryById(directory.ID);
                this.directory.SaveToFile();
            }
            return result;
        }

        public Domain.Directory GetDirectoryById(string id)
        {
            // A missing folder comes back as null, with no Notifys lookup.
            Domain.Directory result = directory.GetDirectiryById(id);
            if (result != null)
            {
                result.Notifys = directory.GetNotifys(result.ID);
            }
            return result;
        }

        public List<Domain.Directory> GetDirectories()
        {
            List<Domain.Directory> result = directory.GetDirectorys();
            // A null or empty list is returned unchanged.
            if (result != null && result.Count > 0)
            {
                foreach (Domain.Directory item in result)
                {
                    item.Notifys = directory.GetNotifys(item.ID);
                }
            }
            return result;
        }


        /// <summary>
        /// Adds the pair only when no mapping already holds it. Calling twice with the same
        /// directory and notify ids gives true, then false, and leaves one mapping with a fresh
        /// GUID as its Id.
        /// </summary>
        public bool AddDNMapping(string directoryId, string notifyId)
        {
            bool result = false;
            List<DirectoryNotifyMapping> mappings = dnMapping.GetDNs();
            var target = from mapping in mappings
                         where mapping.NotifyId == notifyId && mapping.DirectoryId == directoryId
                         select mapping;
            if (target.Count() == 0)
            {
                DirectoryNotifyMapping newMapping = new DirectoryNotifyMapping();
                newMapping.Id = Guid.NewGuid().ToString();
                newMapping.DirectoryId = directoryId;
                newMapping.NotifyId = notifyId;
                dnMapping.InsertDN(newMapping);
                dnMapping.SaveToFile();
                result = true;
            }
            return result;
        }

        public bool DeleteDNMapping(string directoryId, string notifyId)
        {
            bool result = false;
            List<DirectoryNotifyMapping> mappings = dnMapping.GetDNs();
            var target = from mapping in mappings
                         where mapping.NotifyId == notifyId && mapping.DirectoryId == directoryId
                         select mapping;
            // Only the first matching mapping is removed. With no match nothing is saved and false
            // is returned.
            if (target.Count() > 0)
            {
                var model = target.FirstOrDefault();
                dnMapping.DeleteDN(model);
                dnMapping.SaveToFile();
                result = true;
            }
            return result;
        }
    }
}
