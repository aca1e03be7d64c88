/*
 * Plugs company data and company bank account handling into the application shell as a Prism
 * module that Prism loads at startup. Initialize maps repository and service interfaces in the
 * Unity container, then registers five shell commands with their handlers. Each handler resolves
 * its view or service from the container only when the command runs, shows it as a card dialog
 * through the shell navigator, and acts only when the dialog returns true. The handlers change the
 * bank account collections handed to them in the command parameter or source, and one flag field
 * records whether the company data view has been shown yet.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using Company.Interfaces.DTO;
using Company.Interfaces.Commands;
using Company.Interfaces.Repositories;
using Company.Interfaces.Services;
using Company.ApplicationLayer.Services;
using Company.SQL.DAL;
using Company.ViewLayer.Controls;
using Microsoft.Practices.Prism.Logging;
using Microsoft.Practices.Prism.Modularity;
using Microsoft.Practices.Prism.Regions;
using Microsoft.Practices.Unity;
using App.Interfaces;
using Company.ViewLayer.Converters;
using Common.Application;
using Common.Interfaces;

namespace Company.SQL.Module
{
    /// <summary>
    /// OnDemand = false makes Prism load and initialize this module at startup rather than on an
    /// explicit request.
    /// </summary>
    [Microsoft.Practices.Prism.Modularity.Module(ModuleName = "CompanySQLModule", OnDemand = false)]
    public class CompanySQLModule : IModule, IDeinitializableModule, IPostInitializableModule
    {
        private ILoggerFacade logger;
        private IRegionManager regionManager;
        private IUnityContainer container;
        private IShellNavigator shellNavigator;
        /// <summary>
        /// Stays false until the first run of ShowCompanyDataViewExecuted and is passed negated to
        /// ShowView, so only that first call passes true.
        /// </summary>
        private bool companyData = false;

        /// <summary>
        /// ActivateView uses the ToString of these values as region names, so each name must match
        /// a region defined in the shell, e.g. ShellRegion.MainRegion becomes "MainRegion".
        /// </summary>
        public enum ShellRegion
        {
	        MainRegion,
            MenuCardIndex
        }

        public CompanySQLModule(IShellNavigator shellNavigator,  ILoggerFacade logger, IRegionManager regionManager, IUnityContainer container, IModulesContainer modulesContainer)
        {
            this.shellNavigator = shellNavigator;
            this.logger = logger;
            this.regionManager = regionManager;
            this.container = container;

			// The module registers itself while it is being built, before Prism calls Initialize
			// on it.
			modulesContainer.Register(this);
        }

        public void Initialize()
        {
            container.RegisterType<ICompanyBankInfoRepository, SERPCompanyBankInfoRepository>();
            container.RegisterTypeWithOurPolicy<ICompanyBankInfoService, CompanyBankInfoService>();
            // One concrete repository type serves two interfaces, but each mapping is registered
            // separately, so resolving each interface can give a separate instance.
            container.RegisterType<ICompanyDataRepository, SERPCompanyRepository>().RegisterType<ICompanyDataNavigator, SERPCompanyRepository>();
            container.RegisterTypeWithOurPolicy<ICompanyDataService, CompanyDataService>();
	
            InitializeMenu();
            // Commands are registered after the type mappings; their handlers resolve views and
            // services from the container only when they execute.
            RegisterCommands();
        }

        public void RegisterCommands()
        {
            // Every can-execute handler below sets CanExecute to true, so these commands are
            // enabled whatever the current state.
            shellNavigator.RegisterCommand(CompanyUICommands.AddCompanyDataBankAccount, AddCompanyBankAccountExecuted, CanExecuteAddCompanyBankAccount);
            shellNavigator.RegisterCommand(BankAccountsUICommands.AddBankAccount, NewBankAccountExecuted, CanExecuteNewBankAccount);
            shellNavigator.RegisterCommand(BankAccountsUICommands.EditBankAccount, EditBankAccountExecuted, CanExecuteEditBankAccount);
            shellNavigator.RegisterCommand(BankAccountsUICommands.RemoveBankAccount, RemoveBankAccountExecuted, CanExecuteRemoveBankAccount); 
            shellNavigator.RegisterCommand(CompanyUICommands.ShowCompanyDataView, ShowCompanyDataViewExecuted, CanShowCompanyDataView);         
        }

        private void InitializeMenu()
        {
        }

        private void ActivateView<T>(ShellRegion region)
        {
            var ctrl = container.Resolve<T>();
            regionManager.AddToRegion(region.ToString(), ctrl);
            // The view is added to the region first because a Prism region can only activate a
            // view it already contains.
            regionManager.Regions[region.ToString()].Activate(ctrl);
        }
     
        /// <summary>
        /// Metoda dodająca wybrane konto bankowe do danych firmy
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void AddCompanyBankAccountExecuted(object sender, System.Windows.Input.ExecutedRoutedEventArgs e)
        {
            BankAccountSelectionView control = container.Resolve<BankAccountSelectionView>();
            // ShowDialog returns a nullable result, so a null or false result both count as a
            // cancelled dialog.
            if (shellNavigator.ShowDialog((UserControl)control, null, App.Interfaces.Enums.WindowLayoutType.Card) == true)
            {
                BankAccount account = control.SelectedBankAccount;
                // The selection is attached only when an account was chosen and the parameter is a
                // CompanyData object.
                if (account != null && e.Parameter != null && e.Parameter is CompanyData)
                {
                    CompanyData owner = e.Parameter as CompanyData;
                    // Contains prevents the same account being added twice, as judged by
                    // BankAccount equality.
                    if (!owner.BankAccounts.Contains(account))
                    {
                        owner.BankAccounts.Add(account);
                    }
                }
            }
        }

        void CanExecuteAddCompanyBankAccount(object sender, System.Windows.Input.CanExecuteRoutedEventArgs e)
        {
            e.CanExecute = true;
        }

        void CanExecuteNewBankAccount(object sender, System.Windows.Input.CanExecuteRoutedEventArgs e)
        {
            e.CanExecute = true;
        }

        /// <summary>
        /// Metoda dodająca nowe konto bankowe do listy wyboru
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void NewBankAccountExecuted(object sender, System.Windows.Input.ExecutedRoutedEventArgs e)
        {
            BankAccountView control = container.Resolve<BankAccountView>();

            if (shellNavigator.ShowDialog((UserControl)control, null, App.Interfaces.Enums.WindowLayoutType.Card) == true)
            {
                // The new account is added only when the command came from a
                // BankAccountSelectionView, so the choice list shows it right away.
                if (e.Source is BankAccountSelectionView)
                {
                    (e.Source as BankAccountSelectionView).ViewModel.CompanyBankInfos.Add(control.ViewModel.BankAccount);
                }
            }
        }

        void CanExecuteEditBankAccount(object sender, System.Windows.Input.CanExecuteRoutedEventArgs e)
        {
            e.CanExecute = true;
        }

        /// <summary>
        /// Metoda edytująca konto bankowe
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void EditBankAccountExecuted(object sender, System.Windows.Input.ExecutedRoutedEventArgs e)
        {
            if (e.Parameter is CompanyBankAccountsData)
            {
                CompanyBankAccountsData ctrl = e.Parameter as CompanyBankAccountsData;
                BankAccountView control = container.Resolve<BankAccountView>();
                // The dialog gets the same account instance that is passed in, so edits apply to
                // that object directly.
                control.ViewModel.BankAccount = ctrl.BankAccount;
                if (shellNavigator.ShowDialog((UserControl)control, null, App.Interfaces.Enums.WindowLayoutType.Card) == true)
                {
                    // First needs an entry whose AccountNo matches the edited account and throws
                    // if none exists. The matching entry is removed and the edited one is added at
                    // the end, so editing A in [A, B, C] gives [B, C, A].
                    BankAccount original = ctrl.BankAccountCollection.First(b=>b.AccountNo.Equals(control.ViewModel.BankAccount.AccountNo));
                    ctrl.BankAccountCollection.Remove(original);
                    ctrl.BankAccountCollection.Add(control.ViewModel.BankAccount);
                }
            }
        }

        void CanExecuteRemoveBankAccount(object sender, System.Windows.Input.CanExecuteRoutedEventArgs e)
        {
            e.CanExecute = true;
        }

        /// <summary>
        /// Metoda usuwająca konto bankowe firmy
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void RemoveBankAccountExecuted(object sender, System.Windows.Input.ExecutedRoutedEventArgs e)
        {
            if (e.Parameter is CompanyBankAccountsData)
            {
                CompanyBankAccountsData ctrl = e.Parameter as CompanyBankAccountsData;
                var companyBankService = container.Resolve<ICompanyBankInfoService>();
                // The service call runs before the collection change, so if the service throws,
                // the list still shows the account.
                companyBankService.RemoveCompanyBankAccount(ctrl.BankAccount);
                ctrl.BankAccountCollection.Remove(ctrl.BankAccount);
            }
        }

		void ShowCompanyDataViewExecuted(object sender, System.Windows.Input.ExecutedRoutedEventArgs e)
		{
			// The lambda delays resolving CompanyDataControl until ShowView needs it. The second
			// argument is true only on the first call.
			shellNavigator.ShowView(() => container.Resolve<CompanyDataControl>(), !companyData, null);
            companyData = true;
		}

        void CanShowCompanyDataView(object sender, System.Windows.Input.CanExecuteRoutedEventArgs e)
        {
            e.CanExecute = true;
        }

        /// <summary>
        /// No work remains after initialization, because all setup runs in Initialize.
        /// </summary>
        public void PostInitialize()
        {
            
        }

        public void Deinitialize()
        {
            
        }
    }
}
