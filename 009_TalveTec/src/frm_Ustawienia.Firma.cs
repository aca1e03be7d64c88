/*
 * Loads, shows, edits and saves the company configuration row with Id 1, and manages the company's
 * bank-account list and detail panel on the settings form. ZaladujFirma fills the FirmaKonfig
 * table from sp_FIRMAKONFIG and WpiszDaneFirmy copies that row into the controls. EnableFirma
 * switches edit mode on and off, and ZapisFirma writes the control values back into the row,
 * pushes them to the database through a data adapter update, then reloads the table. Bank accounts
 * follow a similar path: ZaladujKontaBankowe fills KontaBankowe and rebuilds the explorer-bar
 * group, and WpiszDaneKB fills the detail panel for one account Id. The change handlers enable the
 * save buttons once a field is edited.
 */
#pragma warning disable CA1416

using System;
using System.Data;
using System.Data.SqlClient;
using System.Drawing;
using System.Windows.Forms;
using Janus.Windows.ExplorerBar;
using Janus.Windows.GridEX;

namespace TalveTec;

public partial class frm_Ustawienia : Form
{
    /// <summary>
    /// Copies row Id 1 of FirmaKonfig into the company controls. Name and NIP come from Aktywacja
    /// rather than the row, and the PrzepiszKontoZTransakcji flag comes from a separate query. If
    /// the row is missing the controls keep their current values. Save is disabled after all
    /// assignments, so a change handler that enabled it while the fields were filled is overridden.
    /// </summary>
    private void WpiszDaneFirmy()
    {
        var rows = Ds.Tables["FirmaKonfig"].Select("Id = 1");
        if (rows.Length != 0)
        {
            txt_NazwaFirma.Text = Aktywacja.KluczFirma;
            txt_MiastoFirma.Text = rows[0]["Miasto"].ToString();
            txt_UlicaFirma.Text = rows[0]["Ulica"].ToString();
            txt_NipFirma.Text = Aktywacja.KluczNip;
            txt_SMTPFirma.Text = rows[0]["smtp"].ToString();
            txt_LoginFirma.Text = rows[0]["Login"].ToString();
            txt_HasloFirma.Text = rows[0]["Haslo"].ToString();
            txt_EmailFirma.Text = rows[0]["nadawcaEmail"].ToString();
            chk_kontoZTransakcji.Checked =
                Convert.ToBoolean(WelvaNex.DajWartosc("select PrzepiszKontoZTransakcji from Tbl_FirmaKonfig"));
            txt_EmailNazwaFirma.Text = rows[0]["nadawcaNazwa"].ToString();
            txt_ParametrFK.Text = rows[0]["ParametrFK"].ToString();
            txt_PodzialWyciagu.Text = rows[0]["podzialwyciagu"].ToString();
            // The box is checked only when the stored value is not "0" and FKForte is on. Without
            // FKForte a stored 1 shows unchecked, and a later save then writes 0.
            if (rows[0]["CzyNazwaKontrahenta1"].ToString() != "0" && WelvaNex.FKForte)
                chk_NazwaKontrahenta.Checked = true;
            else
                chk_NazwaKontrahenta.Checked = false;
            // A non-zero Tryb selects op_ZnacznikiFK only under FKForte; every other case selects
            // op_Normalny. ZapisFirma derives Tryb from op_Normalny alone.
            if (rows[0]["Tryb"].ToString() != "0" && WelvaNex.FKForte)
                op_ZnacznikiFK.Checked = true;
            else
                op_Normalny.Checked = true;
            // The value goes through Int16 before the decimal the numeric control needs. A DBNull
            // or a value outside the Int16 range throws here.
            txt_IloscAkceptacji.Value = Convert.ToDecimal(Convert.ToInt16(rows[0]["IloscAkceptacji"]));
            // Flags are matched by substring, so a stored "0,65" checks both chk_Pusty and chk_A;
            // the empty flag "0" is matched only as a whole list item.
            string flags = rows[0]["Znaczniki"].ToString();
            chk_Pusty.Checked = Array.IndexOf(flags.Split(','), "0") >= 0;
            chk_A.Checked = flags.IndexOf("65") >= 0;
            chk_B.Checked = flags.IndexOf("66") >= 0;
            chk_C.Checked = flags.IndexOf("67") >= 0;
            chk_D.Checked = flags.IndexOf("68") >= 0;
            chk_E.Checked = flags.IndexOf("69") >= 0;
            chk_F.Checked = flags.IndexOf("70") >= 0;
            chk_G.Checked = flags.IndexOf("71") >= 0;
            chk_H.Checked = flags.IndexOf("72") >= 0;
            chk_I.Checked = flags.IndexOf("73") >= 0;
            chk_J.Checked = flags.IndexOf("74") >= 0;
            chk_K.Checked = flags.IndexOf("75") >= 0;
            chk_L.Checked = flags.IndexOf("76") >= 0;
            chk_M.Checked = flags.IndexOf("77") >= 0;
            chk_N.Checked = flags.IndexOf("78") >= 0;
            chk_O.Checked = flags.IndexOf("79") >= 0;
            chk_P.Checked = flags.IndexOf("80") >= 0;
            chk_Q.Checked = flags.IndexOf("81") >= 0;
            chk_R.Checked = flags.IndexOf("82") >= 0;
            chk_S.Checked = flags.IndexOf("83") >= 0;
            chk_T.Checked = flags.IndexOf("84") >= 0;
            chk_U.Checked = flags.IndexOf("85") >= 0;
            chk_W.Checked = flags.IndexOf("86") >= 0;
            chk_X.Checked = flags.IndexOf("87") >= 0;
            chk_Y.Checked = flags.IndexOf("88") >= 0;
            chk_Z.Checked = flags.IndexOf("89") >= 0;
        }

        rows = null;
        txt_NazwaFirma.Select();
        cmd_ZapiszFirma.Enabled = false;
    }

    /// <summary>
    /// Asks for confirmation first. Only after a successful save does it reread Aktywacja, which
    /// supplies the name and NIP shown, disable Save and reset the edit caption. After a failed
    /// save the form stays in edit mode so the user can try again.
    /// </summary>
    private void cmd_ZapiszFirma_Click(object sender, EventArgs e)
    {
        if (MessageBox.Show("Czy na pewno zapisać?", "Uwaga...", MessageBoxButtons.YesNo) ==
            DialogResult.No) return;
        if (ZapisFirma())
        {
            Aktywacja.ZaczytajDaneAktywacji();
            cmd_ZapiszFirma.Enabled = false;
            cmd_EdytujFirma.Text = "Edytuj";
        }
    }

    /// <summary>
    /// Shared change handler: any edit enables Save, whether or not the form is in edit mode.
    /// </summary>
    private void ZmianaDanychFirma(object sender, EventArgs e)
    {
        cmd_ZapiszFirma.Enabled = true;
    }

    /// <summary>
    /// Reloads FirmaKonfig by executing sp_FIRMAKONFIG; on an error only a message is shown and the
    /// table may be left empty.
    /// </summary>
    private void ZaladujFirma()
    {
        var sqlStr = "";
        sqlStr = "exec sp_FIRMAKONFIG";
        var dataAdapter = new SqlDataAdapter(sqlStr, WelvaNex.CurrCnnStr);
        try
        {
            // Fill adds the result rows to an existing table, so the old rows are cleared first to
            // keep a single Id 1 row.
            if (Ds.Tables["FirmaKonfig"] != null) Ds.Tables["FirmaKonfig"].Rows.Clear();
            dataAdapter.Fill(Ds, "FirmaKonfig");
            dataAdapter.Dispose();
        }
        catch
        {
            MessageBox.Show("Podczas pobierania danych firmy wystąpiły błędy!");
        }
        finally
        {
            dataAdapter.Dispose();
        }
    }

    /// <summary>
    /// Writes the form into row Id 1, sends it with an explicit UPDATE command, reloads the table
    /// and may ask for a restart. It returns true only when every step succeeds. Any exception,
    /// such as a missing row, non-numeric PodzialWyciagu or an SQL error, is shown as a message and
    /// returns false. The cursor is reset in every case.
    /// </summary>
    private bool ZapisFirma()
    {
        var result = false;

        try
        {
            var sqlString = "";
            sqlString = "exec sp_FirmaKonfig";
            // Row Id 1 must exist. An empty result makes the next line throw, and the catch below
            // handles it.
            DataRow[] dataRows = Ds.Tables["FirmaKonfig"].Select("Id=1");
            // The previous Tryb, acceptance count and flags are captured before the row is
            // overwritten, for the restart check after saving.
            int current_Tryb = Convert.ToInt16(dataRows[0]["Tryb"]);
            int current_IloscAkceptacji = Convert.ToInt16(dataRows[0]["IloscAkceptacji"]);
            var current_Znaczniki = dataRows[0]["Znaczniki"].ToString();

            dataRows[0]["Ulica"] = txt_UlicaFirma.Text;
            dataRows[0]["Miasto"] = txt_MiastoFirma.Text;
            dataRows[0]["Tryb"] = op_Normalny.Checked ? 0 : 1;
            dataRows[0]["IloscAkceptacji"] = txt_IloscAkceptacji.Value;
            dataRows[0]["smtp"] = txt_SMTPFirma.Text;
            dataRows[0]["Login"] = txt_LoginFirma.Text;
            dataRows[0]["Haslo"] = txt_HasloFirma.Text;
            dataRows[0]["nadawcaEmail"] = txt_EmailFirma.Text;
            dataRows[0]["PrzepiszKontoZTransakcji"] = chk_kontoZTransakcji.Checked;
            dataRows[0]["nadawcaNazwa"] = txt_EmailNazwaFirma.Text;
            dataRows[0]["ParametrFK"] = txt_ParametrFK.Text;
            // Empty or non-numeric text throws a FormatException here. The fields already assigned
            // above stay changed in the in-memory row, but nothing reaches the database.
            dataRows[0]["podzialwyciagu"] = Convert.ToInt32(txt_PodzialWyciagu.Text);
            dataRows[0]["CzyNazwaKontrahenta1"] = chk_NazwaKontrahenta.Checked ? 1 : 0;
            // Flags are rebuilt in a fixed order, each with a leading comma that is stripped
            // afterwards. Example: Pusty, A and C checked gives ",0,65,67", stored as "0,65,67";
            // nothing checked stores "".
            var s_Flags = "";
            if (chk_Pusty.Checked) s_Flags += ",0";
            if (chk_A.Checked) s_Flags += ",65";
            if (chk_B.Checked) s_Flags += ",66";
            if (chk_C.Checked) s_Flags += ",67";
            if (chk_D.Checked) s_Flags += ",68";
            if (chk_E.Checked) s_Flags += ",69";
            if (chk_F.Checked) s_Flags += ",70";
            if (chk_G.Checked) s_Flags += ",71";
            if (chk_H.Checked) s_Flags += ",72";
            if (chk_I.Checked) s_Flags += ",73";
            if (chk_J.Checked) s_Flags += ",74";
            if (chk_K.Checked) s_Flags += ",75";
            if (chk_L.Checked) s_Flags += ",76";
            if (chk_M.Checked) s_Flags += ",77";
            if (chk_N.Checked) s_Flags += ",78";
            if (chk_O.Checked) s_Flags += ",79";
            if (chk_P.Checked) s_Flags += ",80";
            if (chk_Q.Checked) s_Flags += ",81";
            if (chk_R.Checked) s_Flags += ",82";
            if (chk_S.Checked) s_Flags += ",83";
            if (chk_T.Checked) s_Flags += ",84";
            if (chk_U.Checked) s_Flags += ",85";
            if (chk_W.Checked) s_Flags += ",86";
            if (chk_X.Checked) s_Flags += ",87";
            if (chk_Y.Checked) s_Flags += ",88";
            if (chk_Z.Checked) s_Flags += ",89";
            if (s_Flags.Length > 0) s_Flags = s_Flags.Substring(1);
            dataRows[0]["Znaczniki"] = s_Flags;

            var dataAdapter = new SqlDataAdapter(sqlString,
                WelvaNex.CurrCnnStr);

            var firmaSqlConnection = new SqlConnection(WelvaNex.CurrCnnStr);
            firmaSqlConnection.Open();
            var sqlCommand = new SqlCommand();
            // One command runs two statements. It sets name and NIP in tbl_wersja row 1 and the
            // configuration in tbl_FirmaKonfig row 1.
            sqlCommand.CommandText = "update tbl_wersja set Firma = @Firma ,nip = @Nip where id = 1 " +
                "UPDATE  tbl_FirmaKonfig set CzyNazwaKontrahenta1 = @CzyNazwaKontrahenta1, ParametrFK = @ParametrFK, Tryb = @Tryb, Znaczniki = @Znaczniki, IloscAkceptacji = @IloscAkceptacji, Ulica = @Ulica, Miasto = @Miasto, smtp = @smtp, login = @login, haslo = @haslo, NadawcaEmail = @NadawcaEmail, NadawcaNazwa = @NadawcaNazwa,PodzialWyciagu = @PodzialWyciagu, PrzepiszKontoZTransakcji = @PrzepiszKontoZTransakcji where id = 1";
            sqlCommand.Parameters.AddWithValue("@Firma", txt_NazwaFirma.Text);
            sqlCommand.Parameters.AddWithValue("@Nip", txt_NipFirma.Text);
            // Name and NIP get fixed values from the text boxes. The remaining parameters are
            // bound by source column, so Update takes their values from the modified FirmaKonfig
            // row.
            sqlCommand.Parameters.Add(new SqlParameter("@Znaczniki", SqlDbType.VarChar, 200, "Znaczniki"));
            sqlCommand.Parameters.Add(new SqlParameter("@Tryb", SqlDbType.Int, 4, "Tryb"));
            sqlCommand.Parameters.Add(new SqlParameter("@IloscAkceptacji", SqlDbType.Int, 4, "IloscAkceptacji"));
            sqlCommand.Parameters.Add(new SqlParameter("@Miasto", SqlDbType.VarChar, 200, "Miasto"));
            sqlCommand.Parameters.Add(new SqlParameter("@Ulica", SqlDbType.VarChar, 200, "Ulica"));
            sqlCommand.Parameters.Add(new SqlParameter("@smtp", SqlDbType.VarChar, 200, "smtp"));
            sqlCommand.Parameters.Add(new SqlParameter("@login", SqlDbType.VarChar, 200, "login"));
            sqlCommand.Parameters.Add(new SqlParameter("@haslo", SqlDbType.VarChar, 200, "haslo"));
            sqlCommand.Parameters.Add(new SqlParameter("@NadawcaNazwa", SqlDbType.VarChar, 200, "NadawcaNazwa"));
            sqlCommand.Parameters.Add(new SqlParameter("@NadawcaEmail", SqlDbType.VarChar, 200, "NadawcaEmail"));
            sqlCommand.Parameters.Add(new SqlParameter("@ParametrFK", SqlDbType.VarChar, 100, "ParametrFK"));
            sqlCommand.Parameters.Add(new SqlParameter("@CzyNazwaKontrahenta1", SqlDbType.TinyInt, 2,
                "CzyNazwaKontrahenta1"));
            sqlCommand.Parameters.Add(new SqlParameter("@PodzialWyciagu", SqlDbType.Int, 2, "PodzialWyciagu"));
            sqlCommand.Parameters.Add(new SqlParameter("@PrzepiszKontoZTransakcji", SqlDbType.Bit, 1,
                "PrzepiszKontoZTransakcji"));
            sqlCommand.Connection = firmaSqlConnection;
            dataAdapter.UpdateCommand = sqlCommand;
            // Update runs UpdateCommand for each modified row of FirmaKonfig; here that is the Id
            // 1 row changed above.
            dataAdapter.Update(Ds, "FirmaKonfig");
            // The table is cleared and refilled from the procedure, so later reads see what the
            // database now holds.
            if (Ds.Tables["FirmaKonfig"] != null) Ds.Tables["FirmaKonfig"].Rows.Clear();
            dataAdapter.Fill(Ds, "FirmaKonfig");
            sqlCommand.Dispose();
            firmaSqlConnection.Close();
            firmaSqlConnection.Dispose();
            dataAdapter.Dispose();


            EnableFirma(false);
            // A changed Tryb always asks for a restart. Otherwise, in FK-marker mode, a changed
            // acceptance count or flag string asks for one. The flags are compared as strings: a
            // stored "65,0" against the rebuilt "0,65" counts as a change.
            if (current_Tryb !=
                (op_Normalny.Checked ? 0 : 1))
            {
                MessageBox.Show("Aby zmiany odniosły skutek konieczne jest ponowne uruchomienie programu!",
                    "Zmiana warunków pracy programu...", MessageBoxButtons.OK,
                    MessageBoxIcon.Exclamation);
            }
            else
            {
                if (op_ZnacznikiFK.Checked)
                {
                    if (current_IloscAkceptacji !=
                        (int)txt_IloscAkceptacji.Value ||
                        s_Flags != current_Znaczniki)
                    {
                        MessageBox.Show(
                            "Aby zmiany odniosły skutek konieczne jest ponowne uruchomienie programu!",
                            "Zmiana warunków pracy programu...", MessageBoxButtons.OK,
                            MessageBoxIcon.Exclamation);
                    }
                }
            }

            return true;
        }
        catch (Exception appEx)
        {
            MessageBox.Show(appEx.Message);
        }
        finally
        {
            Cursor.Current = Cursors.Default;
        }

        // Reached only after an exception, so it returns false.
        return result;
    }

    /// <summary>
    /// Fills city and street from the integration database. A null or empty BazaFK shows the same
    /// message and does nothing else.
    /// </summary>
    private void cmd_SynchronizujFirma_Click(object sender, EventArgs e)
    {
        if (WelvaNex.BazaFK == null)
        {
            MessageBox.Show("Brak definicji danych integracji - proszę wprowadzić dane ręcznie",
                "Synchronizacja danych firmy", MessageBoxButtons.OK, MessageBoxIcon.Hand);
        }
        else
        {
            if (WelvaNex.BazaFK == "")
                MessageBox.Show("Brak definicji danych integracji - proszę wprowadzić dane ręcznie",
                    "Synchronizacja danych firmy", MessageBoxButtons.OK, MessageBoxIcon.Hand);
            else
            {
                Cursor.Current = Cursors.WaitCursor;
                var integracja = new Integracja();
                var dane_firmy = integracja.SynchronizacjaDanychFirmy();
                integracja = null;
                // A non-empty first element counts as success. Elements 2 and 3 hold city and
                // street. The form enters edit mode with Save enabled, because nothing is stored
                // until the user saves.
                if (dane_firmy[0] != "")
                {
                    txt_MiastoFirma.Text = dane_firmy[2];
                    txt_UlicaFirma.Text = dane_firmy[3];
                    cmd_ZapiszFirma.Enabled = true;

                    EnableFirma(true);
                    cmd_EdytujFirma.Text = "Anuluj";
                    cmd_ZapiszFirma.Enabled = true;
                    MessageBox.Show(
                        "Operacja zakończona prawidłowo, aby zmiany odniosły skutek należy dokonać zapisu danych przyciskiem Zapisz.",
                        "Synchronizacja danych firmy...", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                }
            }
        }
    }

    /// <summary>
    /// Switches the company fields between read-only and editable, with the sync button enabled
    /// only outside edit mode. The acceptance count and the flag checkboxes are not set here.
    /// </summary>
    private void EnableFirma(bool enable)
    {
        cmd_SynchronizujFirma.Enabled = !enable;
        
        // The program-mode panel needs edit mode, FKForte and the AdministracjaParametrami
        // permission, all three.
        P_TrybProgramu.Enabled = enable && WelvaNex.FKForte && WelvaNex.ZwrocUprawnienie(WelvaNex.E_Uprawnienia.AdministracjaParametrami, DaneUsera.Uprawnienia, false);
        txt_NazwaFirma.Enabled = enable;
        txt_UlicaFirma.Enabled = enable;
        txt_MiastoFirma.Enabled = enable;
        txt_SMTPFirma.Enabled = enable;
        txt_LoginFirma.Enabled = enable;
        txt_HasloFirma.Enabled = enable;
        txt_EmailFirma.Enabled = enable;
        txt_EmailNazwaFirma.Enabled = enable;
        txt_ParametrFK.Enabled = enable;
        chk_NazwaKontrahenta.Enabled = enable;
        txt_PodzialWyciagu.Enabled = enable;
        chk_kontoZTransakcji.Enabled = enable;
        // Without FKForte the mail fields and the contractor-name option stay disabled even in
        // edit mode.
        if (!WelvaNex.FKForte)
        {
            txt_SMTPFirma.Enabled = false;
            txt_LoginFirma.Enabled = false;
            txt_HasloFirma.Enabled = false;
            txt_EmailFirma.Enabled = false;
            txt_EmailNazwaFirma.Enabled = false;
            chk_NazwaKontrahenta.Enabled = false;
        }

        // NIP is editable only when the licence GUID equals this fixed value, edit mode is on and
        // BazaDemo.CzyDEMO is true.
        var DBGuid = WelvaNex.DajWartosc("select Guid from tbl_licencje");
        if (DBGuid == "989a70c3-5e64-4405-8f3e-2582c1f273bb" & enable && BazaDemo.CzyDEMO)
            txt_NipFirma.Enabled = true;
        else
            txt_NipFirma.Enabled = false;
    }

    /// <summary>
    /// The button caption holds the state. "Edytuj" enters edit mode. Any other caption leaves edit
    /// mode and refills the controls from the in-memory row, discarding unsaved edits.
    /// </summary>
    private void cmd_EdytujFirma_Click(object sender, EventArgs e)
    {
        if (cmd_EdytujFirma.Text == "Edytuj")
        {
            EnableFirma(true);
            cmd_EdytujFirma.Text = "Anuluj";
        }
        else
        {
            EnableFirma(false);
            WpiszDaneFirmy();
            cmd_EdytujFirma.Text = "Edytuj";
        }
    }

    /// <summary>
    /// Synchronizes bank accounts from the integration database. BazaFK must be non-null and
    /// non-empty, and SystemyBankowe must exist with at least one row. After the sync, accounts are
    /// reloaded, the list panel is shown and the bar is rebuilt. Any exception is swallowed, so the
    /// success message appears only if all steps finish. The cursor is reset in the finally block.
    /// </summary>
    private void cmd_SynchronizujKB_Click(object sender, EventArgs e)
    {
        if (WelvaNex.BazaFK == null)
        {
            MessageBox.Show("Brak definicji danych integracji", "Synchronizacja kont bankowych", MessageBoxButtons.OK,
                MessageBoxIcon.Hand);
        }
        else
        {
            if (WelvaNex.BazaFK == "")
            {
                MessageBox.Show("Brak definicji danych integracji", "Synchronizacja kont bankowych", MessageBoxButtons.OK,
                    MessageBoxIcon.Hand);
            }
            else
            {
                // A missing table and an empty table get the same message.
                if (Ds.Tables["SystemyBankowe"] == null)
                {
                    MessageBox.Show(
                        "Synchronizacja nie jest możliwa, gdyż nie zostały zdefiniowane żadne systemy bankowe. \nAby naprawić problem wybierz zakładkę Systemy bankowe z okna Ustawień i zdefiniuj co najmniej jeden system.",
                        "Synchronizacja kont bankowych...");
                }
                else if (Ds.Tables["SystemyBankowe"].Rows.Count < 1)
                {
                    MessageBox.Show(
                        "Synchronizacja nie jest możliwa, gdyż nie zostały zdefiniowane żadne systemy bankowe. \nAby naprawić problem wybierz zakładkę Systemy bankowe z okna Ustawień i zdefiniuj co najmniej jeden system.",
                        "Synchronizacja kont bankowych...");
                } else
                {
                    var kursorek2 = new Kursorek2(Kursorek2.E_Kursorki.IDC_WAIT, this);
                    try
                    {
                        var integracja = new Integracja();
                        kursorek2.ZerujKursor(this);
                        integracja.SynchronizacjaKontBankowych();
                        kursorek2.UstawKursor(Kursorek2.E_Kursorki.IDC_WAIT, this);
                        integracja = null;
                        ZaladujKontaBankowe();
                        UstawWidocznyPanel(E_Panel.KontaBankowe);
                        ListaKontBankowychBarEx();
                        kursorek2.ZerujKursor(this);
                        MessageBox.Show("Operacja została wykonana prawidłowo!");
                    }
                    catch
                    {
                    }
                    finally
                    {
                        kursorek2.ZerujKursor(this);
                        kursorek2 = null;
                    }
                }
            }
        }
    }

    /// <summary>
    /// Reloads KontaBankowe from sp_KONTABANKOWE, clearing old rows first as ZaladujFirma does. It
    /// then rebuilds the explorer-bar group and binds gridEX3 to the table's default view.
    /// </summary>
    private void ZaladujKontaBankowe()
    {
        var sqlStr = "";
        sqlStr = "exec sp_KONTABANKOWE";
        var dataAdapter = new SqlDataAdapter(sqlStr, WelvaNex.CurrCnnStr);
        try
        {
            if (Ds.Tables["KontaBankowe"] != null) Ds.Tables["KontaBankowe"].Rows.Clear();

            dataAdapter.Fill(Ds, "KontaBankowe");
            ListaKontBankowychBarEx();
            gridEX3.DataSource = Ds.Tables["KontaBankowe"].DefaultView;
            gridEX3.Refresh();
            dataAdapter.Dispose();
        }
        catch
        {
            MessageBox.Show("Podczas pobierania listy kont bankowych wystąpiły błędy!");
        }
        finally
        {
            dataAdapter.Dispose();
        }
    }

    /// <summary>
    /// Rebuilds the KontaBankowe explorer-bar group with one item per account. Any error, such as a
    /// missing group or table, is swallowed and may leave the group partly filled.
    /// </summary>
    private void ListaKontBankowychBarEx()
    {
        try
        {
            ExBar.Groups["KontaBankowe"].Items.Clear();
            var e_DataRows = Ds.Tables["KontaBankowe"].Select();
            foreach (var e_DataRow in e_DataRows)
            {
                // Each item shows the Symbol with image index 18. The account Id is kept as a
                // string in Tag.
                var explorerBarItemx =
                    new ExplorerBarItem(Convert.ToString(e_DataRow["Symbol"]), 18);
                explorerBarItemx.Key = "KontaBankowe";
                explorerBarItemx.Tag = Convert.ToString(e_DataRow["Id"]);
                ExBar.Groups["KontaBankowe"].Items.Add(explorerBarItemx);
            }
        }
        catch
        {
        }
    }

    /// <summary>
    /// The caption "Anuluj" means unsaved detail edits: they are reverted from the stored row for
    /// Lab_IdKB and Save is disabled. With any other caption the detail panel is set and then the
    /// list panel.
    /// </summary>
    private void cmd_ListaKB_Click(object sender, EventArgs e)
    {
        if (cmd_ListaKB.Text == "Anuluj")
        {
            cmd_ListaKB.Text = "Lista";
            cmd_ZapiszKB.Enabled = false;
            WpiszDaneKB(Lab_IdKB.Text);
        }
        else
        {
            UstawWidocznyPanel(E_Panel.KontaBankoweSzczegol);
            UstawWidocznyPanel(E_Panel.KontaBankowe);
        }
    }

    /// <summary>
    /// Opens the detail panel for the account under the mouse. Only a hit on a cell opens it; other
    /// grid areas only toggle the cursor.
    /// </summary>
    private void gridEX3_DoubleClick(object sender, EventArgs e)
    {
        WelvaNex.ZwrocUprawnienie(WelvaNex.E_Uprawnienia.SystemyBankowe, DaneUsera.Uprawnienia, true);
        Cursor.Current = Cursors.WaitCursor;
        var s_IdKB = "0";
        Point lpPoint = default(Point);
        // The screen cursor position is converted to gridEX3 client coordinates, the form HitTest
        // expects.
        GetCursorPos(ref lpPoint);
        ScreenToClient(gridEX3.Handle, ref lpPoint);
        var hiresult = gridEX3.HitTest(lpPoint.X, lpPoint.Y);
        if (hiresult == GridArea.Cell)
        {
            s_IdKB = Convert.ToString(gridEX3.GetValue("Id"));
            EnableKB(false);
            UstawWidocznyPanel(E_Panel.KontaBankoweSzczegol);
            WpiszDaneKB(s_IdKB);
        }

        Cursor.Current = Cursors.Default;
    }


    /// <summary>
    /// Fills the bank-account detail panel for one Id. An empty Id becomes "0". When no row
    /// matches, as for "0", the panel is cleared for a new account. Lab_IdKB keeps the Id so the
    /// cancel path in cmd_ListaKB_Click can refill it.
    /// </summary>
    private void WpiszDaneKB(string s_IdKB)
    {
        if (s_IdKB == "") s_IdKB = "0";

        // The Id is concatenated into the filter expression, so it must be numeric text or Select
        // throws.
        DataRow[] rows = Ds.Tables["KontaBankowe"].Select("Id = " + s_IdKB);

        if (rows.Length != 0)
        {
            Lab_InfoKB.Text = rows[0]["Symbol"] + " (" + rows[0]["Konto"] + ")";

            txt_SymbolKB.Text = rows[0]["Symbol"].ToString();
            txt_KontoBankoweKB.Text = rows[0]["Konto"].ToString();
            txt_NazwaBankuKB.Text = rows[0]["Bank"].ToString();
            txt_KrajKB.Text = rows[0]["Kraj"].ToString();
            txt_MiastoKB.Text = rows[0]["Miasto"].ToString();
            txt_UlicaKB.Text = rows[0]["Ulica"].ToString();
            txt_SwiftKB.Text = rows[0]["SWIFT"].ToString();
            txt_NazwaKontaKB.Text = rows[0]["OdpowiednikTekstowy"].ToString();

            // KontoFK holds up to three '?'-separated parts: account, flag and day count. Example:
            // "130-1?1?30" gives account "130-1", the box checked and 30 days; a plain "130-1"
            // gives 14 days, unchecked.
            string[] fk_tokens = rows[0]["KontoFK"].ToString().Split("?".ToCharArray());

            txt_KontoFKKB.Text = fk_tokens[0];
            multiColumnCmbKontoBankowe.Value = rows[0]["idKontaVat"].ToString();
            chk_czySP.Checked = Convert.ToBoolean(rows[0]["SplitPayment"].ToString());
            var selectedRow = (DataRowView)multiColumnCmbKontoBankowe.SelectedItem;
            // Reads the ID of the row selected after setting idKontaVat, with "0" when nothing is
            // selected, and loads the VAT accounts for it.
            var idKonta = selectedRow?["ID"]?.ToString() ?? "0";
            ZaladujKontaVAT(idKonta);
            // With more than one part the flag is read; the day count is read when a third part
            // exists, otherwise it defaults to 14.
            if (fk_tokens.Length > 1)
            {
                txt_KontoFKKBDni.Text = fk_tokens.Length > 2 ? fk_tokens[2] : "14";
                // The flag part must be integer text; any non-zero value checks the box.
                chk_KontoFKKBTr.Checked = Convert.ToBoolean(Convert.ToInt16(fk_tokens[1]));
            }
            else
            {
                txt_KontoFKKBDni.Text = "14";
                chk_KontoFKKBTr.Checked = Convert.ToBoolean(0);
            }

            cmb_SystemBankowyKB.SelectedValue = rows[0]["IDSystem"].ToString();


            // Selects the document whose text before " -" equals the stored DokumentFK. Items with
            // no hyphen, or one at position 0, are skipped; with no match the selection is
            // unchanged.
            var s_rejestr = rows[0]["DokumentFK"].ToString();
            for (var i = 0; i < cmb_DokumentyKB.Items.Count; i++)
                if (cmb_DokumentyKB.Items[i].Text.IndexOf("-") > 0)
                {
                    // Cutting one character before the hyphen drops the space. Example: "WB - [WB]
                    // wyciąg bankowy" has the hyphen at 3, so "WB" is compared.
                    if (s_rejestr == cmb_DokumentyKB.Items[i].Text.Substring(0,
                            cmb_DokumentyKB.Items[i].Text.IndexOf("-") - 1))
                        cmb_DokumentyKB.SelectedIndex = i;
                }

            Lab_IdKB.Text = s_IdKB;

            
            PobierzUprawnienia();
        }
        else
        {
            // The day count, the flag checkbox, split payment and the VAT account are not reset
            // for a new account.
            Lab_InfoKB.Text = "Dodawanie nowego konta bankowego firmy";
            txt_SymbolKB.Text = "";
            txt_KontoBankoweKB.Text = "";
            txt_NazwaBankuKB.Text = "";
            txt_KrajKB.Text = "";
            txt_MiastoKB.Text = "";
            txt_UlicaKB.Text = "";
            txt_SwiftKB.Text = "";
            txt_NazwaKontaKB.Text = "";
            txt_KontoFKKB.Text = "";

            if (cmb_SystemBankowyKB.Items.Count > 0) cmb_SystemBankowyKB.SelectedIndex = 0;
            if (cmb_DokumentyKB.Items.Count > 0) cmb_DokumentyKB.SelectedIndex = 0;
            Lab_IdKB.Text = s_IdKB;
        }

        rows = null;
        txt_SymbolKB.Select();
        cmd_ZapiszKB.Enabled = false;
        cmd_ListaKB.Text = "Lista";
    }

    /// <summary>
    /// Binds the bank-system combo to SystemyBankowe, showing Nazwa with Id as value, then loads
    /// the split-payment accounts. An error shows the exception text followed by a generic message.
    /// </summary>
    private void ZaladujDostepneKontaBankowe()
    {
        try
        {
            var checkBox = new MyCheckBox();
            checkBox.CreateControl();
            checkBox.Location = uiButton1.Location;
            cmb_SystemBankowyKB.DataSource = Ds.Tables["SystemyBankowe"].DefaultView;
            cmb_SystemBankowyKB.DisplayMember = "Nazwa";
            cmb_SystemBankowyKB.ValueMember = "Id";
            cmb_SystemBankowyKB.Refresh();
            ZaladujDostepneKontaSplitPayment();
        }
        catch (Exception sqlEx)
        {
            MessageBox.Show(sqlEx.Message);
            MessageBox.Show("Podczas pobierania listy kont bankowych firmy wystąpiły błędy!");
        }
    }

    /// <summary>
    /// Loads the FK document list only once, because an already bound combo returns at once. If an
    /// exception is swallowed the combo stays unbound and the next call tries again.
    /// </summary>
    private void ZaladujDostepneDokumentyFK()
    {
        if (cmb_DokumentyKB.DataSource != null) return;
        // Only an empty BazaFK takes this branch; a null one goes on to the integration checks.
        if (WelvaNex.BazaFK == "")
        {
            string[] dokumenty = { "WB - [WB] wyciąg bankowy" };
            cmb_DokumentyKB.DataSource = dokumenty;
        }
        else
        {
            var kursorek2 = new Kursorek2(Kursorek2.E_Kursorki.IDC_WAIT, this);
            try
            {
                // The integration list is used only for one of the three cooperation modes with a
                // passing integration check. Every other case falls back to the single default
                // document.
                if (WelvaNex.WspolpracaFKForte || WelvaNex.WspolpracaPremium || WelvaNex.WspolpracaSage50C)
                {
                    if (Integracja.SprawdzCzyIntegracjaJestOK())
                    {
                        var integracja = new Integracja();
                        var dokumenty = integracja.ListaDokumentowFK();
                        cmb_DokumentyKB.DataSource = dokumenty;
                        integracja = null;
                    }
                    else
                    {
                        string[] dokumenty = { "WB - [WB] wyciąg bankowy" };
                        cmb_DokumentyKB.DataSource = dokumenty;
                    }
                }
                else
                {
                    string[] dokumenty = { "WB - [WB] wyciąg bankowy" };
                    cmb_DokumentyKB.DataSource = dokumenty;
                }

                cmb_DokumentyKB.Refresh();
            }
            catch
            {
            }
            finally
            {
                kursorek2.ZerujKursor(this);
                kursorek2 = null;
            }
        }
    }

    /// <summary>
    /// Enables Save and sets the list button to "Anuluj", so that button then acts as cancel. It
    /// also updates the split-payment controls from the state of chk_czySP.
    /// </summary>
    private void ZmianaDanychKB(object sender, EventArgs e)
    {
        cmd_ZapiszKB.Enabled = true;
        cmd_ListaKB.Text = "Anuluj";
        // Unchecked and enabled: VAT account selection and its labels become editable.
        if (!chk_czySP.Checked && chk_czySP.Enabled)
        {
            multiColumnCmbKontoBankowe.Enabled = true;
            grbx_SplitPayment.Enabled = true;
            Lab_BankEdit.Enabled = true;
            Lab_KontoEdit.Enabled = true;
            etykieta_konto.Enabled = true;
            etykieta_nazwaBanku.Enabled = true;
        }

        // Unchecked and disabled keeps the split-payment group disabled.
        if (!chk_czySP.Checked && !chk_czySP.Enabled) grbx_SplitPayment.Enabled = false;
        // Checked and enabled clears the chosen VAT account and disables the group. Checked and
        // disabled changes nothing.
        if (chk_czySP.Checked && chk_czySP.Enabled)
        {
            multiColumnCmbKontoBankowe.Value = null;
            grbx_SplitPayment.Enabled = false;
        }
    }


}
