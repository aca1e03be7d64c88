/*
 * Checks whether a contractor's bank account belongs to a given NIP on the VAT white list and
 * keeps one record per outcome in tbl_BialaListaPodatnikow. Check_RACHUNEK posts the cleaned NIP
 * and account to a JSON service and reads the answer into ResponseBL. If the request fails, it
 * asks the user whether to fall back to Check_RACHUNEK_OLD. Check_RACHUNEK_OLD queries the public
 * search by account and date and maps the answer onto RootObject, Result and Subject.
 * WyswietlNieAktywne runs after the checks: it reads the records made today for a package or
 * position and opens a window when any of them is not "OK".
 */
using System;
using System.Net.Http;
using System.ServiceModel;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using TalveTec;
using System.Data;
using LicenseServerModels.ViewModels;
using System.Runtime;
using System.Diagnostics;
using System.Net;
using System.Security.Cryptography.X509Certificates;
using System.Net.Http.Headers;
using System.Text.RegularExpressions;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Janus.Windows.GridEX;
using System.IO;
using System.Net.Mail;
using System.Data.SqlClient;



namespace TalveTec
{
    public class Representative
    {
        public string firstName { get; set; }
        public string lastName { get; set; }
        public string nip { get; set; }
        public object pesel { get; set; }
    }

    public class AuthorizedClerk
    {
        public string firstName { get; set; }
        public string lastName { get; set; }
        public string nip { get; set; }
        public object pesel { get; set; }
    }

    public class Partner
    {
        public string firstName { get; set; }
        public string lastName { get; set; }
        public string nip { get; set; }
        public object pesel { get; set; }
    }

    /// <summary>
    /// One subject from the public search response. Check_RACHUNEK_OLD compares its nip with the
    /// caller's NIP and stores its statusVat. Newtonsoft fills the properties by JSON name.
    /// </summary>
    public class Subject
    {
        public string name { get; set; }
        public string nip { get; set; }
        public string statusVat { get; set; }
        public string regon { get; set; }
        public object pesel { get; set; }
        public object krs { get; set; }
        public string residenceAddress { get; set; }
        public object workingAddress { get; set; }
        public List<object> representatives { get; set; }
        public List<object> authorizedClerks { get; set; }
        public List<object> partners { get; set; }
        public string registrationLegalDate { get; set; }
        public object registrationDenialBasis { get; set; }
        public object registrationDenialDate { get; set; }
        public object restorationBasis { get; set; }
        public object restorationDate { get; set; }
        public object removalBasis { get; set; }
        public object removalDate { get; set; }
        public List<string> accountNumbers { get; set; }
        public bool hasVirtualAccounts { get; set; }
    }

    /// <summary>
    /// Body of the search response. subjects drives one stored row per entry, and requestId is
    /// saved as KluczAPI.
    /// </summary>
    public class Result
    {
        public List<Subject> subjects { get; set; }
        public string requestId { get; set; }
    }

    /// <summary>
    /// Top-level object of the search response. Check_RACHUNEK_OLD deserializes into it, and a body
    /// without a "result" member leaves result null.
    /// </summary>
    public class RootObject
    {
        public Result result { get; set; }
    }
    public class Root
    {
        public string accountAssigned { get; set; }
        public string requestId { get; set; }
    }



    public static class BialaLista
    {

        /// <summary>
        /// Returns true only when the service reports the account as assigned and the OK row has
        /// been inserted. An empty NIP or account, a negative answer, a web error and any other
        /// exception all give false. So does a fallback through Check_RACHUNEK_OLD, even when that
        /// check finds the account.
        /// </summary>
        public static bool Check_RACHUNEK(string KH,string Nip, string Rachunek, DateTime data, string idPozycji)
        {
            bool ret = false;
            // Only digits and dots survive the cleaning. For example "PL 12-34 5678" becomes
            // "12345678" and "123-456-78-90" becomes "1234567890".
            Rachunek = Regex.Replace(Rachunek, "[^0-9.]", "");
            Nip = Regex.Replace(Nip, "[^0-9.]", "");
            try
            {
                log.Log("Check_RACHUNEK:(" + KH + "," + Nip + "," + Rachunek + "," + data.ToShortDateString() + "," + idPozycji.ToString() + ")" ,"","","Check_RACHUNEK",32);
                string insQuery = @"INSERT INTO [dbo].[tbl_BialaListaPodatnikow]
                                            ([IdPozycji]
                                            ,[NIP]
                                            ,[Rachunek]
                                            ,[KluczAPI]
                                            ,[Response]
                                            ,[DataSprawdzenia]
                                            , Kontrahent)
                                        VALUES
                                            (@IdPozycji,@NIP,@Rachunek,@KluczAPI,@Response,@DataSprawdzenia,@Kontrahent)";

                log.Log("1", "", "", "Check_RACHUNEK", 45);


                // Tested after cleaning, so input made only of letters or spaces also lands here.
                // It writes a "Brak na białej liście" row without any network call.
                if (string.IsNullOrEmpty(Nip) || string.IsNullOrEmpty(Rachunek))
                {
                    log.Log("0 - brak na białej liście (BRAK NIPU - LUB RACHUNKU) ", "", "", "Check_RACHUNEK", 48);
                    using (SqlConnection cnn = new SqlConnection(WelvaNex.CurrCnnStr))
                    {
                        using (SqlCommand cmd = new SqlCommand(insQuery, cnn))
                        {
                            cmd.Parameters.Add("@IdPozycji", SqlDbType.VarChar, 50).Value = idPozycji;
                            cmd.Parameters.Add("@NIP", SqlDbType.VarChar, 50).Value = Nip;
                            cmd.Parameters.Add("@Rachunek", SqlDbType.VarChar, 50).Value = Rachunek;
                            cmd.Parameters.Add("@KluczAPI", SqlDbType.VarChar, 50).Value = "";
                            cmd.Parameters.Add("@Response", SqlDbType.VarChar).Value = "Brak na białej liście";
                            cmd.Parameters.Add("@DataSprawdzenia", SqlDbType.DateTime, 50).Value = data;
                            cmd.Parameters.Add("@Kontrahent", SqlDbType.VarChar, 50).Value = KH;
                            cnn.Open();
                            cmd.ExecuteNonQuery();
                            cnn.Close();
                            // Returning inside the using blocks still disposes the command and the
                            // connection.
                            return false;
                        }
                    }

                }

                try
                {
                    log.Log("2", "", "", "Check_RACHUNEK", 69);


                        // The 20000 ms timeout covers both GetRequestStream and GetResponse. When
                        // it runs out, a WebException is thrown and caught below.
                        var request = (HttpWebRequest)WebRequest.Create("https://whitelistservice.example/CheckNipAndAccountNumber");
                        request.ContentType = "application/json";
                        request.Method = "POST";
                        request.Timeout = 20000;
                        using (var streamWriter = new StreamWriter(request.GetRequestStream()))
                        {
                            // The body is built by concatenation, for example
                            // {"nip":"1234567890","accountNumber":"1234..."}, from the cleaned
                            // values.
                            string json = "{\"nip\":\"" + Nip + "\",\"accountNumber\":\"" + Rachunek + "\"}";

                            streamWriter.Write(json);
                            log.Log(json, "", "", "Check_RACHUNEK", 82);
                        }
                        // Replaced by the deserialized answer. A body of "null" leaves cc null,
                        // which is why the test below uses null-conditional access.
                        ResponseBL cc = new ResponseBL();
                        var httpResponse = (HttpWebResponse)request.GetResponse();
                        using (var streamReader = new StreamReader(httpResponse.GetResponseStream()))
                        {
                            var result = streamReader.ReadToEnd();
                            cc = Newtonsoft.Json.JsonConvert.DeserializeObject<ResponseBL>(result);
                            log.Log(result, "", "", "Check_RACHUNEK", 91);
                        }
                        log.Log("3", "", "", "Check_RACHUNEK", 93);
                        // The comparison ignores case, so "True" and "true" both count. A missing
                        // cc or a missing accountAssigned falls to the negative branch.
                        if (cc?.accountAssigned?.ToLower() == "true")
                        {
                            log.Log("1 - jest na białej liście", "", "", "Check_RACHUNEK", 97);
                            using (SqlConnection cnn = new SqlConnection(WelvaNex.CurrCnnStr))
                            {
                                using (SqlCommand cmd = new SqlCommand(insQuery, cnn))
                                {
                                    cmd.Parameters.Add("@IdPozycji", SqlDbType.VarChar, 50).Value = idPozycji;
                                    cmd.Parameters.Add("@NIP", SqlDbType.VarChar, 50).Value = Nip;
                                    cmd.Parameters.Add("@Rachunek", SqlDbType.VarChar, 50).Value = Rachunek;
                                    // The key returned by the service is stored so that the
                                    // positive check can be traced later.
                                    cmd.Parameters.Add("@KluczAPI", SqlDbType.VarChar, 50).Value = cc.key;
                                    cmd.Parameters.Add("@Response", SqlDbType.VarChar).Value = "OK";
                                    cmd.Parameters.Add("@DataSprawdzenia", SqlDbType.DateTime, 50).Value = data;
                                    cmd.Parameters.Add("@Kontrahent", SqlDbType.VarChar, 50).Value = KH;
                                    cnn.Open();
                                    cmd.ExecuteNonQuery();
                                    cnn.Close();
                                }
                            }
                            ret = true;
                        }
                        else
                        {
                            // Any answer other than an assigned account, including a malformed
                            // one, is recorded as not on the list, and ret stays false.
                            log.Log("2 - brak na białej liście", "", "", "Check_RACHUNEK", 116);
                            using (SqlConnection cnn = new SqlConnection(WelvaNex.CurrCnnStr))
                            {
                                using (SqlCommand cmd = new SqlCommand(insQuery, cnn))
                                {
                                    cmd.Parameters.Add("@IdPozycji", SqlDbType.VarChar, 50).Value = idPozycji;
                                    cmd.Parameters.Add("@NIP", SqlDbType.VarChar, 50).Value = Nip;
                                    cmd.Parameters.Add("@Rachunek", SqlDbType.VarChar, 50).Value = Rachunek;
                                    cmd.Parameters.Add("@KluczAPI", SqlDbType.VarChar, 50).Value = "";
                                    cmd.Parameters.Add("@Response", SqlDbType.VarChar).Value = "Brak na białej liście";
                                    cmd.Parameters.Add("@DataSprawdzenia", SqlDbType.DateTime, 50).Value = data;
                                    cmd.Parameters.Add("@Kontrahent", SqlDbType.VarChar, 50).Value = KH;
                                    cnn.Open();
                                    cmd.ExecuteNonQuery();
                                    cnn.Close();
                                }
                            }

                        }
                    }
                catch (WebException exWE)
                {
                    log.Log("4", "", "", "Check_RACHUNEK", 136);
                    string plik = "";
                    try
                    {
                        // A timeout or a connection failure has no Response, so the call throws.
                        // The inner catch then puts the service text and the exception message
                        // into plik instead.
                        plik = new StreamReader(exWE.Response.GetResponseStream()).ReadToEnd();
                    }
                    catch (Exception xx)
                    {
                        plik = "Wystąpił błąd serwisu https://whitelistservice.example " + xx.Message;
                    }
                    // A modal dialog blocks until the user answers.
                    DialogResult dres = MessageBox.Show("Czy pobrać dane z pominięciem pliku płaskiego, bezpośrednio z bramki.", "Podczas sprawdzanie pliku płaskiego na https://whitelistservice.example/CheckNipAndAccountNumber wystąpił błąd...", MessageBoxButtons.YesNo, MessageBoxIcon.Warning);
                    if (dres == DialogResult.Yes)
                    {
                        // Check_RACHUNEK_OLD writes its own rows, so this path returns before the
                        // error row below is inserted.
                        Check_RACHUNEK_OLD(KH, Nip, Rachunek, data, idPozycji);
                        return false;
                    }
                    else
                    {
                        // When the user declines, the error row below is written and the method
                        // returns false.
                        ret = false;

                    }

                    log.Log("3", "", "", "Check_RACHUNEK", 157);
                    log.Log(exWE?.InnerException?.Message , "", "", "Check_RACHUNEK", 158);
                    log.Log("Check_RACHUNEK:( " + idPozycji + "," + Nip + "," + Rachunek + "," + data.ToShortDateString() + "," + idPozycji.ToString() + KH , "","","Check_RACHUNEK",160);
                    using (SqlConnection cnn = new SqlConnection(WelvaNex.CurrCnnStr))
                    {
                        using (SqlCommand cmd = new SqlCommand(insQuery, cnn))
                        {
                            cmd.Parameters.Add("@IdPozycji", SqlDbType.VarChar, 50).Value = idPozycji;
                            cmd.Parameters.Add("@NIP", SqlDbType.VarChar, 50).Value = Nip;
                            cmd.Parameters.Add("@Rachunek", SqlDbType.VarChar, 50).Value = Rachunek;
                            cmd.Parameters.Add("@KluczAPI", SqlDbType.VarChar, 50).Value = "";
                            string tt = "";
                            // The service's body or the inner-catch text is preferred over the
                            // WebException message. Each goes through MySubstring with 0 and 130
                            // and UsunZbedneZnaki, commas are removed, and the result is wrapped
                            // as Błąd(...).
                            if (plik != "")
                                tt = "Błąd(" + BankOperator.UsunZbedneZnaki(BankOperator.MySubstring( plik, 0, 130)).Replace(",", "") + ")";
                            else
                                tt = "Błąd(" + BankOperator.UsunZbedneZnaki(BankOperator.MySubstring(exWE.Message, 0, 130)).Replace(",", "") + ")";

                            log.Log(tt, "", "", "Check_RACHUNEK", 176);
                            cmd.Parameters.Add("@Response", SqlDbType.VarChar).Value = tt;
                            cmd.Parameters.Add("@DataSprawdzenia", SqlDbType.DateTime, 50).Value = data;
                            cmd.Parameters.Add("@Kontrahent", SqlDbType.VarChar, 50).Value = KH;
                            string test = insQuery;
                            // Builds a readable copy of the INSERT with the values put in place,
                            // used only for logging. The executed command still sends the values
                            // as parameters.
                            foreach (System.Data.SqlClient.SqlParameter par in cmd.Parameters)
                            {
                                log.Log(par.ParameterName + "     " + par.Value.ToString(), "", "", "Check_RACHUNEK", 185);
                                test = test.Replace(par.ParameterName, "'" + par.Value.ToString() + "'");
                                log.Log(test, "", "", "Check_RACHUNEK", 188);
                            }
                            log.Log(test, "", "", "Check_RACHUNEK", 190);
                            log.Log("cnn.Open()", "", "", "Check_RACHUNEK", 193);
                            cnn.Open();
                            log.Log("cmd.ExecuteNonQuery()", "", "", "Check_RACHUNEK", 195);
                            cmd.ExecuteNonQuery();
                            log.Log("cnn.Close();", "" ,"","Check_RACHUNEK",197);
                            cnn.Close();
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                log.Log("5", "", "", "Check_RACHUNEK", 206);
                StackTrace st = new StackTrace(ex, true);
                // The last frame of an exception's trace is the frame of this method, so the line
                // shown is where the failing call was made here. Without debug symbols it is 0.
                string file = st.GetFrame(st.FrameCount - 1).GetFileLineNumber().ToString();
                // Answering No closes the message, and Yes shows the full stack trace in a second
                // box.
                if ( MessageBox.Show("Podczas sprawdzania białej listy wystąpiły błędy: \n\n" + ex.Message + "\n\n W linii " + file + "\n\nWyświetlić szczegóły?", "Błąd...", MessageBoxButtons.YesNo, MessageBoxIcon.Error) == DialogResult.No)
                { }
                else
                {
                    MessageBox.Show(ex.StackTrace, "Wystąpił błąd podczas sprawdzania białej listy", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
            return ret;
        }


        /// <summary>
        /// Fallback check without a return value. It looks the account up for the given date and
        /// writes one row per subject found, a "B.D." row when none is found, or an error row on
        /// failure. When the INI switch is set it does nothing at all.
        /// </summary>
        public static void Check_RACHUNEK_OLD(string KH,  string Nip, string Rachunek, DateTime data, string idPozycji)
        {
            string plik = "";
            try
            {
                log.Log("Check_RACHUNEK:( " +KH + ","+ Nip + "," + Rachunek + "," + data.ToShortDateString() + "," + idPozycji.ToString() ,"","","Check_RACHUNEK_OLD",228);
                string insQuery = @"INSERT INTO [dbo].[tbl_BialaListaPodatnikow]
                                            ([IdPozycji]
                                            ,[NIP]
                                            ,[Rachunek]
                                            ,[KluczAPI]
                                            ,[Response]
                                            ,[DataSprawdzenia]
                                            , Kontrahent)
                                        VALUES
                                            (@IdPozycji,@NIP,@Rachunek,@KluczAPI,@Response,@DataSprawdzenia,@Kontrahent)";

                // A PominSprawdzanieBialejListy value of "1" in section Podstawowe skips the
                // lookup entirely, and no row is written.
                if (IniOperator.CzytajIni(WelvaNex.GlbalIni, "Podstawowe", "PominSprawdzanieBialejListy") != "1")
                {
                    string adres = "";
                    try
                    {
                        using (HttpClient client = new HttpClient())
                        {
                            // Only dashes are removed from the NIP here. When called from
                            // Check_RACHUNEK it is already reduced to digits and dots, which
                            // matters for the nip comparison below.
                            Nip = Nip.Replace("-", "");
                            Rachunek = Rachunek.Replace(" ", "");
                            Rachunek = Regex.Replace(Rachunek, "[^0-9.]", "");
                            // The date in the query string is sent as yyyy-MM-dd, independent of
                            // the current culture.
                            adres = "https://wl-api.mf.gov.pl/api/search/bank-account/" + Rachunek + "?date=" + data.ToString("yyyy-MM-dd", System.Globalization.CultureInfo.InvariantCulture);

                            log.Log( adres, "", "", "Check_RACHUNEK_OLD", 256);


                            log.Log("test1", "", "", "Check_RACHUNEK_OLD", 262);
                            // The 5-second limit is shorter than the main check's. Blocking on
                            // .Result turns a timeout into an AggregateException, which the catch
                            // below records.
                            client.Timeout = new TimeSpan(0, 0, 0, 5);
                            HttpResponseMessage response = client.GetAsync(adres).Result;
                            log.Log("test2", "", "", "Check_RACHUNEK_OLD", 265);
                            // The body is read whatever the HTTP status. It is kept in plik so
                            // that an error row can quote it if parsing or saving fails.
                            string resp = response.Content.ReadAsStringAsync().Result;
                            log.Log("test3", "", "", "Check_RACHUNEK_OLD", 267);
                            plik = resp.ToString();
                            log.Log("test4", "", "", "Check_RACHUNEK_OLD", 269);
                            // If the body has no result or no subjects, the foreach below throws.
                            // The catch then records the body and the message as an error row.
                            RootObject ro = JsonConvert.DeserializeObject<RootObject>(resp);
                            log.Log("test5", "", "", "Check_RACHUNEK_OLD", 272);
                            // The lookup is by account only. Each subject found is stored under
                            // the caller's NIP with its statusVat when the subject's own nip matches,
                            // and as not on the list otherwise.
                            foreach (Subject onePz in ro.result?.subjects)
                            {
                                log.Log("1", "", "", "Check_RACHUNEK_OLD", 278);
                                using (SqlConnection cnn = new SqlConnection(WelvaNex.CurrCnnStr))
                                {
                                    using (SqlCommand cmd = new SqlCommand(insQuery, cnn))
                                    {
                                        cmd.Parameters.Add("@IdPozycji", SqlDbType.VarChar, 50).Value = idPozycji;
                                        cmd.Parameters.Add("@NIP", SqlDbType.VarChar, 50).Value = Nip;
                                        cmd.Parameters.Add("@Rachunek", SqlDbType.VarChar, 50).Value = Rachunek;
                                        // Every row from one lookup carries the same requestId, or
                                        // an empty string when it is absent.
                                        cmd.Parameters.Add("@KluczAPI", SqlDbType.VarChar, 50).Value = ro.result.requestId ?? "";
                                        cmd.Parameters.Add("@Response", SqlDbType.VarChar).Value = onePz?.nip == Nip ? onePz?.statusVat : "Brak na białej liście";
                                        cmd.Parameters.Add("@DataSprawdzenia", SqlDbType.DateTime, 50).Value = data;
                                        cmd.Parameters.Add("@Kontrahent", SqlDbType.VarChar, 50).Value = KH;
                                        cnn.Open();
                                        cmd.ExecuteNonQuery();
                                        cnn.Close();
                                    }
                                }
                            }
                            // A present but empty subject list gives a single row with "B.D." in
                            // both KluczAPI and Response. A non-empty list never adds this row.
                            if (ro.result?.subjects.Count == 0)
                            {
                                log.Log("2", "", "", "Check_RACHUNEK_OLD", 299);
                                using (SqlConnection cnn = new SqlConnection(WelvaNex.CurrCnnStr))
                                {
                                    using (SqlCommand cmd = new SqlCommand(insQuery, cnn))
                                    {
                                        cmd.Parameters.Add("@IdPozycji", SqlDbType.VarChar, 50).Value = idPozycji;
                                        cmd.Parameters.Add("@NIP", SqlDbType.VarChar, 50).Value = Nip;
                                        cmd.Parameters.Add("@Rachunek", SqlDbType.VarChar, 50).Value = Rachunek;
                                        cmd.Parameters.Add("@KluczAPI", SqlDbType.VarChar, 50).Value = "B.D.";
                                        cmd.Parameters.Add("@Response", SqlDbType.VarChar).Value = "B.D.";
                                        cmd.Parameters.Add("@DataSprawdzenia", SqlDbType.DateTime, 50).Value = data;
                                        cmd.Parameters.Add("@Kontrahent", SqlDbType.VarChar, 50).Value = KH;
                                        cnn.Open();
                                        cmd.ExecuteNonQuery();
                                        cnn.Close();
                                   }
                                }

                            }

                        }

                    }
                    catch (Exception ex)
                    {
                        // Rows already written by the loop stay in place. This handler adds one
                        // more row with KluczAPI "Błąd".
                        log.Log("3", "", "", "Check_RACHUNEK_OLD", 324);
                        log.Log(ex?.InnerException?.Message, "", "", "Check_RACHUNEK_OLD", 325);
                        log.Log("Check_RACHUNEK:( " + idPozycji + "," + Nip + "," + Rachunek + "," + data.ToShortDateString() + "," + idPozycji.ToString() + KH , "", "", "Check_RACHUNEK_OLD", 327);
                        using (SqlConnection cnn = new SqlConnection(WelvaNex.CurrCnnStr))
                        {
                            using (SqlCommand cmd = new SqlCommand(insQuery, cnn))
                            {
                                cmd.Parameters.Add("@IdPozycji", SqlDbType.VarChar, 50).Value = idPozycji;
                                cmd.Parameters.Add("@NIP", SqlDbType.VarChar, 50).Value = Nip;
                                cmd.Parameters.Add("@Rachunek", SqlDbType.VarChar, 50).Value = Rachunek;
                                cmd.Parameters.Add("@KluczAPI", SqlDbType.VarChar, 50).Value = "Błąd";
                                // The body comes first, then the exception message. The joined
                                // text goes through MySubstring with 0 and 130 and
                                // UsunZbedneZnaki, and commas are removed.
                                string tt = "Błąd(" + BankOperator.UsunZbedneZnaki(BankOperator.MySubstring(plik + ex.Message, 0, 130)).Replace(",", "") + ")";
                                log.Log(tt, "", "", "Check_RACHUNEK_OLD", 338);
                                cmd.Parameters.Add("@Response", SqlDbType.VarChar).Value = tt;
                                cmd.Parameters.Add("@DataSprawdzenia", SqlDbType.DateTime, 50).Value = data;
                                cmd.Parameters.Add("@Kontrahent", SqlDbType.VarChar, 50).Value = KH;
                                // Builds a readable copy of the INSERT for the log only. The
                                // command itself still uses parameters.
                                string test = insQuery;
                                foreach (System.Data.SqlClient.SqlParameter par in cmd.Parameters)
                                {
                                    log.Log(par.ParameterName + "     " + par.Value.ToString(), "", "", "Check_RACHUNEK_OLD", 347);
                                    test = test.Replace(par.ParameterName, "'" + par.Value.ToString() + "'");
                                    log.Log(test, "", "", "Check_RACHUNEK_OLD", 350);
                                }
                                log.Log(test, "", "", "Check_RACHUNEK_OLD", 352);
                                log.Log("cnn.Open()", "", "", "Check_RACHUNEK_OLD", 353);
                                cnn.Open();
                                log.Log("cmd.ExecuteNonQuery()", "", "", "Check_RACHUNEK_OLD", 355);
                                cmd.ExecuteNonQuery();
                                log.Log("cnn.Close();", "" ,"","Check_RACHUNEK_OLD",357);
                                cnn.Close();
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                log.Log("4", "", "", "Check_RACHUNEK_OLD", 365);
                StackTrace st = new StackTrace(ex, true);
                string file = st.GetFrame(st.FrameCount - 1).GetFileLineNumber().ToString();
                if (MessageBox.Show("Podczas sprawdzania białej listy wystąpiły błędy: \n\n" + ex.Message + "\n\n W linii " + file + "\n\nWyświetlić szczegóły?", "Błąd...", MessageBoxButtons.YesNo, MessageBoxIcon.Error) == DialogResult.No)
                { }
                else
                {
                    MessageBox.Show(ex.StackTrace, "Wystąpił błąd podczas sprawdzania białej listy wystąpiły", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
        }


        /// <summary>
        /// idPaczki is accepted either as a package id, matched through tbl_paczkipozycje, or
        /// directly as a position id. Only records checked on the current server date are read.
        /// </summary>
        public static void WyswietlNieAktywne(DateTime data, string idPaczki)
        {
            // Null becomes an empty string and single quotes are doubled before the value goes
            // into the query text.
            string idPaczkiSql = (idPaczki ?? "").Replace("'", "''");

            // set dateformat ymd fixes date parsing for this batch. The left join keeps records
            // with no matching position, because isnull lets them pass the slownik and pochodzenie
            // filters. The package name comes from the first active link, and rows are ordered
            // newest first.
            string sel = @"set dateformat ymd select b.nip , b.rachunek, b.kontrahent, b.response,b.kluczApi,b.dataSprawdzenia,
                      (select nazwaPaczki from tbl_paczki where id = (select top 1 idPaczki from tbl_PaczkiPozycje where IdPozycji = p.Id and akt = 1) and akt = 1 ) as nazwaPaczki
                       from [tbl_BialaListaPodatnikow] b 
left join tbl_pozycje p on b.idpozycji = p.id 
where ((idpozycji in (select idpozycji from tbl_paczkipozycje where idpaczki='" + idPaczkiSql + "'))  or  (b.idpozycji = '" + idPaczkiSql + "'))  and cast(dataSprawdzenia as date) = cast(getdate() as date ) and isnull(p.slownik,'') != 'P' and isnull(p.pochodzenie,'') != '1' order by datasprawdzenia desc ";

            DataTable tab = WelvaNex.DajTabele(sel, "BialaLista");

            // No rows from today means nothing is shown.
            if (tab.Rows.Count > 0)
            {
                // Every row is tested. The window opens when any result is not "OK", and it
                // then lists all rows.
                if(tab.Rows.Cast<DataRow>().Any(r => r["response"]?.ToString() != "OK"))
                {
                    // The table is placed in ParametrArray before the window is opened, so this
                    // order has to stay. Rows from Check_RACHUNEK_OLD hold statusVat or "B.D."
                    // instead of "OK", and a NULL response reads as an empty string, so all of
                    // these open the window too.
                    WelvaNex.ParametrArray = new Object[] { tab };
                    WelvaNex.WywolajOkno(WelvaNex.E_Okna.BialaLista);
                }
            }
        }
    }
    /// <summary>
    /// Public fields that Newtonsoft fills by matching JSON names. Check_RACHUNEK reads
    /// accountAssigned as text and stores key as KluczAPI.
    /// </summary>
    class ResponseBL
    {
        public string NIP;
        public string accountNumber;
        public string accountAssigned;
        public string key;
    }
}
