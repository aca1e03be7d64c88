/*
 * Read-only module name, short name, version and URL that SplashViewModel copies when constructed.
 */
namespace Sage.PL.SplashAndLogin.Controls
{
    public interface ISplashViewModelParameters
    {
        string ModuleName { get; }

        /// <remarks>Requirement</remarks>
        string ShortModuleName { get; }

        string Version { get; }

        string Url { get; }
    }
}
