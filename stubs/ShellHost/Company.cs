// Stand-in for the outside shell application's company and bank-account types that 023 names (Company.*).
// The classes the module only registers by type are named here and left empty: their work is the shell's.
using System.Collections.ObjectModel;
using System.Windows.Controls;
using System.Windows.Input;

namespace Company.Interfaces.DTO
{
    public class BankAccount
    {
        public string AccountNo { get; set; }
    }

    public class CompanyData
    {
        public CompanyData()
        {
            BankAccounts = new ObservableCollection<BankAccount>();
        }

        public ObservableCollection<BankAccount> BankAccounts { get; private set; }
    }

    /// <summary>One account of a company's account list, as a command parameter.</summary>
    public class CompanyBankAccountsData
    {
        public BankAccount BankAccount { get; set; }

        public ObservableCollection<BankAccount> BankAccountCollection { get; set; }
    }
}

namespace Company.Interfaces.Commands
{
    public static class CompanyUICommands
    {
        public static readonly RoutedUICommand AddCompanyDataBankAccount = new RoutedUICommand("AddCompanyDataBankAccount", "AddCompanyDataBankAccount", typeof(CompanyUICommands));

        public static readonly RoutedUICommand ShowCompanyDataView = new RoutedUICommand("ShowCompanyDataView", "ShowCompanyDataView", typeof(CompanyUICommands));
    }

    public static class BankAccountsUICommands
    {
        public static readonly RoutedUICommand AddBankAccount = new RoutedUICommand("AddBankAccount", "AddBankAccount", typeof(BankAccountsUICommands));

        public static readonly RoutedUICommand EditBankAccount = new RoutedUICommand("EditBankAccount", "EditBankAccount", typeof(BankAccountsUICommands));

        public static readonly RoutedUICommand RemoveBankAccount = new RoutedUICommand("RemoveBankAccount", "RemoveBankAccount", typeof(BankAccountsUICommands));
    }
}

namespace Company.Interfaces.Repositories
{
    public interface ICompanyBankInfoRepository
    {
    }

    public interface ICompanyDataRepository
    {
    }

    public interface ICompanyDataNavigator
    {
    }
}

namespace Company.Interfaces.Services
{
    using Company.Interfaces.DTO;

    public interface ICompanyBankInfoService
    {
        void RemoveCompanyBankAccount(BankAccount bankAccount);
    }

    public interface ICompanyDataService
    {
    }
}

namespace Company.ApplicationLayer.Services
{
    public class CompanyBankInfoService
    {
    }

    public class CompanyDataService
    {
    }
}

namespace Company.SQL.DAL
{
    public class SERPCompanyBankInfoRepository
    {
    }

    public class SERPCompanyRepository
    {
    }
}

namespace Company.ViewLayer.ViewModels
{
    using Company.Interfaces.DTO;

    public class BankAccountSelectionViewModel
    {
        public BankAccountSelectionViewModel()
        {
            CompanyBankInfos = new ObservableCollection<BankAccount>();
        }

        public ObservableCollection<BankAccount> CompanyBankInfos { get; private set; }
    }

    public class BankAccountViewModel
    {
        public BankAccount BankAccount { get; set; }
    }
}

namespace Company.ViewLayer.Controls
{
    using Company.Interfaces.DTO;
    using Company.ViewLayer.ViewModels;

    /// <summary>Picks one of the company's bank accounts.</summary>
    public class BankAccountSelectionView : UserControl
    {
        public BankAccountSelectionView()
        {
            ViewModel = new BankAccountSelectionViewModel();
        }

        public BankAccountSelectionViewModel ViewModel { get; private set; }

        public BankAccount SelectedBankAccount { get; set; }
    }

    /// <summary>Edits one bank account.</summary>
    public class BankAccountView : UserControl
    {
        public BankAccountView()
        {
            ViewModel = new BankAccountViewModel();
        }

        public BankAccountViewModel ViewModel { get; private set; }
    }

    public class CompanyDataControl : UserControl
    {
    }
}

namespace Company.ViewLayer.Converters
{
    /// <summary>023 imports this namespace but names none of its types.</summary>
    internal static class NamespacePlaceholder
    {
    }
}
