// Stand-in for the outside shell application's user, login, licence-use and joined-company types that 025 names
// (Sage.PL.Users.*, Sage.PL.Forte.Users.*, Sage.PL.LicenceUse.*, Sage.PL.Database.Interfaces, Users.*).
// The shell hands the interfaces in; the classes the module only registers by type are named here and left empty.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Input;
using DevExpress.Mvvm.POCO;
using Sage.PL.SplashAndLogin.Controls;

namespace Sage.PL.Database.Interfaces
{
    /// <summary>A company database joined to the shell.</summary>
    public class JoinedCompanyRecord
    {
        public string UniqueName { get; set; }
    }

    public class JoinedCompanyEventArgs : EventArgs
    {
        public JoinedCompanyEventArgs(JoinedCompanyRecord joinedCompanyRecord)
        {
            JoinedCompanyRecord = joinedCompanyRecord;
        }

        public JoinedCompanyRecord JoinedCompanyRecord { get; private set; }
    }

    /// <summary>The joined companies and the one that is open.</summary>
    public interface IJoinedCompaniesManager
    {
        IEnumerable<JoinedCompanyRecord> JoinedCompanies { get; }

        JoinedCompanyRecord CurrentCompany { get; }

        event EventHandler<JoinedCompanyEventArgs> CompanyJoined;

        void OpenCompany(JoinedCompanyRecord company);

        void CloseCompany();
    }
}

namespace Sage.PL.LicenceUse.Interfaces
{
    public enum LicenceUseState
    {
        Allowed,
        TooManyUsers
    }

    public class Licence
    {
        public bool Expired { get; set; }
    }

    /// <summary>Use of one module's licence by the logged-on users.</summary>
    public class LicenceUse
    {
        public Licence Licence { get; set; }

        public LicenceUseState LicenceUseState { get; set; }

        public string ModuleName { get; set; }
    }
}

namespace Sage.PL.LicenceUse.Interfaces.Services
{
    using Sage.PL.LicenceUse.Interfaces;

    public interface ILicenceUseService
    {
        IEnumerable<LicenceUse> GetAllLicenceUses();
    }
}

namespace Sage.PL.Users.Interfaces
{
    public interface IUsersModuleRunParams
    {
        bool ShowUserLoginDialogAtStart { get; }
    }

    public interface IPermissionsManager
    {
    }

    public interface IOperationIdFromStringDecoder
    {
    }
}

namespace Sage.PL.Users.Interfaces.Commands
{
    public static class UsersUICommands
    {
        public static readonly RoutedUICommand ShowLoginUserDlg = new RoutedUICommand("ShowLoginUserDlg", "ShowLoginUserDlg", typeof(UsersUICommands));

        public static readonly RoutedUICommand LogofUser = new RoutedUICommand("LogofUser", "LogofUser", typeof(UsersUICommands));
    }
}

namespace Sage.PL.Users.Interfaces.Repositories
{
    public interface IUsersRepository
    {
    }

    public interface IOperationsRepository
    {
    }

    public interface IPermissionsRepository
    {
    }

    public interface IUserLogonTraceRepository
    {
    }
}

namespace Sage.PL.Users.Interfaces.Services
{
    /// <summary>The logged-on user. LoginRequired asks for credentials when an opened company needs them.</summary>
    public interface ILoginService
    {
        object CurrentUser { get; }

        event EventHandler UserLoggedOn;

        event EventHandler UserLoggedOff;

        event EventHandler LoginRequired;

        void AuthenticateUser(string userName, bool integratedLogin, string password);

        void ResetAuthenticatedUser();
    }

    public interface ILoginService2
    {
    }

    public interface ILoginServicePostEvents
    {
    }

    public interface IUsersService
    {
    }
}

namespace Sage.PL.Users.ViewLayer.Views
{
    /// <summary>025 imports this namespace but names none of its types.</summary>
    internal static class NamespacePlaceholder
    {
    }
}

namespace Sage.PL.Forte.Users.ApplicationLayer.Interceptors
{
    public class OperationIdFromStringDecoder
    {
    }
}

namespace Sage.PL.Forte.Users.ApplicationLayer.Repositories
{
    public class OperationsRepository
    {
    }
}

namespace Sage.PL.Forte.Users.ApplicationLayer.Services
{
    public class UsersService
    {
    }

    public class LoginService
    {
    }
}

namespace Sage.PL.Forte.Users.DAL
{
    public class UserLogonTraceRepositorySERP
    {
    }
}

namespace Sage.PL.Forte.Users.DAL.Repositories
{
    public class UsersRepository
    {
    }

    public class PermissionsRepository
    {
    }
}

namespace Users.SQL.ApplicationLayer.Services
{
    public class PermissionsManager
    {
    }
}

namespace Users.ViewLayer.Views
{
    using Sage.PL.Database.Interfaces;

    /// <summary>Builds the log-in view over the joined companies; each company carries its JoinedCompanyRecord.</summary>
    public class LogInViewBuilder
    {
        private readonly IJoinedCompaniesManager joinedCompaniesManager;

        public LogInViewBuilder(IJoinedCompaniesManager joinedCompaniesManager)
        {
            this.joinedCompaniesManager = joinedCompaniesManager;
        }

        /// <summary>
        /// The first company is selected. reset would clear the user's remembered choices, which this
        /// stand-in does not keep.
        /// </summary>
        public LogInView BuildLogInView(bool reset, EventHandler<LogInEventArgs> loginHandler)
        {
            var companies = joinedCompaniesManager.JoinedCompanies
                .Select(c => new LogInCompanyInfo() { DisplayName = c.UniqueName, DatabaseName = c.UniqueName, AssociatedObject = c })
                .ToList();

            return new LogInView(ViewModelSource.Create(() => new LogInViewModel("Users", companies, null, null, false, false, loginHandler)));
        }
    }
}
