/*
 * Writes a foreign-currency ISO 20022 pain.001.001.03 transfer file for one batch. DajDanePlikuWAL
 * takes a free file name from ZnajdzPlik, loads the batch rows through
 * BankOperator.UstawZapytanieDa, and writes a header followed by one payment-information block per
 * row, each holding a single transaction. For every row it reads the charge bearer from the
 * database, first from the bank-system mapping and then, if set, from the position itself. It
 * resolves debtor and creditor countries from PobierzKrajePoSwift or from a letter prefix on the
 * account. A row whose country cannot be resolved stops the file and returns null.
 */
using System.Data.SqlClient;
using System.Data;
using System;
using System.Windows.Forms;
using System.Xml;

namespace TalveTec
{
    partial class BankOperator
    {
        /// <summary>
        /// Klasa odpowiedzialna za płatności SEPA w Mbank
        /// </summary>
        internal partial class SEPA_MBANK
        {
            /// <summary>
            /// Returns a one-element array holding sSysBank, which stays empty. It returns null
            /// when the client identifier is missing or a row's bank country cannot be resolved.
            /// Writing errors are caught and shown, and the array is still returned afterwards.
            /// </summary>
            public string[] DajDanePlikuWAL(ref SqlConnection cnn)
            {
                string sSysBank = "";

                // Szukamy pierwszego pliku dla tej sesji i tworzymy go.
                this.sPlik = this.ZnajdzPlik("USD");
                // Keeps the path from the last occurrence of sFileName onward; the directory is
                // prepended again from sKatalog when writing. If sFileName does not occur,
                // LastIndexOf gives -1 and Substring throws.
                int idx = this.sPlik.LastIndexOf(sFileName);
                this.sPlik = this.sPlik.Substring(idx);

                // Jeszcze tylko utworzenie źródła tal danych i samego rekordu
                SqlDataAdapter da = new SqlDataAdapter();

                // Rows are selected by lIdPaczki. The connection is attached after
                // UstawZapytanieDa sets the command, and Fill opens it if needed and restores its
                // state.
                BankOperator.UstawZapytanieDa(ref da, this.lIdPaczki);
                da.SelectCommand.Connection = cnn;                           // Łączymy source danych z bazą danych
                DataSet ds = new DataSet();          // tworzymy nowy zestaw danych
                da.Fill(ds);                         // wypełniamy zestaw danych danymi

                // One Random instance serves MsgId and every PmtInfId in the file.
                Random rnd = new Random();

                try
                {
                    // Dla wszystkich rekordów to samego typu powtarzamy schemat zapisu pliku
                    using (XmlWriter xw = XmlWriter.Create(this.sKatalog + "\\" + this.sPlik))
                    {

                        string Nspace = "urn:iso:std:iso:20022:tech:xsd:pain.001.001.03";

                        xw.WriteStartDocument();

                        // The root uses the urn2 prefix for the pain.001.001.03 namespace, and the
                        // xmlns:urn2 attribute below declares the same binding explicitly.
                        xw.WriteStartElement("urn2", "Document", Nspace);
                        xw.WriteAttributeString("xmlns", "xsi", null, "http://www.w3.org/2001/XMLSchema-instance");
                        xw.WriteAttributeString("xmlns", "urn2", null, "urn:iso:std:iso:20022:tech:xsd:pain.001.001.03");
                        // Pairs the namespace with the schema file name. It relies on the xsi
                        // prefix declared just above.
                        xw.WriteAttributeString("xsi", "schemaLocation", null, "urn:iso:std:iso:20022:tech:xsd:pain.001.001.03 pain.001.001.03.xsd");
                        xw.WriteStartElement("CstmrCdtTrfInitn", Nspace);
                        // grupa nagłówka .......
                        xw.WriteStartElement("GrpHdr", Nspace);

                        xw.WriteStartElement("MsgId", Nspace);
                        // The fixed "CDCSEPA" text, followed by a random 100 to 998 value and the
                        // current-culture short date and time.
                        xw.WriteValue("CDCSEPA" + Convert.ToString(rnd.Next(100, 999)) + "-" + DateTime.Now.ToShortDateString() + "-" + DateTime.Now.ToShortTimeString());
                        xw.WriteEndElement();

                        xw.WriteStartElement("CreDtTm", Nspace);
                        // WriteValue(DateTime) produces the XML Schema dateTime form, independent
                        // of regional settings.
                        xw.WriteValue(DateTime.Now);
                        xw.WriteEndElement();

                        xw.WriteStartElement("NbOfTxs", Nspace);
                        // The header carries no control sum here. NbOfTxs is the row count, which
                        // matches one PmtInf with one transaction per row.
                        xw.WriteValue(ds.Tables[0].Rows.Count);
                        xw.WriteEndElement();

                        xw.WriteStartElement("InitgPty", Nspace);

                        xw.WriteStartElement("Nm", Nspace);
                        // The identifier for the first row's IdSystemBankowyOK is used for the
                        // whole file. When it is empty, the method returns null and the writer is
                        // closed on what has been written so far.
                        string idKlienta = WelvaNex.DajWartosc("Select idKlienta from tbl_WybraneSystemy where id = " + ds.Tables[0].Rows[0]["IdSystemBankowyOK"]?.ToString());
                        if (idKlienta == "")
                        {
                            MessageBox.Show("Nie wypełnione pole identyfikator kontrahenta, aby je wypełnić należy z menu ustawień wybrać istniejący system bankowy (SEPA) i kliknąć 'Ustawienia'");
                            return null;
                        }
                        xw.WriteValue(idKlienta);
                        xw.WriteEndElement();


                        xw.WriteStartElement("Id", Nspace);

                        xw.WriteStartElement("OrgId", Nspace);
                        xw.WriteStartElement("Othr", Nspace);
                        xw.WriteStartElement("Id", Nspace);

                        // The same identifier is repeated as the organisation id, here without a
                        // scheme name.
                        xw.WriteValue(idKlienta);
                        xw.WriteEndElement();

                        xw.WriteEndElement();
                        xw.WriteEndElement();
                        xw.WriteEndElement();

                        xw.WriteEndElement();
                        // Closing GrpHdr here makes each row's PmtInf below a sibling of the
                        // header inside CstmrCdtTrfInitn.
                        xw.WriteEndElement();


                        foreach (DataRow row in ds.Tables[0].Rows)   /////////////////////////////////////// Wszystkie rekordy płatności z tej paczki !!!!!!!
                        {

                            // Grupa płatności .......
                            // Tu będą ‘rekordy’ na płatności tego samego typu .

                            #region czescWspolna

                            string sPowr = "";

                            // ustalanie kto płaci kto jest powracalny a kto stracony
                            SqlConnection SQLcnn1 = new SqlConnection(WelvaNex.CurrCnnStr);
                            // First source of the charge bearer: the KosztPrzelewu of the bank
                            // system that the row's IdSystemBankowy maps to through
                            // tbl_mapowanieKont.
                            SqlCommand SQLsqlcmd1 = new SqlCommand("select w.KosztPrzelewu from tbl_WybraneSystemy w inner join tbl_mapowanieKont m on w.id = m.idSystem  where m.id = @IdSystemBankowy", SQLcnn1);
                            SQLsqlcmd1.Parameters.AddWithValue("@IdSystemBankowy", row["IdSystemBankowy"]);

                            try
                            {
                                SQLcnn1.Open();
                                // Convert.ToString turns both a null result and DBNull into an
                                // empty string, so no match or a NULL column leaves sPowr as "".
                                sPowr = Convert.ToString(SQLsqlcmd1.ExecuteScalar());
                            }

                            catch
                            {
                                // After this dialog sPowr stays empty and the row is still
                                // written.
                                MessageBox.Show("Podczas pobierania listy kosztów przelewu wystąpiły błędy!");
                            }

                            finally
                            {
                                // A new connection is opened per row and closed here whether or
                                // not the query succeeded.
                                SQLcnn1.Close();
                                SQLcnn1.Dispose();
                                SQLsqlcmd1.Dispose();
                            }

                            string sSql1 = "Select * from tbl_Pozycje";
                            da = new SqlDataAdapter(sSql1, WelvaNex.CurrCnnStr);

                            try
                            {
                                SQLcnn1 = new SqlConnection(WelvaNex.CurrCnnStr);
                                // Second source: the position's own KosztPrzelewu. It replaces the
                                // mapped value only when it is neither null nor empty.
                                SQLsqlcmd1 = new SqlCommand("select KosztPrzelewu from tbl_Pozycje w where w.id = @Id", SQLcnn1);
                                SQLsqlcmd1.Parameters.AddWithValue("@Id", row["Id"]);
                                try
                                {
                                    SQLcnn1.Open();
                                    // ExecuteScalar returns null when no row matches and DBNull
                                    // for a NULL column, whose text is empty; both keep the
                                    // earlier value. Each check runs the query again, so it runs
                                    // up to three times per row.
                                    if (SQLsqlcmd1.ExecuteScalar() != null)
                                    {
                                        if (SQLsqlcmd1.ExecuteScalar().ToString() != "")
                                        {
                                            sPowr = Convert.ToString(SQLsqlcmd1.ExecuteScalar());
                                        }
                                    }
                                }

                                catch
                                {
                                }

                                finally
                                {
                                    SQLcnn1.Close();
                                    SQLcnn1.Dispose();
                                    SQLsqlcmd1.Dispose();
                                }
                                da.Dispose();
                            }

                            catch
                            {
                                // Reports only failures while creating the connection or command;
                                // query errors are absorbed by the empty inner catch.
                                MessageBox.Show("Podczas pobierania listy kosztów przelewu wystąpiły błędy!");
                            }

                            finally
                            {
                                da.Dispose();
                            }


                            #endregion
                            // Grupa płatności .......
                            xw.WriteStartElement("PmtInf", Nspace);

                            xw.WriteStartElement("PmtInfId", Nspace);
                            // Adds the row's index in the table, so the third row gives
                            // "<random>-2-<date>-<time>". Ids within one file therefore differ
                            // even when the random draws match.
                            xw.WriteValue(Convert.ToString(rnd.Next(100, 999)) + "-" + Convert.ToString(ds.Tables[0].Rows.IndexOf(row)) + "-" + DateTime.Now.ToShortDateString() + "-" + DateTime.Now.ToShortTimeString());
                            xw.WriteEndElement();

                            xw.WriteStartElement("PmtMtd", Nspace);
                            xw.WriteValue("TRF");
                            xw.WriteEndElement();

                            xw.WriteStartElement("ReqdExctnDt", Nspace);
                            // 2014-09-10


                            bool parsed = DateTime.TryParse(row["termin"].ToString(), out DateTime dt);

                            // Each row gets its own execution date from termin. When termin is
                            // empty or cannot be parsed, today's date is used.
                            var tr = parsed ? dt.ToString("yyyy-MM-dd") : DateTime.Now.ToString("yyyy-MM-dd");
                            xw.WriteValue(tr);
                            xw.WriteEndElement();


                            xw.WriteStartElement("Dbtr", Nspace);

                            xw.WriteStartElement("Nm", Nspace);
                            xw.WriteValue(row["Firma1"].ToString());
                            xw.WriteEndElement();


                            xw.WriteStartElement("PstlAdr", Nspace);
                            string SWIFT = row["SwiftFirma"].ToString();
                            string SWIFT_KH = row["SwiftKontrahent"].ToString();
                            // Both lookups run before the address is finished, so either one can
                            // stop the file while this row's Dbtr element is still open.
                            var krajeF = BankOperator.PobierzKrajePoSwift(SWIFT);
                            var krajeK = BankOperator.PobierzKrajePoSwift(SWIFT_KH);
                            string KontoFirma = row["KontoFirma"].ToString().Replace(" ", "");
                            string KontoKH = row["KontoKontrahent"].ToString().Replace(" ", "");
                            int a;
                            string kraj = "";
                            string kraj1 = "";
                            kraj = krajeF?.KrajBanku ?? "";
                            kraj1 = krajeK?.KrajBanku ?? "";
                            // The lookup counts as missing when its Id is 0 or its country is
                            // empty. In that case an account starting with a non-digit pair, such
                            // as "DE8937...", supplies "DE". A numeric start shows a message and
                            // returns null without finishing the document.
                            if(krajeF.Id == 0 || string.IsNullOrEmpty(krajeF.KrajBanku))
                            {
                                if(!int.TryParse(KontoFirma.Substring(0, 2), out a))
                                {
                                    kraj = KontoFirma.Substring(0, 2);
                                }
                                else
                                {
                                    MessageBox.Show($"Nie wypełnione definicje Swift ({SWIFT}), dotyczy pozycji w kwocie: " + Math.Round(Convert.ToDecimal(row["Kwota"]), 2).ToString() + row["waluta"]?.ToString() + " utworzonej: " + row["DataUtworzenia"].ToString().Remove(10) + ".\nProszę wypełnić dane w Definicjach Swift dostępnych w menu Kartoteki lub przed numerem konta.");
                                    return null;
                                }
                            }
                            // The same rule applies to the creditor. It is checked before the
                            // debtor address is finished, so a creditor without a country also
                            // aborts the file.
                            if (krajeK.Id == 0 || string.IsNullOrEmpty(krajeK.KrajBanku))
                            {
                                if (!int.TryParse(KontoKH.Substring(0, 2), out a))
                                {
                                    kraj1 = KontoKH.Substring(0, 2);
                                }
                                else
                                {
                                    MessageBox.Show($"Nie wypełnione definicje Swift KH ({SWIFT_KH}), dotyczy pozycji w kwocie: " + Math.Round(Convert.ToDecimal(row["Kwota"]), 2).ToString() + row["waluta"]?.ToString() + " utworzonej: " + row["DataUtworzenia"].ToString().Remove(10) + ".\nProszę wypełnić dane w Definicjach Swift dostępnych w menu Kartoteki lub przed numerem konta.");
                                    return null;
                                }
                            }
                            xw.WriteStartElement("Ctry", Nspace);
                            // kraj is the lookup country when there is one, otherwise the
                            // two-letter account prefix.
                            xw.WriteValue(kraj);
                            xw.WriteEndElement();

                            xw.WriteStartElement("AdrLine", Nspace);
                            xw.WriteValue(row["Firma3"].ToString());
                            xw.WriteEndElement();
                           
                            xw.WriteStartElement("AdrLine", Nspace);
                            xw.WriteValue(row["Firma4"].ToString());
                            xw.WriteEndElement();
                            xw.WriteEndElement();
                            xw.WriteEndElement();


                            xw.WriteStartElement("DbtrAcct", Nspace);

                            xw.WriteStartElement("Id", Nspace);

                            xw.WriteStartElement("IBAN", Nspace);
                            // A numeric account gets the resolved country in front, so kraj "PL"
                            // and "1234..." become "PL1234...". An account that already starts
                            // with letters is written unchanged.
                            if (int.TryParse(KontoFirma.Substring(0, 2), out a))
                            {
                                KontoFirma = kraj + KontoFirma;
                            }
                            xw.WriteValue(KontoFirma);
                            xw.WriteEndElement();

                            xw.WriteEndElement();
                            xw.WriteEndElement();


                            xw.WriteStartElement("DbtrAgt", Nspace);

                            xw.WriteStartElement("FinInstnId", Nspace);

                            xw.WriteStartElement("BIC", Nspace);
                            xw.WriteValue(row["SwiftFirma"].ToString()); // "RCBLPLPW"
                            xw.WriteEndElement();

                            xw.WriteEndElement();
                            xw.WriteEndElement();



                            xw.WriteStartElement("ChrgsAcct", Nspace);

                            xw.WriteStartElement("Id", Nspace);

                            xw.WriteStartElement("Othr", Nspace);
                            
                            // When KontoFirma starts with a non-digit pair, those two characters
                            // are dropped, so the charges account gets the bare number:
                            // "PL1234..." becomes "1234...".
                            if (!int.TryParse(KontoFirma.Substring(0, 2), out a))
                            {
                                KontoFirma = KontoFirma.Remove(0, 2);
                            }
                            xw.WriteStartElement("Id", Nspace);
                            xw.WriteValue(KontoFirma);
                            xw.WriteEndElement();

                            xw.WriteEndElement();
                            xw.WriteEndElement();
                            xw.WriteEndElement();


                            xw.WriteStartElement("CdtTrfTxInf", Nspace);

                            xw.WriteStartElement("PmtId", Nspace);

                            xw.WriteStartElement("EndToEndId", Nspace);
                            // Takes eight characters of a new GUID's text starting at index 2, so
                            // "12345678-9abc-..." gives "345678-9". The value is random and not
                            // linked to the row id.
                            xw.WriteValue(System.Guid.NewGuid().ToString().Substring(2, 8));
                            xw.WriteEndElement();

                            xw.WriteEndElement();


                            xw.WriteStartElement("PmtTpInf", Nspace);

                            xw.WriteStartElement("InstrPrty", Nspace);
                            // Instruction priority NORM is fixed for every transaction.
                            xw.WriteValue("NORM");
                            xw.WriteEndElement();

                            xw.WriteEndElement();


                            xw.WriteStartElement("Amt", Nspace);

                            xw.WriteStartElement("InstdAmt", Nspace);
                            xw.WriteAttributeString("Ccy", row["Waluta"].ToString());
                            // Rounded to two places with banker's rounding and written with a dot,
                            // so 10.125 becomes "10.12".
                            xw.WriteValue(Math.Round(Convert.ToDecimal(row["Kwota"]), 2).ToString().Replace(",", "."));
                            xw.WriteEndElement();

                            xw.WriteEndElement();


                            xw.WriteStartElement("ChrgBr", Nspace);
                            // The stored KosztPrzelewu text is written as it is; when both lookups
                            // gave nothing, the element is empty.
                            xw.WriteValue(sPowr);
                            xw.WriteEndElement();


                            xw.WriteStartElement("CdtrAgt", Nspace);

                            xw.WriteStartElement("FinInstnId", Nspace);

                            xw.WriteStartElement("BIC", Nspace);
                            // Unlike the debtor agent, the creditor agent gets only the BIC, with
                            // no country.
                            xw.WriteValue(row["SWIFTKontrahent"].ToString());
                            xw.WriteEndElement();

                            xw.WriteEndElement();
                            xw.WriteEndElement();


                            xw.WriteStartElement("Cdtr", Nspace);

                            xw.WriteStartElement("Nm", Nspace);
                            xw.WriteValue(row["Kontrahent1"].ToString());
                            xw.WriteEndElement();

                            xw.WriteStartElement("PstlAdr", Nspace);
                            // The creditor account gets the same country prefixing as the
                            // debtor's, but it is written under Othr/Id instead of an IBAN
                            // element, with the prefix included.
                            if (int.TryParse(KontoKH.Substring(0, 2), out a))
                            {
                                KontoKH = kraj1 + KontoKH;
                            }

                            xw.WriteStartElement("Ctry", Nspace);
                            // The resolved creditor country: the lookup result, or the account's
                            // letter prefix when the lookup is missing.
                            xw.WriteValue(kraj1);
                            xw.WriteEndElement();

                            xw.WriteStartElement("AdrLine", Nspace);
                            xw.WriteValue(row["Kontrahent3"].ToString());
                            xw.WriteEndElement();
                            
                            xw.WriteEndElement();
                            xw.WriteEndElement();


                            xw.WriteStartElement("CdtrAcct", Nspace);


                            xw.WriteStartElement("Id", Nspace);

                            xw.WriteStartElement("Othr", Nspace);

                            xw.WriteStartElement("Id", Nspace);
                            xw.WriteValue(KontoKH);
                            xw.WriteEndElement();

                            

                            xw.WriteEndElement();
                            xw.WriteEndElement();

                            xw.WriteEndElement();



                            xw.WriteStartElement("Purp", Nspace);

                            xw.WriteStartElement("Prtry", Nspace);
                            // A fixed proprietary purpose code, written for every transaction.
                            xw.WriteValue("FRGN");
                            xw.WriteEndElement();

                            xw.WriteEndElement();


                            xw.WriteStartElement("RmtInf", Nspace);
                            xw.WriteStartElement("Ustrd", Nspace);
                            // The four detail fields are joined with single spaces, so empty
                            // fields still leave their separators.
                            xw.WriteValue(row["Szczegol1"].ToString() + " " + row["Szczegol2"].ToString() + " " + row["Szczegol3"].ToString() + " " + row["Szczegol4"].ToString());
                            xw.WriteEndElement();
                            xw.WriteEndElement();


                            xw.WriteEndElement();

                            // Closing PmtInf after its single transaction gives one payment block
                            // per row.
                            xw.WriteEndElement();
                        }

                        xw.WriteEndElement();
                        // Closes CstmrCdtTrfInitn and then the root Document.
                        xw.WriteEndElement();


                        // Zamykamy dokument
                        xw.WriteEndDocument();
                    }
                    // Zapisujemy plik


                    var doc = new XmlDocument();                  // Wczytujemy zapisany plik aby zamienić go na format czytelny przez system bankowy
                    // The finished file is read back and saved in place; whitespace-only nodes
                    // were already dropped by Load, before PreserveWhitespace was set.
                    doc.Load(this.sKatalog + "\\" + this.sPlik);  // Wczytujemy plik
                    doc.PreserveWhitespace = true;
                    doc.Save(this.sKatalog + "\\" + this.sPlik);  // Jeżeli zmieniliśmy dokoment to go zapisujemy
                }
                catch (Exception err)
                {
                    // Any exception in the try lands here, including a failed Substring on an
                    // account shorter than two characters. Answering Yes also shows the stack
                    // trace, and the method then carries on to disposal and its normal return.
                    if (MessageBox.Show("Podczas tworzenia pliku xml wystąpiły błędy: \n\n" + err.Message + "\n\nWyświetlić szczegóły", "Tworzenie xml", MessageBoxButtons.YesNo, MessageBoxIcon.Error) == DialogResult.No)
                    { }
                    else
                        MessageBox.Show(err.StackTrace, "Wystąpił błąd przy tworzeniu xml", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }


                // Runs after both a normal write and a caught error, but not after the early null
                // returns.
                ds.Dispose();
                da.Dispose();

                // Zwracamy nazwę pliku
                string[] result = new string[] { sSysBank };
                return result;
            }

        }
    }
}
