/*
 * Shows a small fixed-size, always-on-top search dialog that collects a phrase and an exact-match
 * flag and passes them to a callback supplied by the caller. On Find, the callback is invoked by
 * reflection with the phrase text, the stored column name and the checkbox state, and the dialog
 * then closes with OK. Cancel closes it with Cancel. The constructor overloads differ only in
 * whether a column name and label text are supplied.
 */
using System;
using System.Windows.Forms;
using System.Drawing;

namespace TalveTec
{
    /// <summary>
    /// Summary description for frm_WyszukiwanieText.
    /// </summary>
    public class frm_WyszukiwanieText : System.Windows.Forms.Form
    {
        
        private Janus.Windows.EditControls.UIButton cmd_Find;
        private Janus.Windows.EditControls.UIButton cmd_Anuluj;
        private Janus.Windows.GridEX.EditControls.EditBox txt_Fraza;
        private System.Windows.Forms.Label Lab_Fraza;
        private Janus.Windows.EditControls.UICheckBox chk_exact;
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.Container components = null;
        /// <summary>
        /// Holds the delegate given to the constructor. If it is null, the Find click throws inside
        /// its try block, the exception is swallowed, and the dialog stays open.
        /// </summary>
        private object wywolanieZwrotne = null;
        /// <summary>
        /// Stays empty with the one-argument constructor, so the callback then receives "" as its
        /// column.
        /// </summary>
        private string sColumn = "";

        public frm_WyszukiwanieText(System.Delegate del, string scolumn, string sLabel)
        {
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();
            wywolanieZwrotne = del;
            sColumn = scolumn;
            Lab_Fraza.Text = sLabel;
            // The checkbox is hidden here, but its Checked value is still passed to the callback
            // on Find.
            if (WelvaNex.WersjaForte) chk_exact.Visible = false;
            txt_Fraza.Select();
        }

        public frm_WyszukiwanieText(System.Delegate del, string scolumn)
        {
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();

            wywolanieZwrotne = del;
            sColumn = scolumn;
            txt_Fraza.Select();
        }
        public frm_WyszukiwanieText(System.Delegate del)
        {
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();

            wywolanieZwrotne = del;
            txt_Fraza.Select();
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose( bool disposing )
        {
            if( disposing )
            {
                if (components != null) 
                {
                    components.Dispose();
                }
            }
            base.Dispose( disposing );
        }

        #region Windows Form Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frm_WyszukiwanieText));
            this.cmd_Find = new Janus.Windows.EditControls.UIButton();
            this.cmd_Anuluj = new Janus.Windows.EditControls.UIButton();
            this.txt_Fraza = new Janus.Windows.GridEX.EditControls.EditBox();
            this.Lab_Fraza = new System.Windows.Forms.Label();
            this.chk_exact = new Janus.Windows.EditControls.UICheckBox();
            this.SuspendLayout();
            // 
            // cmd_Find
            // 
            this.cmd_Find.Location = new System.Drawing.Point(320, 8);
            this.cmd_Find.Name = "cmd_Find";
            this.cmd_Find.Size = new System.Drawing.Size(80, 24);
            this.cmd_Find.TabIndex = 2;
            this.cmd_Find.Text = "Wyszukaj";
            this.cmd_Find.VisualStyle = Janus.Windows.UI.VisualStyle.VS2005;
            this.cmd_Find.Click += new System.EventHandler(this.cmd_Find_Click);
            // 
            // cmd_Anuluj
            // 
            this.cmd_Anuluj.Location = new System.Drawing.Point(320, 40);
            this.cmd_Anuluj.Name = "cmd_Anuluj";
            this.cmd_Anuluj.Size = new System.Drawing.Size(80, 24);
            this.cmd_Anuluj.TabIndex = 3;
            this.cmd_Anuluj.Text = "Anuluj";
            this.cmd_Anuluj.VisualStyle = Janus.Windows.UI.VisualStyle.VS2005;
            this.cmd_Anuluj.Click += new System.EventHandler(this.cmd_Anuluj_Click);
            // 
            // txt_Fraza
            // 
            this.txt_Fraza.Location = new System.Drawing.Point(16, 40);
            this.txt_Fraza.Name = "txt_Fraza";
            this.txt_Fraza.Size = new System.Drawing.Size(288, 20);
            this.txt_Fraza.TabIndex = 0;
            this.txt_Fraza.TextAlignment = Janus.Windows.GridEX.TextAlignment.Near;
            this.txt_Fraza.VisualStyle = Janus.Windows.GridEX.VisualStyle.Office2007;
            // 
            // Lab_Fraza
            // 
            this.Lab_Fraza.Location = new System.Drawing.Point(16, 24);
            this.Lab_Fraza.Name = "Lab_Fraza";
            this.Lab_Fraza.Size = new System.Drawing.Size(248, 16);
            this.Lab_Fraza.TabIndex = 3;
            this.Lab_Fraza.Text = "Szukana fraza";
            // 
            // chk_exact
            // 
            this.chk_exact.Location = new System.Drawing.Point(16, 68);
            this.chk_exact.Name = "chk_exact";
            this.chk_exact.Size = new System.Drawing.Size(200, 16);
            this.chk_exact.TabIndex = 1;
            this.chk_exact.Text = "Wyszukiwanie dokładne";
            this.chk_exact.VisualStyle = Janus.Windows.UI.VisualStyle.VS2005;
            // 
            // frm_WyszukiwanieText
            // 
            this.AcceptButton = this.cmd_Find;
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.BackColor = System.Drawing.SystemColors.Window;
            this.ClientSize = new System.Drawing.Size(400, 82);
            this.Controls.Add(this.chk_exact);
            this.Controls.Add(this.Lab_Fraza);
            this.Controls.Add(this.txt_Fraza);
            this.Controls.Add(this.cmd_Anuluj);
            this.Controls.Add(this.cmd_Find);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MaximumSize = new System.Drawing.Size(416, 120);
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(416, 120);
            this.Name = "frm_WyszukiwanieText";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Okno wyszukiwania....";
            this.TopMost = true;
            this.Activated += new System.EventHandler(this.frm_WyszukiwanieText_Activated);
            this.Load += new System.EventHandler(this.frm_WyszukiwanieText_Load);
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion



        private void cmd_Anuluj_Click(object sender, System.EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;

            this.Close();

        }

        private void cmd_Find_Click(object sender, System.EventArgs e)
        {
            try
            {
                // The order must match the callback's parameters: phrase, column, exact flag. A
                // count or type mismatch makes Invoke throw, which the catch below absorbs.
                object[] p = { txt_Fraza.Text, sColumn, chk_exact.Checked };

                System.Delegate f = (System.Delegate)wywolanieZwrotne;
                // Exceptions raised by the callback arrive wrapped in a TargetInvocationException
                // and are dropped, so DialogResult is not set and the form stays open.
                f.Method.Invoke(f.Target, p);
                this.DialogResult = DialogResult.OK;

                this.Close();

            }
            catch
            {

            }

        }

        private void frm_WyszukiwanieText_Activated(object sender, System.EventArgs e)
        {
            // Puts focus back in the phrase box each time the form is activated.
            txt_Fraza.Select();
        }

        private void frm_WyszukiwanieText_Load(object sender, System.EventArgs e)
        {

        }
    }
}
