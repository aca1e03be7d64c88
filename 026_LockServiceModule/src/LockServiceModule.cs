/*
 * Plugs the lock service into a Prism and Unity application: when Prism calls Initialize, the
 * container given to the constructor receives mappings from ILockService and ISqlLockManager to
 * their Sql classes.
 */
using Common.Application;
using LockService.ApplicationLayer;
using LockService.ApplicationLayer.Interfaces;
using LockService.Infrastructure.DAL;
using LockService.Interfaces;
using Microsoft.Practices.Prism.Modularity;
using Microsoft.Practices.Unity;

namespace LockService.Module
{
    /// <summary>
    /// Регистрация
    /// </summary>
    [Module(ModuleName = "LockServiceModule")]
    public class LockServiceModule : IModule
    {
        private IUnityContainer container;

        /// <summary>
        /// Конструктор
        /// </summary>
        public LockServiceModule(IUnityContainer container)
        {
            this.container = container;
        }

        /// <summary>
        /// Инициализация модуля
        /// </summary>
        public void Initialize()
        {
            // HierarchicalLifetimeManager keeps one instance per container, and each child
            // container resolves its own instance rather than sharing its parent's.
            CommonRegistration.RegisterTypeWithOurPolicy<ILockService, SqlLockService>(this.container, new HierarchicalLifetimeManager());
            CommonRegistration.RegisterTypeWithOurPolicy<ISqlLockManager, SqlLockManager>(this.container, new HierarchicalLifetimeManager());
        }
    }
}
