/*
 * Reports how much of a document in an external invoice service has been paid. The amount comes
 * from a local position and is recorded in the local table tbl_lorlaria_rozliczenia.
 * InitializeClient must run first, because it fills the static APIClient and Autoryzacja that
 * every later service call reads. LORLARIA_PobierzRozliczenia looks up the document GUID, the
 * company GUID, the endpoint and the NIP, then reads the document's gross amount. It stores the
 * new amount locally unless an equal one is already stored, and sends the cumulative sum with a
 * fully-settled flag. If that report does not succeed, it removes the row it added.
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
using TalveTec.LORLARIA;
using System.Security.Cryptography.X509Certificates;
using System.Net.Http.Headers;

namespace TalveTec
{
    internal static class API_LORLARIA
    {
        /// <summary>
        /// Shared by every caller and replaced on each InitializeClient call, so a later call with
        /// another endpoint redirects all following requests.
        /// </summary>
        public static MAPWfInvoicesAPIClient APIClient { get; set; }

        /// <summary>
        /// Passed as the first argument of every service call, so the GUID and the login set here
        /// apply to all of them.
        /// </summary>
        public static Auth Autoryzacja { get; set; }



        /// <summary>
        /// Returns true only after the test call completes. Any exception, such as a malformed
        /// GUID, an unreachable endpoint or rejected credentials, is reported through ObslugaBledow
        /// and gives false.
        /// </summary>
        public static bool InitializeClient(string GuidFirmy, string Endpoint)
        {
            try
            {
                Autoryzacja = new Auth();
                // The log-in comes from the settings file ([Podstawowe] UzytkownikLORLARIA and
                // HasloLORLARIA); a key that is not set keeps the built-in admin / pass.
                string sUzytkownik = WelvaNex.CzytajINI("UzytkownikLORLARIA");
                string sHaslo = WelvaNex.CzytajINI("HasloLORLARIA");
                Autoryzacja.login = sUzytkownik != "" ? sUzytkownik : "admin";
                Autoryzacja.pass = sHaslo != "" ? sHaslo : "pass";

                // A value that is not in GUID format throws FormatException here, which the catch
                // turns into false.
                Autoryzacja.firmGuid = new Guid(GuidFirmy);

                // The 65,536,000-byte limit lets large responses through, where the binding
                // default is 65,536 bytes.
                APIClient = new MAPWfInvoicesAPIClient(new BasicHttpBinding() { MaxReceivedMessageSize = 65536000 }, new EndpointAddress(Endpoint));

                // The result is discarded. The call only proves that the endpoint and the
                // credentials work, since any exception it raises goes to the catch.
                APIClient.GetWFLocalDictEntities_Users(Autoryzacja);

                return true;
            }
            catch (Exception ex)
            {
                WelvaNex.ObslugaBledow(ex , "Błąd przy ustanawianiu połącznia z LORLARIA.");
                return false;
            }
        }


        /// <summary>
        /// Does nothing unless both the position's LORLARIA id and the company GUID are longer than
        /// 10 characters. A 36-character GUID passes, while empty or short values skip the whole
        /// exchange.
        /// </summary>
        public static void LORLARIA_PobierzRozliczenia(DtZapisy zap)
        {
            try
            {

                // The position is matched by comparing its id as text with zap.ID_XXX, with single
                // quotes doubled.
                string idRozliczany = WelvaNex.DajWartosc("select Id_LORLARIA from tbl_Pozycje where cast(id as varchar) = '" + zap.ID_XXX.ToString().Replace("'", "''") +  "' ");

                string GuidFirmy = WelvaNex.DajWartosc("select LORLARIA_GuidFirmy from tbl_DaneIntegracji");

                string LORLARIA_Endpoint = WelvaNex.DajWartosc("select LORLARIA_Endpoint from tbl_DaneIntegracji");

                string NIPFirmy = WelvaNex.DajWartosc("select nip from tbl_wersja");

                if (idRozliczany.Length > 10 && GuidFirmy.Length > 10)
                {
                    string idRozliczanySql = idRozliczany.Replace("'", "''");

                    InitializeClient(GuidFirmy,LORLARIA_Endpoint);

                    // Asks for accepted notes for this document and the company NIP. Only the
                    // Kwota of the first returned note is used as the gross amount.
                    var resp = APIClient.GetInvoiceNotes4Subs(Autoryzacja, null, null, DocumentStatus.Accepted, null, null, null, idRozliczany, false, false, NIPFirmy);

                    // Stays 0 when no note comes back, so any sum counts as fully settled. If the
                    // first note's Kwota is null, KwSum >= null is false and the flag stays false.
                    decimal? KwotaBrutto = 0;

                    if (resp != null)
                        if (resp.Length > 0)
                            if (resp[0] != null)
                                KwotaBrutto = resp[0]?.Kwota;


                    decimal RozKwota = Convert.ToDecimal(zap.Kwota);

                    // The decimal separator is turned into a dot for the SQL literal, so 1234,50
                    // becomes 1234.50.
                    string kw = Convert.ToDecimal(zap.Kwota).ToString().Replace(",", ".");


                    bool poprzednia = false;
                    // A row with the same document GUID and the same amount counts as already
                    // recorded, and then nothing is inserted or reported.
                    DataTable tab = WelvaNex.DajTabele("select * from [tbl_Lorlaria_rozliczenia] where guidDokLorlaria = '" + idRozliczanySql + "' and kwotaRozl = " + kw, "tbl_Rozliczenie");
                    if (tab.Rows.Count > 0)
                    {
                        poprzednia = true;
                    }
                    if (!poprzednia)
                    {

                        // The row is inserted before the report so that the sum below includes it.
                        // The finally block takes it back out if the report fails.
                        WelvaNex.DajWartosc("insert into tbl_lorlaria_rozliczenia (Data,GuidDokLorlaria,KwotaRozl) values (getdate(),'" + idRozliczanySql + "'," + kw + ")");
                        bool zgloszono = false;
                        try
                        {

                        string sumyKwot = WelvaNex.DajWartosc("select sum(kwotaRozl) from tbl_LORLARIA_Rozliczenia where GuidDokLorlaria = '" + idRozliczanySql + "'");



                        // The SQL sum is read with a dot and the invariant culture, whatever the
                        // current culture.
                        decimal KwSum = Convert.ToDecimal(sumyKwot.Replace(",", "."), System.Globalization.CultureInfo.InvariantCulture);

                        bool czyRozliczonyCałkowicie = false;
                        // Example: gross 1000, an earlier 400 stored and now 600 gives KwSum 1000,
                        // so the document is reported as fully settled.
                        if (KwSum >= KwotaBrutto)
                            czyRozliczonyCałkowicie = true;

                        // The cumulative sum of all local rows is sent, not only the current
                        // amount, together with the operation date from zap.
                        var resp2 = APIClient.SetInvoiceNotePayment(Autoryzacja, new Guid(idRozliczany), KwSum, czyRozliczonyCałkowicie, Convert.ToDateTime(zap.DataOperacji));

                        if (resp2.Success)
                        {
                            zgloszono = true;
                            log.Log("", "", "","LORLARIA_PobierzRozliczenia",97);
                        }
                        }
                        finally
                        {
                            // Runs when SetInvoiceNotePayment returned Success false or threw. It
                            // deletes the row just added by GUID and amount using parameters, and
                            // then any exception continues to the outer catch.
                            if (!zgloszono)
                                using (var cnn = new System.Data.SqlClient.SqlConnection(WelvaNex.CurrCnnStr))
                                using (var cmd = new System.Data.SqlClient.SqlCommand("delete from tbl_lorlaria_rozliczenia where GuidDokLorlaria = @Guid and KwotaRozl = @Kwota", cnn))
                                {
                                    cmd.Parameters.AddWithValue("@Guid", idRozliczany);
                                    cmd.Parameters.AddWithValue("@Kwota", RozKwota);
                                    cnn.Open();
                                    cmd.ExecuteNonQuery();
                                }
                        }



                    }

                }

            }
            catch (Exception ex)
            {
                // Every failure, including one from the clean-up delete, is only logged here and
                // not rethrown.
                log.Log(ex.Message + ex.StackTrace,"", "", "LORLARIA_PobierzRozliczenia",104);
            }
        }
    }
}
