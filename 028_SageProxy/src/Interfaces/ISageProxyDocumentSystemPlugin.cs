using System;
using System.Data;

namespace SageProxy.Interfaces
{
    /// <summary>
    /// Classes which implement this interface should provide methods for working on the Sage document system.
    /// </summary>
    public interface ISageProxyDocumentSystemPlugin
    {
        /// <summary>
        /// Gets the document system lines.
        /// </summary>
        string Line { get; }

        /// <summary>
        /// Gets the document system version.
        /// </summary>
        string Version { get; }

        /// <summary>
        /// Opens the company.
        /// </summary>
        /// <param name="useUI">If set to <c>true</c> the plugin should use UI in standard operations.</param>
        /// <param name="companyName">Name of the company which should be opened.</param>
        /// <param name="userLogin">User name.</param>
        /// <param name="userIntegratedLogin">If set to <c> true </c> the plugin should use integrated login otherwise  standard login.</param>
        /// <param name="password">User password.</param>
        void OpenCompany(bool useUI, string companyName, string userLogin, bool userIntegratedLogin, string password);

        /// <summary>
        /// Closes the company.
        /// </summary>
        void CloseCompany();

        /// <summary>
        /// Pobierz the przelewy.
        /// </summary>
        /// <param name="GuidyDoUsuniecia">Guidy do usuniecia.</param>
        /// <param name="FiltrXml">Filtr XML.</param>
        /// <param name="WartosciXml">Wartosci XML.</param>
        DataTable PobierzPrzelewy(DataTable GuidyDoUsuniecia, string FiltrXml, string[] WartosciXml);
        
        /// <summary>
        /// Klasyfikuj przelewy.
        /// </summary>
        /// <param name="GuidyDoKlasyfikacji">Guidy do klasyfikacji.</param>
        void KlasyfikujPrzelewy(DataTable GuidyDoKlasyfikacji);

        /// <summary>
        /// Gets the status.
        /// </summary>
        /// <param name="GuidStatus">The unique identifier status.</param>
        string GetStatus(string GuidStatus);
    }
}
