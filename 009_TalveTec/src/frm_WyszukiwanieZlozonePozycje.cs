/*
 * A search dialog that turns the user's choices into a SQL query over tbl_Pozycje and passes that
 * query to a delegate supplied by the caller. The constructor fills four drop-down lists from the
 * database. When Find is clicked, the handler appends one condition for each field that has a
 * value, plus the payment date range and the origin choice. It then calls the delegate by
 * reflection with the query text and 0, and closes the dialog only if that call succeeds.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using Janus.Windows.GridEX;
using System.Data.SqlClient;

namespace TalveTec
{
    public class frm_WyszukiwanieZlozonePozycje : System.Windows.Forms.Form
    {
        private Janus.Windows.EditControls.UIButton cmd_Find;
        private Janus.Windows.EditControls.UIButton cmd_Anuluj;
        private Janus.Windows.EditControls.UIComboBox txt_Kontrahent;
        private System.Windows.Forms.Label Lab_Fraza;
        /// <summary>
        /// Holds the four lookup tables, one per combo box; each combo is bound to its own named
        /// table in this set.
        /// </summary>
        private System.Data.DataSet Ds = new System.Data.DataSet();
        /// <summary>
        /// Stores the constructor's delegate; cmd_Find_Click calls it with two arguments, the query
        /// string and 0.
        /// </summary>
        private object wywolanieZwrotne = null;

        private Janus.Windows.EditControls.UIComboBox txt_Waluta;
        private System.Windows.Forms.Label label1;
        private Janus.Windows.EditControls.UIComboBox txt_Wprowadzajacy;
        private System.Windows.Forms.Label label2;
        private Janus.Windows.EditControls.UIComboBox txt_Rachunek;
        private System.Windows.Forms.Label label3;
        private Janus.Windows.EditControls.UIGroupBox P_Pochodzenie;
        private Janus.Windows.EditControls.UIRadioButton Op_Dowolne;
        private Janus.Windows.EditControls.UIRadioButton Op_Reczne;
        private Janus.Windows.EditControls.UIRadioButton Op_Inny;
        private Janus.Windows.EditControls.UIRadioButton Op_FK;
        private Janus.Windows.EditControls.UIRadioButton Op_Place;
        private Janus.Windows.EditControls.UIGroupBox P_Termiin;
        private Janus.Windows.CalendarCombo.CalendarCombo txt_Do;
        private Janus.Windows.CalendarCombo.CalendarCombo txt_Od;
        private System.Windows.Forms.Label Lab_Do;
        private System.Windows.Forms.Label Lab_Od;
        private Janus.Windows.EditControls.UICheckBox Chk_Termin;
        private System.ComponentModel.IContainer components = null;

        public frm_WyszukiwanieZlozonePozycje(Delegate dDel)
        {
            // The cursor object is created before the lookups load and reset with ZerujKursor once
            // PobierzDaneList returns.
            Kursorek2 j = new Kursorek2(Kursorek2.E_Kursorki.IDC_WAIT, this);
            InitializeComponent();
            this.wywolanieZwrotne = dDel;
            // Both pickers start at today's date and stay disabled until Chk_Termin is checked.
            this.txt_Do.Value = DateTime.Now;
            this.txt_Od.Value = DateTime.Now;
            PobierzDaneList();
            j.ZerujKursor(this);
            j = null;
        }

        /// <summary>
        /// Runs four distinct queries over rows with akt = 1 and status bits 2 and 4 clear. One
        /// adapter is reused by swapping its CommandText. Each table is cleared before Fill so a
        /// repeated call does not duplicate rows. Each query has its own try, so a failure shows
        /// its number and SQL and loading moves on to the next list.
        /// </summary>
        private void PobierzDaneList()
        {
            string cmdStr = "";

            // The id column is a constant 0 here, so the name itself serves as ValueMember.
            cmdStr = "select distinct 0 as id, kontrahent1 + kontrahent2 as nazwa from tbl_Pozycje where akt = 1 and  (status & 6) = 0 order by nazwa";
            SqlDataAdapter pDane_DN = new SqlDataAdapter(cmdStr, WelvaNex.CurrCnnStr);
            try
            {
                if (Ds.Tables["SlownikKontrahentow"] != null) { Ds.Tables["SlownikKontrahentow"].Rows.Clear(); }
                pDane_DN.Fill(Ds, "SlownikKontrahentow");
                this.txt_Kontrahent.DataSource = Ds;
                this.txt_Kontrahent.DataMember = "SlownikKontrahentow";
                this.txt_Kontrahent.DisplayMember = "nazwa";
                this.txt_Kontrahent.ValueMember = "nazwa";
            }
            catch { MessageBox.Show("1.\n" + cmdStr); }

            cmdStr = "select distinct 0 as id, KontoFirma as nazwa from tbl_Pozycje where akt = 1 and  (status & 6) = 0 order by nazwa";
            pDane_DN.SelectCommand.CommandText = cmdStr;
            try
            {
                if (Ds.Tables["SlownikBankow"] != null) { Ds.Tables["SlownikBankow"].Rows.Clear(); }
                pDane_DN.Fill(Ds, "SlownikBankow");
                this.txt_Rachunek.DataSource = Ds;
                this.txt_Rachunek.DataMember = "SlownikBankow";
                this.txt_Rachunek.DisplayMember = "nazwa";
                this.txt_Rachunek.ValueMember = "nazwa";
            }
            catch { MessageBox.Show("2.\n" + cmdStr); }

            // Lists only users who created at least one matching row; the real user id is the
            // ValueMember, which cmd_Find_Click uses to filter on p.utworzyl.
            cmdStr = "select distinct u.id, u.nazwisko + ' ' + u.imie + '(' + u.Login + ')' as nazwa from tbl_Uzytkownicy u inner join tbl_Pozycje p on u.id = p.Utworzyl where u.akt = 1 and  (p.status & 6) = 0 order by u.nazwisko + ' ' + u.imie + '(' + u.Login + ')'";
            pDane_DN.SelectCommand.CommandText = cmdStr;
            try
            {
                if (Ds.Tables["SlownikWprowadzajacy"] != null) { Ds.Tables["SlownikWprowadzajacy"].Rows.Clear(); }
                pDane_DN.Fill(Ds, "SlownikWprowadzajacy");
                this.txt_Wprowadzajacy.DataSource = Ds;
                this.txt_Wprowadzajacy.DataMember = "SlownikWprowadzajacy";
                this.txt_Wprowadzajacy.DisplayMember = "nazwa";
                this.txt_Wprowadzajacy.ValueMember = "id";
            }
            catch { MessageBox.Show("3.\n" + cmdStr); }

            cmdStr = "select distinct 0 as id, Waluta as nazwa from tbl_Pozycje where akt = 1 and  (status & 6) = 0 order by nazwa";
            pDane_DN.SelectCommand.CommandText = cmdStr;
            try
            {
                if (Ds.Tables["SlownikWalut"] != null) { Ds.Tables["SlownikWalut"].Rows.Clear(); }
                pDane_DN.Fill(Ds, "SlownikWalut");
                this.txt_Waluta.DataSource = Ds;
                this.txt_Waluta.DataMember = "SlownikWalut";
                this.txt_Waluta.DisplayMember = "nazwa";
                this.txt_Waluta.ValueMember = "nazwa";
            }
            catch { MessageBox.Show("4.\n" + cmdStr); }
        }

        private void cmd_Find_Click(object sender, System.EventArgs e)
        {
            string _Pochodzenie = "";

            string _CmdStr = "Select cast((p.status & 256) as bit) as ZT, p.*," +
                            "convert(varchar(19), datautworzenia,121 ) as sDataUtworzenia ," +
                            "convert(varchar(19), dataModyfikacji,121 ) as sDataModyfikacji," +
                            "convert(varchar(19), dataWyslania,121 ) as sDataWyslania, " +
                            "isnull(u1.Nazwisko, '') + ' ' + isnull(u1.imie,'') as sUtworzyl," +
                            "isnull(u2.Nazwisko, '') + ' ' + isnull(u2.imie,'') as sModyfikowal," +
                            "isnull(u3.Nazwisko, '') + ' ' + isnull(u3.imie,'') as sWyslal, s.Nazwa as SystemBankowy " +
                            " from tbl_Pozycje p(nolock) left outer join Tbl_WybraneSystemy s on p.idSystemBankowy = s.id " +
                            " left outer join tbl_uzytkownicy u1 on p.Utworzyl = u1.id " +
                            " left outer join tbl_uzytkownicy u2 on p.Modyfikowal = u2.id " +
                            " left outer join tbl_uzytkownicy u3 on p.Wyslal = u3.id " +
                            " where (p.status & 6) = 0  ";
            // The prefix fixes how the server reads date strings; every later filter starts with "
            // and" and extends the where clause above.
            _Pochodzenie = "Set dateformat ymd " + _CmdStr;

            // '*' becomes the SQL wildcard and quotes are doubled, so typing O'Neil* produces like
            // 'O''Neil%'.
            if (this.txt_Kontrahent.Text != "") { _Pochodzenie += " and (kontrahent1 + kontrahent2) like '" + this.txt_Kontrahent.Text.Replace('*', '%').Replace("'", "''") + "' "; }
            if (this.txt_Rachunek.Text != "") { _Pochodzenie += " and kontoFirma = '" + txt_Rachunek.Text.Replace("'", "''") + "'"; }
            if (this.txt_Wprowadzajacy.Text != "")
            {
                try
                {
                    // If SelectedValue cannot be converted, the catch below skips this filter; an
                    // id of 0 or less also adds nothing.
                    long idWprowadzajacego = Convert.ToInt64(this.txt_Wprowadzajacy.SelectedValue);
                    if (idWprowadzajacego > 0) _Pochodzenie += " and p.utworzyl = " + idWprowadzajacego;
                }
                catch { }
            }
            if (this.txt_Waluta.Text != "") { _Pochodzenie += " and waluta = '" + this.txt_Waluta.Text.Replace("'", "''") + "'"; }
            if (Chk_Termin.Checked)
            {
                // Covers from 00:00:00 on the Od day to 23:59:59 on the Do day, so both days are
                // included; if Od is later than Do, between matches no rows.
                _Pochodzenie += " and Termin between convert(smalldatetime, '" + txt_Od.Value.ToString("yyyy-MM-dd") + " 00:00:00',120) and convert(datetime, '" + txt_Do.Value.ToString("yyyy-MM-dd") + " 23:59:59',120) ";
            }
            // The radios share one group, so at most one of these adds a condition; Op_Dowolne
            // adds none.
            if (this.Op_FK.Checked)
            {
                _Pochodzenie += " and Pochodzenie = 0 ";
            }
            if (this.Op_Place.Checked)
            {
                _Pochodzenie += " and Pochodzenie = 1 ";
            }
            if (this.Op_Inny.Checked)
            {
                _Pochodzenie += " and Pochodzenie = 2 ";
            }
            if (this.Op_Reczne.Checked)
            {
                _Pochodzenie += " and Pochodzenie = 3 ";
            }
            try
            {
                // The target method must accept a string and an int. If the call throws, the catch
                // sets DialogResult to None, which keeps the dialog open despite cmd_Find's OK
                // result.
                object[] o1 = new object[] { _Pochodzenie, 0 };
                Delegate d = (Delegate)this.wywolanieZwrotne;
                d.Method.Invoke(d.Target, o1);

                this.Close();
            }
            catch
            {
                this.DialogResult = DialogResult.None;
            }
        }

        /// <summary>
        /// Closing with cmd_Anuluj's Cancel result returns without invoking the delegate.
        /// </summary>
        private void cmd_Anuluj_Click(object sender, System.EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// Keeps the pickers editable only while the date filter is active, matching the Chk_Termin
        /// check in cmd_Find_Click.
        /// </summary>
        private void Chk_Termin_CheckedChanged(object sender, System.EventArgs e)
        {
            this.txt_Do.Enabled = Chk_Termin.Checked;
            this.txt_Od.Enabled = Chk_Termin.Checked;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout. cmd_Find is the AcceptButton with result OK and cmd_Anuluj returns
        /// Cancel. Equal minimum and maximum sizes fix the window size, and the date values set
        /// here are replaced in the constructor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frm_WyszukiwanieZlozonePozycje));
            this.cmd_Find = new Janus.Windows.EditControls.UIButton();
            this.cmd_Anuluj = new Janus.Windows.EditControls.UIButton();
            this.txt_Kontrahent = new Janus.Windows.EditControls.UIComboBox();
            this.Lab_Fraza = new System.Windows.Forms.Label();
            this.txt_Waluta = new Janus.Windows.EditControls.UIComboBox();
            this.label1 = new System.Windows.Forms.Label();
            this.txt_Wprowadzajacy = new Janus.Windows.EditControls.UIComboBox();
            this.label2 = new System.Windows.Forms.Label();
            this.txt_Rachunek = new Janus.Windows.EditControls.UIComboBox();
            this.label3 = new System.Windows.Forms.Label();
            this.P_Pochodzenie = new Janus.Windows.EditControls.UIGroupBox();
            this.Op_Dowolne = new Janus.Windows.EditControls.UIRadioButton();
            this.Op_Reczne = new Janus.Windows.EditControls.UIRadioButton();
            this.Op_Inny = new Janus.Windows.EditControls.UIRadioButton();
            this.Op_FK = new Janus.Windows.EditControls.UIRadioButton();
            this.Op_Place = new Janus.Windows.EditControls.UIRadioButton();
            this.P_Termiin = new Janus.Windows.EditControls.UIGroupBox();
            this.Chk_Termin = new Janus.Windows.EditControls.UICheckBox();
            this.txt_Do = new Janus.Windows.CalendarCombo.CalendarCombo();
            this.txt_Od = new Janus.Windows.CalendarCombo.CalendarCombo();
            this.Lab_Do = new System.Windows.Forms.Label();
            this.Lab_Od = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.P_Pochodzenie)).BeginInit();
            this.P_Pochodzenie.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.P_Termiin)).BeginInit();
            this.P_Termiin.SuspendLayout();
            this.SuspendLayout();
            // 
            // cmd_Find
            // 
            this.cmd_Find.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.cmd_Find.Location = new System.Drawing.Point(405, 13);
            this.cmd_Find.Name = "cmd_Find";
            this.cmd_Find.Size = new System.Drawing.Size(80, 24);
            this.cmd_Find.TabIndex = 13;
            this.cmd_Find.Text = "Wyszukaj";
            this.cmd_Find.VisualStyle = Janus.Windows.UI.VisualStyle.VS2005;
            this.cmd_Find.Click += new System.EventHandler(this.cmd_Find_Click);
            // 
            // cmd_Anuluj
            // 
            this.cmd_Anuluj.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.cmd_Anuluj.Location = new System.Drawing.Point(405, 43);
            this.cmd_Anuluj.Name = "cmd_Anuluj";
            this.cmd_Anuluj.Size = new System.Drawing.Size(80, 24);
            this.cmd_Anuluj.TabIndex = 14;
            this.cmd_Anuluj.Text = "Anuluj";
            this.cmd_Anuluj.VisualStyle = Janus.Windows.UI.VisualStyle.VS2005;
            this.cmd_Anuluj.Click += new System.EventHandler(this.cmd_Anuluj_Click);
            // 
            // txt_Kontrahent
            // 
            this.txt_Kontrahent.Location = new System.Drawing.Point(137, 82);
            this.txt_Kontrahent.Name = "txt_Kontrahent";
            this.txt_Kontrahent.Size = new System.Drawing.Size(348, 20);
            this.txt_Kontrahent.TabIndex = 3;
            this.txt_Kontrahent.VisualStyle = Janus.Windows.UI.VisualStyle.VS2005;
            // 
            // Lab_Fraza
            // 
            this.Lab_Fraza.Location = new System.Drawing.Point(8, 85);
            this.Lab_Fraza.Name = "Lab_Fraza";
            this.Lab_Fraza.Size = new System.Drawing.Size(89, 20);
            this.Lab_Fraza.TabIndex = 6;
            this.Lab_Fraza.Text = "Kontrahent";
            // 
            // txt_Waluta
            // 
            this.txt_Waluta.ComboStyle = Janus.Windows.EditControls.ComboStyle.DropDownList;
            this.txt_Waluta.Location = new System.Drawing.Point(137, 161);
            this.txt_Waluta.Name = "txt_Waluta";
            this.txt_Waluta.Size = new System.Drawing.Size(81, 20);
            this.txt_Waluta.TabIndex = 6;
            this.txt_Waluta.VisualStyle = Janus.Windows.UI.VisualStyle.VS2005;
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(8, 164);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(89, 17);
            this.label1.TabIndex = 8;
            this.label1.Text = "Waluta";
            // 
            // txt_Wprowadzajacy
            // 
            this.txt_Wprowadzajacy.ComboStyle = Janus.Windows.EditControls.ComboStyle.DropDownList;
            this.txt_Wprowadzajacy.Location = new System.Drawing.Point(137, 134);
            this.txt_Wprowadzajacy.Name = "txt_Wprowadzajacy";
            this.txt_Wprowadzajacy.Size = new System.Drawing.Size(348, 20);
            this.txt_Wprowadzajacy.TabIndex = 5;
            this.txt_Wprowadzajacy.VisualStyle = Janus.Windows.UI.VisualStyle.VS2005;
            // 
            // label2
            // 
            this.label2.Location = new System.Drawing.Point(8, 137);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(89, 17);
            this.label2.TabIndex = 10;
            this.label2.Text = "Wprowadzający";
            // 
            // txt_Rachunek
            // 
            this.txt_Rachunek.ComboStyle = Janus.Windows.EditControls.ComboStyle.DropDownList;
            this.txt_Rachunek.Location = new System.Drawing.Point(137, 108);
            this.txt_Rachunek.Name = "txt_Rachunek";
            this.txt_Rachunek.Size = new System.Drawing.Size(348, 20);
            this.txt_Rachunek.TabIndex = 4;
            this.txt_Rachunek.VisualStyle = Janus.Windows.UI.VisualStyle.VS2005;
            // 
            // label3
            // 
            this.label3.Location = new System.Drawing.Point(8, 111);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(89, 20);
            this.label3.TabIndex = 12;
            this.label3.Text = "Rachunek";
            // 
            // P_Pochodzenie
            // 
            this.P_Pochodzenie.Controls.Add(this.Op_Dowolne);
            this.P_Pochodzenie.Controls.Add(this.Op_Reczne);
            this.P_Pochodzenie.Controls.Add(this.Op_Inny);
            this.P_Pochodzenie.Controls.Add(this.Op_FK);
            this.P_Pochodzenie.Controls.Add(this.Op_Place);
            this.P_Pochodzenie.Location = new System.Drawing.Point(13, 187);
            this.P_Pochodzenie.Name = "P_Pochodzenie";
            this.P_Pochodzenie.Size = new System.Drawing.Size(472, 94);
            this.P_Pochodzenie.TabIndex = 7;
            this.P_Pochodzenie.Text = "Pochodzenie przelewu";
            this.P_Pochodzenie.VisualStyle = Janus.Windows.UI.Dock.PanelVisualStyle.Office2003;
            // 
            // Op_Dowolne
            // 
            this.Op_Dowolne.Checked = true;
            this.Op_Dowolne.Location = new System.Drawing.Point(17, 39);
            this.Op_Dowolne.Name = "Op_Dowolne";
            this.Op_Dowolne.Size = new System.Drawing.Size(119, 19);
            this.Op_Dowolne.TabIndex = 8;
            this.Op_Dowolne.Text = "Dowolne";
            this.Op_Dowolne.VisualStyle = Janus.Windows.UI.VisualStyle.VS2005;
            // 
            // Op_Reczne
            // 
            this.Op_Reczne.Location = new System.Drawing.Point(142, 69);
            this.Op_Reczne.Name = "Op_Reczne";
            this.Op_Reczne.Size = new System.Drawing.Size(181, 19);
            this.Op_Reczne.TabIndex = 12;
            this.Op_Reczne.TabStop = false;
            this.Op_Reczne.Text = "Zdefiniowane w programie";
            this.Op_Reczne.VisualStyle = Janus.Windows.UI.VisualStyle.VS2005;
            // 
            // Op_Inny
            // 
            this.Op_Inny.Location = new System.Drawing.Point(142, 48);
            this.Op_Inny.Name = "Op_Inny";
            this.Op_Inny.Size = new System.Drawing.Size(192, 19);
            this.Op_Inny.TabIndex = 11;
            this.Op_Inny.TabStop = false;
            this.Op_Inny.Text = "Zewnętrzne źródła przelewów";
            this.Op_Inny.VisualStyle = Janus.Windows.UI.VisualStyle.VS2005;
            // 
            // Op_FK
            // 
            this.Op_FK.Location = new System.Drawing.Point(142, 11);
            this.Op_FK.Name = "Op_FK";
            this.Op_FK.Size = new System.Drawing.Size(309, 19);
            this.Op_FK.TabIndex = 9;
            this.Op_FK.TabStop = false;
            this.Op_FK.Text = "Program finansowo-księgowy";
            this.Op_FK.VisualStyle = Janus.Windows.UI.VisualStyle.VS2005;
            // 
            // Op_Place
            // 
            this.Op_Place.Location = new System.Drawing.Point(142, 29);
            this.Op_Place.Name = "Op_Place";
            this.Op_Place.Size = new System.Drawing.Size(117, 19);
            this.Op_Place.TabIndex = 10;
            this.Op_Place.TabStop = false;
            this.Op_Place.Text = "Program płacowy";
            this.Op_Place.VisualStyle = Janus.Windows.UI.VisualStyle.VS2005;
            // 
            // P_Termiin
            // 
            this.P_Termiin.Controls.Add(this.Chk_Termin);
            this.P_Termiin.Controls.Add(this.txt_Do);
            this.P_Termiin.Controls.Add(this.txt_Od);
            this.P_Termiin.Controls.Add(this.Lab_Do);
            this.P_Termiin.Controls.Add(this.Lab_Od);
            this.P_Termiin.Location = new System.Drawing.Point(11, 7);
            this.P_Termiin.Name = "P_Termiin";
            this.P_Termiin.Size = new System.Drawing.Size(370, 60);
            this.P_Termiin.TabIndex = 0;
            this.P_Termiin.Text = "Termin płatności";
            this.P_Termiin.VisualStyle = Janus.Windows.UI.Dock.PanelVisualStyle.Office2003;
            // 
            // Chk_Termin
            // 
            this.Chk_Termin.Location = new System.Drawing.Point(11, 0);
            this.Chk_Termin.Name = "Chk_Termin";
            this.Chk_Termin.Size = new System.Drawing.Size(108, 18);
            this.Chk_Termin.TabIndex = 15;
            this.Chk_Termin.Text = "Termin płatności";
            this.Chk_Termin.VisualStyle = Janus.Windows.UI.VisualStyle.VS2005;
            this.Chk_Termin.CheckedChanged += new System.EventHandler(this.Chk_Termin_CheckedChanged);
            // 
            // txt_Do
            // 
            this.txt_Do.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.txt_Do.DropDownCalendar.FirstMonth = new System.DateTime(2006, 4, 1, 0, 0, 0, 0);
            this.txt_Do.DropDownCalendar.Location = new System.Drawing.Point(0, 0);
            this.txt_Do.DropDownCalendar.Name = "";
            this.txt_Do.DropDownCalendar.Size = new System.Drawing.Size(170, 173);
            this.txt_Do.DropDownCalendar.TabIndex = 0;
            this.txt_Do.DropDownCalendar.VisualStyle = Janus.Windows.CalendarCombo.VisualStyle.Office2007;
            this.txt_Do.Enabled = false;
            this.txt_Do.Location = new System.Drawing.Point(250, 24);
            this.txt_Do.Name = "txt_Do";
            this.txt_Do.Size = new System.Drawing.Size(97, 20);
            this.txt_Do.TabIndex = 2;
            this.txt_Do.TodayButtonText = "Dziś";
            this.txt_Do.Value = new System.DateTime(2006, 4, 26, 0, 0, 0, 0);
            this.txt_Do.VisualStyle = Janus.Windows.CalendarCombo.VisualStyle.Office2007;
            // 
            // txt_Od
            // 
            this.txt_Od.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.txt_Od.DropDownCalendar.FirstMonth = new System.DateTime(2006, 4, 1, 0, 0, 0, 0);
            this.txt_Od.DropDownCalendar.Location = new System.Drawing.Point(0, 0);
            this.txt_Od.DropDownCalendar.Name = "";
            this.txt_Od.DropDownCalendar.Size = new System.Drawing.Size(170, 173);
            this.txt_Od.DropDownCalendar.TabIndex = 0;
            this.txt_Od.DropDownCalendar.VisualStyle = Janus.Windows.CalendarCombo.VisualStyle.Office2007;
            this.txt_Od.Enabled = false;
            this.txt_Od.Location = new System.Drawing.Point(76, 24);
            this.txt_Od.Name = "txt_Od";
            this.txt_Od.Size = new System.Drawing.Size(97, 20);
            this.txt_Od.TabIndex = 1;
            this.txt_Od.TodayButtonText = "Dziś";
            this.txt_Od.Value = new System.DateTime(2006, 4, 26, 0, 0, 0, 0);
            this.txt_Od.VisualStyle = Janus.Windows.CalendarCombo.VisualStyle.Office2007;
            // 
            // Lab_Do
            // 
            this.Lab_Do.Location = new System.Drawing.Point(190, 27);
            this.Lab_Do.Name = "Lab_Do";
            this.Lab_Do.Size = new System.Drawing.Size(54, 16);
            this.Lab_Do.TabIndex = 20;
            this.Lab_Do.Text = "Do dnia";
            // 
            // Lab_Od
            // 
            this.Lab_Od.Location = new System.Drawing.Point(16, 27);
            this.Lab_Od.Name = "Lab_Od";
            this.Lab_Od.Size = new System.Drawing.Size(54, 16);
            this.Lab_Od.TabIndex = 19;
            this.Lab_Od.Text = "Od dnia";
            // 
            // frm_WyszukiwanieZlozonePozycje
            // 
            this.AcceptButton = this.cmd_Find;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.Window;
            this.ClientSize = new System.Drawing.Size(488, 283);
            this.Controls.Add(this.P_Termiin);
            this.Controls.Add(this.P_Pochodzenie);
            this.Controls.Add(this.txt_Rachunek);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.txt_Wprowadzajacy);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.txt_Waluta);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.txt_Kontrahent);
            this.Controls.Add(this.Lab_Fraza);
            this.Controls.Add(this.cmd_Anuluj);
            this.Controls.Add(this.cmd_Find);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MaximumSize = new System.Drawing.Size(504, 319);
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(504, 319);
            this.Name = "frm_WyszukiwanieZlozonePozycje";
            this.Text = "Wyszukiwanie złożone...";
            ((System.ComponentModel.ISupportInitialize)(this.P_Pochodzenie)).EndInit();
            this.P_Pochodzenie.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.P_Termiin)).EndInit();
            this.P_Termiin.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
