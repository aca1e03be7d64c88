/*
 * Shows a company's activation state and lets the user change the licence or company data,
 * register the data for activation, or go on to final activation. The four buttons are enabled or
 * disabled from the static Aktywacja key values and the current user's PełneUprawnienie right. The
 * constructor applies these rules once, and the licence and company handlers apply them again
 * after their dialog calls, so the buttons follow the key values as they stand afterwards. The
 * activation button either runs the window registered as AktywacjaKoncowa or, for multi-company
 * setups, pops up a two-item menu offering main-database activation or assignment to the main
 * database.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data.OleDb;
using System.Drawing;
using System.Windows.Forms;
using Janus.Windows.GridEX;
using NB;
namespace TalveTec
{
    public class frm_Aktywacja : frm_Aktywacja_surowa
    {
        private Janus.Windows.EditControls.UIButton cmd_aktywacja;
        private Janus.Windows.EditControls.UIButton cmd_zgloszenie;
        private Janus.Windows.EditControls.UIButton cmd_firma;
        private Janus.Windows.EditControls.UIButton cmd_licencja;
        /// <summary>
        /// Menu shown under the activation button only when Aktywacja.CzyWielofirmowa() is true; it
        /// is created inside the components container, so Dispose releases it.
        /// </summary>
        private ContextMenuStrip cmsAktywacjaDanychFirmy;
        private ToolStripMenuItem tsmiAktywacjaBazyGlownej;
        private ToolStripMenuItem tsmiPrzypisanieDoBazyGlownej;
        private IContainer components = null;
        //
        #region Konstruktor formularza
        public frm_Aktywacja()
        {
            InitializeComponent();
            //
            WelvaNex.ZapiszUchwytOkna(WelvaNex.E_Okna.Aktywacja, this);
            // Every button starts enabled; the checks below only ever disable, so their order does
            // not matter and a button stays enabled only if no rule rejects it.
            cmd_aktywacja.Enabled = true;
            cmd_zgloszenie.Enabled = true;
            cmd_zgloszenie.Enabled = true;
            cmd_licencja.Enabled = true;
            cmd_firma.Enabled = true;
            // A full key with KluczLimitCzasu 0 counts as already activated, as the registration
            // handler's message shows, so registration and activation are switched off. Demo and
            // educational keys get the same treatment below. Both buttons stay enabled only for a
            // full key with a nonzero limit or a kind not listed here.
            if (Aktywacja.KluczLimitCzasu == 0 && Aktywacja.KluczRodzajAktywacji == Aktywacja.E_RodzajAktywacji.eFull)
            {
                cmd_aktywacja.Enabled = false;
                cmd_zgloszenie.Enabled = false;
            }
            //
            if (Aktywacja.KluczRodzajAktywacji == Aktywacja.E_RodzajAktywacji.eDemo)
            {
                cmd_aktywacja.Enabled = false;
                cmd_zgloszenie.Enabled = false;
            }
            //
            if (Aktywacja.KluczRodzajAktywacji == Aktywacja.E_RodzajAktywacji.eEduk)
            {
                cmd_aktywacja.Enabled = false;
                cmd_zgloszenie.Enabled = false;
            }
            //
            if (!WelvaNex.ZwrocUprawnienie(WelvaNex.E_Uprawnienia.PełneUprawnienie, DaneUsera.Uprawnienia, false))
            {
                // Without PełneUprawnienie the listed buttons are all disabled, overriding every
                // key-based rule above.
                cmd_aktywacja.Enabled = false;
                cmd_zgloszenie.Enabled = false;
                cmd_zgloszenie.Enabled = false;
                cmd_licencja.Enabled = false;
                cmd_firma.Enabled = false;
            }
        }
        #endregion
        //
        #region Obsługa zdarzeń //EVENTS
        //
        /// <summary>
        /// zdarzenie event // event
        /// </summary>
        private void uiButton4_Click(object sender, EventArgs e)
        {
            // Licence change: calls the ZmianaLicencji window and removes its registration, then
            // refreshes this form's data and, when a user is logged in, the status of the
            // PanelSterownia window.
            WelvaNex.WywolajOkno(WelvaNex.E_Okna.ZmianaLicencji, true);
            WelvaNex.UsunOkno(WelvaNex.E_Okna.ZmianaLicencji);
            WpiszDaneAktywacji();
            if (WelvaNex.StatusZalogowania)
            {
                frm_MainWindow f = (frm_MainWindow)WelvaNex.DajOkno(WelvaNex.E_Okna.PanelSterownia);
                f.WriteProgramStatus();
                f = null;
            }
            // Applies the constructor's key and permission rules again, now to the activation,
            // registration and licence buttons.
            cmd_aktywacja.Enabled = true;
            cmd_zgloszenie.Enabled = true;
            cmd_zgloszenie.Enabled = true;
            cmd_licencja.Enabled = true;
            if (Aktywacja.KluczLimitCzasu == 0 && Aktywacja.KluczRodzajAktywacji == Aktywacja.E_RodzajAktywacji.eFull)
            {
                cmd_aktywacja.Enabled = false;
                cmd_zgloszenie.Enabled = false;
            }
            //
            if (Aktywacja.KluczRodzajAktywacji == Aktywacja.E_RodzajAktywacji.eDemo)
            {
                cmd_aktywacja.Enabled = false;
                cmd_zgloszenie.Enabled = false;
            }
            //
            if (Aktywacja.KluczRodzajAktywacji == Aktywacja.E_RodzajAktywacji.eEduk)
            {
                cmd_aktywacja.Enabled = false;
                cmd_zgloszenie.Enabled = false;
            }
            //
            if (!WelvaNex.ZwrocUprawnienie(WelvaNex.E_Uprawnienia.PełneUprawnienie, DaneUsera.Uprawnienia, false))
            {
                cmd_aktywacja.Enabled = false;
                cmd_zgloszenie.Enabled = false;
                cmd_zgloszenie.Enabled = false;
                cmd_licencja.Enabled = false;
            }
        }
        //
        /// <summary>
        /// zdarzenie event // event
        /// </summary>
        private void uiButton3_Click(object sender, EventArgs e)
        {
            // Company-data change, handled in the same way as the licence change but through the
            // ZmianaFirmy window.
            WelvaNex.WywolajOkno(WelvaNex.E_Okna.ZmianaFirmy, true);
            WelvaNex.UsunOkno(WelvaNex.E_Okna.ZmianaFirmy);
            WpiszDaneAktywacji();
            if (WelvaNex.StatusZalogowania)
            {
                frm_MainWindow f = (frm_MainWindow)WelvaNex.DajOkno(WelvaNex.E_Okna.PanelSterownia);
                f.WriteProgramStatus();
                f = null;
            }
            cmd_aktywacja.Enabled = true;
            cmd_zgloszenie.Enabled = true;
            cmd_zgloszenie.Enabled = true;
            cmd_licencja.Enabled = true;
            if (Aktywacja.KluczLimitCzasu == 0 && Aktywacja.KluczRodzajAktywacji == Aktywacja.E_RodzajAktywacji.eFull)
            {
                cmd_aktywacja.Enabled = false;
                cmd_zgloszenie.Enabled = false;
            }
            //
            if (Aktywacja.KluczRodzajAktywacji == Aktywacja.E_RodzajAktywacji.eDemo)
            {
                cmd_aktywacja.Enabled = false;
                cmd_zgloszenie.Enabled = false;
            }
            //
            if (Aktywacja.KluczRodzajAktywacji == Aktywacja.E_RodzajAktywacji.eEduk)
            {
                cmd_aktywacja.Enabled = false;
                cmd_zgloszenie.Enabled = false;
            }
            //
            if (!WelvaNex.ZwrocUprawnienie(WelvaNex.E_Uprawnienia.PełneUprawnienie, DaneUsera.Uprawnienia, false))
            {
                cmd_aktywacja.Enabled = false;
                cmd_zgloszenie.Enabled = false;
                cmd_zgloszenie.Enabled = false;
                cmd_licencja.Enabled = false;
            }
        }
        //
        /// <summary>
        /// zdarzenie event // event
        /// </summary>
        private void uiButton2_Click(object sender, EventArgs e)
        {
            // Registration path: an already activated full key only gets a confirmation message
            // and skips the permission check.
            if (Aktywacja.KluczLimitCzasu == 0 && Aktywacja.KluczRodzajAktywacji == Aktywacja.E_RodzajAktywacji.eFull)
            {
                MessageBox.Show("Dane zostały prawidłowo aktywowane!", "Aktywacja danych firmy....",
                    MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
            else
            {
                // Passes true here rather than the constructor's false; a failed check ends the
                // handler.
                if (!WelvaNex.ZwrocUprawnienie(WelvaNex.E_Uprawnienia.PełneUprawnienie, DaneUsera.Uprawnienia, true))
                    return;
                //
                if (Aktywacja.KluczRodzajAktywacji == Aktywacja.E_RodzajAktywacji.eDemo ||
                    Aktywacja.KluczRodzajAktywacji == Aktywacja.E_RodzajAktywacji.eEduk)
                {
                    MessageBox.Show("Dane w wersji demo i edukacyjnej nie mogą być aktywowane!", "Aktywacja danych firmy....",
                        MessageBoxButtons.OK, MessageBoxIcon.Hand);
                }
                else if (Aktywacja.KluczNip.Replace("-", "").Trim().Length != 10 
                    || Aktywacja.KluczNip.Replace("-", "").Trim() == "0000000000")
                {
                    // After hyphens and outer spaces are removed, the NIP must be exactly 10
                    // characters long and must not be all zeros. For example, 123-456-78-90
                    // becomes 1234567890 and passes, while 123-456-78 becomes 12345678 and is
                    // refused. Only the length and the all-zero value are checked here.
                    MessageBox.Show("Błędny numer NIP uniemożliwia zgłoszenie danych do aktywacji!", "Aktywacja danych firmy....",
                        MessageBoxButtons.OK, MessageBoxIcon.Hand);
                }
                else
                {
                    // Every check passed, so the frm_rAktywacja dialog is shown modally; this form
                    // stays open afterwards.
                    frm_rAktywacja d = new frm_rAktywacja();
                    d.ShowDialog();
                }
            }
        }
        //
        /// <summary>
        /// zdarzenie event // event
        /// </summary>
        private void uiButton1_Click(object sender, EventArgs e)
        {
            // Activation path, checked in order: already activated, then demo or educational, then
            // multi-company, and otherwise straight to final activation.
            if (Aktywacja.KluczLimitCzasu == 0 && Aktywacja.KluczRodzajAktywacji == Aktywacja.E_RodzajAktywacji.eFull)
            {
                MessageBox.Show("Dane zostały prawidłowo aktywowane!");
            }
            else
           if (Aktywacja.KluczRodzajAktywacji == Aktywacja.E_RodzajAktywacji.eDemo || 
               Aktywacja.KluczRodzajAktywacji == Aktywacja.E_RodzajAktywacji.eEduk)
            {
                MessageBox.Show("Dane w wersji demo i edukacyjnej nie mogą być aktywowane!", "Aktywacja danych firmy....",
                    MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
           else if (Aktywacja.CzyWielofirmowa())
           {
               // new Point() is (0, 0), so the menu opens at the top-left corner of the activation
               // button.
               cmsAktywacjaDanychFirmy.Show(cmd_aktywacja, new Point());
           }
            else
            {
                // Single-company case: runs the AktywacjaKoncowa window, drops its registration,
                // then closes this form.
                WelvaNex.WywolajOkno(WelvaNex.E_Okna.AktywacjaKoncowa,true);
                WelvaNex.UsunOkno(WelvaNex.E_Okna.AktywacjaKoncowa);
				Close();
            }
        }

        /// <summary>
        /// Multi-company menu choice that closes this form and calls
        /// Aktywacja.PrzypisanieDoBazyGlownej instead of running the final activation window.
        /// </summary>
        void tsmiPrzypisanieDoBazyGlownej_Click(object sender, EventArgs e)
        {
			Close();
            Aktywacja.PrzypisanieDoBazyGlownej();
        }

        void tsmiAktywacjaBazyGlownej_Click(object sender, EventArgs e)
        {
            WelvaNex.WywolajOkno(WelvaNex.E_Okna.AktywacjaKoncowa, true);
            WelvaNex.UsunOkno(WelvaNex.E_Okna.AktywacjaKoncowa);
            Close();
        }
        #endregion
        //
        protected override void Dispose(bool disposing)
        {
            // components owns the context menu, so the menu is disposed here together with the
            // form.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        //
        private void InitializeComponent()
        {
            components = new Container();
            ComponentResourceManager resources = new ComponentResourceManager(typeof(frm_Aktywacja));
            cmd_aktywacja = new Janus.Windows.EditControls.UIButton();
            cmd_zgloszenie = new Janus.Windows.EditControls.UIButton();
            cmd_firma = new Janus.Windows.EditControls.UIButton();
            cmd_licencja = new Janus.Windows.EditControls.UIButton();
            cmsAktywacjaDanychFirmy = new ContextMenuStrip(components);
            tsmiAktywacjaBazyGlownej = new ToolStripMenuItem();
            tsmiPrzypisanieDoBazyGlownej = new ToolStripMenuItem();
            cmsAktywacjaDanychFirmy.SuspendLayout();
            SuspendLayout();
            //
            // cmd_aktywacja
            //
            cmd_aktywacja.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            cmd_aktywacja.Location = new Point(249, 357);
            cmd_aktywacja.Margin = new Padding(4, 4, 4, 4);
            cmd_aktywacja.Name = "cmd_aktywacja";
            cmd_aktywacja.Size = new Size(196, 28);
            cmd_aktywacja.TabIndex = 16;
            cmd_aktywacja.Text = "Aktywacja danych firmy";
            cmd_aktywacja.VisualStyle = Janus.Windows.UI.VisualStyle.Office2010;
            cmd_aktywacja.Click += new EventHandler(uiButton1_Click);
            //
            // cmd_zgloszenie
            //
            cmd_zgloszenie.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            cmd_zgloszenie.Location = new Point(249, 321);
            cmd_zgloszenie.Margin = new Padding(4, 4, 4, 4);
            cmd_zgloszenie.Name = "cmd_zgloszenie";
            cmd_zgloszenie.Size = new Size(196, 28);
            cmd_zgloszenie.TabIndex = 15;
            cmd_zgloszenie.Text = "Zgłoszenie danych firmy";
            cmd_zgloszenie.VisualStyle = Janus.Windows.UI.VisualStyle.Office2010;
            cmd_zgloszenie.Click += new EventHandler(uiButton2_Click);
            //
            // cmd_firma
            //
            cmd_firma.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            cmd_firma.Location = new Point(36, 357);
            cmd_firma.Margin = new Padding(4, 4, 4, 4);
            cmd_firma.Name = "cmd_firma";
            cmd_firma.Size = new Size(196, 28);
            cmd_firma.TabIndex = 14;
            cmd_firma.Text = "Zmiana danych firmy";
            cmd_firma.VisualStyle = Janus.Windows.UI.VisualStyle.Office2010;
            cmd_firma.Click += new EventHandler(uiButton3_Click);
            //
            // cmd_licencja
            //
            cmd_licencja.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            cmd_licencja.Location = new Point(36, 321);
            cmd_licencja.Margin = new Padding(4, 4, 4, 4);
            cmd_licencja.Name = "cmd_licencja";
            cmd_licencja.Size = new Size(196, 28);
            cmd_licencja.TabIndex = 13;
            cmd_licencja.Text = "Zmiana licencji";
            cmd_licencja.VisualStyle = Janus.Windows.UI.VisualStyle.Office2010;
            cmd_licencja.Click += new EventHandler(uiButton4_Click);
            //
            // cmsAktywacjaDanychFirmy
            //
            cmsAktywacjaDanychFirmy.ImageScalingSize = new Size(20, 20);
            cmsAktywacjaDanychFirmy.Items.AddRange(new ToolStripItem[] { tsmiAktywacjaBazyGlownej, tsmiPrzypisanieDoBazyGlownej });
            cmsAktywacjaDanychFirmy.Name = "cmsAktywacjaDanychFirmy";
            cmsAktywacjaDanychFirmy.RenderMode = ToolStripRenderMode.Professional;
            cmsAktywacjaDanychFirmy.Size = new Size(267, 80);
            //
            // tsmiAktywacjaBazyGlownej
            //
            tsmiAktywacjaBazyGlownej.Name = "tsmiAktywacjaBazyGlownej";
            tsmiAktywacjaBazyGlownej.Size = new Size(266, 24);
            tsmiAktywacjaBazyGlownej.Text = "Aktywacja bazy glównej";
            tsmiAktywacjaBazyGlownej.Click += new EventHandler(tsmiAktywacjaBazyGlownej_Click);
            //
            // tsmiPrzypisanieDoBazyGlownej
            //
            tsmiPrzypisanieDoBazyGlownej.Name = "tsmiPrzypisanieDoBazyGlownej";
            tsmiPrzypisanieDoBazyGlownej.Size = new Size(266, 24);
            tsmiPrzypisanieDoBazyGlownej.Text = "Przypisanie do bazy głównej";
            tsmiPrzypisanieDoBazyGlownej.Click += new EventHandler(tsmiPrzypisanieDoBazyGlownej_Click);
            //
            // frm_Aktywacja
            //
            AutoScaleDimensions = new SizeF(8F, 16F);
            ClientSize = new Size(472, 427);
            Controls.Add(cmd_aktywacja);
            Controls.Add(cmd_zgloszenie);
            Controls.Add(cmd_firma);
            Controls.Add(cmd_licencja);
            Icon = (Icon)resources.GetObject("$this.Icon");
            Margin = new Padding(5, 5, 5, 5);
            MaximizeBox = false;
            MaximumSize = new Size(490, 474);
            MinimizeBox = false;
            MinimumSize = new Size(490, 474);
            Name = "frm_Aktywacja";
            Controls.SetChildIndex(cmd_licencja, 0);
            Controls.SetChildIndex(cmd_firma, 0);
            Controls.SetChildIndex(cmd_zgloszenie, 0);
            Controls.SetChildIndex(cmd_aktywacja, 0);
            cmsAktywacjaDanychFirmy.ResumeLayout(false);
            ResumeLayout(false);
        }
    }
}
