using System.Data;

namespace TalveTec
{
    /// <summary>
    /// The data set of frm_Raportowanie's printouts: one table per report, named as the binding
    /// sources' DataMember. The columns are those of the report queries; Historia takes its
    /// columns from sp_MAP_HistoriaUprawnien when filled.
    /// </summary>
    public class Wydruki : DataSet
    {
        public Wydruki()
        {
            DataSetName = "Wydruki";
            Tabela("Akceptacje", "NumerDok", "IdTr", "Kwota", "Zatwierdzil", "DataZatw", "DataPrzelewu", "Status", "DataZmiany");
            Tabela("AkceptacjeExt", "Id", "Konto", "Kontrahent", "Termin", "NumerDok", "IdTr", "Kwota", "Zatwierdzil", "DataZatw", "DataPrzelewu", "Status", "DataZmiany", "KwotaKH", "KwotaRP");
            Tables.Add("Historia");
        }

        private void Tabela(string nazwa, params string[] kolumny)
        {
            DataTable t = Tables.Add(nazwa);
            foreach (string k in kolumny)
                t.Columns.Add(k, k.StartsWith("Kwota") ? typeof(decimal) : k == "Id" || k == "IdTr" ? typeof(int) : typeof(string));
        }
    }
}
