/*
 * Builds the text of payment order files for one batch, for a bank format with separate layouts
 * for PLN and for other currencies. The constructor stores the target folder, currency and batch
 * id, and the other methods read them. DajDanePlikuPLN turns each batch row into one
 * comma-separated record line. DajDanePlikuWAL writes one header followed by a tagged,
 * brace-delimited message per row, and calls ZnajdzPlik so the file name can go in the header.
 * Both methods load the rows through UstawZapytanieDa on the caller's connection and return the
 * text as a one-element array; the shown code does not write the file itself.
 */
using System;
using System.Linq;
using System.Data.SqlClient;
using System.Data;
using System.Windows.Forms;
using SageProxy;

/// <summary>
/// Zawiera wszystkie klasy wysyłające pliki do poszczególnych banków.
/// </summary>
namespace TalveTec
{
    internal partial class BankOperator
    {
        /// <summary>
        /// Klasa zawierająca metody do tworzenia plików płatności TORTEBEX
        /// </summary>
        internal partial class RF
        {
            /// <summary>
            /// This base name starts every file name, and DajDanePlikuWAL searches for it to cut
            /// the folder off a full path.
            /// </summary>
            private const string sFileName = "RFNPLA";
            /// <summary>
            /// PLN files take this extension; every other currency uses sFileExtWAL.
            /// </summary>
            private const string sFileExtPLN = "pli";
            private const string sFileExtWAL = "pla";
            /// <summary>
            /// These three fields are set only by the constructor and are read by the file-name and
            /// data methods.
            /// </summary>
            private string sKatalog = "";
            private string sWaluta = "";
            private long lIdPaczki = 0;

            
            /// <summary>
            /// Metoda inicjująca klasę tworzącą plik TORTEBEX danej waluty
            /// </summary>
            /// <param name="Katalog">W tym miejscu należy podać ścieżkę do katalogu w którym ma zostać utworzony plik z poleceniami płatności </param>
            /// <param name="Waluta">W tym miejscu należy podać walutę dla której tworzony jest plik</param>
            /// <param name="IdPaczki">Tutaj należy podać numer id paczki w bazie danych</param>
            public RF(string Katalog, string Waluta, long IdPaczki)
            {
                sKatalog = Katalog;
                sWaluta = Waluta;
                lIdPaczki = IdPaczki;
            }
            
            
            /// <summary>
            /// Działanie: Znajduje pierwszy wolny plik do zapisania 
            /// </summary>
            /// <returns>string nazwa pliku wraz ze ścieżką dostępu</returns>
            public string ZnajdzPlik(string sWaluta)
            {
                string sWynik = "";

                //W zaleznosci od waluty tworzymy plik PLI (dla PLN) lub PLA (dla innych walut)
                string sprefiks = sFileName + System.DateTime.Now.ToString("yyyy_MM_dd_");
                if (sWaluta == "PLN")
                    sWynik = FileOperator.FindFirstFreeFile(sKatalog + "\\" + sprefiks, sFileExtPLN);
                else
                    sWynik = FileOperator.FindFirstFreeFile(sKatalog + "\\" + sFileName, sFileExtWAL);

                return sWynik;
                
            }

            /// <summary>
            /// Tworzy plik komend płatności z polecenia 
            /// </summary>
            /// <param name="cnn">Obiekt połączenia do bazy danych</param>
            /// <returns>Tablica stringów z danymi do zapisu</returns>
            public string[] DajDanePlikuPLN(ref SqlConnection cnn)
            {
                string wynik = "";

                // Text fields are wrapped in double quotes, and inside a quoted field '|'
                // separates its lines.
                string upperComma = "\"";

                SqlDataAdapter cmd = new SqlDataAdapter();
                BankOperator.UstawZapytanieDa(ref cmd, lIdPaczki);
                cmd.SelectCommand.Connection = cnn;

                DataSet dset = new DataSet();
                cmd.Fill(dset);

                foreach (DataRow wiersz in dset.Tables[0].Rows)
                {
                    // Convert.ToString of a true bit gives "True", so lowering it makes the "true"
                    // test below match; DBNull gives an empty string, which counts as a normal
                    // payment.
                    string podzielonaPlatnosc = Convert.ToString(wiersz["CzySP"])?.ToLower();

                    string wartoscVAT = "0";
                    if (wiersz["VAT"] != DBNull.Value) //sprawdzamy czy vat ma jakąs wartość
                    {
                        // The VAT amount is rounded to two places and formatted with the custom
                        // pattern, then dots become commas. For example, 123.456 gives "123,46".
                        wartoscVAT = Math.Round(Convert.ToDouble(wiersz["VAT"]), 2).ToString("##########.00")?.Replace(".", ",") ?? "0"; //jak tak to trzeba zamienić kropkę na przecinek
                    }
                    string nip = Convert.ToString(wiersz["NIP"])?.Replace("-", "") ?? "";
                    // A '|' in the invoice number would split the quoted detail field, so it
                    // becomes '/'. Square brackets are removed.
                    string nrFaktury = Convert.ToString(wiersz["NrFaktury"])?.ToString()?.Replace("|", "/").Replace("[", "").Replace("]", "") ?? ""; //pobierz numer faktury

                    if(nrFaktury == "")
                        nrFaktury = BankOperator.MySubstring(Convert.ToString(wiersz["Szczegol1"]), 0, 35); //jeżeli nie podano numeru faktury to wczytaj go z szczegółów

                   
                    // Spaces and the "PL" text are stripped from the counterparty account; the
                    // PLIEx setting below decides whether PL is written back.
                    string numerKonta = Convert.ToString(wiersz["KontoKontrahent"]).Replace(" ", ""); //numer konta kontrhanta bez spacji
                    numerKonta = numerKonta.Replace("PL", ""); //kasujemy pl
                    // Every record starts with 110, then the due date in yyyyMMdd form.
                    wynik += "110,"; //tryb pliku pli

                    DateTime data = Convert.ToDateTime(wiersz["Termin"]); //bierzemy datę terminu płatności
                    wynik += data.ToString("yyyyMMdd") + ","; //konwertujemy datę na format rrrrMMdd


                    // The amount is written in grosze. For example, 12.34 times 100 gives 1234.
                    // The result is rounded to whole grosze.
                    double kwotaL = Math.Round(Convert.ToDouble(wiersz["Kwota"]) * 100); //kwota płatności
                    wynik += Convert.ToString(kwotaL) + ",";

                    // After "PL" is removed, MySubstring takes 8 characters from index 2 of the
                    // company account. For "61109010140000071219812874" this gives "10901014".
                    wynik += BankOperator.MySubstring(Convert.ToString(wiersz["KontoFirma"]).Replace("PL", ""), 2, 8) + ","; //numer banku wyplaty czyli numer firmy


                    wynik += "0,"; // konto firmy wyplaty, zawsze 0
                    // With the PLIEx setting equal to "1", the company account is written as
                    // stored and the counterparty gets a PL prefix; any other value writes both
                    // without PL.
                    if (IniOperator.CzytajIni(WelvaNex.GlbalIni, "Ustawienia", "PLIEx") == "1") {
                        wynik += upperComma + Convert.ToString(wiersz["KontoFirma"]) + upperComma + ","; // konto firmy wyplaty, cyx
                        wynik += upperComma + "PL" + numerKonta + upperComma + ","; //konto kontrahenta, cyx
                    }
                    else
                    {
                        wynik += upperComma + Convert.ToString(wiersz["KontoFirma"]).Replace("PL", "") + upperComma + ","; // konto firmy wyplaty, cyx
                        wynik += upperComma + numerKonta + upperComma + ","; //konto kontrahenta, cyx
                    }
                    
                    // The company's second line comes from BankFirma, not Firma2; the four parts
                    // share one quoted field.
                    wynik += upperComma + Convert.ToString(wiersz["Firma1"]) + "|"; //nazwa firmy, linia 1
                    wynik += Convert.ToString(wiersz["BankFirma"])  + "|"; //nazwa firmy, linia 2
                    wynik += Convert.ToString(wiersz["Firma3"]) + "|"; //nazwa firmy, linia 3
                    wynik += Convert.ToString(wiersz["Firma4"])+ upperComma + ","; //nazwa firmy, linia 4

                    wynik += upperComma + Convert.ToString(wiersz["Kontrahent1"]) + "|"; //nazwa kontrhanta, linia 1
                    wynik += Convert.ToString(wiersz["Kontrahent2"]) + "|"; //nazwa kontrhanta, linia 2
                    wynik += Convert.ToString(wiersz["Kontrahent3"]) + "|"; //nazwa kontrhanta, linia 3
                    wynik += Convert.ToString(wiersz["Kontrahent4"]) + upperComma + ","; //nazwa kontrhanta, linia 4
                    wynik += "0,"; //numer zlecenia - zawsze 0
                    // Accounts longer than 10 characters give 8 characters from index 2 as the
                    // receiving bank number; shorter values are written whole.
                    if (numerKonta.Length > 10) //skorygowanie numeru banku odbierającego - pół na pół
                        wynik += numerKonta.Substring(2, 8) + ","; //numer banku odbierającego
                        else                    
                        wynik += numerKonta + ",";

                    if (podzielonaPlatnosc == "true")
                    {
                        // For split payments, the PrzecinekVAT setting overrides the comma set
                        // above: "1" keeps a comma, anything else turns it into a dot.
                        if (WelvaNex.CzytajINI("PrzecinekVAT") == "1") wartoscVAT = wartoscVAT.Replace(".", ",");
                        else wartoscVAT = wartoscVAT.Replace(",", ".");

                        string polecenieEx = "";

                        // The split-payment detail is built as one string of /VAT/, /IDC/, /INV/
                        // and /TXT/ parts. The opening quote here begins the detail field.
                        polecenieEx += upperComma;
                        polecenieEx += "/VAT/" + wartoscVAT;
                        polecenieEx += "/IDC/" + nip;
                        if (nrFaktury == "") nrFaktury = BankOperator.MySubstring(Convert.ToString(wiersz["Szczegol1"]), 0, 35);
                        nrFaktury = WelvaNex.WytnijWNawiasach(BankOperator.MySubstring(nrFaktury, 0, 33));
                        polecenieEx += "/INV/" + nrFaktury; //numer faktury
                        polecenieEx += "/TXT/" + BankOperator.MySubstring(Convert.ToString(wiersz["Szczegol1"]), 0, 35); //szczegół 1
                        polecenieEx += BankOperator.MySubstring(Convert.ToString(wiersz["Szczegol2"]), 0, 35); //szczegół 2

                        // The marker "xxx" + Id + "xxx" has to fit in the same 35 characters as
                        // Szczegol4. For Id 1234 the marker is 10 characters long, so Szczegol4 is
                        // cut to 25.
                        int dlIdentyfikator = ("xxx" + Convert.ToString(wiersz["Id"]) + "xxx").Length; //określamy długość identyfikatora

                        // The marker is added only when the row's xxx column reads "0"; otherwise
                        // Szczegol4 is cut to 35 with nothing appended.
                        if (Convert.ToString(wiersz["xxx"]) == "0")
                            polecenieEx += BankOperator.MySubstring(Convert.ToString(wiersz["Szczegol4"]), 0, 35 - dlIdentyfikator) + "xxx" + Convert.ToString(wiersz["Id"]) + "xxx";
                        else
                            polecenieEx += BankOperator.MySubstring(Convert.ToString(wiersz["Szczegol4"]), 0, 35);

                        // The built string is cut into four 35-character slices joined by '|', so
                        // at most 140 characters reach the file.
                        wynik += MySubstring(polecenieEx, 0, 35) + "|" + //szczegol
                            MySubstring(polecenieEx, 35, 35) + "|" + //szczegol
                            MySubstring(polecenieEx, 70, 35) + "|" + //szczegol
                            MySubstring(polecenieEx, 105, 35);

                        wynik += upperComma + ",";
                    }
                    else 
                    {
                        // Normal payments write Szczegol1 to Szczegol3, each cut to 35, as the
                        // first three detail lines. The fourth line follows the same marker rule
                        // as the split branch.
                        wynik += upperComma + BankOperator.MySubstring(Convert.ToString(wiersz["Szczegol1"]), 0, 35) + "|"; //szczegol 1
                        wynik += BankOperator.MySubstring(Convert.ToString(wiersz["Szczegol2"]), 0, 35) + "|"; //szczegol 2
                        wynik += BankOperator.MySubstring(Convert.ToString(wiersz["Szczegol3"]), 0, 35) + "|"; //szczegol 3

                        var dlIdentyfikator = ("xxx" + Convert.ToString(wiersz["Id"]) + "xxx").ToString().Length; //określamy długość identyfikatora
                        if (Convert.ToString(wiersz["xxx"]) == "0") wynik += BankOperator.MySubstring(Convert.ToString(wiersz["Szczegol4"]), 0, 35 - dlIdentyfikator) + "xxx" + Convert.ToString(wiersz["Id"]) + "xxx" + upperComma + ",";
                        else wynik += BankOperator.MySubstring(Convert.ToString(wiersz["Szczegol4"]), 0, 35) + upperComma + ",";
                    }                    

                    wynik += upperComma + upperComma + ","; //kategoria numeru klienta w odbierającym - puste
                    wynik += upperComma + upperComma + ","; //rezerwa=pusty
                    // The payment type is "53" for split payments and "51" otherwise. Every record
                    // ends with CRLF, and the last one is trimmed after the loop.
                    if (podzielonaPlatnosc=="true")
                    {
                        wynik += upperComma + "53" + upperComma + "," + upperComma + upperComma + "\r\n"; //typ płatnosci + nowa linia
                    }
                    else
                    {
                        wynik += upperComma + "51" + upperComma + "," + upperComma + upperComma + "\r\n"; //typ płatnosci + nowa linia
                    }                                    
                }

                dset.Dispose(); cmd.Dispose();
                // This drops the last CRLF, so the file has no trailing line break. An empty batch
                // leaves wynik empty.
                if (wynik.Length >= 2) wynik = wynik.Substring(0, wynik.Length - 2);

                string[] plikiDoWyslania = { wynik };

                return plikiDoWyslania;
            }

            /// <summary>
            /// Tworzy plik komend płatności walutowych
            /// </summary>
            /// <param name="cnn">Obiekt połączenia do bazy danych</param>
            /// <returns>Tablica stringów do zapisu</returns>
            public string[] DajDanePlikuWAL(ref SqlConnection cnn)
            {
                string wynik = "";
                int licznik = 0;
                // Carriage return plus line feed, placed before each tagged line.
                string znakLini = (char)13 + "" + (char)10;
                // This flag makes the header branch run only for the first row.
                bool PierwszyWiersz = true;
                double sumaPaczki = 0;
                int iloscRekordow = 0;

                string sPlik = "";
                // ZnajdzPlik is given a non-PLN code, so the name uses the foreign-currency
                // extension. Cutting at the base name drops the folder, leaving only the file name
                // for the :07: header line.
                sPlik = ZnajdzPlik("USD");
                int ind = sPlik.IndexOf(sFileName);
                sPlik = sPlik.Substring(ind);

                SqlDataAdapter cmd = new SqlDataAdapter();
                BankOperator.UstawZapytanieDa(ref cmd, lIdPaczki);
                cmd.SelectCommand.Connection = cnn;

                DataSet dset = new DataSet();
                cmd.Fill(dset);

                // The first pass totals the amounts so the header, written while the first row is
                // handled, can show the whole batch sum.
                foreach (DataRow wiersz in dset.Tables[0].Rows)
                {
                    ++iloscRekordow;
                    sumaPaczki += Convert.ToDouble(wiersz["Kwota"]);
                }

                foreach (DataRow wiersz in dset.Tables[0].Rows)
                {
                    licznik++;

                    string koszPrzelewu = "";

                    // The transfer cost is first read from the bank system mapped to the row's
                    // IdSystemBankowy, on a new connection for each row. A failure shows a message
                    // and leaves the cost empty.
                    SqlConnection cnnl = new SqlConnection(WelvaNex.CurrCnnStr);
                    SqlCommand cmdl = new SqlCommand("select w.KosztPrzelewu from tbl_WybraneSystemy w inner join tbl_mapowanieKont m on w.id = m.idSystem  where m.id = @id", cnnl);
                    cmdl.Parameters.AddWithValue("@id", wiersz["IdSystemBankowy"]);
                    try
                    {
                        cnnl.Open();
                        koszPrzelewu = Convert.ToString(cmdl.ExecuteScalar());
                    }
                    catch
                    {
                        MessageBox.Show("Podczas pobierania listy kosztów przelewu wystąpiły błędy!");
                    }
                    finally
                    {
                        cnnl.Close();
                        cnnl.Dispose();
                        cmdl.Dispose();
                    }

                    string komenda = "Select * from tbl_Pozycje";
                    cmd = new SqlDataAdapter(komenda, WelvaNex.CurrCnnStr);

                    try
                    {
                        cnnl = new SqlConnection(WelvaNex.CurrCnnStr);
                        // A cost stored on the payment row itself overrides the system cost. A
                        // NULL column comes back as DBNull, whose text is empty, so it keeps the
                        // system value; errors here are ignored silently.
                        cmdl = new SqlCommand("select KosztPrzelewu from tbl_Pozycje w where w.id = @id", cnnl);
                        cmdl.Parameters.AddWithValue("@id", wiersz["Id"]);
                        try
                        {
                            cnnl.Open();
                            if (cmdl.ExecuteScalar() != null)
                            {
                                if (cmdl.ExecuteScalar().ToString() != "")
                                {
                                    koszPrzelewu = Convert.ToString(cmdl.ExecuteScalar());
                                }
                            }
                        }
                        catch
                        {

                        }
                        finally
                        {
                            cnnl.Close();
                            cnnl.Dispose();
                            cmdl.Dispose();
                        }
                        cmd.Dispose();
                    }
                    catch
                    {
                        MessageBox.Show("Podczas pobierania listy kosztów przelewu wystąpiły błędy!");
                    }
                    finally
                    {
                        cmd.Dispose();
                    }

                    // The counterparty account is used as stored; its letter prefix is read below
                    // and written again with :59:.
                    string numerKonta = Convert.ToString(wiersz["KontoKontrahent"]);


                    if (PierwszyWiersz)
                    {
                        PierwszyWiersz = false;

                        // The header lists the company name, the batch sum with a comma separator,
                        // and the row count. For example, amounts of 1500.5 and 200 give
                        // ":02:1700,50".
                        wynik += znakLini + ":01:" + conwert26(Convert.ToString(wiersz["Firma1"]));
                        wynik += znakLini + ":02:" + sumaPaczki.ToString("############0.00").Replace(".", ",");
                        wynik += znakLini + ":03:" + dset.Tables[0].Rows.Count.ToString();
                        string krajKonta = "";
                        // The :04: value is the company SWIFT or, if that is empty, 8 characters
                        // of the company account from index 2. A placeholder of eleven x
                        // characters is used when both are empty.
                        if (Convert.ToString(wiersz["SWIFTFirma"]) == "")
                            krajKonta = BankOperator.MySubstring(Convert.ToString(wiersz["KontoFirma"]), 2, 8);

                        else
                            krajKonta = Convert.ToString(wiersz["SWIFTFirma"]);

                        if (krajKonta == "") krajKonta = "xxxxxxxxxxx";

                        wynik += znakLini + ":04:" + krajKonta;
                        wynik += znakLini + ":05:" + conwert26(Convert.ToString(wiersz["Firma1"]));
                        // Extra company lines are added only when not blank after conwert26, and
                        // they carry no tag.
                        if (conwert26(Convert.ToString(wiersz["Firma2"])).Trim() != "")
                            wynik += znakLini + conwert26(Convert.ToString(wiersz["Firma2"]));

                        if (conwert26(Convert.ToString(wiersz["Firma3"])).Trim() != "")
                            wynik += znakLini + conwert26(Convert.ToString(wiersz["Firma3"]));

                        if (conwert26(Convert.ToString(wiersz["Firma4"])).Trim() != "")
                            wynik += znakLini + conwert26(Convert.ToString(wiersz["Firma4"]));

                        wynik += znakLini + ":07:" + conwert26(sPlik).ToUpper() + "\n";
                        // The counter is reset so the first message gets sequence number 1.
                        iloscRekordow = 0;
                    }
                    else
                        wynik += "$";

                    iloscRekordow += 1;

                    // The basic header joins the sender's SWIFT, padded by DodajSpacje with its
                    // spaces turned into x, then "0001" and a six-character sequence number whose
                    // padding spaces become zeros.
                    wynik += znakLini + "{1:F01";
                    if (Convert.ToString(wiersz["SWIFTFirma"]) == "")
                        wynik += MySubstring(Convert.ToString(wiersz["KontoFirma"]), 2, 8) + "xxxx"; //numer konta
                    else
                        wynik += DodajSpacje(Convert.ToString(wiersz["SWIFTFirma"]), 12, "P").Replace(" ", "x");

                    wynik += "0001" + DodajSpacje((iloscRekordow).ToString(), 6, "L").Replace(" ", "0");
                    // The receiver's SWIFT is padded the same way inside block 2. "{4:" opens the
                    // text block, which the "-}" line at the end of the loop closes.
                    wynik += "}{2:I100" + DodajSpacje((Convert.ToString(wiersz["SWIFTKontrahent"])), 12, "P").Replace(" ", "x") + "N1" + "}{4:";
                    // The :20: reference is today's date followed by eight zeros, so it is the
                    // same for every message in one file.
                    wynik += znakLini + ":20:" + DateTime.Now.ToString("yyyyMMdd") + "00000000";
                    DateTime data = Convert.ToDateTime(wiersz["Termin"]); //bierzemy datę terminu płatności

                    // :32A: holds the due date as yyMMdd, the currency and the amount with a
                    // comma. For example, 2500 EUR gives "EUR2500,00" after the date.
                    wynik += znakLini + ":32A:" + data.ToString("yyMMdd");

                    wynik += Convert.ToString(wiersz["Waluta"]).ToUpper();
                    wynik += Convert.ToDouble(wiersz["Kwota"]).ToString("############0.00").Replace(".", ",");

                    // Company lines here are written without conwert26, unlike those in the
                    // header.
                    wynik += znakLini + ":50:" + Convert.ToString(wiersz["Firma1"]);
                    if (Convert.ToString(wiersz["Firma2"]).Trim() != "") wynik += znakLini + Convert.ToString(wiersz["Firma2"]);
                    if (Convert.ToString(wiersz["Firma3"]).Trim() != "") wynik += znakLini + Convert.ToString(wiersz["Firma3"]);
                    if (Convert.ToString(wiersz["Firma4"]).Trim() != "") wynik += znakLini + Convert.ToString(wiersz["Firma4"]);


                    wynik += znakLini + ":52D:" + Convert.ToString(wiersz["KontoFirma"]);
                    string numer = Convert.ToString(wiersz["KontoFirma"]);
                    string strOsrodek = "";

                    //wywalanie kowdu miedzynarodowego jezeli jest
                    if (numer.Length > 2)
                    {
                        string tmp = numer.Substring(0, 1);
                        if (tmp != "0" && tmp != "1" && tmp != "2" && tmp != "3" && tmp != "4" && tmp != "5" &&
                            tmp != "6" && tmp != "7" && tmp != "8" && tmp != "9")
                        {
                            numer = numer.Substring(1);
                        }
                        tmp = numer.Substring(0, 1);
                        if (tmp != "0" && tmp != "1" && tmp != "2" && tmp != "3" && tmp != "4" && tmp != "5" &&
                            tmp != "6" && tmp != "7" && tmp != "8" && tmp != "9")
                        {
                            numer = numer.Substring(1);
                        }
                    }

                    // strOsrodek collects the first and second characters of the counterparty
                    // account when they are not digits. For example, "DE8937..." gives "DE".
                    if (numerKonta.Length > 2)
                    {
                        string litera = numerKonta.Substring(0, 1);

                        if (litera != "0" && litera != "1" && litera != "2" && litera != "3" && litera != "4" && litera != "5" &&
                            litera != "6" && litera != "7" && litera != "8" && litera != "9")
                        {
                            strOsrodek = litera;
                        }
                        litera = numerKonta.Substring(1, 1);
                        if (litera != "0" && litera != "1" && litera != "2" && litera != "3" && litera != "4" && litera != "5" &&
                            litera != "6" && litera != "7" && litera != "8" && litera != "9")
                        {
                            strOsrodek += litera;
                        }
                    }
                    // The company account without its prefix is followed by the currency and
                    // amount again.
                    wynik += znakLini + numer;

                    wynik += znakLini + Convert.ToString(wiersz["Waluta"]).ToUpper() + Convert.ToDouble(wiersz["Kwota"]).ToString("############0.00").Replace(".", ",");


                    // This line holds fifteen spaces, then the letter prefix twice with a space
                    // between, as in "               DE DE".
                    wynik += znakLini + "               " + strOsrodek + " " + strOsrodek;


                    wynik += znakLini + ":57A:" + Convert.ToString(wiersz["SWIFTKontrahent"]);

                    // :59: carries the counterparty account with any prefix kept, then four name
                    // lines, which are always written even when blank.
                    wynik += znakLini + ":59:/" + numerKonta;
                    wynik += znakLini + conwert26(Convert.ToString(wiersz["Kontrahent1"])).ToUpper();
                    wynik += znakLini + conwert26(Convert.ToString(wiersz["Kontrahent2"])).ToUpper();
                    wynik += znakLini + conwert26(Convert.ToString(wiersz["Kontrahent3"])).ToUpper();
                    wynik += znakLini + conwert26(Convert.ToString(wiersz["Kontrahent4"])).ToUpper();

                    wynik += znakLini + ":70:" + conwert26(Convert.ToString(wiersz["Szczegol1"])).ToUpper();
                    wynik += znakLini + conwert26(Convert.ToString(wiersz["Szczegol2"])).ToUpper();
                    wynik += znakLini + conwert26(Convert.ToString(wiersz["Szczegol3"])).ToUpper();

                    // The xxx column decides the Id marker as in the PLN file, but here Szczegol4
                    // is not shortened to make room.
                    if (Convert.ToString(wiersz["xxx"]) == "0")
                        wynik += znakLini + conwert26(Convert.ToString(wiersz["Szczegol4"])).ToUpper() + "xxx" + Convert.ToString(wiersz["Id"]) + "xxx";
                    else
                        wynik += znakLini + conwert26(Convert.ToString(wiersz["Szczegol4"])).ToUpper();

                    // :71A: holds the cost found above, which is empty if neither lookup gave a
                    // value.
                    wynik += znakLini + ":71A:" + koszPrzelewu;
                    wynik += znakLini + ":72:00 00 00 00"; //dodatkowe dane
                    wynik += znakLini + "N";
                    wynik += znakLini + "-}";
                }

                dset.Dispose();
                cmd.Dispose();

                // The whole text is uppercased at the end, including the header name, the
                // placeholder SWIFT and the Id markers, which appear as "XXX".
                string[] plikiDoWyslania = { wynik.ToUpper() };

                return plikiDoWyslania;
            }
        }
    }
}
