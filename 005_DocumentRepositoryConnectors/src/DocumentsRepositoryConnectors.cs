/*
 * Finds a document-system plugin that matches a product line and version, opens a company through
 * it, and forwards transfer calls to it. The constructor keeps a supplied plugin if its Line and
 * Version both match. Otherwise it scans the MapToSageConnectors folder next to the running
 * assembly for DLLs exposing a known plugin type, and registers a factory for each match under a
 * "line version" key. It then creates the plugin through GetDocumentSystem and opens the company.
 * If opening fails, the exception is stored and the plugin cleared, so SprawdzPlugin raises it
 * wrapped on the next forwarded call, and the finalizer closes the company while a plugin is still
 * held.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Runtime.InteropServices;
using System.IO;
using System.Reflection;
using SageProxy.Interfaces;

namespace DocumentRepositoryConnectors
{
    public class DocumentsRepositoryConnectors
    {

        /// <summary>
        /// Active plugin: either the caller's matching instance or one created from a scanned
        /// assembly; set back to null when opening the company fails.
        /// </summary>
        private ISageProxyDocumentSystemPlugin SagePlugin = null;

        /// <summary>
        /// Holds the exception thrown by OpenCompany so that SprawdzPlugin can wrap and rethrow it
        /// on the next forwarded call.
        /// </summary>
        private Exception BladOtwarcia = null;

        /// <summary>
        /// Slownik zawiera zarejestrowane sageProxy
        /// </summary>
        readonly Dictionary<string, Func<ISageProxyDocumentSystemPlugin>> pluginsDictionary = new Dictionary<string, Func<ISageProxyDocumentSystemPlugin>>();

        /// <summary>
        /// Konstruktor
        /// </summary>
        /// <param name="sSerwerFK"></param>
        /// <param name="sBazaDanych"></param>
        /// <param name="sNazwaUzytkownika"></param>
        /// <param name="sHaslo"></param>
        /// <param name="Line">Wartość uzyskana SageProxyDocumentSystem.SageProxyDocumentSystemPlugin.ProductLine</param>
        /// <param name="Wersja">Wartość uzyskana SageProxyDocumentSystem.SageProxyDocumentSystemPlugin.ProductVersion</param>
        public DocumentsRepositoryConnectors(String sSerwerFK, String sBazaDanych, String sNazwaUzytkownika, String sHaslo, String Line, String Wersja, ISageProxyDocumentSystemPlugin _SagePlugin)
        {
            SagePlugin = _SagePlugin;

            var IsSagePluginActual = false;
            if (SagePlugin != null)
            {
                // Both values must be equal as ordinal strings; a plugin that matches only the
                // line is treated as outdated.
                IsSagePluginActual = SagePlugin.Line == Line && SagePlugin.Version == Wersja;
            }

            // A supplied plugin that matches is kept as is, and OpenCompany is not called for it
            // here.
            if (SagePlugin == null || !IsSagePluginActual)
            {
                //Zaladwanie sageproxy
                var MapToSageConnectorsDirectory = Path.GetFullPath(Assembly.GetExecutingAssembly().Location).Replace("DocumentRepositoryConnectors.dll", "").Replace("DocumentRepositoryConnectors.exe", "") + "MapToSageConnectors";
                // For an assembly at X\DocumentRepositoryConnectors.dll the folder searched is
                // X\MapToSageConnectors; Directory.GetFiles throws if that folder does not exist.
                var files = Directory.GetFiles(MapToSageConnectorsDirectory);
                //Wybranie sageproxy
                foreach (var file in files)
                {
                    if (file.EndsWith(".dll"))
                    {
                        Assembly AssemblySageProxy = null;
                        // Every DLL in the folder is loaded, including ones that turn out not to
                        // contain the plugin type.
                        AssemblySageProxy = Assembly.LoadFile(file);

                        // GetType returns null when the type is absent, so such DLLs are skipped.
                        Type plugin = AssemblySageProxy.GetType("SageProxy.DocumentSystemPlugin.Plugin.SageProxyDocumentSystemPlugin");

                        if (plugin != null)
                        {
                            PropertyInfo pp = plugin.GetProperty("ProductLine");
                            // The properties are read as static ones, which is why the target
                            // passed is null.
                            string NazwaSage = (string)pp.GetValue(null, null);
                            pp = plugin.GetProperty("ProductVersion");
                            string WersjaSage = (string)pp.GetValue(null, null);

                            if (NazwaSage == Line && WersjaSage == Wersja)
                            {
                                // Because both pairs are equal here, both calls use the same key;
                                // duplicates are ignored, so the first matching DLL found keeps
                                // the registration.
                                RegisterPluginFactoryMethod(NazwaSage, WersjaSage,
                              () => (ISageProxyDocumentSystemPlugin)AssemblySageProxy.CreateInstance("SageProxy.DocumentSystemPlugin.Plugin.SageProxyDocumentSystemPlugin"));

                                RegisterPluginFactoryMethod(Line, Wersja,
                              () => (ISageProxyDocumentSystemPlugin)AssemblySageProxy.CreateInstance("SageProxy.DocumentSystemPlugin.Plugin.SageProxyDocumentSystemPlugin"));
                            }
                        }
                    }
                }
                // Returns null when no DLL matched, which leaves SagePlugin null with no stored
                // error.
                SagePlugin = GetDocumentSystem(Line, Wersja);

                if (SagePlugin != null)
                {
                    try
                    {
                        SagePlugin.OpenCompany(true, sBazaDanych, sNazwaUzytkownika, false, sHaslo);
                    }
                    catch (Exception ex)
                    {
                        // The plugin is dropped so the finalizer does not call CloseCompany on a
                        // company that never opened.
                        BladOtwarcia = ex;
                        SagePlugin = null;
                    }
                }
            }
        }

        /// <summary>
        /// Pobranie SageProxy
        /// </summary>
        /// <param name="line">String pobrany z SageProxyDocumentSystem.SageProxyDocumentSystemPlugin.ProductLine</param>
        /// <param name="version">String pobrany z SageProxyDocumentSystem.SageProxyDocumentSystemPlugin.ProductVersion</param>
        /// <returns></returns>
        public ISageProxyDocumentSystemPlugin GetDocumentSystem(string line, string version)
        {
            string pluginKey = CreatePluginKey(line, version);

            if (pluginsDictionary.ContainsKey(pluginKey))
            {
                // Calls the factory every time, so each lookup creates a new instance via
                // CreateInstance.
                return pluginsDictionary[pluginKey]();
            }

            return null;
        }
        /// <summary>
        /// Rejestrowanie SageProxy
        /// </summary>
        /// <param name="line"></param>
        /// <param name="version"></param>
        /// <param name="factoryMethod"></param>
        public void RegisterPluginFactoryMethod(string line, string version, Func<ISageProxyDocumentSystemPlugin> factoryMethod)
        {
            string pluginKey = CreatePluginKey(line, version);

            // A key that already exists keeps its first factory and does not throw.
            if (!pluginsDictionary.ContainsKey(pluginKey))
                pluginsDictionary.Add(pluginKey, factoryMethod);
        }

        string CreatePluginKey(string line, string version)
        {
            // For example, "SERP" and "2016.1.a" give the key "SERP 2016.1.a".
            return $"{line} {version}";
        }

        string CreatePluginKey(ISageProxyDocumentSystemPlugin plugin)
        {
            return this.CreatePluginKey(plugin.Line, plugin.Version);
        }

        public object GetSagePlugin
        {
            // Exposes the active plugin typed as object, or null if none was found or opening
            // failed.
            get { return this.SagePlugin; }
        }

        [STAThread]
        static void Main(string[] args)
        {
            DocumentsRepositoryConnectors DRC;

            // Passes a null plugin, so the folder scan and company opening always run.
            DRC = new DocumentsRepositoryConnectors(@"dbserver.example\sql2016", "Sage Symfonia ERP Supernowa", "admin", "<password>", "SERP", "2016.1.a", null);

            DataTable Dt = new DataTable();

            Dt.NewRow();
            // The table has a single "Guid" column and is passed as the list of GUIDs to remove.
            Dt.Columns.Add("Guid");
            DataRow dr;
            dr = Dt.NewRow();
            Dt.Rows.Add(dr);
            dr = Dt.NewRow();
            dr["Guid"] = "4e0ffce2-d5d4-4fd2-8458-3f909b4310c5";

            // Runs with an empty filter and a single empty value.
            Dt = DRC.PobierzPrzelewy(Dt, "", new string[] { "" });

            DRC = null;

            GC.Collect();
        }

        public DataTable PobierzPrzelewy(DataTable GuidyDoUsuniecia, string FiltrXml, string[] WartosciXml)
        {
            // Throws only when opening the company failed; otherwise the call goes straight to the
            // plugin.
            SprawdzPlugin();
            return SagePlugin.PobierzPrzelewy(GuidyDoUsuniecia, FiltrXml, WartosciXml);
        }

        /// <summary>
        /// Klasyfikuje przelewy
        /// </summary> 
        public void Klasyfikuj(DataTable GuidyDoKlasyfikacji)
        {
            SprawdzPlugin();
            SagePlugin.KlasyfikujPrzelewy(GuidyDoKlasyfikacji);
        }

        /// <summary>
        /// Ustawia status przelewu
        /// </summary> 
        public void UstawStatus(DataTable Guidy)
        {
            SprawdzPlugin();
            // Forwards to KlasyfikujPrzelewy, the same plugin call that Klasyfikuj uses.
            SagePlugin.KlasyfikujPrzelewy(Guidy);
        }

        private void SprawdzPlugin()
        {
            // Both conditions are needed: a null plugin alone may just mean that no matching DLL
            // was found.
            if (SagePlugin == null && BladOtwarcia != null)
                throw new InvalidOperationException("Nie udało się otworzyć firmy.", BladOtwarcia);
        }


        ~DocumentsRepositoryConnectors()
        {
            if (SagePlugin != null)
            {
                // Runs from the finalizer, so the company is closed only when the garbage
                // collector reclaims this object.
                SagePlugin.CloseCompany();
            }
        }

    }

}
