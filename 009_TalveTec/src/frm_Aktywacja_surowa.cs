/*
 * Shows a read-only summary of the company data's activation state, filled once at construction
 * from static values on Aktywacja and WelvaNex. The constructor builds the controls and then calls
 * WpiszDaneAktywacji, which writes three labels: an activation message, a bold red limit message
 * chosen from the code that fnCmd returns, and a multi-line company block that can end with the
 * main database name read by SQL. Ctrl+A appends the main database's server and catalog to the
 * activation message, and the close button closes the form.
 */
using System;
using System.Windows.Forms;

namespace TalveTec
{
    public class frm_Aktywacja_surowa : Form
    {
        private Label lab_informacja;
        private Label lab_ograniczenie;
        private Label lab_infofirma;
        private Panel panel1;
        private Janus.Windows.EditControls.UIButton cmd_zamknij;
        private Panel panel2;
        private Panel panel3;
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        public frm_Aktywacja_surowa()
        {
            InitializeComponent();
            // Must run after InitializeComponent, because it writes into the labels that call
            // creates.
            WpiszDaneAktywacji();
        }
        protected void WpiszDaneAktywacji()
        {
            // This block runs only when either key value is positive; otherwise lab_informacja
            // keeps its designer text unless the full-activation branch below replaces it.
            if (Aktywacja.KluczLimitCzasu > 0 || Aktywacja.KluczKoniec > 0)
            {
                lab_informacja.Text = "";
                if (Aktywacja.KluczStatusKlucza == Aktywacja.E_StatusKlucza.eNoKl)
                {
                    lab_informacja.Text = "Dane firmy nie posiadają aktywacji.\nJeśli chcesz zmienić ograniczenia skontaktuj się ze sprzedawcą lub firmą Contoso Software";
                }
                else
                {
                    lab_informacja.Text = "Dane firmy są prawidłowo aktywowane.\nJeśli chcesz zmienić ograniczenia skontaktuj się ze sprzedawcą lub firmą Contoso Software";
                }

                lab_ograniczenie.Text = "";
                // Prefers the main database connection string and falls back to the current one;
                // the same variable is then passed in every ref slot of fnCmd.
                string lStrCnn = string.Empty;
                if (!string.IsNullOrEmpty(WelvaNex.BazaGlownaCnnStr))
                {
                    lStrCnn = WelvaNex.BazaGlownaCnnStr;
                }
                else
                {
                    lStrCnn = WelvaNex.CurrCnnStr;
                }

                var win = new NB.auth(WelvaNex.AktualnaWersja.ToString());
                int Result = win.fnCmd("CheckCRNrSeryjny", ref lStrCnn, ref lStrCnn, ref lStrCnn, ref lStrCnn, ref lStrCnn, ref lStrCnn, ref lStrCnn, ref lStrCnn, ref lStrCnn, ref lStrCnn);
                // A positive result is the number of days left, so 14 gives "i za 14 dni przestaną
                // być dostępne"; -1, -2 and -3 each get a fixed message, and 0 or any other
                // negative value leaves the label empty.
                if (Result > 0)
                {
                    lab_ograniczenie.Text = "Dane posiadają ograniczenie czasowe i za " + Result.ToString() + " dni przestaną być dostępne";
                }
                else if (Result == -3)
                {
                    lab_ograniczenie.Text = "W wyniku zmiany daty systemowej dostęp do danych został zablokowany";
                }
                else if (Result == -2)
                {
                    lab_ograniczenie.Text = "Dane posiadają ograniczenie czasowe i przestały być dostępne";
                }
                else if (Result == -1)
                {
                    lab_ograniczenie.Text = "Błąd odczytu danych";
                }
            }

            // For a full activation this replaces whatever the block above wrote, choosing the
            // text by key status; any status other than the three named ones is shown as a
            // preliminary activation.
            if (Aktywacja.KluczRodzajAktywacji == Aktywacja.E_RodzajAktywacji.eFull)
            {
                if (Aktywacja.KluczStatusKlucza == Aktywacja.E_StatusKlucza.eHKKl)
                {
                    lab_informacja.Text = "Dane firmy aktywowane są kluczem lokalnym.";
                }
                else if (Aktywacja.KluczStatusKlucza == Aktywacja.E_StatusKlucza.eHKSvKl)
                {
                    lab_informacja.Text = "Dane firmy aktywowane są kluczem sieciowym.";
                }
                else if (Aktywacja.KluczStatusKlucza == Aktywacja.E_StatusKlucza.eFullKl)
                {
                    lab_informacja.Text = "Dane firmy są prawidłowo aktywowane.";
                }
                else
                {
                    lab_informacja.Text = "Dane firmy aktywowane są aktywacją wstępną.";
                }
            }

            // Each check is separate, so an activation kind that matches none of the five leaves
            // the version line blank.
            string lStrWersja = "";
            if (Aktywacja.KluczRodzajAktywacji == Aktywacja.E_RodzajAktywacji.eDemo) lStrWersja = "DEMO";
            if (Aktywacja.KluczRodzajAktywacji == Aktywacja.E_RodzajAktywacji.eFull) lStrWersja = "PEŁNA";
            if (Aktywacja.KluczRodzajAktywacji == Aktywacja.E_RodzajAktywacji.eBeta) lStrWersja = "BETA";
            if (Aktywacja.KluczRodzajAktywacji == Aktywacja.E_RodzajAktywacji.eDevelop) lStrWersja = "DEVELOPERSKA";
            if (Aktywacja.KluczRodzajAktywacji == Aktywacja.E_RodzajAktywacji.eEduk) lStrWersja = "EDUKACYJNA";

            lab_infofirma.Text = "Informacja o aktywacji danych firmy";
            lab_infofirma.Text += "\nNazwa firmy: " + Aktywacja.KluczFirma;
            lab_infofirma.Text += "\nNIP: " + Aktywacja.KluczNip;
            lab_infofirma.Text += "\nNumer seryjny: " + Aktywacja.KluczPrefiks;
            lab_infofirma.Text += "\nKod programu: " + Aktywacja.KluczDane;
            lab_infofirma.Text += "\nWersja:  " + lStrWersja;
            // Only multi-company activations add the extra lines, and the main database line is
            // added only when a main connection string exists.
            if (Aktywacja.CzyWielofirmowa())
            {
                // Any exception from parsing, opening or querying is swallowed, so the label keeps
                // the lines already appended, including the multi-company line.
                try
                {
                    lab_infofirma.Text += "\nRodzaj aktywacji: wielofirmowa";
                    if (!string.IsNullOrEmpty(WelvaNex.BazaGlownaCnnStr))
                    {
                        System.Data.SqlClient.SqlConnectionStringBuilder lConnSB = new System.Data.SqlClient.SqlConnectionStringBuilder(WelvaNex.BazaGlownaCnnStr);
                        string lStrFirmaAkt = string.Empty;
                        System.Data.SqlClient.SqlConnection lCnn = new System.Data.SqlClient.SqlConnection(WelvaNex.BazaGlownaCnnStr);
                        System.Data.SqlClient.SqlCommand lCmd = new System.Data.SqlClient.SqlCommand("select Firma from tbl_Wersja", lCnn);
                        lCnn.Open();
                        lStrFirmaAkt = lCmd.ExecuteScalar().ToString();
                        lCnn.Close();
                        // The first row's Firma value names the main database; when it is empty,
                        // the catalog name from the connection string is shown instead.
                        if (!string.IsNullOrEmpty(lStrFirmaAkt))
                        {
                            lab_infofirma.Text += "\nBaza główna: " + lStrFirmaAkt;
                        }
                        else
                        {
                            lab_infofirma.Text += "\nBaza główna: " + lConnSB.InitialCatalog;
                        }
                        lConnSB = null;
                        lCmd.Dispose();
                        lCnn.Dispose();
                    }
                }
                catch
                {
                }
            }
        }

        private void cmd_zamknij_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void frm_Aktywacja_surowa_KeyDown(object sender, KeyEventArgs e)
        {
            // KeyPreview is set in InitializeComponent, so the form gets Ctrl+A before the focused
            // control does; each press appends another server and database pair, because the text
            // is added to and never replaced.
            if (e.Control && e.KeyCode == Keys.A)
            {
                if (!string.IsNullOrEmpty(WelvaNex.BazaGlownaCnnStr))
                {
                    System.Data.SqlClient.SqlConnectionStringBuilder lConnSB = new System.Data.SqlClient.SqlConnectionStringBuilder(WelvaNex.BazaGlownaCnnStr);
                    lab_informacja.Text += "\n\nSerwer: " + lConnSB.DataSource;
                    lab_informacja.Text += "\nBaza: " + lConnSB.InitialCatalog;
                }
            }
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // Disposes the designer container only when disposing is true, which is not the case
            // during finalization, then lets the base form release its own controls and handle.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.lab_informacja = new System.Windows.Forms.Label();
            this.lab_ograniczenie = new System.Windows.Forms.Label();
            this.lab_infofirma = new System.Windows.Forms.Label();
            this.panel1 = new System.Windows.Forms.Panel();
            this.cmd_zamknij = new Janus.Windows.EditControls.UIButton();
            this.panel2 = new System.Windows.Forms.Panel();
            this.panel3 = new System.Windows.Forms.Panel();
            this.panel2.SuspendLayout();
            this.panel3.SuspendLayout();
            this.SuspendLayout();
            // 
            // lab_informacja
            // 
            this.lab_informacja.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lab_informacja.AutoSize = true;
            this.lab_informacja.Location = new System.Drawing.Point(4, 10);
            this.lab_informacja.MaximumSize = new System.Drawing.Size(305, 53);
            this.lab_informacja.Name = "lab_informacja";
            this.lab_informacja.Size = new System.Drawing.Size(112, 13);
            this.lab_informacja.TabIndex = 0;
            this.lab_informacja.Text = "Informacje o aktywacji";
            // 
            // lab_ograniczenie
            // 
            this.lab_ograniczenie.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lab_ograniczenie.AutoSize = true;
            this.lab_ograniczenie.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.lab_ograniczenie.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.lab_ograniczenie.Location = new System.Drawing.Point(4, 57);
            this.lab_ograniczenie.MaximumSize = new System.Drawing.Size(315, 35);
            this.lab_ograniczenie.MinimumSize = new System.Drawing.Size(315, 30);
            this.lab_ograniczenie.Name = "lab_ograniczenie";
            this.lab_ograniczenie.Size = new System.Drawing.Size(315, 30);
            this.lab_ograniczenie.TabIndex = 1;
            // 
            // lab_infofirma
            // 
            this.lab_infofirma.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lab_infofirma.AutoSize = true;
            this.lab_infofirma.Location = new System.Drawing.Point(13, 10);
            this.lab_infofirma.MaximumSize = new System.Drawing.Size(300, 0);
            this.lab_infofirma.MinimumSize = new System.Drawing.Size(305, 100);
            this.lab_infofirma.Name = "lab_infofirma";
            this.lab_infofirma.Size = new System.Drawing.Size(305, 100);
            this.lab_infofirma.TabIndex = 2;
            this.lab_infofirma.Text = "Informacje o firmie";
            // 
            // panel1
            // 
            this.panel1.BackColor = System.Drawing.Color.White;
            this.panel1.Location = new System.Drawing.Point(19, 325);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(315, 1);
            this.panel1.TabIndex = 3;
            // 
            // cmd_zamknij
            // 
            this.cmd_zamknij.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.cmd_zamknij.Location = new System.Drawing.Point(236, 332);
            this.cmd_zamknij.Name = "cmd_zamknij";
            this.cmd_zamknij.Size = new System.Drawing.Size(92, 23);
            this.cmd_zamknij.TabIndex = 4;
            this.cmd_zamknij.Text = "Zamknij";
            this.cmd_zamknij.VisualStyle = Janus.Windows.UI.VisualStyle.Office2007;
            this.cmd_zamknij.Click += new System.EventHandler(this.cmd_zamknij_Click);
            // 
            // panel2
            // 
            this.panel2.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panel2.Controls.Add(this.lab_informacja);
            this.panel2.Controls.Add(this.lab_ograniczenie);
            this.panel2.Location = new System.Drawing.Point(12, 20);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(334, 93);
            this.panel2.TabIndex = 5;
            // 
            // panel3
            // 
            this.panel3.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panel3.Controls.Add(this.lab_infofirma);
            this.panel3.Location = new System.Drawing.Point(12, 119);
            this.panel3.Name = "panel3";
            this.panel3.Size = new System.Drawing.Size(334, 123);
            this.panel3.TabIndex = 6;
            // 
            // frm_Aktywacja_surowa
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(358, 367);
            this.Controls.Add(this.panel3);
            this.Controls.Add(this.panel2);
            this.Controls.Add(this.cmd_zamknij);
            this.Controls.Add(this.panel1);
            this.KeyPreview = true;
            this.Name = "frm_Aktywacja_surowa";
            this.Text = "Informacja o aktywacji bazy...";
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.frm_Aktywacja_surowa_KeyDown);
            this.panel2.ResumeLayout(false);
            this.panel2.PerformLayout();
            this.panel3.ResumeLayout(false);
            this.panel3.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion
    }
}
