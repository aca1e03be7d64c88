/*
 * A small top-most dialog where the user picks a marker, either ".Pusty" or a letter with its
 * icon, from a drop-down list. When "Ustaw" is clicked, the DataSet and the chosen value go to the
 * callback delegate given to the constructor, and then the form closes. "Anuluj" closes the form
 * without calling the callback.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel; 
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using Janus.Windows.EditControls;
using Janus.Windows.GridEX;
using Janus.Windows.GridEX.EditControls;

namespace TalveTec
{
    public class frm_WyszukiwanieZnacznik : Form
    {
        UIButton cmd_Find;
        UIButton cmd_Anuluj;
        private IContainer components;
        private UIComboBox cmb_znacznik;
        private Label label52;
        ImageList Obrazki;

        /// <summary>
        /// Callback run by cmd_Find_Click. The parameterless constructor leaves it null.
        /// </summary>
        System.Object wywolanieZwrotne = null;

        #region ZMIENNE LOKALNE

        /// <summary>
        /// DataSet handed back unchanged as the callback's first argument.
        /// </summary>
        System.Data.DataSet Ds = null;
        #endregion

        #region CONSTRUCTORS

        public frm_WyszukiwanieZnacznik(ref DataSet ds, Delegate del)
        {
            this.InitializeComponent();
            this.wywolanieZwrotne = del;
            this.Ds = ds;
        }

        public frm_WyszukiwanieZnacznik()
        {
            this.InitializeComponent();
            this.wywolanieZwrotne = null;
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
                if (this.components != null)
                {
                    this.components.Dispose();
                }
            }
            base.Dispose(disposing);
        }
        #endregion

        #region private void InitializeComponent()
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            Janus.Windows.EditControls.UIComboBoxItem uiComboBoxItem1 = new Janus.Windows.EditControls.UIComboBoxItem();
            Janus.Windows.EditControls.UIComboBoxItem uiComboBoxItem2 = new Janus.Windows.EditControls.UIComboBoxItem();
            Janus.Windows.EditControls.UIComboBoxItem uiComboBoxItem3 = new Janus.Windows.EditControls.UIComboBoxItem();
            Janus.Windows.EditControls.UIComboBoxItem uiComboBoxItem4 = new Janus.Windows.EditControls.UIComboBoxItem();
            Janus.Windows.EditControls.UIComboBoxItem uiComboBoxItem5 = new Janus.Windows.EditControls.UIComboBoxItem();
            Janus.Windows.EditControls.UIComboBoxItem uiComboBoxItem6 = new Janus.Windows.EditControls.UIComboBoxItem();
            Janus.Windows.EditControls.UIComboBoxItem uiComboBoxItem7 = new Janus.Windows.EditControls.UIComboBoxItem();
            Janus.Windows.EditControls.UIComboBoxItem uiComboBoxItem8 = new Janus.Windows.EditControls.UIComboBoxItem();
            Janus.Windows.EditControls.UIComboBoxItem uiComboBoxItem9 = new Janus.Windows.EditControls.UIComboBoxItem();
            Janus.Windows.EditControls.UIComboBoxItem uiComboBoxItem10 = new Janus.Windows.EditControls.UIComboBoxItem();
            Janus.Windows.EditControls.UIComboBoxItem uiComboBoxItem11 = new Janus.Windows.EditControls.UIComboBoxItem();
            Janus.Windows.EditControls.UIComboBoxItem uiComboBoxItem12 = new Janus.Windows.EditControls.UIComboBoxItem();
            Janus.Windows.EditControls.UIComboBoxItem uiComboBoxItem13 = new Janus.Windows.EditControls.UIComboBoxItem();
            Janus.Windows.EditControls.UIComboBoxItem uiComboBoxItem14 = new Janus.Windows.EditControls.UIComboBoxItem();
            Janus.Windows.EditControls.UIComboBoxItem uiComboBoxItem15 = new Janus.Windows.EditControls.UIComboBoxItem();
            Janus.Windows.EditControls.UIComboBoxItem uiComboBoxItem16 = new Janus.Windows.EditControls.UIComboBoxItem();
            Janus.Windows.EditControls.UIComboBoxItem uiComboBoxItem17 = new Janus.Windows.EditControls.UIComboBoxItem();
            Janus.Windows.EditControls.UIComboBoxItem uiComboBoxItem18 = new Janus.Windows.EditControls.UIComboBoxItem();
            Janus.Windows.EditControls.UIComboBoxItem uiComboBoxItem19 = new Janus.Windows.EditControls.UIComboBoxItem();
            Janus.Windows.EditControls.UIComboBoxItem uiComboBoxItem20 = new Janus.Windows.EditControls.UIComboBoxItem();
            Janus.Windows.EditControls.UIComboBoxItem uiComboBoxItem21 = new Janus.Windows.EditControls.UIComboBoxItem();
            Janus.Windows.EditControls.UIComboBoxItem uiComboBoxItem22 = new Janus.Windows.EditControls.UIComboBoxItem();
            Janus.Windows.EditControls.UIComboBoxItem uiComboBoxItem23 = new Janus.Windows.EditControls.UIComboBoxItem();
            Janus.Windows.EditControls.UIComboBoxItem uiComboBoxItem24 = new Janus.Windows.EditControls.UIComboBoxItem();
            Janus.Windows.EditControls.UIComboBoxItem uiComboBoxItem25 = new Janus.Windows.EditControls.UIComboBoxItem();
            Janus.Windows.EditControls.UIComboBoxItem uiComboBoxItem26 = new Janus.Windows.EditControls.UIComboBoxItem();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(TalveTec.frm_WyszukiwanieZnacznik));
            this.cmd_Find = new Janus.Windows.EditControls.UIButton();
            this.cmd_Anuluj = new Janus.Windows.EditControls.UIButton();
            this.cmb_znacznik = new Janus.Windows.EditControls.UIComboBox();
            this.label52 = new System.Windows.Forms.Label();
            this.Obrazki = new System.Windows.Forms.ImageList(this.components);
            this.SuspendLayout();
            // 
            // cmd_Find
            // 
            this.cmd_Find.Location = new System.Drawing.Point(150, 6);
            this.cmd_Find.Name = "cmd_Find";
            this.cmd_Find.Size = new System.Drawing.Size(80, 24);
            this.cmd_Find.TabIndex = 2;
            this.cmd_Find.Text = "Ustaw";
            this.cmd_Find.VisualStyle = Janus.Windows.UI.VisualStyle.Office2007;
            this.cmd_Find.Click += new System.EventHandler(this.cmd_Find_Click);
            // 
            // cmd_Anuluj
            // 
            this.cmd_Anuluj.Location = new System.Drawing.Point(150, 38);
            this.cmd_Anuluj.Name = "cmd_Anuluj";
            this.cmd_Anuluj.Size = new System.Drawing.Size(80, 24);
            this.cmd_Anuluj.TabIndex = 3;
            this.cmd_Anuluj.Text = "Anuluj";
            this.cmd_Anuluj.VisualStyle = Janus.Windows.UI.VisualStyle.Office2007;
            this.cmd_Anuluj.Click += new System.EventHandler(this.cmd_Anuluj_Click);
            // 
            // cmb_znacznik
            // 
            this.cmb_znacznik.ComboStyle = Janus.Windows.EditControls.ComboStyle.DropDownList;
            this.cmb_znacznik.ImageList = this.Obrazki;
            uiComboBoxItem1.FormatStyle.Alpha = 0;
            uiComboBoxItem1.Text = ".Pusty";
            uiComboBoxItem1.Value = ((short)(0));
            uiComboBoxItem2.FormatStyle.Alpha = 0;
            uiComboBoxItem2.ImageIndex = 14;
            uiComboBoxItem2.Text = "A";
            uiComboBoxItem2.Value = ((short)(65));
            uiComboBoxItem3.FormatStyle.Alpha = 0;
            uiComboBoxItem3.ImageIndex = 15;
            uiComboBoxItem3.Text = "B";
            uiComboBoxItem3.Value = ((short)(66));
            uiComboBoxItem4.FormatStyle.Alpha = 0;
            uiComboBoxItem4.ImageIndex = 16;
            uiComboBoxItem4.Text = "C";
            uiComboBoxItem4.Value = ((short)(67));
            uiComboBoxItem5.FormatStyle.Alpha = 0;
            uiComboBoxItem5.ImageIndex = 17;
            uiComboBoxItem5.Text = "D";
            uiComboBoxItem5.Value = ((short)(68));
            uiComboBoxItem6.FormatStyle.Alpha = 0;
            uiComboBoxItem6.ImageIndex = 18;
            uiComboBoxItem6.Text = "E";
            uiComboBoxItem6.Value = ((short)(69));
            uiComboBoxItem7.FormatStyle.Alpha = 0;
            uiComboBoxItem7.ImageIndex = 19;
            uiComboBoxItem7.Text = "F";
            uiComboBoxItem7.Value = ((short)(70));
            uiComboBoxItem8.FormatStyle.Alpha = 0;
            uiComboBoxItem8.ImageIndex = 20;
            uiComboBoxItem8.Text = "G";
            uiComboBoxItem8.Value = ((short)(71));
            uiComboBoxItem9.FormatStyle.Alpha = 0;
            uiComboBoxItem9.ImageIndex = 21;
            uiComboBoxItem9.Text = "H";
            uiComboBoxItem9.Value = ((short)(72));
            uiComboBoxItem10.FormatStyle.Alpha = 0;
            uiComboBoxItem10.ImageIndex = 22;
            uiComboBoxItem10.Text = "I";
            uiComboBoxItem10.Value = ((short)(73));
            uiComboBoxItem11.FormatStyle.Alpha = 0;
            uiComboBoxItem11.ImageIndex = 23;
            uiComboBoxItem11.Text = "J";
            uiComboBoxItem11.Value = ((short)(74));
            uiComboBoxItem12.FormatStyle.Alpha = 0;
            uiComboBoxItem12.ImageIndex = 24;
            uiComboBoxItem12.Text = "K";
            uiComboBoxItem12.Value = "75";
            uiComboBoxItem13.FormatStyle.Alpha = 0;
            uiComboBoxItem13.ImageIndex = 25;
            uiComboBoxItem13.Text = "L";
            uiComboBoxItem13.Value = ((short)(76));
            uiComboBoxItem14.FormatStyle.Alpha = 0;
            uiComboBoxItem14.ImageIndex = 26;
            uiComboBoxItem14.Text = "M";
            uiComboBoxItem14.Value = ((short)(77));
            uiComboBoxItem15.FormatStyle.Alpha = 0;
            uiComboBoxItem15.ImageIndex = 27;
            uiComboBoxItem15.Text = "N";
            uiComboBoxItem15.Value = ((short)(78));
            uiComboBoxItem16.FormatStyle.Alpha = 0;
            uiComboBoxItem16.ImageIndex = 28;
            uiComboBoxItem16.Text = "O";
            uiComboBoxItem16.Value = ((short)(79));
            uiComboBoxItem17.FormatStyle.Alpha = 0;
            uiComboBoxItem17.ImageIndex = 29;
            uiComboBoxItem17.Text = "P";
            uiComboBoxItem17.Value = ((short)(80));
            uiComboBoxItem18.FormatStyle.Alpha = 0;
            uiComboBoxItem18.ImageIndex = 30;
            uiComboBoxItem18.Text = "Q";
            uiComboBoxItem18.Value = ((short)(81));
            uiComboBoxItem19.FormatStyle.Alpha = 0;
            uiComboBoxItem19.ImageIndex = 31;
            uiComboBoxItem19.Text = "R";
            uiComboBoxItem19.Value = ((short)(82));
            uiComboBoxItem20.FormatStyle.Alpha = 0;
            uiComboBoxItem20.ImageIndex = 32;
            uiComboBoxItem20.Text = "S";
            uiComboBoxItem20.Value = ((short)(83));
            uiComboBoxItem21.FormatStyle.Alpha = 0;
            uiComboBoxItem21.ImageIndex = 33;
            uiComboBoxItem21.Text = "T";
            uiComboBoxItem21.Value = ((short)(84));
            uiComboBoxItem22.FormatStyle.Alpha = 0;
            uiComboBoxItem22.ImageIndex = 34;
            uiComboBoxItem22.Text = "U";
            uiComboBoxItem22.Value = ((short)(85));
            uiComboBoxItem23.FormatStyle.Alpha = 0;
            uiComboBoxItem23.ImageIndex = 35;
            uiComboBoxItem23.Text = "W";
            uiComboBoxItem23.Value = ((short)(86));
            uiComboBoxItem24.FormatStyle.Alpha = 0;
            uiComboBoxItem24.ImageIndex = 36;
            uiComboBoxItem24.Text = "X";
            uiComboBoxItem24.Value = ((short)(87));
            uiComboBoxItem25.FormatStyle.Alpha = 0;
            uiComboBoxItem25.ImageIndex = 37;
            uiComboBoxItem25.Text = "Y";
            uiComboBoxItem25.Value = ((short)(88));
            uiComboBoxItem26.FormatStyle.Alpha = 0;
            uiComboBoxItem26.ImageIndex = 38;
            uiComboBoxItem26.Text = "Z";
            uiComboBoxItem26.Value = ((short)(89));
            this.cmb_znacznik.Items.AddRange(new Janus.Windows.EditControls.UIComboBoxItem[] {
            uiComboBoxItem1,
            uiComboBoxItem2,
            uiComboBoxItem3,
            uiComboBoxItem4,
            uiComboBoxItem5,
            uiComboBoxItem6,
            uiComboBoxItem7,
            uiComboBoxItem8,
            uiComboBoxItem9,
            uiComboBoxItem10,
            uiComboBoxItem11,
            uiComboBoxItem12,
            uiComboBoxItem13,
            uiComboBoxItem14,
            uiComboBoxItem15,
            uiComboBoxItem16,
            uiComboBoxItem17,
            uiComboBoxItem18,
            uiComboBoxItem19,
            uiComboBoxItem20,
            uiComboBoxItem21,
            uiComboBoxItem22,
            uiComboBoxItem23,
            uiComboBoxItem24,
            uiComboBoxItem25,
            uiComboBoxItem26});
            this.cmb_znacznik.Location = new System.Drawing.Point(12, 33);
            this.cmb_znacznik.Name = "cmb_znacznik";
            this.cmb_znacznik.SelectedIndex = 0;
            this.cmb_znacznik.Size = new System.Drawing.Size(122, 22);
            this.cmb_znacznik.TabIndex = 1013;
            this.cmb_znacznik.Text = ".Pusty";
            this.cmb_znacznik.VisualStyle = Janus.Windows.UI.VisualStyle.Office2007;
            // 
            // label52
            // 
            this.label52.Location = new System.Drawing.Point(12, 13);
            this.label52.Name = "label52";
            this.label52.Size = new System.Drawing.Size(59, 17);
            this.label52.TabIndex = 1014;
            this.label52.Text = "Znacznik";
            // 
            // Obrazki
            // 
            this.Obrazki.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("Obrazki.ImageStream")));
            this.Obrazki.TransparentColor = System.Drawing.Color.Transparent;
            this.Obrazki.Images.SetKeyName(0, "");
            this.Obrazki.Images.SetKeyName(1, "");
            this.Obrazki.Images.SetKeyName(2, "");
            this.Obrazki.Images.SetKeyName(3, "klip3.ico");
            this.Obrazki.Images.SetKeyName(4, "");
            this.Obrazki.Images.SetKeyName(5, "123.ico");
            this.Obrazki.Images.SetKeyName(6, "123p.ico");
            this.Obrazki.Images.SetKeyName(7, "BOOK01A.ICO");
            this.Obrazki.Images.SetKeyName(8, "BOOK04.ICO");
            this.Obrazki.Images.SetKeyName(9, "ARW02DN.ICO");
            this.Obrazki.Images.SetKeyName(10, "ARW02UP.ICO");
            this.Obrazki.Images.SetKeyName(11, "znacznik_maly.ico");
            this.Obrazki.Images.SetKeyName(12, "zgrupowany.ico");
            this.Obrazki.Images.SetKeyName(13, "zgrupowany1.ico");
            this.Obrazki.Images.SetKeyName(14, "A.ICO");
            this.Obrazki.Images.SetKeyName(15, "B.ICO");
            this.Obrazki.Images.SetKeyName(16, "C.ICO");
            this.Obrazki.Images.SetKeyName(17, "D.ICO");
            this.Obrazki.Images.SetKeyName(18, "E.ICO");
            this.Obrazki.Images.SetKeyName(19, "F.ICO");
            this.Obrazki.Images.SetKeyName(20, "G.ICO");
            this.Obrazki.Images.SetKeyName(21, "H.ICO");
            this.Obrazki.Images.SetKeyName(22, "I.ICO");
            this.Obrazki.Images.SetKeyName(23, "J.ICO");
            this.Obrazki.Images.SetKeyName(24, "K.ICO");
            this.Obrazki.Images.SetKeyName(25, "L.ICO");
            this.Obrazki.Images.SetKeyName(26, "M.ICO");
            this.Obrazki.Images.SetKeyName(27, "N.ICO");
            this.Obrazki.Images.SetKeyName(28, "O.ICO");
            this.Obrazki.Images.SetKeyName(29, "P.ICO");
            this.Obrazki.Images.SetKeyName(30, "Q.ICO");
            this.Obrazki.Images.SetKeyName(31, "R.ICO");
            this.Obrazki.Images.SetKeyName(32, "S.ICO");
            this.Obrazki.Images.SetKeyName(33, "T.ICO");
            this.Obrazki.Images.SetKeyName(34, "U.ICO");
            this.Obrazki.Images.SetKeyName(35, "W.ICO");
            this.Obrazki.Images.SetKeyName(36, "X.ICO");
            this.Obrazki.Images.SetKeyName(37, "Y.ICO");
            this.Obrazki.Images.SetKeyName(38, "Z.ICO");
            // 
            // frm_WyszukiwanieZnacznik
            // 
            this.AcceptButton = this.cmd_Find;
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.BackColor = System.Drawing.SystemColors.Window;
            this.ClientSize = new System.Drawing.Size(237, 68);
            this.Controls.Add(this.cmb_znacznik);
            this.Controls.Add(this.label52);
            this.Controls.Add(this.cmd_Anuluj);
            this.Controls.Add(this.cmd_Find);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MaximumSize = new System.Drawing.Size(416, 120);
            this.MinimizeBox = false;
            this.Name = "frm_WyszukiwanieZnacznik";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Ustawianie znacznika....";
            this.TopMost = true;
            this.Activated += new System.EventHandler(this.frm_WyszukiwanieText_Activated);
            this.ResumeLayout(false);

        }
        #endregion

        #region private void cmd_Anuluj_Click(object sender, System.EventArgs e)
        private void cmd_Anuluj_Click(object sender, System.EventArgs e)
        {
            this.Close();
        }
        #endregion

        #region private void cmd_Find_Click(object sender, System.EventArgs e)
        /// <summary>
        /// The target method must take exactly two parameters, the DataSet and then a short,
        /// because they are passed by reflection through Method.Invoke on the delegate's Target.
        /// For example, picking "A" passes 65 and ".Pusty" passes 0.
        /// </summary>
        private void cmd_Find_Click(object sender, System.EventArgs e)
        {
            try
            {
                object[] tablica = new object[2];

                tablica[0] = Ds;
                // Convert.ToInt16 gives the callback a short, whatever type the selected item's
                // Value holds.
                tablica[1] = Convert.ToInt16( cmb_znacznik.SelectedValue);

                Delegate d = (Delegate)wywolanieZwrotne;

                d.Method.Invoke(d.Target, tablica);

                Close();
            }
            catch
            {

            }
        }
        #endregion

        /// <summary>
        /// Focuses the combo on every activation, so arrow keys change the marker at once and Enter
        /// triggers cmd_Find, which is the AcceptButton.
        /// </summary>
        private void frm_WyszukiwanieText_Activated(object sender, EventArgs e)
        {
            cmb_znacznik.Select();
        }
    }
}
