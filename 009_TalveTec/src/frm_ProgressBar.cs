/*
 * Status window with two text lines and a progress bar that the caller drives step by step. The
 * caller sets the range with UstalMax, reports progress with UstawPostep, restarts with
 * ZerujPostep, and changes the texts with UstawText1 and UstawText2. The Refresh calls repaint
 * right away, so updates show up while the caller is still working.
 */
using System.Drawing;
using System.Windows.Forms;
using Janus.Windows.EditControls;
using Janus.Windows.UI;

namespace TalveTec
{
    public class frm_ProgressBar : Form
    {
        private Label lab_komunikat;
        private Label lbl_text;
        private UIProgressBar PrBar;
        private System.ComponentModel.Container components = null;

        public frm_ProgressBar(string komunikat)
        {
            InitializeComponent();
            lab_komunikat.Text = komunikat;
            StartPosition = FormStartPosition.CenterParent;
        }

        public void UstawPostep(int i_Stan)
        {
            // Values above Maximum are ignored and the bar keeps its previous value, e.g. with
            // Maximum 100 a call with 120 changes nothing. Values below zero are not filtered
            // here.
            if (!(i_Stan > PrBar.Maximum))
            {
                PrBar.Value = i_Stan;
                i_MaxStan = i_Stan;
            }
            PrBar.Refresh();
            Refresh();
        }

        public void UstalMax(int i_Stan)
        {
            PrBar.Maximum = i_Stan;
        }

        public void ZerujPostep()
        {
            PrBar.Value = 0;
            i_MaxStan = 0;
            PrBar.Refresh();
            Refresh();
        }

        public void UstawText2(string Tekst)
        {
            lbl_text.Text = Tekst;
        }

        public void UstawText1(string Tekst)
        {
            lab_komunikat.Text = Tekst;
            Refresh();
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frm_ProgressBar));
            lab_komunikat = new Label();
            lbl_text = new Label();
            PrBar = new UIProgressBar();
            SuspendLayout();
            // 
            // lab_komunikat
            // 
            lab_komunikat.Location = new Point(8, 8);
            lab_komunikat.Name = "lab_komunikat";
            lab_komunikat.Size = new Size(528, 16);
            lab_komunikat.TabIndex = 0;
            lab_komunikat.Text = "label1";
            // 
            // lbl_text
            // 
            lbl_text.Location = new Point(8, 32);
            lbl_text.Name = "lbl_text";
            lbl_text.Size = new Size(528, 16);
            lbl_text.TabIndex = 2;
            // 
            // PrBar
            // 
            PrBar.Location = new Point(7, 54);
            PrBar.Name = "PrBar";
            PrBar.OfficeColorScheme = OfficeColorScheme.Black;
            PrBar.Size = new Size(536, 22);
            PrBar.TabIndex = 3;
            PrBar.Value = 10;
            // 
            // frm_ProgressBar
            // 
            AutoScaleBaseSize = new Size(5, 13);
            ClientSize = new Size(552, 99);
            Controls.Add(PrBar);
            Controls.Add(lbl_text);
            Controls.Add(lab_komunikat);
            FormBorderStyle = FormBorderStyle.FixedSingle;
            Icon = ((Icon)(resources.GetObject("$this.Icon")));
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "frm_ProgressBar";
            StartPosition = FormStartPosition.CenterScreen;
            Text = "Proszę czekać trwa wykonywanie operacji...";
            ResumeLayout(false);
        }

        /// <summary>
        /// Last value accepted by UstawPostep, reset by ZerujPostep.
        /// </summary>
        private int i_MaxStan = 0;
    }
}
