/*
 * Form handlers for checking a transfer's status online, offering per-system cost options for
 * foreign currencies, entering split-payment VAT, exporting selected positions to an Excel file
 * and printing approved positions. Export and printing both reload each grid row from tbl_pozycje
 * by its id and build the same slash-tagged details text, cut into four pieces joined by "|", for
 * split-payment transfers. Printing draws up to four transfers onto each 700 by 1000 bitmap and
 * queues them in BitMapList; printDocument1_PrintPage then emits one bitmap per page, driven by
 * the AktualnaStrona and iloscStron fields that both methods share.
 */
using Janus.Windows.GridEX;
using System;
using System.Data;
using System.Data.SqlClient;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Printing;
using System.Runtime.Serialization.Json;
using System.Windows.Forms;

namespace TalveTec
{
    public partial class frm_Przelewy : Form
    {
        /// <summary>
        /// Asks the online banking service for the status of the transfer selected in the package
        /// positions grid and shows a message for each recognised status code; a code outside the
        /// six checked below shows nothing.
        /// </summary>
        private void mnu_sprawdzStatusToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                // Only the first selected row is used; with no selection this index throws and the
                // catch shows the generic failure message.
                int poz = gridEXPaczkiPozycje.SelectedItems[0].Position;
                var IdWeryfikacji = gridEXPaczkiPozycje.GetRow(poz).Cells["IdWeryfikacjiPrzelewu"].Text;
                var id = gridEXPaczkiPozycje.GetRow(poz).Cells["id"].Text;
                SqlConnection connection = new SqlConnection(WelvaNex.CurrCnnStr);
                // The joins keep the position only when its mapped bank system has the short code
                // 'BO', so an empty result means the account cannot be queried online.
                SqlDataAdapter adapter = new SqlDataAdapter("select * from tbl_pozycje p inner join tbl_MapowanieKont w on p.idSystemBankowy = w.id  inner join Tbl_WybraneSystemy s on w.idSystem = s.id where p.id=@id and s.Skrot = 'BO'", WelvaNex.CurrCnnStr);
                // Both connections use the same connection string; Fill opens and closes a closed
                // connection by itself, so no explicit Open or Close is needed.
                adapter.SelectCommand.Connection = connection;
                adapter.SelectCommand.Parameters.AddWithValue("@id", id);
                DataSet ds = new DataSet();
                adapter.Fill(ds);
                string sIdSystemu = "";
                if(ds.Tables[0].Rows.Count == 0)
                {
                    MessageBox.Show("Wybrane konto nie jest kontem On-Line");
                    return;
                }
                
                    
                // If the joins return several rows, the last row's idSystem wins.
                foreach (DataRow row in ds.Tables[0].Rows)
                {
                    sIdSystemu = Convert.ToString(row["idSystem"]);
                }
                    
                // A non-numeric or empty idSystem makes Convert.ToInt32 throw, which ends in the
                // generic failure message.
                var objekt = WelvaNex.GetOnLineBankingObjectByIdSystemu(Convert.ToInt32(sIdSystemu));
                var result = objekt.GetPaymentStatusReport(IdWeryfikacji);
                // Each status is compared as text, so the checks are independent and at most one
                // of them matches a given code.
                if (result.Status.ToString() == "PDNG")
                {
                    MessageBox.Show("Przelew oczekujący", "Status przelewu...", MessageBoxButtons.OK, MessageBoxIcon.Information, MessageBoxDefaultButton.Button1);
                }
                if (result.Status.ToString() == "BOOK")
                {
                    MessageBox.Show("Przelew zaksięgowany", "Status przelewu...", MessageBoxButtons.OK, MessageBoxIcon.Information, MessageBoxDefaultButton.Button1);
                }
                if (result.Status.ToString() == "INFO")
                {
                    MessageBox.Show("Brak informacji o statusie przelewu", "Status przelewu...", MessageBoxButtons.OK, MessageBoxIcon.Information, MessageBoxDefaultButton.Button1);
                }
                if (result.Status.ToString() == "ACTC")
                {
                    MessageBox.Show("Przelew wprowadzony", "Status przelewu...", MessageBoxButtons.OK, MessageBoxIcon.Information, MessageBoxDefaultButton.Button1);
                }
                if (result.Status.ToString() == "RJCT")
                {
                    MessageBox.Show("Przelew usunięty/anulowany", "Status przelewu...", MessageBoxButtons.OK, MessageBoxIcon.Information, MessageBoxDefaultButton.Button1);
                }
                if (result.Status.ToString() == "ACSP")
                {
                    MessageBox.Show("Przelew oczekuje na realizacje", "Status przelewu...", MessageBoxButtons.OK, MessageBoxIcon.Information, MessageBoxDefaultButton.Button1);
                }

            }
            catch
            {
                MessageBox.Show("Status nie został pobrany");
            }
        }

        /// <summary>
        /// Any change of the cost choice counts as an unsaved edit and unlocks the save button.
        /// </summary>
        private void cmb_KosztPrzelewu_SelectedIndexChanged(object sender, EventArgs e)
        {
            cmd_ZapiszPozycje.Enabled = true;
        }

        /// <summary>
        /// Refills the transfer cost combo from tbl_SloSystemy when the position's currency is not
        /// PLN, and shows or hides the combo with its label53 caption depending on whether the
        /// current system has any cost options.
        /// </summary>
        private void ZmianaWaluty(object sender, EventArgs e)
        {
            string Koszty ="";
            string[] ArrayKoszty = new string[] { "" };
            
            if (cmb_WalutaPozycje.Text == "PLN")
            {
            }
            else
            {
                string query = "Select * from tbl_SloSystemy";
                SqlDataAdapter adapter = new SqlDataAdapter(query, WelvaNex.CurrCnnStr);
                try
                {
                    // Rows are cleared first so that refilling the same named table does not leave
                    // the previous load's rows next to the new ones.
                    if (Ds.Tables["SloSystemyKoszty"] != null)
                    {
                        Ds.Tables["SloSystemyKoszty"].Rows.Clear();
                    }

                    adapter.Fill(Ds, "SloSystemyKoszty");
                    // The row is picked by the form's Skrot value; when no row matches, Koszty
                    // stays empty and the combo is hidden below.
                    DataRow[] dr = Ds.Tables["SloSystemyKoszty"].Select("Skrot ='" + Skrot + "'");
                    if (dr.Length != 0)
                    {
                        Koszty = dr[0]["KosztyPrzelewu"].ToString();
                        // The options are stored as one "|"-separated string, e.g. "A|B|C" becomes
                        // three combo items A, B and C; an empty segment still becomes an empty
                        // item.
                        ArrayKoszty = Koszty.Split(new string[] { "|" }, StringSplitOptions.None);

                        cmb_KosztPrzelewu.Items.Clear();
                        for (int i = 0; i < ArrayKoszty.Length; i++)
                        {
                            cmb_KosztPrzelewu.Items.Add(ArrayKoszty[i]);
                        }



                    }
                    // With no options for the system the cost choice is meaningless, so the combo
                    // and its caption are hidden.
                    if (Koszty == ""|| Koszty == null)
                    {
                        cmb_KosztPrzelewu.Visible = false;
                        label53.Visible = false;
                    }
                    else
                    {
                        cmb_KosztPrzelewu.Visible = true; 
                        label53.Visible = true;
                    }
                }
               
                catch
                {
                }
            }
            // Without a chosen bank account the cost choice is hidden whatever the currency,
            // including PLN.
            if (multiColumnCmbKontoBankowe.Text == "")
            {
                cmb_KosztPrzelewu.Visible = false;
                label53.Visible = false;
            }
        }

        private void P_PozycjeEdycja_Paint(object sender, PaintEventArgs e) { }

        private void cmd_Edytuj_Click(object sender, EventArgs e)
        {
            Szczegoly();
            Edycja();
        }

        /// <summary>
        /// Writes the rows selected in gridEXPozycje to an .xls file with 13 columns, rereading
        /// each row from the database so the file holds stored values rather than grid text.
        /// </summary>
        private void mnu_eksportujListęDoExcelaToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                SaveFileDialog saveFileDialog1 = new SaveFileDialog();
                saveFileDialog1.Title = "Zapis do pliku MSExcel....";
                saveFileDialog1.CheckFileExists = false;
                saveFileDialog1.AddExtension = true;
                saveFileDialog1.DefaultExt = "xls";
                saveFileDialog1.Filter = "Pliki MSExcel (*.xls)|*.xls|All files (*.*)|*.*";
                if (saveFileDialog1.ShowDialog() == DialogResult.Cancel) 
                    return;
                string FileName = saveFileDialog1.FileName;
                // The headers in napisy line up, in order, with the 13 entries filled into each
                // Dane row below.
                int[] Size = new int[] { 300, 300, 80, 80, 180, 180, 50, 70, 70, 100, 150 };
                string[] Type = new string[] { "String", "String", "String", "String", "String", "String", "String", "String", "String", "String", "String", "String", "String", "String" };
                string[] napisy = new string[] { "Kontrahent", "Szczegóły", "Kwota", "Waluta", "KontoFirma", "Konto Kontrahent", "Split Payment", "VAT ", "NrFaktury", "NIP", "Biala Lista", "Data", "Termin platnosci" };

                Kursorek2 kur = new Kursorek2(Kursorek2.E_Kursorki.IDC_WAIT, this);
                int licz = 0;
                // Selected rows are counted first to size Dane exactly; the second loop walks the
                // same rows in the same order, so LI never passes that count.
                GridEXRow[] rowss = gridEXPozycje.GetRows();
                foreach (GridEXRow rr in rowss)
                {
                    if (rr.Selected)
                    {
                        licz++;
                    }

                }
                string[][] Dane = new string[licz][];
                for (int i = 0; i < licz; i++)
                {
                    Dane[i] = new string[13];
                }

                int LI = 0;
                foreach (GridEXRow rr in rowss)
                {
                    if (rr.Selected)
                    {
                        // The subquery picks the newest API key of an OK white-list check whose
                        // NIP equals the position's NIP with hyphens removed and whose account
                        // matches from its first digit onward, so leading letters before the
                        // digits are ignored on both sides.
                        System.Data.DataTable tab2 = WelvaNex.DajTabele("select *, (select top 1 KluczAPI from tbl_BialaListaPodatnikow b where b.NIP = replace(p.NIP,'-','') and substring(b.Rachunek, PatIndex('%[0-9]%', b.Rachunek), len(b.Rachunek))  = substring(p.KontoKontrahent, PatIndex('%[0-9]%', p.KontoKontrahent), len(p.KontoKontrahent)) and Response = 'OK' order by DataSprawdzenia desc) as bialaLista from tbl_pozycje p where id = " + Convert.ToInt64(rr.Cells["id"].Text), "Przelew");

                        // The id came from the grid, so exactly one row is expected; an empty
                        // result throws here and ends in the error dialog.
                        DataRow drr = tab2.Rows[0];
                        string Szczegoly = "";

                        // The details text is built as
                        // "/VAT/<vat>/IDC/<nip>/INV/<invoice>/TXT/<free text>", with the four
                        // free-text lines appended one after another.
                        Szczegoly += "/VAT/" + drr["VAT"]?.ToString();
                        Szczegoly += "/IDC/" + drr["NIP"]?.ToString();

                        string Faktura = drr["NrFaktury"]?.ToString();

                        // The invoice number is passed through WelvaNex.WytnijWNawiasach after
                        // MySubstring with start 0 and length 33; when that leaves nothing, the
                        // first details line is used instead.
                        Faktura = WelvaNex.WytnijWNawiasach(MySubstring(Faktura, 0, 33));
                        if (Faktura == "") Faktura = MySubstring(Convert.ToString(drr["Szczegol1"]), 0, 35);

                        Szczegoly += "/INV/" + Faktura;
                        Szczegoly += "/TXT/" + MySubstring(Convert.ToString(drr["Szczegol1"]), 0, 35);
                        Szczegoly += MySubstring(Convert.ToString(drr["Szczegol2"]), 0, 35);
                        Szczegoly += MySubstring(Convert.ToString(drr["Szczegol3"]), 0, 35);
                        Szczegoly += MySubstring(Convert.ToString(drr["Szczegol4"]), 0, 35);
                        // Pipes are removed before joining so that the only "|" characters left
                        // are the four-piece separators added next.
                        Szczegoly = Szczegoly.Replace("|", "");

                        // The text is split into pieces starting at offsets 0, 35, 70 and 105,
                        // each with length 35, and joined with "|".
                        Szczegoly = MySubstring(Szczegoly, 0, 35) + "|" + MySubstring(Szczegoly, 35, 35) + "|" + MySubstring(Szczegoly, 70, 35) + "|" + MySubstring(Szczegoly, 105, 35);

                        // The four contractor name lines are concatenated without separators into
                        // one cell.
                        Dane[LI][0] = tab2.Rows[0]["Kontrahent1"]?.ToString() + tab2.Rows[0]["Kontrahent2"]?.ToString() + tab2.Rows[0]["Kontrahent3"]?.ToString() + tab2.Rows[0]["Kontrahent4"]?.ToString();
                        // Only split-payment rows get the tagged details text; other rows get
                        // their four plain details lines joined.
                        if (drr["czysp"].ToString() == "True") Dane[LI][1] = Szczegoly;
                        else Dane[LI][1] = tab2.Rows[0]["Szczegol1"]?.ToString() + tab2.Rows[0]["Szczegol2"]?.ToString() + tab2.Rows[0]["Szczegol3"]?.ToString() + tab2.Rows[0]["Szczegol4"]?.ToString();
                        // Amounts are written with two decimals, e.g. 1234.5 becomes "1234.50"
                        // using the current culture's decimal separator.
                        Dane[LI][2] = string.Format("{0:0.00}", drr["kwota"]);
                        Dane[LI][3] = drr["Waluta"]?.ToString();
                        string konto = tab2.Rows[0]["KontoFirma"]?.ToString().Replace(" ", "");
                        string kontokontrahent = tab2.Rows[0]["KontoKontrahent"]?.ToString().Replace(" ", "");
                        // A 26-character account number is regrouped as 2 then six groups of 4,
                        // e.g. "12345678901234567890123456" becomes "12 3456 7890 1234 5678 9012
                        // 3456"; other lengths keep their digits with spaces removed.
                        if (konto.Length == 26) konto = konto.Substring(0, 2) + " " + konto.Substring(2, 4) + " " + konto.Substring(6, 4) + " " + konto.Substring(10, 4) + " " + konto.Substring(14, 4) + " " + konto.Substring(18, 4) + " " + konto.Substring(22, 4);
                        if (kontokontrahent.Length == 26) kontokontrahent = kontokontrahent.Substring(0, 2) + " " + kontokontrahent.Substring(2, 4) + " " + kontokontrahent.Substring(6, 4) + " " + kontokontrahent.Substring(10, 4) + " " + kontokontrahent.Substring(14, 4) + " " + kontokontrahent.Substring(18, 4) + " " + kontokontrahent.Substring(22, 4);

                        Dane[LI][4] = konto;
                        Dane[LI][5] = kontokontrahent;
                        Dane[LI][6] = drr["czysp"].ToString() == "True" ? "TAK" : "NIE";
                        Dane[LI][7] = string.Format("{0:0.00}", drr["VAT"]);
                        Dane[LI][8] = Faktura;
                        Dane[LI][9] = drr["NIP"]?.ToString();
                        Dane[LI][10] = drr["BialaLista"]?.ToString();
                        // The first 10 characters of the date text are kept, e.g. the date part of
                        // a date-time string.
                        Dane[LI][11] = MySubstring(drr["DataUtworzenia"]?.ToString(), 0, 10);
                        Dane[LI][12] = MySubstring(drr["Termin"].ToString(), 0, 10);
                        LI++;
                    }
                }

                // The file is written only after every selected row has been read, so a failing
                // row aborts the export before anything is written.
                FileOperator.MakeXlsDokument(FileName, Size, Type, napisy, Dane);
                kur.ZerujKursor(this);
                kur = null;
            }
            catch (Exception ee)
            {
                // The message is shown first; the stack trace appears only when the user answers
                // Yes.
                if (MessageBox.Show("Wystąpiły błędy: \n\n" + ee.Message + "\n\nWyświetlić szczegóły?", "Błąd...", MessageBoxButtons.YesNo, MessageBoxIcon.Error) == System.Windows.Forms.DialogResult.No) { }
                else
                {
                    MessageBox.Show(ee.StackTrace, "Wystąpił błąd ", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
        }

        /// <summary>
        /// Shared change handler for the edit controls: while the edit panel is visible it runs the
        /// split-payment check first and only then unlocks saving.
        /// </summary>
        private void OdblokowaniePrzyciskuZapisz(object sender, EventArgs e)
        {
            if (P_PozycjeEdycja.Visible)
                if (!WalidujSplitPayment(txt_Vat.Text, txt_KwotaEdit.Text, txt_Waluta.Text, txt_NipBeneficjenta.Text)) return;
            cmd_ZapiszPozycje.Enabled = true;
        }

        /// <summary>
        /// Enables the VAT box when split payment is checked, otherwise disables it and resets its
        /// text to "0"; it returns true on every path, so callers always go on to enable saving.
        /// </summary>
        public bool WalidujSplitPayment(string Vat, string kwota, string Waluta, string NIP)
        {
            double douVat = 0;
            double douKwota = 0;
            double.TryParse(Vat, out douVat);
            double.TryParse(kwota, out douKwota);

            if (cb_splitPayment.Checked)
            {
                txt_Vat.Enabled = true;
            }
            else { txt_Vat.Enabled = false; txt_Vat.Text = "0"; }

            return true;
        }

        /// <summary>
        /// When split payment is switched on and no VAT has been entered yet, the VAT is filled in
        /// from the gross amount.
        /// </summary>
        private void cb_splitPayment_CheckStateChanged(object sender, EventArgs e)
        {
            double kwota = 0;
            double.TryParse(txt_KwotaEdit.Text, out kwota);           
                
            // "0", "0,00" and an empty box count as no VAT yet, so a value the user already typed
            // is not overwritten.
            if (cb_splitPayment.Checked && (txt_Vat.Text=="0" || txt_Vat.Text == "0,00" || txt_Vat.Text == ""))
            {
                // The VAT is taken as the tax share of a gross amount, e.g. 1230 * 0.23 / 1.23 =
                // 230; an unparsable amount gives 0.
                txt_Vat.Text = (kwota * .23 / 1.23).ToString();
            }
        }

        /// <summary>
        /// Unlike the check-state handler, every key release recomputes the VAT while split payment
        /// is on, replacing whatever the VAT box held.
        /// </summary>
        private void txt_KwotaEdit_KeyUp(object sender, KeyEventArgs e)
        {
            double kwota = 0;
            double.TryParse(txt_KwotaEdit.Text, out kwota);

            if (cb_splitPayment.Checked)
            {
                // The result uses default double formatting, so e.g. an amount of 100 gives about
                // 18.699 with all its digits rather than a rounded value.
                txt_Vat.Text = (kwota * .23 / 1.23).ToString();
            }
        }

        /// <summary>
        /// Shows a tooltip with the maximum VAT allowed and the VAT proportion, both read from the
        /// position's stored values or, when missing, derived from the gross amount.
        /// </summary>
        private void txt_Vat_MouseHover(object sender, EventArgs e)
        {
            // Set up the delays for the ToolTip.
            ToolTipVATSP.ToolTipTitle = "Split Payment dane z rozrachunków FK";

            ToolTipVATSP.UseFading = true;
            ToolTipVATSP.UseAnimation = true;
            ToolTipVATSP.IsBalloon = false;
            ToolTipVATSP.ShowAlways = true;
            ToolTipVATSP.AutomaticDelay = 10000;
            ToolTipVATSP.AutoPopDelay = 10000;
            ToolTipVATSP.InitialDelay = 500;
            ToolTipVATSP.ReshowDelay = 1000;

            // Single quotes are doubled so the id can sit inside the quoted SQL literals below.
            string idPozycji = txt_IDPozycje.Text.Replace("'", "''");
            // Every lookup runs a separate query for the same row. A "NULL" text result means no
            // such row (a new position), and MaxVAT is then cleared.
            if (WelvaNex.DajWartosc("Select MaxVat from tbl_pozycje where id = '" + idPozycji + "'") != "NULL") MaxVAT = WelvaNex.DajWartosc("Select round( MaxVat,2) from tbl_pozycje where id = '" + idPozycji + "'"); else MaxVAT = "";
            // The stored proportion is used only when it is neither "NULL" nor empty; otherwise
            // ProporcjaVAT keeps whatever value the field already held.
            if (WelvaNex.DajWartosc("Select ProporcjaVAT from tbl_pozycje where id = '" + idPozycji + "'") != "NULL" && WelvaNex.DajWartosc("Select ProporcjaVAT from tbl_pozycje where id = '" + idPozycji + "'") != "") ProporcjaVAT = WelvaNex.DajWartosc("Select ProporcjaVAT from tbl_pozycje where id = '" + idPozycji + "'");
            // An empty proportion falls back to a fixed default written with a comma as decimal
            // separator.
            if (ProporcjaVAT == "") ProporcjaVAT = "0,18699186991869921";
            ProporcjaVAT = ProporcjaVAT?.Replace(".", ",") ?? "0,18699186991869921";

            if (MaxVAT =="") MaxVAT = "0";
            if (Convert.ToDouble(MaxVAT) == 0)
            {
                MaxVAT = Math.Round(Convert.ToDouble(ProporcjaVAT)*Convert.ToDouble(txt_KwotaEdit.Text),2).ToString();
            }
            // Two decimals are always shown, e.g. 100 becomes "100.00" in the current culture's
            // separator; the "#" part prints no leading zero for values below 1.
            MaxVAT = string.Format("{0:#.00}", Convert.ToDecimal(MaxVAT));

            // The tooltip is anchored at the right edge of the VAT box and stays for 3000 ms.
            ToolTipVATSP.Show("Maksymalny możliwy VAT:   " + MaxVAT + cmb_WalutaPozycje.Text + "\nProporcja VAT z rejestrów FK:   " + ProporcjaVAT + ".", txt_Vat, txt_Vat.Size.Width, txt_Vat.Height, 3000);
        }

        /// <summary>
        /// Print handler: each call draws the next queued bitmap and tells the print engine whether
        /// another page follows.
        /// </summary>
        private void printDocument1_PrintPage(object sender, PrintPageEventArgs e)
        {
            // Worked case for 5 approved transfers: iloscStron is 2, so page 0 reports more pages
            // and page 1 is the last.
            if (AktualnaStrona < iloscStron - 1)
            {
                e.HasMorePages = true;
            }
            else
            {
                e.HasMorePages = false;
            }
            Point loc = new Point(100, 100);
            // The bound check lets an empty list print one blank page instead of failing on the
            // index.
            if (AktualnaStrona < BitMapList.Count) e.Graphics.DrawImage(BitMapList[AktualnaStrona], loc);
            AktualnaStrona++;
            // After the last page the queue and counter are reset, so a later print starts from an
            // empty list at page 0.
            if(!e.HasMorePages)
            {
                BitMapList.Clear();
                AktualnaStrona = 0;
            }

        }

        /// <summary>
        /// Draws every approved row of gridEXPozycje into page bitmaps, four transfers per bitmap,
        /// then prints them after the user confirms the printer dialog.
        /// </summary>
        private void mnu_wydrukToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                Kursorek2 kur = new Kursorek2(Kursorek2.E_Kursorki.IDC_WAIT, this);
                GridEXRow[] rowss = gridEXPozycje.GetRows();

                Font drawFont = new Font("Times New Roman", 11);
                Font drawFontBold = new Font("Times New Roman", 11, FontStyle.Bold);
                // Each transfer block takes 200 pixels of height, so four blocks fill 800 of the
                // bitmap's 1000 pixels.
                Image img = new Bitmap(700, 1000);
                Graphics drawing = Graphics.FromImage(img);

                drawing.Clear(Color.White);

                Brush drawBrush = new SolidBrush(Color.Black);

                int LI = 0;
                int YPdrukuj = 0;
                // Page state is reset here because printDocument1_PrintPage reads it; the loop
                // below counts pages up from 1.
                iloscStron = 1;
                HasMorePage = true;
                AktualnaStrona = 0;

                int LICZnaKartkePrzelew =0;
                // Approved rows are counted first so the loop can tell when it has drawn the last
                // one and must store a partly filled page.
                foreach (GridEXRow rr in rowss)
                {
                    if (rr.Cells["Zatw"].Value?.ToString() == "True")
                    {
                        LICZnaKartkePrzelew++;
                    }

                }
                // iloscPrzelewow counts transfers on the current page; past 4 it restarts at 1 and
                // a new page is counted, e.g. the 5th and 9th transfers each add a page.
                iloscPrzelewow = 0;
                foreach (GridEXRow rr in rowss)
                {
                    if (rr.Cells["Zatw"].Value?.ToString() == "True")
                    {
                        // Each row is reread by id; an empty result makes Rows[0] throw and the
                        // whole print ends in the error message.
                        System.Data.DataTable tab2 = WelvaNex.DajTabele("select * from tbl_pozycje where id = " + Convert.ToInt64(rr.Cells["id"].Text), "Przelew");

                        DataRow drr = tab2.Rows[0];
                        string Szczegoly = "";
                        Szczegoly += "/VAT/" + drr["VAT"]?.ToString();
                        Szczegoly += "/IDC/" + drr["NIP"]?.ToString();
                        string Faktura = drr["NrFaktury"]?.ToString();

                        Faktura = WelvaNex.WytnijWNawiasach(MySubstring(Faktura, 0, 33));
                        if (Faktura == "") Faktura = MySubstring(Convert.ToString(drr["Szczegol1"]), 0, 35);

                        Szczegoly += "/INV/" + Faktura;
                        Szczegoly += "/TXT/" + MySubstring(Convert.ToString(drr["Szczegol1"]), 0, 35);
                        Szczegoly += MySubstring(Convert.ToString(drr["Szczegol2"]), 0, 35);
                        Szczegoly += MySubstring(Convert.ToString(drr["Szczegol3"]), 0, 35);
                        Szczegoly += MySubstring(Convert.ToString(drr["Szczegol4"]), 0, 35);
                        Szczegoly = Szczegoly.Replace("|", "");

                        // Same four-piece details text as in the Excel export, drawn below only
                        // for split-payment transfers.
                        Szczegoly = MySubstring(Szczegoly, 0, 35) + "|" + MySubstring(Szczegoly, 35, 35) + "|" + MySubstring(Szczegoly, 70, 35) + "|" + MySubstring(Szczegoly, 105, 35);


                        // Positions in each block are fixed offsets from YPdrukuj: names at the
                        // top left, account at +90, details from +110, flags from +140, amount and
                        // date at x 480.
                        drawing.DrawString(drr["Kontrahent1"]?.ToString(), drawFont, drawBrush, 0, YPdrukuj + 25);
                        drawing.DrawString(drr["Kontrahent2"]?.ToString(), drawFont, drawBrush, 0, YPdrukuj + 40);
                        drawing.DrawString(drr["Kontrahent3"]?.ToString(), drawFont, drawBrush, 0, YPdrukuj + 55);
                        drawing.DrawString(drr["Kontrahent4"]?.ToString(), drawFont, drawBrush, 0, YPdrukuj + 70);
                        string konto = drr["KontoFirma"]?.ToString().Replace(" ", "");
                        string kontokontrahent = drr["KontoKontrahent"]?.ToString().Replace(" ", "");
                        // The same 26-character regrouping as in the export, 2 then six groups of
                        // 4.
                        if (konto.Length == 26) konto = konto.Substring(0, 2) + " " + konto.Substring(2, 4) + " " + konto.Substring(6, 4) + " " + konto.Substring(10, 4) + " " + konto.Substring(14, 4) + " " + konto.Substring(18, 4) + " " + konto.Substring(22, 4);
                        if (kontokontrahent.Length == 26) kontokontrahent = kontokontrahent.Substring(0, 2) + " " + kontokontrahent.Substring(2, 4) + " " + kontokontrahent.Substring(6, 4) + " " + kontokontrahent.Substring(10, 4) + " " + kontokontrahent.Substring(14, 4) + " " + kontokontrahent.Substring(18, 4) + " " + kontokontrahent.Substring(22, 4);
                        drawing.DrawString(kontokontrahent, drawFontBold, drawBrush, 0, YPdrukuj + 90);
                        if (drr["czysp"].ToString() == "True")
                        {
                            drawing.DrawString(MySubstring(Szczegoly, 0, 100), drawFont, drawBrush, 0, YPdrukuj + 110);
                            drawing.DrawString(MySubstring(Szczegoly, 100, 0), drawFont, drawBrush, 0, YPdrukuj + 125);
                        }
                        else
                        {
                            drawing.DrawString(drr["Szczegol1"]?.ToString() + drr["Szczegol2"]?.ToString(), drawFont, drawBrush, 50, YPdrukuj + 110);
                            drawing.DrawString(drr["Szczegol3"]?.ToString() + drr["Szczegol4"]?.ToString(), drawFont, drawBrush, 50, YPdrukuj + 125);
                        }
                        drawing.DrawString("SplitPayment: " + (drr["czysp"].ToString() == "True" ? "TAK" : "NIE"), drawFontBold, drawBrush, 0, YPdrukuj + 140);
                        drawing.DrawString("Faktura: " + Faktura, drawFontBold, drawBrush, 0, YPdrukuj + 160);
                        drawing.DrawString("VAT: " + string.Format("{0:0.00}", drr["VAT"]), drawFont, drawBrush, 0, YPdrukuj + 180);

                        drawing.DrawString("Kwota: " + string.Format("{0:0.00}", drr["kwota"]), drawFontBold, drawBrush, 480, YPdrukuj + 60);

                        drawing.DrawString("Data : " + Convert.ToDateTime(drr["dataUtworzenia"]).ToShortDateString(), drawFontBold, drawBrush, 480, YPdrukuj + 5);
                        // The frame spans 195 pixels starting 5 below the block top, so it ends
                        // exactly at the next block's start 200 pixels down.
                        drawing.DrawRectangle(new Pen(Color.Black), 0, YPdrukuj + 5, 600, 195);
                        YPdrukuj = YPdrukuj + 200;
                        LI++;
                        iloscPrzelewow++;
                        if (iloscPrzelewow > 4)
                        {
                            iloscPrzelewow = 1;
                            iloscStron++;
                            AktualnaStrona++;
                        }
                        // A page is stored after every fourth transfer and after the last one,
                        // e.g. 6 transfers give one full page and one holding 2.
                        if ((LI % 4 == 0) || LICZnaKartkePrzelew == LI)
                        {
                            drawing.Save();
                            // A clone goes into the list because the working bitmap and its
                            // Graphics are disposed right after and replaced by fresh ones.
                            BitMapList.Add((Bitmap)img.Clone());
                            img.Dispose();
                            drawing.Dispose();

                            img = new Bitmap(700, 1000);
                            drawing = Graphics.FromImage(img);

                            drawing.Clear(Color.White);

                            drawBrush = new SolidBrush(Color.Black);

                            YPdrukuj = 0;
                        }
                    }
                }
                // The page handler reads pages from AktualnaStrona, so it is set back to 0 after
                // the loop moved it.
                AktualnaStrona = 0;
                drawBrush.Dispose();
                drawing.Dispose();
                bmIm = img;
                PrintDocument Doc = new PrintDocument();
                Doc.PrintPage += new PrintPageEventHandler(printDocument1_PrintPage);
                // The bitmaps are printed on landscape pages at offset 100, 100.
                Doc.DefaultPageSettings.Landscape = true;


                PrintDialog dialog = new PrintDialog();
                // Printing goes ahead with the dialog's printer settings only when the user confirms.
                if (dialog.ShowDialog() != DialogResult.OK) { BitMapList.Clear(); return; }
                // The printer chosen in the dialog replaces the document's default settings before
                // printing starts.
                Doc.PrinterSettings = dialog.PrinterSettings;
                Doc.Print();

            }
            catch (Exception ex)
            {
                MessageBox.Show("Błąd podczas generowania listy przelewów \n" + ex.Message);
            }
        }

        /// <summary>
        /// The tooltip is updated only when the pointer is over a data cell; headers and empty
        /// space leave it unchanged.
        /// </summary>
        private void gridEXPozycje_MouseHover(object sender, EventArgs e)
        {
            Point p = gridEXPozycje.PointToClient(Cursor.Position);
            GridArea area = gridEXPozycje.HitTest(p.X, p.Y);
            if (area == GridArea.Cell)
            {
                // The row under the pointer is found by its position, so the tooltip follows the
                // hovered row, not the selected one.
                int pos = gridEXPozycje.RowPositionFromPoint(p.X, p.Y);
                GridEXRow row = gridEXPozycje.GetRow(pos);


                ToolTipVATSP.SetToolTip(gridEXPozycje, row.Cells["bialalista"].Text);
                ToolTipVATSP.SetToolTip(gridEXPozycje, row.Cells["Pochodzenie"].Text);
            }
        }
        /// <summary>
        /// Same hit-test as above for the package positions grid, showing the row's white-list text
        /// as its tooltip.
        /// </summary>
        private void gridEXPaczkiPozycje_MouseHover(object sender, EventArgs e)
        {

            Point p = gridEXPaczkiPozycje.PointToClient(Cursor.Position);
            GridArea area = gridEXPaczkiPozycje.HitTest(p.X, p.Y);
            if (area == GridArea.Cell)
            {
                int pos = gridEXPaczkiPozycje.RowPositionFromPoint(p.X, p.Y);
                GridEXRow row = gridEXPaczkiPozycje.GetRow(pos);

                ToolTipVATSP.SetToolTip(gridEXPaczkiPozycje, row.Cells["bialalista"].Text);
            }
        }

        /// <summary>
        /// Copies the text of the picture box's Tag to the clipboard and shows it in the
        /// confirmation; a null Tag throws on ToString before anything is copied.
        /// </summary>
        private void pb_BialaLista_Click(object sender, EventArgs e)
        {
            Clipboard.SetText(pb_BialaLista.Tag.ToString());
            MessageBox.Show("Klucz Api białej listy został skopiowany do schowka:\n\n" + pb_BialaLista.Tag?.ToString(), "Klucz Białej Listy...");
        }
    }
}
