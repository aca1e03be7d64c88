/*
 * Carries one login attempt from LogInViewModel.LogIn to its handler: the chosen company, either
 * integrated or user-name and password credentials, and whether company selection is allowed.
 * Outside subclasses, instances come from the two static factories. The handler reports success by
 * setting Result, which the view model reads after the handler returns.
 */
namespace Sage.PL.SplashAndLogin.Controls
{
    using System;

    public class LogInEventArgs : EventArgs
    {
        /// <summary>
        /// Rejects a null company. For integrated login, a non-null userName or password throws, so
        /// integrated args never carry credentials. Non-integrated args are not checked, so null
        /// credentials pass.
        /// </summary>
        protected LogInEventArgs(LogInCompanyInfo company, bool integratedLogin, string userName, string password, bool allowSelectCompanies)
        {
            if (company == null)
            {
                throw new ArgumentNullException("company");
            }

            if (integratedLogin)
            {
                if (userName != null)
                {
                    throw new ArgumentException("If IntegratedLogin, both userName and password must be null");
                }

                if (password != null)
                {
                    throw new ArgumentException("If IntegratedLogin, both userName and password must be null");
                }
            }

            this.Company = company;

            this.IntegratedLogin = integratedLogin;
            this.UserName = userName;
            this.Password = password;

            this.AllowSelectCompanies = allowSelectCompanies;
        }

        public LogInCompanyInfo Company { get; set; }

        public string UserName { get; set; }

        public string Password { get; set; }

        public bool IntegratedLogin { get; set; }

        public virtual bool AllowSelectCompanies { get; set; }

        public static LogInEventArgs CreateIntegrated(LogInCompanyInfo company, bool allowSelectCompanies)
        {
            return new LogInEventArgs(company, true, null, null, allowSelectCompanies);
        }

        public static LogInEventArgs CreateForUser(LogInCompanyInfo company, string userName, string password, bool allowSelectCompanies)
        {
            return new LogInEventArgs(company, false, userName, password, allowSelectCompanies);
        }

        /// <summary>Result of login</summary>
        public bool Result { get; set; }
    }
}
