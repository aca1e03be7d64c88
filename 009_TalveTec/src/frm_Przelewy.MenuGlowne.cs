/*
 * Handles the clicks on the transfer form's main menu. One handler reads the clicked item's Tag
 * and runs the matching branch. Some branches open other windows and hand them callbacks through
 * the static WelvaNex.ParametrArray. Others add or remove positions, import order files, or tag
 * the selected grid rows. The rest gather the selected or imported position ids into the session
 * temp table #sm, create a batch with sp_ZapisPaczek, and, on the MWPL1 and MWGP paths, pass the
 * rows from sp_ListaParametrowDoZapisu to BankOperator.ZapiszPrzelewy on that same connection.
 * WycofajIZamknij rolls back and closes a connection when a batch fails.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Windows.Forms;

using Janus.Windows.GridEX;
using Janus.Windows.GridEX.EditControls;
using System.Runtime.Versioning;
using System.ServiceModel.Channels;

namespace TalveTec
{
	public partial class frm_Przelewy : Form
	{
		/// <summary>
		/// Shared Click handler for the menu items. The string in each item's Tag picks the branch.
		/// Every branch leaves with break, except the split-payment check in GR, which returns from
		/// the whole handler.
		/// </summary>
		private void OPCJE_MENU_GLOWNE(Object sender, System.EventArgs e)
		{
			// The control-panel window and this form are repainted before any slow work starts.
			// The local reference is then dropped, because only the repaint is needed.
			frm_MainWindow okno = (frm_MainWindow)WelvaNex.DajOkno(WelvaNex.E_Okna.PanelSterownia);
			okno.Refresh();
			this.Refresh();
			okno = null;
			// The cursor object is created with the wait cursor and switched straight back to the
			// arrow. The wait cursor therefore shows only in branches that set it again.
			Kursorek2 Kursor = new Kursorek2(Kursorek2.E_Kursorki.IDC_WAIT, this);
			Kursor.UstawKursor(Kursorek2.E_Kursorki.IDC_ARROW, this);
			// These locals are shared by several branches. In MWPL1, m_id first holds the highest
			// position id and is later reused for the highest batch id.
			Int32 m_rowcount = 0;
			Int32 m_id = 0;
			SqlConnection Cnn = null;
			SqlCommand SqlCmd = null;
			String sTest = "";
			Int32 m_batchID = 0;

			// The cast assumes the sender is a ToolStripMenuItem. Any other sender throws an
			// InvalidCastException before the switch runs.
			ToolStripMenuItem item = (ToolStripMenuItem)sender;

			// A null Tag converts to an empty string, which matches no case, so the click does
			// nothing.
			String MenuType = Convert.ToString(item.Tag);
			SlownikDelegate Parametr = null;
			// The current transaction id is published before the switch, so every window opened
			// below can read it from WelvaNex.IdTransakcjiTemp.
			WelvaNex.IdTransakcjiTemp = lab_idTRFK.Text;
			switch (MenuType)
			{
				// K, P and U run the same sequence: the integration check, the DaneSlownikowe
				// permission, and then the callback WpiszDaneBeneficjenta. They differ only in
				// which dictionary window they open.
				case "K":
					if (!Integracja.SprawdzCzyIntegracjaJestOK()) break;
                    if (!WelvaNex.ZwrocUprawnienie(WelvaNex.E_Uprawnienia.DaneSlownikowe, DaneUsera.Uprawnienia))
                    {
                        MessageBox.Show($"Brak wystarczających uprawnień ({WelvaNex.E_Uprawnienia.DaneSlownikowe})", "Przelewy:", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                        break;
                    }
					Parametr = new SlownikDelegate(WpiszDaneBeneficjenta);
					// The array must be assigned before WywolajOkno. Element order matters: true,
					// 0, then the callback.
					WelvaNex.ParametrArray = new Object[] { true, 0, Parametr };
					WelvaNex.WywolajOkno(WelvaNex.E_Okna.Kontrahenci);
					break;
				case "P":
					if (!Integracja.SprawdzCzyIntegracjaJestOK()) break;
                    if (!WelvaNex.ZwrocUprawnienie(WelvaNex.E_Uprawnienia.DaneSlownikowe, DaneUsera.Uprawnienia))
                    {
                        MessageBox.Show($"Brak wystarczających uprawnień ({WelvaNex.E_Uprawnienia.DaneSlownikowe})", "Przelewy:", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                        break;
                    }
                    Parametr = new SlownikDelegate(WpiszDaneBeneficjenta);
					WelvaNex.ParametrArray = new Object[] { true, 0, Parametr };
					WelvaNex.WywolajOkno(WelvaNex.E_Okna.Pracownicy);
					break;
				case "U":
					if (!Integracja.SprawdzCzyIntegracjaJestOK()) break;
                    if (!WelvaNex.ZwrocUprawnienie(WelvaNex.E_Uprawnienia.DaneSlownikowe, DaneUsera.Uprawnienia))
                    {
                        MessageBox.Show($"Brak wystarczających uprawnień ({WelvaNex.E_Uprawnienia.DaneSlownikowe})", "Przelewy:", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                        break;
                    }
                    Parametr = new SlownikDelegate(WpiszDaneBeneficjenta);
					WelvaNex.ParametrArray = new Object[] { true, 0, Parametr };
					WelvaNex.WywolajOkno(WelvaNex.E_Okna.Urzedy);
					break;
				case "N":
					// Clears the chosen dictionary entry and resets its FK id to "0". No
					// permission is checked here.
					Lab_SlownikPozycje.Text = "";
					Lab_IDFKPozycje.Text = "0";
					break;
				case "D":
					// The user is refused only when neither permission is present. The single &
					// evaluates both calls, but the result is the same as with &&.
					if (!WelvaNex.ZwrocUprawnienie(WelvaNex.E_Uprawnienia.PełneUprawnienie, DaneUsera.Uprawnienia) & !WelvaNex.ZwrocUprawnienie(WelvaNex.E_Uprawnienia.DefiniowaniePozycjiPrzelewow, DaneUsera.Uprawnienia))
					{
						MessageBox.Show($"Brak wystarczających uprawnień ({WelvaNex.E_Uprawnienia.DefiniowaniePozycjiPrzelewow} lub {WelvaNex.E_Uprawnienia.PełneUprawnienie})", "Dodawanie pozycji przelewu...", MessageBoxButtons.OK, MessageBoxIcon.Hand);
						break;
					}
					// The FK id is reset before the configuration check, so it stays "0" even when
					// that check stops the branch.
					Lab_IDFK.Text = "0";
					if (!SprawdzKonfiguracje("Utworzenie nowego przelewu nie jest możliwe ze względu na:"))
					{
						break;
					}
					// The order of steps matters. The account list is cleared and the position
					// fields are emptied, then the firm data is loaded and written in. Only after
					// that does the editing panel become visible.
					Kursor = new Kursorek2(Kursorek2.E_Kursorki.IDC_WAIT, this);
					txt_KontoBenEdit.Items.Clear();
					PrzepiszDanePozycji("");
					ZaladujFirma();
					WpiszDaneFirmy();

					UstawWidocznyPanel(E_Przelacznik.PozycjeEdycja);

					cmb_WalutaPozycje.Tag = true;
					EnablePozycje(true);
					cmd_EdytujPozycje.Enabled = false;
					cmd_ZapiszPozycje.Enabled = true;
					txt_KwotaEdit.Select();
					// The FK account button is enabled only when WelvaNex.FKForte is true and the
					// field itself is enabled.
					txt_KontoFK.ButtonEnabled = WelvaNex.FKForte == true && txt_KontoFK.Enabled;
					Kursor.ZerujKursor(this);
					break;
				case "US":
					if (!WelvaNex.ZwrocUprawnienie(WelvaNex.E_Uprawnienia.PełneUprawnienie, DaneUsera.Uprawnienia) & !WelvaNex.ZwrocUprawnienie(WelvaNex.E_Uprawnienia.DefiniowaniePozycjiPrzelewow, DaneUsera.Uprawnienia))
					{
						MessageBox.Show($"Brak wystarczających uprawnień ({WelvaNex.E_Uprawnienia.DefiniowaniePozycjiPrzelewow} lub {WelvaNex.E_Uprawnienia.PełneUprawnienie})", "Usuwanie pozycji przelewów...", MessageBoxButtons.OK, MessageBoxIcon.Hand);
						break;
					}
					UsunPozycje();
					break;
				case "PL":
					// PL needs the import licence flag and either full permission or
					// ImportPolecen. It also needs a configured, existing orders directory.
					if (!WelvaNex.WspolpracaKD)
					{
						MessageBox.Show("Posiadana licencja nie zezwala na przeprowadzenie importu", "Aktywacja..", MessageBoxButtons.OK, MessageBoxIcon.Hand);
						break;
					}
					if (!WelvaNex.ZwrocUprawnienie(WelvaNex.E_Uprawnienia.PełneUprawnienie, DaneUsera.Uprawnienia) & !WelvaNex.ZwrocUprawnienie(WelvaNex.E_Uprawnienia.ImportPolecen, DaneUsera.Uprawnienia))
					{
						MessageBox.Show("Brak wystarczających uprawnień", "Import zleceń...", MessageBoxButtons.OK, MessageBoxIcon.Hand);
						break;
					}
					// The null test has to come before the Trim call below, because Trim on a null
					// string would throw.
					if (WelvaNex.PlikiKP == null)
					{
						MessageBox.Show("Brak definicji katalogu zbioru zleceń!", "Import zleceń....", MessageBoxButtons.OK, MessageBoxIcon.Warning);
						break;
					}
					if (WelvaNex.PlikiKP.Trim() == "")
					{
						MessageBox.Show("Brak definicji katalogu zbioru zleceń!", "Import zleceń....", MessageBoxButtons.OK, MessageBoxIcon.Warning);
						break;

					}
					if (!FileOperator.CzyKatalogPlikuIstnieje(WelvaNex.PlikiKP))
					{
						MessageBox.Show("Definicja katalogu zbioru zleceń jest nieprawidłowa!", "Import zleceń....", MessageBoxButtons.OK, MessageBoxIcon.Warning);
						break;

					}
					if (!SprawdzKonfiguracje("Import zleceń nie jest możliwy ze względu na :"))
					{
						break;
					}

					Kursorek2 kur = new Kursorek2(Kursorek2.E_Kursorki.IDC_WAIT, this);
					// This import uses scope TylkoKP and no external connection. The grid is
					// reloaded through PobierzDanePozycji only when ZaczytajDane reports success.
					ImportPozycjiPrzelewow Import = new ImportPozycjiPrzelewow(ImportPozycjiPrzelewow.E_Zakres.TylkoKP);
					DataTable tempKonta = Ds.Tables["DostepneKontoBankoweFirmy"];
					DataTable tempOper = Ds.Tables["Operacje"];

					if (Import.ZaczytajDane(ref tempKonta, ref tempOper, ref kur))
					{
						PobierzDanePozycji();
					}
					Import = null;
					break;
				case "MWPL1":
					// MWPL1 imports, approves and batches in one pass. It therefore requires three
					// permissions, each met either by full permission or by the specific one.
					if (!WelvaNex.WspolpracaKD)
					{
						MessageBox.Show("Posiadana licencja nie zezwala na przeprowadzenie importu", "Aktywacja..", MessageBoxButtons.OK, MessageBoxIcon.Hand);
						break;
					}
					if (!WelvaNex.ZwrocUprawnienie(WelvaNex.E_Uprawnienia.PełneUprawnienie, DaneUsera.Uprawnienia) & !WelvaNex.ZwrocUprawnienie(WelvaNex.E_Uprawnienia.ImportPolecen, DaneUsera.Uprawnienia))
					{
						MessageBox.Show("Brak uprawnień do importu zleceń....", "Import zleceń...", MessageBoxButtons.OK, MessageBoxIcon.Hand);
						break;
					}
					if (!WelvaNex.ZwrocUprawnienie(WelvaNex.E_Uprawnienia.PełneUprawnienie, DaneUsera.Uprawnienia) & !WelvaNex.ZwrocUprawnienie(WelvaNex.E_Uprawnienia.TworzeniePaczekPrzelewow, DaneUsera.Uprawnienia))
					{
						MessageBox.Show("Brak uprawnień do generowania przelewów....", "Import zleceń...", MessageBoxButtons.OK, MessageBoxIcon.Hand);
						break;
					}
					if (!WelvaNex.ZwrocUprawnienie(WelvaNex.E_Uprawnienia.PełneUprawnienie, DaneUsera.Uprawnienia) & !WelvaNex.ZwrocUprawnienie(WelvaNex.E_Uprawnienia.ZatwierdzaniePrzelewow, DaneUsera.Uprawnienia))
					{
						MessageBox.Show("Brak uprawnień do zatwierdzania przelewów", "Import zleceń...", MessageBoxButtons.OK, MessageBoxIcon.Hand);
						break;
					}
					if (WelvaNex.PlikiKP == null)
					{
						MessageBox.Show("Brak definicji katalogu zbioru zleceń!", "Import zleceń....", MessageBoxButtons.OK, MessageBoxIcon.Warning);
						break;
					}
					if (WelvaNex.PlikiKP.Trim() == "")
					{
						MessageBox.Show("Brak definicji katalogu zbioru zleceń!", "Import zleceń....", MessageBoxButtons.OK, MessageBoxIcon.Warning);
						break;

					}
					if (!FileOperator.CzyKatalogPlikuIstnieje(WelvaNex.PlikiKP))
					{
						MessageBox.Show("Definicja katalogu zbioru zleceń jest nieprawidłowa!", "Import zleceń....", MessageBoxButtons.OK, MessageBoxIcon.Warning);
						break;

					}
					if (!SprawdzKonfiguracje("Import zleceń nie jest możliwy ze względu na :"))
					{
						break;
					}

					Kursor = new Kursorek2(Kursorek2.E_Kursorki.IDC_WAIT, this);
					DataTable kontaBankowe = Ds.Tables["DostepneKontoBankoweFirmy"];
					DataTable operacje = Ds.Tables["Operacje"];
					// One connection carries the named transaction xx. The import, the status
					// update, batch creation and the bank write all run on it, so they commit
					// together at the end.
					Cnn = new System.Data.SqlClient.SqlConnection(WelvaNex.CurrCnnStr);
					try
					{
						Cnn.Open();
						SqlCmd = new System.Data.SqlClient.SqlCommand("begin tran xx", Cnn);
						SqlCmd.CommandType = CommandType.Text;
						SqlCmd.ExecuteNonQuery();
					}
					catch
					{
						MessageBox.Show("Błąd dostępu do danych!", "Import zleceń....", MessageBoxButtons.OK, MessageBoxIcon.Warning);
						break;
					}
					try
					{
						// The highest position id is taken before the import. The positions the
						// import inserts then have ids above m_id. For example, if the maximum is
						// 120, the new rows start at 121.
						SqlCmd.CommandText = "SELECT isnull(max(id), 0) as max from dbo.tbl_Pozycje ";
						m_id = (int)SqlCmd.ExecuteScalar();
						// The connection is passed by ref, so the import's inserts run inside
						// transaction xx.
						ImportPozycjiPrzelewow ImportKP = new ImportPozycjiPrzelewow(ImportPozycjiPrzelewow.E_Zakres.TylkoKP, ref Cnn);

						if (ImportKP.ZaczytajDane(ref kontaBankowe, ref operacje, ref Kursor))
						{
							Kursor.UstawKursor(Kursorek2.E_Kursorki.IDC_WAIT, this);
							// Sets bit 256 on the imported rows and keeps their other bits. Status
							// 33 becomes 33 - 0 + 256 = 289. Status 289 stays 289 - 256 + 256 =
							// 289.
							SqlCmd.CommandText = "update dbo.tbl_Pozycje set status = status - (status & 256) + 256 where id > " + m_id;
							SqlCmd.ExecuteScalar();
							//Okreslanie ile rekordow jest juz w bazie
							try
							{
								// #sm is a local temp table. It exists only for this connection's
								// session, so everything that uses it below must run on Cnn.
								SqlCmd.CommandText = "create table #sm (id int not null default 0)";
								log.Log("Zapis pozycji paczek" + SqlCmd.CommandText, "", "", "OPCJE_MENU_GLOWNE", 2110);
								SqlCmd.ExecuteNonQuery();
								SqlCmd.CommandText = "insert into #sm select id from dbo.Tbl_Pozycje where id > " + m_id.ToString();
								log.Log("Zapis pozycji paczek" + SqlCmd.CommandText, "", "", "OPCJE_MENU_GLOWNE", 2115);
								SqlCmd.ExecuteNonQuery();

								// Counts the batches whose names begin with today's date in
								// yyyy-MM-dd form. The count becomes the suffix of the new batch
								// name: two existing batches give the suffix _2.
								SqlCmd.CommandText = "select isnull(count(*),0) as ile from tbl_Paczki where substring(NazwaPaczki,1,10) = '" + DateTime.Today.ToString("yyyy-MM-dd") + "'";
								log.Log("Zapis pozycji paczek" + SqlCmd.CommandText, "", "", "OPCJE_MENU_GLOWNE", 2120);
								m_rowcount = Convert.ToInt16(SqlCmd.ExecuteScalar());
								// m_id is reused here as the highest batch id. Batches created by
								// sp_ZapisPaczek can then be picked out with id > m_id.
								SqlCmd.CommandText = "select isnull(Max(Id), 0) as ile from tbl_Paczki ";
								log.Log("Zapis pozycji paczek" + SqlCmd.CommandText, "", "", "OPCJE_MENU_GLOWNE", 2124);
								m_id = Convert.ToInt32(SqlCmd.ExecuteScalar());
							}
							catch
							{
								// On failure the branch rolls back, closes and disposes the
								// connection and command itself. It then sets them to null so the
								// outer finally block skips them.
								Kursor.ZerujKursor(this);
								MessageBox.Show("Zapis pozycji paczek nie powiódł się!", "Zapis pozycji na dysk...", MessageBoxButtons.OK, MessageBoxIcon.Hand);
								SqlCmd.CommandType = CommandType.Text;
								SqlCmd.CommandText = "rollback tran xx";
								SqlCmd.ExecuteNonQuery();
								Cnn.Close();
								Cnn.Dispose();
								Cnn = null;
								SqlCmd.Dispose();
								SqlCmd = null;
								break;
							}

							// The default batch name is the date, an underscore and the count
							// found above.
							sTest = DateTime.Today.ToString("yyyy-MM-dd") + "_" + m_rowcount.ToString();
							m_batchID = 0;
							try
							{
								// CommandTimeout is in seconds, so the procedure may run for a
								// very long time. The two parameters stay on SqlCmd until
								// Parameters.Clear below.
								SqlCmd.CommandTimeout = 60000;
								SqlCmd.CommandType = CommandType.StoredProcedure;
								SqlCmd.CommandText = "sp_ZapisPaczek";
								SqlCmd.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Nazwa", SqlDbType.VarChar, 200, "Nazwa"));
								SqlCmd.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Utworzyl", SqlDbType.Int, 4, "Utworzyl"));
								SqlCmd.Parameters["@Nazwa"].Value = sTest;
								SqlCmd.Parameters["@Utworzyl"].Value = DaneUsera.Id;
								// The cast needs an int result. A null or non-int result throws,
								// lands in the catch, and leaves m_batchID at 0, which skips the
								// bank write.
								m_batchID = (int)SqlCmd.ExecuteScalar();
							}
							catch (Exception ex)
							{
								MessageBox.Show("Błąd " + ex.Message);
							}

							if (m_batchID > 0)
							{
								SqlCmd.CommandType = CommandType.Text;
								// #sm is refilled with the ids of the batches just created,
								// replacing the position ids it held.
								SqlCmd.CommandText = "delete from #sm";
								SqlCmd.ExecuteNonQuery();
								SqlCmd.CommandText = "insert into #sm (id) select Id from tbl_Paczki where id > " + m_id;
								SqlCmd.ExecuteNonQuery();
								// The parameters are cleared because sp_ListaParametrowDoZapisu is
								// called without them.
								SqlCmd.Parameters.Clear();
								SqlCmd.CommandType = CommandType.StoredProcedure;
								SqlCmd.CommandText = "sp_ListaParametrowDoZapisu";
								DataSet DS = new DataSet();

								try
								{
									SqlDataAdapter da = new SqlDataAdapter(SqlCmd);
									da.Fill(DS, "Paczki");
									da.Dispose();
								}
								catch (Exception ex)
								{
									Kursor.ZerujKursor(this);
									MessageBox.Show("Wykonanie operacji pobrania danych systemów bankowych nie powiodło się z powodu:\n"
											  + ex.Message, "Przelewy...", MessageBoxButtons.OK, MessageBoxIcon.Hand);
									SqlCmd.CommandType = CommandType.Text;
									SqlCmd.CommandText = "rollback tran xx";
									SqlCmd.ExecuteNonQuery();
									Cnn.Close();
									Cnn.Dispose();
									Cnn = null;
									SqlCmd.Dispose();
									SqlCmd = null;
									break;
								}
								BankOperator bank = new BankOperator();
								DataTable tbaPaczki = DS.Tables["Paczki"];
								// The bank write gets the Paczki rows and the same open
								// connection, so it runs inside transaction xx before the commit
								// below.
								bank.ZapiszPrzelewy(ref tbaPaczki, ref Cnn, false);
								bank = null;
								DS.Dispose();
							}
						}
						ImportKP = null;
						SqlCmd.CommandType = CommandType.Text;
						// The commit is also reached when ZaczytajDane returns false or no batch
						// id came back. The transaction then commits with whatever was written so
						// far.
						SqlCmd.CommandText = "commit tran xx";
						SqlCmd.ExecuteNonQuery();
					}
					catch (Exception ex)
					{
						// An error anywhere in this try block shows its message and leaves the
						// branch. The finally block below still runs.
						MessageBox.Show("Napotkano błąd: " + ex.Message, "Import zleceń....", MessageBoxButtons.OK, MessageBoxIcon.Warning);
						break;
					}
					finally
					{
						// Runs on every exit from the try block, including the break in the catch.
						// Null checks cover the paths that already disposed the connection and
						// command.
						if (Cnn != null && Cnn.State != ConnectionState.Closed) Cnn.Close();
						SqlCmd?.Dispose();
						SqlCmd = null;
						Cnn?.Dispose();
						Cnn = null;
					}
					Kursor.ZerujKursor(this);
					Kursor = null;
					// This message also appears when the import found nothing or no batch was
					// created, because those paths fall through to here.
					MessageBox.Show("Operacja zakończona prawidłowo!");
					break;
				case "IM":  //import innych plików

					// IM returns silently unless WelvaNex.WersjaForte is set. Otherwise it mirrors
					// PL, using the PlikiInne directory and scope TylkoInne.
					if (!WelvaNex.WersjaForte) break;
					if (!WelvaNex.ZwrocUprawnienie(WelvaNex.E_Uprawnienia.PełneUprawnienie, DaneUsera.Uprawnienia) & !WelvaNex.ZwrocUprawnienie(WelvaNex.E_Uprawnienia.ImportPolecen, DaneUsera.Uprawnienia))
					{
						MessageBox.Show("Brak wystarczających uprawnień", "Import zelceń...", MessageBoxButtons.OK, MessageBoxIcon.Hand);
						break;
					}
					if (WelvaNex.PlikiInne == null)
					{
						MessageBox.Show("Brak definicji katalogu zbioru zleceń!", "Import zleceń....", MessageBoxButtons.OK, MessageBoxIcon.Warning);
						break;
					}
					if (WelvaNex.PlikiInne.Trim() == "")
					{
						MessageBox.Show("Brak definicji katalogu zbioru zleceń!", "Import zleceń....", MessageBoxButtons.OK, MessageBoxIcon.Warning);
						break;

					}
					if (!FileOperator.CzyKatalogPlikuIstnieje(WelvaNex.PlikiInne))
					{
						MessageBox.Show("Definicja katalogu zbioru zleceń jest nieprawidłowa!", "Import zleceń....", MessageBoxButtons.OK, MessageBoxIcon.Warning);
						break;

					}
					if (!SprawdzKonfiguracje("Import zleceń nie jest możliwy ze względu na :"))
					{
						break;
					}

					Kursorek2 kur1 = new Kursorek2(Kursorek2.E_Kursorki.IDC_WAIT, this);
					ImportPozycjiPrzelewow Import1 = new ImportPozycjiPrzelewow(ImportPozycjiPrzelewow.E_Zakres.TylkoInne);
					DataTable tempKonta1 = Ds.Tables["DostepneKontoBankoweFirmy"];
					DataTable tempOper1 = Ds.Tables["Operacje"];

					if (Import1.ZaczytajDane(ref tempKonta1, ref tempOper1, ref kur1))
					{
						PobierzDanePozycji();
					}
					Import1 = null;
					break;
				case "ZZ":  //Znaczniki dla zaznaczonych  
					// With nothing selected, ZZ does nothing.
					if (gridEXPozycje.SelectedItems.Count < 1)
					{
						break;
					}
					WelvaNex.DajOkno(WelvaNex.E_Okna.PanelSterownia).Refresh();
					// pobranie zaznaczen do tabeli pamięciowej
					DataSet DSTemp1 = new DataSet();
					// The selected row ids are copied into an in-memory table named Zaznaczenia
					// with one Id column. The dialog below receives it by ref.
					DataTable tempTab = new DataTable("Zaznaczenia");
					tempTab.Columns.Add("Id", System.Type.GetType("System.Int32"));
					DSTemp1.Tables.Add(tempTab);
					GridEXSelectedItemCollection itemstemp = gridEXPozycje.SelectedItems;
					foreach (GridEXSelectedItem item1 in itemstemp)
					{
						GridEXRow rowbuffer = item1.GetRow();
						Int64 id1 = Convert.ToInt64(rowbuffer.Cells["Id"].Value);
						DataRow rownew1 = DSTemp1.Tables[0].NewRow();
						rownew1[0] = id1;
						DSTemp1.Tables[0].Rows.Add(rownew1);
					}
					this.Refresh();
					gridEXPozycje.Refresh();
					ZnacznikDelegate ZnParametr = new ZnacznikDelegate(UstawZnacznik);
					// The dialog is modal and gets both the id table and the UstawZnacznik
					// callback. Tags are applied through that callback while the dialog is open.
					frm_WyszukiwanieZnacznik Wz = new frm_WyszukiwanieZnacznik(ref DSTemp1, ZnParametr); //okno wyszukiwania i tagowania			
					Wz.ShowDialog(); // mechanizm tagowania w tym oknie, jako parametr ustawiana jest wczesniej przygotowana tabela
					break;

				case "GR":  //GRUPOWANIE PLATNOSCI W PACZKI REALIZACYJNE 
					// UpdateData commits any pending cell edit in the grid before the selection
					// and its values are read.
					gridEXPozycje.UpdateData();
					if (gridEXPozycje.SelectedItems.Count < 1)
					{
						break;
					}
					if (!WelvaNex.ZwrocUprawnienie(WelvaNex.E_Uprawnienia.PełneUprawnienie, DaneUsera.Uprawnienia) & !WelvaNex.ZwrocUprawnienie(WelvaNex.E_Uprawnienia.TworzeniePaczekPrzelewow, DaneUsera.Uprawnienia))
					{
						MessageBox.Show("Brak wystarczających uprawnień", "Grupowanie pozycji w paczki...", MessageBoxButtons.OK, MessageBoxIcon.Hand);
						break;
					}
					Kursor = new Kursorek2(Kursorek2.E_Kursorki.IDC_WAIT, this);
					WelvaNex.DajOkno(WelvaNex.E_Okna.PanelSterownia).Refresh();
					bool czyPustaWaluta = false;		// true jesli wybrane pozycje sa oplacone
					bool czyZatwWiecej = false;			// true jesli wybrane pozycje nie zostaly zatwierdzone
					bool czyNiedasieGrupowac = false;	// true jesli wybrane pozycje zostaly zatwierdzone
														// pobranie zaznaczen do tabeli pamięciowej

					DataSet DSKwotyVat = new DataSet();
					DataTable tempTabKwotyVat = new DataTable("Zaznaczenia");
					tempTabKwotyVat.Columns.Add("Id", System.Type.GetType("System.Int32"));
					DSKwotyVat.Tables.Add(tempTabKwotyVat);
					GridEXSelectedItemCollection itemsVat = gridEXPozycje.SelectedItems;
					foreach (GridEXSelectedItem itemVat in itemsVat)
					{
						GridEXRow rowbuffer = itemVat.GetRow();
						Int64 idVat = Convert.ToInt64(rowbuffer.Cells["Id"].Value);
						DataRow rownewVat = DSKwotyVat.Tables[0].NewRow();
						rownewVat[0] = idVat;
						DSKwotyVat.Tables[0].Rows.Add(rownewVat);

						// walidacja pozycji pod katem split payment
						string vatValue = rowbuffer.Cells["VAT"].Value?.ToString() ?? "0";
						string siteKwota = rowbuffer.Cells["Kwota"].Value?.ToString() ?? "0";
						string siteWaluta = rowbuffer.Cells["Waluta"].Value?.ToString();
						string nip = rowbuffer.Cells["NIP"]?.Value?.ToString() ?? "";

						// A single row that fails the split-payment check ends the whole handler
						// with return, so nothing is grouped.
						bool czyPasujeSpliter = WalidujSplitPayment(vatValue, siteKwota, siteWaluta, nip);
						if (!czyPasujeSpliter)
						{
							return;
						}
					}
					this.Refresh();
					gridEXPozycje.Refresh();

					// Each selected id is looked up in the local Pozycje table and sorted by its
					// Status bits. In Normal mode, 288 sets the first flag, 256 counts as
					// groupable, and 0 counts as not approved. In other modes, any row without bit
					// 32 counts as groupable.
					foreach (DataRow DR in DSKwotyVat.Tables[0].Select())
					{
						// The filter is built as "id = N", and tempDR[0] assumes the row is
						// present in Ds.
						DataRow[] tempDR = Ds.Tables["Pozycje"].Select("id = " + DR[0].ToString());
						Int32 Status = Convert.ToInt32(tempDR[0]["Status"]);
						if ((Status & 32) > 0)//czy pozycja jest oplacona
						{
							czyPustaWaluta = true; //w paczce sa pozycje oplacone
						}
						else
						{
							if (WelvaNex.TrybyProgramu == WelvaNex.E_TrybyProgramu.Normalny)
							{
								if ((Status & 256) == 0)//jesli nie ma znacznika zatwierdzenia
								{
									czyZatwWiecej = true; //w paczce sa pozycje niezatwierdzone
								}
								else
								{
									czyNiedasieGrupowac = true; //w paczce sa pozycje zatwierdzone
								}
							}
							else
							{
								czyNiedasieGrupowac = true; //w paczce sa pozycje zatwierdzone
							}
						}
					}

					// Grouping needs at least one groupable row. Otherwise the branch stops with a
					// message.
					if (!czyNiedasieGrupowac)//zamykanie gdy brak pozycji zatwierdzonych
					{
						Kursor.ZerujKursor(this);
						MessageBox.Show("Zaznaczone pozycje nie zostały zatwierdzone lub zawierają błędy - operacja nie może być kontynuowana!", "Grupowanie pozycji w paczki..", MessageBoxButtons.OK, MessageBoxIcon.Hand);
						Kursor = null;
						break;
					}

					// Mixed selections ask for confirmation. Rows that are not groupable are then
					// removed from #sm by the delete below.
					if (czyPustaWaluta || czyZatwWiecej)//jesli sa pozycje oplacone lub niezatwierdzone
					{
						Kursor.ZerujKursor(this);
						if (MessageBox.Show("W zaznaczonych pozycjach znaleziono błędy lub istnieją pozycje niezatwierdzone - w przypadku kontynuowania operacji pozycje te zostaną pominięte." +
							"\nCzy kontynuować?", "Grupowanie pozycji w paczki..", MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.No)
						{
							Kursor = null;
							break;
						}
					}
					Kursor.UstawKursor(Kursorek2.E_Kursorki.IDC_WAIT, this);

					// Unlike MWPL1, GR opens no transaction. CnnConfig has to stay open until
					// sp_ZapisPaczek runs, because #sm lives only in its session.
					SqlConnection CnnConfig = new SqlConnection(WelvaNex.CurrCnnStr);
					try
					{
						CnnConfig.Open();
						string sqlQuery;
						sqlQuery = "create table #sm (id int not null default 0)";
						SqlCommand CmdConfig = new SqlCommand(sqlQuery, CnnConfig);
						CmdConfig.ExecuteNonQuery();
						foreach (DataRow DR in DSKwotyVat.Tables[0].Select())
						{
							Int64 idf = Convert.ToInt32(DR[0]);
							// Each id is inserted with its own statement, and
							// WelvaNex.sp_PrivateUserModyficationsGrouped is called once per id.
							CmdConfig.CommandText = "insert into #sm (id) values (" + idf + ")";
							CmdConfig.ExecuteNonQuery();

							WelvaNex.sp_PrivateUserModyficationsGrouped(idf.ToString());
						}
						DSKwotyVat.Dispose();

						if (WelvaNex.TrybyProgramu == WelvaNex.E_TrybyProgramu.Normalny)
						{
							// In Normal mode, a row stays only if bit 256 is set and bit 32 is
							// clear. Status 256 stays, while 288 and 0 are removed.
							sqlQuery = "delete from #sm where id in (select id from tbl_pozycje where (status & 288) <> 256 )"; //-- zatw. i !Qłb
						}
						if (WelvaNex.TrybyProgramu == WelvaNex.E_TrybyProgramu.ZnacznikiFKF)
						{
							sqlQuery = "delete from #sm where id in (select id from tbl_pozycje where (status & 32) = 32 )"; // oplacone
						}
						CmdConfig.CommandText = sqlQuery;
						CmdConfig.ExecuteNonQuery();
						CmdConfig.CommandText = "select isnull(count(*),0) as ile from tbl_Paczki where substring(NazwaPaczki,1,10) = '" + DateTime.Today.ToString("yyyy-MM-dd") + "'";
						// The count of today's batches provides the default suffix for the name
						// dialog below.
						m_rowcount = Convert.ToInt16(CmdConfig.ExecuteScalar());
						CmdConfig.Dispose();
					}
					catch
					{
						Kursor.ZerujKursor(this);
						MessageBox.Show("Zapis pozycji paczek nie powiódł się!", "Grupowanie pozycji w paczki...", MessageBoxButtons.OK, MessageBoxIcon.Hand);
						break;
					}
					Kursor.ZerujKursor(this);
					sTest = "";
					// wywolanie okna nadania nazwy paczki i uruchomienie procedury zapisu

					frm_WyszukiwanieTextRef frmWyRe = new frm_WyszukiwanieTextRef("Nazwa paczki", DateTime.Today.ToString("yyyy-MM-dd") + "_" + m_rowcount);

					// On Cancel, CnnConfig is closed, which also drops #sm.
					if (frmWyRe.ShowDialog() == DialogResult.Cancel)
					{
						CnnConfig.Close();
						CnnConfig.Dispose();
						break;
					}
					this.Refresh();
					WelvaNex.DajOkno(WelvaNex.E_Okna.PanelSterownia).Refresh();
					sTest = frmWyRe.sText;
					m_batchID = 0;
					try
					{
						Kursor.UstawKursor(Kursorek2.E_Kursorki.IDC_WAIT, this);
						string sqlQuery1 = "sp_ZapisPaczek";
						// The procedure runs on CnnConfig so it shares the session that holds #sm.
						SqlCommand CmdConfig = new SqlCommand(sqlQuery1, CnnConfig);
						CmdConfig.CommandTimeout = 60000;
						CmdConfig.CommandType = CommandType.StoredProcedure;
						CmdConfig.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Nazwa", SqlDbType.VarChar, 200, "Nazwa"));
						CmdConfig.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Utworzyl", SqlDbType.Int, 4, "Utworzyl"));
						CmdConfig.Parameters["@Nazwa"].Value = sTest;
						CmdConfig.Parameters["@Utworzyl"].Value = DaneUsera.Id;
						m_batchID = (int)CmdConfig.ExecuteScalar();
						CmdConfig.Dispose();
					}
					catch (Exception ex)
					{
						MessageBox.Show("Błąd " + ex.Message);
					}
					finally
					{
						// The connection is closed whether the procedure succeeded or failed,
						// which also drops #sm.
						CnnConfig.Close();
						CnnConfig.Dispose();
					}
					// The grid panel is shown again only when a positive batch id came back.
					if (m_batchID > 0)
					{
						UstawWidocznyPanel(E_Przelacznik.Pozycje);
					}
					Kursor.ZerujKursor(this);
					Kursor = null;
					break;
				case "FK":
					// FK needs either licence flag, a valid configuration, a working integration,
					// and at least one of the three permissions. The user is refused only when all
					// three are missing.
					if (!WelvaNex.WspolpracaFKForte && !WelvaNex.WspolpracaPremium)
					{
						MessageBox.Show("Posiadana licencja nie zezwala na wyświetlenie okna", "Definiowanie przelewów...", MessageBoxButtons.OK, MessageBoxIcon.Hand);
						break;
					}
					if (!SprawdzKonfiguracje("Utworzenie nowego przelewu nie jest możliwe ze względu na:"))
					{
						break;
					}
					if (!Integracja.SprawdzCzyIntegracjaJestOK()) break;
					if (!WelvaNex.ZwrocUprawnienie(WelvaNex.E_Uprawnienia.PełneUprawnienie, DaneUsera.Uprawnienia) & !WelvaNex.ZwrocUprawnienie(WelvaNex.E_Uprawnienia.DefiniowaniePozycjiPrzelewow, DaneUsera.Uprawnienia) & !WelvaNex.ZwrocUprawnienie(WelvaNex.E_Uprawnienia.DostepDoRozrachunkow, DaneUsera.Uprawnienia))
					{
						MessageBox.Show("Brak wystarczających uprawnień", "Definiowanie przelewów...", MessageBoxButtons.OK, MessageBoxIcon.Hand);
						break;
					}
					Parametr = new SlownikDelegate(PobierzRecordZDr);
					// The array layout depends on the case. Here it is the callback and false; GFK
					// passes true and adds a refresh delegate. The opened window reads it from
					// WelvaNex.ParametrArray.
					WelvaNex.ParametrArray = new Object[] { Parametr, false };
					// WelvaNex.FKForte chooses which settlements window opens. Both windows get
					// the same parameter array.
					if (WelvaNex.FKForte)
					{
						WelvaNex.WywolajOkno(WelvaNex.E_Okna.Rozrachunki2);
					}
					else
					{
						WelvaNex.WywolajOkno(WelvaNex.E_Okna.Rozrachunki);
					}
					break;

				case "GFK":
					if (!WelvaNex.WspolpracaFKForte && !WelvaNex.WspolpracaPremium)
					{
						MessageBox.Show("Posiadana licencja nie zezwala na wyświetlenie okna", "Definiowanie przelewów...", MessageBoxButtons.OK, MessageBoxIcon.Hand);
						break;
					}
					if (!SprawdzKonfiguracje("Utworzenie nowego przelewu nie jest możliwe ze względu na:"))
					{
						break;
					}
					if (!Integracja.SprawdzCzyIntegracjaJestOK()) break;
					if (!WelvaNex.ZwrocUprawnienie(WelvaNex.E_Uprawnienia.PełneUprawnienie, DaneUsera.Uprawnienia) & !WelvaNex.ZwrocUprawnienie(WelvaNex.E_Uprawnienia.DefiniowaniePozycjiPrzelewow, DaneUsera.Uprawnienia) & !WelvaNex.ZwrocUprawnienie(WelvaNex.E_Uprawnienia.DostepDoRozrachunkow, DaneUsera.Uprawnienia))
					{
						MessageBox.Show("Brak wystarczających uprawnień", "Definiowanie przelewów...", MessageBoxButtons.OK, MessageBoxIcon.Hand);
						break;
					}
					Parametr = new SlownikDelegate(PobierzRecordZDr);
					// GFK makes the same checks as FK. Its array is the callback, true, and
					// OdswiezDane, so the opened window can refresh this form.
					WelvaNex.ParametrArray = new Object[] { Parametr, true, new WalutyDelegate(OdswiezDane) };

					if (WelvaNex.FKForte)
					{
						WelvaNex.WywolajOkno(WelvaNex.E_Okna.Rozrachunki2);
					}
					else
					{
						WelvaNex.WywolajOkno(WelvaNex.E_Okna.Rozrachunki);
					}
					break;
				case "MWGP":  //GRUPOWANIE PLATNOSCI W PACZKI REALIZACYJNE 
					// MWGP follows GR's grouping with three differences: it skips the
					// split-payment check and the name dialog, and it writes the batch to the
					// bank.
					gridEXPozycje.UpdateData();
					if (gridEXPozycje.SelectedItems.Count < 1)
					{
						break;
					}
					if (!WelvaNex.ZwrocUprawnienie(WelvaNex.E_Uprawnienia.PełneUprawnienie, DaneUsera.Uprawnienia) & !WelvaNex.ZwrocUprawnienie(WelvaNex.E_Uprawnienia.TworzeniePaczekPrzelewow, DaneUsera.Uprawnienia))
					{
						MessageBox.Show("Brak wystarczających uprawnień....", "Zapis pozycji na dysk...", MessageBoxButtons.OK, MessageBoxIcon.Hand);
						break;
					}
					Kursor = new Kursorek2(Kursorek2.E_Kursorki.IDC_WAIT, this);
					WelvaNex.DajOkno(WelvaNex.E_Okna.PanelSterownia).Refresh();
					bool czyPustaWaluta1 = false;		// true jesli wybrane pozycje sa oplacone
					bool czyZatwWiecej1 = false;			// true jesli wybrane pozycje nie zostaly zatwierdzone
					bool czyniedasieGrupowac1 = false;	// true jesli wybrane pozycje zostaly zatwierdzone
														// pobranie zaznaczen do tabeli pamięciowej
					DataSet DSKwotyVat1 = new DataSet();
					DataTable tempTabKwotyVat1 = new DataTable("Zaznaczenia");
					tempTabKwotyVat1.Columns.Add("Id", System.Type.GetType("System.Int32"));
					DSKwotyVat1.Tables.Add(tempTabKwotyVat1);
					GridEXSelectedItemCollection itemsVat1 = gridEXPozycje.SelectedItems;
					foreach (GridEXSelectedItem itemVat1 in itemsVat1)
					{
						GridEXRow rowbuffer = itemVat1.GetRow();
						Int64	  idVat1	= Convert.ToInt64(rowbuffer.Cells["Id"].Value);
						DataRow	  rownewVat	= DSKwotyVat1.Tables[0].NewRow();
						rownewVat[0] = idVat1;
						DSKwotyVat1.Tables[0].Rows.Add(rownewVat);
					}
					this.Refresh();
					gridEXPozycje.Refresh();

					foreach (DataRow DR1 in DSKwotyVat1.Tables[0].Select())
					{
						DataRow[] tempDR1 = Ds.Tables["Pozycje"].Select("id = " + DR1[0].ToString());
						Int32 Status1 = Convert.ToInt32(tempDR1[0]["Status"]);
						if ((Status1 & 32) > 0)//czy pozycja jest oplacona
						{
							czyPustaWaluta1 = true; //w paczce sa pozycje oplacone
						}
						else
						{
							if (WelvaNex.TrybyProgramu == WelvaNex.E_TrybyProgramu.Normalny)
							{
								if ((Status1 & 256) == 0)//jesli nie ma znacznika zatwierdzenia
								{
									czyZatwWiecej1 = true;  //w paczce sa pozycje niezatwierdzone
								}
								else
								{
									czyniedasieGrupowac1 = true; //w paczce sa pozycje zatwierdzone
								}
							}
							else
							{
								czyniedasieGrupowac1 = true; //w paczce sa pozycje zatwierdzone
							}
						}
					}

					if (!czyniedasieGrupowac1)//zamykanie gdy brak pozycji zatwierdzonych
					{
						Kursor.ZerujKursor(this);
						MessageBox.Show("Zaznaczone pozycje nie zostały zatwierdzone lub zawierają błędy - operacja nie może być kontynuowana!", "Zapis pozycji na dysk..", MessageBoxButtons.OK, MessageBoxIcon.Hand);
						Kursor = null;
						break;
					}

					if (czyPustaWaluta1 || czyZatwWiecej1)//jesli sa pozycje oplacone lub niezatwierdzone
					{
						Kursor.ZerujKursor(this);
						if (MessageBox.Show("W zaznaczonych pozycjach znaleziono błędy lub istnieją pozycje niezatwierdzone - w przypadku kontynuowania operacji pozycje te zostaną pominięte." +
							"\nCzy kontynuować?", "Zapis pozycji na dysk..", MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.No)
						{
							Kursor = null;
							break;
						}
					}
					Kursor.UstawKursor(Kursorek2.E_Kursorki.IDC_WAIT, this);

					// Everything from the temp table through the bank write uses CnnConfig1, so
					// #sm and the transaction opened below stay visible to each step.
					SqlConnection CnnConfig1 = new SqlConnection(WelvaNex.CurrCnnStr);
					try
					{
						CnnConfig1.Open();
						string sqlQuery2;
						sqlQuery2 = "create table #sm (id int not null default 0)";

						SqlCommand CmdConfig = new SqlCommand(sqlQuery2, CnnConfig1);
						CmdConfig.ExecuteNonQuery();
						foreach (DataRow DR1 in DSKwotyVat1.Tables[0].Select())
						{
							Int64 idf = Convert.ToInt32(DR1[0]);
							CmdConfig.CommandText = "insert into #sm (id) values (" + idf + ")";
							CmdConfig.ExecuteNonQuery();
							WelvaNex.sp_PrivateUserModyficationsGrouped(idf.ToString());
						}
						DSKwotyVat1.Dispose();
						if (WelvaNex.TrybyProgramu == WelvaNex.E_TrybyProgramu.Normalny)
						{
							// Same filter as in GR: in Normal mode only rows with bit 256 set and
							// bit 32 clear remain.
							sqlQuery2 = "delete from #sm where id in (select id from tbl_pozycje where (status & 288) <> 256 )";//-- zatw. i !Qłb
						}
						if (WelvaNex.TrybyProgramu == WelvaNex.E_TrybyProgramu.ZnacznikiFKF)
						{
							sqlQuery2 = "delete from #sm where id in (select id from tbl_pozycje where (status & 32) = 32 )"; // oplacone
						}

						CmdConfig.CommandText = sqlQuery2;
						CmdConfig.ExecuteNonQuery();
						CmdConfig.CommandText = "select isnull(count(*),0) as ile from tbl_Paczki where substring(NazwaPaczki,1,10) = '" + DateTime.Today.ToString("yyyy-MM-dd") + "'";
						m_rowcount = Convert.ToInt32(CmdConfig.ExecuteScalar());
						// The transaction is opened in the same batch as the select. ExecuteScalar
						// returns the highest batch id from before sp_ZapisPaczek, and transaction
						// xx stays open on CnnConfig1 afterwards.
						sqlQuery2 = "begin tran xx select isnull(Max(Id), 0) as ile from tbl_Paczki ";
						CmdConfig.CommandText = sqlQuery2;
						m_id = Convert.ToInt32(CmdConfig.ExecuteScalar());
						CmdConfig.Dispose();
					}
					catch (Exception ex)
					{
						Kursor.ZerujKursor(this);
						MessageBox.Show("Zapis pozycji paczek nie powiódł się! \n" + ex.Message, "Zapis pozycji na dysk...", MessageBoxButtons.OK, MessageBoxIcon.Hand);
						break;
					}
					this.Refresh();
					WelvaNex.DajOkno(WelvaNex.E_Okna.PanelSterownia).Refresh();
					// The batch name is always the date, an underscore and the count, with no
					// dialog.
					sTest = DateTime.Today.ToString("yyyy-MM-dd") + "_" + m_rowcount;
					m_batchID = 0;
					try
					{
						string sqlQuery1 = "sp_ZapisPaczek";
						SqlCommand CmdConfig = new SqlCommand(sqlQuery1, CnnConfig1);
						CmdConfig.CommandTimeout = 60000;
						CmdConfig.CommandType = CommandType.StoredProcedure;
						CmdConfig.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Nazwa", SqlDbType.VarChar, 200, "Nazwa"));
						CmdConfig.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Utworzyl", SqlDbType.Int, 4, "Utworzyl"));
						CmdConfig.Parameters["@Nazwa"].Value = sTest;
						CmdConfig.Parameters["@Utworzyl"].Value = DaneUsera.Id;
						m_batchID = (int)CmdConfig.ExecuteScalar();
						CmdConfig.Dispose();
					}
					catch (Exception ex)
					{
						MessageBox.Show("Błąd " + ex.Message);
					}
					// If no batch is created, the transaction opened above is rolled back and
					// CnnConfig1 is closed.
					if (m_batchID <= 0)
					{
						WycofajIZamknij(CnnConfig1);
					}
					// #sm is emptied and refilled with the new batch ids, those above the m_id
					// read before creation.
					if (m_batchID > 0)
					{
						sTest = "delete from #sm";
						SqlCommand cmdCITI1 = new System.Data.SqlClient.SqlCommand(sTest, CnnConfig1);
						cmdCITI1.CommandTimeout = 60000;
						cmdCITI1.CommandType = CommandType.Text;
						cmdCITI1.ExecuteNonQuery();
						cmdCITI1.CommandText = "insert into #sm (id) select Id from tbl_Paczki where id > " + m_id;
						cmdCITI1.ExecuteNonQuery();

						cmdCITI1.CommandType = CommandType.StoredProcedure;
						sTest = "sp_ListaParametrowDoZapisu";
						cmdCITI1.CommandText = sTest;
						DataSet DS = new DataSet();
						try
						{
							SqlDataAdapter da = new SqlDataAdapter(cmdCITI1);
							da.Fill(DS, "Paczki");
							da.Dispose();
							cmdCITI1.CommandType = CommandType.Text;
							// The commit comes right after the batch rows are read, so the bank
							// write below runs after transaction xx has ended.
							cmdCITI1.CommandText = "commit tran xx";
							cmdCITI1.ExecuteNonQuery();
						}
						catch
						{
							Kursor.ZerujKursor(this);
							MessageBox.Show("Wykonanie operacji pobrania danych systemów bankowych nie powiodło się!", "Przelewy...", MessageBoxButtons.OK, MessageBoxIcon.Hand);
							// The transaction is rolled back and CnnConfig1 closed before leaving.
							WycofajIZamknij(CnnConfig1);
							break;
						}
						finally
						{
							cmdCITI1.Dispose();
						}
						BankOperator bank = new BankOperator();
						DataTable tbaPaczki = DS.Tables["Paczki"];
						// The bank write uses CnnConfig1, which is closed and disposed right after
						// it returns.
						bank.ZapiszPrzelewy(ref tbaPaczki, ref CnnConfig1, false);
						bank = null;
						DS.Dispose();
						CnnConfig1.Close();
						CnnConfig1.Dispose();
						Kursor.ZerujKursor(this);
						UstawWidocznyPanel(E_Przelacznik.Pozycje);
					}

					Kursor.ZerujKursor(this);
					Kursor = null;
					break;
				case "EPF":
					// EPF makes no checks and passes only the OdswiezDane refresh callback to the
					// e-transfer window.
					object[] Param = { new WalutyDelegate(OdswiezDane) };
					WelvaNex.ParametrArray = Param;
					WelvaNex.WywolajOkno(WelvaNex.E_Okna.EPrzelewy);
					break;
			}
		}

		/// <summary>
		/// Rolls back any open transaction on the connection, then always closes and disposes it.
		/// It is used on the MWGP failure paths.
		/// </summary>
		private static void WycofajIZamknij(SqlConnection cnn)
		{
			try
			{
				// Checking @@trancount first keeps the call harmless when no transaction is open.
				// A rollback without a name undoes the whole open transaction, including xx.
				using (SqlCommand cmd = new SqlCommand("if @@trancount > 0 rollback tran", cnn))
				{
					cmd.ExecuteNonQuery();
				}
			}
			catch
			{
			}
			finally
			{
				cnn.Close();
				cnn.Dispose();
			}
		}
	}
}
