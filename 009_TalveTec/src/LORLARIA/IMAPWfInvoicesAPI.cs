namespace TalveTec.LORLARIA {
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(ConfigurationName="LORLARIA.IMAPWfInvoicesAPI")]
    public interface IMAPWfInvoicesAPI {
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMAPWfInvoicesAPI/GetWFLocalDictEntities_Users", ReplyAction="http://tempuri.org/IMAPWfInvoicesAPI/GetWFLocalDictEntities_UsersResponse")]
        ApplicationUser[] GetWFLocalDictEntities_Users(Auth auth);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMAPWfInvoicesAPI/GetWFLocalDictEntities_Users", ReplyAction="http://tempuri.org/IMAPWfInvoicesAPI/GetWFLocalDictEntities_UsersResponse")]
        System.Threading.Tasks.Task<ApplicationUser[]> GetWFLocalDictEntities_UsersAsync(Auth auth);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMAPWfInvoicesAPI/GetDocumentStatusesList", ReplyAction="http://tempuri.org/IMAPWfInvoicesAPI/GetDocumentStatusesListResponse")]
        string[] GetDocumentStatusesList(Auth auth);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMAPWfInvoicesAPI/GetDocumentStatusesList", ReplyAction="http://tempuri.org/IMAPWfInvoicesAPI/GetDocumentStatusesListResponse")]
        System.Threading.Tasks.Task<string[]> GetDocumentStatusesListAsync(Auth auth);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMAPWfInvoicesAPI/GetEnumDictionary", ReplyAction="http://tempuri.org/IMAPWfInvoicesAPI/GetEnumDictionaryResponse")]
        System.Collections.Generic.Dictionary<string, int> GetEnumDictionary(Auth auth, string EnumTypeName);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMAPWfInvoicesAPI/GetEnumDictionary", ReplyAction="http://tempuri.org/IMAPWfInvoicesAPI/GetEnumDictionaryResponse")]
        System.Threading.Tasks.Task<System.Collections.Generic.Dictionary<string, int>> GetEnumDictionaryAsync(Auth auth, string EnumTypeName);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMAPWfInvoicesAPI/GetInvoices", ReplyAction="http://tempuri.org/IMAPWfInvoicesAPI/GetInvoicesResponse")]
        InvoiceViewModel[] GetInvoices(Auth auth, System.Nullable<System.Guid> Id, System.Nullable<bool> Exported, System.Nullable<DocumentStatus> DocumentStatus, System.Nullable<System.DateTime> CratedFrom, System.Nullable<System.DateTime> CratedTo, string NumberDoc, string DocumentId, bool IsRoot);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMAPWfInvoicesAPI/GetInvoices", ReplyAction="http://tempuri.org/IMAPWfInvoicesAPI/GetInvoicesResponse")]
        System.Threading.Tasks.Task<InvoiceViewModel[]> GetInvoicesAsync(Auth auth, System.Nullable<System.Guid> Id, System.Nullable<bool> Exported, System.Nullable<DocumentStatus> DocumentStatus, System.Nullable<System.DateTime> CratedFrom, System.Nullable<System.DateTime> CratedTo, string NumberDoc, string DocumentId, bool IsRoot);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMAPWfInvoicesAPI/GetInvoices4Subs", ReplyAction="http://tempuri.org/IMAPWfInvoicesAPI/GetInvoices4SubsResponse")]
        InvoiceViewModel[] GetInvoices4Subs(Auth auth, System.Nullable<System.Guid> Id, System.Nullable<bool> Exported, System.Nullable<DocumentStatus> DocumentStatus, System.Nullable<System.DateTime> CratedFrom, System.Nullable<System.DateTime> CratedTo, string NumberDoc, string DocumentId, bool IsRoot, string SubNIP);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMAPWfInvoicesAPI/GetInvoices4Subs", ReplyAction="http://tempuri.org/IMAPWfInvoicesAPI/GetInvoices4SubsResponse")]
        System.Threading.Tasks.Task<InvoiceViewModel[]> GetInvoices4SubsAsync(Auth auth, System.Nullable<System.Guid> Id, System.Nullable<bool> Exported, System.Nullable<DocumentStatus> DocumentStatus, System.Nullable<System.DateTime> CratedFrom, System.Nullable<System.DateTime> CratedTo, string NumberDoc, string DocumentId, bool IsRoot, string SubNIP);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMAPWfInvoicesAPI/GetInvoicesv2", ReplyAction="http://tempuri.org/IMAPWfInvoicesAPI/GetInvoicesv2Response")]
        InvoiceViewModel[] GetInvoicesv2(Auth auth, System.Nullable<System.Guid> Id, System.Nullable<bool> Exported, System.Nullable<DocumentStatus> DocumentStatus, System.Nullable<System.DateTime> CreatedFrom, System.Nullable<System.DateTime> CreatedTo, string NumberDoc, string DocumentID, bool IsRoot, System.Nullable<System.DateTime> ExportDateUTCFrom, System.Nullable<System.DateTime> ExportDateUTCTo, System.Nullable<System.DateTime> LastModifyDateUTCFrom, System.Nullable<System.DateTime> LastModifyDateUTCTo);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMAPWfInvoicesAPI/GetInvoicesv2", ReplyAction="http://tempuri.org/IMAPWfInvoicesAPI/GetInvoicesv2Response")]
        System.Threading.Tasks.Task<InvoiceViewModel[]> GetInvoicesv2Async(Auth auth, System.Nullable<System.Guid> Id, System.Nullable<bool> Exported, System.Nullable<DocumentStatus> DocumentStatus, System.Nullable<System.DateTime> CreatedFrom, System.Nullable<System.DateTime> CreatedTo, string NumberDoc, string DocumentID, bool IsRoot, System.Nullable<System.DateTime> ExportDateUTCFrom, System.Nullable<System.DateTime> ExportDateUTCTo, System.Nullable<System.DateTime> LastModifyDateUTCFrom, System.Nullable<System.DateTime> LastModifyDateUTCTo);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMAPWfInvoicesAPI/GetFkCoreInvoices", ReplyAction="http://tempuri.org/IMAPWfInvoicesAPI/GetFkCoreInvoicesResponse")]
        InvoiceFkCoreViewModel[] GetFkCoreInvoices(Auth auth, System.Nullable<System.Guid> Id, System.Nullable<bool> Exported, System.Nullable<DocumentStatus> DocumentStatus, System.Nullable<System.DateTime> CratedFrom, System.Nullable<System.DateTime> CratedTo, string NumberDoc, string DocumentId, bool IsRoot);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMAPWfInvoicesAPI/GetFkCoreInvoices", ReplyAction="http://tempuri.org/IMAPWfInvoicesAPI/GetFkCoreInvoicesResponse")]
        System.Threading.Tasks.Task<InvoiceFkCoreViewModel[]> GetFkCoreInvoicesAsync(Auth auth, System.Nullable<System.Guid> Id, System.Nullable<bool> Exported, System.Nullable<DocumentStatus> DocumentStatus, System.Nullable<System.DateTime> CratedFrom, System.Nullable<System.DateTime> CratedTo, string NumberDoc, string DocumentId, bool IsRoot);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMAPWfInvoicesAPI/GetFkCoreInvoices4Subs", ReplyAction="http://tempuri.org/IMAPWfInvoicesAPI/GetFkCoreInvoices4SubsResponse")]
        InvoiceFkCoreViewModel[] GetFkCoreInvoices4Subs(Auth auth, System.Nullable<System.Guid> Id, System.Nullable<bool> Exported, System.Nullable<DocumentStatus> DocumentStatus, System.Nullable<System.DateTime> CratedFrom, System.Nullable<System.DateTime> CratedTo, string NumberDoc, string DocumentId, bool IsRoot, string SubNIP);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMAPWfInvoicesAPI/GetFkCoreInvoices4Subs", ReplyAction="http://tempuri.org/IMAPWfInvoicesAPI/GetFkCoreInvoices4SubsResponse")]
        System.Threading.Tasks.Task<InvoiceFkCoreViewModel[]> GetFkCoreInvoices4SubsAsync(Auth auth, System.Nullable<System.Guid> Id, System.Nullable<bool> Exported, System.Nullable<DocumentStatus> DocumentStatus, System.Nullable<System.DateTime> CratedFrom, System.Nullable<System.DateTime> CratedTo, string NumberDoc, string DocumentId, bool IsRoot, string SubNIP);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMAPWfInvoicesAPI/SetInvoiceStatus", ReplyAction="http://tempuri.org/IMAPWfInvoicesAPI/SetInvoiceStatusResponse")]
        bool SetInvoiceStatus(Auth auth, System.Guid Id, string ExternalId, System.Nullable<DocumentStatus> DocumentStatus, string EvidentionNumber);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMAPWfInvoicesAPI/SetInvoiceStatus", ReplyAction="http://tempuri.org/IMAPWfInvoicesAPI/SetInvoiceStatusResponse")]
        System.Threading.Tasks.Task<bool> SetInvoiceStatusAsync(Auth auth, System.Guid Id, string ExternalId, System.Nullable<DocumentStatus> DocumentStatus, string EvidentionNumber);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMAPWfInvoicesAPI/SetInvoicePayment", ReplyAction="http://tempuri.org/IMAPWfInvoicesAPI/SetInvoicePaymentResponse")]
        bool SetInvoicePayment(Auth auth, System.Guid Id, decimal PaidInTotal, bool IsPaid, System.Nullable<System.DateTime> PaymentDate);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMAPWfInvoicesAPI/SetInvoicePayment", ReplyAction="http://tempuri.org/IMAPWfInvoicesAPI/SetInvoicePaymentResponse")]
        System.Threading.Tasks.Task<bool> SetInvoicePaymentAsync(Auth auth, System.Guid Id, decimal PaidInTotal, bool IsPaid, System.Nullable<System.DateTime> PaymentDate);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMAPWfInvoicesAPI/GetInvoiceUserDefFieldsConfig", ReplyAction="http://tempuri.org/IMAPWfInvoicesAPI/GetInvoiceUserDefFieldsConfigResponse")]
        InvoiceTypeField[] GetInvoiceUserDefFieldsConfig(Auth auth);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMAPWfInvoicesAPI/GetInvoiceUserDefFieldsConfig", ReplyAction="http://tempuri.org/IMAPWfInvoicesAPI/GetInvoiceUserDefFieldsConfigResponse")]
        System.Threading.Tasks.Task<InvoiceTypeField[]> GetInvoiceUserDefFieldsConfigAsync(Auth auth);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMAPWfInvoicesAPI/GetPrintableDescriptions", ReplyAction="http://tempuri.org/IMAPWfInvoicesAPI/GetPrintableDescriptionsResponse")]
        System.Collections.Generic.Dictionary<System.Guid, string> GetPrintableDescriptions(Auth auth, System.Guid[] InvoiceList);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMAPWfInvoicesAPI/GetPrintableDescriptions", ReplyAction="http://tempuri.org/IMAPWfInvoicesAPI/GetPrintableDescriptionsResponse")]
        System.Threading.Tasks.Task<System.Collections.Generic.Dictionary<System.Guid, string>> GetPrintableDescriptionsAsync(Auth auth, System.Guid[] InvoiceList);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMAPWfInvoicesAPI/GetInvoiceNotes", ReplyAction="http://tempuri.org/IMAPWfInvoicesAPI/GetInvoiceNotesResponse")]
        InvoiceNoteNBViewModel[] GetInvoiceNotes(Auth auth, System.Nullable<System.Guid> Id, System.Nullable<bool> Exported, System.Nullable<DocumentStatus> DocumentStatus, System.Nullable<System.DateTime> CratedFrom, System.Nullable<System.DateTime> CratedTo, string NumberDoc, string DocumentId, bool IsRoot, System.Nullable<bool> IsPaid);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMAPWfInvoicesAPI/GetInvoiceNotes", ReplyAction="http://tempuri.org/IMAPWfInvoicesAPI/GetInvoiceNotesResponse")]
        System.Threading.Tasks.Task<InvoiceNoteNBViewModel[]> GetInvoiceNotesAsync(Auth auth, System.Nullable<System.Guid> Id, System.Nullable<bool> Exported, System.Nullable<DocumentStatus> DocumentStatus, System.Nullable<System.DateTime> CratedFrom, System.Nullable<System.DateTime> CratedTo, string NumberDoc, string DocumentId, bool IsRoot, System.Nullable<bool> IsPaid);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMAPWfInvoicesAPI/GetInvoiceNotes4Subs", ReplyAction="http://tempuri.org/IMAPWfInvoicesAPI/GetInvoiceNotes4SubsResponse")]
        InvoiceNoteNBViewModel[] GetInvoiceNotes4Subs(Auth auth, System.Nullable<System.Guid> Id, System.Nullable<bool> Exported, System.Nullable<DocumentStatus> DocumentStatus, System.Nullable<System.DateTime> CratedFromUTC, System.Nullable<System.DateTime> CratedToUTC, string NumberDoc, string DocumentId, bool IsRoot, System.Nullable<bool> IsPaid, string SubNIP);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMAPWfInvoicesAPI/GetInvoiceNotes4Subs", ReplyAction="http://tempuri.org/IMAPWfInvoicesAPI/GetInvoiceNotes4SubsResponse")]
        System.Threading.Tasks.Task<InvoiceNoteNBViewModel[]> GetInvoiceNotes4SubsAsync(Auth auth, System.Nullable<System.Guid> Id, System.Nullable<bool> Exported, System.Nullable<DocumentStatus> DocumentStatus, System.Nullable<System.DateTime> CratedFromUTC, System.Nullable<System.DateTime> CratedToUTC, string NumberDoc, string DocumentId, bool IsRoot, System.Nullable<bool> IsPaid, string SubNIP);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMAPWfInvoicesAPI/SetInvoiceNotePayment", ReplyAction="http://tempuri.org/IMAPWfInvoicesAPI/SetInvoiceNotePaymentResponse")]
        LicenseServerModels.ViewModels.ResponseMessage<bool> SetInvoiceNotePayment(Auth auth, System.Guid Id, decimal PaidInTotal, bool IsPaid, System.Nullable<System.DateTime> PaymentDate);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMAPWfInvoicesAPI/SetInvoiceNotePayment", ReplyAction="http://tempuri.org/IMAPWfInvoicesAPI/SetInvoiceNotePaymentResponse")]
        System.Threading.Tasks.Task<LicenseServerModels.ViewModels.ResponseMessage<bool>> SetInvoiceNotePaymentAsync(Auth auth, System.Guid Id, decimal PaidInTotal, bool IsPaid, System.Nullable<System.DateTime> PaymentDate);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMAPWfInvoicesAPI/GetHolidayRequests", ReplyAction="http://tempuri.org/IMAPWfInvoicesAPI/GetHolidayRequestsResponse")]
        HolidayRequestDocument[] GetHolidayRequests(Auth auth, System.Nullable<System.Guid> Id, System.Nullable<bool> Exported, System.Nullable<DocumentStatus> DocumentStatus, System.Nullable<System.DateTime> CratedFrom, System.Nullable<System.DateTime> CratedTo);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMAPWfInvoicesAPI/GetHolidayRequests", ReplyAction="http://tempuri.org/IMAPWfInvoicesAPI/GetHolidayRequestsResponse")]
        System.Threading.Tasks.Task<HolidayRequestDocument[]> GetHolidayRequestsAsync(Auth auth, System.Nullable<System.Guid> Id, System.Nullable<bool> Exported, System.Nullable<DocumentStatus> DocumentStatus, System.Nullable<System.DateTime> CratedFrom, System.Nullable<System.DateTime> CratedTo);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMAPWfInvoicesAPI/SetHolidayRequestStatus", ReplyAction="http://tempuri.org/IMAPWfInvoicesAPI/SetHolidayRequestStatusResponse")]
        bool SetHolidayRequestStatus(Auth auth, System.Guid Id, string ExternalId, System.Nullable<DocumentStatus> DocumentStatus);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMAPWfInvoicesAPI/SetHolidayRequestStatus", ReplyAction="http://tempuri.org/IMAPWfInvoicesAPI/SetHolidayRequestStatusResponse")]
        System.Threading.Tasks.Task<bool> SetHolidayRequestStatusAsync(Auth auth, System.Guid Id, string ExternalId, System.Nullable<DocumentStatus> DocumentStatus);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMAPWfInvoicesAPI/UpdateWFLocalDictEntities_Contractor", ReplyAction="http://tempuri.org/IMAPWfInvoicesAPI/UpdateWFLocalDictEntities_ContractorResponse")]
        bool UpdateWFLocalDictEntities_Contractor(Auth auth, Contractor[] entities);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMAPWfInvoicesAPI/UpdateWFLocalDictEntities_Contractor", ReplyAction="http://tempuri.org/IMAPWfInvoicesAPI/UpdateWFLocalDictEntities_ContractorResponse")]
        System.Threading.Tasks.Task<bool> UpdateWFLocalDictEntities_ContractorAsync(Auth auth, Contractor[] entities);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMAPWfInvoicesAPI/UpdateWFLocalDictEntities_Contractor4Subs", ReplyAction="http://tempuri.org/IMAPWfInvoicesAPI/UpdateWFLocalDictEntities_Contractor4SubsResponse")]
        bool UpdateWFLocalDictEntities_Contractor4Subs(Auth auth, Contractor[] entities, string SubNIP);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMAPWfInvoicesAPI/UpdateWFLocalDictEntities_Contractor4Subs", ReplyAction="http://tempuri.org/IMAPWfInvoicesAPI/UpdateWFLocalDictEntities_Contractor4SubsResponse")]
        System.Threading.Tasks.Task<bool> UpdateWFLocalDictEntities_Contractor4SubsAsync(Auth auth, Contractor[] entities, string SubNIP);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMAPWfInvoicesAPI/UpdateWFLocalById_Contractor", ReplyAction="http://tempuri.org/IMAPWfInvoicesAPI/UpdateWFLocalById_ContractorResponse")]
        bool UpdateWFLocalById_Contractor(Auth auth, System.Guid Id, string ExternalId, string NumberFK);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMAPWfInvoicesAPI/UpdateWFLocalById_Contractor", ReplyAction="http://tempuri.org/IMAPWfInvoicesAPI/UpdateWFLocalById_ContractorResponse")]
        System.Threading.Tasks.Task<bool> UpdateWFLocalById_ContractorAsync(Auth auth, System.Guid Id, string ExternalId, string NumberFK);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMAPWfInvoicesAPI/UpdateWFLocalByExtId_Contractor", ReplyAction="http://tempuri.org/IMAPWfInvoicesAPI/UpdateWFLocalByExtId_ContractorResponse")]
        bool UpdateWFLocalByExtId_Contractor(Auth auth, System.Guid Id, string ExternalId, string NumberFK);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMAPWfInvoicesAPI/UpdateWFLocalByExtId_Contractor", ReplyAction="http://tempuri.org/IMAPWfInvoicesAPI/UpdateWFLocalByExtId_ContractorResponse")]
        System.Threading.Tasks.Task<bool> UpdateWFLocalByExtId_ContractorAsync(Auth auth, System.Guid Id, string ExternalId, string NumberFK);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMAPWfInvoicesAPI/GetWFLocalDictEntities_ContractorWithInvoices", ReplyAction="http://tempuri.org/IMAPWfInvoicesAPI/GetWFLocalDictEntities_ContractorWithInvoicesResp" +
            "onse")]
        Contractor[] GetWFLocalDictEntities_ContractorWithInvoices(Auth auth, System.Nullable<System.DateTime> ModifFrom, System.Nullable<System.DateTime> ModifTo);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMAPWfInvoicesAPI/GetWFLocalDictEntities_ContractorWithInvoices", ReplyAction="http://tempuri.org/IMAPWfInvoicesAPI/GetWFLocalDictEntities_ContractorWithInvoicesResp" +
            "onse")]
        System.Threading.Tasks.Task<Contractor[]> GetWFLocalDictEntities_ContractorWithInvoicesAsync(Auth auth, System.Nullable<System.DateTime> ModifFrom, System.Nullable<System.DateTime> ModifTo);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMAPWfInvoicesAPI/GetWFLocalDictEntities_ContractorWithInvoices4Subs", ReplyAction="http://tempuri.org/IMAPWfInvoicesAPI/GetWFLocalDictEntities_ContractorWithInvoices4Su" +
            "bsResponse")]
        Contractor[] GetWFLocalDictEntities_ContractorWithInvoices4Subs(Auth auth, System.Nullable<System.DateTime> ModifFrom, System.Nullable<System.DateTime> ModifTo, string SubNIP);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMAPWfInvoicesAPI/GetWFLocalDictEntities_ContractorWithInvoices4Subs", ReplyAction="http://tempuri.org/IMAPWfInvoicesAPI/GetWFLocalDictEntities_ContractorWithInvoices4Su" +
            "bsResponse")]
        System.Threading.Tasks.Task<Contractor[]> GetWFLocalDictEntities_ContractorWithInvoices4SubsAsync(Auth auth, System.Nullable<System.DateTime> ModifFrom, System.Nullable<System.DateTime> ModifTo, string SubNIP);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMAPWfInvoicesAPI/GetWFLocalDictEntities_Contractor", ReplyAction="http://tempuri.org/IMAPWfInvoicesAPI/GetWFLocalDictEntities_ContractorResponse")]
        Contractor[] GetWFLocalDictEntities_Contractor(Auth auth, System.Nullable<bool> Exported, string Name, string NIP, string NumberFK, string ContractorID);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMAPWfInvoicesAPI/GetWFLocalDictEntities_Contractor", ReplyAction="http://tempuri.org/IMAPWfInvoicesAPI/GetWFLocalDictEntities_ContractorResponse")]
        System.Threading.Tasks.Task<Contractor[]> GetWFLocalDictEntities_ContractorAsync(Auth auth, System.Nullable<bool> Exported, string Name, string NIP, string NumberFK, string ContractorID);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMAPWfInvoicesAPI/GetWFLocalDictEntities_Contractorv2", ReplyAction="http://tempuri.org/IMAPWfInvoicesAPI/GetWFLocalDictEntities_Contractorv2Response")]
        Contractor[] GetWFLocalDictEntities_Contractorv2(Auth auth, System.Nullable<bool> Exported, string Name, string NIP, string NumberFK, string ContractorID, System.Nullable<System.DateTime> ExportDateUTCFrom, System.Nullable<System.DateTime> ExportDateUTCTo, System.Nullable<System.DateTime> LastModifyDateUTCFrom, System.Nullable<System.DateTime> LastModifyDateUTCTo);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMAPWfInvoicesAPI/GetWFLocalDictEntities_Contractorv2", ReplyAction="http://tempuri.org/IMAPWfInvoicesAPI/GetWFLocalDictEntities_Contractorv2Response")]
        System.Threading.Tasks.Task<Contractor[]> GetWFLocalDictEntities_Contractorv2Async(Auth auth, System.Nullable<bool> Exported, string Name, string NIP, string NumberFK, string ContractorID, System.Nullable<System.DateTime> ExportDateUTCFrom, System.Nullable<System.DateTime> ExportDateUTCTo, System.Nullable<System.DateTime> LastModifyDateUTCFrom, System.Nullable<System.DateTime> LastModifyDateUTCTo);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMAPWfInvoicesAPI/GetWFLocalDictEntities_Contractor4Subs", ReplyAction="http://tempuri.org/IMAPWfInvoicesAPI/GetWFLocalDictEntities_Contractor4SubsResponse")]
        Contractor[] GetWFLocalDictEntities_Contractor4Subs(Auth auth, System.Nullable<bool> Exported, string Name, string NIP, string NumberFK, string ContractorID, string SubNIP, int Page, int Limit);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMAPWfInvoicesAPI/GetWFLocalDictEntities_Contractor4Subs", ReplyAction="http://tempuri.org/IMAPWfInvoicesAPI/GetWFLocalDictEntities_Contractor4SubsResponse")]
        System.Threading.Tasks.Task<Contractor[]> GetWFLocalDictEntities_Contractor4SubsAsync(Auth auth, System.Nullable<bool> Exported, string Name, string NIP, string NumberFK, string ContractorID, string SubNIP, int Page, int Limit);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMAPWfInvoicesAPI/GetWFLocalDictEntities_Contractorv24Subs", ReplyAction="http://tempuri.org/IMAPWfInvoicesAPI/GetWFLocalDictEntities_Contractorv24SubsResponse")]
        Contractor[] GetWFLocalDictEntities_Contractorv24Subs(Auth auth, System.Nullable<bool> Exported, string Name, string NIP, string NumberFK, string ContractorID, System.Nullable<System.DateTime> ExportDateUTCFrom, System.Nullable<System.DateTime> ExportDateUTCTo, System.Nullable<System.DateTime> LastModifyDateUTCFrom, System.Nullable<System.DateTime> LastModifyDateUTCTo, string SubNIP);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMAPWfInvoicesAPI/GetWFLocalDictEntities_Contractorv24Subs", ReplyAction="http://tempuri.org/IMAPWfInvoicesAPI/GetWFLocalDictEntities_Contractorv24SubsResponse")]
        System.Threading.Tasks.Task<Contractor[]> GetWFLocalDictEntities_Contractorv24SubsAsync(Auth auth, System.Nullable<bool> Exported, string Name, string NIP, string NumberFK, string ContractorID, System.Nullable<System.DateTime> ExportDateUTCFrom, System.Nullable<System.DateTime> ExportDateUTCTo, System.Nullable<System.DateTime> LastModifyDateUTCFrom, System.Nullable<System.DateTime> LastModifyDateUTCTo, string SubNIP);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMAPWfInvoicesAPI/Update_ContractorAccountsRachunekFK_old", ReplyAction="http://tempuri.org/IMAPWfInvoicesAPI/Update_ContractorAccountsRachunekFK_oldResponse")]
        LicenseServerModels.ViewModels.ResponseMessage<int> Update_ContractorAccountsRachunekFK_old(Auth auth, System.Collections.Generic.Dictionary<string, int> entities);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMAPWfInvoicesAPI/Update_ContractorAccountsRachunekFK_old", ReplyAction="http://tempuri.org/IMAPWfInvoicesAPI/Update_ContractorAccountsRachunekFK_oldResponse")]
        System.Threading.Tasks.Task<LicenseServerModels.ViewModels.ResponseMessage<int>> Update_ContractorAccountsRachunekFK_oldAsync(Auth auth, System.Collections.Generic.Dictionary<string, int> entities);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMAPWfInvoicesAPI/Update_ContractorAccountsRachunekFK", ReplyAction="http://tempuri.org/IMAPWfInvoicesAPI/Update_ContractorAccountsRachunekFKResponse")]
        LicenseServerModels.ViewModels.ResponseMessage<int> Update_ContractorAccountsRachunekFK(Auth auth, ContractorAccount[] entities);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMAPWfInvoicesAPI/Update_ContractorAccountsRachunekFK", ReplyAction="http://tempuri.org/IMAPWfInvoicesAPI/Update_ContractorAccountsRachunekFKResponse")]
        System.Threading.Tasks.Task<LicenseServerModels.ViewModels.ResponseMessage<int>> Update_ContractorAccountsRachunekFKAsync(Auth auth, ContractorAccount[] entities);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMAPWfInvoicesAPI/UpdateWFLocalDictEntities_InvoiceType", ReplyAction="http://tempuri.org/IMAPWfInvoicesAPI/UpdateWFLocalDictEntities_InvoiceTypeResponse")]
        InvoiceType[] UpdateWFLocalDictEntities_InvoiceType(Auth auth, InvoiceType[] entities);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMAPWfInvoicesAPI/UpdateWFLocalDictEntities_InvoiceType", ReplyAction="http://tempuri.org/IMAPWfInvoicesAPI/UpdateWFLocalDictEntities_InvoiceTypeResponse")]
        System.Threading.Tasks.Task<InvoiceType[]> UpdateWFLocalDictEntities_InvoiceTypeAsync(Auth auth, InvoiceType[] entities);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMAPWfInvoicesAPI/GetWFLocalDictEntities_InvoiceType", ReplyAction="http://tempuri.org/IMAPWfInvoicesAPI/GetWFLocalDictEntities_InvoiceTypeResponse")]
        InvoiceType[] GetWFLocalDictEntities_InvoiceType(Auth auth, System.Nullable<bool> Exported);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMAPWfInvoicesAPI/GetWFLocalDictEntities_InvoiceType", ReplyAction="http://tempuri.org/IMAPWfInvoicesAPI/GetWFLocalDictEntities_InvoiceTypeResponse")]
        System.Threading.Tasks.Task<InvoiceType[]> GetWFLocalDictEntities_InvoiceTypeAsync(Auth auth, System.Nullable<bool> Exported);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMAPWfInvoicesAPI/UpdateWFLocalDictEntities_Register", ReplyAction="http://tempuri.org/IMAPWfInvoicesAPI/UpdateWFLocalDictEntities_RegisterResponse")]
        Register[] UpdateWFLocalDictEntities_Register(Auth auth, Register[] entities);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMAPWfInvoicesAPI/UpdateWFLocalDictEntities_Register", ReplyAction="http://tempuri.org/IMAPWfInvoicesAPI/UpdateWFLocalDictEntities_RegisterResponse")]
        System.Threading.Tasks.Task<Register[]> UpdateWFLocalDictEntities_RegisterAsync(Auth auth, Register[] entities);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMAPWfInvoicesAPI/GetWFLocalDictEntities_Register", ReplyAction="http://tempuri.org/IMAPWfInvoicesAPI/GetWFLocalDictEntities_RegisterResponse")]
        Register[] GetWFLocalDictEntities_Register(Auth auth, System.Nullable<bool> Exported);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMAPWfInvoicesAPI/GetWFLocalDictEntities_Register", ReplyAction="http://tempuri.org/IMAPWfInvoicesAPI/GetWFLocalDictEntities_RegisterResponse")]
        System.Threading.Tasks.Task<Register[]> GetWFLocalDictEntities_RegisterAsync(Auth auth, System.Nullable<bool> Exported);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMAPWfInvoicesAPI/GetRegisterByName4Subs", ReplyAction="http://tempuri.org/IMAPWfInvoicesAPI/GetRegisterByName4SubsResponse")]
        RegisterViewModel GetRegisterByName4Subs(Auth auth, string Name, string SubNIP);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMAPWfInvoicesAPI/GetRegisterByName4Subs", ReplyAction="http://tempuri.org/IMAPWfInvoicesAPI/GetRegisterByName4SubsResponse")]
        System.Threading.Tasks.Task<RegisterViewModel> GetRegisterByName4SubsAsync(Auth auth, string Name, string SubNIP);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMAPWfInvoicesAPI/GetAllRegisters4Subs", ReplyAction="http://tempuri.org/IMAPWfInvoicesAPI/GetAllRegisters4SubsResponse")]
        RegisterViewModel[] GetAllRegisters4Subs(Auth auth, string SubNIP);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMAPWfInvoicesAPI/GetAllRegisters4Subs", ReplyAction="http://tempuri.org/IMAPWfInvoicesAPI/GetAllRegisters4SubsResponse")]
        System.Threading.Tasks.Task<RegisterViewModel[]> GetAllRegisters4SubsAsync(Auth auth, string SubNIP);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMAPWfInvoicesAPI/AddUpdateRegisterList4Subs", ReplyAction="http://tempuri.org/IMAPWfInvoicesAPI/AddUpdateRegisterList4SubsResponse")]
        MessageWithDataOfRegisterViewModelxyuY2XSu AddUpdateRegisterList4Subs(Auth auth, RegisterViewModel[] RegistersList, string SubNIP);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMAPWfInvoicesAPI/AddUpdateRegisterList4Subs", ReplyAction="http://tempuri.org/IMAPWfInvoicesAPI/AddUpdateRegisterList4SubsResponse")]
        System.Threading.Tasks.Task<MessageWithDataOfRegisterViewModelxyuY2XSu> AddUpdateRegisterList4SubsAsync(Auth auth, RegisterViewModel[] RegistersList, string SubNIP);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMAPWfInvoicesAPI/UpdateWFLocalDictEntities_Currency", ReplyAction="http://tempuri.org/IMAPWfInvoicesAPI/UpdateWFLocalDictEntities_CurrencyResponse")]
        Currency[] UpdateWFLocalDictEntities_Currency(Auth auth, Currency[] entities);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMAPWfInvoicesAPI/UpdateWFLocalDictEntities_Currency", ReplyAction="http://tempuri.org/IMAPWfInvoicesAPI/UpdateWFLocalDictEntities_CurrencyResponse")]
        System.Threading.Tasks.Task<Currency[]> UpdateWFLocalDictEntities_CurrencyAsync(Auth auth, Currency[] entities);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMAPWfInvoicesAPI/GetWFLocalDictEntities_Currency", ReplyAction="http://tempuri.org/IMAPWfInvoicesAPI/GetWFLocalDictEntities_CurrencyResponse")]
        Currency[] GetWFLocalDictEntities_Currency(Auth auth, System.Nullable<bool> Exported);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMAPWfInvoicesAPI/GetWFLocalDictEntities_Currency", ReplyAction="http://tempuri.org/IMAPWfInvoicesAPI/GetWFLocalDictEntities_CurrencyResponse")]
        System.Threading.Tasks.Task<Currency[]> GetWFLocalDictEntities_CurrencyAsync(Auth auth, System.Nullable<bool> Exported);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMAPWfInvoicesAPI/UpdateWFLocalDictEntities_Department", ReplyAction="http://tempuri.org/IMAPWfInvoicesAPI/UpdateWFLocalDictEntities_DepartmentResponse")]
        Department[] UpdateWFLocalDictEntities_Department(Auth auth, Department[] entities);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMAPWfInvoicesAPI/UpdateWFLocalDictEntities_Department", ReplyAction="http://tempuri.org/IMAPWfInvoicesAPI/UpdateWFLocalDictEntities_DepartmentResponse")]
        System.Threading.Tasks.Task<Department[]> UpdateWFLocalDictEntities_DepartmentAsync(Auth auth, Department[] entities);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMAPWfInvoicesAPI/GetWFLocalDictEntities_Department", ReplyAction="http://tempuri.org/IMAPWfInvoicesAPI/GetWFLocalDictEntities_DepartmentResponse")]
        Department[] GetWFLocalDictEntities_Department(Auth auth, System.Nullable<bool> Exported);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMAPWfInvoicesAPI/GetWFLocalDictEntities_Department", ReplyAction="http://tempuri.org/IMAPWfInvoicesAPI/GetWFLocalDictEntities_DepartmentResponse")]
        System.Threading.Tasks.Task<Department[]> GetWFLocalDictEntities_DepartmentAsync(Auth auth, System.Nullable<bool> Exported);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMAPWfInvoicesAPI/UpdateWFLocalDictEntities_Division", ReplyAction="http://tempuri.org/IMAPWfInvoicesAPI/UpdateWFLocalDictEntities_DivisionResponse")]
        Division[] UpdateWFLocalDictEntities_Division(Auth auth, Division[] entities);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMAPWfInvoicesAPI/UpdateWFLocalDictEntities_Division", ReplyAction="http://tempuri.org/IMAPWfInvoicesAPI/UpdateWFLocalDictEntities_DivisionResponse")]
        System.Threading.Tasks.Task<Division[]> UpdateWFLocalDictEntities_DivisionAsync(Auth auth, Division[] entities);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMAPWfInvoicesAPI/GetWFLocalDictEntities_Division", ReplyAction="http://tempuri.org/IMAPWfInvoicesAPI/GetWFLocalDictEntities_DivisionResponse")]
        Division[] GetWFLocalDictEntities_Division(Auth auth, System.Nullable<bool> Exported);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMAPWfInvoicesAPI/GetWFLocalDictEntities_Division", ReplyAction="http://tempuri.org/IMAPWfInvoicesAPI/GetWFLocalDictEntities_DivisionResponse")]
        System.Threading.Tasks.Task<Division[]> GetWFLocalDictEntities_DivisionAsync(Auth auth, System.Nullable<bool> Exported);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMAPWfInvoicesAPI/UpdateWFLocalDictEntities_Position", ReplyAction="http://tempuri.org/IMAPWfInvoicesAPI/UpdateWFLocalDictEntities_PositionResponse")]
        Position[] UpdateWFLocalDictEntities_Position(Auth auth, Position[] entities);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMAPWfInvoicesAPI/UpdateWFLocalDictEntities_Position", ReplyAction="http://tempuri.org/IMAPWfInvoicesAPI/UpdateWFLocalDictEntities_PositionResponse")]
        System.Threading.Tasks.Task<Position[]> UpdateWFLocalDictEntities_PositionAsync(Auth auth, Position[] entities);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMAPWfInvoicesAPI/GetWFLocalDictEntities_Position", ReplyAction="http://tempuri.org/IMAPWfInvoicesAPI/GetWFLocalDictEntities_PositionResponse")]
        Position[] GetWFLocalDictEntities_Position(Auth auth, System.Nullable<bool> Exported);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMAPWfInvoicesAPI/GetWFLocalDictEntities_Position", ReplyAction="http://tempuri.org/IMAPWfInvoicesAPI/GetWFLocalDictEntities_PositionResponse")]
        System.Threading.Tasks.Task<Position[]> GetWFLocalDictEntities_PositionAsync(Auth auth, System.Nullable<bool> Exported);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMAPWfInvoicesAPI/UpdateWFLocalDictEntities_MPK", ReplyAction="http://tempuri.org/IMAPWfInvoicesAPI/UpdateWFLocalDictEntities_MPKResponse")]
        MPK[] UpdateWFLocalDictEntities_MPK(Auth auth, MPK[] entities);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMAPWfInvoicesAPI/UpdateWFLocalDictEntities_MPK", ReplyAction="http://tempuri.org/IMAPWfInvoicesAPI/UpdateWFLocalDictEntities_MPKResponse")]
        System.Threading.Tasks.Task<MPK[]> UpdateWFLocalDictEntities_MPKAsync(Auth auth, MPK[] entities);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMAPWfInvoicesAPI/GetWFLocalDictEntities_MPK", ReplyAction="http://tempuri.org/IMAPWfInvoicesAPI/GetWFLocalDictEntities_MPKResponse")]
        MPK[] GetWFLocalDictEntities_MPK(Auth auth, System.Nullable<bool> Exported);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMAPWfInvoicesAPI/GetWFLocalDictEntities_MPK", ReplyAction="http://tempuri.org/IMAPWfInvoicesAPI/GetWFLocalDictEntities_MPKResponse")]
        System.Threading.Tasks.Task<MPK[]> GetWFLocalDictEntities_MPKAsync(Auth auth, System.Nullable<bool> Exported);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMAPWfInvoicesAPI/GetAllDictionaries", ReplyAction="http://tempuri.org/IMAPWfInvoicesAPI/GetAllDictionariesResponse")]
        UserDictionaryViewModel[] GetAllDictionaries(Auth auth);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMAPWfInvoicesAPI/GetAllDictionaries", ReplyAction="http://tempuri.org/IMAPWfInvoicesAPI/GetAllDictionariesResponse")]
        System.Threading.Tasks.Task<UserDictionaryViewModel[]> GetAllDictionariesAsync(Auth auth);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMAPWfInvoicesAPI/GetDictionaryByShortcut", ReplyAction="http://tempuri.org/IMAPWfInvoicesAPI/GetDictionaryByShortcutResponse")]
        UserDictionaryViewModel GetDictionaryByShortcut(Auth auth, string Shortcut);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMAPWfInvoicesAPI/GetDictionaryByShortcut", ReplyAction="http://tempuri.org/IMAPWfInvoicesAPI/GetDictionaryByShortcutResponse")]
        System.Threading.Tasks.Task<UserDictionaryViewModel> GetDictionaryByShortcutAsync(Auth auth, string Shortcut);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMAPWfInvoicesAPI/AddUpdateDictionaries", ReplyAction="http://tempuri.org/IMAPWfInvoicesAPI/AddUpdateDictionariesResponse")]
        MessageWithDataOfArrayOfUserDictionaryViewModelWtN1tRs0 AddUpdateDictionaries(Auth auth, UserDictionaryViewModel[] Dictionaries);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMAPWfInvoicesAPI/AddUpdateDictionaries", ReplyAction="http://tempuri.org/IMAPWfInvoicesAPI/AddUpdateDictionariesResponse")]
        System.Threading.Tasks.Task<MessageWithDataOfArrayOfUserDictionaryViewModelWtN1tRs0> AddUpdateDictionariesAsync(Auth auth, UserDictionaryViewModel[] Dictionaries);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMAPWfInvoicesAPI/GetAllDictionaries4Subs", ReplyAction="http://tempuri.org/IMAPWfInvoicesAPI/GetAllDictionaries4SubsResponse")]
        UserDictionaryViewModel[] GetAllDictionaries4Subs(Auth auth, string SubNIP);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMAPWfInvoicesAPI/GetAllDictionaries4Subs", ReplyAction="http://tempuri.org/IMAPWfInvoicesAPI/GetAllDictionaries4SubsResponse")]
        System.Threading.Tasks.Task<UserDictionaryViewModel[]> GetAllDictionaries4SubsAsync(Auth auth, string SubNIP);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMAPWfInvoicesAPI/GetDictionaryByShortcut4Subs", ReplyAction="http://tempuri.org/IMAPWfInvoicesAPI/GetDictionaryByShortcut4SubsResponse")]
        UserDictionaryViewModel GetDictionaryByShortcut4Subs(Auth auth, string Shortcut, string SubNIP);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMAPWfInvoicesAPI/GetDictionaryByShortcut4Subs", ReplyAction="http://tempuri.org/IMAPWfInvoicesAPI/GetDictionaryByShortcut4SubsResponse")]
        System.Threading.Tasks.Task<UserDictionaryViewModel> GetDictionaryByShortcut4SubsAsync(Auth auth, string Shortcut, string SubNIP);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMAPWfInvoicesAPI/AddUpdateDictionaries4Subs", ReplyAction="http://tempuri.org/IMAPWfInvoicesAPI/AddUpdateDictionaries4SubsResponse")]
        MessageWithDataOfArrayOfUserDictionaryViewModelWtN1tRs0 AddUpdateDictionaries4Subs(Auth auth, UserDictionaryViewModel[] Dictionaries, string SubNIP);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMAPWfInvoicesAPI/AddUpdateDictionaries4Subs", ReplyAction="http://tempuri.org/IMAPWfInvoicesAPI/AddUpdateDictionaries4SubsResponse")]
        System.Threading.Tasks.Task<MessageWithDataOfArrayOfUserDictionaryViewModelWtN1tRs0> AddUpdateDictionaries4SubsAsync(Auth auth, UserDictionaryViewModel[] Dictionaries, string SubNIP);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMAPWfInvoicesAPI/GetRegisterByName", ReplyAction="http://tempuri.org/IMAPWfInvoicesAPI/GetRegisterByNameResponse")]
        RegisterViewModel GetRegisterByName(Auth auth, string Name);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMAPWfInvoicesAPI/GetRegisterByName", ReplyAction="http://tempuri.org/IMAPWfInvoicesAPI/GetRegisterByNameResponse")]
        System.Threading.Tasks.Task<RegisterViewModel> GetRegisterByNameAsync(Auth auth, string Name);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMAPWfInvoicesAPI/GetAllRegisters", ReplyAction="http://tempuri.org/IMAPWfInvoicesAPI/GetAllRegistersResponse")]
        RegisterViewModel[] GetAllRegisters(Auth auth);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMAPWfInvoicesAPI/GetAllRegisters", ReplyAction="http://tempuri.org/IMAPWfInvoicesAPI/GetAllRegistersResponse")]
        System.Threading.Tasks.Task<RegisterViewModel[]> GetAllRegistersAsync(Auth auth);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMAPWfInvoicesAPI/AddUpdateRegisterList", ReplyAction="http://tempuri.org/IMAPWfInvoicesAPI/AddUpdateRegisterListResponse")]
        MessageWithDataOfRegisterViewModelxyuY2XSu AddUpdateRegisterList(Auth auth, RegisterViewModel[] RegistersList);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMAPWfInvoicesAPI/AddUpdateRegisterList", ReplyAction="http://tempuri.org/IMAPWfInvoicesAPI/AddUpdateRegisterListResponse")]
        System.Threading.Tasks.Task<MessageWithDataOfRegisterViewModelxyuY2XSu> AddUpdateRegisterListAsync(Auth auth, RegisterViewModel[] RegistersList);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMAPWfInvoicesAPI/GetAccountingFromInvoice", ReplyAction="http://tempuri.org/IMAPWfInvoicesAPI/GetAccountingFromInvoiceResponse")]
        AccountingSchemeSideListViewModel[] GetAccountingFromInvoice(Auth auth, System.Guid InvoiceGuid);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMAPWfInvoicesAPI/GetAccountingFromInvoice", ReplyAction="http://tempuri.org/IMAPWfInvoicesAPI/GetAccountingFromInvoiceResponse")]
        System.Threading.Tasks.Task<AccountingSchemeSideListViewModel[]> GetAccountingFromInvoiceAsync(Auth auth, System.Guid InvoiceGuid);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMAPWfInvoicesAPI/UpdateWFLocalDictEntities_Document", ReplyAction="http://tempuri.org/IMAPWfInvoicesAPI/UpdateWFLocalDictEntities_DocumentResponse")]
        InvoiceDocument[] UpdateWFLocalDictEntities_Document(Auth auth, InvoiceViewModel[] entities);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMAPWfInvoicesAPI/UpdateWFLocalDictEntities_Document", ReplyAction="http://tempuri.org/IMAPWfInvoicesAPI/UpdateWFLocalDictEntities_DocumentResponse")]
        System.Threading.Tasks.Task<InvoiceDocument[]> UpdateWFLocalDictEntities_DocumentAsync(Auth auth, InvoiceViewModel[] entities);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMAPWfInvoicesAPI/AndroidAuthenticationAndGetFirmAttachmentsPath", ReplyAction="http://tempuri.org/IMAPWfInvoicesAPI/AndroidAuthenticationAndGetFirmAttachmentsPathRespons" +
            "e")]
        AndroidAuthenticationResponse AndroidAuthenticationAndGetFirmAttachmentsPath(Auth auth, LoginViewModel model);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMAPWfInvoicesAPI/AndroidAuthenticationAndGetFirmAttachmentsPath", ReplyAction="http://tempuri.org/IMAPWfInvoicesAPI/AndroidAuthenticationAndGetFirmAttachmentsPathRespons" +
            "e")]
        System.Threading.Tasks.Task<AndroidAuthenticationResponse> AndroidAuthenticationAndGetFirmAttachmentsPathAsync(Auth auth, LoginViewModel model);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMAPWfInvoicesAPI/GetWFLocalDictEntities_Contractor4SubsGetTotal", ReplyAction="http://tempuri.org/IMAPWfInvoicesAPI/GetWFLocalDictEntities_Contractor4SubsGetTotalR" +
            "esponse")]
        int GetWFLocalDictEntities_Contractor4SubsGetTotal(Auth auth, string SubNIP);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMAPWfInvoicesAPI/GetWFLocalDictEntities_Contractor4SubsGetTotal", ReplyAction="http://tempuri.org/IMAPWfInvoicesAPI/GetWFLocalDictEntities_Contractor4SubsGetTotalR" +
            "esponse")]
        System.Threading.Tasks.Task<int> GetWFLocalDictEntities_Contractor4SubsGetTotalAsync(Auth auth, string SubNIP);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMAPWfInvoicesAPI/TestServiceNoParameters", ReplyAction="http://tempuri.org/IMAPWfInvoicesAPI/TestServiceNoParametersResponse")]
        string TestServiceNoParameters();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMAPWfInvoicesAPI/TestServiceNoParameters", ReplyAction="http://tempuri.org/IMAPWfInvoicesAPI/TestServiceNoParametersResponse")]
        System.Threading.Tasks.Task<string> TestServiceNoParametersAsync();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMAPWfInvoicesAPI/TestServiceWithParameters", ReplyAction="http://tempuri.org/IMAPWfInvoicesAPI/TestServiceWithParametersResponse")]
        string TestServiceWithParameters(Auth auth);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMAPWfInvoicesAPI/TestServiceWithParameters", ReplyAction="http://tempuri.org/IMAPWfInvoicesAPI/TestServiceWithParametersResponse")]
        System.Threading.Tasks.Task<string> TestServiceWithParametersAsync(Auth auth);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMAPWfInvoicesAPI/AddKPIn", ReplyAction="http://tempuri.org/IMAPWfInvoicesAPI/AddKPInResponse")]
        MessageWithDataOfKsiazkaPocztowaViewModelkzCiAG3I AddKPIn(Auth auth, string userEmail, System.Nullable<System.Guid> contractorId, string description, string EmailID, UserFile[] userFileList, System.Nullable<System.DateTime> DateEmail);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IMAPWfInvoicesAPI/AddKPIn", ReplyAction="http://tempuri.org/IMAPWfInvoicesAPI/AddKPInResponse")]
        System.Threading.Tasks.Task<MessageWithDataOfKsiazkaPocztowaViewModelkzCiAG3I> AddKPInAsync(Auth auth, string userEmail, System.Nullable<System.Guid> contractorId, string description, string EmailID, UserFile[] userFileList, System.Nullable<System.DateTime> DateEmail);
    }
}
