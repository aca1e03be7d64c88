/*
 * Holds one row of flat values as public auto-implemented properties, with no logic, validation or
 * defaults of its own. Every member starts at its type's default and changes only when a caller
 * assigns it. Reference-typed and Nullable members can be null, while the plain value-typed
 * members can show that nothing was set only through their default, such as 0 or false.
 */
namespace TalveTec.Obiekty_z_tabel
{
    using System;

    public class tbl_pozycje
    {
        /// <summary>
        /// Id defaults to 0 until assigned, so this class alone cannot tell an unsaved instance
        /// from one whose Id really is 0.
        /// </summary>
        public int Id { get; set; }
        public string Firma1 { get; set; }
        public string Firma2 { get; set; }
        public string Firma3 { get; set; }
        public string Firma4 { get; set; }
        public string BankFirma { get; set; }
        public string KontoFirma { get; set; }
        public string SWIFTFirma { get; set; }
        public int IDSystemBankowy { get; set; }
        public string Kontrahent1 { get; set; }
        public string Kontrahent2 { get; set; }
        public string Kontrahent3 { get; set; }
        public string Kontrahent4 { get; set; }
        public string BankKontrahent { get; set; }
        public string KontoKontrahent { get; set; }
        public string SWIFTKontrahent { get; set; }
        public int IDFKKontrahent { get; set; }
        public string KontoFK { get; set; }
        public int Pochodzenie { get; set; }
        public int IDTransakcji { get; set; }
        public int IdOperacji { get; set; }
        /// <summary>
        /// Kwota is a decimal and Waluta a free string, and nothing here ties the two together or
        /// checks either one.
        /// </summary>
        public decimal Kwota { get; set; }
        public string Waluta { get; set; }
        public string Szczegol1 { get; set; }
        public string Szczegol2 { get; set; }
        public string Szczegol3 { get; set; }
        public string Szczegol4 { get; set; }
        /// <summary>
        /// The int user fields default to 0, while most of the dates beside them are Nullable, so
        /// an unset date reads as null but an unset user reads as 0.
        /// </summary>
        public int Utworzyl { get; set; }
        /// <summary>
        /// DataUtworzenia and Termin are non-nullable DateTime, so if never assigned they hold
        /// DateTime.MinValue rather than null.
        /// </summary>
        public System.DateTime DataUtworzenia { get; set; }
        public int Modyfikowal { get; set; }
        public Nullable<System.DateTime> DataModyfikacji { get; set; }
        public int UtworzylPaczke { get; set; }
        public Nullable<System.DateTime> DataUtworzeniaPaczki { get; set; }
        public int Wyslal { get; set; }
        public Nullable<System.DateTime> DataWyslania { get; set; }
        public int Usunal { get; set; }
        public Nullable<System.DateTime> DataUsuniecia { get; set; }
        public bool Akt { get; set; }
        /// <summary>
        /// Status is a long, while the other numeric codes in this class are int.
        /// </summary>
        public long Status { get; set; }
        public string Notatki { get; set; }
        public string Slownik { get; set; }
        public System.DateTime Termin { get; set; }
        public int Znacznik { get; set; }
        public string IdReferencjiOnline { get; set; }
        public string IdWeryfikacjiPrzelewu { get; set; }
        public string KosztPrzelewu { get; set; }
        /// <summary>
        /// Guid is a string, not System.Guid, so nothing here checks its format.
        /// </summary>
        public string Guid { get; set; }
        public string Modul { get; set; }
        public Nullable<bool> CzySP { get; set; }
        /// <summary>
        /// VAT and MaxVat are Nullable decimal, so null can mean no value where 0 is a real amount,
        /// unlike Kwota.
        /// </summary>
        public Nullable<decimal> VAT { get; set; }
        public string NIP { get; set; }
        public string NrFaktury { get; set; }
        public string PrivateUserField_1 { get; set; }
        public string PrivateUserField_2 { get; set; }
        public string PrivateUserField_3 { get; set; }
        public string PrivateUserField_4 { get; set; }
        public string PrivateUserField_5 { get; set; }
        public string PrivateUserField_6 { get; set; }
        public string PrivateUserField_7 { get; set; }
        public string PrivateUserField_8 { get; set; }
        public string PrivateUserField_9 { get; set; }
        public string PrivateUserField_10 { get; set; }
        public string ProporcjaVat { get; set; }
        public Nullable<decimal> MaxVat { get; set; }
        public int MPP_SAGE { get; set; }
    }
}
