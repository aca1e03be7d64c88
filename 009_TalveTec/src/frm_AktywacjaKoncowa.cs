/*
 * Final activation form: it shows the company details from Aktywacja, takes an activation code,
 * and passes it with the current connection string to auth.fnCmd. On success it reloads the
 * activation data, refreshes the main panel status and closes. It then clears Aktywacja2 in
 * tbl_Wersja and resets WelvaNex.BazaGlownaCnnStr.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using NB;
using System.Data.SqlClient;
namespace TalveTec
{
    public class frm_AktywacjaKoncowa : Form
    {
        private Label lab_informacja;
        private Label lab_infofirma;
        private Panel panel1;
        private Janus.Windows.EditControls.UIButton cmd_zamknij;
        private Janus.Windows.GridEX.EditControls.EditBox txt_prefiks;
        private Label label1;
        private Janus.Windows.GridEX.EditControls.EditBox txt_klucz;
        private Janus.Windows.EditControls.UIButton cmd_Aktywacja;
        private Label label2;
        private IContainer components = null;
        //
        #region Konstruktor formularza
        public frm_AktywacjaKoncowa()
        {
            InitializeComponent();
            // zapisz uchwyt do okna na kontener
            WelvaNex.ZapiszUchwytOkna(WelvaNex.E_Okna.AktywacjaKoncowa, this);
            // wpisz dane aktywacji
            WpiszDaneAktywacji();
        }
        #endregion
        //
        #region Metody globalne okna //GLOBAL METHODS
        //
        /// <summary>
        /// metoda globalna // global method
        /// </summary>
        protected void WpiszDaneAktywacji()
        {
            // Builds a four-line summary from the Aktywacja key; the disabled prefix field is
            // filled from KluczPrefiks, and the code field is emptied on every call.
            lab_infofirma.Text = "Nazwa firmy: " + Aktywacja.KluczFirma +
                "\nNIP: " + Aktywacja.KluczNip +
                "\nNumer seryjny: " + Aktywacja.KluczPrefiks +
                "\nKod programu: " + Aktywacja.KluczDane;
            //
            txt_prefiks.Text = Aktywacja.KluczPrefiks;
            txt_klucz.Text = "";
        }
        #endregion
        //
        #region Obsługa zdarzeń //EVENTS
        //
        private void cmd_zamknij_Click(object sender, EventArgs e)
        {
            Close();            
        }
        //
        private void cmd_Aktywacja_Click(object sender, EventArgs e)
        {
            // Both fields must be non-empty; since txt_prefiks is disabled, this first check stops
            // only when KluczPrefiks was empty.
            if (txt_prefiks.Text == "") return;
            if (txt_klucz.Text == "") return;
            //
            if (MessageBox.Show("Program dokona aktywacji bazy.\nCzy kontynuować?", "Zmiana danych licencji..", MessageBoxButtons.YesNo) == DialogResult.Yes)
            {
                //
                string t = string.Empty;
                //
                string Kod_Aktywacji = txt_klucz.Text;
                // ref arguments need assignable variables, so the typed code and the connection
                // string go through locals. t fills every other slot, so anything fnCmd writes to
                // those slots lands in that one variable.
                string czystyStrPol = WelvaNex.CurrCnnStr;
                //
                //DZIAŁANIE
                auth nb_auth = new auth(WelvaNex.AktualnaWersja.ToString());
                // A return of 0 is treated as success; any other value asks for a valid code and
                // leaves the form open.
                if (nb_auth.fnCmd("ZapiszKodAktywacjiDoBazy", ref t, ref t, ref t, ref t, ref t, ref t, ref Kod_Aktywacji, ref t, ref t, ref czystyStrPol) == 0)
                {
                    MessageBox.Show("Aktywacja przebiegła pomyślnie");
                    //
                    Aktywacja.ZaczytajDaneAktywacji();
                    //
                    Aktywacja.KluczKoniec = 0;
                    frm_MainWindow f = (frm_MainWindow)WelvaNex.DajOkno(WelvaNex.E_Okna.PanelSterownia);
                    f.WriteProgramStatus();
                    f = null;
                    // The form closes before the cleanup below, which still runs to the end within
                    // this handler.
                    Close();
                    //
                    #region usunięcie informacji o błędzie aktywacji
                    SqlConnection mycon = new SqlConnection(WelvaNex.CurrCnnStr);
                    // Any failure of this update is swallowed by the empty catch, so the success
                    // message already shown stands either way.
                    SqlCommand zap = new SqlCommand("update tbl_Wersja set Aktywacja2 = ''", mycon);
                    try
                    {
                        mycon.Open();
                        zap.ExecuteNonQuery();
                        mycon.Close();
                    }
                    catch 
                    {
                    }
                    finally
                    {
                        if (mycon.State == System.Data.ConnectionState.Open) mycon.Close();
                        mycon.Dispose();
                        zap.Dispose();
                        // Runs whether or not the update succeeded.
                        WelvaNex.BazaGlownaCnnStr = string.Empty;
                    }
                    #endregion
                }
                else
                {
                    MessageBox.Show("Proszę wprowadzić poprawny kod aktywacji!");
                }
            }
        }
        #endregion
        //
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        //
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(frm_AktywacjaKoncowa));
            lab_informacja = new Label();
            lab_infofirma = new Label();
            panel1 = new Panel();
            cmd_zamknij = new Janus.Windows.EditControls.UIButton();
            txt_prefiks = new Janus.Windows.GridEX.EditControls.EditBox();
            label1 = new Label();
            txt_klucz = new Janus.Windows.GridEX.EditControls.EditBox();
            cmd_Aktywacja = new Janus.Windows.EditControls.UIButton();
            label2 = new Label();
            SuspendLayout();
            //
            // lab_informacja
            //
            lab_informacja.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            lab_informacja.AutoSize = true;
            lab_informacja.Location = new Point(18, 21);
            lab_informacja.MaximumSize = new Size(315, 53);
            lab_informacja.Name = "lab_informacja";
            lab_informacja.Size = new Size(302, 26);
            lab_informacja.TabIndex = 0;
            lab_informacja.Text = "Aby aktywować dane firmy proszę wprowadzić kod aktywacji i nacisnąć przycisk Aktywacja";
            //
            // lab_infofirma
            //
            lab_infofirma.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            lab_infofirma.AutoSize = true;
            lab_infofirma.Location = new Point(18, 93);
            lab_infofirma.MaximumSize = new Size(315, 0);
            lab_infofirma.MinimumSize = new Size(315, 100);
            lab_infofirma.Name = "lab_infofirma";
            lab_infofirma.Size = new Size(315, 100);
            lab_infofirma.TabIndex = 2;
            lab_infofirma.Text = "Informacje o firmie";
            //
            // panel1
            //
            panel1.BackColor = Color.White;
            panel1.Location = new Point(19, 263);
            panel1.Name = "panel1";
            panel1.Size = new Size(315, 1);
            panel1.TabIndex = 3;
            //
            // cmd_zamknij
            //
            cmd_zamknij.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            cmd_zamknij.Location = new Point(241, 277);
            cmd_zamknij.Name = "cmd_zamknij";
            cmd_zamknij.Size = new Size(92, 23);
            cmd_zamknij.TabIndex = 4;
            cmd_zamknij.Text = "Zamknij";
            cmd_zamknij.VisualStyle = Janus.Windows.UI.VisualStyle.Office2010;
            cmd_zamknij.Click += new EventHandler(cmd_zamknij_Click);
            //
            // txt_prefiks
            //
            txt_prefiks.AutoScrollMargin = new Size(0, 0);
            txt_prefiks.AutoScrollMinSize = new Size(0, 0);
            txt_prefiks.Enabled = false;
            txt_prefiks.Location = new Point(21, 197);
            txt_prefiks.Name = "txt_prefiks";
            txt_prefiks.Size = new Size(141, 20);
            txt_prefiks.TabIndex = 10;
            txt_prefiks.TextAlignment = Janus.Windows.GridEX.TextAlignment.Near;
            txt_prefiks.VisualStyle = Janus.Windows.GridEX.VisualStyle.Office2003;
            //
            // label1
            //
            label1.AutoSize = true;
            label1.Location = new Point(19, 181);
            label1.Name = "label1";
            label1.Size = new Size(73, 13);
            label1.TabIndex = 9;
            label1.Text = "Numer seryjny";
            //
            // txt_klucz
            //
            txt_klucz.AutoScrollMargin = new Size(0, 0);
            txt_klucz.AutoScrollMinSize = new Size(0, 0);
            txt_klucz.Location = new Point(21, 239);
            txt_klucz.Name = "txt_klucz";
            txt_klucz.Size = new Size(307, 20);
            txt_klucz.TabIndex = 11;
            txt_klucz.TextAlignment = Janus.Windows.GridEX.TextAlignment.Near;
            txt_klucz.VisualStyle = Janus.Windows.GridEX.VisualStyle.Office2003;
            //
            // cmd_Aktywacja
            //
            cmd_Aktywacja.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            cmd_Aktywacja.Location = new Point(21, 277);
            cmd_Aktywacja.Name = "cmd_Aktywacja";
            cmd_Aktywacja.Size = new Size(209, 23);
            cmd_Aktywacja.TabIndex = 14;
            cmd_Aktywacja.Text = "Aktywacja";
            cmd_Aktywacja.VisualStyle = Janus.Windows.UI.VisualStyle.Office2010;
            cmd_Aktywacja.Click += new EventHandler(cmd_Aktywacja_Click);
            //
            // label2
            //
            label2.AutoSize = true;
            label2.Location = new Point(20, 221);
            label2.Name = "label2";
            label2.Size = new Size(126, 13);
            label2.TabIndex = 15;
            label2.Text = "Wprowadż kod aktywacji";
            //
            // frm_AktywacjaKoncowa
            //
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new Size(358, 314);
            Controls.Add(label2);
            Controls.Add(cmd_Aktywacja);
            Controls.Add(txt_prefiks);
            Controls.Add(label1);
            Controls.Add(txt_klucz);
            Controls.Add(cmd_zamknij);
            Controls.Add(panel1);
            Controls.Add(lab_infofirma);
            Controls.Add(lab_informacja);
            Icon = (Icon)resources.GetObject("$this.Icon");
            MaximizeBox = false;
            MaximumSize = new Size(366, 341);
            MinimizeBox = false;
            MinimumSize = new Size(366, 341);
            Name = "frm_AktywacjaKoncowa";
            Text = "Aktywacja danych...";
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
