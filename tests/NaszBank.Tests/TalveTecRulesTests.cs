using System;
using System.Data;
using System.IO;
using System.Security.Cryptography;
using System.Text;
using System.Xml;
using NaszBank.KodowanieRSAService;
using TalveTec;
using Xunit;

namespace NaszBank.Tests
{
    // 009's rules that its windows rest on and that need no database: amounts in words on letters,
    // the passwords kept in the settings file, the Excel export template, the statement amount rule.
    public class TalveTecRulesTests
    {
        [Fact]
        public void InterestNoteLetterShowsTheInterestTotalInWords()
        {
            var ds = new DataSet();
            DataTable t = ds.Tables.Add("Transakcje");
            t.Columns.Add("Kwota", typeof(decimal));
            t.Columns.Add("Kurs", typeof(decimal));
            t.Columns.Add("Waluta", typeof(string));
            t.Rows.Add(1000.50m, 1m, "PLN");
            t.Rows.Add(234.06m, DBNull.Value, "PLN");
            string tresc = "#NTotalOdsetki | #NSlownieOdsetki | #NWaluta";

            Pisma.PodmienMakraTotal(ds, ref tresc, "N");

            Assert.StartsWith("1 234", tresc);
            Assert.Contains("| tysiąc dwieście trzydzieści cztery zł 56/100 | PLN", tresc);
        }

        [Fact]
        public void AmountInWordsTakesThePolishFormOfEachGroup()
        {
            Assert.Equal("zero", Formatowanie.LiczbaSlownie(0.99m));
            Assert.Equal("tysiąc", Formatowanie.LiczbaSlownie(1000m));
            Assert.Equal("dwadzieścia dwa tysiące jeden", Formatowanie.LiczbaSlownie(22001m));
            Assert.Equal("dwanaście tysięcy trzysta czterdzieści pięć", Formatowanie.LiczbaSlownie(12345m));
            Assert.Equal("pięć milionów dwieście tysięcy", Formatowanie.LiczbaSlownie(5200000m));
            Assert.Equal("siedemnaście", Formatowanie.LiczbaSlownie(-17.2m));
        }

        [Fact]
        public void SettingsPasswordComesBackFromItsEncryptedForm()
        {
            string zapisane = KodowanieRSA.RSAEncrypt("Hasło SQL");

            Assert.NotEqual("Hasło SQL", zapisane);
            Assert.Equal("Hasło SQL", KodowanieRSA.RSADecrypt(zapisane));
            Assert.Equal("", KodowanieRSA.RSAEncrypt(""));
        }

        [Fact]
        public void SettingWrittenWithAnotherKeyReadsAsNotSet()
        {
            string obcy;
            using (var inny = new RSACryptoServiceProvider(2048))
                obcy = Convert.ToBase64String(inny.Encrypt(Encoding.UTF8.GetBytes("sa"), true));

            Assert.Equal("", KodowanieRSA.RSADecrypt(obcy));
            Assert.Equal("", KodowanieRSA.RSADecrypt("nie base64!"));
        }

        [Fact]
        public void ExcelExportFillsTheSpreadsheetTemplate()
        {
            string plik = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + ".xls");
            try
            {
                bool ok = FileOperator.MakeXlsDokument(plik, new[] { 80, 60 }, new[] { "String", "Number" },
                    new[] { "Kontrahent", "Kwota" }, new[] { new[] { "Firma A", "12.5" }, new[] { "Firma B", "7" } });

                Assert.True(ok);
                var doc = new XmlDocument();
                doc.Load(plik);
                var ns = new XmlNamespaceManager(doc.NameTable);
                ns.AddNamespace("ss", "urn:schemas-microsoft-com:office:spreadsheet");
                Assert.Equal(2, doc.SelectNodes("//ss:Table/ss:Column", ns).Count);
                XmlNodeList wiersze = doc.SelectNodes("//ss:Table/ss:Row", ns);
                Assert.Equal(3, wiersze.Count);
                Assert.Equal("Kwota", wiersze[0].ChildNodes[1].InnerText);
                Assert.Equal("Number", wiersze[2].ChildNodes[1].FirstChild.Attributes["ss:Type"].Value);
                Assert.Equal("7", wiersze[2].ChildNodes[1].InnerText);
            }
            finally
            {
                File.Delete(plik);
            }
        }

        [Fact]
        public void StatementAmountStopsAtTheFirstOtherCharacter()
        {
            Assert.Equal("-1234,56", BankOperator.KwotaDoZnaku("-1234,56PLN"));
            Assert.Equal("", BankOperator.KwotaDoZnaku("PLN 5"));
            Assert.Equal("", BankOperator.MySubstring(":61:", 10, 4));
        }

        [Fact]
        public void Videotel14NameQuotesBecomeApostrophes()
        {
            var videotel = new BankOperator.Videotel14("");

            Assert.Equal("Firma 'ABC'", videotel.ZamienCudzyslowyNaApostrofy("Firma \"ABC\""));
        }
    }
}
