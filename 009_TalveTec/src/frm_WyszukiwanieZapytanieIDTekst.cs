/*
 * Lets the user pick a row from a bound DataTable and reports both the shown text and its numeric
 * key to a caller-supplied delegate. The constructors bind the table to the combo box and store
 * the delegate. The optional flag chooses whether typing outside the list is allowed. Confirming
 * converts the selected value to a long, invokes the delegate by reflection, and closes. Any
 * failure instead leaves the form open. The confirm handler is virtual, and the combo box is
 * reachable from subclasses.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Windows;
using Janus.Windows.GridEX;

namespace TalveTec
{
    public class frm_WyszukiwanieZapytanieIDTekst : System.Windows.Forms.Form
    {
        private Janus.Windows.EditControls.UIButton cmd_Find;
        private Janus.Windows.EditControls.UIButton cmd_Anuluj;
        public System.Windows.Forms.Label Lab_Fraza;
        private object wywolanieZwrotne = null;
        /// <summary>
        /// protected internal so a derived form can read and preselect items after the base
        /// constructor has bound them.
        /// </summary>
        protected internal Janus.Windows.EditControls.UIComboBox txt_Fraza;

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        public frm_WyszukiwanieZapytanieIDTekst(Delegate dDel, ref System.Data.DataTable Dt, string sLabel, bool bLimitToList)
        {
            InitializeComponent();
            wywolanieZwrotne = dDel;
            Lab_Fraza.Text = sLabel;
            // The table needs columns named Nazwa and Id. Nazwa is displayed, and Id becomes
            // SelectedValue, the key sent on confirm.
            txt_Fraza.DataSource = Dt;
            txt_Fraza.DisplayMember = "Nazwa";
            txt_Fraza.ValueMember = "Id";
            txt_Fraza.Select();
            // DropDownList allows only listed rows. Combo also accepts typed text.
            if (bLimitToList)
                txt_Fraza.ComboStyle = Janus.Windows.EditControls.ComboStyle.DropDownList;
            else
                txt_Fraza.ComboStyle = Janus.Windows.EditControls.ComboStyle.Combo;
        }

        /// <summary>
        /// Leaves ComboStyle at the control's own default, since InitializeComponent does not set
        /// it.
        /// </summary>
        public frm_WyszukiwanieZapytanieIDTekst(Delegate dDel, ref System.Data.DataTable Dt, string sLabel)
        {
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();
            wywolanieZwrotne = dDel;
            Lab_Fraza.Text = sLabel;
            txt_Fraza.DataSource = Dt;
            txt_Fraza.DisplayMember = "Nazwa";
            txt_Fraza.ValueMember = "Id";
            txt_Fraza.Select();
        }

        public frm_WyszukiwanieZapytanieIDTekst()
        {
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();
        }
        #region private void cmd_Anuluj_Click(object sender, System.EventArgs e)
        private void cmd_Anuluj_Click(object sender, System.EventArgs e)
        {
            Close();
        }
        #endregion

        #region protected virtual void cmd_Find_Click(object sender, System.EventArgs e)
        /// <summary>
        /// Virtual so a derived form can add steps. Note that this method closes the form itself
        /// before returning on success.
        /// </summary>
        protected virtual void cmd_Find_Click(object sender, System.EventArgs e)
        {
            try
            {
                long _key = 0;
                try
                {
                    // Convert.ToInt64 returns 0 for null, so an empty selection gives key 0. A
                    // value that cannot be converted, such as non-numeric text, lands in the catch
                    // and gives -1.
                    _key = Convert.ToInt64(txt_Fraza.SelectedValue);
                }
                catch
                {
                    _key = -1;
                }

                object[] Param = new object[2];
                // The callback receives (displayed text, key). For a row with Id 42 it gets that
                // row's Nazwa and 42 as a long, so its second parameter must accept a long,
                // because reflection will not narrow it to int.
                Param[0] = txt_Fraza.Text;
                Param[1] = _key;
                Delegate d = (Delegate)wywolanieZwrotne;
                d.Method.Invoke(d.Target, Param);
                Close();
            }
            catch
            {
                // Resets the OK result the button carries, so a modal dialog stays open after a
                // failed callback.
                DialogResult = System.Windows.Forms.DialogResult.None;
            }
        }
        #endregion
        #region private void frm_WyszukiwanieText_Activated(object sender, System.EventArgs e)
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frm_WyszukiwanieZapytanieIDTekst));
            cmd_Find = new Janus.Windows.EditControls.UIButton();
            cmd_Anuluj = new Janus.Windows.EditControls.UIButton();
            Lab_Fraza = new System.Windows.Forms.Label();
            txt_Fraza = new Janus.Windows.EditControls.UIComboBox();
            SuspendLayout();
            // 
            // cmd_Find
            // 
            cmd_Find.DialogResult = System.Windows.Forms.DialogResult.OK;
            cmd_Find.Location = new System.Drawing.Point(320, 8);
            cmd_Find.Name = "cmd_Find";
            cmd_Find.Size = new System.Drawing.Size(80, 24);
            cmd_Find.TabIndex = 2;
            cmd_Find.Text = "Wyszukaj";
            cmd_Find.VisualStyle = Janus.Windows.UI.VisualStyle.Outlook;
            cmd_Find.Click += new System.EventHandler(cmd_Find_Click);
            // 
            // cmd_Anuluj
            // 
            cmd_Anuluj.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            cmd_Anuluj.Location = new System.Drawing.Point(320, 40);
            cmd_Anuluj.Name = "cmd_Anuluj";
            cmd_Anuluj.Size = new System.Drawing.Size(80, 24);
            cmd_Anuluj.TabIndex = 3;
            cmd_Anuluj.Text = "Anuluj";
            cmd_Anuluj.VisualStyle = Janus.Windows.UI.VisualStyle.Outlook;
            cmd_Anuluj.Click += new System.EventHandler(cmd_Anuluj_Click);
            // 
            // Lab_Fraza
            // 
            Lab_Fraza.Location = new System.Drawing.Point(13, 16);
            Lab_Fraza.Name = "Lab_Fraza";
            Lab_Fraza.Size = new System.Drawing.Size(248, 16);
            Lab_Fraza.TabIndex = 3;
            Lab_Fraza.Text = "Szukana fraza";
            // 
            // txt_Fraza
            // 
            txt_Fraza.Location = new System.Drawing.Point(13, 43);
            txt_Fraza.Name = "txt_Fraza";
            txt_Fraza.Size = new System.Drawing.Size(289, 20);
            txt_Fraza.TabIndex = 0;
            txt_Fraza.VisualStyle = Janus.Windows.UI.VisualStyle.Outlook;
            // 
            // frm_WyszukiwanieZapytanieIDTekst
            // 
            AcceptButton = cmd_Find;
            AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            BackColor = System.Drawing.SystemColors.Window;
            CancelButton = cmd_Anuluj;
            ClientSize = new System.Drawing.Size(400, 73);
            Controls.Add(txt_Fraza);
            Controls.Add(Lab_Fraza);
            Controls.Add(cmd_Anuluj);
            Controls.Add(cmd_Find);
            Icon = (System.Drawing.Icon)resources.GetObject("$this.Icon");
            MaximizeBox = false;
            MaximumSize = new System.Drawing.Size(416, 109);
            MinimizeBox = false;
            MinimumSize = new System.Drawing.Size(416, 109);
            Name = "frm_WyszukiwanieZapytanieIDTekst";
            StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            Text = "Okno wyszukiwania....";
            TopMost = true;
            Activated += new System.EventHandler(frm_WyszukiwanieText_Activated);
            ResumeLayout(false);

        }
        #endregion
    }
}
