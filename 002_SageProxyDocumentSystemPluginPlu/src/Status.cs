/*
 * Converts document and bank-transfer status identifiers from the Sage dictionaries into display
 * labels and lookup tables. GetStatus turns a status Guid string into a Polish label.
 * GetStatusesGuids and GetStatusTypesGuids each build a new name-to-Guid dictionary from the
 * document-system Statuses and StatusTypes element sets. The class holds no state, and each method
 * reads the dictionary elements directly on every call, so the calls can be made in any order.
 */
using System;
using System.Collections.Generic;
using System.Data;
using Symfonia.Common.Subjects;
using Symfonia.Common.StructTree;
using Sage.PL.DocumentsSystem.DocumentsHierarchy.Dictionaries;

namespace SageProxy.DocumentSystemPlugin.Plugin
{
    public class Status
    {
        /// <summary>
        /// Compares the input with the string form of each known status Guid and returns the
        /// matching label. The checks are separate ifs rather than else-ifs, so every comparison
        /// runs on each call. If two elements ever shared a Guid, the later branch would win.
        /// </summary>
        public string GetStatus(string GuidStatus)
        {
            // The default label is returned for null, empty or unknown input. String equality on
            // null simply yields false, so it never throws here.
            string ret= "Status nie pobrany";
            // Guid.ToString() gives the lowercase, hyphenated "D" format, and the comparison is
            // ordinal and case-sensitive. An uppercase Guid string, or one wrapped in braces,
            // therefore matches nothing and falls through to the default.
            if (GuidStatus == Sage.PL.BankTransfer.Service.BankDocumentsHierarchy.Dictionaries.Statuses.Elements.ToSend.Guid.ToString()) 
                ret = "Do wysłania";
            if (GuidStatus == Sage.PL.BankTransfer.Service.BankDocumentsHierarchy.Dictionaries.Statuses.Elements.BankRejected.Guid.ToString()) 
                ret = "Odrzucony przez Bank";
            if (GuidStatus == Sage.PL.BankTransfer.Service.BankDocumentsHierarchy.Dictionaries.Statuses.Elements.Executed.Guid.ToString()) 
                ret = "Zrealizowany";
            if (GuidStatus == Sage.PL.BankTransfer.Service.BankDocumentsHierarchy.Dictionaries.Statuses.Elements.ForAcceptance.Guid.ToString()) 
                ret = "Do akceptacji";
            if (GuidStatus == Sage.PL.BankTransfer.Service.BankDocumentsHierarchy.Dictionaries.Statuses.Elements.NotAccepted.Guid.ToString()) 
                ret = "Niezaakceptowany";
            // From here on the Guids come from the document-system Statuses dictionary. The five
            // checks above use the bank-transfer dictionary instead.
            if (GuidStatus == Sage.PL.DocumentsSystem.DocumentsHierarchy.Dictionaries.Statuses.Elements.Accepted.Guid.ToString()) 
                ret = "Zaakceptowany";
            if (GuidStatus == Sage.PL.DocumentsSystem.DocumentsHierarchy.Dictionaries.Statuses.Elements.AccountAssigned.Guid.ToString()) 
                ret = "Zadekretowany";
            if (GuidStatus == Sage.PL.DocumentsSystem.DocumentsHierarchy.Dictionaries.Statuses.Elements.AccountPosted.Guid.ToString()) 
                ret = "Zaksięgowany";
            if (GuidStatus == Sage.PL.DocumentsSystem.DocumentsHierarchy.Dictionaries.Statuses.Elements.Canceled.Guid.ToString()) 
                ret = "Anulowany";
            if (GuidStatus == Sage.PL.DocumentsSystem.DocumentsHierarchy.Dictionaries.Statuses.Elements.Confirmed.Guid.ToString()) 
                ret = "Potwierdzony";
            if (GuidStatus == Sage.PL.DocumentsSystem.DocumentsHierarchy.Dictionaries.Statuses.Elements.Delivered.Guid.ToString()) 
                ret = "Dostarczony";
            if (GuidStatus == Sage.PL.DocumentsSystem.DocumentsHierarchy.Dictionaries.Statuses.Elements.Electronic.Guid.ToString()) 
                ret = "E-Faktura";
            if (GuidStatus == Sage.PL.DocumentsSystem.DocumentsHierarchy.Dictionaries.Statuses.Elements.FKBuffer.Guid.ToString()) 
                ret = "W buforze FK";
            if (GuidStatus == Sage.PL.DocumentsSystem.DocumentsHierarchy.Dictionaries.Statuses.Elements.HM.Guid.ToString()) 
                ret = "W HM";
            if (GuidStatus == Sage.PL.DocumentsSystem.DocumentsHierarchy.Dictionaries.Statuses.Elements.InSymfonia.Guid.ToString()) 
                ret = "W Symfonii";
            if (GuidStatus == Sage.PL.DocumentsSystem.DocumentsHierarchy.Dictionaries.Statuses.Elements.Invalid.Guid.ToString()) 
                ret = "Niepoprawny";
            if (GuidStatus == Sage.PL.DocumentsSystem.DocumentsHierarchy.Dictionaries.Statuses.Elements.InWorkflow.Guid.ToString()) 
                ret = "W obiegu";
            if (GuidStatus == Sage.PL.DocumentsSystem.DocumentsHierarchy.Dictionaries.Statuses.Elements.New.Guid.ToString()) 
                ret = "Nowy";
            if (GuidStatus == Sage.PL.DocumentsSystem.DocumentsHierarchy.Dictionaries.Statuses.Elements.NotVerified.Guid.ToString()) 
                ret = "Niezweryfikowany";
            if (GuidStatus == Sage.PL.DocumentsSystem.DocumentsHierarchy.Dictionaries.Statuses.Elements.Paper.Guid.ToString()) 
                ret = "Papierowy";
            if (GuidStatus == Sage.PL.DocumentsSystem.DocumentsHierarchy.Dictionaries.Statuses.Elements.Processing.Guid.ToString()) 
                ret = "Przetwarzany";
            if (GuidStatus == Sage.PL.DocumentsSystem.DocumentsHierarchy.Dictionaries.Statuses.Elements.Registered.Guid.ToString()) 
                ret = "Zarejestrowany";
            if (GuidStatus == Sage.PL.DocumentsSystem.DocumentsHierarchy.Dictionaries.Statuses.Elements.Rejected.Guid.ToString()) 
                ret = "Odrzucony";
            if (GuidStatus == Sage.PL.DocumentsSystem.DocumentsHierarchy.Dictionaries.Statuses.Elements.Sent.Guid.ToString()) 
                ret = "Wysłany";
            if (GuidStatus == Sage.PL.DocumentsSystem.DocumentsHierarchy.Dictionaries.Statuses.Elements.Signed.Guid.ToString()) 
                ret = "Podpisany";
            if (GuidStatus == Sage.PL.DocumentsSystem.DocumentsHierarchy.Dictionaries.Statuses.Elements.Valid.Guid.ToString()) 
                ret = "Poprawny";
            if (GuidStatus == Sage.PL.DocumentsSystem.DocumentsHierarchy.Dictionaries.Statuses.Elements.Verified.Guid.ToString()) 
                ret = "Zweryfikowany";
            return ret;
        }
        public static void UstawStatus(string GuidDokumentu, string StatusDokumentu)
        {
            DataTable r = new DataTable();
            DSSubjects.ContractorsDataTable os=new DSSubjects.ContractorsDataTable();

        }
        /// <summary>
        /// Fills the out dictionary with each document-system status, keyed by the element's Name
        /// and mapped to its Guid. The result is the reverse direction of GetStatus, but it is
        /// keyed by the internal element name rather than the Polish label.
        /// </summary>
        public static void GetStatusesGuids(out Dictionary<string, Guid> guids, Symfonia.Common.StructTree.Struct.CClasification Klasyfikacja)
        {
            try
            {
                // A new dictionary is created on each call, so callers own the instance and may
                // modify it. It uses the default comparer, so key lookups are ordinal and
                // case-sensitive.
                guids = new Dictionary<string, Guid>();
                // Statuses here resolves through the using directive to the DocumentsSystem
                // dictionary. For that reason, the bank-transfer statuses handled by GetStatus are
                // absent from this table. Add throws ArgumentException if two elements share a
                // Name, and ArgumentNullException if a Name is null.
                guids.Add(Statuses.Elements.Accepted.Name,
                    Statuses.Elements.Accepted.Guid);
                guids.Add(Statuses.Elements.AccountAssigned.Name,
                    Statuses.Elements.AccountAssigned.Guid);
                guids.Add(Statuses.Elements.AccountPosted.Name,
                    Statuses.Elements.AccountPosted.Guid);
                guids.Add(Statuses.Elements.Canceled.Name,
                    Statuses.Elements.Canceled.Guid);
                guids.Add(Statuses.Elements.Confirmed.Name,
                    Statuses.Elements.Confirmed.Guid);
                guids.Add(Statuses.Elements.Delivered.Name,
                    Statuses.Elements.Delivered.Guid);
                guids.Add(Statuses.Elements.Electronic.Name,
                    Statuses.Elements.Electronic.Guid);
                guids.Add(Statuses.Elements.FKBuffer.Name,
                    Statuses.Elements.FKBuffer.Guid);
                guids.Add(Statuses.Elements.HM.Name,
                    Statuses.Elements.HM.Guid);
                guids.Add(Statuses.Elements.InSymfonia.Name,
                    Statuses.Elements.InSymfonia.Guid);
                guids.Add(Statuses.Elements.Invalid.Name,
                    Statuses.Elements.Invalid.Guid);
                guids.Add(Statuses.Elements.InWorkflow.Name,
                    Statuses.Elements.InWorkflow.Guid);
                guids.Add(Statuses.Elements.New.Name,
                    Statuses.Elements.New.Guid);
                guids.Add(Statuses.Elements.NotVerified.Name,
                    Statuses.Elements.NotVerified.Guid);
                guids.Add(Statuses.Elements.Paper.Name,
                    Statuses.Elements.Paper.Guid);
                guids.Add(Statuses.Elements.Processing.Name,
                    Statuses.Elements.Processing.Guid);
                guids.Add(Statuses.Elements.Registered.Name,
                    Statuses.Elements.Registered.Guid);
                guids.Add(Statuses.Elements.Rejected.Name,
                    Statuses.Elements.Rejected.Guid);
                guids.Add(Statuses.Elements.Sent.Name,
                    Statuses.Elements.Sent.Guid);
                guids.Add(Statuses.Elements.Signed.Name,
                    Statuses.Elements.Signed.Guid);
                guids.Add(Statuses.Elements.Valid.Name,
                    Statuses.Elements.Valid.Guid);
                guids.Add(Statuses.Elements.Verified.Name,
                    Statuses.Elements.Verified.Guid);
            }
            catch (Exception)
            {
                // The bare throw rethrows with the original stack trace intact. If any Add fails,
                // the exception reaches the caller and the partly filled dictionary is never
                // handed back.
                throw;
            }
        }

        /// <summary>
        /// Builds a new name-to-Guid dictionary from the StatusTypes element set. It follows the
        /// same pattern and the same exception behaviour as GetStatusesGuids.
        /// </summary>
        public static void GetStatusTypesGuids(out Dictionary<string, Guid> guids)
        {
            try
            {
                guids = new Dictionary<string, Guid>();

                // The two entries are External and Internal. A duplicate Name between them would
                // make Add throw before the method returns.
                guids.Add(StatusTypes.Elements.External.Name,
                    StatusTypes.Elements.External.Guid);
                guids.Add(StatusTypes.Elements.Internal.Name,
                    StatusTypes.Elements.Internal.Guid);
            }
            catch (Exception)
            {
                // The exception is rethrown unchanged, so the caller sees whatever Add raised.
                throw;
            }
        }
    }
}
