// Stand-in for the ERP host program's document repository and its bank-transfer document provider
// (Sage.PL.Documents*, Sage.PL.DocumentsRepository*, Sage.PL.BankTransfer.Service*, Sage.PL.DocumentsSystem.*,
// Symfonia.Common.StructTree, Symfonia.Common.DAL.Functions), which the plug-in 002 calls. The host program
// can't be had here: the provider reads the documents of the open company held in memory, which the data file
// ErpHost.data.xml (read in Host.cs) or its user (the tests) puts into CCompanyDatabase.Documents.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.Linq;
using Sage.PL.DocumentsRepository;
using Sage.PL.DocumentsRepository.Definitions;
using Symfonia.Common.DAL;
using Symfonia.Common.DAL.Functions;
using Symfonia.Common.Defs;
using Symfonia.Common.StructTree;
using Symfonia.Common.Subjects.Company;

namespace Symfonia.Common.DAL.Functions
{
    public enum SSOperationType
    {
        Equal,
        Contains,
        GreaterOrEqualThan,
        LessOrEqualThan
    }
}

namespace Sage.PL.DocumentsRepository.Definitions
{
    public class CDocumentsType
    {
        public CDocumentsType(string name)
        {
            Name = name;
        }

        public string Name { get; }
    }
}

namespace Sage.PL.DocumentsRepository
{
    public interface IDocument
    {
        IIdentifier Id { get; }
        CDocumentsType DocumentsType { get; }
        IList<CFeature> Features { get; }
    }

    public class CDocument : IDocument
    {
        public CDocument(IIdentifier id, CDocumentsType documentsType, IList<CFeature> features)
        {
            Id = id;
            DocumentsType = documentsType;
            Features = features;
        }

        public IIdentifier Id { get; }
        public CDocumentsType DocumentsType { get; }
        public IList<CFeature> Features { get; }
    }

    /// <summary>A value of a document, of the feature definition Guid.</summary>
    public class CFeature
    {
        public CFeature(Guid guid, string name, object value)
        {
            Guid = guid;
            Name = name;
            Value = value;
        }

        public Guid Guid { get; }
        public string Name { get; }
        public object Value { get; set; }
    }
}

namespace Sage.PL.Documents.DataSetDocuments
{
    public class DocumentsDataTable : DataTable
    {
        public DocumentsDataTable() : base("Documents")
        {
        }
    }
}

namespace Sage.PL.Documents.DataSetDocuments.DataSetDocumentsTableAdapters
{
    /// <summary>Joins a read with another table; the bank-transfer reads here join none.</summary>
    public interface IJoinCriteria
    {
    }
}

namespace Sage.PL.Documents
{
    using Sage.PL.Documents.DataSetDocuments.DataSetDocumentsTableAdapters;

    public interface IDocumentProvider
    {
        IResult GetDocuments(out IList<IDocument> documents, IList<ICondition> conditions, IJoinCriteria[] joins);
    }

    /// <summary>A feature of a document class.</summary>
    public class DocumentFeatureColumn
    {
        public DocumentFeatureColumn(Guid documentGuid, Guid featureGuid)
        {
            DocumentGuid = documentGuid;
            FeatureGuid = featureGuid;
        }

        public Guid DocumentGuid { get; }
        public Guid FeatureGuid { get; }
    }

    /// <summary>Compares a document's feature with a value given as text; Contains ignores case.</summary>
    public class DocumentFeatureCondition : ICondition
    {
        readonly DocumentFeatureColumn column;
        readonly SSOperationType operation;
        readonly object value;

        public DocumentFeatureCondition(DocumentFeatureColumn column, SSOperationType operation, object value)
        {
            this.column = column;
            this.operation = operation;
            this.value = value;
        }

        public bool IsMet(IDocument document)
        {
            var feature = document.Features.FirstOrDefault(f => f.Guid == column.FeatureGuid);
            if (feature?.Value == null)
                return false;
            if (operation == SSOperationType.Contains)
                return feature.Value.ToString().IndexOf(value.ToString(), StringComparison.CurrentCultureIgnoreCase) >= 0;
            int order = Comparer.Default.Compare(feature.Value, Convert.ChangeType(value, feature.Value.GetType(), CultureInfo.InvariantCulture));
            return operation == SSOperationType.Equal ? order == 0
                : operation == SSOperationType.GreaterOrEqualThan ? order >= 0
                : order <= 0;
        }
    }
}

namespace Sage.PL.BankTransfer.Service
{
    using Sage.PL.Documents;
    using Sage.PL.Documents.DataSetDocuments.DataSetDocumentsTableAdapters;

    public class BankTransferDocumentProvider : IDocumentProvider
    {
        /// <summary>Reads copies of the open company's documents that meet every condition.</summary>
        public IResult GetDocuments(out IList<IDocument> documents, IList<ICondition> conditions, IJoinCriteria[] joins)
        {
            documents = FCompany.Open.Documents
                .Where(d => conditions.All(c => c.IsMet(d)))
                .Select(d => (IDocument)new CDocument(d.Id, d.DocumentsType, d.Features.Select(f => new CFeature(f.Guid, f.Name, f.Value)).ToList()))
                .ToList();
            return CResult.Ok;
        }
    }
}

namespace Sage.PL.BankTransfer.Service.BankDocumentsHierarchy.Clasifications
{
    /// <summary>The bank-transfer document class.</summary>
    public static class BankTransferDocument
    {
        public static readonly Guid Guid = Guid.NewGuid();
    }
}

namespace Sage.PL.BankTransfer.Service.BankDocumentsHierarchy.Dimensions
{
    // Feature definitions of the bank-transfer document.
    public static class RecipientName { public static readonly Guid Guid = Guid.NewGuid(); }
    public static class ModuleCode { public static readonly Guid Guid = Guid.NewGuid(); }
    public static class RealizationDate { public static readonly Guid Guid = Guid.NewGuid(); }
    public static class Amount { public static readonly Guid Guid = Guid.NewGuid(); }
}

namespace Symfonia.Common.StructTree
{
    /// <summary>An element of one of the host's built-in dictionaries.</summary>
    public class DictElement
    {
        public DictElement(string name)
        {
            Name = name;
        }

        public string Name { get; }
        public Guid Guid { get; } = Guid.NewGuid();
    }
}

namespace Sage.PL.BankTransfer.Service.BankDocumentsHierarchy.Dictionaries
{
    /// <summary>Statuses of a bank transfer.</summary>
    public static class Statuses
    {
        public static class Elements
        {
            public static readonly DictElement ToSend = new DictElement(nameof(ToSend));
            public static readonly DictElement BankRejected = new DictElement(nameof(BankRejected));
            public static readonly DictElement Executed = new DictElement(nameof(Executed));
            public static readonly DictElement ForAcceptance = new DictElement(nameof(ForAcceptance));
            public static readonly DictElement NotAccepted = new DictElement(nameof(NotAccepted));
        }
    }
}

namespace Sage.PL.DocumentsSystem.DocumentsHierarchy.Dictionaries
{
    /// <summary>Statuses of a document in the document system.</summary>
    public static class Statuses
    {
        public static class Elements
        {
            public static readonly DictElement Accepted = new DictElement(nameof(Accepted));
            public static readonly DictElement AccountAssigned = new DictElement(nameof(AccountAssigned));
            public static readonly DictElement AccountPosted = new DictElement(nameof(AccountPosted));
            public static readonly DictElement Canceled = new DictElement(nameof(Canceled));
            public static readonly DictElement Confirmed = new DictElement(nameof(Confirmed));
            public static readonly DictElement Delivered = new DictElement(nameof(Delivered));
            public static readonly DictElement Electronic = new DictElement(nameof(Electronic));
            public static readonly DictElement FKBuffer = new DictElement(nameof(FKBuffer));
            public static readonly DictElement HM = new DictElement(nameof(HM));
            public static readonly DictElement InSymfonia = new DictElement(nameof(InSymfonia));
            public static readonly DictElement Invalid = new DictElement(nameof(Invalid));
            public static readonly DictElement InWorkflow = new DictElement(nameof(InWorkflow));
            public static readonly DictElement New = new DictElement(nameof(New));
            public static readonly DictElement NotVerified = new DictElement(nameof(NotVerified));
            public static readonly DictElement Paper = new DictElement(nameof(Paper));
            public static readonly DictElement Processing = new DictElement(nameof(Processing));
            public static readonly DictElement Registered = new DictElement(nameof(Registered));
            public static readonly DictElement Rejected = new DictElement(nameof(Rejected));
            public static readonly DictElement Sent = new DictElement(nameof(Sent));
            public static readonly DictElement Signed = new DictElement(nameof(Signed));
            public static readonly DictElement Valid = new DictElement(nameof(Valid));
            public static readonly DictElement Verified = new DictElement(nameof(Verified));
        }
    }

    /// <summary>Kinds of document status.</summary>
    public static class StatusTypes
    {
        public static class Elements
        {
            public static readonly DictElement External = new DictElement(nameof(External));
            public static readonly DictElement Internal = new DictElement(nameof(Internal));
        }
    }
}
