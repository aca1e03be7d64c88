/*
 * Shows and edits interest settings on rows of the rozrachunki table, either for one record or for
 * a comma-separated list of records. The constructor builds the adapter's SELECT from the
 * parameters. On Load the adapter fills table "Systemy", the first row fills the controls, a
 * coefficient is read from tbl_WindykacjaOdsetki in the current database, and the adapter's
 * UpdateCommand is prepared. Zapis copies the control values into every row, runs the adapter
 * update, then rewrites the coefficient rows. The save button calls Zapis and, in list mode, hands
 * the saved ids to an optional callback.
 */
using Janus.Windows.UI.Dock;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Data.SqlClient;
using System.Drawing;
using System.Windows.Forms;

namespace TalveTec
{
    public class frm_DefiniowanieOdsetek : System.Windows.Forms.Form
    {
        private int idTransakcji;
        /// <summary>
        /// "L" selects list mode; any other value is treated as a single record id in param[1].
        /// </summary>
        private string Typ;
        /// <summary>
        /// Holds only the integer ids that parsed, joined with commas.
        /// </summary>
        private string ListaTransakcji;
        private Janus.Windows.EditControls.UIButton cmd_zapisz2;
        private Janus.Windows.EditControls.UIButton cmd_anuluj2;
        private Janus.Windows.CalendarCombo.CalendarCombo cmb_Termin;
        private System.Windows.Forms.Label lblTermin;
        private Janus.Windows.EditControls.UIGroupBox uiGroupBox1;
        private Janus.Windows.EditControls.UIRadioButton ST_STALE;
        private Janus.Windows.EditControls.UIRadioButton ST_USTAWOWE;
        private Janus.Windows.EditControls.UIRadioButton ST_BEZ;
        private System.Windows.Forms.Label label1;
        private Janus.Windows.GridEX.EditControls.NumericEditBox txt_Dzienne;
        private Janus.Windows.GridEX.EditControls.NumericEditBox txt_Wspolczynnik;
        /// <summary>
        /// Optional delegate from param[2], invoked only after a successful list-mode save.
        /// </summary>
        private object del;
        /// <summary>
        /// Filled on Load into table "Systemy"; Zapis and the save handler both iterate its rows.
        /// </summary>
        private DataSet Ds2 = new DataSet();
        private DataSet DsW = new DataSet();
        private SqlDataAdapter Da2 = new SqlDataAdapter();
        /// <summary>
        /// Despite the name it holds an UPDATE; it becomes Da2.UpdateCommand and gets its
        /// connection only in Zapis.
        /// </summary>
        private SqlCommand sqlInsert2 = new System.Data.SqlClient.SqlCommand();

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.Container components = null;
        /// <summary>
        /// param[0] is the mode, param[1] an id or a comma-separated id list, param[2] an optional
        /// callback.
        /// </summary>
        public frm_DefiniowanieOdsetek(object[] param)
        {
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();
            // The window handle is registered here and released in Dispose, which ties this form
            // to the WelvaNex window registry.
            WelvaNex.ZapiszUchwytOkna(WelvaNex.E_Okna.DefiniowanieOdsetek, this);

            Typ = param[0].ToString();

            if (param.Length > 2) del = param[2];
            string Select = "";
            // The "FK." schema prefix is used when Integracja.ItgWersja is 770 or more; Load
            // builds the same prefix again.
            if (Integracja.ItgWersja >= 770) Select = "FK.";
            if (Typ == "L")
            {
                List<string> identyfikatory = new List<string>();
                // Parts that do not parse as int are dropped, so "12, 7,x" becomes "12,7" before
                // it is concatenated into the query.
                foreach (string czesc in param[1].ToString().Split(','))
                {
                    int id;
                    if (int.TryParse(czesc.Trim(), out id)) identyfikatory.Add(id.ToString());
                }
                ListaTransakcji = string.Join(",", identyfikatory);
                Da2 = new SqlDataAdapter("SELECT t.* from " + Select + "rozrachunki t where t.id in (" + ListaTransakcji + ")",  WelvaNex.BazaFKCnnStr);
                // The date is hidden because the list-mode UPDATE does not write dataods.
                this.lblTermin.Visible = false;
                this.cmb_Termin.Visible = false;
            }
            else
            {
                idTransakcji = Convert.ToInt32(param[1]);
                Da2 = new SqlDataAdapter("SELECT t.* from " + Select + "rozrachunki t where t.id=" + idTransakcji.ToString(), WelvaNex.BazaFKCnnStr);
                this.lblTermin.Visible = true;
                this.cmb_Termin.Visible = true;
            }
        }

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

            /* Zwolnij uchwyt tego okna: */

            WelvaNex.UsunOkno (WelvaNex.E_Okna.DefiniowanieOdsetek);
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frm_DefiniowanieOdsetek));
            this.cmd_zapisz2 = new Janus.Windows.EditControls.UIButton();
            this.cmd_anuluj2 = new Janus.Windows.EditControls.UIButton();
            this.cmb_Termin = new Janus.Windows.CalendarCombo.CalendarCombo();
            this.lblTermin = new System.Windows.Forms.Label();
            this.uiGroupBox1 = new Janus.Windows.EditControls.UIGroupBox();
            this.label1 = new System.Windows.Forms.Label();
            this.txt_Dzienne = new Janus.Windows.GridEX.EditControls.NumericEditBox();
            this.txt_Wspolczynnik = new Janus.Windows.GridEX.EditControls.NumericEditBox();
            this.ST_STALE = new Janus.Windows.EditControls.UIRadioButton();
            this.ST_USTAWOWE = new Janus.Windows.EditControls.UIRadioButton();
            this.ST_BEZ = new Janus.Windows.EditControls.UIRadioButton();
            ((System.ComponentModel.ISupportInitialize)(this.uiGroupBox1)).BeginInit();
            this.uiGroupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // cmd_zapisz2
            // 
            this.cmd_zapisz2.Image = ((System.Drawing.Image)(resources.GetObject("cmd_zapisz2.Image")));
            this.cmd_zapisz2.Location = new System.Drawing.Point(255, 12);
            this.cmd_zapisz2.Name = "cmd_zapisz2";
            this.cmd_zapisz2.Size = new System.Drawing.Size(80, 24);
            this.cmd_zapisz2.TabIndex = 6;
            this.cmd_zapisz2.Text = "Zapisz";
            this.cmd_zapisz2.VisualStyle = Janus.Windows.UI.VisualStyle.Office2003;
            this.cmd_zapisz2.Click += new System.EventHandler(this.cmd_zapisz2_Click);
            // 
            // cmd_anuluj2
            // 
            this.cmd_anuluj2.Image = ((System.Drawing.Image)(resources.GetObject("cmd_anuluj2.Image")));
            this.cmd_anuluj2.Location = new System.Drawing.Point(342, 12);
            this.cmd_anuluj2.Name = "cmd_anuluj2";
            this.cmd_anuluj2.Size = new System.Drawing.Size(80, 24);
            this.cmd_anuluj2.TabIndex = 7;
            this.cmd_anuluj2.Text = "Anuluj";
            this.cmd_anuluj2.VisualStyle = Janus.Windows.UI.VisualStyle.Office2003;
            this.cmd_anuluj2.Click += new System.EventHandler(this.cmd_anuluj2_Click);
            // 
            // cmb_Termin
            // 
            this.cmb_Termin.DropDownCalendar.FirstMonth = new System.DateTime(2006, 4, 1, 0, 0, 0, 0);
            this.cmb_Termin.DropDownCalendar.VisualStyle = Janus.Windows.CalendarCombo.VisualStyle.Office2007;
            this.cmb_Termin.IsNullDate = true;
            this.cmb_Termin.Location = new System.Drawing.Point(132, 12);
            this.cmb_Termin.Name = "cmb_Termin";
            this.cmb_Termin.Nullable = true;
            this.cmb_Termin.NullButtonText = "Bez ograniczenia";
            this.cmb_Termin.Size = new System.Drawing.Size(97, 20);
            this.cmb_Termin.TabIndex = 4;
            this.cmb_Termin.TodayButtonText = "Dziś";
            this.cmb_Termin.VisualStyle = Janus.Windows.CalendarCombo.VisualStyle.Office2007;
            // 
            // lblTermin
            // 
            this.lblTermin.Location = new System.Drawing.Point(28, 13);
            this.lblTermin.Name = "lblTermin";
            this.lblTermin.Size = new System.Drawing.Size(82, 20);
            this.lblTermin.TabIndex = 67;
            this.lblTermin.Text = "Data naliczania";
            // 
            // uiGroupBox1
            // 
            this.uiGroupBox1.Controls.Add(this.label1);
            this.uiGroupBox1.Controls.Add(this.txt_Dzienne);
            this.uiGroupBox1.Controls.Add(this.txt_Wspolczynnik);
            this.uiGroupBox1.Controls.Add(this.ST_STALE);
            this.uiGroupBox1.Controls.Add(this.ST_USTAWOWE);
            this.uiGroupBox1.Controls.Add(this.ST_BEZ);
            this.uiGroupBox1.Location = new System.Drawing.Point(20, 47);
            this.uiGroupBox1.Name = "uiGroupBox1";
            this.uiGroupBox1.Size = new System.Drawing.Size(402, 105);
            this.uiGroupBox1.TabIndex = 68;
            this.uiGroupBox1.Text = "Sposób nalicznia";
            this.uiGroupBox1.VisualStyle = PanelVisualStyle.Office2007;
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(270, 49);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(47, 16);
            this.label1.TabIndex = 68;
            this.label1.Text = "%/dzień";
            // 
            // txt_Dzienne
            // 
            this.txt_Dzienne.AllowParentheses = Janus.Windows.GridEX.TriState.True;
            this.txt_Dzienne.DecimalDigits = 4;
            this.txt_Dzienne.EditMode = Janus.Windows.GridEX.NumericEditMode.Decimal32;
            this.txt_Dzienne.Location = new System.Drawing.Point(169, 45);
            this.txt_Dzienne.Name = "txt_Dzienne";
            this.txt_Dzienne.Size = new System.Drawing.Size(95, 20);
            this.txt_Dzienne.TabIndex = 5;
            this.txt_Dzienne.Text = "0,0000";
            this.txt_Dzienne.TextAlignment = Janus.Windows.GridEX.TextAlignment.Far;
            this.txt_Dzienne.Value = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.txt_Dzienne.VisualStyle = Janus.Windows.GridEX.VisualStyle.Office2007;
            // 
            // txt_Wspolczynnik
            // 
            this.txt_Wspolczynnik.AllowParentheses = Janus.Windows.GridEX.TriState.True;
            this.txt_Wspolczynnik.DecimalDigits = 2;
            this.txt_Wspolczynnik.EditMode = Janus.Windows.GridEX.NumericEditMode.Decimal32;
            this.txt_Wspolczynnik.Location = new System.Drawing.Point(267, 67);
            this.txt_Wspolczynnik.Name = "txt_Wspolczynnik";
            this.txt_Wspolczynnik.Size = new System.Drawing.Size(48, 20);
            this.txt_Wspolczynnik.TabIndex = 4;
            this.txt_Wspolczynnik.Text = "1,00";
            this.txt_Wspolczynnik.TextAlignment = Janus.Windows.GridEX.TextAlignment.Far;
            this.txt_Wspolczynnik.Value = new decimal(new int[] {
            100,
            0,
            0,
            131072});
            this.txt_Wspolczynnik.VisualStyle = Janus.Windows.GridEX.VisualStyle.Office2007;
            // 
            // ST_STALE
            // 
            this.ST_STALE.Location = new System.Drawing.Point(11, 42);
            this.ST_STALE.Name = "ST_STALE";
            this.ST_STALE.Size = new System.Drawing.Size(126, 23);
            this.ST_STALE.TabIndex = 1;
            this.ST_STALE.Tag = "1";
            this.ST_STALE.Text = "Stałe - stopa dzienna";
            this.ST_STALE.VisualStyle = Janus.Windows.UI.VisualStyle.Office2003;
            // 
            // ST_USTAWOWE
            // 
            this.ST_USTAWOWE.Location = new System.Drawing.Point(11, 65);
            this.ST_USTAWOWE.Name = "ST_USTAWOWE";
            this.ST_USTAWOWE.Size = new System.Drawing.Size(250, 23);
            this.ST_USTAWOWE.TabIndex = 2;
            this.ST_USTAWOWE.Tag = "2";
            this.ST_USTAWOWE.Text = "Ustawowe - zmodyfikowane o współczynnik";
            this.ST_USTAWOWE.VisualStyle = Janus.Windows.UI.VisualStyle.Office2003;
            // 
            // ST_BEZ
            // 
            this.ST_BEZ.Checked = true;
            this.ST_BEZ.Location = new System.Drawing.Point(11, 19);
            this.ST_BEZ.Name = "ST_BEZ";
            this.ST_BEZ.Size = new System.Drawing.Size(104, 23);
            this.ST_BEZ.TabIndex = 0;
            this.ST_BEZ.TabStop = true;
            this.ST_BEZ.Tag = "0";
            this.ST_BEZ.Text = "Bez odsetek";
            this.ST_BEZ.VisualStyle = Janus.Windows.UI.VisualStyle.Office2003;
            // 
            // frm_DefiniowanieOdsetek
            // 
            this.AcceptButton = this.cmd_zapisz2;
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.BackColor = System.Drawing.SystemColors.Window;
            this.ClientSize = new System.Drawing.Size(434, 162);
            this.Controls.Add(this.uiGroupBox1);
            this.Controls.Add(this.cmb_Termin);
            this.Controls.Add(this.lblTermin);
            this.Controls.Add(this.cmd_anuluj2);
            this.Controls.Add(this.cmd_zapisz2);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MaximumSize = new System.Drawing.Size(450, 200);
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(450, 200);
            this.Name = "frm_DefiniowanieOdsetek";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Parametry odsetek";
            this.Load += new System.EventHandler(this.frm_DefiniowanieOdsetek_Load);
            ((System.ComponentModel.ISupportInitialize)(this.uiGroupBox1)).EndInit();
            this.uiGroupBox1.ResumeLayout(false);
            this.uiGroupBox1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion

        #region Inicjacja obrazka

        private void frm_DefiniowanieOdsetek_Load(object sender, System.EventArgs e)
        {
            System.Windows.Forms.Cursor.Current = Cursors.WaitCursor;
            try
            {
                string zapytanie = string.Empty;
                // Any failure here, including an empty result making Rows[0] throw, is caught
                // below and shown in a message box.
                Da2.Fill(Ds2, "Systemy");
                // Only the first row feeds the controls, even in list mode where Zapis later
                // writes to every row.
                DataRow wiersz = Ds2.Tables["Systemy"].Rows[0];
                using (var cnn = new SqlConnection(WelvaNex.CurrCnnStr))
                {
                    zapytanie = " select * from tbl_WindykacjaOdsetki where iddok=@iddok and idrok = @idrok and iddlarozliczen = @iddlarozliczen";
                    cnn.Open();
                    SqlCommand comm = new SqlCommand(zapytanie, cnn);
                    comm.Parameters.Add(new SqlParameter("@iddok", SqlDbType.Int)).Value = wiersz["dokid"];
                    comm.Parameters.Add(new SqlParameter("@idrok", SqlDbType.Int)).Value = wiersz["dokrok"];
                    comm.Parameters.Add(new SqlParameter("@iddlarozliczen", SqlDbType.Int)).Value = wiersz["iddlarozliczen"];
                    SqlDataReader reader = comm.ExecuteReader();
                    // Only the first matching row is read; with none the coefficient defaults to
                    // "1,00".
                    if (reader.Read())
                    {
                        txt_Wspolczynnik.Text = reader["Wspolczynnik"].ToString();
                    }
                    else
                    {
                        txt_Wspolczynnik.Text = "1,00";
                    }
                }

                // The date is shown one day later than stored; Zapis subtracts a day, so a stored
                // day N is displayed as N+1 and saved back as N.
                if (wiersz["DataOds"] != DBNull.Value) cmb_Termin.Text = Convert.ToDateTime(wiersz["DataOds"]).AddDays(1).ToString();
                txt_Dzienne.Text = wiersz["procent"].ToString();
                int typ1;
                typ1 = Convert.ToInt16(wiersz["typOdsetek"]);
                // Mapping is 0 to ST_BEZ, 2 to ST_STALE and 1 to ST_USTAWOWE; any other value
                // leaves the designer default, ST_BEZ.
                switch (typ1)
                {
                    case 0:
                        ST_BEZ.Checked = true;
                        ST_STALE.Checked = false;
                        ST_USTAWOWE.Checked = false;
                        break;
                    case 2:
                        ST_BEZ.Checked = false;
                        ST_STALE.Checked = true;
                        ST_USTAWOWE.Checked = false;
                        break;
                    case 1:
                        ST_BEZ.Checked = false;
                        ST_STALE.Checked = false;
                        ST_USTAWOWE.Checked = true;
                        break;
                }

                string Select = "";
                if (Integracja.ItgWersja >= 770) Select = "FK.";
                if (Typ == "L")
                {
                    // In list mode @id is bound to each row's "id" column, so Da2.Update updates
                    // every loaded row by its own id.
                    sqlInsert2.CommandText = "UPDATE " + Select + "rozrachunki set typOdsetek=@TypOdsetek, procent=@procent where id=@id";
                    // Source column names bind these parameters to DataRow values when the adapter
                    // runs the update.
                    sqlInsert2.Parameters.Add(new SqlParameter("@TypOdsetek", SqlDbType.SmallInt, 20, "TypOdsetek"));
                    sqlInsert2.Parameters.Add(new SqlParameter("@procent", SqlDbType.Float, 200, "procent"));
                    sqlInsert2.Parameters.Add(new SqlParameter("@id", SqlDbType.Int, 20, "id"));
                }
                else
                {
                    sqlInsert2.CommandText = "UPDATE " + Select + "rozrachunki set typOdsetek=@TypOdsetek, procent=@procent, dataods=@dataods where id=@id";
                    sqlInsert2.Parameters.Add(new SqlParameter("@TypOdsetek", SqlDbType.SmallInt, 20, "TypOdsetek"));
                    sqlInsert2.Parameters.Add(new SqlParameter("@procent", SqlDbType.Float, 200, "procent"));
                    sqlInsert2.Parameters.Add(new SqlParameter("@dataods", SqlDbType.DateTime, 200, "dataods"));
                    // In single mode @id is a fixed value, so every updated row writes to
                    // idTransakcji.
                    sqlInsert2.Parameters.Add(new SqlParameter("@id", SqlDbType.Int)).Value = idTransakcji;

                }
                // Zapis only modifies existing rows, so Da2.Update needs this UpdateCommand and
                // nothing else.
                Da2.UpdateCommand = sqlInsert2;
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, this.Text);
            }
            finally
            {
                System.Windows.Forms.Cursor.Current = Cursors.Default;
            }
        }

        #endregion

        #region funkcje obsługujące klawiatury, przyciski, i menu

        private void cmd_anuluj2_Click(object sender, System.EventArgs e)
        {
            this.Close();
        }
        /// <summary>
        /// Returns true only when both the rozrachunki update and the coefficient batch finish; any
        /// exception is swallowed and yields false, which leaves the form open.
        /// </summary>
        private Boolean Zapis()
        {
            bool czy = false;
            System.Windows.Forms.Cursor.Current = Cursors.WaitCursor;
            SqlConnection cnn = new SqlConnection(WelvaNex.BazaFKCnnStr);
            try
            {
                int i = -1;
                // Starting at -1 with a post-increment visits indices 0 to Count-1.
                while (i++ < Ds2.Tables["Systemy"].Rows.Count - 1)
                {
                    DataRow wiersz = Ds2.Tables["Systemy"].Rows[i];
                    int typ;
                    typ = 0;
                    // The radio buttons map back to the codes Load reads: ST_STALE to 2,
                    // ST_USTAWOWE to 1, otherwise 0.
                    if (ST_STALE.Checked == true) typ = 2;
                    if (ST_USTAWOWE.Checked == true) typ = 1;
                    wiersz["typOdsetek"] = typ;
                    // The text is stored into the row, and the DataColumn converts it to its own
                    // type.
                    wiersz["procent"] = txt_Dzienne.Text;
                    // An empty calendar writes DBNull; otherwise the day is reduced by one,
                    // undoing the shift made in Load.
                    if (Typ != "L") wiersz["dataOds"] = cmb_Termin.IsNullDate ? (object)DBNull.Value : (Convert.ToDateTime(cmb_Termin.Text).AddDays(-1));
                }
                cnn.Open();
                // The update command has no connection until this point, so Zapis is the only
                // place where it can execute.
                sqlInsert2.Connection = cnn;
                Da2.Update(Ds2, "Systemy");
                // The coefficients live in the current database, a separate connection with no
                // shared transaction, so an exception here comes after the rozrachunki rows were
                // already updated.
                using (var cnn1 = new SqlConnection(WelvaNex.CurrCnnStr))
                {
                    i = -1;
                    String q = "";
                    SqlCommand comm = new SqlCommand();
                    // A coefficient of 1.0 is stored as no row: the batch then only deletes. Any
                    // other value deletes and reinserts it for each row.
                    decimal wspolczynnik = Convert.ToDecimal(txt_Wspolczynnik.Text);
                    if (wspolczynnik != 1.0M)
                    {
                        comm.Parameters.Add(new SqlParameter("@Wspolczynnik", SqlDbType.Decimal)).Value = wspolczynnik;
                    }
                    while (i++ < Ds2.Tables["Systemy"].Rows.Count - 1)
                    {
                        DataRow wiersz = Ds2.Tables["Systemy"].Rows[i];
                        // Parameter names carry the row index, so each row has unique names in one
                        // batch; for two rows and 1.5 the batch has delete and insert pairs using
                        // @IdDok0 and @IdDok1 with one shared @Wspolczynnik.
                        comm.Parameters.AddWithValue("@IdDok" + i, wiersz["DokId"]);
                        comm.Parameters.AddWithValue("@IdRok" + i, wiersz["DokRok"]);
                        comm.Parameters.AddWithValue("@IdDlaRozliczen" + i, wiersz["IdDlaRozliczen"]);
                        q = q + "Delete from tbl_WindykacjaOdsetki where IdDok=@IdDok" + i + " and IdRok=@IdRok" + i + " and IdDlaRozliczen=@IdDlaRozliczen" + i + " \n";
                        if (wspolczynnik != 1.0M)
                        {
                            q = q + " Insert into tbl_WindykacjaOdsetki(Wspolczynnik, IdDok, IdRok, IdDlaRozliczen) values(@Wspolczynnik, @IdDok" + i + ", @IdRok" + i + ", @IdDlaRozliczen" + i + ") \n";
                        }
                    }
                    cnn1.Open();
                    comm.CommandText = q;
                    comm.Connection = cnn1;
                    comm.ExecuteNonQuery();
                }
                cnn.Close();
                czy = true;
            }
            catch
            {
                czy = false;

            }
            finally
            {
                cnn.Close();
                System.Windows.Forms.Cursor.Current = Cursors.Default;
            }
            return czy;
        }

        /// <summary>
        /// Single mode just closes after saving; a failed save keeps the form open with no message.
        /// </summary>
        private void cmd_zapisz2_Click(object sender, System.EventArgs e)
        {
            if (Zapis())
            {
                if (Typ == "L")
                {
                    if (del != null)
                    {
                        // The label passed to the callback is "Brak", "Dzienne" or "Ustawowe",
                        // following the selected radio button.
                        string s = "Brak";
                        if (ST_STALE.Checked == true) s = "Dzienne";
                        if (ST_USTAWOWE.Checked == true) s = "Ustawowe";
                        List<int> t = new List<int>();
                        int i = -1;
                        while (i++ < Ds2.Tables["Systemy"].Rows.Count - 1)
                        {
                            DataRow wiersz = Ds2.Tables["Systemy"].Rows[i];
                            t.Add(Convert.ToInt32(wiersz["id"]));
                        }
                        object[] param = { t, s };
                        // Invoked by reflection with a List<int> of row ids and the label string,
                        // so the target method must take those two arguments in that order.
                        Delegate d = (Delegate)del;
                        d.Method.Invoke(d.Target, param);
                    }
                }
                this.Close(); ;
            }
        }
    }
        #endregion
}
