/*
 * Loads the accounting system's settlement entries for one contractor into the Transakcje table of
 * a DataSet, keeping only the transactions whose SIDs are listed in a comma-separated string. The
 * DataSet schema comes from an embedded resource, and the data comes through late-bound COM
 * objects opened on the database handle from CreateDisp. For each matching entry, the source
 * document is fetched through PDokument objects that are cached in DispatchDok by year and storage
 * area. Contractor details are read by position through a SyncroSubject object, and a settlement
 * ID is worked out by PobierzDaneTransakcji. Errors are shown in a message box and make the method
 * return false.
 */
using System;
using System.Data;
using System.Data.OleDb;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using System.Collections.Generic;
using System.Xml.Xsl;

namespace TalveTec
{
    public partial class Integracja
    {
        /// <summary>
        /// Wczytuje schemat zestawu danych i uzupełnia tabelę Transakcje rozrachunkami kontrahenta z systemu księgowego.
        /// 
        /// ta porocedura  idkh ids  to  SID kontrahenta, SID-y transakcji oddzielone przecinkiem
        /// </summary>
        /// <param name="Ds">zestaw danych uzupełniany o transakcje</param>
        /// <param name="idkh">SID kontrahenta</param>
        /// <param name="ids">SID-y transakcji oddzielone przecinkiem</param>
        /// <returns>false, gdy integracja jest niedostępna lub wystąpił błąd</returns>
        public bool ZaladujTransakcjeDoGenerowaniaDzialan(DataSet Ds, int idkh, string ids)
        {
            bool retVal = true;
            Kursorek2 kursor = new Kursorek2(Kursorek2.E_Kursorki.IDC_WAIT, this);
            #region Sieczka na dwa pliki i serializacja do pustego zestawu danych
            // The schema is read before the integration check, so Ds gets its tables and columns
            // even when the method later returns false.
            System.Resources.ResourceManager resmngr = new System.Resources.ResourceManager("TalveTec.ProceduryTworzace", Assembly.GetExecutingAssembly());
            System.IO.TextReader tr = new System.IO.StringReader(resmngr.GetString("WindykacjaPremium.TranakcjeGenerowaniePrzypomnien"));
            Ds.ReadXmlSchema(tr);
            
            tr.Close();
            tr.Dispose();
            #endregion
            #region Moje obiekty

            object comObject = null;
            Type comObjectType = null;
            
            dynamic rozrachunKI = null;
            dynamic syncSubject = null;
            
            #endregion
            try
            {
                #region Integracja


                comObjectType = GetIntegracjaType();
                // The finally block still runs on this early return, so the wait cursor is reset.
                if (comObjectType == null)
                    return false;
                
                comObject = this.CreateDisp();
                Int32 ret = (Int32)comObjectType.InvokeMember("isOpen", System.Reflection.BindingFlags.InvokeMethod, null, comObject, null);

                // When isOpen is not positive, nothing is loaded and retVal stays true, so the
                // caller gets true with no new rows.
                if (ret > 0)
                {

                    kursor.ZerujKursor(this);
                    kursor.UstawKursor(Kursorek2.E_Kursorki.IDC_WAIT, this);

                    Int32 errorStatus = 0;

                    ids = ids.Replace("-", "");
                    var tabSIDZ = ids.Split(',');
                    var ArrayLis = new List<string>(tabSIDZ);

                    rozrachunKI = Activator.CreateInstance(Type.GetTypeFromProgID("MXDokFK.Rozrachunki", false));
                    rozrachunKI.SubjectType = Interop.MXDokFK.SubjectType.SUB_KONTRAHENCI;
                    rozrachunKI.SubjectPoz = idkh;

                    rozrachunKI.Open((Interop.MXDokFK.BtDatabase)comObject);
                    rozrachunKI.Load();
                    // A status of 0 means a current record exists. The loop below runs until
                    // MoveNext returns a non-zero status.
                    errorStatus = Convert.ToInt32(rozrachunKI.MoveFirst());

                    // The due date may be set to DBNull further down, and the schema column would
                    // otherwise reject that.
                    Ds.Tables["Transakcje"].Columns["TerminTr"].AllowDBNull = true;

                    syncSubject = Activator.CreateInstance(Type.GetTypeFromProgID("MXDokFK.SyncroSubject", false));
                    syncSubject.Open((Interop.MXDokFK.BtDatabase)comObject, 2);

                    while (errorStatus == 0)
                    {
                        double kwotaWal = Convert.ToDouble(rozrachunKI["kwotaWal"]);
                        int SIDTransakcji = Convert.ToInt32(rozrachunKI["IdTrans"]);
                        // Entries whose currency amount rounds to 0.00 are skipped. For example,
                        // 0.004 rounds to 0 and is left out even if its SID was requested.
                        if (Math.Round(Math.Abs(kwotaWal), 2) > 0 && ArrayLis.Contains(SIDTransakcji.ToString()))
                        {
                            DataRow row = Ds.Tables["Transakcje"].NewRow();
                            row["kurs"] = rozrachunKI["kurs"];
                            row["bufor"] = rozrachunKI["bufor"];
                            row["pozycja"] = rozrachunKI["pozycja"];
                            row["Faktura"] = rozrachunKI["dokSymbol"];
                            row["NumerEwid"] = Convert.ToString(rozrachunKI["dokSkrot"] + " " + Convert.ToString(rozrachunKI["dokNumer"]));
                            row["IdRok"] = rozrachunKI["dokRok"];
                            row["IdDok"] = rozrachunKI["dokId"];
                            int znakSIDDok = Convert.ToInt32(rozrachunKI["dokId"]);
                            // For documents still in the buffer, IdDok is stored negated: dokId 15
                            // becomes -15. znakSIDDok keeps the positive value and is used for
                            // GetByID.
                            if (Convert.ToString(row["bufor"]) == "1") row["IdDok"] = znakSIDDok * -1;
                            int rok = Convert.ToInt32(row["IdRok"]);

                            int bufor = rozrachunKI("bufor");

                            dynamic dispatchDok = null;

                            // Opened document objects are reused through DispatchDok. Buffer
                            // documents are keyed by the year and booked ones by the year plus 50.
                            // For example, for 2023 the keys are 2023 and 2073.
                            if (bufor == 1)
                            {
                                if (DispatchDok[rok] == null)
                                {
                                    dispatchDok = Activator.CreateInstance(Type.GetTypeFromProgID("MXDokFK.PDokument", false));
                                    dispatchDok.Open(rok.ToString() + ";bufor", (Interop.MXDokFK.BtDatabase)comObject);
                                    DispatchDok[rok] = dispatchDok;
                                }
                                else
                                {
                                    dispatchDok = DispatchDok[rok];
                                }
                            }
                            else
                            {
                                if (DispatchDok[rok + 50] == null)
                                {
                                    dispatchDok = Activator.CreateInstance(Type.GetTypeFromProgID("MXDokFK.PDokument", false));
                                    dispatchDok.Open(rok.ToString() + ";ksiegi", (Interop.MXDokFK.BtDatabase)comObject);
                                    DispatchDok[rok + 50] = dispatchDok;
                                }
                                else
                                {
                                    dispatchDok = DispatchDok[rok + 50];
                                }
                            }

                            // The shared cached object is cleared before each lookup, so values
                            // from the previous row do not carry over.
                            dispatchDok.Clear();
                            dispatchDok.GetByID(znakSIDDok);
                            row["KwotaDok"] = dispatchDok["kwota"];
                            row["KwotaDokW"] = dispatchDok["wkwota"];
                            row["DataDok"] = rozrachunKI["dokData"];
                            row["DataWpr"] = dispatchDok["datawpr"];
                            row["DataOper"] = dispatchDok["dataOper"];
                            row["opis"] = dispatchDok["tresc"];

                            #region oblicznie Id transakcji

                            double doRozlicznia = 0;
                            string opis = "";
                            int znakSIDTrA = 0;

                            int TranSID = rozrachunKI("IdTrans");
                            int cells = rozrachunKI("pozycja");
                            // Only znakSIDTrA from this call is written to the row; doRozlicznia
                            // and opis are not used afterwards.
                            PobierzDaneTransakcji(ref znakSIDTrA, ref doRozlicznia, ref opis, TranSID, znakSIDDok, row["DataDok"].ToString(), cells, bufor);
                            row["iddlarozliczen"] = znakSIDTrA;
                            #endregion

                            string waluta = Convert.ToString(rozrachunKI["Waluta"]);
                            if (waluta == "zł")
                            {
                                row["Waluta"] = "PLN";
                                waluta = "PLN";
                            }
                            else row["Waluta"] = waluta;

                            #region Pobierz dane kontrahenta XSD
                            int pozycjaKontrahenta = Convert.ToInt32(rozrachunKI["pozycja"]);
                            // Contractor fields below come from the record at the entry's pozycja,
                            // read through the single SyncroSubject opened before the loop.
                            syncSubject.GetRecByPoz(pozycjaKontrahenta);

                            row["Kod"] = syncSubject.Value["skrot"];
                            row["Nazwa"] = syncSubject.Value["nazwa"];
                            row["Miasto"] = syncSubject.Value["kodPocztowy"] + ' ' + syncSubject.Value["miejscowosc"];
                            // The flat number is appended as " m. " plus the number only when the
                            // field is not empty.
                            row["Ulica"] = syncSubject.Value["ulica"] + ' ' + syncSubject.Value["nrDomu"] + ((syncSubject.Value["nrMieszkania"] == string.Empty) ? string.Empty : (" m. " + syncSubject.Value["nrMieszkania"]));
                            row["Telefon1"] = syncSubject.Value["telefon1"];
                            row["Telefon2"] = syncSubject.Value["telefon2"];
                            row["Email"] = syncSubject.Value["email"];
                            row["Email2"] = "";
                            row["NIP"] = syncSubject.Value["nip"];
                            row["Kid"] = syncSubject.Value["pozycja"];
                            row["IdTr"] = rozrachunKI["IdTrans"];
                            row["KwotaTr"] = Convert.ToDouble(rozrachunKI["kwotaTrans"]);
                            row["WalutaTr"] = waluta;
                            row["DoRozlWal"] = Convert.ToDouble(rozrachunKI["kwotaWal"]);
                            row["DoRozlZl"] = Convert.ToDouble(rozrachunKI["kwota"]);
                            row["TerminTr"] = rozrachunKI["Termin"];

                            #endregion
                            // A due date in year 1900 is treated as no due date and replaced by
                            // DBNull.
                            if (Convert.ToDateTime(rozrachunKI["Termin"]).ToString("yyyy") == "1900")
                            {
                                row["TerminTr"] = DBNull.Value;
                            }

                            // This copy runs after the 1900 check, so DataOdsTr also becomes
                            // DBNull in that case.
                            row["DataOdsTr"] = row["TerminTr"];
                            Ds.Tables["Transakcje"].Rows.Add(row);
                        }
                        errorStatus = Convert.ToInt32(rozrachunKI.MoveNext());
                    }

                    // The database object is released here only after a completed pass through the
                    // open branch; in the finally block it is only set to null.
                    Marshal.ReleaseComObject(comObject);
                    comObject = null;
                }
                #endregion
            }
            catch (Exception e)
            {
                // Rows added before the failure stay in the table, and the method then returns
                // false.
                MessageBox.Show(e.Message);
                retVal = false;
            }
            finally
            {
                // The cursor is reset on every exit path, and both loop-level COM objects are
                // released if they were created.
                if (kursor != null) kursor.ZerujKursor(this);
                kursor = null;
                comObject = null;
                comObjectType = null;
                if (rozrachunKI != null) System.Runtime.InteropServices.Marshal.ReleaseComObject(rozrachunKI);
                rozrachunKI = null;
                if (syncSubject != null) System.Runtime.InteropServices.Marshal.ReleaseComObject(syncSubject);
                syncSubject = null;
            }

            return retVal;
        }
    }
}
