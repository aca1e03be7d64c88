namespace Sage.PL.SplashAndLogin.Controls
{
    /// <summary>
    /// Plain data holder with no validation. Any property may be null.
    /// </summary>
    public class LogInCompanyInfo
    {
        public string DatabaseLocation { get; set; }

        /// <summary>This can be database name or something different if database name without starting and ending 0 does not reporesent
        /// convenient name</summary>
        public string DisplayName { get; set; }

        public string DatabaseName { get; set; }

        /// <summary>Client of the service, for example ClientDatabaseInfo.</summary>
        public object AssociatedObject { get; set; }
    }
}
