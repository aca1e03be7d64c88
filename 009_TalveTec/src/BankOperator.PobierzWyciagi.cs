/*
 * Retrieves bank statement data and forwards package positions for document classification.
 * Klasyfikuj reads the GUIDs of flagged positions in one package and hands them to a connector
 * that is built once in WelvaNex from the accounting settings. PobierzWyciagi chooses a parser
 * class from a system code. Each parser that is shown here follows the same order on one open
 * connection: create the #sm temporary table with the SQL from HashSMCreate, insert one row per
 * statement entry, report counts through the delegate, then run sp_KONWERTUJ_POZYCJE_WYCIAGOW. The
 * two ZapiszWyslaniePaczki overloads record a sent package through a stored procedure on a
 * connection the caller supplies.
 */
using System;

using System.Text;
using System.Data;
using System.Data.SqlClient;
using System.Security.Cryptography;
using System.ServiceModel;
using System.Windows.Forms;
using NaszBank.KodowanieRSAService;
using System.Xml;

namespace TalveTec
{
    partial class BankOperator
    {

        /// <summary>
        /// Collects the GUIDs of the package's flagged positions into a DataTable and passes it to
        /// the connector's Klasyfikuj. Nothing is returned, and failures inside the connector call
        /// are absorbed.
        /// </summary>
        public void Klasyfikuj(string IdPaczki)
        {

            // These four values configure the connector. They stay empty when neither accounting
            // branch fills them, for example when FIRMA.fk is missing.
            string wersja = "";
            string firma = "";
            string user = "";
            string baza = "";


            // The connection is used only to read the GUID list. It is closed once the table has
            // been loaded and before any file or connector work.
            SqlConnection cnnTemp = new SqlConnection(WelvaNex.CurrCnnStr);
            cnnTemp.Open();

            // Keeps only positions linked to the given package where the package and the link are
            // active, the GUID is not empty, and bit 8 of status is set. For example, status 12
            // (8+4) passes and status 7 does not.
            SqlCommand cmdGetGuids = new SqlCommand("Select Guid from tbl_Pozycje poz  (nolock) inner join tbl_PaczkiPozycje pp  (nolock) on poz.id = pp.idPozycji inner join tbl_Paczki pa  (nolock) on pp.IdPaczki = pa.id where pa.akt =1 and pp.Akt =1 and pp.idPaczki = @IdPaczki and Guid <> '' and (status & 8) = 8", cnnTemp);
            cmdGetGuids.Parameters.AddWithValue("@IdPaczki", IdPaczki);
            SqlDataReader rGetGuids = cmdGetGuids.ExecuteReader();
            DataTable dtGuidy = new DataTable("GuidyDoKlasyfikacji");

            // Load reads the whole result and takes its columns from the reader's schema. A query
            // that returns no rows still yields the Guid column, so an empty table goes on to the
            // connector.
            dtGuidy.Load(rGetGuids);

            // Columns are missing only when the reader returned no result schema at all.
            if (dtGuidy.Columns.Count == 0)
                return;

            if (rGetGuids == null)
            {

            }
            else
            {

                cnnTemp.Close();


                // In the non-Forte branch the company name is read from the FIRMA.fk text file in
                // the BazaFK folder. If the file does not exist, firma, wersja, user and baza all
                // stay empty.
                if (WelvaNex.FKForte == false)
                {
                    bool fileExist = System.IO.File.Exists(WelvaNex.BazaFK + "\\FIRMA.fk");

                    if (fileExist == true)
                    {

                        System.IO.StreamReader sr = new System.IO.StreamReader(WelvaNex.BazaFK + "\\FIRMA.fk");
                        string strLine;

                        while ((strLine = sr.ReadLine()) != null)
                        {

                            // Every line containing "Firma=" overwrites the name, so the last
                            // matching line wins. For example, "Firma= ABC " gives "ABC".
                            if (strLine.Contains("Firma="))
                            {

                                firma = strLine.Replace("Firma=", "").Trim();

                            }

                        }

                        sr.Close();

                        // The version is requested with the "FKP" code here and with "FKF" in the
                        // other branch.
                        wersja = WelvaNex.PobierzWersjeFK("FKP");

                        user = "Symfonia";
                        baza = WelvaNex.BazaFK;

                    }
                }
                else
                {

                    // In the Forte branch the version and company name come from WelvaNex helpers,
                    // and baza is set to the server name rather than a folder.
                    wersja = WelvaNex.PobierzWersjeFK("FKF");
                    firma = WelvaNex.PobierzNazweFirmyFKF("");
                    user = "SERP";
                    baza = WelvaNex.ServerFK;


                }
                // The connector is created once and kept in WelvaNex. Later calls reuse it with
                // the values from the first call.
                if (WelvaNex.DocumentRepositoryConnector == null)
                {
                    // The connector takes the server, user and password from WelvaNex, plus the
                    // firma, user label and version chosen above. The trailing null is passed as
                    // given.
                    WelvaNex.DocumentRepositoryConnector = new DocumentRepositoryConnectors.DocumentsRepositoryConnectors(WelvaNex.ServerFK,firma, WelvaNex.UserFK, WelvaNex.HasloFK, user, wersja, null);
                }

                try
                {
                    // The plugin property is read first. If reading or converting it throws, the
                    // empty catch skips classification and the method ends without any message.
                    WelvaNex.DocumentRepositoryConnector.GetSagePlugin.ToString();


                    WelvaNex.DocumentRepositoryConnector.Klasyfikuj(dtGuidy);
                }
                
                catch
                {

                }
                
                

       
            }



        }


        /******************************************************************************************************************/
        private string[] PrzekodujZnaki(string[] sDane, string sKodowanie)
        {
            // When sDane is null, i < null evaluates to false, so the loop does not run and null
            // is returned. Otherwise the elements are replaced in place, which means the caller's
            // array is changed as well as returned.
            for (int i = 0; i < sDane?.Length; i++)
            {
                // Only this exact label triggers the conversion. Any other encoding value leaves
                // every element unchanged.
                if (sKodowanie == "Bez polskich znaków")
                    sDane[i] = conwert26PominCudzyslow(sDane[i]);

            }

            return sDane;
        }
        /******************************************************************************************************************/
        internal partial class FormatUzytkownika
        {
            /// <summary>
            /// The nested parser for the user-defined format. Its constructor stores only the file
            /// path, and the other fields keep their initial values.
            /// </summary>
            private const string sFileName = "FU";
            private const string sFileExtPLN = "txt";
            private const string sFileExtWAL = "txt";

            private string sKatalog = "";
            private string sWaluta = "";
            private long lIdPaczki = 0;
            private string sPlik = "";

            public FormatUzytkownika(string splik)
            {
                this.sPlik = splik;
            }
        }
        /// <summary>
        /// Runs the parser that matches sSystem and returns true only when that parser reports 0.
        /// Codes are compared with case-sensitive equality in separate if blocks. An unrecognised
        /// code runs nothing and returns true. The delegate, status and system id are passed
        /// through, and the status goes on to the conversion procedure.
        /// </summary>
        public bool PobierzWyciagi(string sPlik, string sSystem, Delegate del, int iStatus, int idSystemu)
        {
            // The call is logged with the system code before any work starts.
            log.Log("PobierzWyciagi():" + sSystem, "", "", "PobierzWyciagi", 1660);

            bool bReturn = true;


            // The "BO" online branch reads its connection settings from the database instead of
            // from a file, and sPlik is not passed on.
            if (sSystem == "BO")
            {
                try
                {
                    BankowoscOnLine b = new BankowoscOnLine();
                    SqlConnection cnTemp = new SqlConnection(WelvaNex.CurrCnnStr);
                    
                    // Joins active packages to the account mapping, the selected system and its
                    // online parameters, filtered by idSystemu. Each result row carries the server
                    // address, key file, credentials and account.
                    SqlDataAdapter trans = new SqlDataAdapter("select w.id, o.AdresSerweraOnline,o.PlikKluczaOnline,o.HasloOnline,o.IdInstytucjiFinansowej,o.IdPartnera, o.HasloPartnera, w.kodowanieprzelewow,m.Konto as Konto, w.status as wstatus, p.* from  tbl_Paczki p  inner join tbl_mapowanieKont m on p.idsystembankowy = m.id inner join tbl_wybranesystemy w on m.idSystem = w.id inner join tbl_WybraneSystemyParametryOnLine o on w.id=o.IdSystemu where m.idSystem = " + idSystemu.ToString() + "  and p.akt = 1", cnTemp);

                    string sURL = "";
                    string sPlikKonfiguracyjny = "";
                    string sHasloHash = "";
                    string sNrRachunku = "";
                    string sIdENTYFIKATORINSTYTUCJIFINANSOWEJ = "";
                    string sIdENTYFIKATORPARTNERA = "";
                    string sHasloENTYFIKATORPARTNERA = "";
                    string sIdWybranySytem = "";

                    // Pobranie danych pakietu
                    DataSet ds = new DataSet();
                    trans.Fill(ds);

                    // Each row overwrites the values, so with several rows the last row's settings
                    // are used. With no rows all values stay empty and the online call still runs
                    // with them.
                    foreach (System.Data.DataRow row in ds.Tables[0].Rows)
                    {

                        sURL = System.Convert.ToString(row["AdresSerweraOnline"]);
                        sPlikKonfiguracyjny = System.Convert.ToString(row["PlikKluczaOnline"]);
                        sHasloHash = System.Convert.ToString(row["HasloOnline"]);
                        // Both passwords are stored encrypted and are decrypted with RSADecrypt
                        // before use.
                        sHasloHash = KodowanieRSA.RSADecrypt(sHasloHash);
                        sNrRachunku = System.Convert.ToString(row["Konto"]);
                        sIdENTYFIKATORINSTYTUCJIFINANSOWEJ = System.Convert.ToString(row["IdInstytucjiFinansowej"]);
                        sIdENTYFIKATORPARTNERA = System.Convert.ToString(row["IdPartnera"]);
                        sHasloENTYFIKATORPARTNERA = System.Convert.ToString(row["HasloPartnera"]);

                        sHasloENTYFIKATORPARTNERA = KodowanieRSA.RSADecrypt(sHasloENTYFIKATORPARTNERA);

                        sIdWybranySytem = System.Convert.ToString(row["id"]);
                    }



                    // The online download is called with UTF-8 encoding, and a result of 0 means
                    // success.
                    bReturn = b.PobierzDaneWyciaguBO(del, iStatus, E_Kodowanie.UTF8, idSystemu, sURL, sPlikKonfiguracyjny, sHasloHash, sNrRachunku, sIdWybranySytem) == 0;


                    b = null;
                }
                catch (Exception exp)
                {
                    bReturn = false;
                    // The dialog shows the exception message and the line number of the first
                    // stack frame. That number is 0 when no symbol information is available.
                    // Answering Yes shows the full stack trace, while No closes it; either way the
                    // method returns false.
                    if (System.Windows.Forms.MessageBox.Show("Wystąpiły błędy: \n\n" + exp.Message + "\n\n W linii" + new System.Diagnostics.StackTrace(exp, true).GetFrame(0).GetFileLineNumber().ToString() + "\n\nWyświetlić szczegóły?", "Błąd...", MessageBoxButtons.YesNo, System.Windows.Forms.MessageBoxIcon.Hand) == System.Windows.Forms.DialogResult.No)
                    {

                    }

                    else
                    {
                        System.Windows.Forms.MessageBox.Show(exp.StackTrace, "Wystąpił błąd", MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Hand);
                    }
                }

                

            }

            // From here, each branch builds a parser from the file path and treats a result of 0
            // as success. Unlike the "BO" branch, these calls have no try here, so an exception
            // thrown outside a parser's own handling reaches the caller.
            if (sSystem == "CD")
            {
                CityDirect c = new CityDirect(sPlik);
                bReturn = c.PobierzDaneWyciagu(del, iStatus, idSystemu) == 0;

                c = null;
            }
            if (sSystem == "FU")
            {
                FormatUzytkownika fu = new FormatUzytkownika(sPlik);
                bReturn = fu.PobierzDaneWyciagu(del, iStatus, idSystemu) == 0;

                fu = null;
            }

            if (sSystem == "IN")
            {
                Inteligo i = new Inteligo(sPlik);
                bReturn = i.PobierzDaneWyciagu(del, iStatus, idSystemu) == 0;

                i = null;
            }

            if (sSystem == "FBC")
            {
                FortisBankCollect i = new FortisBankCollect(sPlik);
                bReturn = i.PobierzDaneWyciagu(del, iStatus, idSystemu) == 0;

                i = null;
            }

            if (sSystem == "VL")
            {
                Videotel v = new Videotel(sPlik);
                bReturn = v.PobierzDaneWyciagu(del, iStatus, idSystemu) == 0;

                v = null;
            }


            if (sSystem == "VL14")
            {
                Videotel14 v = new Videotel14(sPlik);
                bReturn = v.PobierzDaneWyciagu(del, iStatus, idSystemu) == 0;

                v = null;
            }

            if (sSystem == "HN")
            {
                HomeNet h = new HomeNet(sPlik);
                bReturn = h.PobierzDaneWyciagu(del, iStatus, idSystemu) == 0;
                h = null;
            }

            if (sSystem == "MC")
            {
                Multicash m = new Multicash(sPlik);
                bReturn = m.PobierzDaneWyciagu(del, iStatus, idSystemu) == 0;
                m = null;
            }

            if (sSystem == "MS")
            {
                Mitsubishi m = new Mitsubishi(sPlik);
                bReturn = m.PobierzDaneWyciagu(del, iStatus, idSystemu) == 0;
                m = null;
            }

            if (sSystem == "MC852")
            {
                Multicash852 m = new Multicash852(sPlik);
                bReturn = m.PobierzDaneWyciagu(del, iStatus, idSystemu) == 0;
                m = null;
            }

            // All of these codes share the IBresok parser, which reads the file as Windows-1250.
            if (sSystem == "IB" || sSystem == "IBR" || sSystem == "INGBO" || sSystem == "DBI" || sSystem == "DBP" || sSystem == "DsB" || sSystem == "RF" || sSystem == "DE" || sSystem == "KBOL" || sSystem == "CI")
            {
                IBresok ib = new IBresok(sPlik);
                bReturn = ib.PobierzDaneWyciagu(del, iStatus, E_Kodowanie.Windows1250, idSystemu) == 0;
                ib = null;
            }

            if (sSystem == "MI")
            {
                Millenium mi = new Millenium(sPlik);
                bReturn = mi.PobierzDaneWyciagu(del, iStatus, E_Kodowanie.Windows1250, idSystemu) == 0;
                mi = null;
            }

            if (sSystem == "Santander")
            {
                Santander sa = new Santander(sPlik);
                bReturn = sa.PobierzDaneWyciagu(del, iStatus, E_Kodowanie.Windows1250, idSystemu) == 0;
                sa = null;
            }

            // DBNord is the only parser here that is given the CP852 code page.
            if (sSystem == "DN")
            {
                DBNord d = new DBNord(sPlik);
                bReturn = d.PobierzDaneWyciagu(del, iStatus, E_Kodowanie.CP852, idSystemu) == 0;
                d = null;
            }

            if (sSystem == "SG")
            {
                SocieteGeneral sg = new SocieteGeneral(sPlik);
                bReturn = sg.PobierzDaneWyciagu(del, iStatus, idSystemu) == 0;
                sg = null;
            }

            if (sSystem == "SC")
            {
                SoloCorporate sc = new SoloCorporate(sPlik);
                bReturn = sc.PobierzDaneWyciagu(del, iStatus, idSystemu) == 0;
                sc = null;
            }

            if (sSystem == "CL")
            {
                Credit sc = new Credit(sPlik);
                bReturn = sc.PobierzDaneWyciagu(del, iStatus, idSystemu) == 0;
                sc = null;
            }

            if (sSystem == "BG")
            {
                BGZ sc = new BGZ(sPlik);
                bReturn = sc.PobierzDaneWyciagu(del, iStatus, E_Kodowanie.Windows1250, idSystemu) == 0;
                sc = null;
            }

            if (sSystem == "MB")
            {
                MiniBank sc = new MiniBank(sPlik);
                bReturn = sc.PobierzDaneWyciagu(del, iStatus, idSystemu) == 0;
                sc = null;
            }

            if (sSystem == "BZ")
            {
                BZWBK24 sc = new BZWBK24(sPlik);
                bReturn = sc.PobierzDaneWyciagu(del, iStatus, idSystemu) == 0;
                sc = null;
            }

            if (sSystem == "VW")
            {
                VW sc = new VW(sPlik);
                bReturn = sc.PobierzDaneWyciagu(del, iStatus, idSystemu) == 0;
                sc = null;
            }

            // The value reflects only the last branch that ran. Because the codes are distinct, at
            // most one branch matches.
            return bReturn;
        }
        /******************************************************************************************************************/

        internal class Inteligo
        {

            private string sPlik = "";
            public Inteligo(string splik)
            {
                this.sPlik = splik;
            }
            /// <summary>
            /// Returns 2 when the file path does not exist, 1 when an exception stops the import,
            /// and 0 otherwise. Lines are text records whose fields are separated by
            /// quote-comma-quote.
            /// </summary>
            public int PobierzDaneWyciagu(Delegate del, int iStatus, int idSystemu)
            {
                int ret = 0;
                int iPLN = 0;
                int iWAL = 0;



                string sDelimiter = "|";
                bool bNag = false;

                if (!FileOperator.CzySciezkaIstnieje(this.sPlik))
                    return 2;

                SqlConnection cnTemp = new SqlConnection(WelvaNex.CurrCnnStr);
                string sql;
                // The SQL from HashSMCreate creates #sm. Because a temporary table belongs to the
                // session, the inserts and the conversion call must all use this same open
                // connection.
                string hashSM = BankOperator.HashSMCreate();
                SqlCommand cmTemp = null;

                try
                {
                    cnTemp.Open();


                    // Active account mappings are loaded once and used to turn the text "Konto
                    // domyślne" into an account number.
                    SqlDataAdapter trans = new SqlDataAdapter("select * from tbl_MapowanieKont where akt = 1", cnTemp);
                    System.Data.DataSet dsTemp = new System.Data.DataSet();
                    trans.Fill(dsTemp, "Konta");


                    // The initial "|" delimiter is replaced before reading, and the first line is
                    // consumed as a header.
                    sDelimiter = "\",\"";
                    bNag = true;

                    cmTemp = new SqlCommand(hashSM, cnTemp);
                    cmTemp.ExecuteNonQuery();

                    int idPozycji = 0;

                    // Encoding.Default reads the file in the system's ANSI code page.
                    System.IO.TextReader tr = new System.IO.StreamReader(this.sPlik, System.Text.Encoding.Default);
                    string strWiersz = "";
                    string strWaluta = "PLN";
                    string strWalutaKonta = "";
                    string strNrKonta = "";

                    if (bNag)
                        strWiersz = tr.ReadLine();

                    while ((strWiersz = tr.ReadLine()) != null)
                    {


                        // A caret becomes a quote and apostrophes are removed before any field
                        // handling.
                        strWiersz = strWiersz.Replace("^", "\"");
                        strWiersz = strWiersz.Replace("'", "");
                        // These replacements add empty fields so that these transaction types line
                        // up with the other rows. For example, "Prowizja","Tytuł:x becomes
                        // "Prowizja","","","x once "Tytuł:" is removed on the last line of this
                        // group.
                        strWiersz = strWiersz.Replace("\"Wpłata gotówkowa w kasie\",\"Dane adr. rach. przeciwst.:", "\"Wpłata gotówkowa w kasie\",\"\",\"Dane adr. rach. przeciwst.:");
                        strWiersz = strWiersz.Replace("\"Prowizja\",\"Tytuł:", "\"Prowizja\",\"\",\"\",\"Tytuł:");
                        strWiersz = strWiersz.Replace("\"Naliczenie odsetek\",\"Tytuł:", "\"Naliczenie odsetek\",\"\",\"\",\"Tytuł:");
                        strWiersz = strWiersz.Replace("\"Opłata za prowadzenie rachunku\",\"Tytuł:", "\"Opłata za prowadzenie rachunku\",\"\",\"\",\"Tytuł:");
                        strWiersz = strWiersz.Replace("Tytuł:", "");

                        if (sDelimiter.IndexOf("\"") < 0)
                            strWiersz = strWiersz.Replace("\"", "");

                        // Splitting on quote-comma-quote keeps any inner quotes, so only the first
                        // and last fields still carry an outer quote, and those are trimmed next.
                        string[] sLinia = strWiersz.Split(new string[] { sDelimiter }, StringSplitOptions.None);

                        // A line with no delimiter, such as a blank line, is skipped.
                        if (sLinia.Length <= 1)
                            continue;

                        sLinia[0] = sLinia[0].Replace("\"", ""); //trim * data ksiegowania
                        sLinia[sLinia.Length - 1] = sLinia[sLinia.Length - 1].Replace("\"", ""); //trim * saldo po operacji

                        // At least eight fields are needed. A shorter line throws here, and the
                        // outer catch then stops the whole file.
                        strWaluta = sLinia[7];
                        strWalutaKonta = "";

                        // Every row gets the account mapped to "Konto domyślne". If no mapping
                        // exists, that literal text is stored as the company account.
                        strNrKonta = "Konto domyślne";
                        DataRow[] rowsK = dsTemp.Tables["Konta"].Select("OdpowiednikTekstowy = '" + strNrKonta + "'");

                        if (rowsK.Length > 0)
                        {
                            strNrKonta = Convert.ToString(rowsK[0]["Konto"]);
                        }
                        rowsK = null;

                        string strDataWyc = "";

                        // An 8-character date gets "20" prepended, which makes the 10-character
                        // form that the substrings below expect.
                        if (sLinia[0].Length == 8)
                            strDataWyc = "20" + sLinia[0];
                        else
                            strDataWyc = sLinia[0];

                        string strKwota = "0";

                        // A decimal comma is replaced with a dot, so "12,50" becomes "12.50".
                        strKwota = sLinia[6].Replace(",", ".");
                        strKwota = strKwota.Trim();

                        string Kontrahent = "";

                        // Only field 4 goes into the counterparty, with the address prefix removed
                        // after cleanup.
                        Kontrahent = sLinia[4];
                        Kontrahent = Kontrahent.Trim();
                        Kontrahent += " ";
                        Kontrahent = Kontrahent.Trim();
                        Kontrahent += " ";
                        Kontrahent = Kontrahent.Trim();
                        Kontrahent += " ";
                        Kontrahent = UsunZbedneZnaki(Kontrahent);
                        Kontrahent = Kontrahent.Replace("Dane adr. rach. przeciwst.: ", "");
                        Kontrahent = Kontrahent.Trim();

                        string Szczegol = "";

                        // The details are built from fields 1, 5 and 2, joined with single spaces
                        // and trimmed.
                        Szczegol = sLinia[1];
                        Szczegol = Szczegol.Trim();
                        Szczegol = Szczegol + " " + sLinia[5];
                        Szczegol = Szczegol.Trim();
                        Szczegol = Szczegol + " " + sLinia[2];
                        Szczegol = Szczegol.Trim();
                        Szczegol += " ";
                        Szczegol = UsunZbedneZnaki(Szczegol);
                        Szczegol = Szczegol.Trim();

                        string KontoKontrahenta = "";




                        idPozycji = 0;

                        // A position id is taken from between the first "xxx" and the next one,
                        // ignoring case. A marker at index 0 is ignored because the test is > 0.
                        // For example, "Opłata XXX12 3XXX" gives " 12 3", which becomes 123, and
                        // the details are cut to "Opłata ". Text that is not a number gives 0, but
                        // the details are still cut.
                        if (Szczegol.ToLower().IndexOf("xxx") > 0)
                        {
                            int idBegin = Szczegol.ToLower().IndexOf("xxx") + 3;
                            int idEnd = Szczegol.ToLower().IndexOf("xxx", idBegin);

                            if (idEnd > idBegin)
                            {
                                string sID = Szczegol.Substring(idBegin, idEnd - idBegin);

                                try
                                {
                                    idPozycji = Convert.ToInt32(sID.Replace(" ", ""));
                                }
                                catch
                                {
                                    idPozycji = 0;
                                }

                                Szczegol = Szczegol.Substring(0, idBegin - 3);
                            }

                        }
                        // Characters 5–6 of the date are the month digits, and they are stored as
                        // the statement number. For example, "2024-03-15" gives "03".
                        strWalutaKonta = strDataWyc.Substring(5, 2);

                        // The date is moved to the last day of its month. For example, 2024-03-01
                        // plus one month minus one day gives 2024-03-31. The parse follows the
                        // current culture.
                        strDataWyc = strDataWyc.Substring(0, 8) + "01";
                        DateTime dtTemp = Convert.ToDateTime(strDataWyc);

                        dtTemp = dtTemp.AddMonths(1);
                        dtTemp = dtTemp.AddDays(-1);

                        strDataWyc = dtTemp.ToString("yyyy-MM-dd");

                        sql =
                            "insert into #sm (IdSystemu,Kwota,Kontrahent,Szczegol,Waluta,KontoKontrahenta,IdPozycji,DataWyc,NrWyc,KontoFirmy) values ("
                            + "@IdSystemu,@Kwota,@Kontrahent,@Szczegol,@Waluta,@KontoKontrahenta,@IdPozycji,@DataWyc,@NrWyc,@KontoFirmy)";


                        cmTemp.CommandText = sql;
                        cmTemp.Parameters.Clear();
                        cmTemp.Parameters.AddWithValue("@IdSystemu", idSystemu);
                        cmTemp.Parameters.AddWithValue("@Kwota", strKwota);
                        // MySubstring limits the counterparty and the details to 200 characters
                        // each.
                        cmTemp.Parameters.AddWithValue("@Kontrahent", MySubstring(Kontrahent, 0, 200));
                        cmTemp.Parameters.AddWithValue("@Szczegol", MySubstring(Szczegol, 0, 200));
                        cmTemp.Parameters.AddWithValue("@Waluta", strWaluta);
                        cmTemp.Parameters.AddWithValue("@KontoKontrahenta", KontoKontrahenta);
                        cmTemp.Parameters.AddWithValue("@IdPozycji", idPozycji);
                        cmTemp.Parameters.AddWithValue("@DataWyc", strDataWyc);
                        cmTemp.Parameters.AddWithValue("@NrWyc", strWalutaKonta == "" ? "0" : strWalutaKonta);
                        cmTemp.Parameters.AddWithValue("@KontoFirmy", strNrKonta);
                        cmTemp.ExecuteNonQuery();
                        cmTemp.Parameters.Clear();

                        // Only "PLN" counts as domestic, and every other currency code counts as
                        // foreign.
                        if (strWaluta == "PLN")
                            iPLN++;
                        else
                            iWAL++;
                    }

                    object[] myParameters1 = { "W pliku znaleziono " + iPLN.ToString() + " pozycji w PLN", 2 };
                    // The delegate is called by reflection with a message and a level. Level 2 is
                    // used for information and level 1 for the fatal error below.
                    del.Method.Invoke(del.Target, myParameters1);
                    myParameters1[0] = "W pliku znaleziono " + iWAL.ToString() + " pozycji w walucie";
                    del.Method.Invoke(del.Target, myParameters1);


                    // The procedure converts the rows in #sm using the current user's id and the
                    // requested status, with the shared command timeout.
                    sql = "exec sp_KONWERTUJ_POZYCJE_WYCIAGOW " + DaneUsera.Id.ToString() + "," + iStatus.ToString();

                    cmTemp.CommandText = sql;
                    cmTemp.CommandTimeout = _iCmd_TimeOut;
                    cmTemp.ExecuteNonQuery();
                    tr.Close();

                    trans.Dispose();
                    dsTemp.Dispose();
                }
                catch (Exception iex)
                {
                    object[] myParameters2 = { "Wystąpił błąd: " + iex.Message + " wczytywanie pliku zostało przerwane!", 1 };
                    del.Method.Invoke(del.Target, myParameters2);

                    ret = 1;
                }
                finally
                {
                    // The command is disposed only if it was created. The connection is closed in
                    // every case, which also ends the session that owned #sm.
                    if (cmTemp != null)
                        cmTemp.Dispose();
                    cnTemp.Close();
                    cnTemp.Dispose();
                }
                return ret;
            }

        }
        /******************************************************************************************************************/
        
        internal class FortisBankCollect
        {

            private string sPlik = "";
            public FortisBankCollect(string splik)
            {
                this.sPlik = splik;

            }
            /// <summary>
            /// Same return codes as the Inteligo parser, but the input is XML. Each ROOT/WYCIAG
            /// element holds a NAGLOWEK header and POZYCJE/POZYCJA entries.
            /// </summary>
            public int PobierzDaneWyciagu(Delegate del, int iStatus, int idSystemu)
            {
                int ret = 0;
                int iPLN = 0;
                int iWAL = 0;

                if (!FileOperator.CzySciezkaIstnieje(this.sPlik))
                    return 2;

                SqlConnection cnTemp = new SqlConnection(WelvaNex.CurrCnnStr);
                string sql;
                string hashSM = BankOperator.HashSMCreate();
                SqlCommand cmTemp = null;

                try
                {
                    cnTemp.Open();


                    cmTemp = new SqlCommand(hashSM, cnTemp);
                    cmTemp.ExecuteNonQuery();

                    //read xml

                    XmlDocument xdDoc = new XmlDocument();
                    // With no resolver, external DTDs and entities are not fetched while the file
                    // loads.
                    xdDoc.XmlResolver = null;
                    xdDoc.Load(this.sPlik);
                    XmlNodeList xnList = xdDoc.SelectNodes("ROOT/WYCIAG");

                    foreach (XmlNode WYCIAG in xnList)
                    {


                        string strKontoNadawcze = "";
                        string strWaluta = "";
                        string strNrWyciagu = "";
                        string strDataWyciagu = "";

                        // The try covers one statement element at a time. An error skips the rest
                        // of that statement, keeps the rows already inserted and moves on to the
                        // next statement.
                        try
                        {


                            XmlNodeList nl = WYCIAG.SelectNodes("NAGLOWEK");
                            XmlNode NAGLOWEK = nl[0];

                            // NR_RACHUNKU, NR_WYCIAGU and DATA_OD must exist in the header. A
                            // missing one throws and the whole statement is skipped.
                            strKontoNadawcze = NAGLOWEK["NR_RACHUNKU"].InnerText;
                            // The currency is always PLN, so the foreign-currency count stays 0.
                            strWaluta = "PLN";
                            strNrWyciagu = NAGLOWEK["NR_WYCIAGU"].InnerText; ;
                            // Only the first 10 characters of DATA_OD are parsed and then written
                            // as yyyy-MM-dd.
                            strDataWyciagu = Convert.ToDateTime(NAGLOWEK["DATA_OD"].InnerText.Substring(0, 10)).ToString("yyyy-MM-dd");

                            nl = WYCIAG.SelectNodes("POZYCJE/POZYCJA");



                            foreach (XmlNode xnPozycja in nl)
                            {


                                string strKwota = "0.0";

                                // A credit keeps its sign, and a debit gets a leading minus. For
                                // example, OBCIAZENIE "12.50" becomes "-12.50". An entry with
                                // neither element throws.
                                if (xnPozycja["UZNANIE"] != null)
                                    strKwota = xnPozycja["UZNANIE"].InnerText;
                                else
                                    strKwota = "-" + xnPozycja["OBCIAZENIE"].InnerText;


                                // NR_KLIENTA and TYTUL are required, and the details always start
                                // with "ID=".
                                string strSzczegoly = "ID=" + UsunZbedneZnaki(xnPozycja["NR_KLIENTA"].InnerText);

                                strSzczegoly += " " + UsunZbedneZnaki( xnPozycja["TYTUL"].InnerText);

                                strSzczegoly = strSzczegoly.Trim();

                                string Kontrahent = "";

                                // The name, address and counterparty account are optional and
                                // default to empty text.
                                if(xnPozycja["KLIENT_NAZWA"] != null)
                                    Kontrahent =UsunZbedneZnaki( xnPozycja["KLIENT_NAZWA"].InnerText);

                                Kontrahent = Kontrahent.Trim();
                                if (xnPozycja["KLIENT_ADRES"] != null)
                                    Kontrahent += " " + UsunZbedneZnaki(xnPozycja["KLIENT_ADRES"].InnerText);

                                Kontrahent = Kontrahent.Trim();

                                string KontoKontrahenta = "";

                                if (xnPozycja["KLIENT_RACHUNEK"] != null)
                                    KontoKontrahenta = UsunZbedneZnaki(xnPozycja["KLIENT_RACHUNEK"].InnerText);

                                int idPozycji = 0;

                                // The marker rule differs from the Inteligo parser. The id is read
                                // whenever a second marker exists, and the details are cut at the
                                // first marker even without one. For example, "ID=5 xxx77xxx"
                                // gives id 77 and details "ID=5".
                                if (strSzczegoly.ToLower().IndexOf("xxx") > 0)
                                {
                                    int idBegin = strSzczegoly.ToLower().IndexOf("xxx") + 3;
                                    int idEnd = strSzczegoly.ToLower().IndexOf("xxx", idBegin);

                                    if (idEnd >= 0)
                                    {
                                        string sID = MySubstring(strSzczegoly, idBegin, idEnd - idBegin);

                                        try
                                        {
                                            idPozycji = Convert.ToInt32(sID.Replace(" ", ""));
                                        }
                                        catch
                                        {
                                            idPozycji = 0;
                                        }
                                    }

                                    if (idBegin > 3)
                                    {
                                        strSzczegoly = strSzczegoly.Substring(0, idBegin - 3);
                                    }
                                   

                                }

                                sql =
                                    "insert into #sm (IdSystemu, Kwota,Kontrahent,Szczegol,Waluta,KontoKontrahenta,IdPozycji,DataWyc,NrWyc,KontoFirmy) values ("
                                    + "@IdSystemu,@Kwota,@Kontrahent,@Szczegol,@Waluta,@KontoKontrahenta,@IdPozycji,@DataWyc,@NrWyc,@KontoFirmy)";


                                cmTemp.CommandText = sql;
                                cmTemp.Parameters.Clear();
                                cmTemp.Parameters.AddWithValue("@IdSystemu", idSystemu);
                                cmTemp.Parameters.AddWithValue("@Kwota", strKwota);
                                cmTemp.Parameters.AddWithValue("@Kontrahent", MySubstring(Kontrahent, 0, 200));
                                cmTemp.Parameters.AddWithValue("@Szczegol", MySubstring(strSzczegoly, 0, 200));
                                cmTemp.Parameters.AddWithValue("@Waluta", strWaluta);
                                cmTemp.Parameters.AddWithValue("@KontoKontrahenta", KontoKontrahenta);
                                cmTemp.Parameters.AddWithValue("@IdPozycji", idPozycji);
                                cmTemp.Parameters.AddWithValue("@DataWyc", strDataWyciagu);
                                cmTemp.Parameters.AddWithValue("@NrWyc", strNrWyciagu);
                                cmTemp.Parameters.AddWithValue("@KontoFirmy", strKontoNadawcze);
                                cmTemp.ExecuteNonQuery();
                                cmTemp.Parameters.Clear();

                                if (strWaluta == "PLN")
                                    iPLN++;
                                else
                                    iWAL++;

                            }

                        }
                        catch(Exception iex)
                        {
                            // The parameters are cleared so that the next statement's insert does
                            // not meet stale values. The error is reported at level 2, so the
                            // import continues.
                            cmTemp.Parameters.Clear();
                            object[] myParameters2 = { "Wystąpił błąd: " + iex.Message + " linia została pominięta!", 2 };
                            del.Method.Invoke(del.Target, myParameters2);

                        }
                    }

                    object[] myParameters1 = { "W pliku znaleziono " + iPLN.ToString() + " pozycji w PLN", 2 };
                    del.Method.Invoke(del.Target, myParameters1);
                    myParameters1[0] = "W pliku znaleziono " + iWAL.ToString() + " pozycji w walucie";
                    del.Method.Invoke(del.Target, myParameters1);


                    sql = "exec sp_KONWERTUJ_POZYCJE_WYCIAGOW " + DaneUsera.Id.ToString() + "," + iStatus.ToString();
                    cmTemp.CommandText = sql;
                    cmTemp.CommandTimeout = _iCmd_TimeOut;
                    cmTemp.ExecuteNonQuery();

                    // #sm is dropped explicitly once the conversion procedure has run on it.
                    sql = "drop table #sm";
                    cmTemp.CommandText = sql;
                    cmTemp.ExecuteNonQuery();
                }

                catch (Exception iex)
                {
                    // An error outside a single statement, such as XML that cannot be loaded,
                    // stops the whole file and skips the conversion.
                    object[] myParameters2 = { "Wystąpił błąd: " + iex.Message + " wczytywanie pliku zostało przerwane!", 1 };
                    del.Method.Invoke(del.Target, myParameters2);

                    ret = 1;
                }
                finally
                {
                    if (cmTemp != null)
                        cmTemp.Dispose();
                    cnTemp.Close();
                    cnTemp.Dispose();
                }
                return ret;
            }

        }

        /******************************************************************************************************************/
        private bool ZapiszWyslaniePaczki(string sPath, long lIdPaczki, ref SqlConnection cnn, bool bCzyPaczkaWyslana)
        {
        
            // Returns true on every path. When the package was not sent, nothing is recorded.
            if (!bCzyPaczkaWyslana)
                return true;

            // The caller supplies the connection, which must already be open, and also closes it.
            // This method disposes only the command.
            SqlCommand cmd = new SqlCommand("sp_ZapiszWyslaniePaczki", cnn);
            cmd.CommandType = CommandType.StoredProcedure;

            try
            {
                cmd.Parameters.Add(new SqlParameter("@Plik", SqlDbType.VarChar, 200));
                cmd.Parameters.Add(new SqlParameter("@IdPaczki", SqlDbType.Int, 4));
                cmd.Parameters.Add(new SqlParameter("@User", SqlDbType.Int, 4));

                cmd.Parameters["@Plik"].Value = sPath;
                // The long id goes into a 4-byte Int parameter. A value outside the int range
                // fails when the command runs, and the empty catch absorbs that failure.
                cmd.Parameters["@IdPaczki"].Value = lIdPaczki;
                cmd.Parameters["@User"].Value = DaneUsera.Id;

                cmd.ExecuteNonQuery();
            }
            catch
            {
            }
            finally
            {
                cmd.Dispose();
            }
            return true;
        }
        /// <summary>
        /// Records the sent file only when the directory of sPath exists. Errors from the procedure
        /// are absorbed in the same way as in the other overload.
        /// </summary>
        private void ZapiszWyslaniePaczki(string sPath,long lIdPaczki,ref SqlConnection cnn)
        {
         
            if (!FileOperator.CzyKatalogPlikuIstnieje(sPath))
                return;

            SqlCommand cmd = new SqlCommand("sp_ZapiszWyslaniePaczki", cnn);
            cmd.CommandType = CommandType.StoredProcedure;
            
            try
            {
                cmd.Parameters.Add(new SqlParameter("@Plik", SqlDbType.VarChar, 200));
                cmd.Parameters.Add(new SqlParameter("@IdPaczki", SqlDbType.Int, 4));
                cmd.Parameters.Add(new SqlParameter("@User", SqlDbType.Int, 4));

                cmd.Parameters["@Plik"].Value = sPath;
                cmd.Parameters["@IdPaczki"].Value = lIdPaczki;
                cmd.Parameters["@User"].Value = DaneUsera.Id;

                cmd.ExecuteNonQuery();
            }
            catch
            {
            }
            finally
            {
                cmd.Dispose();
            }
        }
    }

}
