/*
 * Extends the ID-and-text lookup window so it remembers the last confirmed entry in an INI file.
 * After the base constructor binds the list, the stored text is reselected, or the second row is
 * selected if nothing is stored. Each confirm writes the current text back under the same section
 * and key.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Windows;
using Janus.Windows.GridEX;


namespace TalveTec
{
    public class frm_WyszukiwanieZapytanieIDTekstRachunek : frm_WyszukiwanieZapytanieIDTekst
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        public frm_WyszukiwanieZapytanieIDTekstRachunek(Delegate dDel, ref System.Data.DataTable Dt, string sLabel, bool bLimitToList)
            :base(dDel, ref Dt, sLabel,  bLimitToList)
        {
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();
            // Runs after the base constructor has bound the table, so the combo box items already
            // exist.
            ZaznaczWiersz();
        }

        private void ZaznaczWiersz()
        {
            string _idRachunek = IniOperator.CzytajIni(WelvaNex.GlbalIni, "Wyszukiwanie", "Rachunek");
            if (_idRachunek == "")
            {
                // Index 1 is the second row. With one row or none, the selection is left
                // unchanged.
                if (txt_Fraza.Items.Count > 1) txt_Fraza.SelectedIndex = 1;
            }
            else
            {
                // Restores the last confirmed text, but only when the list has more than one row.
                if (txt_Fraza.Items.Count > 1) txt_Fraza.Text = _idRachunek;
            }
        }

        protected override void  cmd_Find_Click(object sender, EventArgs e)
        {
            base.cmd_Find_Click(sender, e);
            // Runs after the base handler has returned, so the text is saved even when the
            // callback failed and the form stayed open.
            IniOperator.PiszIni(WelvaNex.GlbalIni, "Wyszukiwanie", "Rachunek", txt_Fraza.Text);
        }
        #region protected override void Dispose( bool disposing )
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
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
        #endregion

        #region private void InitializeComponent()
        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // frm_WyszukiwanieZapytanieIDTekstRachunek
            // 

            this.ClientSize = new System.Drawing.Size(400, 73);
            this.Name = "frm_WyszukiwanieZapytanieIDTekstRachunek";
            this.ResumeLayout(false);
        }
        #endregion
    }
}
