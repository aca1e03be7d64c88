/*
 * Implements the plugin interface over the Sage/Symfonia platform. OpenCompany starts the loader
 * service and opens a named company, and CloseCompany reverses it, so the other calls need an open
 * company first. PobierzPrzelewy fetches bank transfer documents through the Filtry conditions and
 * creates the fixed classification from Klasyfikacja when it is missing. It then flattens the
 * documents into a DataTable and adds a status from Status to each. The classification methods and
 * GetStatus only pass calls on to Klasyfikacja and Status.
 */
using System;
using System.Collections.Generic;
using System.Data;
using Symfonia.Common.Defs;
using Symfonia.Common.DAL;
using System.Linq;

using Symfonia.Common.Users;
using Symfonia.Common.Subjects.Company;
using Symfonia.Common.Application;
using Symfonia.Common.DAL.Specializations;
using Symfonia.Common.StructTree.Struct;
using System.Linq.Expressions;
using Sage.PL.BankTransfer.Service;
using Sage.PL.BankTransfer.Service.BankDocumentsHierarchy.Clasifications;
using Sage.PL.BankTransfer.Service.BankDocumentsHierarchy.Dimensions;
using Sage.PL.Documents.DataSetDocuments;
using Sage.PL.Defs;
using SageProxy.Interfaces;
using Sage.PL.DocumentsRepository;
using Sage.PL.Documents;
using Symfonia.Common.StructTree.Struct.DataSetClasifications;
using Sage.PL.Forte.CommonDocuments.ApplicationPlugin;
using Sage.PL.CommonDocuments.Loader;
using Sage.PL.Tools;
using Sage.PL.Documents.DataSetDocuments.DataSetDocumentsTableAdapters;
using Sage.PL.DocumentsRepository.Definitions;


namespace SageProxy.DocumentSystemPlugin.Plugin
{
    public class SageProxyDocumentSystemPlugin : ISageProxyDocumentSystemPlugin
    {
        /// <summary>
        /// Line and Version return these constants through the interface.
        /// </summary>
        public static string ProductLine
        {
            get { return "SERP"; }
        }

        public static string ProductVersion
        {
            get { return "2016.1.a"; }
        }

        /// <summary>
        /// Returns null on any failure. It also returns null when the provider gives no document
        /// list, and otherwise a table with one row per document whose GUID is absent from
        /// GuidyDoUsuniecia.
        /// </summary>
        public DataTable PobierzPrzelewy(DataTable GuidyDoUsuniecia, string FiltrXml, string[] WartosciXml)
        {
            try
            {

                #region Pobieranie przelewów z bazy Sage

                List<ICondition> conditions = new List<ICondition>();

                Sage.PL.Documents.IDocumentProvider provider = new BankTransferDocumentProvider();
                IList<IDocument> docs;
                Filtry filtry = new Filtry();
                conditions = filtry.UstawFiltr(FiltrXml, WartosciXml, GuidyDoUsuniecia);

                provider.GetDocuments(
                    out docs,
                    conditions,
                    new IJoinCriteria[0]);

                #endregion


                #region 
                Klasyfikacja k = new Klasyfikacja();
                bool ItExist;
                // The setup runs only when the fixed classification GUID is not found, so it
                // happens on the first call against a company.
                FClasifications.ClasificationExists(new CIdentifier("f7baeaca-6e1e-45b8-98f5-4b42ae952b71"), out ItExist);
                if (ItExist == false)
                {
                    k.UtworzKlasyfikacje();
                }

                #endregion

                DataTable dt = new DataTable();
                DataRow row = null;
                if (dt.Columns["Waluta"] == null)
                    dt.Columns.Add("Waluta");
                if (dt.Columns["Guid"] == null)
                    dt.Columns.Add("Guid");
                if (dt.Columns["Status"] == null)
                    dt.Columns.Add("Status");

                // This check comes after the classification step, so the setup can run even when
                // no documents are returned.
                if (docs == null) return null;

                for (int i = 0; i < docs.Count; i++)
                {
                    // The feature at index 20 supplies the status lookup key. Documents with 21 or
                    // fewer features throw here, and the whole call returns null.
                    dynamic doc = docs[i].Features[20];

                    Status st = new Status();

                    // GuidyDoUsuniecia must have a GUID column, and documents listed in it are
                    // left out of the result.
                    if (GuidyDoUsuniecia.Select("GUID='" + docs[i].Id.GuidId + "'").Length == 0)
                    {
                        row = dt.NewRow();

                        // This is true only while the table still holds just its three fixed
                        // columns, so the first document added sets the columns. Later documents
                        // need features with the same names, or the assignment throws and the call
                        // returns null.
                        bool addColumns = dt.Columns.Count == 3;

                        for (int j = 0; j < docs[i].Features.Count; j++)
                        {
                            if (addColumns)
                            {
                                dt.Columns.Add(docs[i].Features[j].Name);
                            }
                            if (docs[i].Features[j].Name == "Amount")
                            {
                                // This rounds the feature value on the document itself, to two
                                // decimals with decimal banker's rounding. For example, 12.345
                                // becomes 12.34 and 12.355 becomes 12.36.
                                docs[i].Features[j].Value = Math.Round(Convert.ToDecimal(docs[i].Features[j].Value), 2);
                            }

                            row[docs[i].Features[j].Name] = docs[i].Features[j].Value;
                        }

                        // Keeps the first ten characters of the date's text form. A shorter value
                        // throws.
                        row["REALIZATIONDATE"] = row["REALIZATIONDATE"].ToString().Remove(10);
                        row["GUID"] = docs[i].Id.GuidId;
                        row["Status"] = st.GetStatus(doc.Value.GuidIdString);

                        // Only the domestic transfer type gets PLN, and for other types Waluta
                        // stays DBNull.
                        if (docs[i].DocumentsType.Name == "Przelew krajowy")
                        {
                            row["Waluta"] = "PLN";
                        }
                        dt.Rows.Add(row);
                    }
                }

                return dt;
            }
            catch (Exception Ex)
            {
                return null;
            }
        }


        /// <summary>
        /// Exceptions from the classification pass on to the caller.
        /// </summary>
        public void KlasyfikujPrzelewy(DataTable GuidyDoKlasyfikacji)
        {
            Klasyfikacja k = new Klasyfikacja();
            k.KlasyfikujPrzelewy(GuidyDoKlasyfikacji);
        }



        /// <summary>
        /// Creates the classification without the existence check PobierzPrzelewy makes.
        /// </summary>
        public void UtworzKlasyfikacje(DataTable GuidyDoKlasyfikacji)
        {
            Klasyfikacja k = new Klasyfikacja();
            k.UtworzKlasyfikacje();

        }


        public string GetStatus(string GuidStatus)
        {
            Status s = new Status();
            return s.GetStatus(GuidStatus);
        }


    
        public string Line
        {
            get
            {
                return ProductLine;
            }
        }

        public string Version
        {
            get
            {
                return ProductVersion;
            }
        }

        public void CloseCompany()
        {
            // Failures while closing are swallowed.
            try
            {
                // disconnect from DB
                if (FApplication.InstanceId != null)
                {
                    // The states are checked in turn, and the second check reads the state after
                    // any company close.
                    if (FApplication.State == Symfonia.Common.Application.ApplicationState.Started)
                        FCompany.CloseCompany();

                    if (FApplication.State == Symfonia.Common.Application.ApplicationState.Default)
                        LoaderService.Stop();
                }
            }
            catch
            {
            }
        }

        public void OpenCompany(bool useUI, string companyName, string userLogin, bool userIntegratedLogin, string password)
        {
           #region Open DB

                var plugin = new ForteApplicationLinePlugin();
                // The client id for the Forte functionality is passed to the loader start below.
                string applicationInstanceId = ApplicationLineResourcesManager.GetClientId(ApplicationFuncionality.Forte, plugin);

                // When the loader does not start, the method throws without opening any company.
                if (LoaderService.Start(plugin, applicationInstanceId, useUI, false, true, true))
                {
                    IList<IConfiguredDatabaseInfo> info;
                    SCTUtility.Verify(FDALPlugin.GetMainPluginConfiguredDatabasesInfos(out info));

                    if (info.Count() == 0)
                        throw new Exception("Brak rozpoznanych firm");

                    // The company is matched by exact firm name.
                    IConfiguredDatabaseInfo ci = info.FirstOrDefault((_ci) => _ci.FirmName == companyName);
                    if (ci == null)
                        throw new Exception("Unknown company " + info[0].FirmName);

                    SCTUtility.Verify(FCompany.OpenCompany(ci.ServerName, ci.DatabaseName, null, userLogin, userIntegratedLogin, new CUserPassword(password)));
                }
                else
                    throw new Exception("Loader service failed to start");

            #endregion
        }
    }

      
}
