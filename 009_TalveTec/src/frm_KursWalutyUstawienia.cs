using System;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace TalveTec
{
    public partial class frm_KursWalutyUstawienia : Form
    {
        /// <summary>
        /// Ustawia odświerzanie kontrolki w celu wykluczenia efektu migotania.
        /// </summary>
        /// <param name="hWndLock">The hwnd lock.</param>
        /// <returns></returns>
        public static bool LockWindowUpdate(IntPtr hWndLock) { return true; } // user32 is Windows-only: nothing to lock under Mono

        /// <summary>
        /// Initializes a new instance of the <see cref="frm_KursWalutyUstawienia"/> class.
        /// </summary>
        public frm_KursWalutyUstawienia()
        {
            InitializeComponent();

            KursWalutyUstawienia.UstawWartosciObiektuZBazy();

            // Each setting is read with its own query, so a stored value matching none of the
            // three strings leaves the designer default (current date) checked.
            if (WelvaNex.DajWartosc("Select data from tbl_KursyWalutUstawienia") == "data aktualna")
            {
                rb_dataAktualna.Checked = true;
            }
            if (WelvaNex.DajWartosc("Select data from tbl_KursyWalutUstawienia") == "data wyciagu")
            {
                rb_datawyciagu.Checked = true;
            }
            if (WelvaNex.DajWartosc("Select data from tbl_KursyWalutUstawienia") == "data operacji")
            {
                rb_DataOperacji.Checked = true;
            }

            // With no matching stored value, the designer default "kurs zakupu" stays checked.
            if (WelvaNex.DajWartosc("Select kurs from tbl_KursyWalutUstawienia") == "kurs sprzedazy")
            {
                rb_kursSprzedazy.Checked = true;
            }
            if (WelvaNex.DajWartosc("Select kurs from tbl_KursyWalutUstawienia") == "kurs sredni")
            {
                rb_kursSredni.Checked = true;
            }
            if (WelvaNex.DajWartosc("Select kurs from tbl_KursyWalutUstawienia") == "kurs zakupu")
            {
                rb_kursZakupu.Checked = true;
            }

            textBox1.Text = WelvaNex.DajWartosc("Select dni from tbl_KursyWalutUstawienia");
            // A stored "NULL" is shown as a zero offset rather than the literal text.
            if (WelvaNex.DajWartosc("Select dni from tbl_KursyWalutUstawienia") == "NULL")
            {
                textBox1.Text = "0";
            }

            // Only the exact string "True" enables automatic fetching; that is the form
            // bool.ToString() writes on save.
            if (WelvaNex.DajWartosc("select auto from tbl_KursyWalutUstawienia") == "True")
            {
                cb_NBP.Checked = true;
                KontrolkiEnabled(true);
            }
            else
            {
                KontrolkiEnabled(false);
                cb_NBP.Checked = false;
            }
        }

        /// <summary>
        /// Enables or disables the date panel, the day offset and the three rate choices together.
        /// </summary>
        public void KontrolkiEnabled(bool Stan)
        {
            panel1.Enabled = Stan;
            rb_kursSprzedazy.Enabled = Stan;
            rb_kursSredni.Enabled = Stan;
            rb_kursZakupu.Enabled = Stan;
        }

        /// <summary>
        /// Handles the Click event of the cmd_Zapisz control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void cmd_Zapisz_Click(object sender, EventArgs e)
        {
            // Re-reads the radio buttons and textbox so the saved values match the screen even if
            // no change event fired.
            UstawWartosciObiektuZFrm();

            //sprawdz czy cos istnieje
            Object Obiekt = WelvaNex.DajObiekt("Select * from tbl_KursyWalutUstawienia");
            // The table is treated as holding a single row: insert when it is empty, otherwise
            // update every row.
            if (Obiekt == null)
            {
                WelvaNex.DajWartosc("Insert Into tbl_KursyWalutUstawienia (Data,Kurs,Dni,Auto) " +
                    "Values ( '" + KursWalutyUstawienia.Data +
                    "','" + KursWalutyUstawienia.Kurs +
                    "'," + KursWalutyUstawienia.Dni.ToString() +
                    ",'" + cb_NBP.Checked.ToString() + "')"
                    );
            }
            else
            {
                // The update has no WHERE clause, so all rows receive the same settings.
                WelvaNex.DajWartosc("Update tbl_KursyWalutUstawienia set Data = '" + KursWalutyUstawienia.Data +
                    "', Kurs = '" + KursWalutyUstawienia.Kurs +
                    "', Dni =  " + KursWalutyUstawienia.Dni.ToString() +
                    ", Auto = '" + cb_NBP.Checked.ToString() + "'"
                    );
            }

            // Setting DialogResult lets the caller of ShowDialog tell a save from a plain close.
            this.DialogResult = DialogResult.OK;

            this.Close();
        }

        /// <summary>
        /// Handles the Click event of the cmd_Zamknij control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void cmd_Zamknij_Click(object sender, EventArgs e)
        {
            Close();
        }

        /// <summary>
        /// Ustawia wartości daty, kursu oraz liczby dni na podstawie formularza.
        /// </summary>
        public void UstawWartosciObiektuZFrm()
        {
            if (rb_dataAktualna.Checked == true)
            {
                KursWalutyUstawienia.Data = "data aktualna";
            }
            if (rb_datawyciagu.Checked == true)
            {
                KursWalutyUstawienia.Data = "data wyciagu";
            }
            if (rb_DataOperacji.Checked == true)
            {
                KursWalutyUstawienia.Data = "data operacji";
            }

            if (rb_kursSprzedazy.Checked == true)
            {
                KursWalutyUstawienia.Kurs = "kurs sprzedazy";
            }
            if (rb_kursSredni.Checked == true)
            {
                KursWalutyUstawienia.Kurs = "kurs sredni";
            }
            if (rb_kursZakupu.Checked == true)
            {
                KursWalutyUstawienia.Kurs = "kurs zakupu";
            }

            int Dni;

            // Text that is not an integer leaves Dni at 0, so the offset is saved as zero.
            Int32.TryParse(textBox1.Text, out Dni);
            KursWalutyUstawienia.Dni = Dni;
        }

        /// <summary>
        /// Handles the Click event of the cmd_PobierzNBP control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        void cmd_PobierzNBP_Click(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Shared handler for the radio buttons and the textbox; it keeps the static settings in
        /// step with every edit.
        /// </summary>
        private void ZmianaStanuCB(object sender, EventArgs e)
        {
            UstawWartosciObiektuZFrm();
        }

        private void cb_NBP_CheckedChanged(object sender, EventArgs e)
        {
            // Only enabling is handled here; unchecking leaves the controls enabled until the form
            // is opened again.
            if (cb_NBP.Checked == true)
            {
                panel1.Enabled = true;
                rb_kursSprzedazy.Enabled = true;
                rb_kursSredni.Enabled = true;
                rb_kursZakupu.Enabled = true;
            }
            else
            {
            }
        }
    }

    /// <summary>
    /// Result of one rate lookup: requested date and currency, table number, rate as text and rate
    /// type.
    /// </summary>
    public class Kurs_NBP_RET
    {
        public DateTime Data;
        public String Waluta;
        public String Tabela;
        public String Kurs;
        public String TypKursu;
    }
}
