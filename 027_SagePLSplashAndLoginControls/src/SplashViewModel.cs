/*
 * Holds the four splash texts (module name, short name, version and URL), copied once from an
 * ISplashViewModelParameters at construction. SplashManager creates it through DevExpress
 * ViewModelSource for a SplashView. Because the values are copied, later changes in the source
 * parameters are not reflected here.
 */
namespace Sage.PL.SplashAndLogin.Controls
{
    using Sage.PL.Common.Styles.Generic.Commons;
    using System;
    using System.Diagnostics;

    public class SplashViewModel
    {
        private static TraceSource TraceSource = new TraceSource("Sage.PL.SplashAndLogin.Controls.SplashViewModel");

        public SplashViewModel(ISplashViewModelParameters splashViewModelParameters)
        {
            #region trace

            TraceSource.TraceVerbose("splashViewModelParameters: {0}", splashViewModelParameters);

            #endregion

            #region verify params

            // A null parameters object throws ArgumentException, not ArgumentNullException, after
            // the trace line above has already logged it.
            if (splashViewModelParameters == null)
            {
                throw new ArgumentException("splashViewModelParameters");
            }

            #endregion

            this.ModuleName = splashViewModelParameters.ModuleName;
            this.ShortModuleName = splashViewModelParameters.ShortModuleName;
            this.Version = splashViewModelParameters.Version;
            this.Url = splashViewModelParameters.Url;
        }

        /// <summary>Full module name</summary>
        public string ModuleName { get; set; }

        /// <summary>Short Module Name. Cannot be null.</summary>
        public string ShortModuleName { get; set; }

        /// <summary>Version</summary>
        public string Version { get; set; }

        /// <summary>Url</summary>
        public string Url { get; set; }
    }
}
