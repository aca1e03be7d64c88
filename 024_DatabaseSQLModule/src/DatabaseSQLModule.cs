/*
 * Registers the database services for the SQL back end in the Unity container and hooks the module
 * into the application's module lifecycle. All registration happens in the constructor, which also
 * adds the module to the modules container. Initialize and Deinitialize do nothing. PostInitialize
 * then resolves the database manager once every registration is in place.
 */
using App.Interfaces;
using Common.Application;
using Common.Interfaces;
using Database.ApplicationLayer;
using Database.Interfaces;
using Database.SQL.ApplicationLayer;
using Database.SQL.DAL;
using Database.ViewLayer.Controls;
using DevExpress.Mvvm.POCO;
using JoinedCompany.ApplicationLayer;
using Microsoft.Practices.Prism.Logging;
using Microsoft.Practices.Prism.Modularity;
using Microsoft.Practices.Prism.Regions;
using Microsoft.Practices.Unity;
using Symfonia.Common.DAL;
using System.Windows;

namespace Database.SQL.Module
{
    [Module(ModuleName = "DatabaseSQLModule")]
    public class DatabaseSQLModule : IModule, IDeinitializableModule, IPostInitializableModule
    {
        private ILoggerFacade logger;
        private IRegionManager regionManager;
        private IUnityContainer container;
        private IShellNavigator shellNavigator;
        private IDatabaseManager databaseManager;

        public DatabaseSQLModule(
            IShellNavigator shellNavigator,
            ILoggerFacade logger,
            IRegionManager regionManager,
            IUnityContainer container,
            IModulesContainer modulesContainer)
        {
            this.shellNavigator = shellNavigator;
            this.logger = logger;
            this.regionManager = regionManager;
            this.container = container;
            modulesContainer.Register(this);

            // SERPDatabaseManager is mapped to three interfaces, each with a
            // ContainerControlledLifetimeManager, Unity's singleton-per-container lifetime, so
            // resolving any of them yields a held instance rather than a new one per resolve.
            CommonRegistration.RegisterTypeWithOurPolicy<IDatabaseManager, SERPDatabaseManager>(container, new ContainerControlledLifetimeManager());
            CommonRegistration.RegisterTypeWithOurPolicy<ISERPDatabaseManager, SERPDatabaseManager>(container, new ContainerControlledLifetimeManager());
            CommonRegistration.RegisterTypeWithOurPolicy<IModuleDatabaseRegistrationProvider, SERPDatabaseManager>(container, new ContainerControlledLifetimeManager());

            CommonRegistration.RegisterTypeWithOurPolicy<IJoinedCompaniesManager, JoinedCompaniesManager>(container, new ContainerControlledLifetimeManager());

            CommonRegistration.RegisterTypeWithOurPolicy<IConnectionStringProvider, Common.SQL.DAL.ConnectionStringProvider>(container, new ContainerControlledLifetimeManager());


            // From here on no lifetime manager is passed, so the lifetime is whatever
            // RegisterTypeWithOurPolicy applies by default.
            CommonRegistration.RegisterTypeWithOurPolicy<IDatabaseConnectionParametersRepository, SERPDatabaseConnectionParametersRepository>(container);
            CommonRegistration.RegisterTypeWithOurPolicy<IJoinedCompaniesRepository, SERPJoinedCompaniesRepository>(container);
            CommonRegistration.RegisterTypeWithOurPolicy<ICompanyJoiner, MSSQLCompanyJoiner>(container);
            // Maps the view model type to the runtime subclass that DevExpress ViewModelSource
            // generates, so resolving MigrateDatabaseViewModel returns the POCO-generated type
            // with its bindable members.
            container.RegisterType(typeof(Database.ApplicationLayer.ViewModels.MigrateDatabaseViewModel), ViewModelSource.GetPOCOType(typeof(Database.ApplicationLayer.ViewModels.MigrateDatabaseViewModel), null));


            CommonRegistration.RegisterTypeWithOurPolicy<IDatabaseInfoRepository, SERPDatabaseInfoRepository>(container);
            CommonRegistration.RegisterTypeWithOurPolicy<IShowStartingDatabaseMigrationWindow, ShowStartingDatabaseMigrationWindow>(container);
        }

        /// <summary>
        /// Nothing to do here, because the constructor already did all registration.
        /// </summary>
        public void Initialize()
        {
        }

        public void Deinitialize()
        {
        }

        public void PostInitialize()
        {
            // Resolving here forces the database manager to be built only after all modules have
            // registered their types.
            databaseManager = container.Resolve<IDatabaseManager>();
        }
    }
}
