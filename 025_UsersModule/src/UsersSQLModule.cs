/*
 * Adds user login and logoff to a Prism/WPF shell. It registers the user, permission and login
 * services in the Unity container, then drives the login dialog, company opening and application
 * state. Initialize registers types and subscribes to the login service's logon and logoff events.
 * PostInitialize runs afterwards: it resolves the joined-companies manager and the optional
 * licence service, then queues the first login dialog on the dispatcher. A submitted login goes
 * through LoginHandler, and every logoff path (menus, commands, deinitialization, window closing)
 * ends in LogoffUser, which the loggingOff flag guards against reentry.
 */
using Microsoft.Practices.Prism.Logging;
using Microsoft.Practices.Prism.Modularity;
using Microsoft.Practices.Prism.Regions;
using Microsoft.Practices.Unity;
using Sage.PL.App.Interfaces;
using Sage.PL.Common.Application;
using Sage.PL.Common.Interfaces;
using Sage.PL.Common.Styles.Generic;
using Sage.PL.Common.Wpf;
using Sage.PL.Database.Interfaces;
using Sage.PL.Forte.Users.ApplicationLayer.Interceptors;
using Sage.PL.Forte.Users.ApplicationLayer.Repositories;
using Sage.PL.Forte.Users.ApplicationLayer.Services;
using Sage.PL.Forte.Users.DAL;
using Sage.PL.Forte.Users.DAL.Repositories;
using Sage.PL.LicenceUse.Interfaces;
using Sage.PL.LicenceUse.Interfaces.Services;
using Sage.PL.SplashAndLogin.Controls;
using Sage.PL.Users.Interfaces;
using Sage.PL.Users.Interfaces.Commands;
using Sage.PL.Users.Interfaces.Repositories;
using Sage.PL.Users.Interfaces.Services;
using Sage.PL.Users.ViewLayer.Views;
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Threading;
using Application = System.Windows.Application;
using Users.SQL.ApplicationLayer.Services;

namespace Users.Module
{
    /// <summary>
    /// Prism loads this module eagerly at startup and only after the module named in
    /// ModuleDependency.
    /// </summary>
    [Module(ModuleName = "UsersSQLModule", OnDemand = false)]
    [ModuleDependency("DatabaseSQLModule")]
    public class UsersSQLModule : IModule, IDeinitializableModule, IPostInitializableModule
    {
        #region Private sttribs
        ILoggerFacade logger;
        IRegionManager regionManager;
        IUnityContainer container;
        IShellNavigator shellNavigator;
        IAppStateManager appStateManager;
        IExceptionHandler exceptionHandler;

        // Opcjonalnie wstrzykiwana serwis licencji.
        ILicenceUseService licUseService;

        /// <summary>
        /// Resolved in Initialize; almost every handler below dereferences it, so none may run
        /// before Initialize.
        /// </summary>
        ILoginService loginService;

        /// <summary>
        /// Resolved only in PostInitialize, yet LogoffUser and the login path dereference it, so
        /// they assume PostInitialize has already run.
        /// </summary>
        IJoinedCompaniesManager joinedCompaniesManager;
        /// <summary>
        /// Dialog built by the latest LoginUser call; LoginHandler uses it to find the owner window
        /// for licence messages.
        /// </summary>
        LogInView loginView;
        /// <summary>
        /// Holds the submitted credentials only while UserLoginControl_LoginRequested runs, so a
        /// LoginRequired event raised during that time can authenticate with them; null otherwise.
        /// </summary>
        LogInEventArgs logInEventArgs;
        /// <summary>
        /// Set while LogoffUser runs so that nested calls return at once.
        /// </summary>
        bool loggingOff;
        #endregion

        #region Construction

        // The Prism Module Constructor will be called by Prism's DI container, 
        // and the dependencies will be automatically injected
        public UsersSQLModule(IShellNavigator shellNavigator, 
                              ILoggerFacade logger, 
                              IRegionManager regionManager, 
                              IUnityContainer container, 
                              IModulesContainer modulesContainer,
                              IAppStateManager appStateManager,
                              IExceptionHandler exceptionHandler)
        {
            this.shellNavigator = shellNavigator;
            this.logger = logger;
            this.regionManager = regionManager;
            this.container = container;

            this.appStateManager = appStateManager;
            this.exceptionHandler = exceptionHandler;

            modulesContainer.Register(this);

            // Guarded for when no shell window exists yet; in that case MainWindow_Closed is never
            // hooked and closing the window does not log the user off.
            if (Application.Current != null && Application.Current.MainWindow != null)
                Application.Current.MainWindow.Closed += MainWindow_Closed;
        }
        #endregion

        #region IModule Members
        public void Initialize()
        {
            // Containter registration
            CommonRegistration.RegisterTypeWithOurPolicy<IUsersRepository, UsersRepository>(container);
            CommonRegistration.RegisterTypeWithOurPolicy<IOperationsRepository, OperationsRepository>(container);
            CommonRegistration.RegisterTypeWithOurPolicy<IPermissionsRepository, PermissionsRepository>(container);
            CommonRegistration.RegisterTypeWithOurPolicy<IUsersService, UsersService>(container);

            CommonRegistration.RegisterTypeWithOurPolicy<IUserLogonTraceRepository, UserLogonTraceRepositorySERP>(container);

            // Only the login and permission services get ContainerControlledLifetimeManager, so
            // each of those interfaces resolves to one shared instance. The registrations above
            // pass no lifetime manager.
            CommonRegistration.RegisterTypeWithOurPolicy<ILoginService, LoginService>(container, new ContainerControlledLifetimeManager());

            CommonRegistration.RegisterTypeWithOurPolicy<ILoginService2, LoginService>(container, new ContainerControlledLifetimeManager());
            CommonRegistration.RegisterTypeWithOurPolicy<ILoginServicePostEvents, LoginService>(container, new ContainerControlledLifetimeManager());
            CommonRegistration.RegisterTypeWithOurPolicy<IPermissionsManager, PermissionsManager>(container, new ContainerControlledLifetimeManager());
            CommonRegistration.RegisterTypeWithOurPolicy<IOperationIdFromStringDecoder, OperationIdFromStringDecoder>(container, new ContainerControlledLifetimeManager());

            // Resolved right after registration so the event subscriptions exist before any login
            // can happen.
            loginService = container.Resolve<ILoginService>();

            // Both handlers only mirror the service's state into appStateManager, which is also
            // handed to the menu visibility bindings.
            loginService.UserLoggedOn += userLoggedOn;
            loginService.UserLoggedOff += userLoggedOff;

            InitializeMenu();

            RegisterCommands();
        }

        void userLoggedOn(object sender, EventArgs args)
        {
            appStateManager.AppState = AppStates.UserLoggedOn;
        }

        void userLoggedOff(object sender, EventArgs args)
        {
            appStateManager.AppState = AppStates.UserLoggedOff;
        }

        public void PostInitialize()
        {
            // A company joined while nobody is logged on triggers the login dialog through
            // JoinedCompaniesManager_CompanyJoined.
            joinedCompaniesManager = container.Resolve<IJoinedCompaniesManager>();
            joinedCompaniesManager.CompanyJoined += JoinedCompaniesManager_CompanyJoined;

            // Without a licence service, ModulesWithToManyUsesrs returns null and login skips the
            // user-limit check.
            if (container.IsRegistered<ILicenceUseService>())
            {
                licUseService = container.Resolve<ILicenceUseService>();
            }

            bool showLoginDialog = true;

            // Defaults to showing the dialog; a registered IUsersModuleRunParams can turn it off,
            // and then LoginRequired is not handled either.
            if (container.IsRegistered<IUsersModuleRunParams>())
            {
                showLoginDialog = container.Resolve<IUsersModuleRunParams>().ShowUserLoginDialogAtStart;
            }

            if (showLoginDialog)
            {
                loginService.LoginRequired += loginService_LoginRequired;
                // BeginInvoke defers the modal dialog, so PostInitialize returns before the dialog
                // opens.
                Application.Current.Dispatcher.BeginInvoke(DispatcherPriority.Normal, new Action(() => { LoginUser(false); }));
            }
        }

        public void Deinitialize()
        {
            // Safe to call with nobody logged on, because LogoffUser checks the user and the
            // company before resetting them.
            LogoffUser();
        }
        #endregion

        #region Commands
        /// <summary>
        /// Virtual so a derived module can register other commands; both commands here can always
        /// execute.
        /// </summary>
        protected virtual void RegisterCommands()
        {
            shellNavigator.RegisterCommand(UsersUICommands.ShowLoginUserDlg, ShowLoginUserDlgExecuted, CanShowLoginUserDlg);
            shellNavigator.RegisterCommand(UsersUICommands.LogofUser, LogOffUserExecuted, CanExecuteLogOffUser);
        }

        void LogOffUserExecuted(object sender, ExecutedRoutedEventArgs e)
        {
            LogoffUser();
        }

        void CanExecuteLogOffUser(object sender, CanExecuteRoutedEventArgs e)
        {
            e.CanExecute = true;
        }

        /// <summary>
        /// Unlike the menu items, which pass true, this command opens the dialog with reset false.
        /// </summary>
        protected virtual void ShowLoginUserDlgExecuted(object sender, ExecutedRoutedEventArgs e)
        {
            LoginUser(false);
        }

        void CanShowLoginUserDlg(object sender, CanExecuteRoutedEventArgs e)
        {
            e.CanExecute = true;
        }


        /// <summary>
        /// Builds a fresh view on every call with LoginHandler as its callback and shows it modally
        /// over the main window; reset is passed unchanged to the builder.
        /// </summary>
        void LoginUser(bool reset)
        {
            loginView = container.Resolve<Users.ViewLayer.Views.LogInViewBuilder>().BuildLogInView(reset, LoginHandler);

            Sage.PL.Common.Styles.Generic.Commons.DialogProvider.ShowDialog(loginView, Application.Current.MainWindow);
        }

        /// <summary>
        /// Returns null without a licence service, an empty string when no module is over its
        /// limit, and otherwise the module names joined by commas. Only non-expired licences in
        /// state TooManyUsers with a module name count; e.g. two such uses for modules A and B give
        /// "A, B".
        /// </summary>
        string ModulesWithToManyUsesrs
        {
            get 
            {
                if (licUseService == null) return null;

                var usesWithManyUsers = licUseService.GetAllLicenceUses()
                    .Where(lu => lu.Licence != null && !lu.Licence.Expired
                        && lu.LicenceUseState == LicenceUseState.TooManyUsers 
                        && !string.IsNullOrEmpty(lu.ModuleName))
                    .Select(lu => lu.ModuleName)
                    .ToArray();
                if (usesWithManyUsers == null || usesWithManyUsers.Length == 0) return string.Empty;

                return string.Join(", ", usesWithManyUsers);
            }
        }

        /// <summary>
        /// Performs the login, then the licence check. e.Result becomes true whenever no exception
        /// occurs, even if a licence check logged the user off again. Exceptions, including
        /// rethrown login failures, go to the exception handler, and e.Result keeps its prior
        /// value.
        /// </summary>
        void LoginHandler(object sender, LogInEventArgs e)
        {
            try
            {
                UserLoginControl_LoginRequested(e);

                // Jeśli dostępna walidacja liczby użytkowników modułu, zweryfikuj czy moduŕy nie sąprzeŕadowane
                string modulesWithToManyUsesrs = ModulesWithToManyUsesrs;
                if (!string.IsNullOrEmpty(modulesWithToManyUsesrs))
                {
                    // Falls back to the main window when the login view is not hosted in a window.
                    Window owner = Window.GetWindow(loginView);
                    if (owner == null) owner = Application.Current.MainWindow;

                    // Asystent to wbrew pozorom specjalność aplikacji, dlatego tak rozróżniam komunikaty tutaj.
                    if (modulesWithToManyUsesrs.Contains("Asystent"))
                    {
                        // A list naming it forces logoff with no choice; Contains matches a
                        // substring of the joined string.
                        MessageBox.Show(owner, "Przekroczono dopuszczalną liczbę zalogowanych użytkowników.\nNastąpi wylogowanie użytkownika.", "Logowanie użytkownika", MessageBoxButton.OK, MessageBoxImage.Error);
                        LogoffUser();
                    }
                    else
                    {
                        // For other modules the user may continue without them (OK) or log off
                        // (Cancel).
                        var res = MessageBox.Show(owner, $"Funkcjonalność {modulesWithToManyUsesrs} będzie niedostępna, ponieważ została przekroczona dopuszczalna liczba zalogowanych użytkowników.", "Logowanie użytkownika", MessageBoxButton.OKCancel, MessageBoxImage.Warning);
                        if (res == MessageBoxResult.Cancel)
                            LogoffUser();
                    }
                }

                e.Result = true;
            }
            catch (Exception ex)
            {
                exceptionHandler.HandleException(ex, "Logowanie użytkownika", this, false);
            }
        }

        void UserLoginControl_LoginRequested(LogInEventArgs e)
        {
            // Clears any existing session first, so switching users starts with no company open
            // and no current user.
            LogoffUser();

            try
            {
                logInEventArgs = e;
                // The company is opened before authentication; a LoginRequired raised meanwhile is
                // answered from logInEventArgs, which is why it is set just above. A
                // non-JoinedCompanyRecord AssociatedObject throws InvalidCastException, handled by
                // the catch.
                joinedCompaniesManager.OpenCompany((JoinedCompanyRecord)e.Company.AssociatedObject);

                // Authenticates here only if LoginRequired did not already set a current user
                // while the company opened.
                if (loginService.CurrentUser == null)
                {
                    loginService.AuthenticateUser(e.UserName, e.IntegratedLogin, e.Password);
                }

                appStateManager.AppState = AppStates.UserLoggedOn;
            }
            catch (System.Exception)
            {
                // Rolls back the company and any authenticated user before the exception reaches
                // LoginHandler.
                LogoffUser();
                throw;
            }
            finally
            {
                // Cleared in every case so LoginRequired events outside a dialog login are
                // ignored.
                logInEventArgs = null;
            }

        }

        void loginService_LoginRequired(object sender, EventArgs e)
        {
            if (logInEventArgs != null)
                loginService.AuthenticateUser(logInEventArgs.UserName, logInEventArgs.IntegratedLogin, logInEventArgs.Password);

        }

        void LogoffUser()
        {
            // A nested call returns here and leaves the work to the outer call.
            if (loggingOff)
                return;

            try
            {
                loggingOff = true;

                if (loginService.CurrentUser != null)
                {
                    loginService.ResetAuthenticatedUser();
                }

                if (joinedCompaniesManager.CurrentCompany != null)
                {
                    joinedCompaniesManager.CloseCompany();
                }

                // Set unconditionally, even when no user or company was open.
                appStateManager.AppState = AppStates.UserLoggedOff;
            }
            finally
            {
                // Reset in finally so an exception from either service cannot leave logoff
                // permanently disabled.
                loggingOff = false;
            }
        }

        void JoinedCompaniesManager_CompanyJoined(object sender, JoinedCompanyEventArgs e)
        {
            // The company's unique name is passed as the command parameter.
            if (loginService.CurrentUser == null)
                UsersUICommands.ShowLoginUserDlg.Execute(e.JoinedCompanyRecord.UniqueName, null);
        }

        void InitializeMenu()
        {
            // Without a MenuCompany region no items are added, and login remains reachable only
            // through startup, commands and joined companies.
            if (regionManager.Regions.ContainsRegionWithName("MenuCompany"))
            {
                MenuItem mi;

                mi = new MenuItem() { Header = "Zaloguj użytkownika..." };
                mi.Click += menuItemLogin_Click;
                regionManager.AddToRegion("MenuCompany", mi);
                // Login is visible only when nobody is logged on, logoff and change-user only when
                // someone is, and close-app always.
                mi.SetupVisibilityBinding(() => loginService.CurrentUser == null, appStateManager);

                mi = new MenuItem() { Header = "Wyloguj użytkownika" };
                mi.Click += menuItemLogoff_Click;
                regionManager.AddToRegion("MenuCompany", mi);
                mi.SetupVisibilityBinding(() => loginService.CurrentUser != null, appStateManager);

                mi = new MenuItem() { Header = "Zmień użytkownika..." };
                // Change user reuses the login handler; the previous user is logged off only when
                // the new login is submitted.
                mi.Click += menuItemLogin_Click;
                regionManager.AddToRegion("MenuCompany", mi);
                mi.SetupVisibilityBinding(() => loginService.CurrentUser != null, appStateManager);

                mi = new MenuItem() { Header = "Zamknij aplikację" };
                mi.Click += menuItemCloseApp_Click;
                regionManager.AddToRegion("MenuCompany", mi);

            }
        }

        void menuItemCloseApp_Click(object sender, RoutedEventArgs e)
        {
            CloseApp();
        }

        void menuItemLogin_Click(object sender, RoutedEventArgs e)
        {
            LoginUser(true);
        }

        void menuItemLogoff_Click(object sender, RoutedEventArgs e)
        {
            LogoffUser();
        }

        void CloseApp()
        {
            // Closing raises Closed, which runs MainWindow_Closed if the constructor hooked it.
            Application.Current.MainWindow.Close();
        }

        void MainWindow_Closed(object sender, EventArgs e)
        {
            // Logs off on shutdown only when the app state says a user is logged on.
            if (appStateManager.AppState == "UserLoggedOn")
            {
                 LogoffUser();
            }
        }

        #endregion
    }
}
