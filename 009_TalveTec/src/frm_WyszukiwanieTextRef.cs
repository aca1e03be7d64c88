/*
 * Asks the user for one line of text under a caller-supplied label, optionally prefilled with a
 * default. Confirming copies the edit box into a field, exposed read-only through sText, and
 * closes the form. Cancelling closes without copying.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Windows;
using Janus.Windows.GridEX;


namespace TalveTec
{
	public class frm_WyszukiwanieTextRef : System.Windows.Forms.Form
	{
        private Janus.Windows.EditControls.UIButton cmd_Find;
        private Janus.Windows.EditControls.UIButton cmd_Anuluj;
        private Janus.Windows.GridEX.EditControls.EditBox txt_Fraza;
		private System.Windows.Forms.Label Lab_Fraza;
		/// <summary>
		/// Assigned only by confirming. It stays null after cancel or any other way of closing, so
		/// callers reading sText must handle null.
		/// </summary>
		private string sTekst;
		
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		public frm_WyszukiwanieTextRef(string sLabel)
		{
			InitializeComponent();
			Lab_Fraza.Text = sLabel;
			txt_Fraza.Select();
		}
		
		public frm_WyszukiwanieTextRef(string sLabel,string DefValue)
		{
			InitializeComponent();
			Lab_Fraza.Text = sLabel;
			// Prefills the box, so confirming without edits returns exactly this default.
			txt_Fraza.Text = DefValue;
			txt_Fraza.Select();
		}

		#region private void cmd_Anuluj_Click(object sender, System.EventArgs e)
        private void cmd_Anuluj_Click(object sender, System.EventArgs e)
        {
            Close();
        }
		#endregion
		#region public string sText
		public string sText
		{
			get {return sTekst;}
		}
		#endregion

		#region private void cmd_Find_Click(object sender, System.EventArgs e)
        private void cmd_Find_Click(object sender, System.EventArgs e)
        {
            try
            {
                sTekst = txt_Fraza.Text;
                Close();
            }
            catch
            {
            }
        }
		#endregion
		#region private void frm_WyszukiwanieText_Activated(object sender, System.EventArgs e)
        /// <summary>
        /// Runs each time the form gains focus, not only when it is first shown. This puts the
        /// caret back in the edit box, as the constructors do at startup.
        /// </summary>
        private void frm_WyszukiwanieText_Activated(object sender, System.EventArgs e)
        {
			txt_Fraza.Select();
        }
		#endregion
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
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frm_WyszukiwanieTextRef));
			this.cmd_Find = new Janus.Windows.EditControls.UIButton();
			this.cmd_Anuluj = new Janus.Windows.EditControls.UIButton();
			this.txt_Fraza = new Janus.Windows.GridEX.EditControls.EditBox();
			this.Lab_Fraza = new System.Windows.Forms.Label();
			this.SuspendLayout();
			// 
			// cmd_Find
			// 
			this.cmd_Find.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.cmd_Find.Location = new System.Drawing.Point(320, 8);
			this.cmd_Find.Name = "cmd_Find";
			this.cmd_Find.Size = new System.Drawing.Size(80, 24);
			this.cmd_Find.TabIndex = 2;
			this.cmd_Find.Text = "Użyj";
			this.cmd_Find.VisualStyle = Janus.Windows.UI.VisualStyle.Outlook;
			this.cmd_Find.Click += new System.EventHandler(this.cmd_Find_Click);
			// 
			// cmd_Anuluj
			// 
			this.cmd_Anuluj.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.cmd_Anuluj.Location = new System.Drawing.Point(320, 40);
			this.cmd_Anuluj.Name = "cmd_Anuluj";
			this.cmd_Anuluj.Size = new System.Drawing.Size(80, 24);
			this.cmd_Anuluj.TabIndex = 3;
			this.cmd_Anuluj.Text = "Anuluj";
			this.cmd_Anuluj.VisualStyle = Janus.Windows.UI.VisualStyle.Outlook;
			this.cmd_Anuluj.Click += new System.EventHandler(this.cmd_Anuluj_Click);
			// 
			// txt_Fraza
			// 
			this.txt_Fraza.AutoScrollMargin = new System.Drawing.Size(0, 0);
			this.txt_Fraza.AutoScrollMinSize = new System.Drawing.Size(0, 0);
			this.txt_Fraza.Location = new System.Drawing.Point(16, 44);
			this.txt_Fraza.Name = "txt_Fraza";
			this.txt_Fraza.Size = new System.Drawing.Size(288, 20);
			this.txt_Fraza.TabIndex = 0;
			this.txt_Fraza.TextAlignment = Janus.Windows.GridEX.TextAlignment.Near;
			this.txt_Fraza.VisualStyle = Janus.Windows.GridEX.VisualStyle.Office2003;
			// 
			// Lab_Fraza
			// 
			this.Lab_Fraza.Location = new System.Drawing.Point(16, 24);
			this.Lab_Fraza.Name = "Lab_Fraza";
			this.Lab_Fraza.Size = new System.Drawing.Size(248, 16);
			this.Lab_Fraza.TabIndex = 3;
			this.Lab_Fraza.Text = "Szukana fraza";
			// 
			// frm_WyszukiwanieTextRef
			// 
			this.AcceptButton = this.cmd_Find;
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.BackColor = System.Drawing.SystemColors.Window;
			this.ClientSize = new System.Drawing.Size(400, 73);
			this.Controls.Add(this.Lab_Fraza);
			this.Controls.Add(this.txt_Fraza);
			this.Controls.Add(this.cmd_Anuluj);
			this.Controls.Add(this.cmd_Find);
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MaximizeBox = false;
			this.MaximumSize = new System.Drawing.Size(416, 109);
			this.MinimizeBox = false;
			this.MinimumSize = new System.Drawing.Size(416, 109);
			this.Name = "frm_WyszukiwanieTextRef";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Okno wprowadzania....";
			this.TopMost = true;
			this.Activated += new System.EventHandler(this.frm_WyszukiwanieText_Activated);
			this.ResumeLayout(false);

		}
		#endregion
	}
}
