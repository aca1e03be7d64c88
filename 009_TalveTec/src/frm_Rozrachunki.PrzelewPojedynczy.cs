/*
 * Builds a single transfer order from the transaction selected in the grid and handles edits of
 * grid cells. Cell edits enable saving in Rozrachunki mode, re-run split validation and commit the
 * czysp column at once. PrzelewPojedynczy creates an empty Pozycje row from an XML schema stored
 * in the assembly resources. It fills the row from the matching Transakcje row, the company
 * configuration and a detail table reloaded for a contractor, employee or office, choosing the
 * payee's bank account along the way. It then checks the account with BialaLista, passes the row
 * to the del delegate and closes the form.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.IO;
using System.Text;
using System.Windows.Forms;

namespace TalveTec
{
    public partial class frm_Rozrachunki : System.Windows.Forms.Form
    {
        #region GridEX1
        #region CellValueChanged

        /// <summary>
        /// Raised after a grid cell value changes. Saving is enabled only when the form runs in
        /// Rozrachunki mode, but split validation runs on every edit.
        /// </summary>
        private void gridEX1_CellValueChanged(object sender, Janus.Windows.GridEX.ColumnActionEventArgs e)
        {
            // '-> Płatności
            if(TrybUruchomienia() == eTrybUruchomienia.Rozrachunki)
                cmd_Zapisz.Enabled = true;
            // '-> Płatności
            WalidujSplit();
            // '-> Payments
            if(e.Column.DataMember.ToLower() == "czysp"){
                // Commits the edited czysp value to the bound data immediately, so code reading
                // the data source sees the new flag without waiting for the user to leave the row.
                this.gridEX1.UpdateData();
            } 
        }

        #endregion
        #endregion

        /// <summary>
        /// Returns without doing anything unless a row is selected, its Kwota is above zero, it
        /// maps to a non-zero transaction id and a del callback is set. The finished row reaches
        /// the caller only through del.
        /// </summary>
        private void PrzelewPojedynczy()
        {
            // GetRow returns the grid's current row, or null when no row is current.
            Janus.Windows.GridEX.GridEXRow r = this.gridEX1.GetRow();
            if(r == null)
                return;

            // A zero or negative amount produces no transfer.
            if(Convert.ToDouble(r.Cells["Kwota"].Value) <= 0) return;
            long id = 0;

            // Rows of the Rozrachunki table keep the transaction id in IdT, and rows of any other
            // table keep it in Id. Either way the id is then looked up in Transakcje.
            if(r.Table.Key != "Rozrachunki") id = System.Convert.ToInt64(r.Cells["Id"].Value);
                else id = System.Convert.ToInt64(r.Cells["IdT"].Value);
            if (id == 0) return;

            // Without a callback there is nowhere to send the row, so nothing is built.
            if(del != null)
            {
                Cursor.Current = Cursors.WaitCursor;
                DataSet ds = new System.Data.DataSet();
                // The Pozycje schema is read as a string from the TalveTec.ProceduryTworzace
                // resources of this assembly.
                System.Resources.ResourceManager RM = new System.Resources.ResourceManager("TalveTec.ProceduryTworzace", System.Reflection.Assembly.GetExecutingAssembly());

                StringReader xmlSR = new StringReader(RM.GetString("Pozycje.DataSetSchema"));
                // Only the schema is loaded, so ds ends up with an empty Pozycje table whose
                // columns define the fields set below.
                ds.ReadXmlSchema(xmlSR);
                xmlSR.Close();
                xmlSR.Dispose();

                // NewRow gives a detached row with the table's columns. It is never added to the
                // Pozycje table and is handed to the callback on its own.
                DataRow rp = ds.Tables["Pozycje"].NewRow();
                ZaladujFirma();
                // Ds is the form's data set and is separate from the local ds. Only the
                // FirmaKonfig row with Id = 1 is used; if it is missing, the company lines are
                // left blank below.
                DataRow[] rf = Ds.Tables["FirmaKonfig"].Select("Id = 1");
                
                // The id is a long, so the filter compares numbers. The transaction must be
                // present in Transakcje, because rw[0] is read without checking the array's
                // length.
                DataRow[] rw = Ds.Tables["Transakcje"].Select("id = " + id);

                // A missing value in a DataRow is DBNull.Value, whose ToString() is an empty
                // string, so a database NULL ends up as "" in these fields.
                rp["MPPFLAGS"]    = rw[0]["MPPFLAGS"] == null ? "" : rw[0]["MPPFLAGS"].ToString();
                rp["CzySP"]       = rw[0]["czysp"] == null ? "" : rw[0]["czysp"].ToString();
                rp["VAT"]         = rw[0]["VAT"] == null ? "" : rw[0]["VAT"].ToString();
                rp["NIP"]         = rw[0]["NIP"] == null ? "" : rw[0]["NIP"].ToString();
                rp["NrFaktury"]   = rw[0]["NrDokum"] != null ? rw[0]["NrDokum"].ToString() : "";
                

                // GuidSP is a new GUID for each split-payment transfer, a fixed constant when the
                // flag is "False", and an empty string for any other text, such as a NULL flag.
                rp["GuidSP"] = "";
                // Column lookup in a DataTable ignores case when the name is unambiguous, so czySP
                // reads the CzySP value set above. "True" and "False" match the text of a stored
                // bool.
                if(rp["czySP"].ToString() == "True")
                {
                    rp["GuidSP"] = System.Guid.NewGuid();
                }
                if(rp["czySP"].ToString() == "False")
                {
                    rp["GuidSP"] = "F9870E8E-1228-4D7E-96F4-81A918527EF7";
                }
                rp["KontoFK"] = rw[0]["NrKonta"];

                if(rf.Length > 0)
                {
                    rp["Slownik"] = "Kontrahent";
                    rp["Firma1"] = Aktywacja.KluczFirma;
                    
                    // The company name is split at 34 characters. For example, a 50-character name
                    // puts characters 1–34 in Firma1 and characters 35–50 in Firma2, with '&'
                    // removed from both. A name of 34 characters or fewer goes to Firma1 as it is.
                    if(Aktywacja.KluczFirma.Length > 34)
                    {
                        rp["Firma1"] = Aktywacja.KluczFirma.Substring(0, 34).Replace("&",string.Empty);
                        rp["Firma2"] = Aktywacja.KluczFirma.Substring(34).Replace("&",string.Empty);
                    }
                    else
                        rp["Firma2"] = "";
                    // Firma4 holds the city and Firma3 the street, each with '&' removed.
                    rp["Firma4"] = rf[0]["Miasto"].ToString().Replace("&",string.Empty);
                    rp["Firma3"] = rf[0]["Ulica"].ToString().Replace("&",string.Empty);
                }
                else
                {
                    rp["Firma1"] = "";
                    rp["Firma2"] = "";
                    rp["Firma3"] = "";
                    rp["Firma4"] = "";
                }
                // Defaults for the company's own bank fields and for the payee fields. The branch
                // below for types K, P and U replaces the payee values when a detail row is found;
                // any other type keeps these defaults.
                rp["BankFirma"] = "";
                rp["KontoFirma"] = "";
                rp["SWIFTFirma"] = "";
                rp["IDSystemBankowy"] = 1; 
                rp["Kontrahent1"] = "";
                rp["Kontrahent2"] = "";
                rp["Kontrahent3"] = "";
                rp["Kontrahent4"] = "";
                rp["KontoKontrahent"] = "";
                rp["BankKontrahent"] = "Nieznany bank beneficjenta";
                rp["SWIFTKontrahent"] = "";
                // SubTyp selects the dictionary that holds the payee: K contractor, P employee, U
                // office.
                string Typ = rw[0]["SubTyp"].ToString();

                Integracja pp = new Integracja();
                // The type decides which detail table is refreshed. The old rows are cleared
                // first, so the first row read below belongs to this IdSlownika. A failure loading
                // a contractor, employee or office shows a message.
                switch (Typ)
                {
                    case "K":
                        try
                        {
                            if(Ds.Tables["KontrahenciSzczegol"] != null)
                            {
                                this.Ds.Tables["KontrahenciSzczegol"].Rows.Clear();
                            }
                            int wOdbiorcy = 2;
                            pp.ZaladujKontrahentaPoId(ref this.Ds, System.Convert.ToInt64(rw[0]["IdSlownika"]), wOdbiorcy);
                        }
                        catch
                        {
                            System.Windows.Forms.MessageBox.Show("Podczas pobierania listy kontrahentów wystąpiły błędy!");
                        }
                        finally
                        {
                            pp = null;
                        }
                        break;
                    case "P":
                        try
                        {
                            if(Ds.Tables["PracownicySzczegol"] != null)
                            {
                                this.Ds.Tables["PracownicySzczegol"].Rows.Clear();
                            }
                            pp.ZaladujPracownikaPoId(ref this.Ds, System.Convert.ToInt64(rw[0]["IdSlownika"]));
                        }
                        catch
                        {
                            System.Windows.Forms.MessageBox.Show("Podczas pobierania listy pracowników wystąpiły błędy!");
                        }
                        finally
                        {
                            pp = null;
                        }
                        break;
                    case "U":
                        try
                        {
                            if(Ds.Tables["UrzedySzczegol"] != null)
                            {
                                this.Ds.Tables["UrzedySzczegol"].Rows.Clear();
                            }
                            pp.ZaladujUrzedyPoId(ref this.Ds, System.Convert.ToInt64(rw[0]["IdSlownika"]));
                        }
                        catch
                        {
                            System.Windows.Forms.MessageBox.Show("Podczas pobierania listy urzędów wystąpiły błędy!");
                        }
                        finally
                        {
                            pp = null;
                        }
                        break;
                }

                // The detail table was cleared and reloaded above, so its first row is the payee
                // for this IdSlownika.
                if(Typ == "K")
                {
                    DataRow[] rk = Ds.Tables["KontrahenciSzczegol"].Select();
                    if(rk.Length > 0)
                    {
                        // This Slownik value does not last; after the branches it is overwritten
                        // from SubTyp.
                        rp["Slownik"] = "Kontrahent";
                        // A 40-character name gives line 1 = characters 1–34 and line 2 =
                        // characters 35–40.
                        if(rk[0]["Nazwa"].ToString().Length > 34)
                        {
                            rp["Kontrahent1"] = rk[0]["Nazwa"].ToString().Substring(0, 34).Replace("&", string.Empty);
                            rp["Kontrahent2"] = rk[0]["Nazwa"].ToString().Substring(34).Replace("&", string.Empty);
                        }
                        else
                        {
                            rp["Kontrahent1"] = rk[0]["Nazwa"].ToString().Replace("&",string.Empty);
                            rp["Kontrahent2"] = "";
                        }
                        rp["Kontrahent4"] = rk[0]["kodPocztowy"].ToString() + "  " + rk[0]["Miasto"].ToString();
                        // The street line appends " m. " and the flat number only when the flat
                        // number is not blank. For example, ulica "Polna", nrDomu "5" and
                        // nrMieszkania "12" give "Polna  5 m. 12". The postcode and city are
                        // joined with two spaces.
                        if(rk[0]["nrMieszkania"].ToString().Trim() != "")
                        {
                            rp["Kontrahent3"] = rk[0]["ulica"].ToString() + "  " + rk[0]["nrDomu"].ToString() + " m. " + rk[0]["nrMieszkania"].ToString();
                        }
                        else
                        {
                            rp["Kontrahent3"] = rk[0]["ulica"].ToString() + "  " + rk[0]["nrDomu"].ToString();
                        }

                        // Only rs[4] (account number) and rs[5] (bank name) are used. rx holds the
                        // two stored account numbers and re holds the two bank names.
                        string[] rs = new string[6];
                        string[] rx = new string[2];
                        string[] re = new string[2];

                        // With FKForte and an integration version of 600 or more, the accounts are
                        // read from the FK database. Otherwise the Konto1/Konto2 fields of the
                        // detail row are used.
                        if(WelvaNex.FKForte && !(Integracja.ItgWersja < 600))
                        {
                            System.Data.DataSet rDs = new System.Data.DataSet();
                           
                            string zapytanie = "";
                            // A version above 600 queries the SSCommon tables and exactly 600
                            // queries the dbo tables. For example, 600 takes the dbo query and 610
                            // takes SSCommon.
                            if(Integracja.ItgWersja > 600)
                            {
                                // Skips accounts whose name starts with '#' and accounts with an
                                // empty number, ordered by account id. The dbo query instead keeps
                                // only active accounts, ordered by symbol.
                                zapytanie = "select a.Id, a.BankName as Symbol, a.AccountNo as Numer from SSCommon.staccounts a inner join SSCommon.STContractors c on a.BankingInfosGuid=c.BankingInfoGuid " +
                                            "\tinner join SSCommon.fk_kontrahenci_tmp k on k.Id=c.Id where substring(a.AccountName,1,1) <> '#' and a.accountno <> '' and k.Pozycja=@IdSlownika order by a.id";
                            }
                            else
                            {
                                zapytanie = "select r.symbol as Symbol, r.numer as Numer from dbo.fk_rachunkiKontrahentow r inner join dbo.fk_kontrahenci k on r.kontrahentid = k.id where r.aktywny = 1 and k.id=@IdSlownika order by r.symbol";
                            }

                            SqlDataAdapter myDA = new SqlDataAdapter(zapytanie, WelvaNex.BazaFKCnnStr);
                            // IdSlownika is passed as a parameter rather than joined into the SQL
                            // text.
                            myDA.SelectCommand.Parameters.AddWithValue("@IdSlownika", rw[0]["IdSlownika"]);
                            try
                            {
                                rDs.Clear();
                                // The Rachunki table is created in advance so Fill matches columns
                                // by name. The dbo query returns no Id, so that column stays empty
                                // for it.
                                DataTable rTwb = new DataTable("Rachunki");
                                rTwb.Columns.Add("Id", Type.GetType("System.Int32"));
                                rTwb.Columns.Add("Symbol", Type.GetType("System.String"));
                                rTwb.Columns.Add("Numer", Type.GetType("System.String"));
                                rDs.Tables.Add(rTwb);

                                myDA.Fill(rDs, "Rachunki");

                                // With more than one account, the user picks one in
                                // frm_RachunkiBankowe. GBank and GKonto are cleared before the
                                // dialog and read after it, so if no selection sets them, the
                                // payee bank and account stay empty.
                                if(rDs.Tables["Rachunki"].Rows.Count > 1)
                                {
                                    GKonto = "";
                                    GBank = "";
                                    KontaBankoweDelegate KontaBankowe = new KontaBankoweDelegate(this.KontaBankowe);
                                    frm_RachunkiBankowe rb = new frm_RachunkiBankowe("K", System.Convert.ToInt64(rw[0]["IdSlownika"]), 1, KontaBankowe);
                                    DialogResult Odp = rb.ShowDialog();
                                    rb.Dispose();
                                    rb = null;
                                    rs[5] = GBank;
                                    rs[4] = GKonto;
                                }
                                else
                                {
                                    // A single account is used directly. With no accounts, both
                                    // values are empty.
                                    if(rDs.Tables["Rachunki"].Rows.Count == 1)
                                    {
                                        foreach(DataRow row in rDs.Tables["Rachunki"].Rows)
                                        {
                                            rs[5] = Convert.ToString(row["Symbol"]);
                                            rs[4] = Convert.ToString(row["Numer"]);
                                        }
                                    }
                                    else
                                    {
                                        rs[5] = "";
                                        rs[4] = "";
                                    }
                                }
                            }
                            catch(Exception ex)
                            {
                                // A database error only shows its message. The transfer is still
                                // built afterwards with whatever rs holds.
                                MessageBox.Show(ex.Message);
                            }
                            finally
                            {
                                myDA.Dispose();
                            }
                        }
                        else
                        {
                            // Each account number and bank name is cut to at most 34 characters.
                            rx[0] = Convert.ToString(rk[0]["Konto1"]);
                            if(rx[0].Length > 34)
                                rx[0] = rx[0].Substring(0, 34);
                            rx[1] = Convert.ToString(rk[0]["Konto2"]);
                            if(rx[1].Length > 34)
                                rx[1] = rx[1].Substring(0, 34);
                            re[0] = Convert.ToString(rk[0]["Bank1"]);
                            if(re[0].Length > 34)
                                re[0] = re[0].Substring(0, 34);
                            re[1] = Convert.ToString(rk[0]["Bank2"]);
                            if(re[1].Length > 34)
                                re[1] = re[1].Substring(0, 34);

                            // Only one filled account is used without asking. If Konto2 is empty,
                            // the first pair wins; if Konto1 is empty, the second pair wins. When
                            // both are empty, both checks run and the result is two empty values.
                            if(rx[1].Length == 0)
                            {
                                rs[5] = re[0];
                                rs[4] = rx[0];
                            }
                            if(rx[0].Length == 0)
                            {
                                rs[5] = re[1];
                                rs[4] = rx[1];
                            }
                            if(rx[0].Length > 0 && rx[1].Length > 0)
                            {
                                // The normal cursor is shown while the user chooses, and the wait
                                // cursor comes back afterwards.
                                Cursor.Current = Cursors.Default;
                                string Tekst = "Kontrahent posiada dwa zdefiniowane konta bankowe\n\n" +
                                               "           Nazwa banku 1 - " + re[0] + "\n" +
                                               "           Numer rachunku 1 - " + rx[0] + "\n\n" +
                                               "           Nazwa banku 2 - " + re[1] + "\n" +
                                               "           Numer rachunku 2 - " + rx[1] + ".\n\n" +
                                               "Którego konta użyć?";
                                frm_wyborKonta fwk = new frm_wyborKonta(Tekst, "Pierwszego", "Drugiego");
                                DialogResult dr = fwk.ShowDialog();
                                fwk.Dispose();
                                fwk = null;
                                // DialogResult.Yes selects the first account. Any other result,
                                // including closing the dialog another way, selects the second.
                                if(dr == DialogResult.Yes)
                                {
                                    rs[5] = re[0];
                                    rs[4] = rx[0];
                                }
                                else
                                {
                                    rs[5] = re[1];
                                    rs[4] = rx[1];
                                }

                                // The placeholder bank name is applied only in this two-account
                                // branch. The single-account cases can leave the bank name empty.
                                if(rs[5] == "")
                                    rs[5] = "Nieznany bank beneficjenta";

                                Cursor.Current = Cursors.WaitCursor;
                            }
                        }

                        // SWIFT is always left empty for contractors.
                        rp["BankKontrahent"] = rs[5];
                        rp["KontoKontrahent"] = rs[4];
                        rp["SWIFTKontrahent"] = "";
                    }
                    else
                    {
                        // No detail row was loaded, so the payee fields fall back to blanks and
                        // the placeholder bank name.
                        rp["Kontrahent1"] = "";
                        rp["Kontrahent2"] = "";
                        rp["Kontrahent3"] = "";
                        rp["Kontrahent4"] = "";
                        rp["BankKontrahent"] = "Nieznany bank beneficjenta";
                        rp["KontoKontrahent"] = "";
                        rp["SWIFTKontrahent"] = "";
                    }
                }
                else if(Typ == "P")
                {
                    DataRow[] row = Ds.Tables["PracownicySzczegol"].Select();
                    if(row.Length > 0)
                    {
                        rp["Slownik"] = "Pracownik";
                        // The employee name is the surname, a space and the first name. It is
                        // split at 34 characters the same way as a contractor name.
                        string n = row[0]["Nazwisko"].ToString() + " " +
                        row[0]["imie"].ToString();

                        if(n.Length > 34)
                        {
                            rp["Kontrahent1"] = n.Substring(0, 34).Replace("&",string.Empty);
                            rp["Kontrahent2"] = n.Substring(34).Replace("&",string.Empty);
                        }
                        else
                        {
                            rp["Kontrahent1"] = n.Replace("&",string.Empty);
                            rp["Kontrahent2"] = "";
                        }

                        rp["Kontrahent4"] = row[0]["kodPocztowy"].ToString() + "  " + row[0]["Miasto"].ToString();
                        if(row[0]["nrMieszkania"].ToString().Trim() != "")
                        {
                            rp["Kontrahent3"] = row[0]["ulica"].ToString() + "  " + row[0]["nrDomu"].ToString() + " m. " + row[0]["nrMieszkania"].ToString();
                        }
                        else
                        {
                            rp["Kontrahent3"] = row[0]["ulica"].ToString() + "  " + row[0]["nrDomu"].ToString();
                        }

                        //'-> Płatności / Payments
                        rp["BankKontrahent"] = row[0]["Bank"].ToString();
                        // Employee bank and account are copied as stored, without the 34-character
                        // cut used for contractors.
                        rp["KontoKontrahent"] = row[0]["Konto"].ToString();
                        rp["SWIFTKontrahent"] = "";
                        //'-> Płatności / Payments
                    }
                    else
                    {
                        rp["Kontrahent1"] = "";
                        rp["Kontrahent2"] = "";
                        rp["Kontrahent3"] = "";
                        rp["Kontrahent4"] = "";
                        rp["BankKontrahent"] = "Nieznany bank beneficjenta";
                        rp["KontoKontrahent"] = "";
                        rp["SWIFTKontrahent"] = "";
                    }
                }
                else if(Typ == "U")
                {
                    // Office addresses have no flat number. The name is split at 34 characters
                    // like the other payees.
                    DataRow[] row = Ds.Tables["UrzedySzczegol"].Select();
                    if(row.Length > 0)
                    {
                        rp["Slownik"] = "Urząd";
                        if(row[0]["Nazwa"].ToString().Length > 34)
                        {
                            rp["Kontrahent1"] = row[0]["Nazwa"].ToString().Substring(0, 34).Replace("&",string.Empty);
                            rp["Kontrahent2"] = row[0]["Nazwa"].ToString().Substring(34).Replace("&",string.Empty);
                        }
                        else
                        {
                            rp["Kontrahent1"] = row[0]["Nazwa"].ToString().Replace("&",string.Empty);
                            rp["Kontrahent2"] = "";
                        }
                        rp["Kontrahent4"] = row[0]["kodPocztowy"].ToString() + "  " + row[0]["Miasto"].ToString();
                        rp["Kontrahent3"] = row[0]["ulica"].ToString() + "  " + row[0]["nrDomu"].ToString();
                        rp["BankKontrahent"] = row[0]["Bank"].ToString();
                        rp["KontoKontrahent"] = row[0]["Konto"].ToString();
                        rp["SWIFTKontrahent"] = "";
                    }
                    else
                    {
                        rp["Kontrahent1"] = "";
                        rp["Kontrahent2"] = "";
                        rp["Kontrahent3"] = "";
                        rp["Kontrahent4"] = "";
                        rp["BankKontrahent"] = "Nieznany bank beneficjenta";
                        rp["KontoKontrahent"] = "";
                        rp["SWIFTKontrahent"] = "";
                    }
                }

                // The transfer is tied to the payee's dictionary id and to this transaction.
                // IdOperacji 0 marks that no operation exists yet.
                rp["IDFKKontrahent"] = rw[0]["IdSlownika"];
                rp["IdOperacji"] = 0;
                rp["IdTransakcji"] = id;
                //Rozliczenia pozaFK
                PobierzRozliczeniaPozaFK(id);
                // The amount is what remains to be paid. The unboxing cast needs the value to be
                // stored as a double, so a NULL or another numeric type would throw.
                rp["Kwota"] = (double)rw[0]["pozostalo"];
                // The currency "zł" becomes the code PLN. Any other currency text is copied
                // unchanged.
                if(rw[0]["Waluta"].ToString() == "zł")
                {
                    rp["Waluta"] = "PLN";
                }
                else
                {
                    rp["Waluta"] = rw[0]["Waluta"];
                }
                rp["Znacznik"] = rw[0]["Znacznik"];
                rp["Szczegol1"] = rw[0]["NrDokum"];
                rp["Szczegol2"] = "";
                rp["Szczegol3"] = "";
                rp["Szczegol4"] = "";
                rp["Pochodzenie"] = 0;
                rp["Notatki"] = "";
                // Slownik ends up as the SubTyp letter, or "N" when SubTyp is empty. This replaces
                // the names set in the branches above.
                if(rw[0]["SubTyp"].ToString()=="")
                    rp["Slownik"] = "N";
                else
                   rp["Slownik"] = rw[0]["SubTyp"];
                // bTerminFK selects between the transaction's own due date and the form-wide
                // dtTerminFK.
                if(bTerminFK)
                {
                    rp["Termin"] = rw[0]["Termin"];
                }
                else
                {
                    rp["Termin"] = dtTerminFK;
                }
                //'-> Płatności / Payments
                BialaLista.Check_RACHUNEK(rp["kontrahent1"].ToString()+rp["kontrahent2"].ToString(),rp["NIP"]?.ToString(),rp["KontoKontrahent"]?.ToString(),System.DateTime.Now,"-2");

                //'-> Płatności / Payments
                Cursor.Current = Cursors.Default;
                // The callback is called by reflection with two arguments, the row and an empty
                // string, so its target method must accept that pair. An exception inside it is
                // wrapped in a TargetInvocationException.
                object[] Pola = {
                  rp, ""
                };
                System.Delegate d = del;
                d.Method.Invoke(d.Target, Pola);
                d = null;

                // The callback has already run. rp was never added to the Pozycje table, so
                // clearing ds leaves the row that was handed over untouched.
                ds.Clear();
                ds.Dispose();
                ds = null;

                // The form closes once a single transfer has been passed to the callback.
                this.Close();
            }
        }
    }
}
