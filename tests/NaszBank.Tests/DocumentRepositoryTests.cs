using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using DocumentRepositoryConnectors;
using Sage.PL.BankTransfer.Service.BankDocumentsHierarchy.Dictionaries;
using Sage.PL.BankTransfer.Service.BankDocumentsHierarchy.Dimensions;
using Sage.PL.DocumentsRepository;
using Sage.PL.DocumentsRepository.Definitions;
using SageProxy.Interfaces;
using Symfonia.Common.DAL;
using Symfonia.Common.DAL.Specializations;
using Symfonia.Common.Defs;
using Symfonia.Common.StructTree;
using Symfonia.Common.StructTree.Struct;
using Symfonia.Common.Subjects.Company;
using Xunit;

namespace NaszBank.Tests
{
    // 005's loader with the project's own plug-in 002, which the build puts in MapToSageConnectors/, over the ERP host
    // stand-in (stubs/ErpHost) holding one company with three bank transfers.
    [Collection("MapToSageConnectors")]
    public class DocumentRepositoryTests : IDisposable
    {
        readonly CCompanyDatabase firma = new CCompanyDatabase("srv", "baza_a", "Firma A");
        readonly IDocument kowalski, kowalska, nowak;
        DocumentsRepositoryConnectors drc;

        public DocumentRepositoryTests()
        {
            FDALPlugin.ConfiguredDatabases.Clear();
            FDALPlugin.ConfiguredDatabases.Add(firma);
            firma.Documents.Add(kowalski = Przelew("Jan Kowalski", new DateTime(2024, 3, 1), 12.345m, Statuses.Elements.ToSend, "Przelew krajowy"));
            firma.Documents.Add(kowalska = Przelew("Anna Kowalska", new DateTime(2024, 3, 15), 250m, Statuses.Elements.Executed, "Przelew krajowy"));
            firma.Documents.Add(nowak = Przelew("Nowak sp. z o.o.", new DateTime(2024, 4, 1), 50m, Statuses.Elements.BankRejected, "Przelew zagraniczny"));
        }

        // Feature 20 is the status, as the plug-in reads it.
        static IDocument Przelew(string odbiorca, DateTime data, decimal kwota, DictElement status, string rodzaj)
        {
            var features = Enumerable.Range(0, 21).Select(i => new CFeature(Guid.NewGuid(), "F" + i, "")).ToList();
            features[1] = new CFeature(RecipientName.Guid, "RecipientName", odbiorca);
            features[2] = new CFeature(RealizationDate.Guid, "RealizationDate", data);
            features[3] = new CFeature(Amount.Guid, "Amount", kwota);
            features[20] = new CFeature(Guid.NewGuid(), "StatusId", new CIdentifier(status.Guid.ToString()));
            return new CDocument(new CIdentifier(Guid.NewGuid().ToString()), new CDocumentsType(rodzaj), features);
        }

        static DataTable Guidy(params IDocument[] docs)
        {
            var t = new DataTable();
            t.Columns.Add("Guid");
            foreach (var d in docs)
                t.Rows.Add(d.Id.GuidIdString);
            return t;
        }

        // A connector left to the finaliser would close whichever company is open then.
        public void Dispose()
        {
            (drc?.GetSagePlugin as ISageProxyDocumentSystemPlugin)?.CloseCompany();
            if (drc != null)
                GC.SuppressFinalize(drc);
        }

        [Fact]
        public void LoaderOpensCompanyWithPlugin002_AndPobierzPrzelewyFiltersByPayee()
        {
            drc = new DocumentsRepositoryConnectors("srv", "Firma A", "jan", "pwd", "SERP", "2016.1.a", null);

            Assert.Contains("MapToSageConnectors", drc.GetSagePlugin.GetType().Assembly.Location);
            Assert.Same(firma, FCompany.Current);

            // Both Kowal* match the payee filter; Kowalska is already in the bank and is left out.
            var dt = drc.PobierzPrzelewy(Guidy(kowalska), "Kontrahent", new[] { "kowal" });

            var row = Assert.Single(dt.Rows.Cast<DataRow>());
            Assert.Equal(kowalski.Id.GuidIdString, row["Guid"]);
            Assert.Equal("Do wysłania", row["Status"]);
            Assert.Equal("PLN", row["Waluta"]);
            Assert.Equal(12.34m, decimal.Parse((string)row["Amount"]));
        }

        [Fact]
        public void DateFilterKeepsBothBounds()
        {
            drc = new DocumentsRepositoryConnectors("srv", "Firma A", "jan", "pwd", "SERP", "2016.1.a", null);

            var dt = drc.PobierzPrzelewy(Guidy(), "Data realizacji", new[] { "2024-03-15", "2024-04-01" });

            Assert.Equal(new[] { kowalska.Id.GuidIdString, nowak.Id.GuidIdString }, dt.Rows.Cast<DataRow>().Select(r => (string)r["Guid"]));
            Assert.Equal(DBNull.Value, dt.Rows[1]["Waluta"]);
        }

        [Fact]
        public void KlasyfikujPutsTheGivenTransfersIntoTheSentElement()
        {
            drc = new DocumentsRepositoryConnectors("srv", "Firma A", "jan", "pwd", "SERP", "2016.1.a", null);
            drc.PobierzPrzelewy(Guidy(), "", new string[0]);

            drc.Klasyfikuj(Guidy(kowalski, nowak));

            var records = new DataTable();
            SCTUtility.Verify(FClasifications.GetRecords(new CIdentifier("f7baeaca-6e1e-45b8-98f5-4b42ae952b71"), new List<IIdentifier>(), ref records));
            Assert.Equal(new[] { kowalski.Id.GuidIdString, nowak.Id.GuidIdString }, records.Rows.Cast<DataRow>().Select(r => (string)r["Id"]));
            Assert.All(records.Rows.Cast<DataRow>(), r => Assert.Equal("b8276097-787a-40a9-9169-4566d8052b85", r["WymiarStatusowNB"]));
        }

        [Fact]
        public void NoPlugin_WhenNoPluginReportsTheVersion_OrTheCompanyIsUnknown()
        {
            Assert.Null(new DocumentsRepositoryConnectors("srv", "Firma A", "jan", "pwd", "SERP", "2019.a", null).GetSagePlugin);
            Assert.Null(FCompany.Current);
            Assert.Null(new DocumentsRepositoryConnectors("srv", "Firma B", "jan", "pwd", "SERP", "2016.1.a", null).GetSagePlugin);
        }
    }
}
