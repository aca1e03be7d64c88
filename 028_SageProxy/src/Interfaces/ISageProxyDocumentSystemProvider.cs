using System;

namespace SageProxy.Interfaces
{
    /// <summary>
    /// Classes which implement this interface should provide methods for create document system plugin.
    /// </summary>
    public interface ISageProxyDocumentSystemProvider
    {
        /// <summary>
        /// Gets a plugin object for document system.
        /// </summary>
        /// <param name="line">Document system lines definition.</param>
        /// <param name="version">Version of the line.</param>
        /// <returns>
        /// Instance of plugin object.
        /// </returns>
        ISageProxyDocumentSystemPlugin GetDocumentSystem(string line, string version);

        /// <summary>
        /// Registers the factory method for creating document system plugin object.
        /// </summary>
        /// <param name="line">The document system lines definition.</param>
        /// <param name="version">Version of the line.</param>
        /// <param name="factoryMethod">The factory method.</param>
        void RegisterPluginFactoryMethod(string line, string version, Func<ISageProxyDocumentSystemPlugin> factoryMethod);
    }
}
