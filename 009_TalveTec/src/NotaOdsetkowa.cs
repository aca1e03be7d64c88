using System;

namespace TalveTec
{
	/// <summary>
	/// Objaśnienia dotyczące klasy zawierającej procedurę statyczną wystawienia noty odsetkowej 
	/// dla rozrachunków wybranych w oknie "Windykacja i egzekucja"
	/// </summary>
	public static class NotaOdsetkowa
	{
		/// <summary>
		/// Wystawia nową notę odsetkową dla zadanych transakcji w walucie "Waluta"
		/// </summary>
		public static void WystawNotyDlaTransakcji(string listaIdTransakcji, string waluta)
		{
            // These static fields carry the selection to the note window, which later calls
            // WystawNoteOdsetkowa. They stay set after the call, so only one selection can be
            // pending at a time.
            idTransakcji = listaIdTransakcji;
            Waluta = waluta;
            WelvaNex.WywolajOkno(WelvaNex.E_Okna.NotaOdsetkowa);
		}

        /// <summary>
        /// Comma-separated transaction ids of the last selection, shared by all callers.
        /// </summary>
        public static string idTransakcji = "";
        public static string Waluta = "";

        /// <summary>
        /// Wystawia nową notę odsetkową na podstawie przekazanych parametrów
        /// </summary>
        public static void WystawNoteOdsetkowa(ParametryNotyOdsetkowej parametry)
        {
            Integracja itg = new Integracja();
            // With CzyWaluta the currency of the selected transactions replaces any currency
            // already set in parametry.
            if (parametry.CzyWaluta) parametry.Waluta = Waluta;
            itg.WystawNoteOdsetkowa(parametry, idTransakcji);
        }

    }

    /// <summary>
    /// Parametry na postaci właściwości niezbędne przy wystawianiu noty odsetkowej
    /// </summary>
    public class ParametryNotyOdsetkowej
    {
        /// <summary>
        /// Nazwa banku
        /// </summary>
        public string NazwaBanku { get; set; }
        /// <summary>
        /// Numer rachunku, na który wpływają odsetki
        /// </summary>
        public string NumerRachunku { get; set; }
        /// <summary>
        /// Konto syntetyczne, na które wpływają odsetki w FK
        /// </summary>
        public string KontoOdsetek { get; set; }
        /// <summary>
        /// Data, na którą naliczane były odstki
        /// </summary>
        public DateTime NaDzien { get; set; }
        /// <summary>
        /// Termin naliczania odsetek w dniach
        /// </summary>
        public int TerminLiczbaDni { get; set; }
        /// <summary>
        /// Numer noty odsetkowej
        /// </summary>
        public string NumerNoty { get; set; }
        /// <summary>
        /// Typ noty Debet (D), Kredyt (K)     
        /// </summary>
        public string TypDK { get; set; }
        /// <summary>
        /// Waluta
        /// </summary>
        public string Waluta { get; set; }
        /// <summary>
        /// Kurs
        /// </summary>
        public float Kurs { get; set; }
        /// <summary>
        /// Przyjmuje wartość TRUE, jeżeli zadekretowane odsetki mają być wystawiane w walucie rozrachunku. W przypadku
        /// FALSE, waluta oraz kurs przyjmowane są jako pusty string oraz, w przypadku kursu, 1,0
        /// </summary>
        public bool CzyWaluta { get; set; }
    }

}
