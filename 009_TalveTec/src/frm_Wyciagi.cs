/*
 * Imports bank statement files into the staging table tbl_Wyciagi and then posts the staged rows
 * through an Integracja object. The constructors fill the grid with active bank systems and create
 * the "Logi" table. They read the option boxes from the ini file, keep the xCon connection open
 * for a record lock, and open the integration object on a background task that sets ITG_Polaczona
 * when it finishes. A click on the load button runs Blokada_i_Zapis_Do_INI, which takes lock 99/1
 * and saves the options, and then ZaczytajDaneZPliku. For each ticked system, ZaczytajDaneZPliku
 * has BankOperator read the file, rewrites row descriptions, and applies exceptions and the user
 * procedure. It then optionally unifies dates, splits the statement, checks account mappings and
 * posts through WczytajDaneDoFK. DodajLog is the shared progress sink; it is also handed to
 * BankOperator and the integration object as a DodajDoLogu delegate, so their messages land in the
 * same grid.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Imaging;
using System.Windows.Forms;

using System.Threading.Tasks;

using TalveTec;
using Janus.Windows.GridEX;

namespace TalveTec
{
    /// <summary>
    /// Holds per-run state in instance fields (Ds, xCon, the lock flag). The integration-ready flag
    /// ITG_Polaczona is static, so every instance of this form shares it.
    /// </summary>
    public class frm_Wyciagi : Form
    {
        /// <summary>
        /// Has the same shape as DodajLog, so this.DodajLog can be wrapped and passed to
        /// BankOperator.PobierzWyciagi and to the integration calls, which then append rows to this
        /// form's log grid.
        /// </summary>
        public delegate void DodajDoLogu(string info, int status);

        #region prywatne obiekty
        private System.Windows.Forms.Label label15;
        private Janus.Windows.EditControls.UIButton cmd_zaczytaj;
        private Janus.Windows.EditControls.UIButton cmd_anuluj;
        /// <summary>
        /// Set only by the second constructor. When true, ZaczytajDaneZPliku stops after the
        /// account mapping check and leaves the staged rows in tbl_Wyciagi without posting them.
        /// </summary>
        private bool CzyImportCzesciowy = false;
        /// <summary>
        /// Set to true by the continuation of the background ITG_OPEN task and reset to false in
        /// FormClosing. WczytajDaneDoFK polls it before it uses itg.
        /// </summary>
        public static bool ITG_Polaczona;
        private Janus.Windows.EditControls.UIGroupBox P_Opcje;
        private Janus.Windows.GridEX.GridEX gridEXSystemy;
        private Janus.Windows.EditControls.UICheckBox chk_UsunPlikPoWczytaniu;
        private System.Windows.Forms.OpenFileDialog OpenFileDialog;
        private Janus.Windows.EditControls.UICheckBox chk_Uzyj_stalych_fraz;
        /// <summary>
        /// Holds three tables: "Systemy" (filled by ZaladujListy), "Logi" (built in the
        /// constructors) and "Wyjatki" (filled by UsunWyjatki).
        /// </summary>
        private System.Data.DataSet Ds = new System.Data.DataSet();
        private Janus.Windows.EditControls.UIButton cmd_Ustawienia;
        private Janus.Windows.GridEX.GridEX gridEXLog;
        private System.Windows.Forms.ImageList Obrazki;
        private Janus.Windows.EditControls.UICheckBox chk_uzyj_grupowania_kwot;
        private Janus.Windows.EditControls.UICheckBox Chk_Rozliczaj_transkacje;
        private System.Windows.Forms.ContextMenuStrip mnu_Slownik;
        private System.Windows.Forms.ToolStripMenuItem mnu_Frazy;
        private System.Windows.Forms.ToolStripMenuItem mnu_Grupowanie;
        private System.Windows.Forms.ToolStripMenuItem mnu_Uzgodnienia;
        private System.Windows.Forms.ToolStripMenuItem mnu_Wyjatki;
        private System.Windows.Forms.ToolStripMenuItem mnu_Tagi;
        private Janus.Windows.EditControls.UICheckBox chk_Rozliczaj_automatycznie;
        private Janus.Windows.UI.StatusBar.UIStatusBar StatusBar;
        private Janus.Windows.EditControls.UICheckBox chk_WczytajJednymDokumentem;
        private Janus.Windows.EditControls.UICheckBox cb_rozliczaj_WB_i_FV_oddzielnym_DK;
        /// <summary>
        /// Stays open for the life of the form and is used only as the connection passed to
        /// LockRecord and UnLockRecord for record 99/1. FormClosing closes it.
        /// </summary>
        private System.Data.SqlClient.SqlConnection xCon = null;
        /// <summary>
        /// Caller-supplied callback that FormClosing invokes by reflection with an empty argument
        /// array, so it must point at a parameterless method.
        /// </summary>
        private System.Delegate dDelRefresh=null;
        /// <summary>
        /// True only after LockRecord succeeded in the latest Blokada_i_Zapis_Do_INI call. The
        /// click handler reads it to decide whether to import at all.
        /// </summary>
        private bool bBlokadaUzyskana = false;
        /// <summary>
        /// Assigned on a thread-pool thread inside Task.Run. It can still be null while the task
        /// runs, which is why FormClosing checks it before calling ITG_CLOSE.
        /// </summary>
        public Integracja itg=null;
        #endregion

        private System.ComponentModel.IContainer components = null;

        public frm_Wyciagi()
        {
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            InitializeComponent();


            // Opening the integration object may take a while, so it runs off the UI thread and
            // the constructor does not wait. The continuation only sets the flag, and
            // WczytajDaneDoFK waits on that flag rather than on the task.
            Task.Run(() => { this.itg = new Integracja(); this.itg.ITG_OPEN(); }).GetAwaiter()
                .OnCompleted(() => {
                    ITG_Polaczona = true; 
                });
            // ZaladujListy calls Ds.Clear, so it runs before the "Logi" table is created.
            // Otherwise a later reload would also wipe log rows.
            ZaladujListy();

            DataTable objTable;

            objTable = new DataTable("Logi");

            // Status holds an image index into the Obrazki list, which gridLogi_FormattingRow
            // applies when a row is drawn.
            objTable.Columns.Add("Status", System.Type.GetType("System.Int32")); //ikonka
            objTable.Columns.Add("Opis", System.Type.GetType("System.String"));
            objTable.Columns.Add("Czas", System.Type.GetType("System.String"));

            Ds.Tables.Add(objTable);

            gridEXLog.DataSource = Ds;
            gridEXLog.DataMember = "Logi";

            // Only the stored value "1" checks these boxes. StaleFrazy is the exception: it is
            // checked for any value other than "0".
            chk_UsunPlikPoWczytaniu.Checked = IniOperator.CzytajIni(WelvaNex.GlbalIni, "Wyciagi", "UsunPoWczytaniu") == "1";
            chk_Uzyj_stalych_fraz.Checked = IniOperator.CzytajIni(WelvaNex.GlbalIni, "Wyciagi", "StaleFrazy") != "0";
            chk_uzyj_grupowania_kwot.Checked = IniOperator.CzytajIni(WelvaNex.GlbalIni, "Wyciagi", "GrupowanieKwot") == "1";
            Chk_Rozliczaj_transkacje.Checked = IniOperator.CzytajIni(WelvaNex.GlbalIni, "Wyciagi", "RozliczanieTransakcji") == "1";
            // Automatic settlement is offered only when WelvaNex.WersjaForte is set. Otherwise the
            // box is hidden and forced off, so the value written back to the ini is "0".
            if (WelvaNex.WersjaForte)
                chk_Rozliczaj_automatycznie.Checked = IniOperator.CzytajIni(WelvaNex.GlbalIni, "Wyciagi", "RozliczanieAutomatyczne") == "1";
            else
            {
                chk_Rozliczaj_automatycznie.Visible = false;
                chk_Rozliczaj_automatycznie.Checked = false;
            }

            this.cb_rozliczaj_WB_i_FV_oddzielnym_DK.Checked= IniOperator.CzytajIni(WelvaNex.GlbalIni, "Wyciagi", "rozliczaj_WB_i_FV_oddzielnym_DK") == "1";  
          

            this.chk_WczytajJednymDokumentem.Checked = IniOperator.CzytajIni(WelvaNex.GlbalIni, "Wyciagi", "WczytajJednymDokumentem") == "1";
                        
            // Registers this form under E_Okna.Wyciagi. Dispose removes the entry again through
            // WelvaNex.UsunOkno.
            WelvaNex.ZapiszUchwytOkna(WelvaNex.E_Okna.Wyciagi, this);

            // Open errors are swallowed here, so the form still appears. The lock attempt in
            // Blokada_i_Zapis_Do_INI is then made with whatever state xCon is in.
            xCon = new System.Data.SqlClient.SqlConnection(WelvaNex.CurrCnnStr);
            try
            {
                xCon.Open();
            }
            catch
            {
            }

            
        }

        /// <summary>
        /// Same setup as the parameterless constructor, plus the partial-import flag and the
        /// refresh callback. It does not read rozliczaj_WB_i_FV_oddzielnym_DK or
        /// WczytajJednymDokumentem from the ini, so those two boxes keep their designer defaults.
        /// </summary>
        public frm_Wyciagi(bool bStart, Delegate _dDel) // ta wersja używana gdy wyciągi są importowane w ramach operacji kompozytowej tylko do wyboru uzgodnień
        {
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            InitializeComponent();


            Task.Run(() => { this.itg = new Integracja(); this.itg.ITG_OPEN(); }).GetAwaiter()
                .OnCompleted(() => {
                    ITG_Polaczona = true;
                });

            ZaladujListy();

            CzyImportCzesciowy = bStart;
            this.dDelRefresh = _dDel;
               

            DataTable objTable;

            objTable = new DataTable("Logi");

            objTable.Columns.Add("Status", System.Type.GetType("System.Int32")); //ikonka
            objTable.Columns.Add("Opis", System.Type.GetType("System.String"));
            objTable.Columns.Add("Czas", System.Type.GetType("System.String"));

            Ds.Tables.Add(objTable);

            gridEXLog.DataSource = Ds;
            gridEXLog.DataMember = "Logi";

            chk_UsunPlikPoWczytaniu.Checked = IniOperator.CzytajIni(WelvaNex.GlbalIni, "Wyciagi", "UsunPoWczytaniu") == "1";
            chk_Uzyj_stalych_fraz.Checked = IniOperator.CzytajIni(WelvaNex.GlbalIni, "Wyciagi", "StaleFrazy") != "0";
            chk_uzyj_grupowania_kwot.Checked = IniOperator.CzytajIni(WelvaNex.GlbalIni, "Wyciagi", "GrupowanieKwot") == "1";
            Chk_Rozliczaj_transkacje.Checked = IniOperator.CzytajIni(WelvaNex.GlbalIni, "Wyciagi", "RozliczanieTransakcji") == "1";
            if (WelvaNex.WersjaForte)
                chk_Rozliczaj_automatycznie.Checked = IniOperator.CzytajIni(WelvaNex.GlbalIni, "Wyciagi", "RozliczanieAutomatyczne") == "1";
            else
            {
                chk_Rozliczaj_automatycznie.Visible = false;
                chk_Rozliczaj_automatycznie.Checked = false;
            }

            WelvaNex.ZapiszUchwytOkna(WelvaNex.E_Okna.Wyciagi, this);

            xCon = new System.Data.SqlClient.SqlConnection(WelvaNex.CurrCnnStr);
            try
            {
                xCon.Open();
            }
            catch
            {
            }
        }

        /// <summary>
        /// Loads active systems from tbl_WybraneSystemy, sorted by name. TN is bit 8 of status as a
        /// bit: status 13 gives 13 &amp; 8 = 8, so true; status 5 gives 0, so false.
        /// ZaczytajDaneZPliku writes that bit back from the grid's tick column, so the last
        /// selection is restored on the next load.
        /// </summary>
        private void ZaladujListy()
        {
            Cursor.Current = Cursors.WaitCursor;
            try
            {
                // DataSet.Clear empties the rows of every table in Ds, not only "Systemy", and
                // Fill then repopulates "Systemy".
                Ds.Clear();
                System.Data.SqlClient.SqlDataAdapter da = new System.Data.SqlClient.SqlDataAdapter("select Status, cast((isnull(status,0) & 8) as bit) as TN, Id , nazwa as System, SciezkaPodstawowaWyciagow as Plik , skrot, PredefiniowanyPlikWyciagow, FWyciagi from tbl_WybraneSystemy where akt = 1 order by Nazwa", WelvaNex.CurrCnnStr);
                da.Fill(Ds, "Systemy");
                gridEXSystemy.DataSource = Ds;
                gridEXSystemy.DataMember = "Systemy";
                gridEXSystemy.Refresh();
                da.Dispose();
            }
            catch { }
            finally
            {
                Cursor.Current = Cursors.Default;
            }
        }

        private void cmd_anuluj_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        public void UstawMaxProgresBar(int iMax)
        {
            // Panel 0 is the single status bar panel, of type ProgressBar, created in
            // InitializeComponent.
            StatusBar.Panels[0].ProgressBarMaxValue = iMax;
        }

        public void UstawProgresBar(int iValue)
        {
            StatusBar.Panels[0].ProgressBarValue = iValue;
        }

        /// <summary>
        /// Undoes what Blokada_i_Zapis_Do_INI did to the layout: the systems grid goes back from
        /// height 100 to 125 and the status bar is hidden.
        /// </summary>
        private void UsunProgresBar()
        {
            gridEXSystemy.Height = 125;
            StatusBar.Panels[0].ProgressBarValue = 0;
            StatusBar.Visible = false;
        }

        /// <summary>
        /// The start message is logged first, but when the lock is obtained Blokada_i_Zapis_Do_INI
        /// clears the "Logi" rows, and that message goes with them.
        /// </summary>
        private void Cmd_WczytajWyciag_Click(object sender, EventArgs e)
        {
            DodajLog("Rozpoczęcie wczytywania wyciągów", (int)WelvaNex.enum_obrazki_WB_LOG.Info);
            this.Blokada_i_Zapis_Do_INI();
            // Without the lock, nothing is imported. The user has already been told by the message
            // box in Blokada_i_Zapis_Do_INI.
            if (!bBlokadaUzyskana) return;


            int j = ZaczytajDaneZPliku();

            // Restores the arrow cursor and re-enables the load button after every run that got
            // the lock, even a run that disabled the button on success.
            Kursorek2 k = new Kursorek2(Kursorek2.E_Kursorki.IDC_ARROW, this);
            k.ZerujKursor(this);
            cmd_zaczytaj.Enabled = true;
        }

        /// <summary>
        /// Releases any lock on record 99/1 that xCon already holds, then tries to take it again.
        /// Failure means another workstation is importing, and bBlokadaUzyskana stays false.
        /// </summary>
        public void Blokada_i_Zapis_Do_INI()
        {
            WelvaNex.UnLockRecord(ref this.xCon, 99, 1);
            bBlokadaUzyskana = false;

            if (!WelvaNex.LockRecord(ref xCon, 99, 1))
            {
                MessageBox.Show("W tej chwili wykonywany jest import wyciągów na innym stanowisku - współbieżna praca nie jest możliwa!", "Import wyciągów....", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            bBlokadaUzyskana = true;
            // Shrinks the systems grid from 125 to 100 to make room for the status bar that is
            // shown next. UsunProgresBar reverses this.
            gridEXSystemy.Height = 100;
            StatusBar.Panels[0].ProgressBarValue = 1;
            StatusBar.Visible = true;
            StatusBar.Panels[0].Text = "Pobieranie danych...";
            // Saves every option box as "1" or "0", which the constructors read back on the next
            // open.
            IniOperator.PiszIni(WelvaNex.GlbalIni, "Wyciagi", "UsunPoWczytaniu", chk_UsunPlikPoWczytaniu.Checked ? "1" : "0");
            IniOperator.PiszIni(WelvaNex.GlbalIni, "Wyciagi", "StaleFrazy", chk_Uzyj_stalych_fraz.Checked ? "1" : "0");
            IniOperator.PiszIni(WelvaNex.GlbalIni, "Wyciagi", "GrupowanieKwot", chk_uzyj_grupowania_kwot.Checked ? "1" : "0");
            IniOperator.PiszIni(WelvaNex.GlbalIni, "Wyciagi", "RozliczanieTransakcji", Chk_Rozliczaj_transkacje.Checked ? "1" : "0");
            IniOperator.PiszIni(WelvaNex.GlbalIni, "Wyciagi", "RozliczanieAutomatyczne", chk_Rozliczaj_automatycznie.Checked ? "1" : "0");
            IniOperator.PiszIni(WelvaNex.GlbalIni, "Wyciagi", "WczytajJednymDokumentem", chk_WczytajJednymDokumentem.Checked ? "1" : "0");
            IniOperator.PiszIni(WelvaNex.GlbalIni, "Wyciagi", "rozliczaj_WB_i_FV_oddzielnym_DK", cb_rozliczaj_WB_i_FV_oddzielnym_DK.Checked?"1":"0");
            // Clears the log rows so each run starts with an empty log.
            Ds.Tables["Logi"].Rows.Clear();
            this.gridEXLog.Refresh();
        }

        /// <summary>
        /// Applies the text replacement pairs from tbl_Wyjatki to the Szczegoly column of staged
        /// rows (status = 0). Pairs run in descending length of WyrazZ, so a longer phrase is
        /// replaced before a shorter one contained in it: with "ABC SP" and "ABC", the text "ABC
        /// SP" is handled by the first pair and not left as a changed "ABC" followed by " SP".
        /// Every error is swallowed.
        /// </summary>
        public void UsunWyjatki()
        {
            Cursor.Current = Cursors.WaitCursor;
            try
            {
                // Fill appends rows to an existing table that has no primary key, so the old pairs
                // are cleared first. Otherwise a second import in the same form would apply each
                // pair twice.
                if (Ds.Tables["Wyjatki"] != null)
                {
                    Ds.Tables["Wyjatki"].Rows.Clear();
                }

                // DISTINCT drops exact duplicate pairs. The extra len(WyrazZ) column exists only
                // for the ORDER BY.
                System.Data.SqlClient.SqlDataAdapter da = new System.Data.SqlClient.SqlDataAdapter("select distinct *, len(WyrazZ) from tbl_Wyjatki order by len(WyrazZ) desc", WelvaNex.CurrCnnStr);
                da.Fill(Ds, "Wyjatki");
                da.Dispose();

                System.Data.SqlClient.SqlConnection conn = new System.Data.SqlClient.SqlConnection(WelvaNex.CurrCnnStr);
                System.Data.SqlClient.SqlCommand Cmd = null;
                try
                {
                    conn.Open();
                    Cmd = new System.Data.SqlClient.SqlCommand("", conn);


                    System.Data.DataRow[] rows = Ds.Tables["Wyjatki"].Select();
                    foreach (System.Data.DataRow r in rows)
                    {
                        string wyrazZ = (string)r["WyrazZ"];
                        string wyrazNa = (string)r["WyrazNa"];
                        // Passes WyrazZ and WyrazNa as parameters, so their text is never spliced
                        // into the SQL. Each pair is one UPDATE over all staged rows, applied in
                        // the sorted order.
                        Cmd.CommandText = "update tbl_Wyciagi set Szczegoly = replace(Szczegoly, @WyrazZ, @WyrazNa) where status = 0";
                        Cmd.Parameters.Clear();
                        Cmd.Parameters.AddWithValue("@WyrazZ", wyrazZ);
                        Cmd.Parameters.AddWithValue("@WyrazNa", wyrazNa);
                        Cmd.ExecuteNonQuery();
                    }
                }
                catch
                {
                }
                finally
                {
                    Cmd.Dispose();
                    conn.Close();
                    conn.Dispose();
                }
            }
            catch { }
            finally
            {
                Cursor.Current = System.Windows.Forms.Cursors.Default;
            }
        }

        /// <summary>
        /// Runs sp_PrivateUserModyfications and returns its scalar result as a string. A leading
        /// "^" marks a failure, and both callers in ZaczytajDaneZPliku stop the import on it. A
        /// null result and an exception are both turned into such "^" messages here, so callers
        /// need only this one check.
        /// </summary>
        public string WywolanieProceduryUzytkownika()
        {
            System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;
            object wynik = null;
            System.Data.SqlClient.SqlConnection conn = new System.Data.SqlClient.SqlConnection(WelvaNex.CurrCnnStr);
            System.Data.SqlClient.SqlCommand Cmd = null;
            try
            {
                conn.Open();
                Cmd = new System.Data.SqlClient.SqlCommand("exec sp_PrivateUserModyfications ", conn);
                // The timeout is 2000 seconds, because the procedure may process the whole staged
                // batch.
                Cmd.CommandTimeout = 2000;
                wynik = Cmd.ExecuteScalar();
                this.DodajLog("Wywołanie procedury użytkownika", (int)WelvaNex.enum_obrazki_WB_LOG.DataBase);
                if (wynik == null)
                {
                    wynik = "^Wystąpił błąd - procedura użytkownika nie zwróciła żadnej wartości";
                }
                else
                {
                    log.Log("sp1", "", "", "WywolanieProceduryUzytkownika", 316);
                    log.Log(wynik.ToString(), "", "", "WywolanieProceduryUzytkownika", 317);
                    // Splits on the two-character sequence backslash plus "n", not on a real
                    // newline, so procedure output such as A\nB becomes two log rows, "A" and "B".
                    // Empty parts are dropped.
                    string[] lista = wynik.ToString().Split(new string[] { "\\n" }, StringSplitOptions.RemoveEmptyEntries);
                    log.Log("sp2", "", "", "WywolanieProceduryUzytkownika", 319);
                    if( lista.Length > 0)
                    {
                        foreach (string l in lista)
                        {
                            DodajLog(l, (int)WelvaNex.enum_obrazki_WB_LOG.DataBase);
                        }
                    }
                    else
                    {
                        // Runs only when every part was empty, for example when the result is just
                        // the separator. In that case the raw result is logged as one row.
                        DodajLog(wynik != null?wynik.ToString():"", (int)WelvaNex.enum_obrazki_WB_LOG.DataBase);
                    }
                        
                    log.Log("sp3", "", "", "WywolanieProceduryUzytkownika", 331);
                }
            }
            catch (Exception ex)
            {
                wynik = "^Podczas wywoływania procedury użytkownika wystąpiły błędy" + ex.Message;
            }
            finally
            {
                Cmd.Dispose();
                conn.Close();
                conn.Dispose();

                System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.Default;
            }
            return wynik.ToString();
        }

        /// <summary>
        /// Passes the company setting PodzialWyciagu (read by the caller from tbl_firmaKonfig) to
        /// sp_KonwertujPozycjeWyciagowII. It always returns an empty string, and errors are
        /// swallowed, so callers cannot detect a failed split.
        /// </summary>
        public string PodzialWyciagu2000(int Pozycje)
        {
            System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;
            System.Data.SqlClient.SqlConnection conn = new System.Data.SqlClient.SqlConnection(WelvaNex.CurrCnnStr);
            System.Data.SqlClient.SqlCommand Cmd = null;
            try
            {
                conn.Open();

                Cmd = new System.Data.SqlClient.SqlCommand("exec sp_KonwertujPozycjeWyciagowII @Pozycje", conn);
                Cmd.Connection = conn;
                Cmd.Parameters.Add("@Pozycje", System.Data.SqlDbType.Int).Value = Pozycje;
                Cmd.ExecuteNonQuery();
            }
            catch
            {
            }
            finally
            {
                Cmd.Dispose();
                conn.Close();
                conn.Dispose();

                System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.Default;
            }
            return "";
        }

        /// <summary>
        /// Gives every staged row the same DataWyciagu and NrWyciagu so the batch loads as one
        /// document. The two maxima are computed separately: rows (date 5, nr 12) and (date 3, nr
        /// 13) both end up with date 5 and number 13. It always returns an empty string.
        /// </summary>
        public string WspolnaDataWyciagow()
        {
            System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;
            System.Data.SqlClient.SqlConnection conn = new System.Data.SqlClient.SqlConnection(WelvaNex.CurrCnnStr);
            System.Data.SqlClient.SqlCommand Cmd = null;
            try
            {
                conn.Open();
                Cmd = new System.Data.SqlClient.SqlCommand("update dbo.tbl_Wyciagi set DataWyciagu = (select max(datawyciagu) from dbo.tbl_Wyciagi where status = 0), NrWyciagu = (select max(NrWyciagu) from dbo.tbl_Wyciagi where status = 0) where status = 0 ", conn);

                log.Log(Cmd.CommandText, "", "", "WspolnaDataWyciagow", 393);
                
                Cmd.ExecuteNonQuery();

                log.Log("executed", "", "", "WspolnaDataWyciagow", 395);
            }
            catch
            {
            }
            finally
            {
                Cmd.Dispose();
                conn.Close();
                conn.Dispose();

                System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.Default;
            }
            return "";
        }

        /// <summary>
        /// Deletes staged rows whose status bit 1 is clear. For example, status 0 or 2 is deleted
        /// while 1 or 3 is kept. ZaczytajDaneZPliku calls it after posting, and runs the same
        /// DELETE before loading.
        /// </summary>
        public void UsunBlednePozycjeWyciagow()
        {
            Kursorek2 k = new Kursorek2(Kursorek2.E_Kursorki.IDC_WAIT, this);
            System.Data.SqlClient.SqlConnection connection = new System.Data.SqlClient.SqlConnection(WelvaNex.CurrCnnStr);
            System.Data.SqlClient.SqlCommand pCom = new System.Data.SqlClient.SqlCommand("delete from tbl_Wyciagi where (status & 1) = 0");
            try
            {
                connection.Open();

                if (connection.State == System.Data.ConnectionState.Open)
                {
                    pCom.Connection = connection;
                    pCom.ExecuteNonQuery();
                    connection.Close();
                }
            }
            catch
            {

            }
            finally
            {
                connection.Dispose();
                pCom.Dispose();
                connection = null;
                pCom = null;
                k.ZerujKursor(this);
                k = null;
            }
        }

        /// <summary>
        /// Ensures every company account in the staged rows has a mapping before posting. The first
        /// query counts distinct kontoFirmy values with IdMapowaniaKonta = 0. If any exist, the
        /// missing-accounts window opens and sp_AKTUALIZACJA_MAPOWANIA_KONT recomputes the
        /// mappings. Returns false only if an exception occurs; that ends the import in the caller.
        /// </summary>
        public bool SprawdzPoprawnoscPozycji(bool CzyKwoty)
        {
            bool result = false;
            System.Data.SqlClient.SqlConnection polStringConn = new System.Data.SqlClient.SqlConnection(WelvaNex.CurrCnnStr);
            string polPerfStr = "select  Count(*) as ile from  (select distinct kontoFirmy from tbl_Wyciagi where status = 0 and IdMapowaniaKonta = 0 ) t";
            System.Data.SqlClient.SqlCommand pkom = null;

            log.Log("SprawdzPoprawnoscPozycji", "", "", "SprawdzPoprawnoscPozycji", 449);
            try
            {
                polStringConn.Open();
                pkom = new System.Data.SqlClient.SqlCommand(polPerfStr, polStringConn);
                // The cast requires the scalar to come back as an int. Any other type throws, and
                // the catch block then logs the error and returns false.
                int Ile = (int)pkom.ExecuteScalar();
                if (Ile > 0)
                {
                    WelvaNex.ParametrArray = new object[0];
                    WelvaNex.WywolajOkno(WelvaNex.E_Okna.BrakujaceKonta, true);
                    WelvaNex.DajOkno(WelvaNex.E_Okna.PanelSterownia).Refresh();
                    this.Refresh();

                    pkom.CommandText = "exec sp_AKTUALIZACJA_MAPOWANIA_KONT";
                    Ile =(int)pkom.ExecuteScalar();
                    if (Ile > 0)
                    {

                        this.DodajLog("Znaleziono nowe konta.", (int)WelvaNex.enum_obrazki_WB_LOG.Info);
                    }
                    // Repeats until the procedure reports 0. Answering "No" deletes every staged
                    // row still without a mapping and ends the loop. Answering "Yes" reopens the
                    // accounts window and runs the mapping procedure again.
                    while (Ile > 0)
                    {
                        if (MessageBox.Show("Nie wszystkie konta zostały dodane, czy wyświetlić ponownie okno dodawania kont bankowych firmy?\nPo wybraniu NIE pozycje wyciągów dla których nie udało się znaleźć mapowania zostaną usunięte!", "Uwaga...", MessageBoxButtons.YesNo) == System.Windows.Forms.DialogResult.No)
                        {
                            pkom.CommandText = "DELETE FROM TBL_WYCIAGI WHERE IDMAPOWANIAKONTA = 0";
                            pkom.ExecuteNonQuery();
                            Ile = 0;
                            this.DodajLog("Nie wszystkie nowe konta zostały dodane!", (int)WelvaNex.enum_obrazki_WB_LOG.Uwaga);
                        }
                        else
                        {
                            // The retry passes a null ParametrArray, while the first call above
                            // passes an empty array.
                            WelvaNex.ParametrArray = null;
                            WelvaNex.WywolajOkno(WelvaNex.E_Okna.BrakujaceKonta, true);
                            //ponowne uzupelnionbie naliczanie
                            pkom.CommandText = "exec sp_AKTUALIZACJA_MAPOWANIA_KONT";
                            Ile = (int)pkom.ExecuteScalar();
                        }
                    }
                }

                // Runs the amount grouping procedure only when the "grupowanie kwot" option box
                // was checked.
                if (CzyKwoty)
                {
                    pkom.CommandText = "exec sp_GRUPOWANIE_KWOT";
                    pkom.ExecuteNonQuery();
                }


                log.Log("SprawdzPoprawnoscPozycjiEND", "", "", "SprawdzPoprawnoscPozycji", 501);

                result = true;
            }
            catch (Exception ex)
            {
                this.DodajLog("Podczas sprawdzania pozycji wyciągów wystąpił błąd: " + ex.Message, (int)WelvaNex.enum_obrazki_WB_LOG.Stop);
            }
            finally
            {
                pkom.Dispose();
                polStringConn.Close();
                polStringConn.Dispose();
            }
            return result;
        }

        /// <summary>
        /// Drives one import run. It clears leftovers, requires at least one active posting
        /// template, then walks the systems grid. It returns the number of files BankOperator
        /// accepted when that is above zero; otherwise it returns i. i is one less than the number
        /// of ticked rows reached: -1 with none ticked, 1 with two ticked and no file accepted.
        /// Early failures return 0, and the bank-operator path and the failed-step paths return 1.
        /// </summary>
        private int ZaczytajDaneZPliku()
        {
            gridEXSystemy.EditMode = EditMode.EditOn;
            Janus.Windows.GridEX.GridEXRow[] sel = gridEXSystemy.GetRows();
            int i = -1;
            int UzyskanoPlikow = 0;
            Kursorek2 k = new Kursorek2(Kursorek2.E_Kursorki.IDC_WAIT, this);
            System.Data.SqlClient.SqlConnection conn = new System.Data.SqlClient.SqlConnection(WelvaNex.CurrCnnStr);
            System.Data.SqlClient.SqlCommand Cmd = new System.Data.SqlClient.SqlCommand();
            this.Refresh();
            try
            {
                try
                {

                    conn.Open();
                    // The timeout of 600 seconds applies to every statement run on Cmd in this
                    // method.
                    Cmd.CommandTimeout = 600; // 10 minut na wykonanie procedury
                    Cmd.Connection = conn;
                    // Removes rows left staged by an earlier run (status bit 1 clear) so they are
                    // not posted together with the new files.
                    Cmd.CommandText = "delete from tbl_Wyciagi where (status & 1) = 0";
                    Cmd.ExecuteNonQuery();
                    Cmd.CommandText = "select count(*) from tbl_SzablonyKontFK where akt = 1";
                    int TempInt = System.Convert.ToInt32(Cmd.ExecuteScalar());
                    // Without an active row in tbl_SzablonyKontFK, the import stops before any
                    // file is read.
                    if (TempInt == 0)
                    {
                        k.ZerujKursor(this);
                        MessageBox.Show("Brak zdefiniowanych szablonów ksiegowania wyciągów - operacja nie może być kontynuowana!", "Wczytywanie wyciągów...", MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
                        this.DodajLog("Brak zdefinowanych szablonów księgowania wyciągów.", (int)WelvaNex.enum_obrazki_WB_LOG.Stop);
                        return 0;
                    }
                }
                catch
                {
                    this.DodajLog("Błąd połączenia z bazą danych!", (int)WelvaNex.enum_obrazki_WB_LOG.Stop);
                    MessageBox.Show("Błąd połączenia z bazą danych!", "Wczytywanie wyciągów...", MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
                    i = 0;
                    k.ZerujKursor(this);
                    return 0;
                }


                foreach (Janus.Windows.GridEX.GridEXRow row in sel)
                {

                    string FileNames = "";
                    int SysInt = (int)row.Cells["Id"].Value;
                    if (conn.State == System.Data.ConnectionState.Open)
                    {
                        // Stores the tick as bit 8 of the system's status. Setting it: 5 - (5 & 8)
                        // + 8 = 13, and 13 - 8 + 8 = 13, so it is idempotent. Clearing it: 13 - 8
                        // = 5. Errors on this update are swallowed.
                        if ((bool)row.Cells["Zaczytaj"].Value == true)
                            Cmd.CommandText = "update tbl_WybraneSystemy set status = status  - (status & 8) + 8 where id = " + SysInt.ToString();
                        else
                            Cmd.CommandText = "update tbl_WybraneSystemy set status = status  - (status & 8)  where id = " + SysInt.ToString();

                        try
                        {
                            Cmd.ExecuteNonQuery();
                        }
                        catch
                        { }
                    }

                    if ((bool)row.Cells["Zaczytaj"].Value == true)
                    {
                        i++;
                        // Reads path, flags and codes from the loaded "Systemy" table by id, not
                        // from the grid cells. A row missing from the table is skipped.
                        System.Data.DataRow[] datagridrow = Ds.Tables["Systemy"].Select("id = " + SysInt.ToString());
                        if (datagridrow.Length > 0)
                        {
                            bool PredefiniowanyPlikWyciagow = (bool)datagridrow[0]["PredefiniowanyPlikWyciagow"];
                            FileNames = (string)datagridrow[0]["Plik"];
                            string SysFW = (string)datagridrow[0]["Skrot"];
                            int StatusSystemu = (int)datagridrow[0]["Status"];

                            this.DodajLog("System bankowy: " + SysFW, (int)WelvaNex.enum_obrazki_WB_LOG.Info);
                            // For the code "FU", the format code passed on is taken from the
                            // system's FWyciagi column instead.
                            if (SysFW == "FU")
                                SysFW = (string)datagridrow[0]["FWyciagi"];

                            // The "BO" system has no file dialog: the stored path goes straight to
                            // BankOperator. The whole pipeline then runs once, and the method
                            // returns 1 at its end, so ticked rows after it in the grid are not
                            // processed in this run.
                            if (SysFW == "BO") //dane z bankoperatora
                            {

                                BankOperator bo = new BankOperator();
                                DodajDoLogu DodanieInfo = new DodajDoLogu(this.DodajLog);
                                k.ZerujKursor(this);
                                if (bo.PobierzWyciagi(FileNames, SysFW, DodanieInfo, StatusSystemu, SysInt))
                                    UzyskanoPlikow++;

                                k.ZerujKursor(this);

                                System.Data.SqlClient.SqlConnection conn2 = new System.Data.SqlClient.SqlConnection(WelvaNex.CurrCnnStr);
                                System.Data.SqlClient.SqlCommand pCom = new System.Data.SqlClient.SqlCommand("");

                                pCom.CommandTimeout = 600;
                                try
                                {

                                    conn2.Open();

                                    if (conn2.State == System.Data.ConnectionState.Open)
                                    {

                                        // Rebuilds Szczegoly for all staged rows from two choices
                                        // stored in the owning system's status bits, cut to 8000
                                        // characters. The first part uses mask 896: 128 gives
                                        // Szczegoly, 256 gives Kontrahent, 512 gives nothing. The
                                        // second part uses mask 7168: 1024, 2048 and 4096
                                        // likewise. With 256 and 1024 the text becomes Kontrahent
                                        // + ' ' + Szczegoly. With no bits set, or several bits in
                                        // one mask (for example 384), the first part falls back to
                                        // Szczegoly and the second to empty.
                                        string NatywnyOpis = "update tbl_Wyciagi " +
                                                      "set Szczegoly =  " +
                                                      "	substring((case (s.status & 896) when 128 then w.Szczegoly  " +
                                                      "				   when 256 then w.Kontrahent " +
                                                      "				   when 512 then ''  " +
                                                      "				   else w.Szczegoly end) + ' ' + " +
                                                      "	(case (s.status & 7168) when 1024 then w.Szczegoly " +
                                                      "				   when 2048 then w.Kontrahent " +
                                                      "				   when 4096 then ''  " +
                                                      "				   else '' end),1,8000) from " +
                                                      "	tbl_Wyciagi w inner join dbo.tbl_WybraneSystemy s on w.IDSystemuBankowego = s.id " +
                                                      "where " +
                                                      "	w.status = 0 " +
                                                      "";

                                        pCom.CommandText = NatywnyOpis;
                                        pCom.Connection = conn2;
                                        pCom.ExecuteNonQuery();

                                        conn2.Close();
                                    }

                                    // Moves the progress bar to 30, then to 50, each only when the
                                    // current maximum is above that value, so it never exceeds the
                                    // maximum.
                                    if (StatusBar.Panels[0].ProgressBarMaxValue > 30) StatusBar.Panels[0].ProgressBarValue = 30;

                                    if (StatusBar.Panels[0].ProgressBarMaxValue > 50) StatusBar.Panels[0].ProgressBarValue = 50;

                                    //usunięcie wyjątków
                                    this.UsunWyjatki();
                                    // Builds nrDokum as the series and statement number separated
                                    // by a space, with nulls treated as empty: "WB" and "12" give
                                    // "WB 12".
                                    WelvaNex.DajWartosc("update tbl_wyciagi set nrDokum = isnull(SeriaDokumentuFK,'') +' '+ isnull(nrWyciagu,'') where status = 0 ");


                                    // Runs after the exceptions and the nrDokum update, so the
                                    // user procedure sees rows in that state. The NB_VAT marking
                                    // on the next line runs before the result is checked.
                                    string RetVal = this.WywolanieProceduryUzytkownika();
                                    // Appends the text NB_VAT to the details of staged rows whose
                                    // Kontrahent or dodatkowe mentions the VAT re-posting phrase.
                                    WelvaNex.WstawWartosc("update tbl_Wyciagi set Szczegoly = Szczegoly + 'NB_VAT' where (Kontrahent like '%PRZEKSIĘGOWANIE PODATKU VAT%' or dodatkowe like '%PRZEKSIĘGOWANIE PODATKU VAT%') and status = 0");

                               
                                    if (RetVal != null)
                                    {
                                        log.Log("Procedura użytkownika zwróciła" + RetVal, "", "", "ZaczytajDaneZPliku", 658);
                                    

                                        // A result starting with "^" stops the run with 0 after
                                        // logging the procedure's message. The rows stay staged
                                        // and nothing is posted.
                                        if (RetVal.Length > 0 && RetVal.Substring(0, 1) == "^")
                                        {
                                            this.DodajLog("Wczytywanie wyciagów zostanie przerwane, procedura użytkownika zwróciła komunikat: ", (int)WelvaNex.enum_obrazki_WB_LOG.Stop);
                                            RetVal.Remove(0);
                                            this.DodajLog(RetVal, (int)WelvaNex.enum_obrazki_WB_LOG.Stop);

                                            UsunProgresBar();
                                            return 0;
                                        }
                                    }

                                    // Only with the "wczytaj jednym dokumentem" option checked,
                                    // all staged rows are given one common date and number before
                                    // the split.
                                    if (chk_WczytajJednymDokumentem.Checked)
                                    {
                                        WspolnaDataWyciagow();
                                    }
                                
                                    log.Log("Podzial wyciagu", "", "", "ZaczytajDaneZPliku", 672);

                                    this.PodzialWyciagu2000(System.Convert.ToInt32(WelvaNex.DajWartosc("select PodzialWyciagu from tbl_firmaKonfig")));

                                    if (StatusBar.Panels[0].ProgressBarMaxValue > 75) StatusBar.Panels[0].ProgressBarValue = 75;
                                    // If the mapping check throws, the run ends here: the lock on
                                    // record 99/1 is released and 1 is returned.
                                    if (!this.SprawdzPoprawnoscPozycji(chk_uzyj_grupowania_kwot.Checked))
                                    {
                                        UsunProgresBar();
                                        WelvaNex.UnLockRecord(ref xCon, 99, 1);
                                        return 1;
                                    }

                                    // In partial-import mode, processing stops after the mapping
                                    // check. The staged rows stay in tbl_Wyciagi unposted, and the
                                    // lock is released.
                                    if (CzyImportCzesciowy)
                                    {
                                        StatusBar.Panels[0].ProgressBarValue = 1;
                                        StatusBar.Panels[0].Text = "";
                                        UsunProgresBar();
                                        WelvaNex.UnLockRecord(ref xCon, 99, 1);
                                        return 1;
                                    }

                                    StatusBar.Panels[0].ProgressBarValue = 1;
                                    StatusBar.Panels[0].Text = "Przetwarzanie danych...";

                                    log.Log("WczytajDaneDoFK", "", "", "ZaczytajDaneZPliku", 693);

                                    // Passes the option boxes through, with bSilentMode false. On
                                    // failure the lock is released and the rows are left staged.
                                    if (!WczytajDaneDoFK(chk_Uzyj_stalych_fraz.Checked, Chk_Rozliczaj_transkacje.Checked, false, chk_Rozliczaj_automatycznie.Checked))
                                    {
                                        UsunProgresBar();
                                        WelvaNex.UnLockRecord(ref xCon, 99, 1);
                                        return 1;
                                    }

                                    log.Log("UsunBlednePozycjeWyciagow", "", "", "ZaczytajDaneZPliku", 702);
                                    // Clears staged rows whose status bit 1 is still unset after
                                    // posting.
                                    UsunBlednePozycjeWyciagow();

                                    this.DodajLog("Zakończono wczytywanie wyciągów!", System.Convert.ToInt32(WelvaNex.enum_obrazki_WB_LOG.OK));
                                    // After a successful post the load button is disabled and the
                                    // cancel button becomes "Zamknij" (close), with Alt+Z as its
                                    // mnemonic.
                                    cmd_zaczytaj.Enabled = false;
                                    cmd_anuluj.Text = "&Zamknij";
                                    UsunProgresBar();
                                    WelvaNex.UnLockRecord(ref xCon, 99, 1);
                                }
                                catch
                                {
                                    this.DodajLog("Błąd konfiguracji opisu pozycji 1!", (int)WelvaNex.enum_obrazki_WB_LOG.Uwaga);
                                }
                                finally
                                {
                                    conn2.Dispose();
                                    pCom.Dispose();
                                    conn2 = null;
                                    pCom = null;
                                }

                                return 1;
                            }

                            // For systems without a predefined file, the stored path becomes the
                            // dialog's start folder and several files may be chosen. Cancelling
                            // logs a warning and leaves FileNames empty, so the system is skipped.
                            if (!PredefiniowanyPlikWyciagow)
                            {
                                OpenFileDialog.InitialDirectory = FileNames;

                                OpenFileDialog.Multiselect = true;
                                OpenFileDialog.Title = "Plik wyciągów - " + (string)datagridrow[0]["System"];
                                k.ZerujKursor(this);
                                if (OpenFileDialog.ShowDialog() != DialogResult.Cancel)
                                {
                         
                                    FileNames = OpenFileDialog.FileName;
                                }
                                else
                                {
                                    FileNames = "";
                                    this.DodajLog("Plik nie został wybrany", (int)WelvaNex.enum_obrazki_WB_LOG.Uwaga);
                                }
                            }


                            if (FileNames != "")
                            {
                            
                                    // Setting FileName makes the dialog's FileNames list hold just
                                    // this path, so the loop below handles a predefined file as a
                                    // single selected file.
                                    if (PredefiniowanyPlikWyciagow)
                                        OpenFileDialog.FileName = FileNames;

                                    // With several selected files, each one goes through the whole
                                    // pipeline below, up to posting, before the next file is read.
                                    foreach (string fn in OpenFileDialog.FileNames)
                                    {
                                        this.DodajLog("Plik:  " + fn, (int)WelvaNex.enum_obrazki_WB_LOG.Info);

                                        if (FileOperator.CzySciezkaIstnieje(FileNames))
                                        {
                                            this.DodajLog("Weryfikacja istnienia pliku na dysku zakończona prawidłowo", (int)WelvaNex.enum_obrazki_WB_LOG.Info);
                                            k.UstawKursor(Kursorek2.E_Kursorki.IDC_WAIT, this);

                                            this.Refresh();
                                            WelvaNex.DajOkno(WelvaNex.E_Okna.PanelSterownia).Refresh();
                                            BankOperator bo = new BankOperator();
                                            DodajDoLogu DodanieInfo = new DodajDoLogu(this.DodajLog);

                                            log.Log("PobierzWyciagi - Start", "", "", "ZaczytajDaneZPliku", 753);

                                            // Counts only the files that BankOperator reports as
                                            // read successfully. That count becomes the method's
                                            // result when it is above zero.
                                            if (bo.PobierzWyciagi(fn, SysFW, DodanieInfo, StatusSystemu, SysInt))
                                                UzyskanoPlikow++;


                                            log.Log("PobierzWyciagi  -End", "", "", "ZaczytajDaneZPliku", 755);

                                            System.Data.SqlClient.SqlConnection conn2 = new System.Data.SqlClient.SqlConnection(WelvaNex.CurrCnnStr);
                                            System.Data.SqlClient.SqlCommand pCom = new System.Data.SqlClient.SqlCommand("");

                                            pCom.CommandTimeout = 600;
                                            try
                                            {

                                                conn2.Open();

                                                if (conn2.State == System.Data.ConnectionState.Open)
                                                {

                                                    // Same description rebuild as in the bank-operator
                                                    // path, now run after each file. A failure is logged
                                                    // as "pozycji 2" and processing goes on.
                                                    string NatywnyOpis = "update tbl_Wyciagi " +
                                                                  "set Szczegoly =  " +
                                                                  "	substring((case (s.status & 896) when 128 then w.Szczegoly  " +
                                                                  "				   when 256 then w.Kontrahent " +
                                                                  "				   when 512 then ''  " +
                                                                  "				   else w.Szczegoly end) + ' ' + " +
                                                                  "	(case (s.status & 7168) when 1024 then w.Szczegoly " +
                                                                  "				   when 2048 then w.Kontrahent " +
                                                                  "				   when 4096 then ''  " +
                                                                  "				   else '' end),1,8000) from " +
                                                                  "	tbl_Wyciagi w inner join dbo.tbl_WybraneSystemy s on w.IDSystemuBankowego = s.id " +
                                                                  "where " +
                                                                  "	w.status = 0 " +
                                                                  "";

                                                    log.Log(NatywnyOpis, "", "", "ZaczytajDaneZPliku", 778);

                                                    pCom.CommandText = NatywnyOpis;
                                                    pCom.Connection = conn2;
                                                    pCom.ExecuteNonQuery();

                                                    conn2.Close();
                                                
                                                }

                                            }
                                            catch
                                            {
                                                this.DodajLog("Błąd konfiguracji opisu pozycji 2!", (int)WelvaNex.enum_obrazki_WB_LOG.Uwaga);
                                            }
                                            finally
                                            {
                                                conn2.Dispose();
                                                pCom.Dispose();
                                                conn2 = null;
                                                pCom = null;
                                            }

                                            // Deletes the source file only when the option box is
                                            // checked. A failed delete is shown and logged but
                                            // does not stop the run.
                                            if (chk_UsunPlikPoWczytaniu.Checked)
                                            {
                                                if (!FileOperator.UsunPlik(fn))
                                                {
                                                    MessageBox.Show("Usunięcie pliku " + fn + " nie powiodło się", "Wczytywanie wyciągów...", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                                    this.DodajLog("Usuwanie pliku " + fn + " nie powiodło się!", (int)WelvaNex.enum_obrazki_WB_LOG.Uwaga);
                                                }
                                                else
                                                {
                                                    this.DodajLog("Usunięto plik " + fn, (int)WelvaNex.enum_obrazki_WB_LOG.Info);
                                                }
                                            }

                                            bo = null;
                                        }
                                        else
                                        {
                                            this.DodajLog("Plik nie został odnaleziony na dysku!", (int)WelvaNex.enum_obrazki_WB_LOG.Uwaga);
                                        }

                                        // From here to the end of the loop body, the steps match
                                        // the bank-operator path: progress, exceptions, nrDokum,
                                        // user procedure, optional common date, split, mapping
                                        // check, partial-import stop, posting and cleanup.
                                        if (StatusBar.Panels[0].ProgressBarMaxValue > 30) StatusBar.Panels[0].ProgressBarValue = 30;

                                        if (StatusBar.Panels[0].ProgressBarMaxValue > 50) StatusBar.Panels[0].ProgressBarValue = 50;

                                        //usunięcie wyjątków
                                        UsunWyjatki();
                                        WelvaNex.DajWartosc("update tbl_wyciagi set nrDokum = isnull(SeriaDokumentuFK,'') +' '+ isnull(nrWyciagu,'') where status = 0 ");


                                        string RetVal = this.WywolanieProceduryUzytkownika();
                                        WelvaNex.WstawWartosc("update tbl_Wyciagi set Szczegoly = Szczegoly + 'NB_VAT' where (Kontrahent like '%PRZEKSIĘGOWANIE PODATKU VAT%' or dodatkowe like '%PRZEKSIĘGOWANIE PODATKU VAT%') and status = 0");
                                      // An empty result counts as success. Only a non-empty result
                                      // starting with "^" stops the run with 0.
                                      if (RetVal.Length > 0)
                                        {
                                            if (RetVal.Substring(0, 1) == "^")
                                            {
                                                this.DodajLog("Wczytywanie wyciagów zostanie przerwane, procedura użytkownika zwróciła komunikat: ", (int)WelvaNex.enum_obrazki_WB_LOG.Stop);
                                                RetVal.Remove(0);
                                                this.DodajLog(RetVal, (int)WelvaNex.enum_obrazki_WB_LOG.Stop);

                                                UsunProgresBar();
                                                return 0;
                                            }
                                        }

                                    
                                        if (this.chk_WczytajJednymDokumentem.Checked)
                                        {
                                            WspolnaDataWyciagow();
                                        }

                                        this.PodzialWyciagu2000(System.Convert.ToInt32(WelvaNex.DajWartosc("select PodzialWyciagu from tbl_firmaKonfig")));

                                        if (StatusBar.Panels[0].ProgressBarMaxValue > 75) StatusBar.Panels[0].ProgressBarValue = 75;
                                        if (!this.SprawdzPoprawnoscPozycji(chk_uzyj_grupowania_kwot.Checked))
                                        {
                                            UsunProgresBar();
                                            WelvaNex.UnLockRecord(ref xCon, 99, 1);
                                            return 1;
                                        }

                                        if (CzyImportCzesciowy)
                                        {
                                            StatusBar.Panels[0].ProgressBarValue = 1;
                                            StatusBar.Panels[0].Text = "";
                                            UsunProgresBar();
                                            WelvaNex.UnLockRecord(ref xCon, 99, 1);
                                            return 1;
                                        }
                                    
                                        StatusBar.Panels[0].ProgressBarValue = 1;
                                        StatusBar.Panels[0].Text = "Przetwarzanie danych...";


                                        if (!WczytajDaneDoFK(chk_Uzyj_stalych_fraz.Checked, Chk_Rozliczaj_transkacje.Checked, false, chk_Rozliczaj_automatycznie.Checked))
                                        {
                                            UsunProgresBar();
                                            WelvaNex.UnLockRecord(ref xCon, 99, 1);
                                            return 1;
                                        }
                                        UsunBlednePozycjeWyciagow();

                                        DodajLog("Zakończono wczytywanie wyciągów!", System.Convert.ToInt32(WelvaNex.enum_obrazki_WB_LOG.OK));
                                        cmd_zaczytaj.Enabled = false;
                                        cmd_anuluj.Text = "&Zamknij";
                                        UsunProgresBar();
                                        WelvaNex.UnLockRecord(ref xCon, 99, 1);
                                    }
                                }
                            }
                            datagridrow = null;
                        }
                    }

                // The setup connection is closed only if it is still open. On the early return
                // paths above it is not closed here.
                if (conn.State == System.Data.ConnectionState.Open)
                {
                    conn.Close();
                    conn.Dispose();
                    conn = null;
                }

                k.ZerujKursor(this);
                k = null;
            }
            catch (Exception ex)
            {
                // Shows the message together with the line of the first stack frame;
                // GetFileLineNumber gives 0 when no debug symbols are available. Answering Yes
                // also shows the full stack trace.
                if (MessageBox.Show("W Metodzie wystąpiły błędy: \n\n" + ex.Message + "\n\n W linii" + new StackTrace(ex, true).GetFrame(0).GetFileLineNumber() + "\n\nWyświetlić szczegóły?", "Błąd...", MessageBoxButtons.YesNo, MessageBoxIcon.Stop) == DialogResult.No)
                { }
                else
                {
                    MessageBox.Show(ex.StackTrace, "Wystąpił błąd", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                }
            }
            // Files accepted take precedence over the row index i in the result.
            if (UzyskanoPlikow > 0) return UzyskanoPlikow;
            else return i;
        }

        /// <summary>
        /// Posts the staged batch through the integration object. WelvaNex.FKForte chooses the
        /// variant. A non-zero result from the integration call counts as success.
        /// </summary>
        public bool WczytajDaneDoFK(bool CzyFrazy, bool CzyRozliczenia, bool bSilentMode,bool rozliczajAutomatycznie)
        {
            bool bWynik = false;
            try
            {
                int c = 0;
                // Waits for the background ITG_OPEN to finish, for at most 200000 iterations. Each
                // iteration shows the counter in the main window's status panel and pumps messages
                // with DoEvents. After the limit the code goes on even if the flag is still false.
                while (!frm_Wyciagi.ITG_Polaczona && c < 200000)
                {
                    // The cast requires the registered PanelSterownia window to be a
                    // frm_MainWindow. Otherwise the catch below reports the error and the method
                    // returns false.
                    frm_MainWindow frmMW = (frm_MainWindow)WelvaNex.DajOkno(WelvaNex.E_Okna.PanelSterownia);
                    frmMW.UstawPanelStatusu = "Oczekiwanie na połączenie obiektu integracji:" + c.ToString();
                    c++;
                    Application.DoEvents();
                }

                DodajDoLogu DodanieInfo = new DodajDoLogu(this.DodajLog);

                bool fifty_c = System.Convert.ToBoolean(WelvaNex.DajWartosc("Select Czy50c from tbl_daneIntegracji"));

                int operationResult;

                if(WelvaNex.FKForte)
                    operationResult = itg.WczytajWyciagFKF_ERP_I_50C(CzyFrazy, CzyRozliczenia, DodanieInfo, bSilentMode, rozliczajAutomatycznie);
                else
                operationResult = itg.WczytajWyciagFK(CzyFrazy, CzyRozliczenia, DodanieInfo, bSilentMode, rozliczajAutomatycznie);
             
                if(operationResult != 0) bWynik = true; else bWynik = false;
            }
            catch (Exception ex)
            {
                if (MessageBox.Show("W Metodzie  WczytajDaneDoFK() wystąpiły błędy: \n\n" + ex.Message + "\n\n W linii" + new StackTrace(ex, true).GetFrame(0).GetFileLineNumber() + "\n\nWyświetlić szczegóły?", "Błąd...", MessageBoxButtons.YesNo, MessageBoxIcon.Stop) == DialogResult.No)
                { }
                else
                {
                    MessageBox.Show(ex.StackTrace, "Wystąpił błąd", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                }

            }
            return bWynik;
        }

        private void cmd_frazy_Click(object sender, EventArgs e)
        {
            WelvaNex.WywolajOkno(WelvaNex.E_Okna.Frazy);
        }

        private void cmd_uzgodnienia_Click(object sender, EventArgs e)
        {
            WelvaNex.WywolajOkno(WelvaNex.E_Okna.Wyciagi_UzgodnieniaKtr);
        }

        /// <summary>
        /// Turns the numeric Status into the row's image: the value is used directly as an index
        /// into Obrazki, so 0 shows "STOP", 1 "UWAGA" and 2 "INFO". Rows with a DBNull status keep
        /// no image.
        /// </summary>
        private void gridLogi_FormattingRow(object sender, Janus.Windows.GridEX.RowLoadEventArgs e)
        {
            if (e.Row.Cells["Status"].Value == System.DBNull.Value) return;
            e.Row.Cells["Status"].ImageIndex = System.Convert.ToInt32(e.Row.Cells["Status"].Value);
            return;
        }

        /// <summary>
        /// Appends a row with status, text and the current time, makes it the current row, and
        /// scrolls so that at most the last 8 rows are in view. It also writes the entry to log.Log
        /// and repaints the form, so messages appear during long synchronous steps. Errors are
        /// swallowed.
        /// </summary>
        public void DodajLog(string sInfo, int iStatus)
        {
            try
            {
                System.Data.DataRow NewLogi = Ds.Tables["Logi"].NewRow();
                NewLogi["Status"] = iStatus;
                NewLogi["Opis"] = sInfo;
                NewLogi["Czas"] = System.DateTime.Now.ToString();
                Ds.Tables["Logi"].Rows.Add(NewLogi);
                if (Ds.Tables["Logi"].Rows.Count > 8)
                {
                    // With 12 rows the first visible row becomes 12 - 8 = 4, so rows 4 to 11 are
                    // visible. With 8 rows or fewer no scrolling happens.
                    gridEXLog.FirstRow = Ds.Tables["Logi"].Rows.Count - 8;
                }
                gridEXLog.Row = Ds.Tables["Logi"].Rows.Count - 1;
                log.Log(sInfo, "status" + iStatus.ToString(), "", "DodajLog", 1015);
                gridEXLog.Refresh();
                this.Refresh();
            }
            catch
            {
            }
        }

        private void cmd_grupowanie_Click(object sender, EventArgs e)
        {
            WelvaNex.WywolajOkno(WelvaNex.E_Okna.GrupowanieKwot);
        }

        private void cmd_Wyjatki_Click(object sender, EventArgs e)
        {
            WelvaNex.WywolajOkno(WelvaNex.E_Okna.Wyjatki);
        }

        private void cmd_Tagi_Click(object sender, EventArgs e)
        {
            WelvaNex.WywolajOkno(WelvaNex.E_Okna.Tagi);
        }

        private void cmd_Ustawienia_Click(object sender, EventArgs e)
        {
            // Opens the dictionary menu just below the settings button: same X, and Y plus the
            // button's height.
            System.Drawing.Point p = new System.Drawing.Point(cmd_Ustawienia.Location.X, cmd_Ustawienia.Location.Y + cmd_Ustawienia.Size.Height);

            // The tags dictionary is available only when WelvaNex.WersjaForte is set.
            if (!WelvaNex.WersjaForte)
                mnu_Tagi.Enabled = false;

            mnu_Slownik.Show(this, p);
        }

        /// <summary>
        /// Automatic settlement depends on transaction settlement, so unchecking the latter also
        /// unchecks the former. Checking it again does not restore automatic settlement.
        /// </summary>
        private void Chk_Rozliczenia_CheckedChanged(object sender, EventArgs e)
        {
            if (!Chk_Rozliczaj_transkacje.Checked)
                chk_Rozliczaj_automatycznie.Checked = false;
        }

        /// <summary>
        /// Clears the shared ITG_Polaczona flag and closes the integration object if it was
        /// created. It then closes the lock connection and calls the caller's refresh callback,
        /// passing Target so instance methods work. Errors in that last part are swallowed so
        /// closing is never blocked.
        /// </summary>
        private void frm_Wyciagi_FormClosing(object sender, FormClosingEventArgs e)
        {
            ITG_Polaczona = false;
            if (itg != null) itg.ITG_CLOSE();
            try
            {
                xCon.Close();
                xCon.Dispose();
                xCon = null;
                if (this.dDelRefresh != null)
                {
                    object[] param = new object[0];
                    this.dDelRefresh.Method.Invoke(this.dDelRefresh.Target, param);
                }
            }
            catch
            {
            }
        }

        private void gridEXSystemy_ColumnHeaderClick(object sender, ColumnActionEventArgs e)
        {

        }

        private void chk_potwierdzenie_CheckedChanged(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Copies the Opis text of the double-clicked log row to the clipboard and shows it. Rows
        /// with a negative index are ignored.
        /// </summary>
        private void gridEXLog_RowDoubleClick(object sender, RowActionEventArgs e)
        {
            if (e.Row.RowIndex < 0) return;
            
            var tekst = e.Row.Cells["Opis"].Text;

            Clipboard.SetText(tekst);
                        
            MessageBox.Show("Skopiowano do schowka tekst:   \n\n"+ tekst);
        }
        /// <summary>
        /// Besides disposing the designer components, removes the form from the WelvaNex window
        /// registry. This pairs with ZapiszUchwytOkna in the constructors.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            WelvaNex.UsunOkno(WelvaNex.E_Okna.Wyciagi);
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code
        /// <summary>
        /// Designer-built layout. The order of the Obrazki images sets the Status-to-icon mapping
        /// used by gridLogi_FormattingRow. cmd_zaczytaj is the AcceptButton, so Enter starts an
        /// import, and the "stałe frazy" (fixed phrases) box starts checked until the constructor
        /// overrides it from the ini.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frm_Wyciagi));
            Janus.Windows.GridEX.GridEXLayout gridEXSystemy_DesignTimeLayout = new Janus.Windows.GridEX.GridEXLayout();
            Janus.Windows.GridEX.GridEXLayout gridEXLog_DesignTimeLayout = new Janus.Windows.GridEX.GridEXLayout();
            Janus.Windows.UI.StatusBar.UIStatusBarPanel uiStatusBarPanel1 = new Janus.Windows.UI.StatusBar.UIStatusBarPanel();
            this.label15 = new System.Windows.Forms.Label();
            this.cmd_zaczytaj = new Janus.Windows.EditControls.UIButton();
            this.cmd_anuluj = new Janus.Windows.EditControls.UIButton();
            this.P_Opcje = new Janus.Windows.EditControls.UIGroupBox();
            this.cb_rozliczaj_WB_i_FV_oddzielnym_DK = new Janus.Windows.EditControls.UICheckBox();
            this.chk_WczytajJednymDokumentem = new Janus.Windows.EditControls.UICheckBox();
            this.chk_Rozliczaj_automatycznie = new Janus.Windows.EditControls.UICheckBox();
            this.chk_uzyj_grupowania_kwot = new Janus.Windows.EditControls.UICheckBox();
            this.Chk_Rozliczaj_transkacje = new Janus.Windows.EditControls.UICheckBox();
            this.chk_Uzyj_stalych_fraz = new Janus.Windows.EditControls.UICheckBox();
            this.chk_UsunPlikPoWczytaniu = new Janus.Windows.EditControls.UICheckBox();
            this.gridEXSystemy = new Janus.Windows.GridEX.GridEX();
            this.OpenFileDialog = new System.Windows.Forms.OpenFileDialog();
            this.cmd_Ustawienia = new Janus.Windows.EditControls.UIButton();
            this.gridEXLog = new Janus.Windows.GridEX.GridEX();
            this.Obrazki = new System.Windows.Forms.ImageList(this.components);
            this.mnu_Slownik = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.mnu_Frazy = new System.Windows.Forms.ToolStripMenuItem();
            this.mnu_Grupowanie = new System.Windows.Forms.ToolStripMenuItem();
            this.mnu_Uzgodnienia = new System.Windows.Forms.ToolStripMenuItem();
            this.mnu_Wyjatki = new System.Windows.Forms.ToolStripMenuItem();
            this.mnu_Tagi = new System.Windows.Forms.ToolStripMenuItem();
            this.StatusBar = new Janus.Windows.UI.StatusBar.UIStatusBar();
            ((System.ComponentModel.ISupportInitialize)(this.P_Opcje)).BeginInit();
            this.P_Opcje.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridEXSystemy)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridEXLog)).BeginInit();
            this.mnu_Slownik.SuspendLayout();
            this.SuspendLayout();
            // 
            // label15
            // 
            resources.ApplyResources(this.label15, "label15");
            this.label15.Name = "label15";
            // 
            // cmd_zaczytaj
            // 
            resources.ApplyResources(this.cmd_zaczytaj, "cmd_zaczytaj");
            this.cmd_zaczytaj.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.cmd_zaczytaj.Icon = ((System.Drawing.Icon)(resources.GetObject("cmd_zaczytaj.Icon")));
            this.cmd_zaczytaj.Name = "cmd_zaczytaj";
            this.cmd_zaczytaj.VisualStyle = Janus.Windows.UI.VisualStyle.Office2007;
            this.cmd_zaczytaj.Click += new System.EventHandler(this.Cmd_WczytajWyciag_Click);
            // 
            // cmd_anuluj
            // 
            resources.ApplyResources(this.cmd_anuluj, "cmd_anuluj");
            this.cmd_anuluj.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.cmd_anuluj.Icon = ((System.Drawing.Icon)(resources.GetObject("cmd_anuluj.Icon")));
            this.cmd_anuluj.Name = "cmd_anuluj";
            this.cmd_anuluj.VisualStyle = Janus.Windows.UI.VisualStyle.Office2007;
            this.cmd_anuluj.Click += new System.EventHandler(this.cmd_anuluj_Click);
            // 
            // P_Opcje
            // 
            this.P_Opcje.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.P_Opcje.Controls.Add(this.cb_rozliczaj_WB_i_FV_oddzielnym_DK);
            this.P_Opcje.Controls.Add(this.chk_WczytajJednymDokumentem);
            this.P_Opcje.Controls.Add(this.chk_Rozliczaj_automatycznie);
            this.P_Opcje.Controls.Add(this.chk_uzyj_grupowania_kwot);
            this.P_Opcje.Controls.Add(this.Chk_Rozliczaj_transkacje);
            this.P_Opcje.Controls.Add(this.chk_Uzyj_stalych_fraz);
            this.P_Opcje.Controls.Add(this.chk_UsunPlikPoWczytaniu);
            resources.ApplyResources(this.P_Opcje, "P_Opcje");
            this.P_Opcje.Name = "P_Opcje";
            this.P_Opcje.VisualStyle = Janus.Windows.UI.Dock.PanelVisualStyle.Office2003;
            // 
            // cb_rozliczaj_WB_i_FV_oddzielnym_DK
            // 
            resources.ApplyResources(this.cb_rozliczaj_WB_i_FV_oddzielnym_DK, "cb_rozliczaj_WB_i_FV_oddzielnym_DK");
            this.cb_rozliczaj_WB_i_FV_oddzielnym_DK.Name = "cb_rozliczaj_WB_i_FV_oddzielnym_DK";
            this.cb_rozliczaj_WB_i_FV_oddzielnym_DK.VisualStyle = Janus.Windows.UI.VisualStyle.Office2007;
            // 
            // chk_WczytajJednymDokumentem
            // 
            resources.ApplyResources(this.chk_WczytajJednymDokumentem, "chk_WczytajJednymDokumentem");
            this.chk_WczytajJednymDokumentem.Name = "chk_WczytajJednymDokumentem";
            this.chk_WczytajJednymDokumentem.VisualStyle = Janus.Windows.UI.VisualStyle.Office2007;
            // 
            // chk_Rozliczaj_automatycznie
            // 
            resources.ApplyResources(this.chk_Rozliczaj_automatycznie, "chk_Rozliczaj_automatycznie");
            this.chk_Rozliczaj_automatycznie.Name = "chk_Rozliczaj_automatycznie";
            this.chk_Rozliczaj_automatycznie.VisualStyle = Janus.Windows.UI.VisualStyle.Office2007;
            this.chk_Rozliczaj_automatycznie.CheckedChanged += new System.EventHandler(this.chk_potwierdzenie_CheckedChanged);
            // 
            // chk_uzyj_grupowania_kwot
            // 
            resources.ApplyResources(this.chk_uzyj_grupowania_kwot, "chk_uzyj_grupowania_kwot");
            this.chk_uzyj_grupowania_kwot.Name = "chk_uzyj_grupowania_kwot";
            this.chk_uzyj_grupowania_kwot.VisualStyle = Janus.Windows.UI.VisualStyle.Office2007;
            // 
            // Chk_Rozliczaj_transkacje
            // 
            resources.ApplyResources(this.Chk_Rozliczaj_transkacje, "Chk_Rozliczaj_transkacje");
            this.Chk_Rozliczaj_transkacje.Name = "Chk_Rozliczaj_transkacje";
            this.Chk_Rozliczaj_transkacje.VisualStyle = Janus.Windows.UI.VisualStyle.Office2007;
            this.Chk_Rozliczaj_transkacje.CheckedChanged += new System.EventHandler(this.Chk_Rozliczenia_CheckedChanged);
            // 
            // chk_Uzyj_stalych_fraz
            // 
            this.chk_Uzyj_stalych_fraz.Checked = true;
            this.chk_Uzyj_stalych_fraz.CheckState = System.Windows.Forms.CheckState.Checked;
            resources.ApplyResources(this.chk_Uzyj_stalych_fraz, "chk_Uzyj_stalych_fraz");
            this.chk_Uzyj_stalych_fraz.Name = "chk_Uzyj_stalych_fraz";
            this.chk_Uzyj_stalych_fraz.VisualStyle = Janus.Windows.UI.VisualStyle.Office2007;
            // 
            // chk_UsunPlikPoWczytaniu
            // 
            resources.ApplyResources(this.chk_UsunPlikPoWczytaniu, "chk_UsunPlikPoWczytaniu");
            this.chk_UsunPlikPoWczytaniu.Name = "chk_UsunPlikPoWczytaniu";
            this.chk_UsunPlikPoWczytaniu.VisualStyle = Janus.Windows.UI.VisualStyle.Office2007;
            // 
            // gridEXSystemy
            // 
            this.gridEXSystemy.AllowCardSizing = false;
            this.gridEXSystemy.AllowColumnDrag = false;
            this.gridEXSystemy.AllowDrop = true;
            resources.ApplyResources(this.gridEXSystemy, "gridEXSystemy");
            this.gridEXSystemy.ColumnAutoResize = true;
            this.gridEXSystemy.ColumnSetNavigation = Janus.Windows.GridEX.ColumnSetNavigation.Table;
            resources.ApplyResources(gridEXSystemy_DesignTimeLayout, "gridEXSystemy_DesignTimeLayout");
            this.gridEXSystemy.DesignTimeLayout = gridEXSystemy_DesignTimeLayout;
            this.gridEXSystemy.GroupByBoxVisible = false;
            this.gridEXSystemy.GroupRowVisualStyle = Janus.Windows.GridEX.GroupRowVisualStyle.UseControlStyles;
            this.gridEXSystemy.HideSelection = Janus.Windows.GridEX.HideSelection.HighlightInactive;
            this.gridEXSystemy.Name = "gridEXSystemy";
            this.gridEXSystemy.PreviewRowFormatStyle.BackColor = System.Drawing.SystemColors.Window;
            this.gridEXSystemy.SelectionMode = Janus.Windows.GridEX.SelectionMode.SingleSelection;
            this.gridEXSystemy.Tag = "Down";
            this.gridEXSystemy.VisualStyle = Janus.Windows.GridEX.VisualStyle.Office2007;
            this.gridEXSystemy.ColumnHeaderClick += new Janus.Windows.GridEX.ColumnActionEventHandler(this.gridEXSystemy_ColumnHeaderClick);
            // 
            // OpenFileDialog
            // 
            resources.ApplyResources(this.OpenFileDialog, "OpenFileDialog");
            // 
            // cmd_Ustawienia
            // 
            resources.ApplyResources(this.cmd_Ustawienia, "cmd_Ustawienia");
            this.cmd_Ustawienia.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.cmd_Ustawienia.Icon = ((System.Drawing.Icon)(resources.GetObject("cmd_Ustawienia.Icon")));
            this.cmd_Ustawienia.Name = "cmd_Ustawienia";
            this.cmd_Ustawienia.VisualStyle = Janus.Windows.UI.VisualStyle.Office2007;
            this.cmd_Ustawienia.Click += new System.EventHandler(this.cmd_Ustawienia_Click);
            // 
            // gridEXLog
            // 
            this.gridEXLog.AllowCardSizing = false;
            this.gridEXLog.AllowColumnDrag = false;
            this.gridEXLog.AllowDrop = true;
            resources.ApplyResources(this.gridEXLog, "gridEXLog");
            this.gridEXLog.CardWidth = 800;
            this.gridEXLog.ColumnAutoResize = true;
            this.gridEXLog.ColumnSetNavigation = Janus.Windows.GridEX.ColumnSetNavigation.Table;
            resources.ApplyResources(gridEXLog_DesignTimeLayout, "gridEXLog_DesignTimeLayout");
            this.gridEXLog.DesignTimeLayout = gridEXLog_DesignTimeLayout;
            this.gridEXLog.DynamicFiltering = true;
            this.gridEXLog.FilterMode = Janus.Windows.GridEX.FilterMode.Automatic;
            this.gridEXLog.FilterRowUpdateMode = Janus.Windows.GridEX.FilterRowUpdateMode.WhenValueChanges;
            this.gridEXLog.GridLineStyle = Janus.Windows.GridEX.GridLineStyle.Dotted;
            this.gridEXLog.GroupByBoxVisible = false;
            this.gridEXLog.GroupRowVisualStyle = Janus.Windows.GridEX.GroupRowVisualStyle.UseControlStyles;
            this.gridEXLog.HideSelection = Janus.Windows.GridEX.HideSelection.HighlightInactive;
            this.gridEXLog.ImageList = this.Obrazki;
            this.gridEXLog.Name = "gridEXLog";
            this.gridEXLog.NewRowPosition = Janus.Windows.GridEX.NewRowPosition.BottomRow;
            this.gridEXLog.OfficeColorScheme = Janus.Windows.GridEX.OfficeColorScheme.Custom;
            this.gridEXLog.PreviewRowFormatStyle.BackColor = System.Drawing.SystemColors.Window;
            this.gridEXLog.ScrollBars = Janus.Windows.GridEX.ScrollBars.Vertical;
            this.gridEXLog.TableSpacing = 8;
            this.gridEXLog.Tag = "Down";
            this.gridEXLog.VisualStyle = Janus.Windows.GridEX.VisualStyle.Office2007;
            this.gridEXLog.RowDoubleClick += new Janus.Windows.GridEX.RowActionEventHandler(this.gridEXLog_RowDoubleClick);
            this.gridEXLog.FormattingRow += new Janus.Windows.GridEX.RowLoadEventHandler(this.gridLogi_FormattingRow);
            // 
            // Obrazki
            // 
            this.Obrazki.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("Obrazki.ImageStream")));
            this.Obrazki.TransparentColor = System.Drawing.Color.Transparent;
            this.Obrazki.Images.SetKeyName(0, "STOP");
            this.Obrazki.Images.SetKeyName(1, "UWAGA");
            this.Obrazki.Images.SetKeyName(2, "INFO");
            this.Obrazki.Images.SetKeyName(3, "254239.png");
            this.Obrazki.Images.SetKeyName(4, "Action-ok-icon.png");
            this.Obrazki.Images.SetKeyName(5, "Actions-application-exit-icon.png");
            // 
            // mnu_Slownik
            // 
            this.mnu_Slownik.ImageScalingSize = new System.Drawing.Size(20, 20);
            this.mnu_Slownik.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnu_Frazy,
            this.mnu_Grupowanie,
            this.mnu_Uzgodnienia,
            this.mnu_Wyjatki,
            this.mnu_Tagi});
            this.mnu_Slownik.Name = "mnu_SlownikFKPozycje";
            resources.ApplyResources(this.mnu_Slownik, "mnu_Slownik");
            // 
            // mnu_Frazy
            // 
            this.mnu_Frazy.Name = "mnu_Frazy";
            resources.ApplyResources(this.mnu_Frazy, "mnu_Frazy");
            this.mnu_Frazy.Tag = "K";
            this.mnu_Frazy.Click += new System.EventHandler(this.cmd_frazy_Click);
            // 
            // mnu_Grupowanie
            // 
            this.mnu_Grupowanie.Name = "mnu_Grupowanie";
            resources.ApplyResources(this.mnu_Grupowanie, "mnu_Grupowanie");
            this.mnu_Grupowanie.Tag = "P";
            this.mnu_Grupowanie.Click += new System.EventHandler(this.cmd_grupowanie_Click);
            // 
            // mnu_Uzgodnienia
            // 
            this.mnu_Uzgodnienia.Name = "mnu_Uzgodnienia";
            resources.ApplyResources(this.mnu_Uzgodnienia, "mnu_Uzgodnienia");
            this.mnu_Uzgodnienia.Tag = "U";
            this.mnu_Uzgodnienia.Click += new System.EventHandler(this.cmd_uzgodnienia_Click);
            // 
            // mnu_Wyjatki
            // 
            this.mnu_Wyjatki.Name = "mnu_Wyjatki";
            resources.ApplyResources(this.mnu_Wyjatki, "mnu_Wyjatki");
            this.mnu_Wyjatki.Tag = "N";
            this.mnu_Wyjatki.Click += new System.EventHandler(this.cmd_Wyjatki_Click);
            // 
            // mnu_Tagi
            // 
            this.mnu_Tagi.Name = "mnu_Tagi";
            resources.ApplyResources(this.mnu_Tagi, "mnu_Tagi");
            this.mnu_Tagi.Click += new System.EventHandler(this.cmd_Tagi_Click);
            // 
            // StatusBar
            // 
            resources.ApplyResources(this.StatusBar, "StatusBar");
            this.StatusBar.Name = "StatusBar";
            uiStatusBarPanel1.AutoSize = System.Windows.Forms.StatusBarPanelAutoSize.Spring;
            uiStatusBarPanel1.BorderColor = System.Drawing.Color.Empty;
            uiStatusBarPanel1.Key = "";
            uiStatusBarPanel1.PanelType = Janus.Windows.UI.StatusBar.StatusBarPanelType.ProgressBar;
            resources.ApplyResources(uiStatusBarPanel1, "uiStatusBarPanel1");
            this.StatusBar.Panels.AddRange(new Janus.Windows.UI.StatusBar.UIStatusBarPanel[] {
            uiStatusBarPanel1});
            this.StatusBar.PanelsBorderColor = System.Drawing.SystemColors.ControlDark;
            // 
            // frm_Wyciagi
            // 
            this.AcceptButton = this.cmd_zaczytaj;
            resources.ApplyResources(this, "$this");
            this.BackColor = System.Drawing.SystemColors.Window;
            this.Controls.Add(this.StatusBar);
            this.Controls.Add(this.gridEXLog);
            this.Controls.Add(this.cmd_Ustawienia);
            this.Controls.Add(this.gridEXSystemy);
            this.Controls.Add(this.P_Opcje);
            this.Controls.Add(this.cmd_anuluj);
            this.Controls.Add(this.cmd_zaczytaj);
            this.Controls.Add(this.label15);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frm_Wyciagi";
            this.ShowInTaskbar = false;
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frm_Wyciagi_FormClosing);
            ((System.ComponentModel.ISupportInitialize)(this.P_Opcje)).EndInit();
            this.P_Opcje.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gridEXSystemy)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridEXLog)).EndInit();
            this.mnu_Slownik.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion
    }
}
