using System;
using System.Data;
using TalveTec;
using Xunit;

namespace NaszBank.Tests
{
    // 009's embedded DataSet schemas (ProceduryTworzace.resx), loaded by the code that fills them.
    public class SchemaTests
    {
        [Fact]
        public void PremiumInterestLoadsTheSettlementSchemaAndChargesNothingWithoutSettlements()
        {
            var transakcje = new DataSet();
            transakcje.Tables.Add("Transakcje").Columns.Add("IdTr", typeof(int));
            bool premium = Odsetki.czyPremium;
            DataSet poprzednie = Odsetki.dsTransakcje;
            Odsetki.czyPremium = true;
            Odsetki.dsTransakcje = transakcje;
            try
            {
                Assert.Equal(0m, Odsetki.Wylicz(7, new DateTime(2024, 3, 1), true));
            }
            finally
            {
                Odsetki.czyPremium = premium;
                Odsetki.dsTransakcje = poprzednie;
            }
        }
    }
}
