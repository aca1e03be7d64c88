/*
 * Builds the SQL for listing transfer items in a date range, switches the item detail panel
 * between read-only and edit, loads one item's VAT limits, sets a marker on many items at once,
 * fills the beneficiary fields from a contractor, employee or office row, and checks the setup
 * before a new transfer is added. Editing goes through Edycja, which checks the user's permission
 * and takes a record lock on the shared xCon before EnablePozycje unlocks the controls. The
 * methods share form state: the query text sSqlPozycje, the cached Ds.Tables["Pozycje"], MaxVAT
 * and ProporcjaVAT, and GKonto, GBank and GSWIFT, which carry the account chosen in the
 * bank-account dialog. FindPozycjeDaty only builds sSqlPozycje and runs no query.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Windows.Forms;
using TalveTec.Properties;
using Janus.Windows.CalendarCombo;
using Janus.Windows.EditControls;
using Janus.Windows.ExplorerBar;
using Janus.Windows.GridEX;
using Janus.Windows.GridEX.EditControls;

namespace TalveTec
{
  public partial class frm_Przelewy : Form
    {
        /// <summary>
        /// Sets sSqlPozycje to items whose status has neither bit 2 nor bit 4 set ((status &amp; 6)
        /// = 0) and whose Termin falls between the start of DTO's day and 23:59:59 of DTD's day.
        /// When DTO and DTD are the same day, this covers that whole day. Each row gets bit 256 of
        /// status as the bit column ZT, the bank system name and cost, and display names for its
        /// creator, modifier and sender.
        /// </summary>
        private void FindPozycjeDaty(DateTime DTO, DateTime DTD)
        {
            // "set dateformat ymd" and style 120 make SQL Server read the yyyy-MM-dd literals the
            // same way on any server language. For the modifier and sender, the '^^^^' test adds
            // the brackets around the login only when a user row was joined. A missing modifier
            // therefore gives " " rather than " ()". The creator's name always gets brackets.
            sSqlPozycje = "set dateformat ymd Select cast((p.status & 256) as bit) as ZT, "+sqlBL +@",  p.*,convert(varchar(19), datautworzenia,121 ) as sDataUtworzenia ,convert(varchar(19), dataModyfikacji,121 ) as sDataModyfikacji,convert(varchar(19), dataWyslania,121 ) as sDataWyslania, isnull(u1.Nazwisko, '') + ' ' + isnull(u1.imie,'') + ' (' + isnull(u1.login,'') + ')' as sUtworzyl,"
                          + @"isnull(u2.Nazwisko, '') + ' ' + isnull(u2.imie,'') + case when isnull(u2.login,'^^^^') <> '^^^^' then ' (' else '' end + isnull(u2.login,'') + case when isnull(u2.login,'^^^^') <> '^^^^' then ')' else '' end  as sModyfikowal,isnull(u3.Nazwisko, '') + ' ' + isnull(u3.imie,'') + case when isnull(u3.login,'^^^^') <> '^^^^' then ' (' else '' end + isnull(u3.login,'') + case when isnull(u3.login,'^^^^') <> '^^^^' then ')' else '' end  as sWyslal, s.Nazwa as SystemBankowy,s.KosztPrzelewu from tbl_Pozycje p(nolock) "
                          + "left outer join tbl_MapowanieKont k on p.idSystemBankowy = k.id left outer join Tbl_WybraneSystemy s on k.idSystem = s.id "
                          + "left outer join tbl_uzytkownicy u1 on p.Utworzyl = u1.id "
                          + "left outer join tbl_uzytkownicy u2 on p.Modyfikowal = u2.id "
                          + "left outer join tbl_uzytkownicy u3 on p.Wyslal = u3.id where (p.status & 6) = 0 and Termin between convert(smalldatetime, '" +
                          DTO.ToString("yyyy-MM-dd") + " 00:00:00',120) and convert(datetime, '" + DTD.ToString("yyyy-MM-dd") + " 23:59:59',120) ";
              // The permission code narrows the rows. "BRAK" hides Slownik P and K and Pochodzenie
              // 1, "K" hides P and Pochodzenie 1, and "P" hides K only. Any other code adds no
              // filter.
              Uprawnienia = DajUprawnieniaRozrachunkiKontrahentPracownik();
              if(Uprawnienia == "BRAK")
              {
                sSqlPozycje += " and p.Slownik<>'P' and p.Slownik<>'K' and Pochodzenie <> 1 ";
              }
              if(Uprawnienia == "K")
              {
                sSqlPozycje += " and p.Slownik<>'P' and Pochodzenie <> 1 ";
              }
              if(Uprawnienia == "P")
              {
                sSqlPozycje += " and p.Slownik<>'K'";
              }

        }

        /// <summary>
        /// Handler for changes in the item edit controls: it allows saving and turns the list
        /// button into a cancel button.
        /// </summary>
        private void ZmianaDanychPozycje(object sender, EventArgs e)
        {
            cmd_ZapiszPozycje.Enabled = true;
            cmd_ListaPozycje.Text = @"Anuluj";
        }

        private void cmd_UpDown_Click(object sender, EventArgs e)
        {
            // Shows or hides the lower panel. The button image is 10 when the panel is collapsed
            // and 9 when it is shown.
            SplitContainerDane.Panel2Collapsed = !SplitContainerDane.Panel2Collapsed;
            if (SplitContainerDane.Panel2Collapsed) cmd_UpDown.ImageIndex = 10; else cmd_UpDown.ImageIndex = 9;
        }


        private void cmd_EdytujPozycje_Click(object sender, EventArgs e)
        {
            Edycja();
        }

        /// <summary>
        /// Opens the current item for editing only if the user may edit defined transfers and the
        /// lock is obtained. The lock is taken as record type 1 with the item id on the shared
        /// connection xCon. txt_IDPozycje.Text must hold an integer, because Convert.ToInt32 throws
        /// on empty or non-numeric text and nothing here catches it.
        /// </summary>
        public void Edycja()
        {

        if (!WelvaNex.ZwrocUprawnienie(WelvaNex.E_Uprawnienia.EdycjaZdefiniowanychPrzelewow, DaneUsera.Uprawnienia, false))
        {
          MessageBox.Show("Brak wystarczających uprawnień!!!");
        }
        else
        {
          // Any lock held on this item is released first, so that a false result from LockRecord
          // below reflects another user's lock.
          WelvaNex.UnLockRecord(ref xCon, 1, Convert.ToInt32(txt_IDPozycje.Text));
          if (!(WelvaNex.LockRecord(ref xCon, 1, Convert.ToInt32(txt_IDPozycje.Text))))
          {
            MessageBox.Show("Rekord jest edytowany aktualnie przez innego użytkownika.", "Edycja przelewu....", MessageBoxButtons.OK, MessageBoxIcon.Warning);
          }
          else
          {
                EnablePozycje(true);
                cmd_EdytujPozycje.Enabled = false;

            }
        }
        }
        private void EnablePozycje(bool enable)
        {
          // Only when enabling and the item is in the cached table are its statuses read. Both
          // conditions are evaluated because the operator is a non-short-circuit &. When
          // disabling, every control is simply switched off.
          DataRow[] d = Ds.Tables["Pozycje"].Select("Id = " + txt_IDPozycje.Text);

          if (d.Length != 0 & enable)
          {
            List<string> statusy = WelvaNex.DajStatusyPozycji(txt_IDPozycje.Text);
            lbl_status.Text = string.Join(", ", statusy);
            // The "tylko vat" status blocks amount editing through txt_KwotaEdit.Tag, which is
            // read further down. If the row is not found, Tag keeps its earlier value.
            if (statusy.Contains("tylko vat"))
            {
              txt_KwotaEdit.Tag = false;
            }
            else
            {
              txt_KwotaEdit.Tag = true;
            }
                    // For an approved item, a user without approval rights gets an early return.
                    // No control changes, so the panel stays read-only even though Edycja has
                    // already taken the lock.
                    if ((Convert.ToInt32(d[0]["Status"]) & (int)WelvaNex.E_FlagiStatusu.Zatwierdzony) > 0 && !WelvaNex.ZwrocUprawnienie(WelvaNex.E_Uprawnienia.ZatwierdzaniePrzelewow, DaneUsera.Uprawnienia, false ))
                    {
                     d = null;
                    return;
                    }
          }
          d = null;
          cmb_znacznik.Enabled= enable;

          txt_Vat.Enabled = enable;

          // The VAT field is editable only with split payment checked, whatever enable says.
          if (!cb_splitPayment.Checked) txt_Vat.Enabled = false;

          txt_BeneficjentEdit1.Enabled = enable;
          txt_BeneficjentEdit2.Enabled = enable;
          txt_BeneficjentEdit3.Enabled = enable;
          txt_BeneficjentEdit4.Enabled = enable;
          txt_FirmaEdit3.Enabled = enable;
          txt_FirmaEdit4.Enabled = enable;
          cmd_FirmaPozycje.Enabled = enable;
          txt_KontoBenEdit.Enabled = enable;
          txt_BankBenEdit.Enabled = enable;
          txt_SWIFTEdit.Enabled = enable;
          txt_SzczegolEdit1.Enabled = enable;
          txt_SzczegolEdit2.Enabled = enable;
          txt_SzczegolEdit3.Enabled = enable;
          txt_SzczegolEdit4.Enabled = enable;
          txt_KontoFK.Enabled = enable;
          txt_KontoFKDni.Enabled = enable;
          chk_KontoFKTr.Enabled = enable;
          
          cmb_KosztPrzelewu.Enabled = enable;
          
          txt_TerminWykonaniaEdit.Enabled = enable;
          Lab_KontoEdit.Enabled = enable;
          multiColumnCmbKontoBankowe.Enabled = enable;
          cmb_OperacjePozycje.Enabled = enable;
          // The amount and currency need their Tag flags as well as enable. Currency also needs
          // WersjaForte, so with enable false both are always disabled.
          txt_KwotaEdit.Enabled = Convert.ToBoolean(txt_KwotaEdit.Tag) & enable;
          cmb_WalutaPozycje.Enabled = Convert.ToBoolean(cmb_WalutaPozycje.Tag) & enable & WelvaNex.WersjaForte;
          txt_NipBeneficjenta.Enabled = enable;
          cmd_WyszukajPozycje.Enabled = enable;
          // A non-zero Lab_IdT value keeps the FK account read-only even in edit mode.
          if (Lab_IdT.Text != "" && Lab_IdT.Text != "0")
          {
            txt_KontoFK.Enabled = false;
          }
        }

        /// <summary>
        /// Fills the FK account from a pattern. With a dictionary id, every "x" becomes that id, so
        /// "201-x" with id 57 gives "201-57". With id "0", "-x" is removed, so "201-x" gives "201".
        /// </summary>
        public void WpiszKonto(string sKonto)
        {
          if (Lab_IDFKPozycje.Text != "0") txt_KontoFK.Text = sKonto.Replace("x", Lab_IDFKPozycje.Text); else txt_KontoFK.Text = sKonto.Replace("-x", "");
        }

        private void cmd_SzczegolyPozycje_Click(object sender, EventArgs e)
        {
            Szczegoly();
        }

        /// <summary>
        /// Copies the item's data into the edit panel, shows it read-only with saving off, and
        /// reads MaxVat and ProporcjaVAT for the item. In ZnacznikiFKF mode the edit button is
        /// disabled as well.
        /// </summary>
        public void Szczegoly()
        {
            Kursorek2 xKursor = new Kursorek2(Kursorek2.E_Kursorki.IDC_WAIT, this);

            PrzepiszDanePozycji(txt_ID.Text);
            UstawWidocznyPanel(E_Przelacznik.PozycjeEdycja);
            cmd_ZapiszPozycje.Enabled = false;
            if (WelvaNex.TrybyProgramu == WelvaNex.E_TrybyProgramu.ZnacznikiFKF)
            {
            cmd_EdytujPozycje.Enabled = false;
            }
            // Single quotes are doubled because the id is placed inside a quoted SQL literal.
            string sIdPozycji = txt_IDPozycje.Text.Replace("'", "''");
            // DajWartosc is compared with the text "NULL", which it returns when no row exists.
            // In that case MaxVAT is cleared and ProporcjaVAT keeps its previous value.
            if (WelvaNex.DajWartosc("Select MaxVat from tbl_pozycje where id = '" + sIdPozycji + "'") != "NULL")
            {
              MaxVAT = WelvaNex.DajWartosc("Select round( MaxVat,2) from tbl_pozycje where id = '" + sIdPozycji + "'");
            }
            else MaxVAT = "";
            if (WelvaNex.DajWartosc("Select ProporcjaVAT from tbl_pozycje where id = '" + sIdPozycji + "'") != "NULL")
           {
             ProporcjaVAT = WelvaNex.DajWartosc("Select ProporcjaVAT from tbl_pozycje where id = '" + sIdPozycji + "'");
           }
          if (string.IsNullOrEmpty(MaxVAT))
            {
              MaxVAT = "0";
            }

              // MaxVAT is stored as text with two decimals: 1234.5 becomes "1234.50". Because the
              // "#" custom format drops a zero integer part, 0 becomes ".00".
              MaxVAT = $@"{Convert.ToDecimal(MaxVAT):#.00}";
            
           xKursor.ZerujKursor(this);

        }

        /// <summary>
        /// Sets znacznik to iZnacznik for every id in the first column of dax.Tables[0], then
        /// mirrors the change into the cached Pozycje rows and returns to the item list. Any error
        /// is only shown in a message box. The connection and cursor are released in finally either
        /// way.
        /// </summary>
        public void UstawZnacznik(ref DataSet dax, int iZnacznik)
        {
        Kursorek2 xKursor = new Kursorek2(Kursorek2.E_Kursorki.IDC_WAIT, this);
      
          SqlConnection xCon = new SqlConnection(WelvaNex.CurrCnnStr);
          try
          {
            xCon.Open();
            // #sm exists only in this connection's session, so all inserts and the update must run
            // on this one open connection and command. It lets a single joined UPDATE cover all
            // ids.
            string sSql = "create table #sm (id int not null default 0)";
            SqlCommand xCmd = new SqlCommand(sSql, xCon);
            xCmd.ExecuteNonQuery();
            foreach (DataRow dx in dax.Tables[0].Select())
            {
              int iId = Convert.ToInt32(dx[0]);
              xCmd.CommandText = "insert into #sm (id) values (" + iId.ToString() + ")";
              xCmd.ExecuteNonQuery();
            }

            sSql = "update tbl_pozycje set znacznik = " + iZnacznik.ToString() + " from tbl_pozycje p inner join #sm s on p.id  = s.id";
            xCmd.CommandText = sSql;
            xCmd.ExecuteNonQuery();
            // Ids with no cached row are skipped. The local copy only changes for rows already
            // loaded.
            foreach (DataRow dx in dax.Tables[0].Select())
            {
              int iId = Convert.ToInt32(dx[0]);
              DataRow[] rows = Ds.Tables["Pozycje"].Select("id = " + iId.ToString());
              if (rows.Length != 0) rows[0]["Znacznik"] = iZnacznik;
            }

            // AcceptChanges marks the mirrored values as unchanged, so the cached table does not
            // treat them as pending edits.
            Ds.Tables["Pozycje"].AcceptChanges();
            // dax is disposed only on success. The caller's DataSet must not be used after a
            // successful call.
            dax.Dispose();
            UstawWidocznyPanel(E_Przelacznik.Pozycje);
            xCmd.Dispose();
          }
          catch (Exception exc)
          {
            MessageBox.Show(exc.Message);
          }
          finally
          {
            xCon.Dispose();
            xKursor.ZerujKursor(this);
            xKursor = null;
          }

        }

        /// <summary>
        /// Fills eight beneficiary values. Slots 0 and 1 hold the name, 2 the street, 3 the
        /// postcode and city, 4 the account, 5 the bank, 6 SWIFT and 7 NIP. sRodzaj "K" reads a
        /// contractor row, "P" an employee and "U" an office. Any other code leaves every slot
        /// null, so the fields end up empty. If an exception occurs, a message is shown and the
        /// slots filled so far are still written.
        /// </summary>
        public void WpiszDaneBeneficjenta(ref DataRow dr, string sRodzaj)
        {
          string[] sBenef = new string [8];

          // The schema prefix is used only for the fk_kontrahenci_tmp join. FK is used from
          // integration version 770, SSCommon below it.
          string schemat = "SSCommon.";
          if (Integracja.ItgWersja >= 770) schemat = "FK.";

          try
          {
            switch (sRodzaj)
            {
              case "K":
                {
                  sBenef[0] = Convert.ToString(dr["Nazwa"]);
                  // Lines are cut at 34 characters. A 40-character name gives 34 characters in
                  // slot 0 and the remaining 6 in slot 1. That second line is not shortened.
                  if (sBenef[0].Length > 34) sBenef[1] = sBenef[0].Substring(34);
                  if (sBenef[0].Length > 34) sBenef[0] = sBenef[0].Substring(0, 34);

                  // The " m. " apartment part is added only when nrMieszkania is not blank.
                  if (Convert.ToString(dr["nrMieszkania"]).Trim() != "")
                  {
                    sBenef[2] = "Ul. " + Convert.ToString(dr["ulica"]) + " " + Convert.ToString(dr["nrDomu"]) + " m. " + Convert.ToString(dr["nrMieszkania"]);
                  }
                  else
                  {
                    sBenef[2] = "Ul. " + Convert.ToString(dr["ulica"]) + " " + Convert.ToString(dr["nrDomu"]);
                  }
                  sBenef[3] = Convert.ToString(dr["KodPocztowy"]) + " " + Convert.ToString(dr["Miasto"]);
                  if (sBenef[2].Length > 34) sBenef[2] = sBenef[2].Substring(0, 34);
                  if (sBenef[3].Length > 34) sBenef[3] = sBenef[3].Substring(0, 34);
                  sBenef[7] = Convert.ToString(dr["NIP"]);

                  // With FKForte the contractor's accounts are read from the FK database.
                  // Otherwise they come from the Konto1 and Konto2 columns of the given row.
                  if (WelvaNex.FKForte)
                  {
                    // dla Forte pobieramy konta kontrahenta z FK
                    DataSet ds = new DataSet();
                    string sSql = "";
                    // From version 600 up, accounts whose name starts with '#' or whose number is
                    // empty are skipped. When a transaction id is shown and the
                    // PrzepiszKontoZTransakcji setting is true, only that transaction's account is
                    // returned. Older versions read the active accounts from
                    // fk_rachunkiKontrahentow.
                    if(Integracja.ItgWersja > 600)
                    {
                      // A setting value that is not "True" or "False" makes Convert.ToBoolean
                      // throw, which the outer catch reports.
                      bool przepiszKonto = Convert.ToBoolean(WelvaNex.DajWartosc("select PrzepiszKontoZTransakcji from Tbl_FirmaKonfig"));
                      if (lab_idTRFK.Text != "" && przepiszKonto) sSql = "select a.Id, a.BankName as Symbol, a.AccountNo as Numer ,a.Swift_BIC as SWIFT from SSCommon.staccounts a inner join SSCommon.STContractors c on a.BankingInfosGuid=c.BankingInfoGuid "+
                          "\tinner join "+schemat+"fk_kontrahenci_tmp k on k.Id=c.Id where substring(a.AccountName,1,1) <> '#' and a.accountno <> '' and k.Pozycja=@id and a.id = (select top 1 rachunekId from fk.fk_transakcje where id = @idTR) order by a.id";
                      else sSql = "select a.Id, a.BankName as Symbol, a.AccountNo as Numer ,a.Swift_BIC as SWIFT from SSCommon.staccounts a inner join SSCommon.STContractors c on a.BankingInfosGuid=c.BankingInfoGuid "+
                          "\tinner join "+schemat+"fk_kontrahenci_tmp k on k.Id=c.Id where substring(a.AccountName,1,1) <> '#' and a.accountno <> '' and k.Pozycja=@id order by a.id";
                    }
                    else sSql = "select r.symbol as Symbol, r.numer as Numer , '' as SWIFT from dbo.fk_rachunkiKontrahentow r inner join dbo.fk_kontrahenci k on r.kontrahentid = k.id where r.aktywny = 1 and k.id=@id order by r.symbol";
                    SqlDataAdapter da = new SqlDataAdapter(sSql, WelvaNex.BazaFKCnnStr);
                    da.SelectCommand.Parameters.AddWithValue("@id", dr["Id"]);
                    // @idTR is always supplied, even for queries that do not use it.
                    da.SelectCommand.Parameters.AddWithValue("@idTR", lab_idTRFK.Text);
                    try
                    {
                      ds.Clear();
                      // The table is created with Id, Symbol and Numer before Fill. Fill appends
                      // the rows and adds the SWIFT column itself. The pre-version-600 query
                      // returns no Id, so Id stays null there.
                      DataTable dt = new DataTable("Rachunki");
                      dt.Columns.Add("Id", Type.GetType("System.Int32"));
                      dt.Columns.Add("Symbol", Type.GetType("System.String"));
                      dt.Columns.Add("Numer", Type.GetType("System.String"));
                      ds.Tables.Add(dt);
                      da.Fill(ds, "Rachunki");
                      // With several accounts the user picks one in a dialog, and the choice is
                      // read back from GKonto, GBank and GSWIFT. They are cleared first so an
                      // earlier choice cannot carry over.
                      if (ds.Tables["Rachunki"].Rows.Count > 1)
                      {
                        GKonto = "";
                        GBank = "";
                        GSWIFT = "";
                        KontaBankoweDelegate df = KontaBankowe;
                        frm_RachunkiBankowe xRach = new frm_RachunkiBankowe("K", Convert.ToInt64(dr["Id"]), 1, df);

                        {
                          xRach.ShowDialog();
                          xRach.Dispose();
                          xRach = null;
                          sBenef[5] = GBank;
                          sBenef[4] = GKonto;
                          sBenef[6] = GSWIFT;
                        }

                      }
                      else if (ds.Tables["Rachunki"].Rows.Count == 1)
                      {

                        foreach (DataRow drRach in ds.Tables["Rachunki"].Rows)
                        {
                          sBenef[5] = Convert.ToString(drRach["Symbol"]);
                          sBenef[4] = Convert.ToString(drRach["Numer"]);
                        // The SWIFT code looked up from the account number takes priority. The
                        // SWIFT column is used only when the lookup returns "".
                        DaneSWIFT swift = BankOperator.PobierzDaneSWIFT(sBenef[4]);
                        sBenef[6] = swift.SWIFT;

                          if (sBenef[6] == "")
                          {
                            sBenef[6] = Convert.ToString(drRach["Swift"]);
                          }
                        }
                      }
                      else
                      {
                        // No account found leaves account, bank and SWIFT empty.
                        sBenef[5] = "";
                        sBenef[4] = "";
                        sBenef[6] = "";
                      }
                    }
                    catch (Exception exc)
                    {
                      MessageBox.Show(exc.Message);
                    }
                    finally
                    {
                      da.Dispose();
                    }
                  }
                  else
                  {
                    string[] sRach = new string [2];
                    string[] sBanki = new string [2];
                    sRach[0] = Convert.ToString(dr["Konto1"]);
                    if (sRach[0].Length > 34) sRach[0] = sRach[0].Substring(0, 34);
                    sRach[1] = Convert.ToString(dr["Konto2"]);
                    if (sRach[1].Length > 34) sRach[1] = sRach[1].Substring(0, 34);
                    sBanki[0] = Convert.ToString(dr["Bank1"]);
                    if (sBanki[0].Length > 34) sBanki[0] = sBanki[0].Substring(0, 34);
                    sBanki[1] = Convert.ToString(dr["Bank2"]);
                    if (sBanki[1].Length > 34) sBanki[1] = sBanki[1].Substring(0, 34);
                    // Without Forte, a single filled account is taken directly. If both are empty,
                    // both checks pass and the second assignment wins, so the values come from
                    // Bank2 and the empty Konto2. With both filled the user chooses: Yes takes the
                    // first account, and any other result takes the second.
                    if (sRach[1].Length == 0)
                    {
                      sBenef[5] = sBanki[0];
                      sBenef[4] = sRach[0];
                      sBenef[6] = "";
                    }
                    if (sRach[0].Length == 0)
                    {
                      sBenef[5] = sBanki[1];
                      sBenef[4] = sRach[1];
                      sBenef[6] = "";
                    }
                    if (sRach[0].Length > 0 && sRach[1].Length > 0)
                    {
                      string zap = "Kontrahent posiada dwa zdefiniowane konta bankowe\n\n           Nazwa banku 1 - " + sBanki[0] + "\n           Numer rachunku 1 - " + sRach[0] + "\n\n           Nazwa banku 2 - " + sBanki[1] + "\n           Numer rachunku 2 - " + sRach[1] + ".\n\nKtórego konta użyć?";
                      frm_wyborKonta xKonta = new frm_wyborKonta(zap, "Pierwszego", "Drugiego");

                      {
                        DialogResult res = xKonta.ShowDialog();
                        xKonta.Dispose();
                        xKonta = null;
                        if (res == DialogResult.Yes)
                        {
                          sBenef[5] = sBanki[0];
                          sBenef[4] = sRach[0];
                          sBenef[6] = "";
                        }
                        else
                        {
                          sBenef[5] = sBanki[1];
                          sBenef[4] = sRach[1];
                          sBenef[6] = "";
                        }
                      }

                    }
                  }
                  // The dictionary type and id are kept in labels. WpiszKonto reads
                  // Lab_IDFKPozycje to fill the FK account.
                  Lab_SlownikPozycje.Text = "Kontrahent";
                  Lab_IDFKPozycje.Text = Convert.ToString(dr["Id"]);
                  break;
                }
              // For an employee the name is "Imie Nazwisko", account and bank come straight from
              // the row, and SWIFT stays null.
              case "P":
                {
                  sBenef[0] = Convert.ToString(dr["Imie"]) + " " + Convert.ToString(dr["Nazwisko"]);
                  if (sBenef[0].Length > 34) sBenef[1] = sBenef[0].Substring(34);
                  if (sBenef[0].Length > 34) sBenef[0] = sBenef[0].Substring(0, 34);
                  if (Convert.ToString(dr["nrMieszkania"]).Trim() != "")
                  {
                    sBenef[2] = "Ul. " + Convert.ToString(dr["ulica"]) + " " + Convert.ToString(dr["nrDomu"]) + " m. " + Convert.ToString(dr["nrMieszkania"]);
                  }
                  else
                  {
                    sBenef[2] = "Ul. " + Convert.ToString(dr["ulica"]) + " " + Convert.ToString(dr["nrDomu"]);
                  }
                  sBenef[3] = Convert.ToString(dr["kodPocztowy"]) + " " + Convert.ToString(dr["Miasto"]);
                  if (sBenef[2].Length > 34) sBenef[2] = sBenef[2].Substring(0, 34);
                  if (sBenef[3].Length > 34) sBenef[3] = sBenef[3].Substring(0, 34);
                  sBenef[4] = Convert.ToString(dr["Konto"]);
                  if (sBenef[4].Length > 34) sBenef[4] = sBenef[4].Substring(0, 34);
                  sBenef[5] = Convert.ToString(dr["Bank"]);
                  if (sBenef[5].Length > 34) sBenef[5] = sBenef[5].Substring(0, 34);
                  sBenef[7] = Convert.ToString(dr["NIP"]);
                  Lab_SlownikPozycje.Text = "Pracownik";
                  Lab_IDFKPozycje.Text = Convert.ToString(dr["Id"]);
                  break;
                }
              // For an office the street line has no house number and SWIFT stays null.
              case "U":
                {
                  sBenef[0] = Convert.ToString(dr["Nazwa"]);
                  if (sBenef[0].Length > 34) sBenef[1] = sBenef[0].Substring(34);
                  if (sBenef[0].Length > 34) sBenef[0] = sBenef[0].Substring(0, 34);
                  sBenef[2] = "Ul. " + Convert.ToString(dr["ulica"]);
                  sBenef[3] = Convert.ToString(dr["kodPocztowy"]) + " " + Convert.ToString(dr["Miasto"]);
                  if (sBenef[2].Length > 34) sBenef[2] = sBenef[2].Substring(0, 34);
                  if (sBenef[3].Length > 34) sBenef[3] = sBenef[3].Substring(0, 34);
                  sBenef[4] = Convert.ToString(dr["Konto"]);
                  if (sBenef[4].Length > 34) sBenef[4] = sBenef[4].Substring(0, 34);
                  sBenef[5] = Convert.ToString(dr["Bank"]);
                  if (sBenef[5].Length > 34) sBenef[5] = sBenef[5].Substring(0, 34);
                  sBenef[7] = Convert.ToString(dr["NIP"]);
                  Lab_SlownikPozycje.Text = "Urząd";
                  Lab_IDFKPozycje.Text = Convert.ToString(dr["Id"]);
                  break;
                }
            }
          }
          catch (Exception ex)
          {
            MessageBox.Show(ex.Message);
          }
          // The fields are written even when an exception stopped the filling part-way.
          txt_BeneficjentEdit1.Text = sBenef[0];
          txt_BeneficjentEdit2.Text = sBenef[1];
          txt_BeneficjentEdit3.Text = sBenef[2];
          txt_BeneficjentEdit4.Text = sBenef[3];
          txt_KontoBenEdit.Text = sBenef[4];
          txt_BankBenEdit.Text = sBenef[5];
          txt_SWIFTEdit.Text = sBenef[6];
          txt_NipBeneficjenta.Text = sBenef[7];
        }

        /// <summary>
        /// Runs sp_SprawdzNowyPrzelew and returns true only when it returns 0. Non-zero results are
        /// read as a bit mask: 1 means no bank system, 2 no bank account and 4 no operation. The
        /// matching lines are added after sTekst and shown. A null scalar converts to 0, so the
        /// check then passes. A database error shows its message and returns false.
        /// </summary>
        private bool SprawdzKonfiguracje(string sTekst)
        {
          bool res = false;

          SqlConnection xCon = new SqlConnection(WelvaNex.CurrCnnStr);
          try
          {
            xCon.Open();
            string cmdText = "exec sp_SprawdzNowyPrzelew";
            SqlCommand cmd = new SqlCommand(cmdText, xCon);

            short iRes = Convert.ToInt16(cmd.ExecuteScalar());

            cmd.Dispose();

            res = (iRes == 0);
            if (!res) cmdText = sTekst;
            if((iRes & 1) > 0) cmdText += "\n\nBrak zdefniowanego minimum jednego systemu bankowego!";
            if((iRes & 2) > 0) cmdText += "\nBrak zdefniowanego minimum jednego konta bankowego!";
            if((iRes & 4) > 0) cmdText += "\nBrak zdefniowanej minimum jednej operacji!";
            if (!res)
            {
              cmdText += "\n\nProszę uzupełnić dane i spróbować ponownie.";
              MessageBox.Show(cmdText, "Dodawanie pozycji przelewu...", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
          }
          catch(Exception exc)
          {
            MessageBox.Show(exc.Message);
          }
          finally
          {
            xCon.Close();
            xCon.Dispose();
          }
          return res;
        }

    }
}
