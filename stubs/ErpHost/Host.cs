// Stand-in for the ERP host program's loader, application, company and database-list services
// (Symfonia.Common.Application/Users/Subjects/DAL, Sage.PL.CommonDocuments.Loader, Sage.PL.Forte.*, Sage.PL.Tools,
// Sage.PL.Defs), which the plug-in 002 calls to open a company. The host program can't be had here: these
// classes keep the host's state in memory. The companies it lists, with their bank-transfer documents, are read on
// first use from the data file ErpHost.data.xml beside ErpHost.dll (none when there is no file); its user (the tests)
// may add more to FDALPlugin.ConfiguredDatabases.
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using Sage.PL.BankTransfer.Service.BankDocumentsHierarchy.Dictionaries;
using Sage.PL.BankTransfer.Service.BankDocumentsHierarchy.Dimensions;
using Sage.PL.DocumentsRepository;
using Sage.PL.DocumentsRepository.Definitions;
using Symfonia.Common.Application;
using Symfonia.Common.DAL;
using Symfonia.Common.DAL.Specializations;
using Symfonia.Common.Defs;
using Symfonia.Common.StructTree;
using Symfonia.Common.StructTree.Struct;
using Symfonia.Common.Users;

namespace Sage.PL.Defs
{
    public enum ApplicationFuncionality
    {
        Forte
    }
}

namespace Sage.PL.Forte.CommonDocuments.ApplicationPlugin
{
    /// <summary>The application line that the loader starts.</summary>
    public class ForteApplicationLinePlugin
    {
    }
}

namespace Sage.PL.Tools
{
    using Sage.PL.Defs;
    using Sage.PL.Forte.CommonDocuments.ApplicationPlugin;

    public static class ApplicationLineResourcesManager
    {
        /// <summary>Id of this client of the application line on this machine.</summary>
        public static string GetClientId(ApplicationFuncionality funcionality, ForteApplicationLinePlugin plugin)
        {
            return funcionality + "@" + Environment.MachineName;
        }
    }
}

namespace Sage.PL.CommonDocuments.Loader
{
    using Sage.PL.Forte.CommonDocuments.ApplicationPlugin;

    public static class LoaderService
    {
        /// <summary>Starts the application once per process; a later start keeps the running instance.</summary>
        public static bool Start(ForteApplicationLinePlugin plugin, string applicationInstanceId, bool useUI, bool b1, bool b2, bool b3)
        {
            if (FApplication.InstanceId == null)
            {
                FApplication.InstanceId = applicationInstanceId;
                FApplication.State = ApplicationState.Default;
            }
            return true;
        }

        public static void Stop()
        {
            FApplication.InstanceId = null;
        }
    }
}

namespace Symfonia.Common.Application
{
    /// <summary>Default: no company open; Started: a company is open.</summary>
    public enum ApplicationState
    {
        Default,
        Started
    }

    public static class FApplication
    {
        /// <summary>Null until the loader starts.</summary>
        public static string InstanceId { get; internal set; }

        public static ApplicationState State { get; internal set; }
    }
}

namespace Symfonia.Common.Users
{
    public class CUserPassword
    {
        public CUserPassword(string password)
        {
            Password = password;
        }

        public string Password { get; }
    }
}

namespace Symfonia.Common.DAL
{
    /// <summary>A company database the host knows.</summary>
    public interface IConfiguredDatabaseInfo
    {
        string FirmName { get; }
        string ServerName { get; }
        string DatabaseName { get; }
    }

    /// <summary>A condition a record must meet to be read.</summary>
    public interface ICondition
    {
        bool IsMet(IDocument document);
    }

    public static class FDALPlugin
    {
        /// <summary>The company databases of this host: those of the data file, then whatever the stand-in's user adds.</summary>
        public static readonly List<CCompanyDatabase> ConfiguredDatabases = ReadDataFile();

        /// <summary>Reads the companies and their bank transfers from ErpHost.data.xml beside ErpHost.dll, if it is there.</summary>
        static List<CCompanyDatabase> ReadDataFile()
        {
            var companies = new List<CCompanyDatabase>();
            string path = Path.Combine(Path.GetDirectoryName(typeof(FDALPlugin).Assembly.Location), "ErpHost.data.xml");
            if (!File.Exists(path))
                return companies;
            foreach (var c in XDocument.Load(path).Root.Elements("company"))
            {
                var company = new CCompanyDatabase((string)c.Attribute("server"), (string)c.Attribute("database"), (string)c.Attribute("firm"));
                foreach (var t in c.Elements("transfer"))
                {
                    var status = (DictElement)(typeof(Statuses.Elements).GetField((string)t.Attribute("status"))
                        ?? throw new InvalidDataException(path + ": nieznany status przelewu " + (string)t.Attribute("status"))).GetValue(null);
                    // Feature 20 is the status, as the plug-in reads it; 5 to 19 stand for the host's other features.
                    var features = Enumerable.Range(0, 21).Select(i => new CFeature(Guid.NewGuid(), "F" + i, "")).ToList();
                    features[0] = new CFeature(RecipientName.Guid, "RecipientName", (string)t.Attribute("recipient"));
                    features[1] = new CFeature(Guid.NewGuid(), "RecipientAccount", (string)t.Attribute("account"));
                    features[2] = new CFeature(RealizationDate.Guid, "RealizationDate", (DateTime)t.Attribute("date"));
                    features[3] = new CFeature(Amount.Guid, "Amount", (decimal)t.Attribute("amount"));
                    features[4] = new CFeature(Guid.NewGuid(), "Currency", (string)t.Attribute("currency"));
                    features[20] = new CFeature(Guid.NewGuid(), "StatusId", new CIdentifier(status.Guid.ToString()));
                    company.Documents.Add(new CDocument(new CIdentifier(Guid.NewGuid().ToString()), new CDocumentsType((string)t.Attribute("type")), features));
                }
                companies.Add(company);
            }
            return companies;
        }

        public static IResult GetMainPluginConfiguredDatabasesInfos(out IList<IConfiguredDatabaseInfo> info)
        {
            info = ConfiguredDatabases.Cast<IConfiguredDatabaseInfo>().ToList();
            return FApplication.InstanceId == null ? CResult.Error("Aplikacja nie jest uruchomiona") : CResult.Ok;
        }
    }
}

namespace Symfonia.Common.DAL.Specializations
{
    /// <summary>One company database held in memory: its bank-transfer documents and its dictionaries,
    /// dimensions and classifications.</summary>
    public class CCompanyDatabase : IConfiguredDatabaseInfo
    {
        public CCompanyDatabase(string serverName, string databaseName, string firmName)
        {
            ServerName = serverName;
            DatabaseName = databaseName;
            FirmName = firmName;
        }

        public string FirmName { get; }
        public string ServerName { get; }
        public string DatabaseName { get; }

        public readonly List<IDocument> Documents = new List<IDocument>();
        internal readonly List<IDict> Dicts = new List<IDict>();
        internal readonly List<IElement> Elements = new List<IElement>();
        internal readonly List<IDimension> Dimensions = new List<IDimension>();
        internal readonly List<CClasificationDef> ClasificationDefs = new List<CClasificationDef>();
        internal readonly List<CClasification> Clasifications = new List<CClasification>();
    }
}

namespace Symfonia.Common.Subjects.Company
{
    public static class FCompany
    {
        /// <summary>The open company, or null.</summary>
        public static CCompanyDatabase Current { get; private set; }

        internal static CCompanyDatabase Open => Current ?? throw new InvalidOperationException("Firma nie jest otwarta");

        public static IResult OpenCompany(string serverName, string databaseName, string companySymbol, string userLogin, bool userIntegratedLogin, CUserPassword password)
        {
            if (FApplication.InstanceId == null)
                return CResult.Error("Aplikacja nie jest uruchomiona");
            var company = FDALPlugin.ConfiguredDatabases.FirstOrDefault(c => c.ServerName == serverName && c.DatabaseName == databaseName);
            if (company == null)
                return CResult.Error("Brak bazy " + databaseName + " na serwerze " + serverName);
            Current = company;
            FApplication.State = ApplicationState.Started;
            return CResult.Ok;
        }

        public static void CloseCompany()
        {
            Current = null;
            FApplication.State = ApplicationState.Default;
        }
    }
}

namespace Symfonia.Common.Subjects
{
    public class DSSubjects
    {
        public class ContractorsDataTable : DataTable
        {
            public ContractorsDataTable() : base("Contractors")
            {
            }
        }
    }
}
