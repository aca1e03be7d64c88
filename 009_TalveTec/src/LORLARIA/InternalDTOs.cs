namespace TalveTec.LORLARIA
{

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name = "AccountingSide", Namespace = "http://schemas.datacontract.org/2004/07/WfModels")]
    public enum AccountingSide
    {

        [System.Runtime.Serialization.EnumMemberAttribute()]
        Debit = 0,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        Credit = 1,
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name = "BudgetPeriodType", Namespace = "http://schemas.datacontract.org/2004/07/WfModels.Enums")]
    public enum BudgetPeriodType
    {

        [System.Runtime.Serialization.EnumMemberAttribute()]
        Year = 0,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        Quarter = 1,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        Month = 2,
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name = "BudgetStatusEnum", Namespace = "http://schemas.datacontract.org/2004/07/WfModels.Enums")]
    public enum BudgetStatusEnum
    {

        [System.Runtime.Serialization.EnumMemberAttribute()]
        NotAccepted = 0,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        Accepted = 1,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        Spent = 2,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        Canceled = 100,
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name = "BudgetStructureValueStatusEnum", Namespace = "http://schemas.datacontract.org/2004/07/WfModels.Enums")]
    public enum BudgetStructureValueStatusEnum
    {

        [System.Runtime.Serialization.EnumMemberAttribute()]
        New = 0,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        Ok = 1,
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name = "DocumentStatus", Namespace = "http://schemas.datacontract.org/2004/07/WfModels.Enums")]
    public enum DocumentStatus
    {

        [System.Runtime.Serialization.EnumMemberAttribute()]
        Planned = 0,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        InProgress = 1,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        Accepted = 2,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        NotAccepted = 3,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        SchemaStatus = 4,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        Canceled = 5,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        AcceptedNotForImport = 6,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        Accepted4HMF = 7,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        AwaitingSettlment = 8,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        CancelHoliday = 9,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        Deleted = 100,
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name = "FirmSettingEnum", Namespace = "http://schemas.datacontract.org/2004/07/WfModels.Enums")]
    public enum FirmSettingEnum
    {

        [System.Runtime.Serialization.EnumMemberAttribute()]
        DontSearchContByName = 0,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        UsePeriodsForInvocies = 1,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        MaxTotalNettoForNotRequired = 2,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        NipNotRequired = 3,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        MultiCompany = 4,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        EnableContractorVEISCheck = 5,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        InvoiceNoteAccountNumber = 6,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        SetAuthorAsWorkflowController = 7,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        FullAudit = 8,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        InvoiceAccountNumber = 9,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        IncludeInvoicesOfSchema = 10,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        AccountingDescriptionToUpper = 11,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        CostDictionaryIdForZaliczka = 12,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        RewriteWorkflowControllerIdFromCostDictionary = 13,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        EmployeeDictionaryShortcutFromFK = 14,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        CostDictionaryIdForZaliczkaII = 15,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        RewriteWorkflowControllerIdFromCostDictionaryII = 16,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        BankAccountNotRequiredForTransfers = 17,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        UpdateDocDivisionFromWorkflowController = 18,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        UpdateDocDepartmentFromWorkflowController = 19,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        ReverseDocumentHistory = 20,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        TurnOffPaymentDeadline = 21,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        CostDictionaryIdForPR = 22,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        FilterOnlyEndsOfDocNumbers = 222,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        HolidayRequestBorderDateToCountUnsedDays = 300,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        HolidayRequestYearsInBackToCount = 301,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        DisableReplacerInHolidays = 305,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        NotSetAuthorAsWFControllerForDocumentInKsOdbiorcza = 306,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        NotSetAuthorAsWFControllerForDocumentInKsNadawcza = 307,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        RemoteWorkAgreed = 310,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        RemoteWorkOccasional = 311,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        RemoteWorkPlaceNotRequired = 313,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        SetAdresatInKnAsComapny = 500,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        SetOdbiorcaInKoAsComapny = 510,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        MaxTotalNettoForNotRequiredSuppressForBlock = 600,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        UseHiddenFieldWithOCRDataOnInvoiceForm = 601,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        SchemaIDforRW = 620,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        UmowaSetWCfromDiv = 700,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        UseManyContractorAddresses = 710,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        DoNotAllowContractorClone = 713,
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name = "HolidayType", Namespace = "http://schemas.datacontract.org/2004/07/WfModels")]
    public enum HolidayType
    {

        [System.Runtime.Serialization.EnumMemberAttribute()]
        Default = 0,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        Normal = 1,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        OnDemand = 2,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        Unpaid = 3,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        Occasional = 4,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        BabyTakeCare = 5,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        BabyTakeCareHours = 6,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        Remote = 7,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        Occasion = 8,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        CooperationBreak = 9,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        CooperationBreakUnpaid = 10,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        RemoteWorkAgreed = 11,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        RemoteWorkOccasional = 12,
    }
}
