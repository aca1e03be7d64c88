// Stand-in for the outside shell application's database and company-joining types that 024 names (Database.*,
// JoinedCompany.*, Symfonia.Common.DAL). The classes the module only registers by type are named here and left
// empty: their work is the shell's.
using System.Windows.Controls;
using App.Interfaces;
using Database.ApplicationLayer.ViewModels;

namespace Database.Interfaces
{
    public interface IDatabaseManager
    {
    }

    public interface ISERPDatabaseManager
    {
    }

    public interface IModuleDatabaseRegistrationProvider
    {
    }

    public interface IJoinedCompaniesManager
    {
    }

    public interface IDatabaseConnectionParametersRepository
    {
    }

    public interface IJoinedCompaniesRepository
    {
    }

    public interface ICompanyJoiner
    {
    }

    public interface IDatabaseInfoRepository
    {
    }
}

namespace Database.SQL.ApplicationLayer
{
    public class SERPDatabaseManager
    {
    }

    public class MSSQLCompanyJoiner
    {
    }
}

namespace Database.SQL.DAL
{
    public class SERPDatabaseConnectionParametersRepository
    {
    }

    public class SERPJoinedCompaniesRepository
    {
    }

    public class SERPDatabaseInfoRepository
    {
    }
}

namespace Database.ApplicationLayer.ViewModels
{
    /// <summary>Asks whether to migrate the opened database.</summary>
    public class MigrateDatabaseViewModel
    {
        public virtual string WarningText { get; set; }
    }
}

namespace Database.ViewLayer.Controls
{
    public class MigrateDatabaseControl : UserControl
    {
        public MigrateDatabaseControl(MigrateDatabaseViewModel viewModel)
        {
            ViewModel = viewModel;
            DataContext = viewModel;
            ControlParams = new ControlParams();
        }

        public MigrateDatabaseViewModel ViewModel { get; private set; }

        public ControlParams ControlParams { get; private set; }
    }
}

namespace JoinedCompany.ApplicationLayer
{
    public class JoinedCompaniesManager
    {
    }
}

namespace Symfonia.Common.DAL
{
    /// <summary>Edition a database was made for. The editions are the shell's; none is named here.</summary>
    public enum SageDatabaseType
    {
    }

    public static class FDatabase
    {
        public static string GetSageDatabaseTypeAsReadableName(SageDatabaseType sageDatabaseType)
        {
            return sageDatabaseType.ToString();
        }
    }

    public class DatabaseMigrationParameters
    {
        public bool IsProductLineMigrationNeeded { get; set; }

        public bool IsSageDatabaseTypeMigrationNeeded { get; set; }

        public SageDatabaseType ActualSageDatabaseType { get; set; }

        public SageDatabaseType TargetSageDatabaseType { get; set; }
    }

    /// <summary>Raised before an opened database is migrated; CancelEvent stops the opening.</summary>
    public class StartingDatabaseMigrationEventArgs
    {
        public StartingDatabaseMigrationEventArgs(DatabaseMigrationParameters migrationParameters)
        {
            MigrationParameters = migrationParameters;
        }

        public DatabaseMigrationParameters MigrationParameters { get; private set; }

        public bool Cancelled { get; private set; }

        public string CancelReason { get; private set; }

        public void CancelEvent(string reason)
        {
            Cancelled = true;
            CancelReason = reason;
        }
    }

    public interface IShowStartingDatabaseMigrationWindow
    {
        void ShowWindow(StartingDatabaseMigrationEventArgs args);
    }
}
