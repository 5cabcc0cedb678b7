/*
 * Builds one shared Unity container the first time Current is read, and maps IDirectory, INotify
 * and IDNMapping to their XML-file repositories. ContainerControlledLifetimeManager makes each
 * interface resolve to one instance per container. Later reads return the same container, so every
 * caller shares the same in-memory caches.
 */
using Unity;
using Unity.Lifetime;
using PrinoTro.BackUp.Notify.DataAccess.implement;

namespace PrinoTro.BackUp.Notify.DataAccess
{
    /// <summary>
    /// 数据库容器 
    /// </summary>
    public class DataAccessIOC
    {
        /// <summary>
        /// 数据库容器
        /// </summary>
        private static IUnityContainer current;
        /// <summary>
        /// 数据库容器
        /// </summary>
        public static IUnityContainer Current
        {
            get {
                if(current==null)
                {
                    current = new UnityContainer();
                    current.RegisterType<IDirectory,DirectoryRes>(new ContainerControlledLifetimeManager());
                    current.RegisterType<INotify, NotifyRes>(new ContainerControlledLifetimeManager());
                    current.RegisterType<IDNMapping, DNMappingRes>(new ContainerControlledLifetimeManager());
                }
                return current;
            }
        }
    }
}
