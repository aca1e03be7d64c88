namespace Sage.PL.SplashAndLogin.Controls
{
    using DevExpress.Mvvm.POCO;
    using Sage.PL.Common.Styles.Generic.Commons;
    using System;
    using System.Collections.Generic;
    using System.Diagnostics;
    using System.Linq;
    using System.Security.Principal;

    /// <summary>
    /// Used to view login dialog (LogInDialog) and allow to log in to application.
    /// </summary>
    /// <remarks>
    /// <para>
    /// It is taken out the old POCO ViewModel LogInViewModel, which was in the view model (POCO ViewModel) LogInInfoWizardViewModel as child  view model with the name LogInViewModel. It has to be exclusive POCO to create and register for DX POCO to can work.
    /// </para>
    /// <para>
    /// There can be one, two or more companies, which represent one databases to which we want to log in.
    /// </para>
    /// </remarks>
    public class LogInViewModel
    {
        private static TraceSource TraceSource = new TraceSource("Sage.PL.SplashAndLogin.Controls.LogInViewModel");

        /// <summary>
        /// Holds the typed name while integrated login shows the Windows name, so switching
        /// integrated login off restores it.
        /// </summary>
        private string nonIntegratedLoginUserName;
        private EventHandler<LogInEventArgs> loginHandler;

        /// <summary>
        /// Protected so that callers pick the multi-company or single-company overload. Rules:
        /// shortModuleName must not be blank, companies and loginHandler must be non-null,
        /// lastIntegratedLogin needs integratedLoginPossible, and exactly one company is required
        /// when selection is not allowed. companies is enumerated more than once (Count,
        /// FirstOrDefault, Any).
        /// </summary>
        protected LogInViewModel(string shortModuleName, IEnumerable<LogInCompanyInfo> companies, LogInCompanyInfo lastSelectedCompany,
            string lastUserName, bool lastIntegratedLogin, bool integratedLoginPossible, bool allowSelectCompanies,
            EventHandler<LogInEventArgs> loginHandler)
        {
            #region trace

            TraceSource.TraceVerbose("shortModuleName: {0}", shortModuleName);
            TraceSource.TraceVerbose("companies: {0}", companies);
            TraceSource.TraceVerbose("userName: {0}", lastUserName);
            TraceSource.TraceVerbose("integratedLogin: {0}", lastIntegratedLogin);
            TraceSource.TraceVerbose("integratedLoginPossible: {0}", integratedLoginPossible);

            #endregion

            #region verify parameters

            if (string.IsNullOrWhiteSpace(shortModuleName))
            {
                throw new ArgumentException("shortModuleName");
            }

            if (companies == null)
            {
                throw new ArgumentNullException("companies");
            }

            if (loginHandler == null)
            {
                throw new ArgumentNullException("loginHandler");
            }

            if (!integratedLoginPossible && lastIntegratedLogin)
            {
                throw new ArgumentException("!IntegratedLoginPossible && lastIntegratedLogin");
            }

            if (!allowSelectCompanies && (companies.Count() != 1))
            {
                throw new ArgumentException("!allowSelectCompanies  && (companies.Count() ! =1)");
            }

            #endregion

            this.ShortModuleName = shortModuleName;
            this.Companies = companies;
            this.Company = lastSelectedCompany;
            // The last user name is kept only for a non-integrated start.
            this.UserName = lastIntegratedLogin ? string.Empty : lastUserName;
            this.IntegratedLogin = lastIntegratedLogin;
            this.IntegratedLoginPossible = integratedLoginPossible;
            this.AllowSelectCompanies = allowSelectCompanies;

            this.loginHandler = loginHandler;

            // lastSelectedCompany is not checked against companies. With none given, the first
            // company is picked. An empty list leaves Company null, so CanLogIn stays false.
            if (this.Company == null)
            {
                this.Company = this.Companies.FirstOrDefault();
            }
        }

        public LogInViewModel(string shortModuleName, IEnumerable<LogInCompanyInfo> companies, LogInCompanyInfo lastSelectedCompany,
            string lastUserName, bool lastIntegratedLogin, bool integratedLoginPossible,
            EventHandler<LogInEventArgs> loginHandler)
            : this(shortModuleName, companies, lastSelectedCompany, lastUserName, lastIntegratedLogin, integratedLoginPossible, true,
                loginHandler)
        {
        }

        /// <summary>
        /// Single-company form: AllowSelectCompanies is false and the list holds only this company,
        /// which satisfies the exactly-one rule.
        /// </summary>
        public LogInViewModel(string shortModuleName, LogInCompanyInfo company, string lastUserName, bool lastIntegratedLogin, bool integratedLoginPossible, EventHandler<LogInEventArgs> loginHandler)
            : this(shortModuleName, new List<LogInCompanyInfo> { company }, company, lastUserName, lastIntegratedLogin, integratedLoginPossible, false,
                loginHandler)
        {
        }

        /// <summary>Result of window.</summary>
        public virtual bool? DialogResult { get; set; }

        /// <summary>Short Module Name. Cannot be null.</summary>
        public string ShortModuleName { get; set; }

        /// <summary>List of all companies (databases to which we can log in). Or it may be List with only one item.</summary>
        public virtual IEnumerable<LogInCompanyInfo> Companies { get; set; }

        /// <summary>Currently selected company.</summary>
        public virtual LogInCompanyInfo Company { get; set; }

        /// <summary>User name.</summary>
        public virtual string UserName { get; set; }

        /// <summary>Password.</summary>
        public virtual string Password { get; set; }

        public virtual bool IntegratedLogin { get; set; }

        /// <summary>Sets cursor while executing LogIn.</summary>
        public virtual bool UseWaitCursor { get; set; }

        /// <summary>Are environment in which we are configured for integrated login and so is it possible? If false,
        /// we cannot login with IntegratedLogin and text field for password and user name are editablem no Find button.</summary>
        /// <remarks>In the concrete project InfoWizard, logInSettings.IntegratedSecuritySupported, which comes from the concrete
        /// WizardParameters, controls whether we can check/uncheck checkbox IntegratedLogin or not.</remarks>
        public virtual bool IntegratedLoginPossible { get; set; }

        /// <summary>Can Select companies or has only one companies (list with only one item)?</summary>
        public virtual bool AllowSelectCompanies { get; set; }

        /// <summary>If only one list (used in InfoWizard for login to one database), AllowChangingCompanies == false and
        /// AllowCompanies == false. If several companies (databases), where to log, AllowCompanies = true.</summary>
        public bool AllowCompanies
        {
            // True whenever Companies has at least one item, false for an empty list. Enumerates
            // the sequence on every read.
            get { return this.Companies.Any(); }
        }

        #region Methods

        /// <summary>
        /// CanExecute for the POCO LogIn command. Integrated login passes because UserName then
        /// holds the Windows name. A password is never required here.
        /// </summary>
        public bool CanLogIn()
        {
            return this.Company != null && !string.IsNullOrWhiteSpace(this.UserName);
        }

        /// <summary>
        /// The handler runs synchronously and decides by setting e.Result. Only success sets
        /// DialogResult, so a rejected login leaves DialogResult as it was. If the handler throws,
        /// the wait cursor is still reset and DialogResult stays unchanged.
        /// </summary>
        public void LogIn()
        {
            LogInEventArgs e = null;

            // In integrated mode UserName and Password are not passed, since LogInEventArgs
            // requires both to be null there.
            if (this.IntegratedLogin)
            {
                e = LogInEventArgs.CreateIntegrated(this.Company, this.AllowSelectCompanies);
            }
            else
            {
                e = LogInEventArgs.CreateForUser(this.Company, this.UserName, this.Password, this.AllowSelectCompanies);
            }
            try
            {
                this.UseWaitCursor = true;
                this.loginHandler(this, e);
            }
            finally
            {
                this.UseWaitCursor = false;
            }

            // Perform some authoriyation in loginHandler above.
            if (e.Result)
            {
                this.DialogResult = true; // Login success.
            }
        }

        public void Cancel()
        {
            this.DialogResult = false;
        }

        public static string IntegratedUser
        {
            get
            {
                var user = WindowsIdentity.GetCurrent();
                return user.Name;
            }
        }
        #endregion

        /// <summary>
        /// DevExpress POCO calls this after IntegratedLogin changes on the generated proxy. The
        /// typed name must be saved before UserName is overwritten, or it is lost.
        /// </summary>
        protected void OnIntegratedLoginChanged()
        {
            if (this.IntegratedLogin)
            {
                // Woild cause that on next OnUserNameChanged IntegratedUser will be in text property agaiqn and so onIntegrated = true;
                // When Integrated login changes, in UI User name is in the same text box as if IntegratedLogin, only enbeled = false.
                this.nonIntegratedLoginUserName = this.UserName;
                this.UserName = LogInViewModel.IntegratedUser;
                this.Password = "";
            }
            else
            {
                // If integrated login was never switched on in this instance, the saved name is
                // null, so UserName becomes null and LogIn is disabled.
                this.UserName = this.nonIntegratedLoginUserName;
            }
        }

        /// <summary>
        /// Company and UserName feed CanLogIn, so the LogIn command state is refreshed whenever
        /// either changes.
        /// </summary>
        protected void OnCompanyChanged()
        {
            this.RaiseCanExecuteChanged(vm => vm.LogIn());
        }

        protected void OnUserNameChanged()
        {
            this.RaiseCanExecuteChanged(vm => vm.LogIn());
        }
    }
}
