/*
 * Lets the user remove a database from the registered list kept in the global INI file, and
 * optionally drop it from SQL Server first. The "Serwery" and "Bazy" keys of the "Podstawowe"
 * section hold parallel semicolon-separated lists, so position i in one matches position i in the
 * other. When "Usuń z dysku" is checked, UsunBaze opens frm_KopiaProstaLogowanie, which returns a
 * connection string through a SecondDelegate into s_CNNSTR before the drop runs. The click handler
 * then rewrites both lists without the selected position and reloads the combo box. The form
 * registers itself with WelvaNex when built and unregisters in Dispose.
 */
using System;
using System.Data.SqlClient;
using System.Drawing;
using System.Windows.Forms;
using Janus.Windows.EditControls;
using Janus.Windows.UI;

namespace TalveTec
{
    public class frm_Odlacz : System.Windows.Forms.Form
    {
        private Label label4;
        private UIButton cmd_odlacz;
        private UIButton cmd_anuluj;
        private UIComboBox cmb_bazy;
        private UICheckBox chk_Usun;
        /// <summary>
        /// Filled by UstawienieLogowaniaKopii while the login dialog is open, and read by UsunBaze
        /// only after that dialog returns Yes.
        /// </summary>
        private string s_CNNSTR = "";
        private System.ComponentModel.Container components = null;

        public frm_Odlacz()
        {
            InitializeComponent();
            // Paired with WelvaNex.UsunOkno in Dispose, so the window is registered under
            // Odlaczanie for as long as it exists.
            WelvaNex.ZapiszUchwytOkna(WelvaNex.E_Okna.Odlaczanie, this);
            WpiszZarejestorwaneBazy();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            // Sits outside the disposing check, so the registration is removed on both dispose
            // paths.
            WelvaNex.UsunOkno(WelvaNex.E_Okna.Odlaczanie);
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frm_Odlacz));
            label4 = new Label();
            cmd_odlacz = new UIButton();
            cmd_anuluj = new UIButton();
            cmb_bazy = new UIComboBox();
            chk_Usun = new UICheckBox();
            SuspendLayout();
            // 
            // label4
            // 
            label4.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(238)));
            label4.Location = new Point(8, 41);
            label4.Name = "label4";
            label4.Size = new Size(200, 16);
            label4.TabIndex = 4;
            label4.Text = "Aktualnie dołączone bazy danych";
            // 
            // cmd_odlacz
            // 
            cmd_odlacz.Location = new Point(240, 8);
            cmd_odlacz.Name = "cmd_odlacz";
            cmd_odlacz.Size = new Size(88, 24);
            cmd_odlacz.TabIndex = 2;
            cmd_odlacz.Text = "Odłącz";
            cmd_odlacz.VisualStyle = VisualStyle.Office2010;
            cmd_odlacz.Click += new EventHandler(cmd_odlacz_Click);
            // 
            // cmd_anuluj
            // 
            cmd_anuluj.Location = new Point(240, 36);
            cmd_anuluj.Name = "cmd_anuluj";
            cmd_anuluj.Size = new Size(88, 24);
            cmd_anuluj.TabIndex = 3;
            cmd_anuluj.Text = "Anuluj";
            cmd_anuluj.VisualStyle = VisualStyle.Office2010;
            cmd_anuluj.Click += new EventHandler(cmd_anuluj_Click);
            // 
            // cmb_bazy
            // 
            cmb_bazy.Location = new Point(11, 59);
            cmb_bazy.Name = "cmb_bazy";
            cmb_bazy.Size = new Size(224, 20);
            cmb_bazy.TabIndex = 0;
            cmb_bazy.VisualStyle = VisualStyle.Office2010;
            // 
            // chk_Usun
            // 
            chk_Usun.Location = new Point(12, 18);
            chk_Usun.Name = "chk_Usun";
            chk_Usun.Size = new Size(211, 14);
            chk_Usun.TabIndex = 5;
            chk_Usun.Text = "Usuń z dysku";
            chk_Usun.VisualStyle = VisualStyle.Office2010;
            // 
            // frm_Odlacz
            // 
            AcceptButton = cmd_odlacz;
            AutoScaleBaseSize = new Size(5, 13);
            ClientSize = new Size(336, 85);
            Controls.Add(chk_Usun);
            Controls.Add(cmb_bazy);
            Controls.Add(cmd_anuluj);
            Controls.Add(cmd_odlacz);
            Controls.Add(label4);
            Icon = ((Icon)(resources.GetObject("$this.Icon")));
            MaximizeBox = false;
            MinimizeBox = false;
            MinimumSize = new Size(344, 95);
            Name = "frm_Odlacz";
            Text = "Odłączanie bazy danych...";
            ResumeLayout(false);
        }

        private void cmd_anuluj_Click(object sender, System.EventArgs e)
        {
            Close();
        }

        /// <summary>
        /// Target of the SecondDelegate given to the login dialog, which calls it with the
        /// connection string it built.
        /// </summary>
        public void UstawienieLogowaniaKopii(string CnnStr)
        {
            s_CNNSTR = CnnStr;
        }

        /// <summary>
        /// Returns false if the INI entry at the selected position no longer matches the combo
        /// text, if the login dialog is not confirmed with Yes, or if the SQL fails. It returns
        /// true when the drop succeeds or when no position matches the selection.
        /// </summary>
        private bool UsunBaze()
        {
            int wybrana = cmb_bazy.SelectedIndex;
            string serwery = IniOperator.CzytajIni(WelvaNex.GlbalIni, "Podstawowe", "Serwery");
            string bazy = IniOperator.CzytajIni(WelvaNex.GlbalIni, "Podstawowe", "Bazy");
            bool wynik = true;
            string[] tabBazy = bazy.Split(";".ToCharArray());
            string[] tabSerwery = serwery.Split(";".ToCharArray());
            for (int i = 0; i < tabBazy.Length; i++)
            {
                if (i == wybrana)
                {
                    // Aborts when the INI changed after the combo was filled, so a different
                    // database than the one shown is never dropped.
                    if (tabBazy[i] != cmb_bazy.Text)
                    {
                        return false;
                    }
                    SecondDelegate ustawLogowanie = new SecondDelegate(UstawienieLogowaniaKopii);
                    frm_KopiaProstaLogowanie logowanie = new frm_KopiaProstaLogowanie(tabSerwery[i], tabBazy[i], ustawLogowanie);
                    if (logowanie.ShowDialog() != DialogResult.Yes)
                    {
                        logowanie.Dispose();
                        return false;
                    }
                    // Repaints this form and the control panel after the modal dialog closes,
                    // before the blocking SQL work starts.
                    Refresh();
                    WelvaNex.DajOkno(WelvaNex.E_Okna.PanelSterownia).Refresh();
                    SqlConnection polaczenie = new SqlConnection(s_CNNSTR);
                    SqlCommand polecenie = null;
                    // Quotes the name as an identifier by doubling any closing bracket, e.g. a]b
                    // becomes [a]]b].
                    string nazwaBazy = "[" + tabBazy[i].Replace("]", "]]") + "]";
                    try
                    {
                        polaczenie.Open();
                        // Single-user mode with immediate rollback ends other sessions, which
                        // would otherwise make the drop fail on open connections.
                        polecenie = new SqlCommand("alter database " + nazwaBazy + " set single_user with rollback immediate", polaczenie);
                        polecenie.ExecuteNonQuery();
                        polecenie = new SqlCommand("drop database " + nazwaBazy, polaczenie);
                        polecenie.ExecuteNonQuery();
                    }
                    catch (Exception ex)
                    {
                        MessageBox.Show("Próba usunięcia bazy spowodowała wystąpienie błędu:\n\n" + ex.Message, "Usuwanie bazy...", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                        wynik = false;
                    }
                    finally
                    {
                        polaczenie.Close();
                        polaczenie.Dispose();
                        if (polecenie != null)
                        {
                            polecenie.Dispose();
                        }
                    }
                }
            }
            return wynik;
        }

        private void cmd_odlacz_Click(object sender, System.EventArgs e)
        {
            if (chk_Usun.Checked)
            {
                if (!UsunBaze())
                {
                    return;
                }
                // After a successful drop, answering No keeps the entry in the INI lists.
                if (MessageBox.Show("Czy usunąć pozycję z listy?", "Usuwanie bazy danych...", MessageBoxButtons.YesNo) == DialogResult.No) return;
            }
            else
            {
                if (MessageBox.Show("Operacja spowoduje odłączenie wskazanej bazy danych\nNIE OZNACZA TO FIZYCZNEGO USUNIĘCIA BAZY Z DYSKU!\nPonowne dołączenie będzie wymagało podania wszystkich danych inicjalizacyjnych.\nCzy kontynuować?", "Uwaga...", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No) return;
            }
            int wybrana = cmb_bazy.SelectedIndex;
            string serwery = IniOperator.CzytajIni(WelvaNex.GlbalIni, "Podstawowe", "Serwery");
            string bazy = IniOperator.CzytajIni(WelvaNex.GlbalIni, "Podstawowe", "Bazy");
            string[] tabBazy = bazy.Split(";".ToCharArray());
            string[] tabSerwery = serwery.Split(";".ToCharArray());
            string noweSerwery = "";
            string noweBazy = "";
            // Copies every position except the selected one. Serwery "S1;S2;S3" and Bazy "A;B;C"
            // with index 1 selected become "S1;S3" and "A;C".
            for (int i = 0; i < tabBazy.Length; i++)
            {
                if (i == wybrana)
                {
                    if (tabBazy[i] != cmb_bazy.Text)
                    {
                        WpiszZarejestorwaneBazy();
                    }
                }
                else
                {
                    if (noweSerwery.Length == 0 && noweBazy.Length == 0) noweSerwery = tabSerwery[i]; else noweSerwery = noweSerwery + ";" + tabSerwery[i];
                    if (noweBazy.Length == 0) noweBazy = tabBazy[i]; else noweBazy = noweBazy + ";" + tabBazy[i];
                }
            }
            IniOperator.PiszIni(WelvaNex.GlbalIni, "Podstawowe", "Serwery", noweSerwery);
            IniOperator.PiszIni(WelvaNex.GlbalIni, "Podstawowe", "Bazy", noweBazy);
            // Clears the remembered last company when it names the detached database.
            if (IniOperator.CzytajIni(WelvaNex.GlbalIni, "DanePodstawowe", "OstatniaFirma") == cmb_bazy.Text) IniOperator.PiszIni(WelvaNex.GlbalIni, "DanePodstawowe", "OstatniaFirma", "");
            WpiszZarejestorwaneBazy();
            MessageBox.Show("Operacja zakończona prawidłowo!");
        }

        /// <summary>
        /// An empty "Bazy" value splits into one empty string, so the combo gets a single blank
        /// item, its text is "" and the Odłącz button is disabled.
        /// </summary>
        private void WpiszZarejestorwaneBazy()
        {
            string serwery = IniOperator.CzytajIni(WelvaNex.GlbalIni, "Podstawowe", "Serwery");
            string bazy = IniOperator.CzytajIni(WelvaNex.GlbalIni, "Podstawowe", "Bazy");
            string[] tabBazy = bazy.Split(";".ToCharArray());
            string[] tabSerwery = serwery.Split(";".ToCharArray());
            cmb_bazy.Items.Clear();
            for (int i = 0; i < tabBazy.Length; i++)
            {
                cmb_bazy.Items.Add(tabBazy[i]);
            }
            if (cmb_bazy.Items.Count > 0) cmb_bazy.SelectedIndex = 0;
            cmd_odlacz.Enabled = cmb_bazy.Text != "";
        }

        /// <summary>
        /// Matches UstawienieLogowaniaKopii: one string argument and no result.
        /// </summary>
        public delegate void SecondDelegate(string cnnstr);
    }
}
