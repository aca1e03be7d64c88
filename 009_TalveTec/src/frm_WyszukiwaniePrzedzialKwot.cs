/*
 * Asks for an amount range and hands it to a caller-supplied callback. The constructor stores the
 * delegate. The Find button converts both boxes to double and invokes the callback with (from,
 * to), then closes with OK. If the conversion or the callback throws, the dialog stays open and
 * shows the innermost error message.
 */
using System;
using System.Windows.Forms;

namespace TalveTec
{
    public class frm_WyszukiwaniePrzedzialKwot : System.Windows.Forms.Form
    {
        private Janus.Windows.EditControls.UIButton cmd_Find;
        private Janus.Windows.EditControls.UIButton cmd_Anuluj;
        private System.Windows.Forms.Label Lab_Od;
        private System.Windows.Forms.Label Lab_Do;
        private Janus.Windows.GridEX.EditControls.NumericEditBox txt_Od;
        private Janus.Windows.GridEX.EditControls.NumericEditBox txt_Do;
        /// <summary>
        /// The callback is invoked with two double arguments, so its target method must accept
        /// exactly that pair.
        /// </summary>
        object wywolanieZwrotne = null;

        private System.ComponentModel.IContainer components = null;

        public frm_WyszukiwaniePrzedzialKwot(Delegate dDel)
        {
            InitializeComponent();
            wywolanieZwrotne = dDel;
        }

        private void cmd_Anuluj_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
            Close();
        }

        private void cmd_Find_Click(object sender, EventArgs e)
        {
            try
            {
                // Order is fixed as (from, to); for example, 12.50 and 100 become {12.5, 100.0}.
                object[] _params = { Convert.ToDouble(txt_Od.Value), Convert.ToDouble(txt_Do.Value) };
                Delegate dele = (Delegate)wywolanieZwrotne;
                // Reflection wraps callback exceptions in TargetInvocationException, so the catch
                // reports GetBaseException.
                dele.Method.Invoke(dele.Target, _params);

                DialogResult = DialogResult.OK;
                Close();

            }
            catch (Exception ex)
            {
                // Resetting to None keeps a modal dialog open so the amounts can be corrected.
                DialogResult = DialogResult.None;
                MessageBox.Show(this, ex.GetBaseException().Message, Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }


        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frm_WyszukiwaniePrzedzialKwot));
            this.cmd_Find = new Janus.Windows.EditControls.UIButton();
            this.cmd_Anuluj = new Janus.Windows.EditControls.UIButton();
            this.Lab_Od = new System.Windows.Forms.Label();
            this.Lab_Do = new System.Windows.Forms.Label();
            this.txt_Od = new Janus.Windows.GridEX.EditControls.NumericEditBox();
            this.txt_Do = new Janus.Windows.GridEX.EditControls.NumericEditBox();
            this.SuspendLayout();
            // 
            // cmd_Find
            // 
            this.cmd_Find.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.cmd_Find.Location = new System.Drawing.Point(256, 8);
            this.cmd_Find.Name = "cmd_Find";
            this.cmd_Find.Size = new System.Drawing.Size(80, 24);
            this.cmd_Find.TabIndex = 2;
            this.cmd_Find.Text = "Wyszukaj";
            this.cmd_Find.VisualStyle = Janus.Windows.UI.VisualStyle.Office2010;
            this.cmd_Find.Click += new System.EventHandler(this.cmd_Find_Click);
            // 
            // cmd_Anuluj
            // 
            this.cmd_Anuluj.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.cmd_Anuluj.Location = new System.Drawing.Point(256, 35);
            this.cmd_Anuluj.Name = "cmd_Anuluj";
            this.cmd_Anuluj.Size = new System.Drawing.Size(80, 24);
            this.cmd_Anuluj.TabIndex = 3;
            this.cmd_Anuluj.Text = "Anuluj";
            this.cmd_Anuluj.VisualStyle = Janus.Windows.UI.VisualStyle.Office2010;
            this.cmd_Anuluj.Click += new System.EventHandler(this.cmd_Anuluj_Click);
            // 
            // Lab_Od
            // 
            this.Lab_Od.Location = new System.Drawing.Point(13, 19);
            this.Lab_Od.Name = "Lab_Od";
            this.Lab_Od.Size = new System.Drawing.Size(54, 16);
            this.Lab_Od.TabIndex = 3;
            this.Lab_Od.Text = "Od kwoty";
            // 
            // Lab_Do
            // 
            this.Lab_Do.Location = new System.Drawing.Point(137, 19);
            this.Lab_Do.Name = "Lab_Do";
            this.Lab_Do.Size = new System.Drawing.Size(54, 16);
            this.Lab_Do.TabIndex = 4;
            this.Lab_Do.Text = "Do kwoty";
            // 
            // txt_Od
            // 
            this.txt_Od.Location = new System.Drawing.Point(12, 38);
            this.txt_Od.Name = "txt_Od";
            this.txt_Od.Size = new System.Drawing.Size(86, 20);
            this.txt_Od.TabIndex = 5;
            this.txt_Od.Text = "0,00";
            this.txt_Od.Value = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.txt_Od.VisualStyle = Janus.Windows.GridEX.VisualStyle.Office2007;
            // 
            // txt_Do
            // 
            this.txt_Do.Location = new System.Drawing.Point(140, 37);
            this.txt_Do.Name = "txt_Do";
            this.txt_Do.Size = new System.Drawing.Size(86, 20);
            this.txt_Do.TabIndex = 6;
            this.txt_Do.Text = "0,00";
            this.txt_Do.Value = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.txt_Do.VisualStyle = Janus.Windows.GridEX.VisualStyle.Office2007;
            // 
            // frm_WyszukiwaniePrzedzialKwot
            // 
            this.AcceptButton = this.cmd_Find;
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.BackColor = System.Drawing.SystemColors.Window;
            this.CancelButton = this.cmd_Anuluj;
            this.ClientSize = new System.Drawing.Size(346, 69);
            this.Controls.Add(this.txt_Do);
            this.Controls.Add(this.txt_Od);
            this.Controls.Add(this.Lab_Do);
            this.Controls.Add(this.Lab_Od);
            this.Controls.Add(this.cmd_Anuluj);
            this.Controls.Add(this.cmd_Find);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MaximumSize = new System.Drawing.Size(416, 107);
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(300, 107);
            this.Name = "frm_WyszukiwaniePrzedzialKwot";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Okno wyszukiwania....";
            this.TopMost = true;
            this.ResumeLayout(false);
            this.PerformLayout();

        }
    }
}
