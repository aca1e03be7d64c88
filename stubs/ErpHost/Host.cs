// Stand-in for the ERP host program's loader, application, company and database-list services
// (Symfonia.Common.Application/Users/Subjects/DAL, Sage.PL.CommonDocuments.Loader, Sage.PL.Forte.*, Sage.PL.Tools,
// Sage.PL.Defs), which the plug-in 002 calls to open a company. The host program can't be had here: these
// classes keep the host's state in memory. The companies it lists are added by its user (the tests) to
// FDALPlugin.ConfiguredDatabases; it lists none by itself.
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using Sage.PL.DocumentsRepository;
using Symfonia.Common.Application;
using Symfonia.Common.DAL;
using Symfonia.Common.DAL.Specializations;
using Symfonia.Common.Defs;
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
        /// <summary>The company databases of this host; filled by whoever uses the stand-in.</summary>
        public static readonly List<CCompanyDatabase> ConfiguredDatabases = new List<CCompanyDatabase>();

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
