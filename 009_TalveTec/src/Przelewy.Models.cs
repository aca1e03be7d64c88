/*
 * Plain data holders without logic. The first holds a collection filter: date ranges as strings,
 * amount and day ranges, settlement state, documents, accounts, and lists of tags to include or
 * exclude. The second holds activation data: company, NIP, program number and serial number.
 */
namespace TalveTec
{
    /// <summary>
    /// Date bounds are kept as text; only the amount and day bounds are numeric.
    /// </summary>
    public class Model_Filtry_Windykacja
    {
        public int ID { get; set; }
        public string Nazwa { get; set; }
        public string dataOd { get; set; }
        public string dataDo { get; set; }
        public string dataDokOd { get; set; }
        public string dataDokDo { get; set; }
        public string stanRozrachunku { get; set; }
        public decimal kwotaOd { get; set; }
        public decimal kwotaDo { get; set; }
        public string dokument { get; set; }
        public string dokumentEw { get; set; }
        public string idBenefFK { get; set; }
        public string Konta { get; set; }
        public decimal DniOd { get; set; }
        public decimal DniDo { get; set; }
        public string Znaczniki { get; set; }
        public string NotZnaczniki { get; set; }
        public string ZnacznikiD { get; set; }
        public string NotZnacznikiD { get; set; }
    }

    /// <summary>
    /// Four string fields only, with no validation.
    /// </summary>
    public class model_Aktywacja
    {
        public string Firma { get; set; }
        public string NIP { get; set; }
        public string NumerProgramu { get; set; }
        public string NumerSeryjny { get; set; }
    }
}
