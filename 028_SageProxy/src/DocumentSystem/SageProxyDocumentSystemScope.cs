using System;
using SageProxy.Interfaces;

namespace SageProxy.DocumentSystem
{
    /// <summary>
    /// Class represents an object which manage Sage document system scope.
    /// </summary>
    public class SageProxyDocumentSystemScope: IDisposable
    {
        #region Private variables

        /// <summary>
        /// Plugin object.
        /// </summary>
        private ISageProxyDocumentSystemPlugin plugin = null;

        /// <summary>
        /// Determines whether the object was disposed.
        /// </summary>
        private bool disposed = false;

        #endregion

        #region Constructor and destructor

        /// <summary>
        /// Initializes a new instance of the <see cref="SageProxyDocumentSystemScope"/> class.
        /// </summary>
        /// <param name="useUI">If set to <c>true</c> the UI should be used.</param>
        /// <param name="firmName">Name of the firm (company) which should be opened.</param>
        /// <param name="userLogin">User login.</param>
        /// <param name="userIntegratedLogin">If set to <c>true</c> the integrated login (for Windows users) should be used.</param>
        /// <param name="password">User password.</param>
        /// <param name="plugin">Plugin object.</param>
        public SageProxyDocumentSystemScope(bool useUI, string firmName, string userLogin, bool userIntegratedLogin, string password, ISageProxyDocumentSystemPlugin plugin)
        {
            this.plugin = plugin;

            // The company is opened in the constructor, so a using block around the scope keeps it
            // open exactly for the block; if OpenCompany throws, no scope is returned and
            // CloseCompany is never called.
            plugin.OpenCompany(useUI, firmName, userLogin, userIntegratedLogin, password);
        }

        #endregion

        #region IDisposable implementation

        /// <summary>
        /// Releases unmanaged and - optionally - managed resources.
        /// </summary>
        /// <param name="disposing">If set to <c>true</c> the managed resources should be disposed.</param>
        protected void Dispose(bool disposing)
        {
            if (!disposed)
            {
                if (disposing)
                {
                    // CloseCompany runs before plugin is cleared, so if it throws, plugin and the
                    // flag stay as they were and a later Dispose calls CloseCompany again.
                    plugin.CloseCompany();
                    plugin = null;

                    // disposed is set only on the disposing path, so a finalizer call leaves the
                    // flag false and never closes the company; only an explicit Dispose closes it,
                    // and only once.
                    disposed = true;
                }
            }
        }

        /// <summary>
        /// Releases all resources used by this <see cref="SageProxyDocumentSystemScope"/> class.
        /// </summary>
        public void Dispose()
        {
            Dispose(true);

            // After an explicit Dispose the finalizer is suppressed, so Dispose(false) never runs
            // for this instance.
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Releases unmanaged resources and performs other cleanup operations before the
        /// <see cref="SageProxyDocumentSystemScope"/> is reclaimed by garbage collection.
        /// </summary>
        ~SageProxyDocumentSystemScope()
        {
            Dispose(false);
        }

        #endregion
    }
}
