/*
 * Pulls accepted invoice notes from the LORLARIA service and mirrors them into the local
 * tbl_Lorlaria_Przelewy table, keyed by IdReferencjiLORLARIA. PrzepiszZEOD reads the company id,
 * endpoint and own NIP from local tables through WelvaNex.DajWartosc and initializes the shared
 * API_LORLARIA client. For each returned note it then either inserts a new row or rewrites the
 * existing one. Each note's VAT fields are normalized in place before the SQL text is built. A
 * separate tree click handler passes the clicked node to DrzewkoRun only once that node has become
 * the selection.
 */
using TalveTec.LORLARIA;
using System;
using System.Data.SqlClient;
using System.Linq;
using System.Windows.Forms;



namespace TalveTec
{
    public partial class frm_Rozrachunki2 : Form
    {
        /// <summary>
        /// Handles mouse clicks on the Drzewko tree; clicks that do not land on the current
        /// selection are ignored, so DrzewkoRun only ever receives the selected node.
        /// </summary>
        private void Drzewko_NodeMouseClick(object sender, TreeNodeMouseClickEventArgs e)
        {
            // We must get the selected node when the user releases
            // the mouse button, and not when the mouse button 
            // is pressed. Wait until the node is actually selected.
            if (!Drzewko.SelectedNode.Equals(e.Node)) return;
            DrzewkoRun(e.Node);
        }

        /// <summary>
        /// Synchronizes notes in one pass with no enclosing transaction: rows are written one
        /// statement at a time, so a failure midway keeps earlier inserts and updates and skips the
        /// rest of the list.
        /// </summary>
        public void PrzepiszZEOD()
        {
            // Marker compared against ProporcjaVAT in the update branch; a proportion equal to 100
            // is rewritten as 0.23.
            int vat23Int = 100;
            log.Log("PrzepiszZEOD()");
            try
            {
                SqlDataAdapter adapt = new SqlDataAdapter();
                {
                    // Each setting is read as a single scalar value; IdFirmy alone decides below
                    // whether any sync happens.
                    var IdFirmy = WelvaNex.DajWartosc("select LORLARIA_GuidFirmy from tbl_DaneIntegracji");
                    var adres = WelvaNex.DajWartosc("select LORLARIA_Endpoint from tbl_DaneIntegracji");
                    var mynip = WelvaNex.DajWartosc("select nip from tbl_wersja");
                    // An id of ten characters or fewer ends the method silently, with nothing
                    // fetched or written.
                    if (IdFirmy.Length > 10)
                    {
                        // The client must be initialized before APIClient and Autoryzacja are
                        // used; a false result also ends the method without any message.
                        bool inicjacja = API_LORLARIA.InitializeClient(IdFirmy, adres);
                        if (inicjacja)
                        {
                            log.Log("GetInvoiceNotes4Subs - start");
                            DateTime ? dataOd = null;
                            DateTime ? dataDo = null;
                            // Requests only Accepted notes for this installation's NIP; both date
                            // bounds are passed as null, and the other null and false arguments
                            // are passed as they stand.
                            var dokumenty = API_LORLARIA.APIClient.GetInvoiceNotes4Subs(TalveTec.API_LORLARIA.Autoryzacja, null, null, DocumentStatus.Accepted, dataOd, dataDo, null, null, false, false, mynip);
                            log.Log("GetInvoiceNotes4Subs - end");
                            foreach (InvoiceNoteNBViewModel row in dokumenty)
                            {
                                // Counts local rows carrying this reference to choose between
                                // insert and update; the count comes back as text and is compared
                                // as a string.
                                string szukaj = WelvaNex.DajWartosc("Select count(*) from tbl_Lorlaria_Przelewy where IdReferencjiLORLARIA ='" + SqlTekst(row.IdReferencjiLORLARIA) + "'");// do sprawdzania czy rekord istnieje
                                // Exactly "0" inserts and exactly "1" updates; any other count,
                                // such as "2", leaves the note unwritten. Both checks read the
                                // same szukaj value, so a row inserted here is not updated again
                                // in the same pass.
                                if (szukaj == "0")
                                {                                  
                                    // Notes with CzySp false are stored with a VAT of 0, and the
                                    // update branch applies the same rule.
                                    if (!row.CzySp) { row.VAT = 0; }
                                    // Example: a note arriving with ProporcjaVAT 100 is saved as
                                    // 0.23, while any other proportion is kept as received.
                                    if (row.ProporcjaVAT == 100) { row.ProporcjaVAT = .23M; }

                                    // Numeric values are turned into text with ToString, and any
                                    // comma is swapped for a dot, so 1234,56 reaches SQL Server as
                                    // 1234.56. Set dateformat ymd makes the server read date
                                    // strings in year-month-day order. Apostrophes are removed
                                    // outright from the description, contractor, NrEwid and
                                    // NrDokum, while the other text fields go through SqlTekst.
                                    string InsertStmt = @"set dateformat ymd INSERT INTO [dbo].[tbl_Lorlaria_Przelewy]
                                               ([opispozycji]
                                               ,[strona]
                                               ,[Termin]
                                               ,[korekta]
                                               ,[nip]
                                               ,[CzySp]
                                               ,[MPPFLAGS]
                                               ,[vat]
                                               ,[vatzRej]
                                               ,[ProporcjaVat]
                                               ,[SWIFT]
                                               ,[Stan]
                                               ,[Kwota]
                                               ,[Waluta]
                                               ,[Subtyp]
                                               ,[idSlownika]
                                               ,[Nr]
                                               ,[Kontrahent]
                                               ,[NrEwid]
                                               ,[NrDokum]
                                               ,[DataDok]
                                               ,[NrKonta]
                                               ,[Pozostalo]
                                               ,[RachunekId]
                                               ,[Znacznik]
                                               ,[Podpisy]
                                               ,[IdReferencjiLORLARIA]
                                               ,[RachunekKH])
                                         VALUES
                                               (
		                                     '" + row?.OpisPozycji?.Replace("'", "") + @"',
                                             '" + SqlTekst(row?.Strona) + @"', 
                                             '" + SqlTekst(Convert.ToString(row?.Termin)) + @"', 
                                             '" + SqlTekst(Convert.ToString(row?.Korekta)) + @"', 
                                             '" + SqlTekst(row?.NIP) + @"', 
                                             '" + row?.CzySp + @"', 
                                             '" + SqlTekst(Convert.ToString(row?.MPPFLAGS)) + @"', 
                                             '" + row?.VAT.ToString()?.Replace(",", ".") + @"', 
                                             '" + row?.VATzRej.ToString()?.Replace(",", ".") + @"', 
                                             '" + row?.ProporcjaVAT.ToString()?.Replace(",", ".") + @"', 
                                             '" + SqlTekst(row?.SWIFT) + @"', 
                                             '" + SqlTekst(row?.Stan) + @"', 
                                             '" + row?.Kwota.ToString().Replace(",", ".") + @"', 
                                             '" + SqlTekst(row?.Waluta) + @"', 
                                             '" + SqlTekst(row?.Subtyp) + @"', 
                                             '" + SqlTekst(Convert.ToString(row?.IdSlownika)) + @"',
                                             '" + SqlTekst(row?.Nr) + @"', 
                                             '" + row?.Kontrahent?.Replace("'", "") + @"', 
                                             '" + row?.NrEwid?.Replace("'", "") + @"', 
                                             '" + row?.NrDokum?.Replace("'", "") + @"', 
                                             '" + SqlTekst(Convert.ToString(row?.DataDok)) + @"', 
                                             '" + SqlTekst(row?.NrKonta) + @"', 
                                             '" + row?.Pozostalo.ToString()?.Replace(",", ".") + @"', 
                                             '" + SqlTekst(Convert.ToString(row?.RachunekId)) + @"',
                                             '" + SqlTekst(row?.Znacznik) + @"', 
                                             '" + SqlTekst(Convert.ToString(row?.Podpisy)) + @"', 
                                             '" + SqlTekst(row?.IdReferencjiLORLARIA) + @"', 
                                             '" + SqlTekst(row?.Rachunek) + @"')";
                                    // Logs the complete statement text, including every value,
                                    // before it runs.
                                    log.Log("Insert EOO" + InsertStmt);
                                    // DajWartosc also serves to execute the statement; its return
                                    // value is ignored here.
                                    WelvaNex.DajWartosc(InsertStmt);
                                }

                                // Repeats the insert branch's normalization, so an updated row
                                // holds the same values an insert would have stored.
                                if (szukaj == "1")
                                {
                                    //zerujemy rekoed ktory nie jest sp
                                    if (row?.CzySp == false) { row.VAT = 0; }
                                    // Same rule as the insert branch, written against vat23Int
                                    // instead of the literal 100.
                                    if (row?.ProporcjaVAT == vat23Int) {
                                        row.ProporcjaVAT = .23M;
                                    }
                                    // Rewrites every column, including the reference itself, and
                                    // matches on IdReferencjiLORLARIA. With exactly one existing
                                    // row, that row is fully replaced by the note's current API
                                    // values.
                                    string UpdateStmt = @"set dateformat ymd UPDATE [dbo].[tbl_Lorlaria_Przelewy] set
                                        [opispozycji]= '" + row?.OpisPozycji?.Replace("'", "") + @"',
                                        [strona]= '" + SqlTekst(row?.Strona) + "', " +
                                            "[Termin]= '" + SqlTekst(Convert.ToString(row?.Termin)) + @"', 
                                        [korekta]='" + SqlTekst(Convert.ToString(row?.Korekta)) + @"', 
                                        [nip]='" + SqlTekst(row?.NIP) + @"', 
                                        [CzySp]='" + row?.CzySp + @"', 
                                        [MPPFLAGS]= '" + SqlTekst(Convert.ToString(row?.MPPFLAGS)) + @"',
                                        [vat]=  '" + row?.VAT.ToString().Replace(",", ".") + @"', 
                                        [vatzRej]='" + row?.VATzRej.ToString().Replace(",", ".") + @"', 
                                        [ProporcjaVat]=  '" + row?.ProporcjaVAT.ToString().Replace(",", ".") + @"', 
                                        [SWIFT]=  '" + SqlTekst(row?.SWIFT) + @"', 
                                        [Stan]='" + SqlTekst(row?.Stan) + @"', 
                                        [Kwota]= '" + row?.Kwota.ToString()?.Replace(",", ".") + @"', 
                                        [Waluta]= '" + SqlTekst(row?.Waluta) + @"', 
                                        [Subtyp]= '" + SqlTekst(row?.Subtyp) + @"', 
                                        [idSlownika]='" + SqlTekst(Convert.ToString(row?.IdSlownika)) + @"',
                                        [Nr]= '" + SqlTekst(row?.Nr) + @"', 
                                        [Kontrahent]= '" + row?.Kontrahent?.Replace("'", "") + @"', 
                                        [NrEwid]= '" + row?.NrEwid?.Replace("'", "") + @"', 
                                        [NrDokum]= '" + row?.NrDokum?.Replace("'", "") + @"', 
                                        [DataDok]= '" + SqlTekst(Convert.ToString(row?.DataDok)) + @"', 
                                        [NrKonta]= '" + SqlTekst(row?.NrKonta) + @"', 
                                        [Pozostalo]='" + row?.Pozostalo.ToString().Replace(",", ".") + @"', 
                                        [RachunekId]= '" + SqlTekst(Convert.ToString(row?.RachunekId)) + @"',
                                        [Znacznik]=  '" + SqlTekst(row?.Znacznik) + @"', 
                                        [Podpisy]= '" + SqlTekst(Convert.ToString(row?.Podpisy)) + @"', 
                                        [IdReferencjiLORLARIA]=  '" + SqlTekst(row?.IdReferencjiLORLARIA) + @"',
                                        [RachunekKH]=  '" + SqlTekst(row?.Rachunek) + @"'
                                        where IdReferencjiLORLARIA=  '" + SqlTekst(row?.IdReferencjiLORLARIA) + @"'";
                                    // Its prefix differs from the insert log line, so the two
                                    // paths can be told apart in the log.
                                    log.Log("UPDATE LORLARIA" + UpdateStmt);
                                    WelvaNex.DajWartosc(UpdateStmt);
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Any exception from reading settings, the API call or a statement is shown to the
                // user with its message and stack trace and is not rethrown, so the caller sees
                // the method return normally.
                MessageBox.Show("Błąd w metodzie PrzepiszZLorlaria" + ex.Message + "\n" + ex.StackTrace);
            }
        }
    }
}
