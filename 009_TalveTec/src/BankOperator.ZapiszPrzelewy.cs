/*
 * Writes payment packages to disk, or sends them, one row of Dt at a time, then runs the
 * BialaLista checks on the transfers in those packages. ZapiszPrzelewy reads the transfer type of
 * each row's currency from tbl_Waluty and turns it into PLN or WAL. It then loads the active
 * packages whose ids are listed in the #sm temporary table on the same connection. For each
 * package the Skrot code selects a format class, which finds a file path and builds the file's
 * lines. Most branches then pass those lines through PrzekodujZnaki and
 * FileOperator.ZapiszPlikTekstowy before ZapiszWyslaniePaczki records the package, and a second
 * pass over the same packages runs the BialaLista checks unless an ini setting turns them off.
 */
using System;
using System.CodeDom.Compiler;
using System.Data;
using System.Data.OleDb;
using System.Data.SqlClient;
using System.Linq;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Security.Cryptography;
using System.Windows.Forms;
using static TalveTec.WelvaNex;
using System.Xml.Serialization;
using System.IO.Ports;
using System.ServiceModel.Security;
using DocumentRepositoryConnectors;
using SageProxy;

namespace TalveTec
{
    partial class BankOperator
    {
        /// <summary>
        /// Returns false only when a currency in Dt has a TypPrzelewu other than Krajowy or
        /// Walutowy, and true after every row has been handled. Rows before the failing one have
        /// already been written and recorded by then, so a false result can follow partial work.
        /// The connection cnn must be open and must already hold the #sm temporary table, because
        /// the package query joins on it and temporary tables exist only in the session that
        /// created them. No exception is caught here, so a failing query, format class or file
        /// write ends the whole call.
        /// </summary>
        public bool ZapiszPrzelewy(ref DataTable Dt, ref SqlConnection cnn, bool SEPA)
        {
            // Each row of Dt describes one bank system and currency pair to export. The rows are
            // handled strictly in order, and each row finishes its BialaLista pass before the next
            // row's packages are loaded.
            foreach (DataRow dr in Dt.Rows)
            {
                // Skrot is the bank-system code that picks the branch below. Most codes are
                // compared exactly, including the accented "BŚ" and the codes with spaces such as
                // "SEPA ING", so any change in case or spelling matches no branch at all.
                string Skrot = Convert.ToString(dr["skrot"]);
                // IDSB is compared with tbl_mapowanieKont.idSystem in the package query and is
                // also passed on to the format classes that need it. Because it is an int,
                // concatenating it into the SQL text yields only digits.
                int IDSB = Convert.ToInt32(dr["IDSYSTEMBANKOWY"]);
                // KatalogZap is the output directory. It goes to every file-writing format class's
                // constructor and again to ZmienNazwePaczki when the final file name is built.
                string KatalogZap = Convert.ToString(dr["KatalogZap"]);
                string Waluta = Convert.ToString(dr["Waluta"]);
                // Each single quote is doubled so that the currency code stays inside the quoted
                // literal of the tbl_Waluty lookups. For example, a value of A'B becomes A''B in
                // the SQL text. The raw Waluta is still used for the parameterised package query
                // and for the format classes.
                string WalutaSql = Waluta.Replace("'", "''");
                // TypWaluty stays empty only if neither known transfer type matches. That case
                // never reaches the branches below, because the check that follows returns first.
                string TypWaluty = "";

                // The same lookup is run separately for each comparison, so this block can issue
                // up to four identical queries per row. For example, a value of "Krajowy" fails
                // the first inequality and skips this block. A value of "Walutowy" does the same.
                // An empty or any other value satisfies both inequalities and enters this block.
                if (WelvaNex.DajWartosc("Select TypPrzelewu from tbl_Waluty where waluta = '" + WalutaSql + "'") != "Krajowy" && WelvaNex.DajWartosc("Select TypPrzelewu from tbl_Waluty where waluta = '" + WalutaSql + "'") != "Walutowy")
                {
                    // The user is told that the currency has no transfer type, and the currency
                    // code is shown in the message box. Nothing is written for this row or for any
                    // row after it.
                    MessageBox.Show("Proszę wybrać typ przelewu dla waluty " + Waluta, "Zapisywanie paczki na dysk ...", MessageBoxButtons.OK, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1);
                    // Opens the currencies window so the transfer type can be set before another
                    // attempt. The method then returns at once, without waiting for any result
                    // from that window.
                    WelvaNex.WywolajOkno(WelvaNex.E_Okna.Waluty);
                    // Stops the whole export here, so rows later in Dt are not processed either.
                    // Packages from earlier rows keep the files and sending records already made
                    // for them.
                    return false;
                }
                // A value of "Krajowy" maps to PLN. Most branches below read PLN as a request to
                // call DajDanePlikuPLN on the format class, and the code "PLN" is also the
                // argument handed to their ZnajdzPlik.
                if (WelvaNex.DajWartosc("Select TypPrzelewu from tbl_Waluty where waluta = '" + WalutaSql + "'") == "Krajowy")
                {
                    TypWaluty = "PLN";
                }
                // A value of "Walutowy" maps to WAL, which leads each branch into its else part.
                // Because the two values cannot both match, exactly one of PLN or WAL is set once
                // the earlier check has passed.
                if (WelvaNex.DajWartosc("Select TypPrzelewu from tbl_Waluty where waluta = '" + WalutaSql + "'") == "Walutowy")
                {
                    TypWaluty = "WAL";
                }

                // The query selects the active packages (p.akt = 1) for this bank system and
                // currency whose ids also appear in #sm. It adds the encoding setting and the
                // status from tbl_wybranesystemy, renamed wstatus, and the mapped account.
                // tbl_Paczki is read with a nolock hint. The currency is bound through the @Waluta
                // parameter, while IDSB is written straight into the text.
                string sql = "select w.kodowanieprzelewow,m.Konto as Konto, w.status as wstatus, p.* from tbl_Paczki p  (nolock)inner join #sm s on p.id = s.id inner join tbl_mapowanieKont m on p.idsystembankowy = m.id inner join tbl_wybranesystemy w on m.idSystem = w.id where m.idSystem = " + IDSB + " and p.Waluta = @Waluta and p.akt = 1";
                log.Log("Zapytanie pobierające przelewy", "", "", "ZapiszPrzelewy", 508);
                log.Log(sql, "", "", "ZapiszPrzelewy", 509);
                // The adapter is given the open connection cnn, so it runs on the session that
                // owns #sm. It never creates its own connection here.
                SqlDataAdapter adp = new SqlDataAdapter(sql, cnn);
                // Binds the raw currency code, so a quote character in Waluta needs no escaping in
                // this query.
                adp.SelectCommand.Parameters.AddWithValue("@Waluta", Waluta);
                DataSet ds = new DataSet();
                // Fill puts the result set into ds.Tables[0], which both loops below read. The
                // first loop writes the files, and the second runs the BialaLista checks on the
                // same package rows.
                adp.Fill(ds);
                // When the row's code is "FU", the code actually used for the rest of this row is
                // taken from its FPrzelewy column instead.
                if (Skrot == "FU")
                {
                    // From here on, Skrot holds the FPrzelewy value, so the branch chosen in the
                    // package loop follows that column rather than the literal "FU".
                    Skrot = Convert.ToString(dr["FPrzelewy"]);
                }
                // An empty result is reported to the user with a permissions message. The method
                // does not stop here: both package loops then run zero times and the next row of
                // Dt is processed.
                if (ds.Tables[0].Rows.Count == 0)
                {
                    MessageBox.Show("Brak uprawnień", "Wczytywanie ...", MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1);
                }
                // Exactly one branch matches a given Skrot, since all the codes are distinct
                // strings. A code that matches no branch leaves the package untouched, with no
                // file written and no sending recorded.
                foreach (DataRow drPaczki in ds.Tables[0].Rows)
                {
                    // wstatus is passed unchanged to FileOperator.ZapiszPlikTekstowy in the
                    // writing branches. It is also logged together with the Skrot code.
                    int wstatus = Convert.ToInt32(drPaczki["wstatus"]);
                    log.Log("System bankowy skrót: " + Skrot + " status" + wstatus.ToString(), "", "", "ZapiszPrzelewy", 528);
                    // Kodowanie is declared inside the loop, so every package starts from its own
                    // database setting. Any override made in one branch therefore never carries
                    // over to the next package.
                    string Kodowanie = Convert.ToString(drPaczki["KodowaniePrzelewow"]);
                    // The database setting is turned into a name that an encoding lookup can
                    // accept. "ISO-8859-2" and "UTF-8" are mapped to themselves, "CP852" becomes
                    // "ibm852", and "Windows 1250" becomes "windows-1250". Any other value,
                    // including "Bez polskich znaków", passes through unchanged.
                    if (Kodowanie == "ISO-8859-2")
                        Kodowanie = "ISO-8859-2";
                    // For example, a setting of CP852 reaches both PrzekodujZnaki and the file
                    // writer as ibm852.
                    if (Kodowanie == "CP852")
                        Kodowanie = "ibm852";
                    if (Kodowanie == "UTF-8")
                        Kodowanie = "UTF-8";
                    // The setting's text contains a space, while the name passed on uses the
                    // hyphenated form "windows-1250".
                    if (Kodowanie == "Windows 1250")
                        Kodowanie = "windows-1250";
                    // In the "FU" branch both PLN and WAL packages are built with DajDanePlikuPLN,
                    // which also takes IDSB. The two parts differ only in the encoding used.
                    if (Skrot == "FU")
                    {
                        // Only PLN packages of this branch have their encoding replaced, just
                        // below; foreign-currency packages keep the database setting.
                        if (TypWaluty == "PLN")
                        {
                            // The format object is created per package. It receives the output
                            // directory, the currency and the package id taken from the query row.
                            FormatUzytkownika FormUzyt = new FormatUzytkownika(KatalogZap, Waluta, Convert.ToInt64(drPaczki["Id"]));
                            // ZnajdzPlik is given "PLN" or "WAL", and the path it returns is only
                            // a starting point for the renaming step that follows.
                            string SciezkaPliku = FormUzyt.ZnajdzPlik(TypWaluty);                            
                            // ZmienNazwePaczki produces the final path from the found path, the
                            // package's NazwaPaczki, its id and the output directory. The same
                            // returned path is used both for writing the file and for recording
                            // the sending, so the two always agree.
                            SciezkaPliku = ZmienNazwePaczki(SciezkaPliku, drPaczki["NazwaPaczki"].ToString(), Convert.ToInt64(drPaczki["Id"]), KatalogZap);
                            // Returns the file content as an array of lines. This is the only
                            // format call in the method that also receives IDSB.
                            string[] TablicaPlik = FormUzyt.DajDanePlikuPLN(ref cnn, IDSB);
                            // For this branch's PLN packages the database setting is always
                            // discarded and replaced with "utf-16". As a result the "Bez polskich
                            // znaków" check two lines below can never match here.
                            Kodowanie = "utf-16";
                            // The call's result is not assigned, so TablicaPlik is the same array
                            // that the writer receives next. The current Kodowanie value is passed
                            // in as the second argument.
                            PrzekodujZnaki(TablicaPlik, Kodowanie);
                            // "Bez polskich znaków" is a setting rather than an encoding name.
                            // PrzekodujZnaki has already received it as is, and only afterwards is
                            // it swapped for "windows-1250" so that the writer gets a real
                            // encoding.
                            if (Kodowanie == "Bez polskich znaków")
                            {
                                Kodowanie = "windows-1250";
                            }
                            // The file is written before the package is recorded. If writing
                            // throws, ZapiszWyslaniePaczki is never reached for this package and
                            // the exception leaves the method.
                            FileOperator.ZapiszPlikTekstowy(SciezkaPliku, TablicaPlik, Kodowanie, wstatus);
                            // Records the sending of this package under the final path. The
                            // connection is passed by reference, the same way it is passed
                            // everywhere else in this method.
                            ZapiszWyslaniePaczki(SciezkaPliku, Convert.ToInt64(drPaczki["Id"]), ref cnn);
                        }
                        else
                        {
                            // The WAL part of "FU" repeats the PLN steps but keeps the database
                            // encoding. For example, a setting of "Windows 1250" is written as
                            // "windows-1250".
                            FormatUzytkownika FormUzyt = new FormatUzytkownika(KatalogZap, Waluta, Convert.ToInt64(drPaczki["Id"]));
                            string SciezkaPliku = FormUzyt.ZnajdzPlik(TypWaluty);
                            SciezkaPliku = ZmienNazwePaczki(SciezkaPliku, drPaczki["NazwaPaczki"].ToString(), Convert.ToInt64(drPaczki["Id"]), KatalogZap);
                            string[] TablicaPlik = FormUzyt.DajDanePlikuPLN(ref cnn, IDSB);
                            // Here Kodowanie still holds the mapped database value, so "Bez
                            // polskich znaków" can reach the substitution below.
                            PrzekodujZnaki(TablicaPlik, Kodowanie);
                            if (Kodowanie == "Bez polskich znaków")
                            {
                                Kodowanie = "windows-1250";
                            }
                            FileOperator.ZapiszPlikTekstowy(SciezkaPliku, TablicaPlik, Kodowanie, wstatus);
                            ZapiszWyslaniePaczki(SciezkaPliku, Convert.ToInt64(drPaczki["Id"]), ref cnn);
                        }
                    }
                    // For "CD", PLN packages use DajDanePlikuPLN. Foreign-currency packages depend
                    // on the SEPA argument passed to this method.
                    if (Skrot == "CD")
                    {
                        if (TypWaluty == "PLN")
                        {
                            CityDirect FormUzyt = new CityDirect(KatalogZap, Waluta, Convert.ToInt64(drPaczki["Id"]));
                            string SciezkaPliku = FormUzyt.ZnajdzPlik(TypWaluty);
                            SciezkaPliku = ZmienNazwePaczki(SciezkaPliku, drPaczki["NazwaPaczki"].ToString(), Convert.ToInt64(drPaczki["Id"]), KatalogZap);
                            string[] TablicaPlik = FormUzyt.DajDanePlikuPLN(ref cnn);
                            PrzekodujZnaki(TablicaPlik, Kodowanie);
                            if (Kodowanie == "Bez polskich znaków")
                            {
                                Kodowanie = "windows-1250";
                            }
                            FileOperator.ZapiszPlikTekstowy(SciezkaPliku, TablicaPlik, Kodowanie, wstatus);
                            ZapiszWyslaniePaczki(SciezkaPliku, Convert.ToInt64(drPaczki["Id"]), ref cnn);
                        }
                        else
                        {
                            CityDirect FormUzyt = new CityDirect(KatalogZap, Waluta, Convert.ToInt64(drPaczki["Id"]));
                            string SciezkaPliku = FormUzyt.ZnajdzPlik(TypWaluty);
                            SciezkaPliku = ZmienNazwePaczki(SciezkaPliku, drPaczki["NazwaPaczki"].ToString(), Convert.ToInt64(drPaczki["Id"]), KatalogZap);
                            // TablicaPlik is assigned in both arms of the condition that follows,
                            // so it is definitely set before PrzekodujZnaki reads it.
                            string[] TablicaPlik;                            
                            // When SEPA is false, the ordinary foreign-currency layout from
                            // DajDanePlikuWAL is used. When SEPA is true, DajDanePlikuSEPA builds
                            // the lines instead, and everything else in this branch stays the
                            // same.
                            if (!SEPA)
                                TablicaPlik = FormUzyt.DajDanePlikuWAL(ref cnn);
                                else
                                TablicaPlik = FormUzyt.DajDanePlikuSEPA(ref cnn);
                            

                            PrzekodujZnaki(TablicaPlik, Kodowanie);
                            if (Kodowanie == "Bez polskich znaków")
                            {
                                Kodowanie = "windows-1250";
                            }
                            FileOperator.ZapiszPlikTekstowy(SciezkaPliku, TablicaPlik, Kodowanie, wstatus);
                            ZapiszWyslaniePaczki(SciezkaPliku, Convert.ToInt64(drPaczki["Id"]), ref cnn);
                        }
                    }
                    // "DBI" follows the common pattern. Lines come from DajDanePlikuPLN or
                    // DajDanePlikuWAL depending on TypWaluty, and they are then recoded, written
                    // and recorded in that order.
                    if (Skrot == "DBI")
                    {
                        if (TypWaluty == "PLN")
                        {
                            DBDirect FormUzyt = new DBDirect(KatalogZap, Waluta, Convert.ToInt64(drPaczki["Id"]));
                            string SciezkaPliku = FormUzyt.ZnajdzPlik(TypWaluty);
                            SciezkaPliku = ZmienNazwePaczki(SciezkaPliku, drPaczki["NazwaPaczki"].ToString(), Convert.ToInt64(drPaczki["Id"]), KatalogZap);
                            string[] TablicaPlik = FormUzyt.DajDanePlikuPLN(ref cnn);
                            PrzekodujZnaki(TablicaPlik, Kodowanie);
                            if (Kodowanie == "Bez polskich znaków")
                            {
                                Kodowanie = "windows-1250";
                            }
                            FileOperator.ZapiszPlikTekstowy(SciezkaPliku, TablicaPlik, Kodowanie, wstatus);
                            ZapiszWyslaniePaczki(SciezkaPliku, Convert.ToInt64(drPaczki["Id"]), ref cnn);
                        }
                        else
                        {
                            DBDirect FormUzyt = new DBDirect(KatalogZap, Waluta, Convert.ToInt64(drPaczki["Id"]));
                            string SciezkaPliku = FormUzyt.ZnajdzPlik(TypWaluty);
                            SciezkaPliku = ZmienNazwePaczki(SciezkaPliku, drPaczki["NazwaPaczki"].ToString(), Convert.ToInt64(drPaczki["Id"]), KatalogZap);
                            string[] TablicaPlik = FormUzyt.DajDanePlikuWAL(ref cnn);
                            PrzekodujZnaki(TablicaPlik, Kodowanie);
                            if (Kodowanie == "Bez polskich znaków")
                            {
                                Kodowanie = "windows-1250";
                            }
                            FileOperator.ZapiszPlikTekstowy(SciezkaPliku, TablicaPlik, Kodowanie, wstatus);
                            ZapiszWyslaniePaczki(SciezkaPliku, Convert.ToInt64(drPaczki["Id"]), ref cnn);
                        }
                    }
                    // "DBP" uses its own format class but the same sequence of steps: find the
                    // file, rename it, build the lines, recode them, write the file, record the
                    // sending.
                    if (Skrot == "DBP")
                    {
                        if (TypWaluty == "PLN")
                        {
                            DeutscheBankPolska FormUzyt = new DeutscheBankPolska(KatalogZap, Waluta, Convert.ToInt64(drPaczki["Id"]));
                            string SciezkaPliku = FormUzyt.ZnajdzPlik(TypWaluty);
                            SciezkaPliku = ZmienNazwePaczki(SciezkaPliku, drPaczki["NazwaPaczki"].ToString(), Convert.ToInt64(drPaczki["Id"]), KatalogZap);
                            string[] TablicaPlik = FormUzyt.DajDanePlikuPLN(ref cnn);
                            PrzekodujZnaki(TablicaPlik, Kodowanie);
                            if (Kodowanie == "Bez polskich znaków")
                            {
                                Kodowanie = "windows-1250";
                            }
                            FileOperator.ZapiszPlikTekstowy(SciezkaPliku, TablicaPlik, Kodowanie, wstatus);
                            ZapiszWyslaniePaczki(SciezkaPliku, Convert.ToInt64(drPaczki["Id"]), ref cnn);
                        }
                        else
                        {
                            DeutscheBankPolska FormUzyt = new DeutscheBankPolska(KatalogZap, Waluta, Convert.ToInt64(drPaczki["Id"]));
                            string SciezkaPliku = FormUzyt.ZnajdzPlik(TypWaluty);
                            SciezkaPliku = ZmienNazwePaczki(SciezkaPliku, drPaczki["NazwaPaczki"].ToString(), Convert.ToInt64(drPaczki["Id"]), KatalogZap);
                            string[] TablicaPlik = FormUzyt.DajDanePlikuWAL(ref cnn);
                            PrzekodujZnaki(TablicaPlik, Kodowanie);
                            if (Kodowanie == "Bez polskich znaków")
                            {
                                Kodowanie = "windows-1250";
                            }
                            FileOperator.ZapiszPlikTekstowy(SciezkaPliku, TablicaPlik, Kodowanie, wstatus);
                            ZapiszWyslaniePaczki(SciezkaPliku, Convert.ToInt64(drPaczki["Id"]), ref cnn);
                        }
                    }
                    // "HN" matches the common pattern. The SEPA argument has no effect on this
                    // branch.
                    if (Skrot == "HN")
                    {
                        if (TypWaluty == "PLN")
                        {
                            HomeNet FormUzyt = new HomeNet(KatalogZap, Waluta, Convert.ToInt64(drPaczki["Id"]));
                            string SciezkaPliku = FormUzyt.ZnajdzPlik(TypWaluty);
                            SciezkaPliku = ZmienNazwePaczki(SciezkaPliku, drPaczki["NazwaPaczki"].ToString(), Convert.ToInt64(drPaczki["Id"]), KatalogZap);
                            string[] TablicaPlik = FormUzyt.DajDanePlikuPLN(ref cnn);
                            PrzekodujZnaki(TablicaPlik, Kodowanie);
                            if (Kodowanie == "Bez polskich znaków")
                            {
                                Kodowanie = "windows-1250";
                            }
                            FileOperator.ZapiszPlikTekstowy(SciezkaPliku, TablicaPlik, Kodowanie, wstatus);
                            ZapiszWyslaniePaczki(SciezkaPliku, Convert.ToInt64(drPaczki["Id"]), ref cnn);
                        }
                        else
                        {
                            HomeNet FormUzyt = new HomeNet(KatalogZap, Waluta, Convert.ToInt64(drPaczki["Id"]));
                            string SciezkaPliku = FormUzyt.ZnajdzPlik(TypWaluty);
                            SciezkaPliku = ZmienNazwePaczki(SciezkaPliku, drPaczki["NazwaPaczki"].ToString(), Convert.ToInt64(drPaczki["Id"]), KatalogZap);
                            string[] TablicaPlik = FormUzyt.DajDanePlikuWAL(ref cnn);
                            PrzekodujZnaki(TablicaPlik, Kodowanie);
                            if (Kodowanie == "Bez polskich znaków")
                            {
                                Kodowanie = "windows-1250";
                            }
                            FileOperator.ZapiszPlikTekstowy(SciezkaPliku, TablicaPlik, Kodowanie, wstatus);
                            ZapiszWyslaniePaczki(SciezkaPliku, Convert.ToInt64(drPaczki["Id"]), ref cnn);
                        }
                    }
                    // "VL" and "VL14" are separate codes with separate format classes. Because the
                    // comparison is exact, "VL" never matches a "VL14" row.
                    if (Skrot == "VL")
                    {
                        if (TypWaluty == "PLN")
                        {
                            Videotel FormUzyt = new Videotel(KatalogZap, Waluta, Convert.ToInt64(drPaczki["Id"]));
                            string SciezkaPliku = FormUzyt.ZnajdzPlik(TypWaluty);
                            SciezkaPliku = ZmienNazwePaczki(SciezkaPliku, drPaczki["NazwaPaczki"].ToString(), Convert.ToInt64(drPaczki["Id"]), KatalogZap);
                            string[] TablicaPlik = FormUzyt.DajDanePlikuPLN(ref cnn);
                            PrzekodujZnaki(TablicaPlik, Kodowanie);
                            if (Kodowanie == "Bez polskich znaków")
                            {
                                Kodowanie = "windows-1250";
                            }
                            FileOperator.ZapiszPlikTekstowy(SciezkaPliku, TablicaPlik, Kodowanie, wstatus);
                            ZapiszWyslaniePaczki(SciezkaPliku, Convert.ToInt64(drPaczki["Id"]), ref cnn);
                        }
                        else
                        {
                            Videotel FormUzyt = new Videotel(KatalogZap, Waluta, Convert.ToInt64(drPaczki["Id"]));
                            string SciezkaPliku = FormUzyt.ZnajdzPlik(TypWaluty);
                            SciezkaPliku = ZmienNazwePaczki(SciezkaPliku, drPaczki["NazwaPaczki"].ToString(), Convert.ToInt64(drPaczki["Id"]), KatalogZap);
                            string[] TablicaPlik = FormUzyt.DajDanePlikuWAL(ref cnn);
                            PrzekodujZnaki(TablicaPlik, Kodowanie);
                            if (Kodowanie == "Bez polskich znaków")
                            {
                                Kodowanie = "windows-1250";
                            }
                            FileOperator.ZapiszPlikTekstowy(SciezkaPliku, TablicaPlik, Kodowanie, wstatus);
                            ZapiszWyslaniePaczki(SciezkaPliku, Convert.ToInt64(drPaczki["Id"]), ref cnn);
                        }
                    }
                    // "VL14" follows the common PLN or WAL pattern with the database encoding.
                    if (Skrot == "VL14")
                    {
                        if (TypWaluty == "PLN")
                        {
                            Videotel14 FormUzyt = new Videotel14(KatalogZap, Waluta, Convert.ToInt64(drPaczki["Id"]));
                            string SciezkaPliku = FormUzyt.ZnajdzPlik(TypWaluty);
                            SciezkaPliku = ZmienNazwePaczki(SciezkaPliku, drPaczki["NazwaPaczki"].ToString(), Convert.ToInt64(drPaczki["Id"]), KatalogZap);
                            string[] TablicaPlik = FormUzyt.DajDanePlikuPLN(ref cnn);
                            PrzekodujZnaki(TablicaPlik, Kodowanie);
                            if (Kodowanie == "Bez polskich znaków")
                            {
                                Kodowanie = "windows-1250";
                            }
                            FileOperator.ZapiszPlikTekstowy(SciezkaPliku, TablicaPlik, Kodowanie, wstatus);
                            ZapiszWyslaniePaczki(SciezkaPliku, Convert.ToInt64(drPaczki["Id"]), ref cnn);
                        }
                        else
                        {
                            Videotel14 FormUzyt = new Videotel14(KatalogZap, Waluta, Convert.ToInt64(drPaczki["Id"]));
                            string SciezkaPliku = FormUzyt.ZnajdzPlik(TypWaluty);
                            SciezkaPliku = ZmienNazwePaczki(SciezkaPliku, drPaczki["NazwaPaczki"].ToString(), Convert.ToInt64(drPaczki["Id"]), KatalogZap);
                            string[] TablicaPlik = FormUzyt.DajDanePlikuWAL(ref cnn);
                            PrzekodujZnaki(TablicaPlik, Kodowanie);
                            if (Kodowanie == "Bez polskich znaków")
                            {
                                Kodowanie = "windows-1250";
                            }
                            FileOperator.ZapiszPlikTekstowy(SciezkaPliku, TablicaPlik, Kodowanie, wstatus);
                            ZapiszWyslaniePaczki(SciezkaPliku, Convert.ToInt64(drPaczki["Id"]), ref cnn);
                        }
                    }
                    // "BŚ" contains a non-ASCII letter, so the stored code must match it exactly,
                    // character for character.
                    if (Skrot == "BŚ")
                    {
                        if (TypWaluty == "PLN")
                        {
                            BOS FormUzyt = new BOS(KatalogZap, Waluta, Convert.ToInt64(drPaczki["Id"]));
                            // Unlike most branches, ZnajdzPlik here is given the currency code in
                            // Waluta rather than "PLN" or "WAL". Any file-name logic inside
                            // ZnajdzPlik therefore sees the actual currency.
                            string SciezkaPliku = FormUzyt.ZnajdzPlik(Waluta);
                            SciezkaPliku = ZmienNazwePaczki(SciezkaPliku, drPaczki["NazwaPaczki"].ToString(), Convert.ToInt64(drPaczki["Id"]), KatalogZap);
                            string[] TablicaPlik = FormUzyt.DajDanePlikuPLN(ref cnn);
                            PrzekodujZnaki(TablicaPlik, Kodowanie);
                            if (Kodowanie == "Bez polskich znaków")
                            {
                                Kodowanie = "windows-1250";
                            }
                            FileOperator.ZapiszPlikTekstowy(SciezkaPliku, TablicaPlik, Kodowanie, wstatus);
                            ZapiszWyslaniePaczki(SciezkaPliku, Convert.ToInt64(drPaczki["Id"]), ref cnn);
                        }
                        else
                        {
                            BOS FormUzyt = new BOS(KatalogZap, Waluta, Convert.ToInt64(drPaczki["Id"]));
                            string SciezkaPliku = FormUzyt.ZnajdzPlik(Waluta);
                            SciezkaPliku = ZmienNazwePaczki(SciezkaPliku, drPaczki["NazwaPaczki"].ToString(), Convert.ToInt64(drPaczki["Id"]), KatalogZap);
                            string[] TablicaPlik = FormUzyt.DajDanePlikuWAL(ref cnn);
                            PrzekodujZnaki(TablicaPlik, Kodowanie);
                            if (Kodowanie == "Bez polskich znaków")
                            {
                                Kodowanie = "windows-1250";
                            }
                            FileOperator.ZapiszPlikTekstowy(SciezkaPliku, TablicaPlik, Kodowanie, wstatus);
                            ZapiszWyslaniePaczki(SciezkaPliku, Convert.ToInt64(drPaczki["Id"]), ref cnn);
                        }
                    }
                    // "MC" uses the database encoding. The separate "MC852" code further down
                    // always writes with ISO-8859-1 instead.
                    if (Skrot == "MC")
                    {
                        if (TypWaluty == "PLN")
                        {
                            Multicash FormUzyt = new Multicash(KatalogZap, Waluta, Convert.ToInt64(drPaczki["Id"]));
                            string SciezkaPliku = FormUzyt.ZnajdzPlik(TypWaluty);
                            SciezkaPliku = ZmienNazwePaczki(SciezkaPliku, drPaczki["NazwaPaczki"].ToString(), Convert.ToInt64(drPaczki["Id"]), KatalogZap);
                            string[] TablicaPlik = FormUzyt.DajDanePlikuPLN(ref cnn);
                            PrzekodujZnaki(TablicaPlik, Kodowanie);
                            if (Kodowanie == "Bez polskich znaków")
                            {
                                Kodowanie = "windows-1250";
                            }
                            FileOperator.ZapiszPlikTekstowy(SciezkaPliku, TablicaPlik, Kodowanie, wstatus);
                            ZapiszWyslaniePaczki(SciezkaPliku, Convert.ToInt64(drPaczki["Id"]), ref cnn);
                        }
                        else
                        {
                            Multicash FormUzyt = new Multicash(KatalogZap, Waluta, Convert.ToInt64(drPaczki["Id"]));
                            string SciezkaPliku = FormUzyt.ZnajdzPlik(TypWaluty);
                            SciezkaPliku = ZmienNazwePaczki(SciezkaPliku, drPaczki["NazwaPaczki"].ToString(), Convert.ToInt64(drPaczki["Id"]), KatalogZap);
                            string[] TablicaPlik = FormUzyt.DajDanePlikuWAL(ref cnn);
                            PrzekodujZnaki(TablicaPlik, Kodowanie);
                            if (Kodowanie == "Bez polskich znaków")
                            {
                                Kodowanie = "windows-1250";
                            }
                            FileOperator.ZapiszPlikTekstowy(SciezkaPliku, TablicaPlik, Kodowanie, wstatus);
                            ZapiszWyslaniePaczki(SciezkaPliku, Convert.ToInt64(drPaczki["Id"]), ref cnn);
                        }
                    }
                    // "INGBO" follows the common PLN or WAL pattern.
                    if (Skrot == "INGBO")
                    {
                        if (TypWaluty == "PLN")
                        {
                            INGBO FormUzyt = new INGBO(KatalogZap, Waluta, Convert.ToInt64(drPaczki["Id"]));
                            string SciezkaPliku = FormUzyt.ZnajdzPlik(TypWaluty);
                            SciezkaPliku = ZmienNazwePaczki(SciezkaPliku, drPaczki["NazwaPaczki"].ToString(), Convert.ToInt64(drPaczki["Id"]), KatalogZap);
                            string[] TablicaPlik = FormUzyt.DajDanePlikuPLN(ref cnn);
                            PrzekodujZnaki(TablicaPlik, Kodowanie);
                            if (Kodowanie == "Bez polskich znaków")
                            {
                                Kodowanie = "windows-1250";
                            }
                            FileOperator.ZapiszPlikTekstowy(SciezkaPliku, TablicaPlik, Kodowanie, wstatus);
                            ZapiszWyslaniePaczki(SciezkaPliku, Convert.ToInt64(drPaczki["Id"]), ref cnn);
                        }
                        else
                        {
                            INGBO FormUzyt = new INGBO(KatalogZap, Waluta, Convert.ToInt64(drPaczki["Id"]));
                            string SciezkaPliku = FormUzyt.ZnajdzPlik(TypWaluty);
                            SciezkaPliku = ZmienNazwePaczki(SciezkaPliku, drPaczki["NazwaPaczki"].ToString(), Convert.ToInt64(drPaczki["Id"]), KatalogZap);
                            string[] TablicaPlik = FormUzyt.DajDanePlikuWAL(ref cnn);
                            PrzekodujZnaki(TablicaPlik, Kodowanie);
                            if (Kodowanie == "Bez polskich znaków")
                            {
                                Kodowanie = "windows-1250";
                            }
                            FileOperator.ZapiszPlikTekstowy(SciezkaPliku, TablicaPlik, Kodowanie, wstatus);
                            ZapiszWyslaniePaczki(SciezkaPliku, Convert.ToInt64(drPaczki["Id"]), ref cnn);
                        }
                    }
                    // "KBOL" has no PLN or WAL split. Every package, whatever its currency type,
                    // is built with DajDanePliku. ZnajdzPlik still receives TypWaluty.
                    if (Skrot == "KBOL")
                    {
                        KBOnLine FormUzyt = new KBOnLine(KatalogZap, Waluta, Convert.ToInt64(drPaczki["Id"]));
                        string SciezkaPliku = FormUzyt.ZnajdzPlik(TypWaluty);
                        SciezkaPliku = ZmienNazwePaczki(SciezkaPliku, drPaczki["NazwaPaczki"].ToString(), Convert.ToInt64(drPaczki["Id"]), KatalogZap);
                        // This is the only branch that builds its lines with the method that has
                        // neither PLN nor WAL in its name.
                        string[] TablicaPlik = FormUzyt.DajDanePliku(ref cnn);
                        PrzekodujZnaki(TablicaPlik, Kodowanie);
                        if (Kodowanie == "Bez polskich znaków")
                        {
                            Kodowanie = "windows-1250";
                        }
                        FileOperator.ZapiszPlikTekstowy(SciezkaPliku, TablicaPlik, Kodowanie, wstatus);
                        ZapiszWyslaniePaczki(SciezkaPliku, Convert.ToInt64(drPaczki["Id"]), ref cnn);
                    }
                    // "SC" follows the common PLN or WAL pattern.
                    if (Skrot == "SC")
                    {
                        if (TypWaluty == "PLN")
                        {
                            SoloCorporate FormUzyt = new SoloCorporate(KatalogZap, Waluta, Convert.ToInt64(drPaczki["Id"]));
                            string SciezkaPliku = FormUzyt.ZnajdzPlik(TypWaluty);
                            SciezkaPliku = ZmienNazwePaczki(SciezkaPliku, drPaczki["NazwaPaczki"].ToString(), Convert.ToInt64(drPaczki["Id"]), KatalogZap);
                            string[] TablicaPlik = FormUzyt.DajDanePlikuPLN(ref cnn);
                            PrzekodujZnaki(TablicaPlik, Kodowanie);
                            if (Kodowanie == "Bez polskich znaków")
                            {
                                Kodowanie = "windows-1250";
                            }
                            FileOperator.ZapiszPlikTekstowy(SciezkaPliku, TablicaPlik, Kodowanie, wstatus);
                            ZapiszWyslaniePaczki(SciezkaPliku, Convert.ToInt64(drPaczki["Id"]), ref cnn);
                        }
                        else
                        {
                            SoloCorporate FormUzyt = new SoloCorporate(KatalogZap, Waluta, Convert.ToInt64(drPaczki["Id"]));
                            string SciezkaPliku = FormUzyt.ZnajdzPlik(TypWaluty);
                            SciezkaPliku = ZmienNazwePaczki(SciezkaPliku, drPaczki["NazwaPaczki"].ToString(), Convert.ToInt64(drPaczki["Id"]), KatalogZap);
                            string[] TablicaPlik = FormUzyt.DajDanePlikuWAL(ref cnn);
                            PrzekodujZnaki(TablicaPlik, Kodowanie);
                            if (Kodowanie == "Bez polskich znaków")
                            {
                                Kodowanie = "windows-1250";
                            }
                            FileOperator.ZapiszPlikTekstowy(SciezkaPliku, TablicaPlik, Kodowanie, wstatus);
                            ZapiszWyslaniePaczki(SciezkaPliku, Convert.ToInt64(drPaczki["Id"]), ref cnn);
                        }
                    }
                    // "MS" follows the common PLN or WAL pattern.
                    if (Skrot == "MS")
                    {
                        if (TypWaluty == "PLN")
                        {
                            Mitsubishi FormUzyt = new Mitsubishi(KatalogZap, Waluta, Convert.ToInt64(drPaczki["Id"]));
                            string SciezkaPliku = FormUzyt.ZnajdzPlik(TypWaluty);
                            SciezkaPliku = ZmienNazwePaczki(SciezkaPliku, drPaczki["NazwaPaczki"].ToString(), Convert.ToInt64(drPaczki["Id"]), KatalogZap);
                            string[] TablicaPlik = FormUzyt.DajDanePlikuPLN(ref cnn);
                            PrzekodujZnaki(TablicaPlik, Kodowanie);
                            if (Kodowanie == "Bez polskich znaków")
                            {
                                Kodowanie = "windows-1250";
                            }
                            FileOperator.ZapiszPlikTekstowy(SciezkaPliku, TablicaPlik, Kodowanie, wstatus);
                            ZapiszWyslaniePaczki(SciezkaPliku, Convert.ToInt64(drPaczki["Id"]), ref cnn);
                        }
                        else
                        {
                            Mitsubishi FormUzyt = new Mitsubishi(KatalogZap, Waluta, Convert.ToInt64(drPaczki["Id"]));
                            string SciezkaPliku = FormUzyt.ZnajdzPlik(TypWaluty);
                            SciezkaPliku = ZmienNazwePaczki(SciezkaPliku, drPaczki["NazwaPaczki"].ToString(), Convert.ToInt64(drPaczki["Id"]), KatalogZap);
                            string[] TablicaPlik = FormUzyt.DajDanePlikuWAL(ref cnn);
                            PrzekodujZnaki(TablicaPlik, Kodowanie);
                            if (Kodowanie == "Bez polskich znaków")
                            {
                                Kodowanie = "windows-1250";
                            }
                            FileOperator.ZapiszPlikTekstowy(SciezkaPliku, TablicaPlik, Kodowanie, wstatus);
                            ZapiszWyslaniePaczki(SciezkaPliku, Convert.ToInt64(drPaczki["Id"]), ref cnn);
                        }
                    }
                    // "MC852" skips both PrzekodujZnaki and the database encoding. The lines are
                    // written exactly as built, in ISO-8859-1, whatever KodowaniePrzelewow holds.
                    if (Skrot == "MC852")
                    {
                        if (TypWaluty == "PLN")
                        {
                            Multicash852 FormUzyt = new Multicash852(KatalogZap, Waluta, Convert.ToInt64(drPaczki["Id"]));
                            string SciezkaPliku = FormUzyt.ZnajdzPlik(TypWaluty);
                            SciezkaPliku = ZmienNazwePaczki(SciezkaPliku, drPaczki["NazwaPaczki"].ToString(), Convert.ToInt64(drPaczki["Id"]), KatalogZap);
                            string[] TablicaPlik = FormUzyt.DajDanePlikuPLN(ref cnn);
                            // The encoding name is fixed here, so the Kodowanie mapping done above
                            // has no effect on this file.
                            FileOperator.ZapiszPlikTekstowy(SciezkaPliku, TablicaPlik, "ISO-8859-1", wstatus);
                            ZapiszWyslaniePaczki(SciezkaPliku, Convert.ToInt64(drPaczki["Id"]), ref cnn);
                        }
                        else
                        {
                            Multicash852 FormUzyt = new Multicash852(KatalogZap, Waluta, Convert.ToInt64(drPaczki["Id"]));
                            string SciezkaPliku = FormUzyt.ZnajdzPlik(TypWaluty);
                            SciezkaPliku = ZmienNazwePaczki(SciezkaPliku, drPaczki["NazwaPaczki"].ToString(), Convert.ToInt64(drPaczki["Id"]), KatalogZap);
                            string[] TablicaPlik = FormUzyt.DajDanePlikuWAL(ref cnn);
                            FileOperator.ZapiszPlikTekstowy(SciezkaPliku, TablicaPlik, "ISO-8859-1", wstatus);
                            ZapiszWyslaniePaczki(SciezkaPliku, Convert.ToInt64(drPaczki["Id"]), ref cnn);
                        }
                    }
                    // "DN" follows the common PLN or WAL pattern.
                    if (Skrot == "DN")
                    {
                        if (TypWaluty == "PLN")
                        {
                            DBNord FormUzyt = new DBNord(KatalogZap, Waluta, Convert.ToInt64(drPaczki["Id"]));
                            string SciezkaPliku = FormUzyt.ZnajdzPlik(TypWaluty);
                            SciezkaPliku = ZmienNazwePaczki(SciezkaPliku, drPaczki["NazwaPaczki"].ToString(), Convert.ToInt64(drPaczki["Id"]), KatalogZap);
                            string[] TablicaPlik = FormUzyt.DajDanePlikuPLN(ref cnn);
                            PrzekodujZnaki(TablicaPlik, Kodowanie);
                            if (Kodowanie == "Bez polskich znaków")
                            {
                                Kodowanie = "windows-1250";
                            }
                            FileOperator.ZapiszPlikTekstowy(SciezkaPliku, TablicaPlik, Kodowanie, wstatus);
                            ZapiszWyslaniePaczki(SciezkaPliku, Convert.ToInt64(drPaczki["Id"]), ref cnn);
                        }
                        else
                        {
                            DBNord FormUzyt = new DBNord(KatalogZap, Waluta, Convert.ToInt64(drPaczki["Id"]));
                            string SciezkaPliku = FormUzyt.ZnajdzPlik(TypWaluty);
                            SciezkaPliku = ZmienNazwePaczki(SciezkaPliku, drPaczki["NazwaPaczki"].ToString(), Convert.ToInt64(drPaczki["Id"]), KatalogZap);
                            string[] TablicaPlik = FormUzyt.DajDanePlikuWAL(ref cnn);
                            PrzekodujZnaki(TablicaPlik, Kodowanie);
                            if (Kodowanie == "Bez polskich znaków")
                            {
                                Kodowanie = "windows-1250";
                            }
                            FileOperator.ZapiszPlikTekstowy(SciezkaPliku, TablicaPlik, Kodowanie, wstatus);
                            ZapiszWyslaniePaczki(SciezkaPliku, Convert.ToInt64(drPaczki["Id"]), ref cnn);
                        }
                    }
                    // "IB" and "IBR" are separate codes with separate format classes. Each one
                    // matches only its own exact string.
                    if (Skrot == "IB")
                    {
                        if (TypWaluty == "PLN")
                        {
                            IBresok FormUzyt = new IBresok(KatalogZap, Waluta, Convert.ToInt64(drPaczki["Id"]));
                            string SciezkaPliku = FormUzyt.ZnajdzPlik(TypWaluty);
                            SciezkaPliku = ZmienNazwePaczki(SciezkaPliku, drPaczki["NazwaPaczki"].ToString(), Convert.ToInt64(drPaczki["Id"]), KatalogZap);
                            string[] TablicaPlik = FormUzyt.DajDanePlikuPLN(ref cnn);
                            PrzekodujZnaki(TablicaPlik, Kodowanie);
                            if (Kodowanie == "Bez polskich znaków")
                            {
                                Kodowanie = "windows-1250";
                            }
                            FileOperator.ZapiszPlikTekstowy(SciezkaPliku, TablicaPlik, Kodowanie, wstatus);
                            ZapiszWyslaniePaczki(SciezkaPliku, Convert.ToInt64(drPaczki["Id"]), ref cnn);
                        }
                        else
                        {
                            IBresok FormUzyt = new IBresok(KatalogZap, Waluta, Convert.ToInt64(drPaczki["Id"]));
                            string SciezkaPliku = FormUzyt.ZnajdzPlik(TypWaluty);
                            SciezkaPliku = ZmienNazwePaczki(SciezkaPliku, drPaczki["NazwaPaczki"].ToString(), Convert.ToInt64(drPaczki["Id"]), KatalogZap);
                            string[] TablicaPlik = FormUzyt.DajDanePlikuWAL(ref cnn);
                            PrzekodujZnaki(TablicaPlik, Kodowanie);
                            if (Kodowanie == "Bez polskich znaków")
                            {
                                Kodowanie = "windows-1250";
                            }
                            FileOperator.ZapiszPlikTekstowy(SciezkaPliku, TablicaPlik, Kodowanie, wstatus);
                            ZapiszWyslaniePaczki(SciezkaPliku, Convert.ToInt64(drPaczki["Id"]), ref cnn);
                        }
                    }
                    // The code compared here is a full word rather than a short code, and it must
                    // match the stored Skrot exactly.
                    if (Skrot == "Santander")
                    {
                        if (TypWaluty == "PLN")
                        {
                            Santander FormUzyt = new Santander(KatalogZap, Waluta, Convert.ToInt64(drPaczki["Id"]));
                            string SciezkaPliku = FormUzyt.ZnajdzPlik(TypWaluty);
                            SciezkaPliku = ZmienNazwePaczki(SciezkaPliku, drPaczki["NazwaPaczki"].ToString(), Convert.ToInt64(drPaczki["Id"]), KatalogZap);
                            string[] TablicaPlik = FormUzyt.DajDanePlikuPLN(ref cnn);
                            PrzekodujZnaki(TablicaPlik, Kodowanie);
                            if (Kodowanie == "Bez polskich znaków")
                            {
                                Kodowanie = "windows-1250";
                            }
                            FileOperator.ZapiszPlikTekstowy(SciezkaPliku, TablicaPlik, Kodowanie, wstatus);
                            ZapiszWyslaniePaczki(SciezkaPliku, Convert.ToInt64(drPaczki["Id"]), ref cnn);
                        }
                        else
                        {
                            Santander FormUzyt = new Santander(KatalogZap, Waluta, Convert.ToInt64(drPaczki["Id"]));
                            string SciezkaPliku = FormUzyt.ZnajdzPlik(TypWaluty);
                            SciezkaPliku = ZmienNazwePaczki(SciezkaPliku, drPaczki["NazwaPaczki"].ToString(), Convert.ToInt64(drPaczki["Id"]), KatalogZap);
                            string[] TablicaPlik = FormUzyt.DajDanePlikuWAL(ref cnn);
                            PrzekodujZnaki(TablicaPlik, Kodowanie);
                            if (Kodowanie == "Bez polskich znaków")
                            {
                                Kodowanie = "windows-1250";
                            }
                            FileOperator.ZapiszPlikTekstowy(SciezkaPliku, TablicaPlik, Kodowanie, wstatus);
                            ZapiszWyslaniePaczki(SciezkaPliku, Convert.ToInt64(drPaczki["Id"]), ref cnn);
                        }
                    }
                    // "IBR" follows the common PLN or WAL pattern.
                    if (Skrot == "IBR")
                    {
                        if (TypWaluty == "PLN")
                        {
                            IBre FormUzyt = new IBre(KatalogZap, Waluta, Convert.ToInt64(drPaczki["Id"]));
                            string SciezkaPliku = FormUzyt.ZnajdzPlik(TypWaluty);
                            SciezkaPliku = ZmienNazwePaczki(SciezkaPliku, drPaczki["NazwaPaczki"].ToString(), Convert.ToInt64(drPaczki["Id"]), KatalogZap);
                            string[] TablicaPlik = FormUzyt.DajDanePlikuPLN(ref cnn);
                            PrzekodujZnaki(TablicaPlik, Kodowanie);
                            if (Kodowanie == "Bez polskich znaków")
                            {
                                Kodowanie = "windows-1250";
                            }
                            FileOperator.ZapiszPlikTekstowy(SciezkaPliku, TablicaPlik, Kodowanie, wstatus);
                            ZapiszWyslaniePaczki(SciezkaPliku, Convert.ToInt64(drPaczki["Id"]), ref cnn);
                        }
                        else
                        {
                            IBre FormUzyt = new IBre(KatalogZap, Waluta, Convert.ToInt64(drPaczki["Id"]));
                            string SciezkaPliku = FormUzyt.ZnajdzPlik(TypWaluty);
                            SciezkaPliku = ZmienNazwePaczki(SciezkaPliku, drPaczki["NazwaPaczki"].ToString(), Convert.ToInt64(drPaczki["Id"]), KatalogZap);
                            string[] TablicaPlik = FormUzyt.DajDanePlikuWAL(ref cnn);
                            PrzekodujZnaki(TablicaPlik, Kodowanie);
                            if (Kodowanie == "Bez polskich znaków")
                            {
                                Kodowanie = "windows-1250";
                            }
                            FileOperator.ZapiszPlikTekstowy(SciezkaPliku, TablicaPlik, Kodowanie, wstatus);
                            ZapiszWyslaniePaczki(SciezkaPliku, Convert.ToInt64(drPaczki["Id"]), ref cnn);
                        }
                    }
                    // For "DsB", both the PLN and the WAL parts build their lines with
                    // DajDanePlikuPLN. The format object still knows the currency from its
                    // constructor.
                    if (Skrot == "DsB")
                    {
                        if (TypWaluty == "PLN")
                        {
                            DanskeBank FormUzyt = new DanskeBank(KatalogZap, Waluta, Convert.ToInt64(drPaczki["Id"]));
                            string SciezkaPliku = FormUzyt.ZnajdzPlik(TypWaluty);
                            SciezkaPliku = ZmienNazwePaczki(SciezkaPliku, drPaczki["NazwaPaczki"].ToString(), Convert.ToInt64(drPaczki["Id"]), KatalogZap);
                            string[] TablicaPlik = FormUzyt.DajDanePlikuPLN(ref cnn);
                            PrzekodujZnaki(TablicaPlik, Kodowanie);
                            if (Kodowanie == "Bez polskich znaków")
                            {
                                Kodowanie = "windows-1250";
                            }
                            FileOperator.ZapiszPlikTekstowy(SciezkaPliku, TablicaPlik, Kodowanie, wstatus);
                            ZapiszWyslaniePaczki(SciezkaPliku, Convert.ToInt64(drPaczki["Id"]), ref cnn);
                        }
                        else
                        {
                            DanskeBank FormUzyt = new DanskeBank(KatalogZap, Waluta, Convert.ToInt64(drPaczki["Id"]));
                            string SciezkaPliku = FormUzyt.ZnajdzPlik(TypWaluty);
                            SciezkaPliku = ZmienNazwePaczki(SciezkaPliku, drPaczki["NazwaPaczki"].ToString(), Convert.ToInt64(drPaczki["Id"]), KatalogZap);
                            string[] TablicaPlik = FormUzyt.DajDanePlikuPLN(ref cnn);
                            PrzekodujZnaki(TablicaPlik, Kodowanie);
                            if (Kodowanie == "Bez polskich znaków")
                            {
                                Kodowanie = "windows-1250";
                            }
                            FileOperator.ZapiszPlikTekstowy(SciezkaPliku, TablicaPlik, Kodowanie, wstatus);
                            ZapiszWyslaniePaczki(SciezkaPliku, Convert.ToInt64(drPaczki["Id"]), ref cnn);
                        }
                    }
                    // "RF" follows the common PLN or WAL pattern.
                    if (Skrot == "RF")
                    {
                        if (TypWaluty == "PLN")
                        {
                            RF FormUzyt = new RF(KatalogZap, Waluta, Convert.ToInt64(drPaczki["Id"]));
                            string SciezkaPliku = FormUzyt.ZnajdzPlik(TypWaluty);
                            SciezkaPliku = ZmienNazwePaczki(SciezkaPliku, drPaczki["NazwaPaczki"].ToString(), Convert.ToInt64(drPaczki["Id"]), KatalogZap);
                            string[] TablicaPlik = FormUzyt.DajDanePlikuPLN(ref cnn);
                            PrzekodujZnaki(TablicaPlik, Kodowanie);
                            if (Kodowanie == "Bez polskich znaków")
                            {
                                Kodowanie = "windows-1250";
                            }
                            FileOperator.ZapiszPlikTekstowy(SciezkaPliku, TablicaPlik, Kodowanie, wstatus);
                            ZapiszWyslaniePaczki(SciezkaPliku, Convert.ToInt64(drPaczki["Id"]), ref cnn);
                        }
                        else
                        {
                            RF FormUzyt = new RF(KatalogZap, Waluta, Convert.ToInt64(drPaczki["Id"]));
                            string SciezkaPliku = FormUzyt.ZnajdzPlik(TypWaluty);
                            SciezkaPliku = ZmienNazwePaczki(SciezkaPliku, drPaczki["NazwaPaczki"].ToString(), Convert.ToInt64(drPaczki["Id"]), KatalogZap);
                            string[] TablicaPlik = FormUzyt.DajDanePlikuWAL(ref cnn);
                            PrzekodujZnaki(TablicaPlik, Kodowanie);
                            if (Kodowanie == "Bez polskich znaków")
                            {
                                Kodowanie = "windows-1250";
                            }
                            FileOperator.ZapiszPlikTekstowy(SciezkaPliku, TablicaPlik, Kodowanie, wstatus);
                            ZapiszWyslaniePaczki(SciezkaPliku, Convert.ToInt64(drPaczki["Id"]), ref cnn);
                        }
                    }
                    // "SG" follows the common PLN or WAL pattern.
                    if (Skrot == "SG")
                    {
                        if (TypWaluty == "PLN")
                        {
                            SocieteGeneral FormUzyt = new SocieteGeneral(KatalogZap, Waluta, Convert.ToInt64(drPaczki["Id"]));
                            string SciezkaPliku = FormUzyt.ZnajdzPlik(TypWaluty);
                            SciezkaPliku = ZmienNazwePaczki(SciezkaPliku, drPaczki["NazwaPaczki"].ToString(), Convert.ToInt64(drPaczki["Id"]), KatalogZap);
                            string[] TablicaPlik = FormUzyt.DajDanePlikuPLN(ref cnn);
                            PrzekodujZnaki(TablicaPlik, Kodowanie);
                            if (Kodowanie == "Bez polskich znaków")
                            {
                                Kodowanie = "windows-1250";
                            }
                            FileOperator.ZapiszPlikTekstowy(SciezkaPliku, TablicaPlik, Kodowanie, wstatus);
                            ZapiszWyslaniePaczki(SciezkaPliku, Convert.ToInt64(drPaczki["Id"]), ref cnn);
                        }
                        else
                        {
                            SocieteGeneral FormUzyt = new SocieteGeneral(KatalogZap, Waluta, Convert.ToInt64(drPaczki["Id"]));
                            string SciezkaPliku = FormUzyt.ZnajdzPlik(TypWaluty);
                            SciezkaPliku = ZmienNazwePaczki(SciezkaPliku, drPaczki["NazwaPaczki"].ToString(), Convert.ToInt64(drPaczki["Id"]), KatalogZap);
                            string[] TablicaPlik = FormUzyt.DajDanePlikuWAL(ref cnn);
                            PrzekodujZnaki(TablicaPlik, Kodowanie);
                            if (Kodowanie == "Bez polskich znaków")
                            {
                                Kodowanie = "windows-1250";
                            }
                            FileOperator.ZapiszPlikTekstowy(SciezkaPliku, TablicaPlik, Kodowanie, wstatus);
                            ZapiszWyslaniePaczki(SciezkaPliku, Convert.ToInt64(drPaczki["Id"]), ref cnn);
                        }
                    }
                    // "CL" follows the common PLN or WAL pattern.
                    if (Skrot == "CL")
                    {
                        if (TypWaluty == "PLN")
                        {
                            Credit FormUzyt = new Credit(KatalogZap, Waluta, Convert.ToInt64(drPaczki["Id"]));
                            string SciezkaPliku = FormUzyt.ZnajdzPlik(TypWaluty);
                            SciezkaPliku = ZmienNazwePaczki(SciezkaPliku, drPaczki["NazwaPaczki"].ToString(), Convert.ToInt64(drPaczki["Id"]), KatalogZap);
                            string[] TablicaPlik = FormUzyt.DajDanePlikuPLN(ref cnn);
                            PrzekodujZnaki(TablicaPlik, Kodowanie);
                            if (Kodowanie == "Bez polskich znaków")
                            {
                                Kodowanie = "windows-1250";
                            }
                            FileOperator.ZapiszPlikTekstowy(SciezkaPliku, TablicaPlik, Kodowanie, wstatus);
                            ZapiszWyslaniePaczki(SciezkaPliku, Convert.ToInt64(drPaczki["Id"]), ref cnn);
                        }
                        else
                        {
                            Credit FormUzyt = new Credit(KatalogZap, Waluta, Convert.ToInt64(drPaczki["Id"]));
                            string SciezkaPliku = FormUzyt.ZnajdzPlik(TypWaluty);
                            SciezkaPliku = ZmienNazwePaczki(SciezkaPliku, drPaczki["NazwaPaczki"].ToString(), Convert.ToInt64(drPaczki["Id"]), KatalogZap);
                            string[] TablicaPlik = FormUzyt.DajDanePlikuWAL(ref cnn);
                            PrzekodujZnaki(TablicaPlik, Kodowanie);
                            if (Kodowanie == "Bez polskich znaków")
                            {
                                Kodowanie = "windows-1250";
                            }
                            FileOperator.ZapiszPlikTekstowy(SciezkaPliku, TablicaPlik, Kodowanie, wstatus);
                            ZapiszWyslaniePaczki(SciezkaPliku, Convert.ToInt64(drPaczki["Id"]), ref cnn);
                        }
                    }
                    // "BG" follows the common PLN or WAL pattern.
                    if (Skrot == "BG")
                    {
                        if (TypWaluty == "PLN")
                        {
                            BGZ FormUzyt = new BGZ(KatalogZap, Waluta, Convert.ToInt64(drPaczki["Id"]));
                            string SciezkaPliku = FormUzyt.ZnajdzPlik(TypWaluty);
                            SciezkaPliku = ZmienNazwePaczki(SciezkaPliku, drPaczki["NazwaPaczki"].ToString(), Convert.ToInt64(drPaczki["Id"]), KatalogZap);
                            string[] TablicaPlik = FormUzyt.DajDanePlikuPLN(ref cnn);
                            PrzekodujZnaki(TablicaPlik, Kodowanie);
                            if (Kodowanie == "Bez polskich znaków")
                            {
                                Kodowanie = "windows-1250";
                            }
                            FileOperator.ZapiszPlikTekstowy(SciezkaPliku, TablicaPlik, Kodowanie, wstatus);
                            ZapiszWyslaniePaczki(SciezkaPliku, Convert.ToInt64(drPaczki["Id"]), ref cnn);
                        }
                        else
                        {
                            BGZ FormUzyt = new BGZ(KatalogZap, Waluta, Convert.ToInt64(drPaczki["Id"]));
                            string SciezkaPliku = FormUzyt.ZnajdzPlik(TypWaluty);
                            SciezkaPliku = ZmienNazwePaczki(SciezkaPliku, drPaczki["NazwaPaczki"].ToString(), Convert.ToInt64(drPaczki["Id"]), KatalogZap);
                            string[] TablicaPlik = FormUzyt.DajDanePlikuWAL(ref cnn);
                            PrzekodujZnaki(TablicaPlik, Kodowanie);
                            if (Kodowanie == "Bez polskich znaków")
                            {
                                Kodowanie = "windows-1250";
                            }
                            FileOperator.ZapiszPlikTekstowy(SciezkaPliku, TablicaPlik, Kodowanie, wstatus);
                            ZapiszWyslaniePaczki(SciezkaPliku, Convert.ToInt64(drPaczki["Id"]), ref cnn);
                        }
                    }
                    // "MB" follows the common PLN or WAL pattern.
                    if (Skrot == "MB")
                    {
                        if (TypWaluty == "PLN")
                        {
                            MiniBank FormUzyt = new MiniBank(KatalogZap, Waluta, Convert.ToInt64(drPaczki["Id"]));
                            string SciezkaPliku = FormUzyt.ZnajdzPlik(TypWaluty);
                            SciezkaPliku = ZmienNazwePaczki(SciezkaPliku, drPaczki["NazwaPaczki"].ToString(), Convert.ToInt64(drPaczki["Id"]), KatalogZap);
                            string[] TablicaPlik = FormUzyt.DajDanePlikuPLN(ref cnn);
                            PrzekodujZnaki(TablicaPlik, Kodowanie);
                            if (Kodowanie == "Bez polskich znaków")
                            {
                                Kodowanie = "windows-1250";
                            }
                            FileOperator.ZapiszPlikTekstowy(SciezkaPliku, TablicaPlik, Kodowanie, wstatus);
                            ZapiszWyslaniePaczki(SciezkaPliku, Convert.ToInt64(drPaczki["Id"]), ref cnn);
                        }
                        else
                        {
                            MiniBank FormUzyt = new MiniBank(KatalogZap, Waluta, Convert.ToInt64(drPaczki["Id"]));
                            string SciezkaPliku = FormUzyt.ZnajdzPlik(TypWaluty);
                            SciezkaPliku = ZmienNazwePaczki(SciezkaPliku, drPaczki["NazwaPaczki"].ToString(), Convert.ToInt64(drPaczki["Id"]), KatalogZap);
                            string[] TablicaPlik = FormUzyt.DajDanePlikuWAL(ref cnn);
                            PrzekodujZnaki(TablicaPlik, Kodowanie);
                            if (Kodowanie == "Bez polskich znaków")
                            {
                                Kodowanie = "windows-1250";
                            }
                            FileOperator.ZapiszPlikTekstowy(SciezkaPliku, TablicaPlik, Kodowanie, wstatus);
                            ZapiszWyslaniePaczki(SciezkaPliku, Convert.ToInt64(drPaczki["Id"]), ref cnn);
                        }
                    }
                    // "BZ" follows the common PLN or WAL pattern.
                    if (Skrot == "BZ")
                    {
                        if (TypWaluty == "PLN")
                        {
                            BZWBK24 FormUzyt = new BZWBK24(KatalogZap, Waluta, Convert.ToInt64(drPaczki["Id"]));
                            string SciezkaPliku = FormUzyt.ZnajdzPlik(TypWaluty);
                            SciezkaPliku = ZmienNazwePaczki(SciezkaPliku, drPaczki["NazwaPaczki"].ToString(), Convert.ToInt64(drPaczki["Id"]), KatalogZap);
                            string[] TablicaPlik = FormUzyt.DajDanePlikuPLN(ref cnn);
                            PrzekodujZnaki(TablicaPlik, Kodowanie);
                            if (Kodowanie == "Bez polskich znaków")
                            {
                                Kodowanie = "windows-1250";
                            }
                            FileOperator.ZapiszPlikTekstowy(SciezkaPliku, TablicaPlik, Kodowanie, wstatus);
                            ZapiszWyslaniePaczki(SciezkaPliku, Convert.ToInt64(drPaczki["Id"]), ref cnn);
                        }
                        else
                        {
                            BZWBK24 FormUzyt = new BZWBK24(KatalogZap, Waluta, Convert.ToInt64(drPaczki["Id"]));
                            string SciezkaPliku = FormUzyt.ZnajdzPlik(TypWaluty);
                            SciezkaPliku = ZmienNazwePaczki(SciezkaPliku, drPaczki["NazwaPaczki"].ToString(), Convert.ToInt64(drPaczki["Id"]), KatalogZap);
                            string[] TablicaPlik = FormUzyt.DajDanePlikuWAL(ref cnn);
                            PrzekodujZnaki(TablicaPlik, Kodowanie);
                            if (Kodowanie == "Bez polskich znaków")
                            {
                                Kodowanie = "windows-1250";
                            }
                            FileOperator.ZapiszPlikTekstowy(SciezkaPliku, TablicaPlik, Kodowanie, wstatus);
                            ZapiszWyslaniePaczki(SciezkaPliku, Convert.ToInt64(drPaczki["Id"]), ref cnn);
                        }

                    }
                    // The "SEPA" code chooses its format class by Skrot alone. The bool parameter
                    // with the same name is not read in this branch.
                    if (Skrot == "SEPA")
                    {
                        if (TypWaluty == "PLN")
                        {
                            SEPA FormUzyt = new SEPA(KatalogZap, Waluta, Convert.ToInt64(drPaczki["Id"]));
                            string SciezkaPliku = FormUzyt.ZnajdzPlik(TypWaluty);
                            SciezkaPliku = ZmienNazwePaczki(SciezkaPliku, drPaczki["NazwaPaczki"].ToString(), Convert.ToInt64(drPaczki["Id"]), KatalogZap);
                            string[] TablicaPlik = FormUzyt.DajDanePlikuPLN(ref cnn);
                            PrzekodujZnaki(TablicaPlik, Kodowanie);
                            if (Kodowanie == "Bez polskich znaków")
                            {
                                Kodowanie = "windows-1250";
                            }
                            FileOperator.ZapiszPlikTekstowy(SciezkaPliku, TablicaPlik, Kodowanie, wstatus);
                            ZapiszWyslaniePaczki(SciezkaPliku, Convert.ToInt64(drPaczki["Id"]), ref cnn);
                        }
                        else
                        {
                            SEPA FormUzyt = new SEPA(KatalogZap, Waluta, Convert.ToInt64(drPaczki["Id"]));
                            string SciezkaPliku = FormUzyt.ZnajdzPlik(TypWaluty);
                            SciezkaPliku = ZmienNazwePaczki(SciezkaPliku, drPaczki["NazwaPaczki"].ToString(), Convert.ToInt64(drPaczki["Id"]), KatalogZap);
                            string[] TablicaPlik = FormUzyt.DajDanePlikuWAL(ref cnn);
                            PrzekodujZnaki(TablicaPlik, Kodowanie);
                            if (Kodowanie == "Bez polskich znaków")
                            {
                                Kodowanie = "windows-1250";
                            }                            
                            FileOperator.ZapiszPlikTekstowy(SciezkaPliku, TablicaPlik, Kodowanie, wstatus);
                            ZapiszWyslaniePaczki(SciezkaPliku, Convert.ToInt64(drPaczki["Id"]), ref cnn);
                        }
                    }
                    // In "SEPA ING", both the PLN and the WAL parts build their lines with
                    // DajDanePlikuWAL. The path is renamed, and the package is recorded under that
                    // renamed path.
                    if (Skrot == "SEPA ING")
                    {
                        if (TypWaluty == "PLN")
                        {
                            SEPAING FormUzyt = new SEPAING(KatalogZap, Waluta, Convert.ToInt64(drPaczki["Id"]));
                            string SciezkaPliku = FormUzyt.ZnajdzPlik(TypWaluty);
                            SciezkaPliku = ZmienNazwePaczki(SciezkaPliku, drPaczki["NazwaPaczki"].ToString(), Convert.ToInt64(drPaczki["Id"]), KatalogZap);
                            string[] TablicaPlik = FormUzyt.DajDanePlikuWAL(ref cnn);
                            PrzekodujZnaki(TablicaPlik, Kodowanie);
                            if (Kodowanie == "Bez polskich znaków")
                            {
                                Kodowanie = "windows-1250";
                            }
                            // The recorded path here is the renamed one from ZmienNazwePaczki, the
                            // same as in the file-writing branches.
                            ZapiszWyslaniePaczki(SciezkaPliku, Convert.ToInt64(drPaczki["Id"]), ref cnn);
                        }
                        else
                        {
                            SEPAING FormUzyt = new SEPAING(KatalogZap, Waluta, Convert.ToInt64(drPaczki["Id"]));
                            string SciezkaPliku = FormUzyt.ZnajdzPlik(TypWaluty);
                            SciezkaPliku = ZmienNazwePaczki(SciezkaPliku, drPaczki["NazwaPaczki"].ToString(), Convert.ToInt64(drPaczki["Id"]), KatalogZap);
                            string[] TablicaPlik = FormUzyt.DajDanePlikuWAL(ref cnn);
                            PrzekodujZnaki(TablicaPlik, Kodowanie);
                            if (Kodowanie == "Bez polskich znaków")
                            {
                                Kodowanie = "windows-1250";
                            }
                            ZapiszWyslaniePaczki(SciezkaPliku, Convert.ToInt64(drPaczki["Id"]), ref cnn);
                        }
                    }
                    // In "SEPA MBANK", PLN packages are built with DajDanePlikuWAL. For
                    // foreign-currency packages the SEPA argument chooses the layout.
                    if (Skrot == "SEPA MBANK")
                    {
                        if (TypWaluty == "PLN")
                        {
                            SEPA_MBANK FormUzyt = new SEPA_MBANK(KatalogZap, Waluta, Convert.ToInt64(drPaczki["Id"]));
                            // Unlike most branches, the path from ZnajdzPlik is used as is,
                            // without ZmienNazwePaczki. ZapiszWyslaniePaczki records that
                            // unrenamed path.
                            string SciezkaPliku = FormUzyt.ZnajdzPlik(TypWaluty);                           
                            string[] TablicaPlik = FormUzyt.DajDanePlikuWAL(ref cnn);
                            PrzekodujZnaki(TablicaPlik, Kodowanie);
                            if (Kodowanie == "Bez polskich znaków")
                            {
                                Kodowanie = "windows-1250";
                            }
                            ZapiszWyslaniePaczki(SciezkaPliku, Convert.ToInt64(drPaczki["Id"]), ref cnn);
                        }
                        else
                        {
                            SEPA_MBANK FormUzyt = new SEPA_MBANK(KatalogZap, Waluta, Convert.ToInt64(drPaczki["Id"]));
                            string SciezkaPliku = FormUzyt.ZnajdzPlik(TypWaluty);
                            string[] TablicaPlik;
                            
                            // When SEPA is true, DajDanePlikuWAL_SEPA builds the lines; when it is
                            // false, DajDanePlikuWAL does. TablicaPlik is assigned on both paths
                            // before it is used.
                            if (SEPA)
                                TablicaPlik = FormUzyt.DajDanePlikuWAL_SEPA(ref cnn);
                            else TablicaPlik = FormUzyt.DajDanePlikuWAL(ref cnn);
                            
                            PrzekodujZnaki(TablicaPlik, Kodowanie);
                            if (Kodowanie == "Bez polskich znaków")
                            {
                                Kodowanie = "windows-1250";
                            }
                            ZapiszWyslaniePaczki(SciezkaPliku, Convert.ToInt64(drPaczki["Id"]), ref cnn);
                        }
                    }
                    // "BNPC" takes its path straight from ZnajdzPlik, without renaming. It records
                    // the package under that path after PrzekodujZnaki has run.
                    if (Skrot == "BNPC")
                    {
                        if (TypWaluty == "PLN")
                        {
                            BNP_COUPA FormUzyt = new BNP_COUPA(KatalogZap, Waluta, Convert.ToInt64(drPaczki["Id"]));
                            // The path returned here is also the one passed to
                            // ZapiszWyslaniePaczki for this package.
                            string SciezkaPliku = FormUzyt.ZnajdzPlik(TypWaluty);
                            string[] TablicaPlik = FormUzyt.DajDanePlikuPLN(ref cnn);
                            PrzekodujZnaki(TablicaPlik, Kodowanie);
                            if (Kodowanie == "Bez polskich znaków")
                            {
                                Kodowanie = "windows-1250";
                            }
                            ZapiszWyslaniePaczki(SciezkaPliku, Convert.ToInt64(drPaczki["Id"]), ref cnn);
                        }
                        else
                        {
                            BNP_COUPA FormUzyt = new BNP_COUPA(KatalogZap, Waluta, Convert.ToInt64(drPaczki["Id"]));
                            string SciezkaPliku = FormUzyt.ZnajdzPlik(TypWaluty);
                            string[] TablicaPlik = FormUzyt.DajDanePlikuWAL(ref cnn);
                            PrzekodujZnaki(TablicaPlik, Kodowanie);
                            if (Kodowanie == "Bez polskich znaków")
                            {
                                Kodowanie = "windows-1250";
                            }
                            ZapiszWyslaniePaczki(SciezkaPliku, Convert.ToInt64(drPaczki["Id"]), ref cnn);
                        }
                    }
                    // "CI" follows the common PLN or WAL pattern.
                    if (Skrot == "CI")
                    {
                        if (TypWaluty == "PLN")
                        {
                            CitiHandlowy FormUzyt = new CitiHandlowy(KatalogZap, Waluta, Convert.ToInt64(drPaczki["Id"]));
                            string SciezkaPliku = FormUzyt.ZnajdzPlik(TypWaluty);
                            SciezkaPliku = ZmienNazwePaczki(SciezkaPliku, drPaczki["NazwaPaczki"].ToString(), Convert.ToInt64(drPaczki["Id"]), KatalogZap);
                            string[] TablicaPlik = FormUzyt.DajDanePlikuPLN(ref cnn);
                            PrzekodujZnaki(TablicaPlik, Kodowanie);
                            if (Kodowanie == "Bez polskich znaków")
                            {
                                Kodowanie = "windows-1250";
                            }
                            FileOperator.ZapiszPlikTekstowy(SciezkaPliku, TablicaPlik, Kodowanie, wstatus);
                            ZapiszWyslaniePaczki(SciezkaPliku, Convert.ToInt64(drPaczki["Id"]), ref cnn);
                        }
                        else
                        {
                            CitiHandlowy FormUzyt = new CitiHandlowy(KatalogZap, Waluta, Convert.ToInt64(drPaczki["Id"]));
                            string SciezkaPliku = FormUzyt.ZnajdzPlik(TypWaluty);
                            SciezkaPliku = ZmienNazwePaczki(SciezkaPliku, drPaczki["NazwaPaczki"].ToString(), Convert.ToInt64(drPaczki["Id"]), KatalogZap);
                            string[] TablicaPlik = FormUzyt.DajDanePlikuWAL(ref cnn);
                            PrzekodujZnaki(TablicaPlik, Kodowanie);
                            if (Kodowanie == "Bez polskich znaków")
                            {
                                Kodowanie = "windows-1250";
                            }
                            FileOperator.ZapiszPlikTekstowy(SciezkaPliku, TablicaPlik, Kodowanie, wstatus);
                            ZapiszWyslaniePaczki(SciezkaPliku, Convert.ToInt64(drPaczki["Id"]), ref cnn);
                        }
                    }
                    // In "DE", both parts build their lines with DajDanePlikuWAL. The PLN part
                    // writes in UTF-16, and the WAL part writes in the database encoding.
                    if (Skrot == "DE")
                    {
                        if (TypWaluty == "PLN")
                        {
                            DeutscheBundesBank FormUzyt = new DeutscheBundesBank(KatalogZap, Waluta, Convert.ToInt64(drPaczki["Id"]));
                            string SciezkaPliku = FormUzyt.ZnajdzPlik(TypWaluty);
                            SciezkaPliku = ZmienNazwePaczki(SciezkaPliku, drPaczki["NazwaPaczki"].ToString(), Convert.ToInt64(drPaczki["Id"]), KatalogZap);
                            string[] TablicaPlik = FormUzyt.DajDanePlikuWAL(ref cnn);
                            PrzekodujZnaki(TablicaPlik, Kodowanie);
                            if (Kodowanie == "Bez polskich znaków")
                            {
                                Kodowanie = "windows-1250";
                            }
                            // This override comes after PrzekodujZnaki, so the recoding step sees
                            // the database setting while the file itself is written in UTF-16. Any
                            // earlier swap to windows-1250 is overwritten too.
                            Kodowanie = "utf-16";
                            FileOperator.ZapiszPlikTekstowy(SciezkaPliku, TablicaPlik, Kodowanie, wstatus);
                            ZapiszWyslaniePaczki(SciezkaPliku, Convert.ToInt64(drPaczki["Id"]), ref cnn);
                        }
                        else
                        {
                            DeutscheBundesBank FormUzyt = new DeutscheBundesBank(KatalogZap, Waluta, Convert.ToInt64(drPaczki["Id"]));
                            string SciezkaPliku = FormUzyt.ZnajdzPlik(TypWaluty);
                            SciezkaPliku = ZmienNazwePaczki(SciezkaPliku, drPaczki["NazwaPaczki"].ToString(), Convert.ToInt64(drPaczki["Id"]), KatalogZap);
                            string[] TablicaPlik = FormUzyt.DajDanePlikuWAL(ref cnn);
                            PrzekodujZnaki(TablicaPlik, Kodowanie);
                            if (Kodowanie == "Bez polskich znaków")
                            {
                                Kodowanie = "windows-1250";
                            }
                            FileOperator.ZapiszPlikTekstowy(SciezkaPliku, TablicaPlik, Kodowanie, wstatus);
                            ZapiszWyslaniePaczki(SciezkaPliku, Convert.ToInt64(drPaczki["Id"]), ref cnn);
                        }
                    }
                    // "MI" uses DajDanePlikuPLN or DajDanePlikuWAL depending on TypWaluty. Only
                    // its PLN packages are forced to UTF-16.
                    if (Skrot == "MI")
                    {
                        if (TypWaluty == "PLN")
                        {
                            Millenium FormUzyt = new Millenium(KatalogZap, Waluta, Convert.ToInt64(drPaczki["Id"]));
                            string SciezkaPliku = FormUzyt.ZnajdzPlik(TypWaluty);
                            SciezkaPliku = ZmienNazwePaczki(SciezkaPliku, drPaczki["NazwaPaczki"].ToString(), Convert.ToInt64(drPaczki["Id"]), KatalogZap);
                            string[] TablicaPlik = FormUzyt.DajDanePlikuPLN(ref cnn);
                            PrzekodujZnaki(TablicaPlik, Kodowanie);
                            if (Kodowanie == "Bez polskich znaków")
                            {
                                Kodowanie = "windows-1250";
                            }
                            // As in the "DE" branch, PrzekodujZnaki runs with the database
                            // encoding and only the written file uses utf-16. For example, a
                            // setting of CP852 is recoded as ibm852 but written as utf-16.
                            Kodowanie = "utf-16";
                            FileOperator.ZapiszPlikTekstowy(SciezkaPliku, TablicaPlik, Kodowanie, wstatus);
                            ZapiszWyslaniePaczki(SciezkaPliku, Convert.ToInt64(drPaczki["Id"]), ref cnn);
                        }
                        else
                        {
                            Millenium FormUzyt = new Millenium(KatalogZap, Waluta, Convert.ToInt64(drPaczki["Id"]));
                            string SciezkaPliku = FormUzyt.ZnajdzPlik(TypWaluty);
                            SciezkaPliku = ZmienNazwePaczki(SciezkaPliku, drPaczki["NazwaPaczki"].ToString(), Convert.ToInt64(drPaczki["Id"]), KatalogZap);
                            string[] TablicaPlik = FormUzyt.DajDanePlikuWAL(ref cnn);
                            PrzekodujZnaki(TablicaPlik, Kodowanie);
                            if (Kodowanie == "Bez polskich znaków")
                            {
                                Kodowanie = "windows-1250";
                            }
                            FileOperator.ZapiszPlikTekstowy(SciezkaPliku, TablicaPlik, Kodowanie, wstatus);
                            ZapiszWyslaniePaczki(SciezkaPliku, Convert.ToInt64(drPaczki["Id"]), ref cnn);
                        }
                    }
                    // "BO" writes no file. It hands the package to a format object that sends the
                    // data itself, and ZapiszWyslaniePaczki is called only when that send
                    // succeeds.
                    if (Skrot == "BO")
                    {
                        if (TypWaluty == "PLN")
                        {
                            // This constructor takes no output directory, since no file path is
                            // involved in this branch.
                            BankowoscOnLine FormUzyt = new BankowoscOnLine(Waluta, Convert.ToInt64(drPaczki["Id"]));
                            // The package id is converted to int here, while everywhere else it is
                            // converted to long. An id above Int32.MaxValue (2147483647) makes
                            // Convert.ToInt32 throw an OverflowException.
                            bool wyslano = FormUzyt.WyslijDanePLN(ref cnn, IDSB, Convert.ToInt32(drPaczki["Id"]));
                            // A false result leaves the package without a sending record. There is
                            // no message box, and processing simply continues with the next
                            // package.
                            if (wyslano)
                            {
                                // The empty string stands in for the path because nothing was
                                // written to disk. The extra wyslano argument selects the overload
                                // that carries the result of the send.
                                ZapiszWyslaniePaczki("", Convert.ToInt64(drPaczki["Id"]), ref cnn, wyslano);
                            }
                        }
                        else
                        {
                            // The foreign-currency part mirrors the PLN part, but it calls
                            // WyslijDaneWAL with the same IDSB and id arguments.
                            BankowoscOnLine FormUzyt = new BankowoscOnLine(Waluta, Convert.ToInt64(drPaczki["Id"]));
                            bool wyslano = FormUzyt.WyslijDaneWAL(ref cnn, IDSB, Convert.ToInt32(drPaczki["Id"]));
                            if (wyslano)
                            {
                                ZapiszWyslaniePaczki("", Convert.ToInt64(drPaczki["Id"]), ref cnn, wyslano);
                            }
                        }
                    }
                }

                // This second pass starts only after every package of the current Dt row has gone
                // through its branch. So the BialaLista checks run after the files of this row are
                // written or sent, never between them.
                foreach (DataRow drPaczki in ds.Tables[0].Rows)
                {
                    // The id is read as a 64-bit value and concatenated into the positions query
                    // as its decimal digits.
                    Int64 idpacz = Convert.ToInt64(drPaczki["Id"]);
                    // Any value other than "1" for PominSprawdzanieBialejListy, including a
                    // missing key, lets the check run. The setting is read again for every
                    // package.
                    if (IniOperator.CzytajIni(GlbalIni, "Podstawowe", "PominSprawdzanieBialejListy") != "1")
                    {
                        // A new progress form is created for each package and closed after its
                        // positions have been checked. With three packages, three forms open and
                        // close one after another.
                        frm_ProgressBar frm_progressbar = new frm_ProgressBar("Trwa przetwarzanie...");
                        frm_progressbar.Show();
                        // Refresh paints the form at once, before the positions query and the
                        // checks that follow start their work.
                        frm_progressbar.Refresh();
                        int proces1 = 0;
                        // Loads the positions that are linked to this package through active
                        // tbl_PaczkiPozycje rows. The query goes through WelvaNex.DajTabele rather
                        // than through cnn.
                        DataTable dtpoz = WelvaNex.DajTabele("select * from tbl_pozycje (nolock) where id in (select idpozycji from tbl_PaczkiPozycje (nolock) where idPaczki = " + idpacz.ToString() + " and akt = 1)", "Pozycje");
                        // With no positions the loop body never runs. The form is then closed at
                        // once and only WyswietlNieAktywne is called.
                        foreach (DataRow drpoz in dtpoz.Rows)
                        {
                            proces1++;
                            // The maximum is set to the row count before every step. For example,
                            // with three positions the bar shows 1 of 3, then 2 of 3, then 3 of 3,
                            // and the text follows with "przelew 1 z 3" and so on.
                            frm_progressbar.UstalMax(dtpoz.Rows.Count);
                            frm_progressbar.UstawPostep(proces1);
                            frm_progressbar.UstawText1("Sprawdzanie białej listy, przelew " + proces1.ToString() + " z " + dtpoz.Rows.Count.ToString());
                            // A position is skipped only when slownik is "P" or pochodzenie is
                            // "1". A DBNull field turns into an empty string through ToString, so
                            // positions with empty fields are still checked.
                            if (drpoz["slownik"]?.ToString() != "P" && drpoz["pochodzenie"]?.ToString() != "1")
                            {
                                // The two contractor name parts are joined with no separator. They
                                // are passed together with the NIP, the contractor's account, the
                                // current time and the position id, which lets the check be tied
                                // back to this position.
                                BialaLista.Check_RACHUNEK(drpoz["kontrahent1"].ToString() + drpoz["kontrahent2"].ToString(), drpoz["NIP"].ToString(), drpoz["KontoKontrahent"].ToString(), DateTime.Now, drpoz["id"].ToString());
                            }
                        }
                        // The form is closed only after every position of the package has been
                        // checked.
                        frm_progressbar.Close();
                        // Called once per package with the same kind of timestamp as the checks.
                        // It receives the package id as a string.
                        BialaLista.WyswietlNieAktywne(DateTime.Now, idpacz.ToString());
                    }
                }
            }
            // Reached only when every currency row had a known transfer type. Packages whose Skrot
            // matched no branch, or whose send returned false, do not turn this result into false.
            return true;
        }
    }
}
