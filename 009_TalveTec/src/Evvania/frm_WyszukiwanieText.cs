/*
 * Collects a search phrase in a fixed-size, always-on-top dialog and passes it to a delegate the
 * caller supplies. Each constructor stores that delegate, and some also store a column name and a
 * label text. Find, which is also the Enter key's accept button, invokes the delegate with the
 * phrase and the column, then closes with OK. Cancel closes with Cancel.
 */
using System;
using System.Windows.Forms;

namespace Evvania
{
    public class frm_WyszukiwanieText: System.Windows.Forms.Form
    {
        private Janus.Windows.EditControls.UIButton cmd_Find;
        private Janus.Windows.EditControls.UIButton cmd_Anuluj;
        private Janus.Windows.GridEX.EditControls.EditBox txt_Fraza;
        private System.Windows.Forms.Label Lab_Fraza;

        /// <summary>
        /// Held as object and cast back to Delegate when Find is pressed.
        /// </summary>
        object wywolanieZwrotne = null;
        /// <summary>
        /// Stays empty with the one-argument constructor, so the callback then receives "" as its
        /// column.
        /// </summary>
        string sColumn = "";

        public frm_WyszukiwanieText(Delegate del, string scolumn, string sLabel)
        {
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();
            wywolanieZwrotne = del;            
            this.sColumn = scolumn;
            this.Lab_Fraza.Text = sLabel;            
            this.txt_Fraza.Select();
        }

        public frm_WyszukiwanieText(Delegate del, string scolumn)
        {
            InitializeComponent();
            this.wywolanieZwrotne = del;            
            this.sColumn = scolumn;            
            this.txt_Fraza.Select();
        }

        public frm_WyszukiwanieText(Delegate del)
        {
            InitializeComponent();            
            this.wywolanieZwrotne = del;            
            this.txt_Fraza.Select();
        }             


        private System.ComponentModel.Container components = null;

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
            this.SuspendLayout();
            // 
            // cmd_Find
            // 
            this.cmd_Find.Location = new System.Drawing.Point(320, 8);
            this.cmd_Find.Name = "cmd_Find";
            this.cmd_Find.Size = new System.Drawing.Size(80, 24);
            this.cmd_Find.TabIndex = 2;
            this.cmd_Find.Text = "Wyszukaj";
            this.cmd_Find.VisualStyle = Janus.Windows.UI.VisualStyle.Office2003;
            this.cmd_Find.Click += new System.EventHandler(this.cmd_Find_Click);
            // 
            // cmd_Anuluj
            // 
            this.cmd_Anuluj.Location = new System.Drawing.Point(320, 40);
            this.cmd_Anuluj.Name = "cmd_Anuluj";
            this.cmd_Anuluj.Size = new System.Drawing.Size(80, 24);
            this.cmd_Anuluj.TabIndex = 3;
            this.cmd_Anuluj.Text = "Anuluj";
            this.cmd_Anuluj.VisualStyle = Janus.Windows.UI.VisualStyle.Office2003;
            this.cmd_Anuluj.Click += new System.EventHandler(this.cmd_Anuluj_Click);
            // 
            // txt_Fraza
            // 
            this.txt_Fraza.Location = new System.Drawing.Point(16, 40);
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
            // frm_WyszukiwanieText
            // 
            this.AcceptButton = this.cmd_Find;
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.BackColor = System.Drawing.SystemColors.Window;
            this.ClientSize = new System.Drawing.Size(400, 82);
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
                // The target method must take exactly these two arguments, in this order: the
                // phrase, then the column.
                object[] mParams = new object[] { txt_Fraza.Text, sColumn  };
                Delegate a = (Delegate)wywolanieZwrotne;
                // If the call throws, control jumps to the catch below, which shows the message
                // and leaves the dialog open for another try.
                a.Method.Invoke(a.Target, mParams);
               
                this.DialogResult = DialogResult.OK;
                this.Close();
            }
            catch (Exception ex)
            {
                MessageBox.Show("Napotkano błąd: " + ex.Message);
            }
        }

        private void frm_WyszukiwanieText_Activated(object sender, System.EventArgs e)
        {
            // Activated fires on every return to the form, so focus goes back to the phrase box
            // each time.
            this.txt_Fraza.Select();
        }
        

    }
}
