using System;
using System.Data.SqlClient;
using System.Drawing;
using System.Windows.Forms;
using Janus.Windows.EditControls;

namespace TalveTec
{
    /// <summary>
    /// Adds an existing NaszBank database (one that has tbl_Wersja) to the settings file, so that
    /// the log-in window offers it.
    /// </summary>
    public class frm_Dolaczanie_Dodaj : frm_Dolaczanie_surowa
    {
        protected UIButton cmd_OK;
        private readonly WelvaNex.E_Okna eOkno;

        public frm_Dolaczanie_Dodaj() : this(WelvaNex.E_Okna.Dolaczanie, "Dołączanie firmy...", "&Dołącz")
        {
        }

        protected frm_Dolaczanie_Dodaj(WelvaNex.E_Okna okno, string tytul, string przycisk)
        {
            eOkno = okno;
            cmd_OK = new UIButton();
            cmd_OK.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            cmd_OK.Location = new Point(360, 8);
            cmd_OK.Name = "cmd_OK";
            cmd_OK.Size = new Size(88, 24);
            cmd_OK.Text = przycisk;
            cmd_OK.Click += new EventHandler(cmd_OK_Click);
            Controls.Add(cmd_OK);
            AcceptButton = cmd_OK;
            Text = tytul;
            WelvaNex.ZapiszUchwytOkna(okno, this);
        }

        private void cmd_OK_Click(object sender, EventArgs e)
        {
            if (cmb_servery.Text == "" || cmb_bazy.Text == "")
            {
                MessageBox.Show("Proszę podać serwer i bazę danych.", Text, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return;
            }
            if (CzyJuzWIni())
            {
                MessageBox.Show("Ta baza danych jest już dołączona.", Text, MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }
            Cursor.Current = Cursors.WaitCursor;
            try
            {
                Przygotuj();
                ZapiszDoIni();
                MessageBox.Show("Baza danych " + cmb_bazy.Text + " została dołączona.", Text, MessageBoxButtons.OK, MessageBoxIcon.Information);
                Close();
            }
            catch (Exception ex)
            {
                MessageBox.Show("Wskazana baza nie została odnaleziona, serwer nie istnieje lub podane nieprawidłowe dane dostępu!\n" + ex.Message, Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            Cursor.Current = Cursors.Default;
        }

        /// <summary>Checks that the database is the program's (or, in the subclasses, creates it); throws when it can't.</summary>
        protected virtual void Przygotuj()
        {
            using (SqlConnection cnn = new SqlConnection(CNNSTR()))
            using (SqlCommand cmd = new SqlCommand("select top 1 wersja from tbl_wersja", cnn))
            {
                cnn.Open();
                cmd.ExecuteScalar();
            }
        }

        protected override void Dispose(bool disposing)
        {
            WelvaNex.UsunOkno(eOkno);
            base.Dispose(disposing);
        }
    }
}
