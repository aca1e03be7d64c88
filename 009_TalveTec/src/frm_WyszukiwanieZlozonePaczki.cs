/*
 * Shows a search dialog that adds filter conditions to a package query supplied by the caller and
 * passes the finished query back through a delegate. The constructor loads four lookup lists into
 * one shared DataSet and binds each list to a combo box. When the user clicks search, the click
 * handler adds one "and" clause for each filter the user set. It then calls the delegate with the
 * query text and 0 and closes the form. If that call throws, the dialog stays open.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Data;
using System.Windows.Forms;
using System.Data.SqlClient;

namespace TalveTec
{
	/// <summary>
	/// Summary description for frm_WyszukiwanieZlozonePaczki.
	/// </summary>
	public class frm_WyszukiwanieZlozonePaczki : System.Windows.Forms.Form
	{
		#region CommonData
		/// <summary>
		/// Holds the four lookup tables by name; every combo box binds to this same DataSet through
		/// its DataMember.
		/// </summary>
		private DataSet Ds = new DataSet();
		private Janus.Windows.EditControls.UIButton cmd_Find;
		private Janus.Windows.EditControls.UIButton cmd_Anuluj;
		private Janus.Windows.EditControls.UIComboBox txt_SystemBankowy;
		private System.Windows.Forms.Label Lab_Fraza;
		private Janus.Windows.EditControls.UIComboBox txt_Waluta;
		private System.Windows.Forms.Label label1;
		private Janus.Windows.EditControls.UIComboBox txt_Wprowadzajacy;
		private System.Windows.Forms.Label label2;
		private Janus.Windows.EditControls.UIComboBox txt_Rachunek;
		private System.Windows.Forms.Label label3;
		private Janus.Windows.EditControls.UIGroupBox P_Termiin;
		private Janus.Windows.CalendarCombo.CalendarCombo txt_Do;
		private Janus.Windows.CalendarCombo.CalendarCombo txt_Od;
		private System.Windows.Forms.Label Lab_Do;
		private System.Windows.Forms.Label Lab_Od;
		private Janus.Windows.EditControls.UICheckBox Chk_Termin;
        /// <summary>
        /// Base query from the caller. Conditions are appended with " and ...", so it must end in a
        /// WHERE clause and expose the aliases p and k that the appended clauses use.
        /// </summary>
        private string sSqlPaczki = "";
        #endregion
        /// <summary>
        /// Kept as object and cast back to Delegate on search; its method must accept a string and
        /// an int.
        /// </summary>
        private object wywolanieZwrotne = null;

		public frm_WyszukiwanieZlozonePaczki(Delegate dDel, string sSQL)
		{
			// The wait cursor stays set while the lookups load and is reset before the constructor
			// returns.
			Kursorek2 kk = new Kursorek2(Kursorek2.E_Kursorki.IDC_WAIT, this);

			InitializeComponent();
            wywolanieZwrotne = dDel;
            sSqlPaczki = sSQL;
            // Both pickers default to today, so turning on the date filter without changing them
            // matches the current day only, from 00:00:00 to 23:59:59.
            txt_Do.Value = DateTime.Now;
            txt_Od.Value = DateTime.Now;
            PobierzDaneList();
            kk.ZerujKursor(this);
            kk = null;
		}
        
        private void PobierzDaneList()
        {
            string sSql = "";
            sSql = "select distinct id, nazwa  from tbl_WybraneSystemy where akt = 1 or id in (select s.idsystem from tbl_mapowaniekont s inner join tbl_pozycje p on s.id = p.idsystembankowy inner join tbl_paczkipozycje a on p.id = a.idpozycji and p.akt = 1 ) order by nazwa";
            // One adapter runs all four queries; only its CommandText is swapped between fills.
            SqlDataAdapter a = new SqlDataAdapter(sSql, WelvaNex.CurrCnnStr);

            try
            {
                // Rows are cleared first because Fill into a table with no primary key appends,
                // which would duplicate entries on a reload.
                if (Ds.Tables["SlownikSystemow"] != null)
                    Ds.Tables["SlownikSystemow"].Rows.Clear();
                    
                a.Fill(Ds, "SlownikSystemow");

                txt_SystemBankowy.DataSource = Ds;
                txt_SystemBankowy.DataMember = "SlownikSystemow";
                txt_SystemBankowy.DisplayMember = "nazwa";
                txt_SystemBankowy.ValueMember = "id";
            }
            catch { }

            // Each row's id is the constant 0, so the account text itself serves as the value. The
            // status test keeps items with bit 4 set and bit 2 clear.
            sSql = "select distinct 0 as id, KontoFirma as nazwa from tbl_Pozycje inner join tbl_PaczkiPozycje on tbl_Pozycje.id = tbl_PaczkiPozycje.idPozycji where  tbl_Pozycje.akt = 1 and  (tbl_Pozycje.status & 2) = 0 and (tbl_Pozycje.status & 4) > 0 order by nazwa";
            a.SelectCommand.CommandText = sSql;

            try
            {
                if (Ds.Tables["SlownikBankow"] != null)
                    Ds.Tables["SlownikBankow"].Rows.Clear();
                    
                a.Fill(Ds, "SlownikBankow");

                txt_Rachunek.DataSource = Ds;
                txt_Rachunek.DataMember = "SlownikBankow";
                txt_Rachunek.DisplayMember = "nazwa";
                txt_Rachunek.ValueMember = "nazwa";
            }
            catch { }

            // Users are shown as "surname name(login)", and the same expression is used for
            // sorting.
            sSql = "select distinct u.id, u.nazwisko + ' ' + u.imie + '(' + u.Login + ')' as nazwa from tbl_Uzytkownicy u inner join tbl_Pozycje p on u.id = p.Utworzyl inner join tbl_PaczkiPozycje on p.id = tbl_PaczkiPozycje.idPozycji  where u.akt = 1 and  (p.status & 2) = 0 and (p.status & 4) > 0 order by u.nazwisko + ' ' + u.imie + '(' + u.Login + ')'";            
            a.SelectCommand.CommandText = sSql;

            try
            {
                if (Ds.Tables["SlownikWprowadzajacy"] != null)
                    Ds.Tables["SlownikWprowadzajacy"].Rows.Clear();

                a.Fill(Ds, "SlownikWprowadzajacy");

                txt_Wprowadzajacy.DataSource = Ds;
                txt_Wprowadzajacy.DataMember = "SlownikWprowadzajacy";
                txt_Wprowadzajacy.DisplayMember = "nazwa";
                txt_Wprowadzajacy.ValueMember = "id";
            }
            catch { }

            sSql = "select distinct 0 as id, Waluta as nazwa from tbl_Pozycje inner join tbl_PaczkiPozycje on tbl_Pozycje.id = tbl_PaczkiPozycje.idPozycji where tbl_Pozycje.akt = 1 and  (tbl_Pozycje.status & 2) = 0 and (tbl_Pozycje.status & 4) > 0 order by nazwa";            
            a.SelectCommand.CommandText = sSql;
            
            try
            {
                if (Ds.Tables["SlownikWalut"] != null)
                    Ds.Tables["SlownikWalut"].Rows.Clear();

                a.Fill(Ds, "SlownikWalut");

                txt_Waluta.DataSource = Ds;
                txt_Waluta.DataMember = "SlownikWalut";
                txt_Waluta.DisplayMember = "nazwa";
                txt_Waluta.ValueMember = "nazwa";
            }
            catch { }
        }

		private void cmd_Find_Click(object sender, System.EventArgs e)
		{
			string sWarunek = "";
            // The date format setting goes before the caller's SQL, so the whole batch reads date
            // literals as year-month-day.
            sWarunek = "Set dateformat ymd " + sSqlPaczki;

            #region Wyszukiwanie
            if (txt_SystemBankowy.Text != "")
            {
                try
                {
                    // If the value is not positive or cannot be converted, no system condition is
                    // added.
                    long iSysBank = Convert.ToInt64(txt_SystemBankowy.SelectedValue);

                    if (iSysBank > 0)
                        sWarunek = sWarunek + " and k.idSystem = " + iSysBank.ToString();
                }
                catch { }
            }

            // Doubling single quotes keeps the literal closed when the account text contains an
            // apostrophe.
            if (txt_Rachunek.Text != "")
                sWarunek = sWarunek + " and p.id in (select idPaczki from tbl_PaczkiPozycje where idPozycji in( select  Id from tbl_Pozycje where kontoFirma = '" + txt_Rachunek.Text.Replace("'", "''") + "'))";
                
            
            if (txt_Wprowadzajacy.Text != "")
            {
                try
                {
                    long iWprowadzajacy = Convert.ToInt64(txt_Wprowadzajacy.SelectedValue);

                    if (iWprowadzajacy > 0)
                        sWarunek = sWarunek + "  and p.dodal = " + iWprowadzajacy.ToString();
                }
                catch { }
            }

            if (txt_Waluta.Text != "")
                sWarunek = sWarunek + "  and p.waluta = '" + txt_Waluta.Text.Replace("'", "''") + "'";

            if (Chk_Termin.Checked)
            {
                // The range covers whole days. For example, Od and Do set to the same day give
                // 00:00:00 through 23:59:59 of that day.
                sWarunek = sWarunek + " and DataUtworzenia between convert(smalldatetime, '" + txt_Od.Value.ToString("yyyy-MM-dd") + " 00:00:00',120) and convert(datetime, '" + txt_Do.Value.ToString("yyyy-MM-dd") + " 23:59:59',120) ";
            }
            #endregion

            try
            {
                // The search text goes first and 0 second, matching the two parameters the
                // delegate's method must take.
                object[] par = new object[] { sWarunek, 0 };
                Delegate del = (Delegate)wywolanieZwrotne;
                // Any exception from the target is caught below, and setting DialogResult to None
                // cancels the OK result, so the form does not close.
                del.Method.Invoke(del.Target, par);

                this.Close();
            }
            catch { this.DialogResult = DialogResult.None; }
		}

        private void cmd_Anuluj_Click(object sender, EventArgs e)
        {
            this.Close();
        }


        private void Chk_Termin_CheckedChanged(object sender, EventArgs e)
        {
            // The date pickers are enabled only while the box is checked; the designer creates
            // them disabled to match the box's initial unchecked state.
            txt_Do.Enabled = Chk_Termin.Checked;
            txt_Od.Enabled = Chk_Termin.Checked;
        }

		#region Designer

		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Only managed components are released on an explicit Dispose; the base class handles
			// the rest.
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		private void InitializeComponent()
		{
            this.cmd_Find = new Janus.Windows.EditControls.UIButton();
            this.cmd_Anuluj = new Janus.Windows.EditControls.UIButton();
            this.txt_SystemBankowy = new Janus.Windows.EditControls.UIComboBox();
            this.Lab_Fraza = new System.Windows.Forms.Label();
            this.txt_Waluta = new Janus.Windows.EditControls.UIComboBox();
            this.label1 = new System.Windows.Forms.Label();
            this.txt_Wprowadzajacy = new Janus.Windows.EditControls.UIComboBox();
            this.label2 = new System.Windows.Forms.Label();
            this.txt_Rachunek = new Janus.Windows.EditControls.UIComboBox();
            this.label3 = new System.Windows.Forms.Label();
            this.P_Termiin = new Janus.Windows.EditControls.UIGroupBox();
            this.Chk_Termin = new Janus.Windows.EditControls.UICheckBox();
            this.txt_Do = new Janus.Windows.CalendarCombo.CalendarCombo();
            this.txt_Od = new Janus.Windows.CalendarCombo.CalendarCombo();
            this.Lab_Do = new System.Windows.Forms.Label();
            this.Lab_Od = new System.Windows.Forms.Label();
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
            this.cmd_Find.VisualStyle = Janus.Windows.UI.VisualStyle.Office2010;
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
            this.cmd_Anuluj.VisualStyle = Janus.Windows.UI.VisualStyle.Office2010;
            this.cmd_Anuluj.Click += new System.EventHandler(this.cmd_Anuluj_Click);
            // 
            // txt_SystemBankowy
            // 
            this.txt_SystemBankowy.Location = new System.Drawing.Point(137, 82);
            this.txt_SystemBankowy.Name = "txt_SystemBankowy";
            this.txt_SystemBankowy.Size = new System.Drawing.Size(348, 20);
            this.txt_SystemBankowy.TabIndex = 3;
            this.txt_SystemBankowy.VisualStyle = Janus.Windows.UI.VisualStyle.Office2010;
            // 
            // Lab_Fraza
            // 
            this.Lab_Fraza.Location = new System.Drawing.Point(8, 85);
            this.Lab_Fraza.Name = "Lab_Fraza";
            this.Lab_Fraza.Size = new System.Drawing.Size(122, 20);
            this.Lab_Fraza.TabIndex = 6;
            this.Lab_Fraza.Text = "System bankowy";
            // 
            // txt_Waluta
            // 
            this.txt_Waluta.ComboStyle = Janus.Windows.EditControls.ComboStyle.DropDownList;
            this.txt_Waluta.Location = new System.Drawing.Point(137, 161);
            this.txt_Waluta.Name = "txt_Waluta";
            this.txt_Waluta.Size = new System.Drawing.Size(81, 20);
            this.txt_Waluta.TabIndex = 6;
            this.txt_Waluta.VisualStyle = Janus.Windows.UI.VisualStyle.Office2010;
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
            this.txt_Wprowadzajacy.VisualStyle = Janus.Windows.UI.VisualStyle.Office2010;
            // 
            // label2
            // 
            this.label2.Location = new System.Drawing.Point(8, 137);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(122, 17);
            this.label2.TabIndex = 10;
            this.label2.Text = "Składający paczkę";
            // 
            // txt_Rachunek
            // 
            this.txt_Rachunek.ComboStyle = Janus.Windows.EditControls.ComboStyle.DropDownList;
            this.txt_Rachunek.Location = new System.Drawing.Point(137, 108);
            this.txt_Rachunek.Name = "txt_Rachunek";
            this.txt_Rachunek.Size = new System.Drawing.Size(348, 20);
            this.txt_Rachunek.TabIndex = 4;
            this.txt_Rachunek.VisualStyle = Janus.Windows.UI.VisualStyle.Office2010;
            // 
            // label3
            // 
            this.label3.Location = new System.Drawing.Point(8, 111);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(89, 20);
            this.label3.TabIndex = 12;
            this.label3.Text = "Rachunek";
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
            this.Chk_Termin.Text = "Data złożenia";
            this.Chk_Termin.VisualStyle = Janus.Windows.UI.VisualStyle.Office2010;
            this.Chk_Termin.CheckedChanged += new System.EventHandler(this.Chk_Termin_CheckedChanged);
            // 
            // txt_Do
            // 
            this.txt_Do.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            // 
            // 
            // 
            this.txt_Do.DropDownCalendar.FirstMonth = new System.DateTime(2006, 4, 1, 0, 0, 0, 0);
            this.txt_Do.DropDownCalendar.Location = new System.Drawing.Point(0, 0);
            this.txt_Do.DropDownCalendar.Name = "";
            this.txt_Do.DropDownCalendar.Size = new System.Drawing.Size(170, 173);
            this.txt_Do.DropDownCalendar.TabIndex = 0;
            this.txt_Do.DropDownCalendar.VisualStyle = Janus.Windows.CalendarCombo.VisualStyle.Office2003;
            this.txt_Do.Enabled = false;
            this.txt_Do.Location = new System.Drawing.Point(250, 24);
            this.txt_Do.Name = "txt_Do";
            this.txt_Do.Size = new System.Drawing.Size(97, 20);
            this.txt_Do.TabIndex = 2;
            this.txt_Do.TodayButtonText = "Dziś";
            this.txt_Do.Value = new System.DateTime(2006, 4, 26, 0, 0, 0, 0);
            this.txt_Do.VisualStyle = Janus.Windows.CalendarCombo.VisualStyle.Office2003;
            // 
            // txt_Od
            // 
            this.txt_Od.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            // 
            // 
            // 
            this.txt_Od.DropDownCalendar.FirstMonth = new System.DateTime(2006, 4, 1, 0, 0, 0, 0);
            this.txt_Od.DropDownCalendar.Location = new System.Drawing.Point(0, 0);
            this.txt_Od.DropDownCalendar.Name = "";
            this.txt_Od.DropDownCalendar.Size = new System.Drawing.Size(170, 173);
            this.txt_Od.DropDownCalendar.TabIndex = 0;
            this.txt_Od.DropDownCalendar.VisualStyle = Janus.Windows.CalendarCombo.VisualStyle.Office2003;
            this.txt_Od.Enabled = false;
            this.txt_Od.Location = new System.Drawing.Point(76, 24);
            this.txt_Od.Name = "txt_Od";
            this.txt_Od.Size = new System.Drawing.Size(97, 20);
            this.txt_Od.TabIndex = 1;
            this.txt_Od.TodayButtonText = "Dziś";
            this.txt_Od.Value = new System.DateTime(2006, 4, 26, 0, 0, 0, 0);
            this.txt_Od.VisualStyle = Janus.Windows.CalendarCombo.VisualStyle.Office2003;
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
            // frm_WyszukiwanieZlozonePaczki
            // 
            this.AcceptButton = this.cmd_Find;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.Window;
            this.ClientSize = new System.Drawing.Size(496, 191);
            this.Controls.Add(this.P_Termiin);
            this.Controls.Add(this.txt_Rachunek);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.txt_Wprowadzajacy);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.txt_Waluta);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.txt_SystemBankowy);
            this.Controls.Add(this.Lab_Fraza);
            this.Controls.Add(this.cmd_Anuluj);
            this.Controls.Add(this.cmd_Find);
            this.MaximizeBox = false;
            this.MaximumSize = new System.Drawing.Size(504, 218);
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(504, 218);
            this.Name = "frm_WyszukiwanieZlozonePaczki";
            this.Text = "Wyszukiwanie złożone...";
            ((System.ComponentModel.ISupportInitialize)(this.P_Termiin)).EndInit();
            this.P_Termiin.ResumeLayout(false);
            this.ResumeLayout(false);

		}
		#endregion
    }
}
