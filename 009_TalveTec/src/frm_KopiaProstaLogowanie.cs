/*
 * Login dialog used before a database is dropped, built on the inherited server and database combo
 * boxes of frm_Dolaczanie_surowa. The constructor preselects the given server and database, adding
 * either one if it is missing, then locks both so only the access data can be changed. Wykonaj
 * validates through the inherited Validacja, asks for confirmation, sets DialogResult to Yes and
 * passes the inherited CNNSTR() result to the supplied delegate. frm_Odlacz treats anything other
 * than Yes as cancellation.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Janus.Windows.EditControls;
using Janus.Windows.UI;

namespace TalveTec
{
    internal class frm_KopiaProstaLogowanie : frm_Dolaczanie_surowa
    {
        private UIButton cmd_OK;
        private System.ComponentModel.IContainer components = null;
        /// <summary>
        /// Called by reflection with a single-element argument array, so it must point to a method
        /// that takes one string.
        /// </summary>
        private System.Delegate del = null;

        public frm_KopiaProstaLogowanie(string s_Server, string s_Baza, System.Delegate SD)
        {
            InitializeComponent();
            del = SD;
            bool znaleziony = false;
            foreach (UIComboBoxItem pozycja in cmb_servery.Items)
            {
                if (pozycja.Text == s_Server) znaleziony = true;
            }
            if (!znaleziony)
            {
                cmb_servery.Items.Add(s_Server);
            }
            // A second pass is needed because selecting requires the item object held in Items,
            // including one that was just added.
            foreach (UIComboBoxItem pozycja in cmb_servery.Items)
            {
                if (pozycja.Text == s_Server) cmb_servery.SelectedItem = pozycja;
            }
            znaleziony = false;
            foreach (UIComboBoxItem pozycja in cmb_bazy.Items)
            {
                if (pozycja.Text == s_Baza) znaleziony = true;
            }
            if (!znaleziony)
            {
                cmb_bazy.Items.Add(s_Baza);
            }
            foreach (UIComboBoxItem pozycja in cmb_bazy.Items)
            {
                if (pozycja.Text == s_Baza) cmb_bazy.SelectedItem = pozycja;
            }
            // Locked so the connection is built for exactly the server and database that
            // frm_Odlacz asked about.
            cmb_servery.Enabled = false;
            cmb_bazy.Enabled = false;
            Cursor.Current = Cursors.Default;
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
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            cmd_OK = new UIButton();
            SuspendLayout();
            // 
            // cmb_servery
            // 
            cmb_servery.Name = "cmb_servery";
            cmb_servery.Size = new Size(208, 21);
            // 
            // cmb_bazy
            // 
            cmb_bazy.Name = "cmb_bazy";
            cmb_bazy.Size = new Size(208, 21);
            // 
            // cmd_anuluj
            // 
            cmd_anuluj.Name = "cmd_anuluj";
            // 
            // cmd_OK
            // 
            cmd_OK.Location = new Point(360, 8);
            cmd_OK.Name = "cmd_OK";
            cmd_OK.Size = new Size(88, 24);
            cmd_OK.TabIndex = 6;
            cmd_OK.Text = "Wykonaj";
            cmd_OK.Click += new EventHandler(cmd_OK_Click);
            cmd_OK.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            cmd_OK.BackColor = SystemColors.Window;
            cmd_OK.VisualStyle = VisualStyle.Office2010;
            // 
            // frm_KopiaProstaLogowanie
            // 
            AcceptButton = cmd_OK;
            AutoScaleBaseSize = new Size(5, 13);
            ClientSize = new Size(456, 109);
            Controls.Add(cmd_OK);
            Name = "frm_KopiaProstaLogowanie";
            Controls.SetChildIndex(cmd_OK, 0);
            Controls.SetChildIndex(cmb_servery, 0);
            Controls.SetChildIndex(cmb_bazy, 0);
            Controls.SetChildIndex(cmd_anuluj, 0);
            ResumeLayout(false);
        }

        private void cmd_OK_Click(object sender, System.EventArgs e)
        {
            // On failure the dialog stays open so the user can correct the data or cancel.
            if (!Validacja())
            {
                MessageBox.Show("Wskazana baza nie została odnaleziona, serwer nie istnieje lub podane nieprawidłowe dane dostępu!\nAby odłączyć bazę danych bez usuwania proszę odznaczyć usuń z dysku");
            }
            else
            {
                if (MessageBox.Show("Operacja spowoduje fizyczne USUNIĘCIE wskazanej bazy danych\nJEST TO OPERACJA NIEODWRACALNA!\nCzy kontynuować?", "Uwaga...", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No) return;
                // Set before the delegate runs so the caller's ShowDialog sees Yes once the form
                // closes.
                DialogResult = DialogResult.Yes;
                object[] parametry = new object[] { CNNSTR() };
                del.Method.Invoke(del.Target, parametry);
                Close();
            }
        }
    }
}
