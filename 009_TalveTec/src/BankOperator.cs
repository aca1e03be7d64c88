/*
 * Helpers for building bank export packages. ZmienNazwePaczki reads flag bits of the bank system
 * linked to a package and builds an output file name from them. UstawZapytanieDa runs several
 * statements against the package, including a stored procedure, and then sets the final position
 * query on a data adapter, with an ordering chosen from the same system's status. PobierzDaneSWIFT
 * and PobierzKrajePoSwift fill a DaneSWIFT record from the SWIFT tables. The rest are text helpers
 * for safe substrings, amount prefixes, per-character Polish letter replacement, quote stripping
 * and fixed-width padding. Each database method opens its own connection from WelvaNex.CurrCnnStr
 * and closes it in a finally block, so no connection or temp table outlives a call.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.Text;
using System.Windows.Forms;

namespace TalveTec
{
   partial class BankOperator
       
   {
        private const int _iCmd_TimeOut = 12000;

        public BankOperator()
        {
        }

        /// <summary>
        /// Builds the package file name from four status bits of the system behind package
        /// lIdPaczki. SIGN(Status &amp; mask) turns each bit into "0" or "1". The extension is
        /// taken from standard_ret. The name flag restarts the result as sKatalog\NazwaPaczki_.ext,
        /// and the user and date flags each insert text before every dot. The extension is then
        /// stripped, double underscores are collapsed, and the result goes to
        /// FileOperator.FindFirstFreeFile. Example: the name and user flags with extension txt and
        /// login jan give D:\exp\P1_.txt, then D:\exp\P1__jan_.txt, and finally D:\exp\P1_jan_
        /// before that call.
        /// </summary>
        public static string ZmienNazwePaczki(string standard_ret, string NazwaPaczki, long lIdPaczki, string sKatalog)
        {
            string result = standard_ret;

            try
            {
                string str = "";
                string str2 = "";
                string str3 = "";
                string str4 = "";
                // The three nested lookups go from package to account mapping to selected system.
                // If nothing matches, no row comes back, every flag stays "", and none of the
                // renaming steps run.
                DataTable dataTable = WelvaNex.DajTabele("select SIGN(Status & 524288) as Standard, SIGN(Status & 4194304) as Nazwa, SIGN(Status & 1048576) as Data, SIGN(Status & 2097152) as Users" +
                                                         " from tbl_WybraneSystemy where Id =  (select IDSystem from tbl_MapowanieKont where Id = (select IdSystemBankowy from tbl_Paczki  (nolock) where Id = '" + lIdPaczki + "'))", "Statusy");
                if (dataTable.Rows.Count > 0)
                {
                    str = dataTable.Rows[0]["Standard"].ToString();
                    str2 = dataTable.Rows[0]["Nazwa"].ToString();
                    str3 = dataTable.Rows[0]["Data"].ToString();
                    str4 = dataTable.Rows[0]["Users"].ToString();
                }
         
                // Everything after the last dot is the extension. With no dot, LastIndexOf gives
                // -1, so the whole string becomes the extension.
                string text = standard_ret.Substring(standard_ret.LastIndexOf('.') + 1);
                if (str == "1")
                {
                }

                if (str2 == "1")
                {
                    result = sKatalog + "\\" + NazwaPaczki + "_." + text;
                }

                if (str4 == "1")
                {
                    // Replace hits every dot in the path, including any dot in a directory name,
                    // not only the one before the extension.
                    result = result.Replace(".", "_" + DaneUsera.Login + "_.");
                }

                if (str3 == "1")
                {
                    result = result.Replace(".", "_" + DateTime.Now.ToString("yyyy_MM_dd_") + ".");
                }

                // Stripping "." plus the extension leaves a base name, which is passed to
                // FindFirstFreeFile together with the extension as a separate argument.
                result = result.Replace("." + text, "");
                // A single non-overlapping pass, so "__" becomes "_" but "___" becomes "__".
                result = result.Replace("__", "_");
                
                result = FileOperator.FindFirstFreeFile(result, text);
            }
            catch (Exception ex)
            {
                // Any failure, such as a database error, shows the message and falls back to the
                // unchanged standard_ret.
                MessageBox.Show("Wystąpił błąd przy modyfikacji nazwy paczki, na podstawie ustawień systemu bankowego." + ex.Message);
                result = standard_ret;
               
            }

            return result;
        }

        /// <summary>
        /// Returns the tail of sTekst from iStart, or "" when iStart is at or past the end. For
        /// example, ("ABC", 3) gives "". A negative iStart or a null string throws.
        /// </summary>
        public static string MySubstring(string sTekst, int iStart)
        {
            if (sTekst.Length > iStart)
            {
                return sTekst.Substring(iStart);
            }

            return "";
        }

        /// <summary>
        /// Returns the leading run of digits, '.', ',' and '-' characters, stopping at the first
        /// other character. For example, "-12,50 PLN" gives "-12,50", because the space ends the
        /// scan. An empty input gives "".
        /// </summary>
        public static string KwotaDoZnaku(string Znaki)
        {
            string text = "";
            for (int i = 0; i < Znaki.Length; i++)
            {
                string text2 = Znaki.Substring(i, 1);
                if ((text2 == "0") || (text2 == "1") || (text2 == "2") || (text2 == "3") || (text2 == "4") || (text2 == "5") || (text2 == "6") || (text2 == "7") || (text2 == "8") || (text2 == "9") ||
                    (text2 == ".") || (text2 == ","))
                {
                }
                else if (text2 == "-")
                {
                }
                else
                {
                    // Stops at the first disallowed character and drops everything after it, even
                    // if more digits follow.
                    return text;
                }

                text += text2;
            }

            return text;
        }

        /// <summary>
        /// Length-bounded substring that clips instead of throwing. When iStart + iLength reaches
        /// or passes the end, the plain tail is returned. For example, ("ABCDE", 3, 5) gives "DE".
        /// A start at or past the end gives "", and the catch also turns a null string or negative
        /// arguments into "".
        /// </summary>
        public static string MySubstring(string sTekst, int iStart, int iLength)
        {
            try
            {
                if (sTekst.Length > iStart)
                {
                    if (sTekst.Length > iStart + iLength)
                    {
                        return sTekst.Substring(iStart, iLength);
                    }

                    return sTekst.Substring(iStart);
                }

                return "";
            }
            catch
            {
                return "";
            }
        }
     
        /// <summary>
        /// Walks the string one character at a time and swaps each listed Polish letter for the
        /// character in its table, with '*' also becoming '+'. Any other character is copied
        /// unchanged. The string is rebuilt by concatenation, so the cost grows quadratically with
        /// length.
        /// </summary>
        private string conwertLatin2(string zmienna)
        {
            int i;
            string newvalue; string tmp;
            newvalue = "";

            for (i = 0; i < zmienna.Length; i++)
            {
                tmp = zmienna.Substring(i, 1);
                if (tmp == "ń") tmp = "ñ";
                if (tmp == "Ń") tmp = "Ñ";
                if (tmp == "Ą") tmp = "¡";
                if (tmp == "ą") tmp = "±";
                if (tmp == "Ć") tmp = "Æ";
                if (tmp == "ć") tmp = "æ";
                if (tmp == "Ę") tmp = "Ê";
                if (tmp == "ę") tmp = "ê";
                if (tmp == "Ł") tmp = "£";
                if (tmp == "ł") tmp = "³";
                if (tmp == "Ó") tmp = "Ó";
                if (tmp == "ó") tmp = "ó";
                if (tmp == "Ś") tmp = "¦";
                if (tmp == "ś") tmp = "¶";
                if (tmp == "Ź") tmp = "¬";
                if (tmp == "ź") tmp = "¼";
                if (tmp == "Ż") tmp = "¯";
                if (tmp == "ż") tmp = "¿";
                if (tmp == "*") tmp = "+";
                newvalue += tmp;
            }
            return newvalue;
        }

        /// <summary>
        /// Same per-character walk as conwertLatin2, but with its own replacement table. Unlisted
        /// characters pass through, and '*' becomes '+'.
        /// </summary>
        public static string conwert852(string zmienna)
        {
            int i;
            string newvalue; string tmp;
            newvalue = "";

            for (i = 0; i < zmienna.Length; i++)
            {
                tmp = zmienna.Substring(i, 1);
                if (tmp == "ń") tmp = "ä";
                if (tmp == "Ń") tmp = "ã";
                if (tmp == "Ą") tmp = "¤";
                if (tmp == "ą") tmp = "¥";
                if (tmp == "Ć") tmp = "\u008f";
                if (tmp == "ć") tmp = "\u0086";
                if (tmp == "Ę") tmp = "¨";
                if (tmp == "ę") tmp = "©";
                if (tmp == "Ł") tmp = "\u009d";
                if (tmp == "ł") tmp = "\u0088";
                if (tmp == "Ó") tmp = "à";
                if (tmp == "ó") tmp = "¢";
                if (tmp == "Ś") tmp = "\u0097";
                if (tmp == "ś") tmp = "\u0098";
                if (tmp == "Ź") tmp = "\u008d";
                if (tmp == "ź") tmp = "«";
                if (tmp == "Ż") tmp = "½";
                if (tmp == "ż") tmp = "¾";
                if (tmp == "*") tmp = "+";
                newvalue += tmp;
            }
            return newvalue;

        }
    
        /// <summary>
        /// Maps the characters in its own table back to Polish letters. Unlike the other
        /// conversions, it leaves '*' untouched. Each if compares against the value already
        /// replaced, so the order of the checks matters only if a target equals a later source.
        /// </summary>
        public static string conwertZ852(string zmienna)
        {
            int i;
            string newvalue; string tmp;
            newvalue = "";

            for (i = 0; i < zmienna.Length; i++)
            {
                tmp = zmienna.Substring(i, 1);
                if (tmp == "ä") tmp = "ń";
                if (tmp == "ă") tmp = "Ń";
                if (tmp == "¤") tmp = "Ą";
                if (tmp == "¥") tmp = "ą";
                if (tmp == "\u008f") tmp = "Ć";    //0x8f;
                if (tmp == "†") tmp = "ć";
                if (tmp == "¨") tmp = "Ę";
                if (tmp == "©") tmp = "ę";
                if (tmp == "\u009d") tmp = "Ł";  //0x9D;
                if (tmp == "\u0088") tmp = "ł";  //x88
                if (tmp == "à") tmp = "Ó";
                if (tmp == "¢") tmp = "ó";
                if (tmp == "\u0097") tmp = "Ś"; //0x97
                if (tmp == "\u0098") tmp = "ś"; //0x98
                if (tmp == "\u008d") tmp = "Ź";  //0x8D
                if (tmp == "«") tmp = "ź";
                if (tmp == "½") tmp = "Ż";
                if (tmp == "ľ") tmp = "ż";
                newvalue += tmp;
            }
            return newvalue;
        }

        /// <summary>
        /// Reduces Polish letters to their plain ASCII base letters, deletes every double quote,
        /// and turns '*' into '+'. For example, "\"Łódź*\"" gives "Lodz+".
        /// </summary>
        public static string conwert26(string zmienna)
        {
            int i;
            string newvalue; string tmp;
            newvalue = "";

            for (i = 0; i < zmienna.Length; i++)
            {
                tmp = zmienna.Substring(i, 1);
                // An empty tmp simply drops the quote from the output, because nothing is appended
                // for it.
                if (tmp == "\"") tmp = "";
                if (tmp == "ń") tmp = "n";
                if (tmp == "Ń") tmp = "N";
                if (tmp == "Ą") tmp = "A";
                if (tmp == "ą") tmp = "a";
                if (tmp == "Ć") tmp = "C";
                if (tmp == "ć") tmp = "c";
                if (tmp == "Ę") tmp = "E";
                if (tmp == "ę") tmp = "e";
                if (tmp == "Ł") tmp = "L";
                if (tmp == "ł") tmp = "l";
                if (tmp == "Ó") tmp = "O";
                if (tmp == "ó") tmp = "o";
                if (tmp == "Ś") tmp = "S";
                if (tmp == "ś") tmp = "s";
                if (tmp == "Ź") tmp = "Z";
                if (tmp == "ź") tmp = "z";
                if (tmp == "Ż") tmp = "Z";
                if (tmp == "ż") tmp = "z";
                if (tmp == "*") tmp = "+";
                newvalue += tmp;
            }
            return newvalue;
        }

        /// <summary>
        /// Same letter reduction as conwert26 but keeps double quotes. For example, "\"Łódź*\""
        /// gives "\"Lodz+\"".
        /// </summary>
        public static string conwert26PominCudzyslow(string zmienna)
        {
            int i;
            string newvalue; string tmp;
            newvalue = "";

            for (i = 0; i < zmienna.Length; i++)
            {
                tmp = zmienna.Substring(i, 1);
                if (tmp == "ń") tmp = "n";
                if (tmp == "Ń") tmp = "N";
                if (tmp == "Ą") tmp = "A";
                if (tmp == "ą") tmp = "a";
                if (tmp == "Ć") tmp = "C";
                if (tmp == "ć") tmp = "c";
                if (tmp == "Ę") tmp = "E";
                if (tmp == "ę") tmp = "e";
                if (tmp == "Ł") tmp = "L";
                if (tmp == "ł") tmp = "l";
                if (tmp == "Ó") tmp = "O";
                if (tmp == "ó") tmp = "o";
                if (tmp == "Ś") tmp = "S";
                if (tmp == "ś") tmp = "s";
                if (tmp == "Ź") tmp = "Z";
                if (tmp == "ź") tmp = "z";
                if (tmp == "Ż") tmp = "Z";
                if (tmp == "ż") tmp = "z";
                if (tmp == "*") tmp = "+";
                newvalue += tmp;
            }
            return newvalue;
        }

        /// <summary>
        /// Removes all single quotes, all double quotes, and every "##" pair. A lone '#' survives,
        /// and "###" leaves one '#'.
        /// </summary>
        public static string UsunZbedneZnaki(string zmienna)
        {
            zmienna = zmienna.Replace("'", "");
            zmienna = zmienna.Replace("\"", "");
            zmienna = zmienna.Replace("##", "");
            return zmienna;
        }
        /// <summary>
        /// Configures rDa for the active positions of package lIdPaczki. The package's system
        /// status first picks an ORDER BY, then a second flag is read. A temp table #sm of position
        /// ids is filled in that order on this connection and the stored procedure is run. Only
        /// after the connection is closed is the final SELECT text placed on rDa.SelectCommand, so
        /// the adapter ends up with only that text.
        /// </summary>
        public static void UstawZapytanieDa(ref SqlDataAdapter rDa, long lIdPaczki)
        {
            var cnn = new SqlConnection(WelvaNex.CurrCnnStr);
            SqlCommand cmd;
            cmd = new SqlCommand("select (s.status & 3) as status, * from tbl_paczki p  (nolock) inner join dbo.tbl_MapowanieKont m on p.IdSystemBankowy = m.id inner join tbl_WybraneSystemy s on m.IDSystem  = s.id where p.id = " + lIdPaczki, cnn);
          
            // The adapter receives this same command object, whose text is replaced at the end of
            // the method.
            rDa.SelectCommand = cmd;
            int iStatus = 0;
            var sOrderBy = "";
            try
            {
                cnn.Open();
                // The value is status & 3, so only 0 to 3 can occur. If no row matches,
                // ExecuteScalar returns null, Convert.ToInt16 turns it into 0, and no ordering is
                // applied.
                iStatus = Convert.ToInt16(cmd.ExecuteScalar()); //Pobieramy status bankowy czy chcemy zaimportować wszytko czy tylko aktywne
                if (iStatus == 0) sOrderBy = "";  //Pozycje standardowe	 
                if (iStatus == 1) sOrderBy = " order by isnull(IDFKKontrahent,0) desc";  //Pozycje standardowe sortowane wg kontrahenta FK	
                if (iStatus == 2) sOrderBy = " order by kwota asc";  //Pozycje standardowe sortowane wg kwoty	 
                if (iStatus == 3) sOrderBy = " order by kontrahent1 asc";  //Pozycje standardowe sortowane wg kontrahenta nazwy
                //jeżeli paczka zawiera pozycje tylko dla aktywnych rachunków FK to opcja 32
                cmd.CommandText = "select (s.status & 32) as xxx from tbl_paczki p  (nolock) inner join dbo.tbl_MapowanieKont m on p.IdSystemBankowy = m.id inner join tbl_WybraneSystemy s on m.IDSystem  = s.id where p.id = " + lIdPaczki;


                // iStatus is reused to hold status & 32, either 0 or 32. That value later becomes
                // the constant column xxx in the final query.
                iStatus = Convert.ToInt16(cmd.ExecuteScalar());
                // #sm exists only for the session of cnn. The insert and the stored procedure must
                // therefore run on this same open connection, and the table is gone once the
                // finally block closes it.
                cmd.CommandText = "Create table #sm (id int)";

                cmd.ExecuteNonQuery();
                // Only rows with akt = 1 in tbl_PaczkiPozycje are copied, in the order chosen
                // above.
                cmd.CommandText = "insert into #sm (id) select  id from tbl_Pozycje  (nolock) where id in (select idPozycji from tbl_PaczkiPozycje  (nolock) where idPaczki = " + lIdPaczki + " and akt = 1) " + sOrderBy;
                cmd.ExecuteNonQuery();
                // The longer timeout is set just before the stored procedure, so it applies to
                // that call only. Earlier statements keep the default.
                cmd.CommandTimeout = 2000;
                cmd.CommandText = "exec sp_PrivateUserModyficationsII ";
                cmd.ExecuteNonQuery();

            }
            catch (Exception e)
            {
                var innerEx = e.Message;
                var outerEx = e?.InnerException?.ToString();
                MessageBox.Show(innerEx + outerEx);
                // On any error the flag column falls back to 0. sOrderBy keeps whatever was set
                // before the failure.
                iStatus = 0;
            }
            finally
            {
                cnn.Close();
                cnn.Dispose();
                cmd.Dispose();
            }
       
            // The final query joins each position to its account mapping and, through subqueries
            // on SWIFTKontrahent, to bank country, name and address. It left-joins the online
            // parameters for the current user. It keeps only active package rows whose Status
            // lacks bit 2048 and reuses the same ORDER BY, so its column names must also exist on
            // tbl_Pozycje.
            var sCmdD =
                "select " + iStatus + " as xxx," +
                " p.vat, p.czySP, p.NIP," +
                " isnull(p.nrfaktury,p.szczegol1) as nrfaktury, " +
                "(select top 1 case when s.KrajBanku = '' then 'PL' else s.KrajBanku end from tbl_SwiftDefinicje s "
                + " where s.SWIFT = p.SWIFTKontrahent ) as KrajBankuKontrahent,"
                + "(select top 1 case when s.NazwaBanku = '' then 'Brak Nazwy' else s.NazwaBanku end from tbl_SwiftDefinicje s "
                + " where s.SWIFT = p.SWIFTKontrahent ) as NazwaBankuKontrahent, "
                + "(select top 1 s.AdresBanku1 from tbl_SwiftDefinicje s "
                + " where s.SWIFT = p.SWIFTKontrahent ) as AdresBanku1Kontrahent,"
                + "(select top 1 s.AdresBanku2 from tbl_SwiftDefinicje s "
                + " where s.SWIFT = p.SWIFTKontrahent ) as AdresBanku2Kontrahent,"
                + "(select top 1 s.AdresBanku3 from tbl_SwiftDefinicje s "
                + " where s.SWIFT = p.SWIFTKontrahent ) as AdresBanku3Kontrahent,"
                + "(m.Kraj) as KrajBankuFirma"
                + ",p.Id," +
                "p.Firma1,p.Firma2,p.Firma3,p.Firma4,p.BankFirma,p.KontoFirma,m.IdSystem as IdSystemBankowyOK,p.IDSystemBankowy,p.Kontrahent1,p.Kontrahent2,p.Kontrahent3,p.Kontrahent4," +
                "p.BankKontrahent,p.KontoKontrahent,p.SWIFTKontrahent,p.IDFKKontrahent,p.KontoFK,p.Pochodzenie,p.IDTransakcji,p.IdOperacji,p.Kwota,p.Waluta,p.Szczegol1,p.Szczegol2,p.Szczegol3," +
                "p.Szczegol4,p.Utworzyl,p.DataUtworzenia,p.Modyfikowal,p.DataModyfikacji,p.UtworzylPaczke,p.DataUtworzeniaPaczki,p.Wyslal,p.DataWyslania,p.Akt,p.Status,p.Notatki,p.Slownik,p.Termin,p.Znacznik" +
                ",p.IdReferencjiOnline, case m.SWIFT when '' then 'BRAK' else m.SWIFT end as SWIFTFirma ,Guid,Modul" +
                ",w.AdresSerweraOnline,w.PlikKluczaOnline,w.HasloOnline,w.IdInstytucjiFinansowej,w.IdPartnera,w.HasloPartnera,m.id as idKonta " +
                ",p.PrivateUserField_1, p.PrivateUserField_2, p.PrivateUserField_3, p.PrivateUserField_4, p.PrivateUserField_5, p.PrivateUserField_6, p.PrivateUserField_7, p.PrivateUserField_8, p.PrivateUserField_9, p.PrivateUserField_10"
                + " from " + " " +
                "tbl_Pozycje p " + " " +
                "inner join tbl_MapowanieKont m " +
                " on p.IDSystemBankowy = m.id " +
                "left join tbl_WybraneSystemyParametryOnLine w" +
                " on w.IdSystemu = m.idSystem and w.IdUzytkownika = " + DaneUsera.Id + "where " +
                "p.id in (select idPozycji from tbl_PaczkiPozycje where " +
                "idPaczki = " + lIdPaczki + " and akt = 1 and Status & 2048 <>2048 )" + sOrderBy;  /// maska zerowa 2048
            rDa.SelectCommand.CommandText = sCmdD;
            
            

        }

       

        /// <summary>
        /// Looks up bank data for account sKonto through the SWIFT definition and link tables and
        /// copies the first matching row into a new DaneSWIFT. A null account is sent as "". No
        /// match, or any exception, returns the record with unset fields.
        /// </summary>
        internal static DaneSWIFT PobierzDaneSWIFT(string sKonto)
        {

            var cnn = new SqlConnection(WelvaNex.CurrCnnStr);
            var ds = new DaneSWIFT();
            SqlCommand cmd;
            cmd = new SqlCommand("select * from tbl_SWIFTDefinicje d inner join tbl_SWIFTPowiazania p on d.id = p.IdSWIFT where p.Konto = @Konto", cnn);
            cmd.Parameters.AddWithValue("@Konto", sKonto ?? "");
            try
            {
                cnn.Open();
                var dr = cmd.ExecuteReader();
                if (dr != null)
                {
                    if (dr.Read())
                    {
                        ds.Id = dr.GetInt32(dr.GetOrdinal("Id"));
                        // Casting a null SqlString to string throws. The empty catch then keeps
                        // the fields already filled and skips the rest.
                        ds.SWIFT = (string)dr.GetSqlString(dr.GetOrdinal("SWIFT"));
                        ds.NazwaBanku = (string)dr.GetSqlString(dr.GetOrdinal("NazwaBanku"));
                        ds.KrajBanku = (string)dr.GetSqlString(dr.GetOrdinal("KrajBanku"));
                        ds.AdresBanku1 = (string)dr.GetSqlString(dr.GetOrdinal("AdresBanku1"));
                        ds.AdresBanku2 = (string)dr.GetSqlString(dr.GetOrdinal("AdresBanku2"));
                        ds.AdresBanku3 = (string)dr.GetSqlString(dr.GetOrdinal("AdresBanku3"));
                    }
                }

                dr.Close();
            }
            catch
            {
            }
            finally
            {
                cnn.Close();
                cnn.Dispose();
                cmd.Dispose();
            }

            return ds;
        }

        /// <summary>
        /// Finds the first SWIFT definition whose stored code equals sSwift once spaces are removed
        /// from the stored value. The argument itself is not stripped. It fills bank id, name,
        /// country and addresses but not the SWIFT field. Both the query text and any exception
        /// message go to log.Log.
        /// </summary>
        internal static DaneSWIFT PobierzKrajePoSwift(string sSwift)
        {
            var cnn = new SqlConnection(WelvaNex.CurrCnnStr);
            var ds = new DaneSWIFT();
            SqlCommand cmd; 
            cmd = new SqlCommand("select top 1 * from tbl_SWIFTDefinicje where replace(Swift,' ','') = @Swift", cnn);
            cmd.Parameters.AddWithValue("@Swift", sSwift ?? "");
          
            try
            {
                log.Log(cmd.CommandText, "", "", "PobierzKrajePoSwift", 413);
                cnn.Open();
                var dr = cmd.ExecuteReader();
                if (dr != null)
                {
                    if (dr.Read())
                    {
                        ds.Id = dr.GetInt32(dr.GetOrdinal("Id"));
                        ds.NazwaBanku = (string)dr.GetSqlString(dr.GetOrdinal("NazwaBanku"));
                        ds.KrajBanku = (string)dr.GetSqlString(dr.GetOrdinal("KrajBanku"));
                        ds.AdresBanku1 = (string)dr.GetSqlString(dr.GetOrdinal("AdresBanku1"));
                        ds.AdresBanku2 = (string)dr.GetSqlString(dr.GetOrdinal("AdresBanku2"));
                        ds.AdresBanku3 = (string)dr.GetSqlString(dr.GetOrdinal("AdresBanku3"));
                    }
                }

                dr.Close();
            }
            catch(Exception ex)
            {
                log.Log(ex.Message, "", "", "PobierzKrajePoSwift", 432);
            }
            finally
            {
                cnn.Close();
                cnn.Dispose();
                cmd.Dispose();
            }

            return ds;

        }

        /// <summary>
        /// Only returns the CREATE TABLE text for a #sm working table with an identity id and
        /// default values on every other column. It does not run it. Because #sm is session-scoped,
        /// the caller must execute it on the same connection that later uses the table.
        /// </summary>
        public static string HashSMCreate()
        {
            var tblPozycjeSM = "create table #sm (" +
                               "id int identity(1,1) not null," +
                               "IdSystemu int not null, " +
                               "Kwota money not null default 0," +
                               "Kontrahent varchar(8000) not null default '', " +
                               "Szczegol varchar(8000) not null default '',"+
                               "Waluta varchar(10) not null default 'PLN',"+
                               "KontoKontrahenta varchar(400) not null default '',"+
                               "IdPozycji int not null default 0, " +
                               "DataWyc varchar(10) not null default '',"+
                               "NrWyc varchar(20) not null default '0', " +
                               "KontoFirmy varchar(100) not null default '', " +
                               "DodValue int not null default 0, " +
                               "Dodatkowe varchar(8000) not null default '', " +
                               "DataOperacji varchar(10) not null default '', " +
                               "ReferenceNumber varchar(2000) not null default '')";
            return tblPozycjeSM;
        }
        /// <summary>
        /// Pads or cuts zmienna to width ilosc. With "L" the text stays on the left: "AB", 5 gives
        /// "AB   ", and "ABCDEF", 4 gives "ABCD". Any other side puts spaces in front: "AB", 5
        /// gives "   AB". In that branch, ilosc below the text length makes Insert throw on a
        /// negative count, so ilosc must be at least the length.
        /// </summary>
        public static string DodajSpacje(string zmienna, int ilosc, string strona)
        {
            string odpowiedz = zmienna;

            StringBuilder sb = new StringBuilder(zmienna);

            if (strona == "L")
            {
                int zapas = ilosc - zmienna.Length;
                // A zero margin takes the else branch, and Remove(ilosc, 0) leaves the text
                // unchanged.
                if( zapas > 0) sb.Insert(zmienna.Length,     " ", zapas); else
                sb.Remove(ilosc, zapas*-1);
                odpowiedz = sb.ToString();
            }
            else
            {
                int zapas = ilosc - zmienna.Length;
                sb.Insert(0, " ", zapas);
                odpowiedz = sb.ToString();
            }
            return odpowiedz;
        }
    }
   
}
