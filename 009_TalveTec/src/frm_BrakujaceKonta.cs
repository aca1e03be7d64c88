/*
 * Lists bank account numbers found in unprocessed statements that have no account mapping yet, and
 * lets the user define a mapping for each one. Both constructors fill the "Konta" table of the
 * shared DataSet Ds and bind it to the grid. Load then fills the system dictionary ("Slownik"),
 * loads existing mappings into "Systemy" and gives the shared adapter Da its insert command, so
 * Load has to run before any save. Picking a row copies the account into the detail panel; saving
 * checks it against "Systemy", inserts it through Da.Update and removes it from the list. The list
 * and detail panels are swapped by docking one and hiding the other.
 */
using Janus.Windows.GridEX;
using System;
using System.Data;
using System.Data.SqlClient;
using System.Drawing;
using System.Drawing.Text;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace TalveTec
{
    public class frm_BrakujaceKonta : Form
    {
        private Panel P_Czysty;
        private SplitContainer Splitter_Glowny;
        private Janus.Windows.EditControls.UIButton cmd_Anuluj;
        private Janus.Windows.EditControls.UIButton cmd_DodajKonto;
        private Panel P_SzablonyKontFKSzczegol;
        private Janus.Windows.EditControls.UIButton cmd_ListaSzablonFK;
        private Label Lab_IdSzablonFK;
        private Janus.Windows.GridEX.GridEX gridEX1;
        private Janus.Windows.GridEX.EditControls.EditBox txt_OdpowiednikTekstowy;
        private Label label1;
        private Janus.Windows.EditControls.UIComboBox cmb_DokumentyKB;
        private Label label40;
        private Janus.Windows.EditControls.UIComboBox cmb_system2;
        private Janus.Windows.EditControls.UIButton cmd_zapisz2;
        private Janus.Windows.GridEX.EditControls.EditBox txt_fk2;
        private Janus.Windows.GridEX.EditControls.EditBox txt_swift2;
        private Janus.Windows.GridEX.EditControls.EditBox txt_ulica2;
        private Janus.Windows.GridEX.EditControls.EditBox txt_miasto2;
        private Janus.Windows.GridEX.EditControls.EditBox txt_kraj2;
        private Janus.Windows.GridEX.EditControls.EditBox txt_bank2;
        private Janus.Windows.GridEX.EditControls.EditBox txt_konto2;
        private Janus.Windows.GridEX.EditControls.EditBox txt_symbol2;
        private Label label22;
        private Label label21;
        private Label label20;
        private Label label19;
        private Label label18;
        private Label label17;
        private Label label16;
        private Label label15;
        private Label label14;
        private Label label13;
        private MyCheckBox chk_uprawnienia;
        private Label lbl_uprawnienia;

        public static bool LockWindowUpdate(IntPtr hWndLock) { return true; } // user32 is Windows-only: nothing to lock under Mono

        /// <summary>
        /// Filled into "Systemy" in Load: active systems joined with their active mappings. s.id is
        /// aliased sid so Validacja can filter on it, and ss.* supplies the mapping columns that
        /// Zapis writes into a new row. Its InsertCommand is sqlInsert, so Update only sends rows
        /// in the Added state.
        /// </summary>
        private SqlDataAdapter Da = new SqlDataAdapter("select s.id as sid, s.nazwa, ss.* from tbl_WybraneSystemy s inner join tbl_MapowanieKont ss on s.id = ss.idsystem where s.akt = 1 and ss.akt = 1", WelvaNex.CurrCnnStr);
        /// <summary>
        /// The command text and source-column parameters are set in Load; Zapis gives it an open
        /// connection before each Update.
        /// </summary>
        private SqlCommand sqlInsert = new SqlCommand();

        private DataSet Ds = new DataSet();
        /// <summary>
        /// Id of the mapping saved most recently, read back by symbol after a successful save and
        /// passed on to the user-rights code.
        /// </summary>
        string IDKONTA = "";
        private System.ComponentModel.IContainer components = null;
        /// <summary>
        /// Only used as switch labels in UstawWidocznyPanel to choose which panel gets docked.
        /// </summary>
        private enum E_Panel { BrakujaceKonta = 90011, BrakujaceKontaSzczegol = 90012 }

        /// <summary>
        /// An empty array loads every unmapped account; otherwise element 0 is shown as the only
        /// account. A null array throws on Length.
        /// </summary>
        public frm_BrakujaceKonta(object[] _ParamArr)
        {
            this.AutoScaleMode = AutoScaleMode = AutoScaleMode.Dpi;
            this.InitializeComponent();
            // Registers this form under BrakujaceKonta; FormClosing and Dispose both remove that
            // registration.
            WelvaNex.ZapiszUchwytOkna(WelvaNex.E_Okna.BrakujaceKonta, this);

            if (_ParamArr.Length == 0)
            {
                this.WypelnijDs();
            }
            else
            {
                Przelacz(_ParamArr);
            }

            this.ZaladujDostepneDokumentyFK();

            this.AutoScaleMode = AutoScaleMode = AutoScaleMode.Dpi;
        }

        /// <summary>
        /// Replaces the list with one row built by a SQL select of the parameter, so its columns
        /// are named KontoBankowe and System exactly as in WypelnijDs. System is 0, which leaves
        /// the system combo editable in WpiszDaneKonta.
        /// </summary>
        public void Przelacz(object[] _ParamArr)
        {
            if (_ParamArr.Length == 0) return;

            Kursorek2 k2 = new Kursorek2(Kursorek2.E_Kursorki.IDC_WAIT, this);

            SqlDataAdapter da = null;
            try
            {
                // Clearing rows instead of dropping the table keeps its schema, so Fill appends
                // into the same columns and the grid binding stays valid.
                if (this.Ds.Tables["Konta"] != null)
                {
                    Ds.Tables["Konta"].Rows.Clear();
                }
                string s = "select @KontoBankowe as KontoBankowe, 0 as System ";
                da = new SqlDataAdapter(s, WelvaNex.CurrCnnStr);
                da.SelectCommand.Parameters.AddWithValue("@KontoBankowe", _ParamArr[0].ToString());
                da.Fill(Ds, "Konta");
                gridEX1.SetDataBinding(Ds, "Konta");

                this.ZerujDokowaniePaneli();
                this.UstawWidocznyPanel(E_Panel.BrakujaceKonta);
                gridEX1.Refresh();
            }
            catch
            {
                // The cursor is reset before the message box so the user does not see the wait
                // cursor while the dialog is open; finally resets it again.
                k2.ZerujKursor(this);
                MessageBox.Show("Podczas pobierania listy kont wystąpiły błędy!");
            }
            finally
            {
                da.Dispose(); da = null;
                k2.ZerujKursor(this);
                k2 = null;
            }
        }

        public frm_BrakujaceKonta()
        {
            InitializeComponent();
            WelvaNex.ZapiszUchwytOkna(WelvaNex.E_Okna.BrakujaceKonta, this);

            this.WypelnijDs();
            this.ZaladujDostepneDokumentyFK();
        }

        /// <summary>
        /// Loads distinct account/system pairs from statements with status 0 that have no mapping
        /// yet (IdMapowaniaKonta = 0). Because of the left join, System can be DBNull when no
        /// tbl_WybraneSystemy row matches.
        /// </summary>
        private void WypelnijDs()
        {
            Kursorek2 k2 = new Kursorek2(Kursorek2.E_Kursorki.IDC_WAIT, this);

            SqlDataAdapter da = null;
            try
            {
                if (this.Ds.Tables["Konta"] != null)
                {
                    Ds.Tables["Konta"].Rows.Clear();
                }
                // When bit 64 is set in the system's status, the account is cut to 11 characters
                // starting at position 3 (SQL substring is 1-based), e.g. "AB12345678901XYZ"
                // becomes "12345678901". Otherwise kontoFirmy is used unchanged.
                string s = "select distinct " +
                           "	case when (isnull(s.status,0) & 64) = 64 then substring(w.kontoFirmy,3,11) else w.kontoFirmy end as KontoBankowe, s.Id as System " +
                           "from " +
                           "	tbl_wyciagi w " +
                           " left outer join dbo.tbl_WybraneSystemy s on w.IDSystemuBankowego = s.id " +
                           "where " +
                           "  w.status = 0 and   IdMapowaniaKonta = 0 ";
                da = new SqlDataAdapter(s, WelvaNex.CurrCnnStr);
                da.Fill(Ds, "Konta");

                gridEX1.SetDataBinding(Ds, "Konta");
                gridEX1.Refresh();
            }
            catch
            {
                k2.ZerujKursor(this);
                MessageBox.Show("Podczas pobierania listy kont wystąpiły błędy!");
            }
            finally
            {
                da.Dispose(); da = null;
                k2.ZerujKursor(this);
                k2 = null;
            }
        }

        /// <summary>
        /// Undocks and hides both panels, so afterwards the caller can dock exactly one of them.
        /// </summary>
        private void ZerujDokowaniePaneli()
        {
            P_Czysty.Dock = DockStyle.None;
            this.P_SzablonyKontFKSzczegol.Dock = DockStyle.None;

            P_Czysty.Visible = false;
            this.P_SzablonyKontFKSzczegol.Visible = false;
        }

        /// <summary>
        /// Resets both panels, then fills the form with the chosen one; the final Refresh repaints
        /// the swapped layout.
        /// </summary>
        private void UstawWidocznyPanel(E_Panel e_P)
        {
            LockWindowUpdate(this.Handle);

            this.ZerujDokowaniePaneli();
            switch (e_P)
            {
                case E_Panel.BrakujaceKonta:
                    P_Czysty.Dock = DockStyle.Fill;
                    P_Czysty.Visible = true;
                    break;
                case E_Panel.BrakujaceKontaSzczegol:
                    this.P_SzablonyKontFKSzczegol.Dock = DockStyle.Fill;
                    this.P_SzablonyKontFKSzczegol.Visible = true;
                    break;
            }

            LockWindowUpdate(IntPtr.Zero);
            this.Refresh();
        }

        /// <summary>
        /// Starts each mapping from blank fields: the account goes into both Konto and its text
        /// equivalent, and the country defaults to "PL". A known system (&gt; 0) is preset and
        /// locked; 0 lets the user choose one.
        /// </summary>
        private void WpiszDaneKonta(string s_Konto, int iSystem)
        {
            txt_symbol2.Text = "";
            txt_bank2.Text = "";
            txt_konto2.Text = s_Konto;
            txt_kraj2.Text = "PL";
            txt_ulica2.Text = "";
            txt_miasto2.Text = "";
            txt_OdpowiednikTekstowy.Text = s_Konto;
            txt_swift2.Text = "";
            txt_fk2.Text = "";
            if (iSystem > 0)
            {
                cmb_system2.SelectedValue = iSystem;
                cmb_system2.Enabled = false;
            }
            else
            {
                cmb_system2.Enabled = true;
            }
        }

        /// <summary>
        /// Reads the current grid row through its "Konto bankowe" and "System" columns, fills the
        /// detail fields and switches to the detail panel. A null System value converts to 0.
        /// </summary>
        private void gridEX1_RowDoubleClick(object sender, RowActionEventArgs e)
        {
            // Without this guard GetValue would have no current row to read.
            if (Ds.Tables["Konta"].Rows.Count < 1) return;
            Kursorek2 k2 = new Kursorek2(Kursorek2.E_Kursorki.IDC_WAIT, this);

            object o = gridEX1.GetValue("Konto bankowe");
            string sKonto = Convert.ToString(o);

            o = gridEX1.GetValue("System");
            int iSystem = Convert.ToInt16(o);

            this.WpiszDaneKonta(sKonto, iSystem);

            this.UstawWidocznyPanel(E_Panel.BrakujaceKontaSzczegol);
            k2.ZerujKursor(this);
            k2 = null;
        }

        /// <summary>
        /// Space fills the detail fields the same way as a double click but does not switch panels,
        /// so the data stays hidden until the detail panel is shown another way.
        /// </summary>
        private void gridEX1_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == ' ')
            {
                if (Ds.Tables["Konta"].Rows.Count < 1) return;
                Kursorek2 k2 = new Kursorek2(Kursorek2.E_Kursorki.IDC_WAIT, this);

                object o = gridEX1.GetValue("Konto bankowe");
                string sKonto = Convert.ToString(o);

                o = gridEX1.GetValue("System");
                int iSystem = Convert.ToInt16(o);

                this.WpiszDaneKonta(sKonto, iSystem);
                k2.ZerujKursor(this);
                k2 = null;
            }
        }

        /// <summary>
        /// Goes back to the list without saving; the detail fields keep their text until the next
        /// WpiszDaneKonta.
        /// </summary>
        private void cmd_ListaSzablonFK_Click(object sender, EventArgs e)
        {
            UstawWidocznyPanel(E_Panel.BrakujaceKonta);
        }

        /// <summary>
        /// Releases the dataset, insert command and adapter created as fields and removes the
        /// form's registration. Dispose removes the registration again.
        /// </summary>
        private void frm_BrakujaceKonta_FormClosing(object sender, FormClosingEventArgs e)
        {
            Ds.Clear();
            Ds.Dispose();
            sqlInsert.Dispose();
            Da.Dispose();
            WelvaNex.UsunOkno(WelvaNex.E_Okna.BrakujaceKonta);
        }

        private void cmd_Anuluj_Click(object sender, EventArgs e)
        {
            Close();
        }

        /// <summary>
        /// Builds the system combo from "Slownik". Ids are stored as strings, which is why later
        /// code uses Convert.ToInt32 on SelectedValue. The combo displays Lista2 and uses Lista1 as
        /// its value.
        /// </summary>
        private void frm_BrakujaceKonta_Load(object sender, EventArgs e)
        {
            Cursor.Current = Cursors.WaitCursor;
            try
            {

                System.Collections.ArrayList arr = new System.Collections.ArrayList();
                SqlDataAdapter da = new SqlDataAdapter("select Id, nazwa from tbl_WybraneSystemy where akt = 1 order by nazwa", WelvaNex.CurrCnnStr);
                da.Fill(Ds, "Slownik");

                foreach (DataRow dr in Ds.Tables["Slownik"].Rows)
                {
                    arr.Add(new ListaCombo(Convert.ToString(dr["Id"]), (string)dr["Nazwa"]));
                }
                this.cmb_system2.DataSource = arr;
                this.cmb_system2.DisplayMember = "Lista2";
                this.cmb_system2.ValueMember = "Lista1";
                da.Dispose();
                // Existing mappings: Validacja checks for duplicates in them, and Zapis adds its
                // new row to this table.
                Da.Fill(Ds, "Systemy");

                if (this.cmb_system2.Items.Count > 0)
                {
                    // Preselects the first system so SelectedValue is not empty before the user
                    // picks one.
                    this.cmb_system2.SelectedIndex = 0;
                }
                // przygotowanie obiektu do aktualizacji bazy

                sqlInsert.CommandText = "INSERT INTO tbl_MapowanieKont (TypDKFK,DokumentFK, OdpowiednikTekstowy, Symbol, Konto, Bank, Kraj, Miasto, Ulica,SWIFT, KontoFK,IDSystem) " +
                                        "VALUES (@TypDKFK,@DokumentFK, @OdpowiednikTekstowy, @Symbol, @Konto, @Bank, @Kraj, @Miasto, @Ulica,@SWIFT,@KontoFK,@IDSystem)";

                // Each parameter names a source column, so Da.Update takes its value from the
                // matching column of the Added row that Zapis built.
                sqlInsert.Parameters.Add(new SqlParameter("@Symbol", SqlDbType.VarChar, 20, "Symbol"));
                sqlInsert.Parameters.Add(new SqlParameter("@Konto", SqlDbType.VarChar, 50, "Konto"));
                sqlInsert.Parameters.Add(new SqlParameter("@Bank", SqlDbType.VarChar, 200, "Bank"));
                sqlInsert.Parameters.Add(new SqlParameter("@Kraj", SqlDbType.VarChar, 200, "Kraj"));
                sqlInsert.Parameters.Add(new SqlParameter("@Miasto", SqlDbType.VarChar, 200, "Miasto"));
                sqlInsert.Parameters.Add(new SqlParameter("@TypDKFK", SqlDbType.VarChar, 2, "TypDKFK"));
                sqlInsert.Parameters.Add(new SqlParameter("@Ulica", SqlDbType.VarChar, 200, "Ulica"));
                sqlInsert.Parameters.Add(new SqlParameter("@SWIFT", SqlDbType.VarChar, 200, "SWIFT"));
                sqlInsert.Parameters.Add(new SqlParameter("@KontoFK", SqlDbType.VarChar, 200, "KontoFK"));
                sqlInsert.Parameters.Add(new SqlParameter("@DokumentFK", SqlDbType.VarChar, 10, "DokumentFK"));

                sqlInsert.Parameters.Add(new SqlParameter("@OdpowiednikTekstowy", SqlDbType.VarChar, 50, "OdpowiednikTekstowy"));

                sqlInsert.Parameters.Add(new SqlParameter("@IDSystem", SqlDbType.Int, 1, "IDSystem"));

                // Da now inserts on Update; without this assignment, saving an Added row would
                // fail.
                Da.InsertCommand = sqlInsert;
            }
            catch
            {
            }
            finally
            {
                Cursor.Current = Cursors.Default;
            }
        }

        /// <summary>
        /// Fills the FK document combo from Integracja.ListaDokumentowFK. The selected entry drives
        /// label22's text and Tag through cmb_DokumentyKB_SelectedValueChanged, and that Tag later
        /// becomes TypDKFK. Exceptions are swallowed, which leaves the combo empty.
        /// </summary>
        private void ZaladujDostepneDokumentyFK()
        {
            Integracja i = new Integracja();
            try
            {
                string[] s = i.ListaDokumentowFK();

                this.cmb_DokumentyKB.DataSource = s;
                i = null;
                if (cmb_DokumentyKB.Items.Count > 0) cmb_DokumentyKB.SelectedIndex = 0;
                cmb_DokumentyKB.Refresh();
            }
            catch { }
        }




        /// <summary>
        /// After Zapis succeeds, removes from "Konta" the row whose KontoBankowe equals the grid's
        /// current account. It is keyed on the grid row, not on txt_konto2, so an edited account
        /// number still removes the row it started from. AcceptChanges makes the deletion final, so
        /// the row count below drops at once.
        /// </summary>
        private void cmd_zapisz2_Click(object sender, EventArgs e)
        {
            if (Ds.Tables["Konta"].Rows.Count < 1) return;
            if (Zapis())
            {
                try
                {

                    object o = this.gridEX1.GetValue("Konto bankowe");
                    string sKonto = Convert.ToString(o);

                    DataRow[] dr = Ds.Tables["Konta"].Select("KontoBankowe = '" + sKonto + "'");
                    if (dr.Length != 0)
                    {
                        dr[0].Delete();
                    }
                    Ds.Tables["Konta"].AcceptChanges();
                    // Takes the highest id with the entered symbol. Validacja blocks duplicate
                    // symbols, so this is the row just inserted.
                    IDKONTA = WelvaNex.DajWartosc("select top 1 id from tbl_mapowaniekont  where symbol = '" + txt_symbol2.Text.Replace("'", "''") + "'  order by id desc");
                    // Only users with the user-administration permission handle rights. Checked
                    // grants access to every active user and then sets uprawnienie = 1; unchecked
                    // opens the user dialog for the new account.
                    if (WelvaNex.ZwrocUprawnienie(WelvaNex.E_Uprawnienia.AdministracjaUzytkownikami, DaneUsera.Uprawnienia, true))
                    {
                        if (chk_uprawnienia.Checked)
                        {
                            WstawUprawnieniaDoKont(IDKONTA);
                            WelvaNex.WstawWartosc("Update tbl_UzytkownicyMapowanieKont set uprawnienie = 1 where idkonta = '" + IDKONTA + "' ");

                        }
                        else
                        {
                            frm_Uzytkownicy frmUzytkownicy = new frm_Uzytkownicy(IDKONTA);
                            frmUzytkownicy.ShowDialog();
                        }
                    }
                    UstawWidocznyPanel(E_Panel.BrakujaceKonta);
                    // Once every missing account has been mapped the form closes itself.
                    if (Ds.Tables["Konta"].Rows.Count < 1) Close();

                }
                catch (Exception ex)
                {
                    MessageBox.Show("Konto nie zostało dodane" + ex.Message, "Dodawanie nowego konta bankowego...", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }

            }
        }

        /// <summary>
        /// Links every active user to the account IDKonta. The query returns one row per
        /// user-mapping pair, or one row with nulls for a user without links, so a user can appear
        /// several times. The existence check per row stops a second insert: after the first
        /// insert, ExecuteScalar finds the link and returns a value instead of null.
        /// </summary>
        public void WstawUprawnieniaDoKont(string IDKonta)
        {
            try
            {
                SqlConnection cnn1 = new SqlConnection(WelvaNex.CurrCnnStr);
                SqlCommand cmd = new SqlCommand();
                DataSet dsK = new DataSet();
                SqlDataAdapter da;
                object o = null;
                string zapytanie;
                zapytanie = "Select u.login,u.imie,u.Nazwisko,k.uprawnienie, k.IdUzytkownika , k.idKonta,u.id,m.Symbol as Konto from tbl_Uzytkownicy u " +
                            "left join tbl_UzytkownicyMapowanieKont k on  k.IdUzytkownika=u.id left join tbl_MapowanieKont m on k.idKonta = m.id where u.akt = 1 " +
                            "order by u.login";

                da = new SqlDataAdapter(zapytanie, WelvaNex.CurrCnnStr);
                da.Fill(dsK, "UzytkownicyKontaWszyscy");
                DataRow[] Dr = dsK.Tables["UzytkownicyKontaWszyscy"].Select();

                foreach (DataRow datarow in Dr)
                {
                    SqlConnection cnn = new SqlConnection(WelvaNex.CurrCnnStr);
                    SqlCommand cmd1 = new SqlCommand();
                    try
                    {

                        cnn.Open();
                        cmd1.Connection = cnn;
                        cmd1.CommandText = "select * from tbl_UzytkownicyMapowanieKont where IdKonta = @IdKonta and idUzytkownika = @IdUzytkownika";
                        cmd1.Parameters.AddWithValue("@IdKonta", (object)IDKonta ?? DBNull.Value);
                        cmd1.Parameters.AddWithValue("@IdUzytkownika", Convert.ToString(datarow["Id"]));
                        // ExecuteScalar returns the first column of the first row, or null when no
                        // link exists yet; null triggers the insert below.
                        o = cmd1.ExecuteScalar();
                        cnn.Close();
                    }
                    catch
                    {

                        MessageBox.Show("Błąd połączenia z bazą danych!", "Wczytywanie ...", MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
                    }
                    if (o == null)
                    {
                        string scriptString = "INSERT INTO dbo.tbl_UzytkownicyMapowanieKont (Login,IdUzytkownika, IdKonta, Konto ) VALUES (@login, @IdUzytkownika, @IdKonta, @Konto) ";
                        using (SqlConnection sqlconn = new SqlConnection(WelvaNex.CurrCnnStr))
                        {
                            using (SqlCommand managerCommand = new SqlCommand(scriptString, sqlconn))
                            {
                                managerCommand.Parameters.Add("@login", SqlDbType.VarChar, 500).Value = Convert.ToString(datarow["login"]);
                                managerCommand.Parameters.Add("@IdUzytkownika", SqlDbType.VarChar, 500).Value = Convert.ToString(datarow["Id"]);
                                managerCommand.Parameters.Add("@IdKonta", SqlDbType.VarChar, 500).Value = IDKonta;
                                // The account column stores the mapping symbol typed in the form,
                                // not the account number.
                                managerCommand.Parameters.Add("@Konto", SqlDbType.VarChar, 500).Value = txt_symbol2.Text;
                                sqlconn.Open();
                                managerCommand.ExecuteNonQuery();
                                sqlconn.Close();
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show("Błąd w metodzie WstawUprawnieniaDoKonta" + ex.Message);
            }

        }





        /// <summary>
        /// Validates the form, adds a new row to "Systemy" and pushes it to the database with
        /// Da.Update, which runs sqlInsert for the Added row. Returns true only when the update
        /// completes; any exception is shown and gives false.
        /// </summary>
        private bool Zapis()
        {
            bool b;
            Cursor.Current = Cursors.WaitCursor;
            SqlConnection cnnS = new SqlConnection(WelvaNex.CurrCnnStr);
            try
            {
                if (!Validacja()) { return false; }

                DataRow d = Ds.Tables["Systemy"].NewRow();
                d["Symbol"] = txt_symbol2.Text;
                d["Bank"] = txt_bank2.Text;
                d["IDSystem"] = Convert.ToInt32(cmb_system2.SelectedValue);
                d["Konto"] = txt_konto2.Text;
                d["Kraj"] = txt_kraj2.Text;
                d["Miasto"] = txt_miasto2.Text;
                // label22.Tag is set from the selected FK document ("RK", "WB", "DP" or null);
                // null is stored as an empty string.
                if (label22?.Tag?.ToString() == null)
                {
                    d["TypDKFK"] = "";
                }
                else
                {
                    d["TypDKFK"] = label22?.Tag?.ToString() ;
                }
                d["Ulica"] = txt_ulica2.Text;
                d["SWIFT"] = txt_swift2.Text;
                d["KontoFK"] = txt_fk2.Text;
                // The system name is kept in the local row like in the loaded rows, so Validacja's
                // nazwa filter also matches mappings saved earlier in this session.
                d["Nazwa"] = cmb_system2.Text;
                // Keeps the text before the first "-" minus one character, the space before it.
                // E.g. "KB1 - Bank [WB]": IndexOf gives 4, and Substring(0, 3) gives "KB1".
                // Without a dash, or with one at index 0, the whole text is stored.
                if (cmb_DokumentyKB.Text.IndexOf("-") > 0)
                {
                    d["DokumentFK"] = cmb_DokumentyKB.Text.Substring(0, cmb_DokumentyKB.Text.IndexOf("-") - 1);
                }
                else
                {
                    d["DokumentFK"] = cmb_DokumentyKB.Text;
                }
                d["OdpowiednikTekstowy"] = txt_OdpowiednikTekstowy.Text;

                Ds.Tables["Systemy"].Rows.Add(d);

                // sqlInsert has no connection of its own; it gets this one for the duration of the
                // Update.
                cnnS.Open();
                this.sqlInsert.Connection = cnnS;

                Da.Update(Ds, "Systemy");

                b = true;
            }
            catch (Exception ex)
            {
                b = false;
                MessageBox.Show(ex.Message);
            }
            finally
            {
                cnnS.Close();
                cnnS.Dispose();
                Cursor.Current = Cursors.Default;
            }
            return b;
        }

        /// <summary>
        /// Checks the required fields in order and focuses the first empty one. It then rejects an
        /// existing mapping for the same account, system name and sid, and finally a symbol that
        /// already exists. Rows added by Zapis in this session are in "Systemy", so they count as
        /// existing too.
        /// </summary>
        private bool Validacja()
        {
            if (txt_symbol2.Text == "")
            {
                MessageBox.Show("Brak symbolu mapowania, operacja nie może być kontynuowana!");
                txt_symbol2.Select();
                return false;
            }
            else if (txt_konto2.Text == "")
            {
                MessageBox.Show("Brak numeru konta, operacja nie może być kontynuowana!");
                txt_konto2.Select();
                return false;
            }
            else if (txt_bank2.Text == "")
            {
                MessageBox.Show("Brak nazwy banku, operacja nie może być kontynuowana!");
                txt_bank2.Select();
                return false;
            }
            else if (txt_fk2.Text == "")
            {
                MessageBox.Show("Brak numeru konta FK, operacja nie może być kontynuowana!");
                txt_fk2.Select();
                return false;
            }
            else if (Convert.ToInt32(cmb_system2.SelectedValue) < 1)
            {
                MessageBox.Show("Brak wybranego systemu bankowego, operacja nie może być kontynuowana!");
                cmb_system2.Select();
                return false;
            }
            else
            {
                // A DataTable filter expression over the loaded mappings; sid is compared as a
                // number, so SelectedValue must hold an id.
                DataRow[] d = Ds.Tables["Systemy"].Select(
                    "Konto ='" + this.txt_konto2.Text +
                    "' and nazwa = '" + this.cmb_system2.Text +
                    "' and sid = " + this.cmb_system2.SelectedValue.ToString());
                if (d.Length != 0)
                {
                    MessageBox.Show("Mapowanie dla wskazanego numeru konta zostało już zdefiniowane, operacja nie może być kontynuowana!");
                    txt_konto2.Select();
                    d = null;
                    return false;
                }
                else
                {

                    d = Ds.Tables["Systemy"].Select("symbol ='" + txt_symbol2.Text + "'");
                    if (d.Length != 0)
                    {
                        MessageBox.Show("Wprowadzony symbol mapowania już istnieje, operacja nie może być kontynuowana!");
                        txt_symbol2.Select();
                        d = null;
                        return false;
                    }
                    else if (label22?.Tag?.ToString() == "RK" &&
                             txt_fk2.Text == "")
                    {
                        MessageBox.Show("Nie wypełnione pole 'Konto kasy'!", "Zapis kont bankowych...", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        txt_fk2.Select();
                        return false;
                    }
                }
            }
            return true;
        }


        /// <summary>
        /// Same as a double click on the row, plus starting values for symbol, bank and FK account.
        /// The caret is put at the end of the symbol so the user can extend it.
        /// </summary>
        private void cmd_DodajKonto_Click(object sender, EventArgs e)
        {
            if (Ds.Tables["Konta"].Rows.Count < 1) return;
            Kursorek2 k2 = new Kursorek2(Kursorek2.E_Kursorki.IDC_WAIT, this);

            object o = gridEX1.GetValue("Konto bankowe");
            string sKonto = Convert.ToString(o);

            o = gridEX1.GetValue("System");
            int iSystem = Convert.ToInt16(o);

            this.WpiszDaneKonta(sKonto, iSystem);
            this.UstawWidocznyPanel(E_Panel.BrakujaceKontaSzczegol);
            txt_symbol2.Text = "Konto";
            txt_bank2.Text = "Bank";

            txt_fk2.Text = "130";
            k2.ZerujKursor(this);
            k2 = null;

            this.txt_symbol2.Focus();
            txt_symbol2.SelectionStart = txt_symbol2.TextLength;
            txt_symbol2.SelectionLength = 0;
        }

        private void cmb_DokumentyKB_SelectedValueChanged(object sender, EventArgs e)
        {
            // [RK] turns the FK account label into a red cash account label. If neither [WB] nor
            // [DP] is found the Tag is cleared, so no document kind is stored.
            if (this.cmb_DokumentyKB.SelectedValue.ToString().IndexOf("[RK]") > -1)
            {
                label22.Text = "Konto kasy";
                label22.Tag = "RK";
                label22.ForeColor = Color.Red;
            }
            else
            {
                
                label22.Tag = null;
                // WB is tested before DP, so text containing both leaves the Tag at "DP".
                if (this.cmb_DokumentyKB.SelectedValue.ToString().IndexOf("[WB]") > -1)
                {
                    label22.Tag = "WB";
                }
                if (this.cmb_DokumentyKB.SelectedValue.ToString().IndexOf("[DP]") > -1)
                {
                    label22.Tag = "DP";
                }
                label22.Text = "Konto FK";
                label22.ForeColor = SystemColors.ControlText;
            }
        }

        /// <summary>
        /// Counts links for this account that have uprawnienie = 0. Any such link unchecks "all
        /// users", and none, including an account with no links at all, checks it.
        /// </summary>
        public void PobierzUprawnienia(string IdKonta)
        {
            int IloscKont = Convert.ToInt32(WelvaNex.DajWartosc("select count (*) from tbl_uzytkownicyMapowanieKont where idKonta = '" + (IdKonta ?? "").Replace("'", "''") + "' and uprawnienie = 0 "));

            if (IloscKont > 0)
            {
                chk_uprawnienia.Checked = false;
            }
            else
            {
                chk_uprawnienia.Checked = true;
            }


        }
        private void cmd_Uzytkownicy_Click(object sender, EventArgs e)
        {

        }

        private void chk_uprawnienia_CheckedChanged(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Removes the form's registration whether or not disposing is true, before the base class
        /// tears the form down.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            WelvaNex.UsunOkno(WelvaNex.E_Okna.BrakujaceKonta);
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the list panel, which has a fixed-height button strip above the grid, and the
        /// detail panel, which starts hidden. Minimum and maximum size are equal, so the form
        /// cannot be resized.
        /// </summary>
        private void InitializeComponent()
        {
            Janus.Windows.GridEX.GridEXLayout gridEX1_DesignTimeLayout = new Janus.Windows.GridEX.GridEXLayout();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frm_BrakujaceKonta));
            this.P_Czysty = new Panel();
            this.Splitter_Glowny = new SplitContainer();
            this.cmd_Anuluj = new Janus.Windows.EditControls.UIButton();
            this.cmd_DodajKonto = new Janus.Windows.EditControls.UIButton();
            this.gridEX1 = new Janus.Windows.GridEX.GridEX();
            this.P_SzablonyKontFKSzczegol = new Panel();
            this.chk_uprawnienia = new MyCheckBox();
            this.lbl_uprawnienia = new Label();
            this.txt_OdpowiednikTekstowy = new Janus.Windows.GridEX.EditControls.EditBox();
            this.label1 = new Label();
            this.cmb_DokumentyKB = new Janus.Windows.EditControls.UIComboBox();
            this.label40 = new Label();
            this.cmb_system2 = new Janus.Windows.EditControls.UIComboBox();
            this.cmd_zapisz2 = new Janus.Windows.EditControls.UIButton();
            this.txt_fk2 = new Janus.Windows.GridEX.EditControls.EditBox();
            this.txt_swift2 = new Janus.Windows.GridEX.EditControls.EditBox();
            this.txt_ulica2 = new Janus.Windows.GridEX.EditControls.EditBox();
            this.txt_miasto2 = new Janus.Windows.GridEX.EditControls.EditBox();
            this.txt_kraj2 = new Janus.Windows.GridEX.EditControls.EditBox();
            this.txt_bank2 = new Janus.Windows.GridEX.EditControls.EditBox();
            this.txt_konto2 = new Janus.Windows.GridEX.EditControls.EditBox();
            this.txt_symbol2 = new Janus.Windows.GridEX.EditControls.EditBox();
            this.label22 = new Label();
            this.label21 = new Label();
            this.label20 = new Label();
            this.label19 = new Label();
            this.label18 = new Label();
            this.label17 = new Label();
            this.label16 = new Label();
            this.label15 = new Label();
            this.label14 = new Label();
            this.label13 = new Label();
            this.cmd_ListaSzablonFK = new Janus.Windows.EditControls.UIButton();
            this.Lab_IdSzablonFK = new Label();
            this.P_Czysty.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.Splitter_Glowny)).BeginInit();
            this.Splitter_Glowny.Panel1.SuspendLayout();
            this.Splitter_Glowny.Panel2.SuspendLayout();
            this.Splitter_Glowny.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridEX1)).BeginInit();
            this.P_SzablonyKontFKSzczegol.SuspendLayout();
            this.SuspendLayout();
            // 
            // P_Czysty
            // 
            this.P_Czysty.BackColor = SystemColors.Window;
            this.P_Czysty.Controls.Add(this.Splitter_Glowny);
            this.P_Czysty.Dock = DockStyle.Fill;
            this.P_Czysty.Location = new Point(0, 0);
            this.P_Czysty.Name = "P_Czysty";
            this.P_Czysty.Size = new Size(650, 410);
            this.P_Czysty.TabIndex = 0;
            // 
            // Splitter_Glowny
            // 
            this.Splitter_Glowny.BackColor = SystemColors.Control;
            this.Splitter_Glowny.Dock = DockStyle.Fill;
            this.Splitter_Glowny.FixedPanel = FixedPanel.Panel1;
            this.Splitter_Glowny.IsSplitterFixed = true;
            this.Splitter_Glowny.Location = new Point(0, 0);
            this.Splitter_Glowny.Name = "Splitter_Glowny";
            this.Splitter_Glowny.Orientation = Orientation.Horizontal;
            this.Splitter_Glowny.Panel1.BackColor = SystemColors.Window;
            this.Splitter_Glowny.Panel1.Controls.Add(this.cmd_Anuluj);
            this.Splitter_Glowny.Panel1.Controls.Add(this.cmd_DodajKonto);
            this.Splitter_Glowny.Panel2.BackColor = SystemColors.Window;
            this.Splitter_Glowny.Panel2.Controls.Add(this.gridEX1);
            this.Splitter_Glowny.Size = new Size(650, 410);
            this.Splitter_Glowny.SplitterDistance = 45;
            this.Splitter_Glowny.TabIndex = 0;
            // 
            // cmd_Anuluj
            // 
            this.cmd_Anuluj.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.cmd_Anuluj.BackColor = SystemColors.Window;
            this.cmd_Anuluj.Location = new Point(550, 12);
            this.cmd_Anuluj.Name = "cmd_Anuluj";
            this.cmd_Anuluj.Size = new Size(88, 24);
            this.cmd_Anuluj.TabIndex = 18;
            this.cmd_Anuluj.Text = "Anuluj";
            this.cmd_Anuluj.ToolTipText = "Zamyka okno ";
            this.cmd_Anuluj.VisualStyle = Janus.Windows.UI.VisualStyle.Office2007;
            this.cmd_Anuluj.Click += new EventHandler(this.cmd_Anuluj_Click);
            // 
            // cmd_DodajKonto
            // 
            this.cmd_DodajKonto.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.cmd_DodajKonto.DisabledImageIndex = 9;
            this.cmd_DodajKonto.Location = new Point(399, 12);
            this.cmd_DodajKonto.Name = "cmd_DodajKonto";
            this.cmd_DodajKonto.Size = new Size(145, 24);
            this.cmd_DodajKonto.TabIndex = 17;
            this.cmd_DodajKonto.Text = "&Dodaj wskazane konto";
            this.cmd_DodajKonto.ToolTipText = "Dodaje nowe konto do zdefinowanych kont firmy";
            this.cmd_DodajKonto.VisualStyle = Janus.Windows.UI.VisualStyle.Office2007;
            this.cmd_DodajKonto.Click += new EventHandler(this.cmd_DodajKonto_Click);
            // 
            // gridEX1
            // 
            this.gridEX1.AllowColumnDrag = false;
            this.gridEX1.AllowEdit = InheritableBoolean.False;
            this.gridEX1.BorderStyle = Janus.Windows.GridEX.BorderStyle.SunkenLight3D;
            this.gridEX1.CardHeaders = false;
            this.gridEX1.ColumnAutoResize = true;
            gridEX1_DesignTimeLayout.LayoutString = resources.GetString("gridEX1_DesignTimeLayout.LayoutString");
            this.gridEX1.DesignTimeLayout = gridEX1_DesignTimeLayout;
            this.gridEX1.Dock = DockStyle.Fill;
            this.gridEX1.DynamicFiltering = true;
            this.gridEX1.EditorsControlStyle.ButtonAppearance = ButtonAppearance.Regular;
            this.gridEX1.Font = new Font("Microsoft Sans Serif", 8.25F);
            this.gridEX1.GroupByBoxVisible = false;
            this.gridEX1.GroupRowVisualStyle = GroupRowVisualStyle.UseRowStyle;
            this.gridEX1.HideSelection = HideSelection.Highlight;
            this.gridEX1.Location = new Point(0, 0);
            this.gridEX1.Name = "gridEX1";
            this.gridEX1.Size = new Size(650, 361);
            this.gridEX1.TabIndex = 11;
            this.gridEX1.VisualStyle = Janus.Windows.GridEX.VisualStyle.Office2007;
            this.gridEX1.RowDoubleClick += new RowActionEventHandler(this.gridEX1_RowDoubleClick);
            this.gridEX1.KeyPress += new KeyPressEventHandler(this.gridEX1_KeyPress);
            // 
            // P_SzablonyKontFKSzczegol
            // 
            this.P_SzablonyKontFKSzczegol.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.P_SzablonyKontFKSzczegol.BackColor = SystemColors.Window;
            this.P_SzablonyKontFKSzczegol.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.P_SzablonyKontFKSzczegol.Controls.Add(this.chk_uprawnienia);
            this.P_SzablonyKontFKSzczegol.Controls.Add(this.lbl_uprawnienia);
            this.P_SzablonyKontFKSzczegol.Controls.Add(this.txt_OdpowiednikTekstowy);
            this.P_SzablonyKontFKSzczegol.Controls.Add(this.label1);
            this.P_SzablonyKontFKSzczegol.Controls.Add(this.cmb_DokumentyKB);
            this.P_SzablonyKontFKSzczegol.Controls.Add(this.label40);
            this.P_SzablonyKontFKSzczegol.Controls.Add(this.cmb_system2);
            this.P_SzablonyKontFKSzczegol.Controls.Add(this.cmd_zapisz2);
            this.P_SzablonyKontFKSzczegol.Controls.Add(this.txt_fk2);
            this.P_SzablonyKontFKSzczegol.Controls.Add(this.txt_swift2);
            this.P_SzablonyKontFKSzczegol.Controls.Add(this.txt_ulica2);
            this.P_SzablonyKontFKSzczegol.Controls.Add(this.txt_miasto2);
            this.P_SzablonyKontFKSzczegol.Controls.Add(this.txt_kraj2);
            this.P_SzablonyKontFKSzczegol.Controls.Add(this.txt_bank2);
            this.P_SzablonyKontFKSzczegol.Controls.Add(this.txt_konto2);
            this.P_SzablonyKontFKSzczegol.Controls.Add(this.txt_symbol2);
            this.P_SzablonyKontFKSzczegol.Controls.Add(this.label22);
            this.P_SzablonyKontFKSzczegol.Controls.Add(this.label21);
            this.P_SzablonyKontFKSzczegol.Controls.Add(this.label20);
            this.P_SzablonyKontFKSzczegol.Controls.Add(this.label19);
            this.P_SzablonyKontFKSzczegol.Controls.Add(this.label18);
            this.P_SzablonyKontFKSzczegol.Controls.Add(this.label17);
            this.P_SzablonyKontFKSzczegol.Controls.Add(this.label16);
            this.P_SzablonyKontFKSzczegol.Controls.Add(this.label15);
            this.P_SzablonyKontFKSzczegol.Controls.Add(this.label14);
            this.P_SzablonyKontFKSzczegol.Controls.Add(this.label13);
            this.P_SzablonyKontFKSzczegol.Controls.Add(this.cmd_ListaSzablonFK);
            this.P_SzablonyKontFKSzczegol.Controls.Add(this.Lab_IdSzablonFK);
            this.P_SzablonyKontFKSzczegol.Location = new Point(42, 42);
            this.P_SzablonyKontFKSzczegol.Name = "P_SzablonyKontFKSzczegol";
            this.P_SzablonyKontFKSzczegol.Size = new Size(598, 345);
            this.P_SzablonyKontFKSzczegol.TabIndex = 23;
            this.P_SzablonyKontFKSzczegol.Visible = false;
            // 
            // chk_uprawnienia
            // 
            this.chk_uprawnienia.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.chk_uprawnienia.Checked = true;
            this.chk_uprawnienia.CheckState = CheckState.Checked;
            this.chk_uprawnienia.Location = new Point(228, 282);
            this.chk_uprawnienia.Name = "chk_uprawnienia";
            this.chk_uprawnienia.Padding = new Padding(6);
            this.chk_uprawnienia.Size = new Size(50, 19);
            this.chk_uprawnienia.TabIndex = 91;
            this.chk_uprawnienia.UseVisualStyleBackColor = true;
            this.chk_uprawnienia.CheckedChanged += new EventHandler(this.chk_uprawnienia_CheckedChanged);
            // 
            // lbl_uprawnienia
            // 
            this.lbl_uprawnienia.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.lbl_uprawnienia.Location = new Point(226, 263);
            this.lbl_uprawnienia.Name = "lbl_uprawnienia";
            this.lbl_uprawnienia.Size = new Size(243, 16);
            this.lbl_uprawnienia.TabIndex = 90;
            this.lbl_uprawnienia.Text = "Wszyscy użytkownicy uprawnieni do konta";
            // 
            // txt_OdpowiednikTekstowy
            // 
            this.txt_OdpowiednikTekstowy.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.txt_OdpowiednikTekstowy.Location = new Point(187, 163);
            this.txt_OdpowiednikTekstowy.Name = "txt_OdpowiednikTekstowy";
            this.txt_OdpowiednikTekstowy.Size = new Size(305, 20);
            this.txt_OdpowiednikTekstowy.TabIndex = 78;
            this.txt_OdpowiednikTekstowy.TextAlignment = TextAlignment.Near;
            this.txt_OdpowiednikTekstowy.VisualStyle = Janus.Windows.GridEX.VisualStyle.Office2007;
            // 
            // label1
            // 
            this.label1.Location = new Point(6, 166);
            this.label1.Name = "label1";
            this.label1.Size = new Size(185, 17);
            this.label1.TabIndex = 88;
            this.label1.Text = "Odpowiednik tekstowy konta";
            // 
            // cmb_DokumentyKB
            // 
            this.cmb_DokumentyKB.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.cmb_DokumentyKB.ComboStyle = Janus.Windows.EditControls.ComboStyle.DropDownList;
            this.cmb_DokumentyKB.Location = new Point(6, 278);
            this.cmb_DokumentyKB.Name = "cmb_DokumentyKB";
            this.cmb_DokumentyKB.Size = new Size(171, 20);
            this.cmb_DokumentyKB.TabIndex = 86;
            this.cmb_DokumentyKB.VisualStyle = Janus.Windows.UI.VisualStyle.Office2007;
            this.cmb_DokumentyKB.SelectedValueChanged += new EventHandler(this.cmb_DokumentyKB_SelectedValueChanged);
            // 
            // label40
            // 
            this.label40.BackColor = SystemColors.Window;
            this.label40.Location = new Point(6, 263);
            this.label40.Name = "label40";
            this.label40.Size = new Size(88, 16);
            this.label40.TabIndex = 87;
            this.label40.Text = "Dokument FK";
            // 
            // cmb_system2
            // 
            this.cmb_system2.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.cmb_system2.ComboStyle = Janus.Windows.EditControls.ComboStyle.DropDownList;
            this.cmb_system2.Location = new Point(252, 100);
            this.cmb_system2.Name = "cmb_system2";
            this.cmb_system2.Size = new Size(240, 20);
            this.cmb_system2.TabIndex = 75;
            this.cmb_system2.VisualStyle = Janus.Windows.UI.VisualStyle.Office2007;
            // 
            // cmd_zapisz2
            // 
            this.cmd_zapisz2.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.cmd_zapisz2.Image = (Image)resources.GetObject("cmd_zapisz2.Image");
            this.cmd_zapisz2.Location = new Point(498, 100);
            this.cmd_zapisz2.Name = "cmd_zapisz2";
            this.cmd_zapisz2.Size = new Size(80, 24);
            this.cmd_zapisz2.TabIndex = 84;
            this.cmd_zapisz2.Text = "Zapisz";
            this.cmd_zapisz2.VisualStyle = Janus.Windows.UI.VisualStyle.Office2007;
            this.cmd_zapisz2.Click += new EventHandler(this.cmd_zapisz2_Click);
            // 
            // txt_fk2
            // 
            this.txt_fk2.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.txt_fk2.Location = new Point(430, 238);
            this.txt_fk2.Name = "txt_fk2";
            this.txt_fk2.Size = new Size(148, 20);
            this.txt_fk2.TabIndex = 83;
            this.txt_fk2.TextAlignment = TextAlignment.Near;
            this.txt_fk2.VisualStyle = Janus.Windows.GridEX.VisualStyle.Office2007;
            // 
            // txt_swift2
            // 
            this.txt_swift2.Location = new Point(302, 238);
            this.txt_swift2.Name = "txt_swift2";
            this.txt_swift2.Size = new Size(120, 20);
            this.txt_swift2.TabIndex = 82;
            this.txt_swift2.TextAlignment = TextAlignment.Near;
            this.txt_swift2.VisualStyle = Janus.Windows.GridEX.VisualStyle.Office2007;
            // 
            // txt_ulica2
            // 
            this.txt_ulica2.Location = new Point(6, 238);
            this.txt_ulica2.Name = "txt_ulica2";
            this.txt_ulica2.Size = new Size(284, 20);
            this.txt_ulica2.TabIndex = 81;
            this.txt_ulica2.TextAlignment = TextAlignment.Near;
            this.txt_ulica2.VisualStyle = Janus.Windows.GridEX.VisualStyle.Office2007;
            // 
            // txt_miasto2
            // 
            this.txt_miasto2.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.txt_miasto2.Location = new Point(158, 201);
            this.txt_miasto2.Name = "txt_miasto2";
            this.txt_miasto2.Size = new Size(420, 20);
            this.txt_miasto2.TabIndex = 80;
            this.txt_miasto2.TextAlignment = TextAlignment.Near;
            this.txt_miasto2.VisualStyle = Janus.Windows.GridEX.VisualStyle.Office2007;
            // 
            // txt_kraj2
            // 
            this.txt_kraj2.Location = new Point(6, 201);
            this.txt_kraj2.Name = "txt_kraj2";
            this.txt_kraj2.Size = new Size(136, 20);
            this.txt_kraj2.TabIndex = 79;
            this.txt_kraj2.TextAlignment = TextAlignment.Near;
            this.txt_kraj2.VisualStyle = Janus.Windows.GridEX.VisualStyle.Office2007;
            // 
            // txt_bank2
            // 
            this.txt_bank2.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.txt_bank2.Location = new Point(252, 137);
            this.txt_bank2.Name = "txt_bank2";
            this.txt_bank2.Size = new Size(240, 20);
            this.txt_bank2.TabIndex = 77;
            this.txt_bank2.TextAlignment = TextAlignment.Near;
            this.txt_bank2.VisualStyle = Janus.Windows.GridEX.VisualStyle.Office2007;
            // 
            // txt_konto2
            // 
            this.txt_konto2.Location = new Point(6, 137);
            this.txt_konto2.Name = "txt_konto2";
            this.txt_konto2.Size = new Size(240, 20);
            this.txt_konto2.TabIndex = 76;
            this.txt_konto2.TextAlignment = TextAlignment.Near;
            this.txt_konto2.VisualStyle = Janus.Windows.GridEX.VisualStyle.Office2007;
            // 
            // txt_symbol2
            // 
            this.txt_symbol2.Location = new Point(6, 100);
            this.txt_symbol2.Name = "txt_symbol2";
            this.txt_symbol2.Size = new Size(240, 20);
            this.txt_symbol2.TabIndex = 74;
            this.txt_symbol2.TextAlignment = TextAlignment.Near;
            this.txt_symbol2.VisualStyle = Janus.Windows.GridEX.VisualStyle.Office2007;
            // 
            // label22
            // 
            this.label22.Location = new Point(430, 224);
            this.label22.Name = "label22";
            this.label22.Size = new Size(96, 16);
            this.label22.TabIndex = 73;
            this.label22.Text = "Konto FK";
            // 
            // label21
            // 
            this.label21.Location = new Point(302, 224);
            this.label21.Name = "label21";
            this.label21.Size = new Size(92, 16);
            this.label21.TabIndex = 72;
            this.label21.Text = "SWIFT";
            // 
            // label20
            // 
            this.label20.Location = new Point(6, 224);
            this.label20.Name = "label20";
            this.label20.Size = new Size(92, 16);
            this.label20.TabIndex = 71;
            this.label20.Text = "Ulica";
            // 
            // label19
            // 
            this.label19.Location = new Point(158, 185);
            this.label19.Name = "label19";
            this.label19.Size = new Size(120, 16);
            this.label19.TabIndex = 70;
            this.label19.Text = "Miasto";
            // 
            // label18
            // 
            this.label18.Location = new Point(6, 185);
            this.label18.Name = "label18";
            this.label18.Size = new Size(84, 16);
            this.label18.TabIndex = 69;
            this.label18.Text = "Kraj";
            // 
            // label17
            // 
            this.label17.Location = new Point(262, 123);
            this.label17.Name = "label17";
            this.label17.Size = new Size(148, 16);
            this.label17.TabIndex = 68;
            this.label17.Text = "Bank";
            // 
            // label16
            // 
            this.label16.Location = new Point(8, 123);
            this.label16.Name = "label16";
            this.label16.Size = new Size(124, 16);
            this.label16.TabIndex = 67;
            this.label16.Text = "Konto";
            // 
            // label15
            // 
            this.label15.Location = new Point(262, 85);
            this.label15.Name = "label15";
            this.label15.Size = new Size(96, 16);
            this.label15.TabIndex = 66;
            this.label15.Text = " System bankowy";
            // 
            // label14
            // 
            this.label14.Location = new Point(6, 85);
            this.label14.Name = "label14";
            this.label14.Size = new Size(80, 16);
            this.label14.TabIndex = 65;
            this.label14.Text = "Symbol";
            // 
            // label13
            // 
            this.label13.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.label13.ForeColor = Color.MediumBlue;
            this.label13.Location = new Point(6, 45);
            this.label13.Name = "label13";
            this.label13.Size = new Size(584, 32);
            this.label13.TabIndex = 64;
            this.label13.Text = "Aby możliwe było wczytanie wszystkich pozycji wyciągu konieczne jest przypisanie znalezionego w wyciągu konta bankowego do systemu bankowego i uzupełnienie dodatkowych informacji";
            // 
            // cmd_ListaSzablonFK
            // 
            this.cmd_ListaSzablonFK.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.cmd_ListaSzablonFK.BackColor = SystemColors.Window;
            this.cmd_ListaSzablonFK.DisabledImageIndex = 5;
            this.cmd_ListaSzablonFK.Location = new Point(498, 130);
            this.cmd_ListaSzablonFK.Name = "cmd_ListaSzablonFK";
            this.cmd_ListaSzablonFK.Size = new Size(80, 24);
            this.cmd_ListaSzablonFK.TabIndex = 11;
            this.cmd_ListaSzablonFK.Text = "Lista";
            this.cmd_ListaSzablonFK.ToolTipText = "Powrót do listy";
            this.cmd_ListaSzablonFK.VisualStyle = Janus.Windows.UI.VisualStyle.Office2007;
            this.cmd_ListaSzablonFK.Click += new EventHandler(this.cmd_ListaSzablonFK_Click);
            // 
            // Lab_IdSzablonFK
            // 
            this.Lab_IdSzablonFK.Location = new Point(352, 8);
            this.Lab_IdSzablonFK.Name = "Lab_IdSzablonFK";
            this.Lab_IdSzablonFK.Size = new Size(32, 24);
            this.Lab_IdSzablonFK.TabIndex = 11;
            this.Lab_IdSzablonFK.Visible = false;
            // 
            // frm_BrakujaceKonta
            // 
            this.AutoScaleBaseSize = new Size(5, 13);
            this.ClientSize = new Size(650, 410);
            this.Controls.Add(this.P_SzablonyKontFKSzczegol);
            this.Controls.Add(this.P_Czysty);
            this.Icon = (Icon)resources.GetObject("$this.Icon");
            this.MaximizeBox = false;
            this.MaximumSize = new Size(666, 449);
            this.MinimizeBox = false;
            this.MinimumSize = new Size(666, 449);
            this.Name = "frm_BrakujaceKonta";
            this.Text = "Definiowanie brakujących kont...";
            this.FormClosing += new FormClosingEventHandler(this.frm_BrakujaceKonta_FormClosing);
            this.Load += new EventHandler(this.frm_BrakujaceKonta_Load);
            this.P_Czysty.ResumeLayout(false);
            this.Splitter_Glowny.Panel1.ResumeLayout(false);
            this.Splitter_Glowny.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.Splitter_Glowny)).EndInit();
            this.Splitter_Glowny.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gridEX1)).EndInit();
            this.P_SzablonyKontFKSzczegol.ResumeLayout(false);
            this.P_SzablonyKontFKSzczegol.PerformLayout();
            this.ResumeLayout(false);
        }

    }
}
