/*
 * Loads company settings, refills the transfer-cost combo when a bank account is picked, formats
 * rows of the items grid, reloads data for the last active panel, and loads packages with their
 * items. All of it reads or refills tables in the form's shared DataSet Ds. Picking an account
 * runs multiColumnCmbKontoBankowe_ValueChanged, then ZaczytajKosztyPrzelewu, which looks the
 * account up in "DostepneKontoBankoweFirmy", so that table must be loaded first. PobierzDanePaczek
 * fills "PaczkiPozycje" and "Paczki", and gridEXPaczki_SelectionChanged then narrows the items
 * view to the current package. The account combo's Tag, IdSystemu and Skrot carry the chosen
 * account's banking system between these methods.
 */
using DocumentRepositoryConnectors;
using Janus.Windows.CalendarCombo;
using Janus.Windows.EditControls;
using Janus.Windows.GridEX;
using Janus.Windows.GridEX.EditControls;
using Janus.Windows.UI.Dock;
using Janus.Windows.UI.StatusBar;
using Newtonsoft.Json;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;
using static TalveTec.WelvaNex;

namespace TalveTec
{
	public partial class frm_Przelewy : Form
	{
		/// <summary>
		/// Runs sp_FIRMAKONFIG into the "FirmaKonfig" table. Existing rows are cleared first,
		/// because Fill would otherwise add the new rows to those from an earlier load.
		/// </summary>
		private void ZaladujFirma()
		{
			string cmdText = "";
			cmdText = "exec sp_FIRMAKONFIG";
			SqlDataAdapter sqlDataAdapter = new SqlDataAdapter(cmdText, WelvaNex.CurrCnnStr);
			try
			{
				try
				{
					if (Ds.Tables["FirmaKonfig"] != null)
					{
						Ds.Tables["FirmaKonfig"].Rows.Clear();
					}
					sqlDataAdapter.Fill(Ds, "FirmaKonfig");
					sqlDataAdapter.Dispose();
				}
				catch (Exception ex)
				{
					// GetFileLineNumber returns 0 when no symbol information is available.
					// Answering Yes opens a second box with the full stack trace.
					if (MessageBox.Show("Podczas eksportu listy wystąpiły błędy: \n\n" + ex.Message + "\n\n W linii" + new StackTrace(ex, fNeedFileInfo: true).GetFrame(0).GetFileLineNumber() + "\n\nWyświetlić szczegóły?", "Błąd...", MessageBoxButtons.YesNo, MessageBoxIcon.Hand) != DialogResult.No)
					{
						MessageBox.Show(ex.StackTrace, "Wystąpił błąd podczas eksportu listy wystąpiły", MessageBoxButtons.OK, MessageBoxIcon.Hand);
					}
				}
			}
			finally
			{
				sqlDataAdapter.Dispose();
			}
		}

		/// <summary>
		/// Does nothing when the dropdown has no selected row. Otherwise it passes the account id
		/// to ZaczytajKosztyPrzelewu with the skip flag set, so the cost list is rebuilt even if
		/// the banking system has not changed.
		/// </summary>
		private void multiColumnCmbKontoBankowe_ValueChanged(object sender, EventArgs e)
		{
			if (((GridEX)multiColumnCmbKontoBankowe.DropDownList).SelectedItems.Count != 0)
			{
				// The account id is read from the cell at index 3 of the selected dropdown row.
				// Convert.ToInt32 throws FormatException if that text is not an integer.
				object idKonta = Convert.ToInt32(((GridEX)multiColumnCmbKontoBankowe.DropDownList).GetRow(((GridEX)multiColumnCmbKontoBankowe.DropDownList).SelectedItems[0].Position).Cells[3].Text);
				log.Log("multiColumnCmbKontoBankowe_ValueChanged typ:" + idKonta.GetType().ToString(), "", "", "multiColumnCmbKontoBankowe_ValueChanged", 3657);
				if (idKonta.GetType().ToString() == "System.Int32")
				{
					log.Log(idKonta.ToString(), "", "", "multiColumnCmbKontoBankowe_ValueChanged", 3660);
					ZaczytajKosztyPrzelewu(Convert.ToInt32(idKonta), PominSprawdzanieZmianySB: true);
				}
			}
		}

		/// <summary>
		/// Finds the account row, then rebuilds cmb_KosztPrzelewu and picks its selection. The
		/// rebuild runs only when the account's IdSystemu differs from the one kept in the combo's
		/// Tag, or when PominSprawdzanieZmianySB is true. In both cases the bank and account
		/// labels, IdSystemu and Skrot are updated afterwards. An unknown IdKonta gives an empty
		/// Select result, so only the save button is enabled.
		/// </summary>
		public void ZaczytajKosztyPrzelewu(int IdKonta, bool PominSprawdzanieZmianySB)
		{
			((Control)cmd_ZapiszPozycje).Enabled = true;
			string domyslnyKoszt = "";
			string[] dostepneKoszty = new string[1] { "" };
			string selectCommandText = "";
			SqlDataAdapter sqlDataAdapter = new SqlDataAdapter();
			SqlConnection sqlConnection = new SqlConnection();
			SqlCommand sqlCommand = new SqlCommand();
			DataRow[] wierszeKonta = Ds.Tables["DostepneKontoBankoweFirmy"].Select("Id = " + IdKonta);
			if (wierszeKonta.Length != 0)
			{
				DataRow wierszKonta = wierszeKonta[0];
				// Tag holds the IdSystemu from the last load, and Convert.ToInt32 turns a null Tag
				// into 0. Example: Tag 5, account system 5 and flag false skips the rebuild, so
				// only the code after this block runs.
				if (Convert.ToInt32(((Control)multiColumnCmbKontoBankowe).Tag) != Convert.ToInt32(wierszKonta["IdSystemu"]) || PominSprawdzanieZmianySB)
				{
					sqlDataAdapter = new SqlDataAdapter(selectCommandText, WelvaNex.CurrCnnStr);
					try
					{
						try
						{
							// The available costs and the default cost both come from the
							// account's banking system.
							dostepneKoszty = WelvaNex.DostepneKosztyPrzelewu(Convert.ToInt32(wierszKonta["IdSystemu"]));
							log.Log("IdSystemu:" + wierszKonta["IdSystemu"].ToString(), "", "", "ZaczytajKosztyPrzelewu", 3697);
							domyslnyKoszt = WelvaNex.DomyslnyKosztPrzelewu(Convert.ToInt32(wierszKonta["IdSystemu"]));
							((CollectionBase)cmb_KosztPrzelewu.Items).Clear();
							for (int i = 0; i < dostepneKoszty.Length; i++)
							{
								cmb_KosztPrzelewu.Items.Add(dostepneKoszty[i]);
							}
							// An empty or null default hides the combo and label53, but the list
							// is still filled.
							if (domyslnyKoszt == "" || domyslnyKoszt == null)
							{
								log.Log("Domyslne KosztyPrzelewu: PUSTE", "", "", "ZaczytajKosztyPrzelewu", 3707);
								((Control)cmb_KosztPrzelewu).Visible = false;
								label53.Visible = false;
							}
							else
							{
								log.Log("Domyslne KosztyPrzelewu:" + domyslnyKoszt, "", "", "ZaczytajKosztyPrzelewu", 3713);
								((Control)cmb_KosztPrzelewu).Visible = true;
								label53.Visible = true;
								// The item filter is built from txt_IDPozycje's text. When that
								// box is empty, "Id = " is not a valid expression, Select throws,
								// and the outer catch shows the error box.
								DataRow[] wierszePozycji = Ds.Tables["Pozycje"].Select("Id = " + txt_IDPozycje.Text);
								// If the item exists, its banking system's stored cost is selected
								// first, from tbl_WybraneSystemy by id. That choice is then
								// replaced by the item's own cost from tbl_Pozycje when that cost
								// is one of the available entries.
								if (wierszePozycji.Length != 0)
								{
									DataRow wierszPozycji = wierszePozycji[0];
									log.Log("koszty przelewu ustawione domyslnie dla systemu bankowego", "", "", "ZaczytajKosztyPrzelewu", 3722);
									try
									{
										try
										{
											dostepneKoszty = WelvaNex.DostepneKosztyPrzelewu(Convert.ToInt32(wierszKonta["IdSystemu"]));
											domyslnyKoszt = WelvaNex.DomyslnyKosztPrzelewu(Convert.ToInt32(wierszKonta["IdSystemu"]));
											((CollectionBase)cmb_KosztPrzelewu.Items).Clear();
											for (int j = 0; j < dostepneKoszty.Length; j++)
											{
												cmb_KosztPrzelewu.Items.Add(dostepneKoszty[j]);
											}
											if (domyslnyKoszt == "" || domyslnyKoszt == null)
											{
												((Control)cmb_KosztPrzelewu).Visible = false;
												label53.Visible = false;
											}
											else
											{
												label53.Visible = true;
												((Control)cmb_KosztPrzelewu).Visible = true;
											}
											sqlConnection = new SqlConnection(WelvaNex.CurrCnnStr);
											sqlCommand = new SqlCommand("select w.KosztPrzelewu from tbl_WybraneSystemy w where w.id =" + Convert.ToInt32(wierszKonta["IdSystemu"]), sqlConnection);
											try
											{
												sqlConnection.Open();
												// Convert.ToString turns null or DBNull into an
												// empty string. The empty catch means a failed open
												// or query leaves the selection as it was.
												cmb_KosztPrzelewu.SelectedValue = Convert.ToString(sqlCommand.ExecuteScalar());
											}
											catch
											{
											}
											finally
											{
												sqlConnection.Close();
												sqlConnection.Dispose();
												sqlCommand.Dispose();
											}
											sqlDataAdapter.Dispose();
										}
										catch
										{
											MessageBox.Show("Podczas pobierania listy kosztów przelewu wystąpiły błędy!");
										}
									}
									finally
									{
										sqlDataAdapter.Dispose();
									}
									log.Log("koszty przelewu nie domyslne - wybrane w szczegoloach przelewu (tbl_Pozycje)", "", "", "ZaczytajKosztyPrzelewu", 3778);
									selectCommandText = "Select * from tbl_Pozycje";
									sqlDataAdapter = new SqlDataAdapter(selectCommandText, WelvaNex.CurrCnnStr);
									try
									{
										try
										{
											sqlConnection = new SqlConnection(WelvaNex.CurrCnnStr);
											// The item id goes in as a parameter, not as text
											// joined into the SQL.
											sqlCommand = new SqlCommand("select KosztPrzelewu from tbl_Pozycje w where w.id = @id", sqlConnection);
											sqlCommand.Parameters.AddWithValue("@id", txt_IDPozycje.Text);
											try
											{
												log.Log("con.Open()", "", "", "ZaczytajKosztyPrzelewu", 3788);
												sqlConnection.Open();
												// ExecuteScalar returns null when no row matches,
												// and a NULL column becomes an empty string through
												// ToString. Either way the system's cost stays
												// selected. Each ExecuteScalar call runs the query
												// again.
												if (sqlCommand.ExecuteScalar() != null)
												{
													if (sqlCommand.ExecuteScalar().ToString() != "")
													{
														label53.Visible = true;
														((Control)cmb_KosztPrzelewu).Visible = true;
														// Compares the item's cost with each available
														// entry. Example: entries {X, Y} with item cost Y
														// gives a match at k = 1, which selects Y. If there
														// is no match, the selection set from
														// tbl_WybraneSystemy stays.
														for (int k = 0; k < dostepneKoszty.Length; k++)
														{
															string kosztPozycji = sqlCommand.ExecuteScalar().ToString();
															log.Log("KosztyPrzelewu:" + kosztPozycji, "", "", "ZaczytajKosztyPrzelewu", 3799);
															log.Log("KosztyPrzelewu z listy do wybory" + dostepneKoszty[k].ToString(), "", "", "ZaczytajKosztyPrzelewu", 3800);
															if (dostepneKoszty[k].ToString() == kosztPozycji)
															{
																log.Log("KosztyPrzelewu:" + kosztPozycji, "", "", "ZaczytajKosztyPrzelewu", 3804);
																cmb_KosztPrzelewu.SelectedValue = Convert.ToString(sqlCommand.ExecuteScalar());
															}
														}
													}
												}
											}
											catch
											{
												// Errors while reading the item's own cost are only
												// logged; no message is shown.
												log.Log("Błąd pobieranie kosztów", "", "", "ZaczytajKosztyPrzelewu", 3813);
											}
											finally
											{
												sqlConnection.Close();
												sqlConnection.Dispose();
												sqlCommand.Dispose();
											}
											sqlDataAdapter.Dispose();
										}
										catch
										{
											MessageBox.Show("Podczas pobierania listy kosztów przelewu wystąpiły błędy!");
										}
									}
									finally
									{
										sqlDataAdapter.Dispose();
									}
								}
								else
								{
									// No row for the item in "Pozycje", so the system's cost is
									// looked up by the name in cell 0 of the selected dropdown
									// row.
									try
									{
										try
										{
											dostepneKoszty = WelvaNex.DostepneKosztyPrzelewu(Convert.ToInt32(wierszKonta["IdSystemu"]));
											domyslnyKoszt = WelvaNex.DomyslnyKosztPrzelewu(Convert.ToInt32(wierszKonta["IdSystemu"]));
											((CollectionBase)cmb_KosztPrzelewu.Items).Clear();
											for (int l = 0; l < dostepneKoszty.Length; l++)
											{
												cmb_KosztPrzelewu.Items.Add(dostepneKoszty[l]);
											}
											if (domyslnyKoszt == "" || domyslnyKoszt == null)
											{
												((Control)cmb_KosztPrzelewu).Visible = false;
												label53.Visible = false;
											}
											else
											{
												label53.Visible = true;
												((Control)cmb_KosztPrzelewu).Visible = true;
											}
											sqlConnection = new SqlConnection(WelvaNex.CurrCnnStr);
											sqlCommand = new SqlCommand("select w.KosztPrzelewu from tbl_WybraneSystemy w where w.nazwa = @nazwa", sqlConnection);
											// SelectedItems[0] throws when nothing is selected.
											// The throw happens before the inner try, so the catch
											// below shows the error box.
											sqlCommand.Parameters.AddWithValue("@nazwa", ((GridEX)multiColumnCmbKontoBankowe.DropDownList).GetRow(((GridEX)multiColumnCmbKontoBankowe.DropDownList).SelectedItems[0].Position).Cells[0].Text);
											try
											{
												sqlConnection.Open();
												cmb_KosztPrzelewu.SelectedValue = Convert.ToString(sqlCommand.ExecuteScalar());
											}
											catch
											{
											}
											finally
											{
												sqlConnection.Close();
												sqlConnection.Dispose();
												sqlCommand.Dispose();
											}
											sqlDataAdapter.Dispose();
										}
										catch
										{
											MessageBox.Show("Podczas pobierania listy kosztów przelewu wystąpiły błędy!");
										}
									}
									finally
									{
										sqlDataAdapter.Dispose();
									}
								}
							}
							sqlDataAdapter.Dispose();
						}
						catch
						{
							MessageBox.Show("Podczas pobierania listy kosztow przelewu wystąpiły błędy!");
						}
					}
					finally
					{
						sqlDataAdapter.Dispose();
					}
					Lab_BankEdit.Text = Convert.ToString(wierszKonta["Bank"]);
					Lab_KontoEdit.Text = Convert.ToString(wierszKonta["Konto"]);
					IdSystemu = Convert.ToInt32(wierszKonta["IdSystemu"]);
					((Control)multiColumnCmbKontoBankowe).Tag = Convert.ToInt32(wierszKonta["IdSystemu"]);
					Skrot = Convert.ToString(wierszKonta["Skrot"]);
				}
				// Runs whether or not the rebuild ran, so the labels always show the chosen
				// account.
				Lab_BankEdit.Text = Convert.ToString(wierszKonta["Bank"]);
				Lab_KontoEdit.Text = Convert.ToString(wierszKonta["Konto"]);
				IdSystemu = Convert.ToInt32(wierszKonta["IdSystemu"]);
				Skrot = Convert.ToString(wierszKonta["Skrot"]);
				wierszKonta = null;
				wierszeKonta = null;
			}
		}

		/// <summary>
		/// Updates the labels, IdSystemu, Skrot and the combo Tag from the account row without
		/// touching the cost combo. Because it sets Tag, a later ZaczytajKosztyPrzelewu call
		/// without the skip flag for the same system will not rebuild the costs.
		/// </summary>
		public void UstawLblKonto_z_MutliCombo(int IdKonta)
		{
			DataRow[] array = Ds.Tables["DostepneKontoBankoweFirmy"].Select("Id = " + IdKonta);
			if (array.Length != 0)
			{
				DataRow dataRow = array[0];
				Lab_BankEdit.Text = Convert.ToString(dataRow["Bank"]);
				Lab_KontoEdit.Text = Convert.ToString(dataRow["Konto"]);
				IdSystemu = Convert.ToInt32(dataRow["IdSystemu"]);
				((Control)multiColumnCmbKontoBankowe).Tag = Convert.ToInt32(dataRow["IdSystemu"]);
				Skrot = Convert.ToString(dataRow["Skrot"]);
			}
		}

		private void cmd_OperacjePozycje_Click(object sender, EventArgs e)
		{
			// The comparison is >, so the menu still opens when the count of sent items equals the
			// limit. Example: limit 10 with 10 sent opens the menu; 11 sent blocks it.
			if (BazaDemo.CzyDEMO && Convert.ToInt32(WelvaNex.DajWartosc("select count(id) from tbl_Pozycje where datawyslania is not null")) > BazaDemo.MaxPrzelewow)
			{
				MessageBox.Show("Osiągnięto maksymalną ilość operacji  [" + BazaDemo.MaxPrzelewow + "]. W celu zakupu pełnej wersji skontaktuj się z Firma Przykładowa (00) 000 00 00 .", "Ograniczenia wersji Demo...");
				return;
			}
			// In ZnacznikiFKF mode some entries are disabled or hidden and the acceptance
			// summaries are shown. In other modes this method leaves those entries as they were.
			if (WelvaNex.TrybyProgramu == WelvaNex.E_TrybyProgramu.ZnacznikiFKF)
			{
				toolStripMenuItem1.Enabled = false;
				mnuUstawianieZnacznika.Enabled = false;
				importujZewnętrznePoleceniaPrzelewówToolStripMenuItem.Enabled = false;
				mnuZatwierdzZaznaczone.Visible = false;
				mnuZestawienieAkceptacji.Visible = true;
				mnuZestawienieAkceptacji.Enabled = true;
				mnuZestawienieAkceptacjiExt.Visible = true;
				mnuZestawienieAkceptacjiExt.Enabled = true;
			}
			GridEXSelectedItemCollection selectedItems = gridEXPozycje.SelectedItems;
			// These four entries need at least one selected row.
			mnuZatwierdzZaznaczone.Enabled = selectedItems.Count > 0;
			usuńPrzelewToolStripMenuItem.Enabled = selectedItems.Count > 0;
			grupujPoleceniaToolStripMenuItem.Enabled = selectedItems.Count > 0;
			generujPlikiToolStripMenuItem.Enabled = selectedItems.Count > 0;
			// Location uses the button's parent's coordinates, so the menu opens just under the
			// button as long as P_Przyciski is that parent.
			Point location = new Point(((Control)cmd_OperacjePozycje).Location.X, ((Control)cmd_OperacjePozycje).Location.Y + ((Control)cmd_OperacjePozycje).Size.Height);
			// Both entries depend on the RozrachunkiZPracownikami permission.
			zaczytajDaneZSymfoniiPłaceToolStripMenuItem.Enabled = WelvaNex.ZwrocUprawnienie(WelvaNex.E_Uprawnienia.RozrachunkiZPracownikami, DaneUsera.Uprawnienia, false);
			bezpośrednioNaDyskToolStripMenuItem.Enabled = WelvaNex.ZwrocUprawnienie(WelvaNex.E_Uprawnienia.RozrachunkiZPracownikami, DaneUsera.Uprawnienia, false);
			mnu_OperacjePozycje.Show((Control)(object)P_Przyciski, location);
		}

		/// <summary>
		/// Replaces the numeric Pochodzenie code with a short label and a 30×20 icon. The labels
		/// are not numeric, so at most one of the five tests matches, and codes outside 0–4 stay as
		/// they are.
		/// </summary>
		private void gridEXPozycje_FormattingRow(object sender, RowLoadEventArgs e)
		{
			if (e.Row.Cells["Pochodzenie"].Text == "0")
			{
				e.Row.Cells["Pochodzenie"].Text = "FK";
				e.Row.Cells["Pochodzenie"].Image = new Bitmap(TalveTec.Properties.Resources.FK,new Size(30, 20));
			}
			if (e.Row.Cells["Pochodzenie"].Text == "1")
			{
				e.Row.Cells["Pochodzenie"].Text = "KIP";
				e.Row.Cells["Pochodzenie"].Image = new Bitmap(TalveTec.Properties.Resources.KIP, new Size(30, 20));
			}
			if (e.Row.Cells["Pochodzenie"].Text == "2")
			{
				e.Row.Cells["Pochodzenie"].Text = "INNE";
				e.Row.Cells["Pochodzenie"].Image = new Bitmap(TalveTec.Properties.Resources.Inne, new Size(30, 20));
			}
			if (e.Row.Cells["Pochodzenie"].Text == "3")
			{
				e.Row.Cells["Pochodzenie"].Text = "NB";
				e.Row.Cells["Pochodzenie"].Image = new Bitmap(TalveTec.Properties.Resources.NB, new Size(30, 20));
			}
			if (e.Row.Cells["Pochodzenie"].Text == "4")
			{
				e.Row.Cells["Pochodzenie"].Text = "LORLARIA";
				e.Row.Cells["Pochodzenie"].Image = new Bitmap(TalveTec.Properties.Resources.LORLARIA, new Size(30, 20));
			}
			if (e.Row.Cells["czysp"]?.Value?.ToString() == "True")
			{
				e.Row.Cells["czysp"].ImageIndex = 39;
				// LeftMargin belongs to the column, not the cell, so setting it shifts the icon
				// toward the middle in every row of that column.
				e.Row.Cells["czysp"].Column.LeftMargin = e.Row.Cells["czysp"].Column.Width / 2;
			}
			else
			{
				e.Row.Cells["czysp"].ImageIndex = -1;
			}
			// A DBNull value becomes an empty string, so no icon is shown.
			if (e.Row.Cells["bialalista"].Value.ToString().Length > 0)
			{
				e.Row.Cells["bialalista"].ImageIndex = 39;
				e.Row.Cells["bialalista"].Column.LeftMargin = e.Row.Cells["bialalista"].Column.Width / 2;
			}
			else
			{
				e.Row.Cells["bialalista"].ImageIndex = -1;
			}
			if (Convert.ToInt16(e.Row.Cells["Znacznik"].Value) > 0)
			{
				// Positive values map to an image index 51 lower: 52 gives 1. Zero or negative
				// clears the icon.
				e.Row.Cells["Znacznik"].ImageIndex = Convert.ToInt32(e.Row.Cells["Znacznik"].Value) - 51;
			}
			else
			{
				e.Row.Cells["Znacznik"].ImageIndex = -1;
			}
			// Without a Status value the flag icons below are skipped.
			if (e.Row.Cells["Status"].Value == DBNull.Value)
			{
				return;
			}
			if ((Convert.ToInt32(e.Row.Cells["Status"].Value) & (int)WelvaNex.E_FlagiStatusu.GrupowyMPP) > 0)
			{
				e.Row.Cells["kwota"].ImageIndex = 40;
				e.Row.Cells["kwota"].ToolTipText = "Grupowy MPP";
			}
			// When both GrupowyMPP and TylkoVAT are set, this test runs second, so index 41 and
			// "Tylko VAT" win.
			if ((Convert.ToInt32(e.Row.Cells["Status"].Value) & (int)WelvaNex.E_FlagiStatusu.TylkoVAT) > 0)
			{
				e.Row.Cells["kwota"].ImageIndex = 41;
				e.Row.Cells["kwota"].ToolTipText = "Tylko VAT";
			}
			// 0x60 combines bits 0x20 and 0x40. When both are set, icon 13 is used and the method
			// returns. Only 0x20 gives 11, only 0x40 gives 12, and neither leaves the image alone.
			// Example: 0x64 & 0x60 = 0x60 gives 13.
			if ((Convert.ToInt32(e.Row.Cells["Status"].Value) & 0x60) == 96)
			{
				e.Row.Cells["Status"].ImageIndex = 13;
				return;
			}
			if ((Convert.ToInt32(e.Row.Cells["Status"].Value) & 0x20) > 0)
			{
				e.Row.Cells["Status"].ImageIndex = 11;
			}
			if ((Convert.ToInt32(e.Row.Cells["Status"].Value) & 0x40) > 0)
			{
				e.Row.Cells["Status"].ImageIndex = 12;
			}
		}

		/// <summary>
		/// Reloads the data for E_LastPanel and selects the same record again. Afterwards the
		/// cursor is reset through Kursorek2.
		/// </summary>
		public void OdswiezDane()
		{
			if (E_LastPanel == E_Przelacznik.Pozycje)
			{
				long id = 0L;
				ZaladujDostepneKontoBankoweFirmy();
				PobierzDanePozycji();
				if (((Control)txt_ID).Text != "")
				{
					// Convert.ToInt64 throws if txt_ID does not hold a whole number.
					id = Convert.ToInt64(((Control)txt_ID).Text);
					ZaznaczPozycje(id);
				}
			}
			if (E_LastPanel == E_Przelacznik.Paczki)
			{
				// GetRow() returns null when nothing is selected; the id then defaults to 0.
				long idPaczki = Convert.ToInt64(gridEXPaczki.GetRow()?.Cells["Id"].Value);
				long idPozycji = Convert.ToInt64(gridEXPaczkiPozycje.GetRow()?.Cells["Id"].Value);
				PobierzDanePaczek();
				ZaznaczPaczke(idPaczki, idPozycji);
			}
			if (E_LastPanel == E_Przelacznik.Archiwum)
			{
				long idPaczki2 = Convert.ToInt64(gridEXPaczki.GetRow()?.Cells["Id"].Value);
				long idPozycji2 = Convert.ToInt64(gridEXPaczkiPozycje.GetRow()?.Cells["Id"].Value);
				PobierzDaneArchiwum();
				ZaznaczPaczke(idPaczki2, idPozycji2);
			}
			Kursorek2 kursorek = new Kursorek2(Kursorek2.E_Kursorki.IDC_WAIT, this);
			kursorek.ZerujKursor(this);
		}

		/// <summary>
		/// Reuses one adapter for two fills. First a multi-statement batch fills "PaczkiPozycje",
		/// then sSqlPaczki fills "Paczki". The temp tables exist only in the connection Fill opens
		/// for that batch.
		/// </summary>
		private void PobierzDanePaczek()
		{
			SqlDataAdapter sqlDataAdapter = new SqlDataAdapter(sSqlPaczki, WelvaNex.CurrCnnStr);
			try
			{
				try
				{
					if (Ds.Tables["PaczkiPozycje"] != null)
					{
						Ds.Tables["PaczkiPozycje"].Rows.Clear();
					}
					// Copies active items with status bit 4 set and bit 2 clear into
					// #Pozycje_Temp. It adds copies of the account and NIP that start at the first
					// digit and have "PL" removed, with dashes also stripped from NIP. Example:
					// "PL12 3456" becomes "12 3456". #sm keeps the newest white-list row id per
					// account and NIP. Its Response is set to KluczAPI only when the stored
					// response is 'OK' or 'CZYNNY'.
					sqlDataAdapter.SelectCommand.CommandText = "select  * into #Pozycje_Temp from tbl_Pozycje where (status & 4) > 0 and(status & 2) = 0  and Akt = 1\r\nalter table #Pozycje_Temp add  KontoKontrahentBezZnakow varchar(60) collate database_default\r\nalter table #Pozycje_Temp add  NIPBezZnakow varchar(60) collate database_default\r\n\r\n\r\n\r\nupdate #Pozycje_Temp set \r\nKontoKontrahent = KontoKontrahent ,\r\nKontoKontrahentBezZnakow = REPLACE( substring(KontoKontrahent, PatIndex('%[0-9]%', KontoKontrahent), len(KontoKontrahent)),'PL','') ,\r\nNIPBezZnakow = replace(replace( replace( replace(replace( substring(nip, PatIndex('%[0-9]%', nip), len(nip)),'-', ''),'-', ''),'-', ''),'-', ''),'PL', ''),\r\nnip = replace(nip,'-','')\t\r\n\r\ncreate table #sm (id int,  rachunek varchar(40) collate database_default, Response  varchar(200) collate database_default , NIP varchar(20) collate database_default, dataspr datetime) \r\ninsert into #sm select  max(id), Rachunek, '', '', max(DataSprawdzenia)  from tbl_BialaListaPodatnikow (nolock) where Rachunek in (select kontokontrahent from #Pozycje_Temp where (status & 4) > 0 and(status & 2) = 0 ) group by rachunek,nip\r\ncreate index x1 on #sm  (rachunek)\r\ncreate index x2 on #sm  (nip)\r\n\r\n\r\nupdate\r\n    s set\r\n    s.Response = case when b.Response = 'OK' or  b.Response = 'CZYNNY' then KluczAPI else '' end,\r\n\ts.NIP =   replace(replace( replace( replace(replace( substring(b.nip, PatIndex('%[0-9]%', b.nip), len(b.nip)),'-', ''),'-', ''),'-', ''),'-', ''),'PL', ''),\r\n\ts.rachunek = substring(b.Rachunek, PatIndex('%[0-9]%', b.Rachunek), len(b.Rachunek))\r\nfrom #sm s \r\ninner join tbl_BialaListaPodatnikow b(nolock) on s.id = b.id \r\nwhere s.rachunek in (select KontoKontrahentBezZnakow from #Pozycje_Temp x)  \r\n ";
					// When NiePokazujST_BL is true, bialaLista is always '', so no white-list icon
					// appears in the grid.
					if (!NiePokazujST_BL)
					{
						sqlDataAdapter.SelectCommand.CommandText += "--Select pozycji Archiwum\r\n                                                    select\r\n                                                    p.*,\r\n                                                    (select top 1 isnull(Response,'') as response from #sm q   where  q.nip = p.NIPBezZnakow and q.rachunek =  p.KontoKontrahentBezZnakow order by id desc) as bialaLista, \r\n                                                    sign(cast(Left(IdReferencjiOnline, 10) as bigint)) as PrzelewOK, idPaczki, s.Nazwa as SystemBankowy\r\n                                                    from #Pozycje_Temp p\r\n                                                    left outer join tbl_MapowanieKont w on p.idSystemBankowy = w.id\r\n                                                    left outer join Tbl_WybraneSystemy s on w.idSystem = s.id\r\n                                                    inner join tbl_paczkiPozycje k on p.id = k.idPozycji and k.akt = 1\r\n                                                    where 1=1";
					}
					else
					{
						// This variant ends on the inner join, so the permission conditions added
						// below extend its ON clause. For an inner join that filters rows the same
						// way a WHERE would.
						sqlDataAdapter.SelectCommand.CommandText += "--Select pozycji Archiwum\r\n                                                select\r\n\t\t\t\t\t\t\t\t\t\t\t\tp.*, '' as bialaLista,\r\n                                                sign(cast(Left(IdReferencjiOnline, 10) as bigint)) as PrzelewOK, idPaczki, s.Nazwa as SystemBankowy\r\n                                                from #Pozycje_Temp p\r\n                                                left outer join tbl_MapowanieKont w on p.idSystemBankowy = w.id\r\n                                                left outer join Tbl_WybraneSystemy s on w.idSystem = s.id\r\n                                                inner join tbl_paczkiPozycje k on p.id = k.idPozycji and k.akt = 1";
					}
					// "BRAK" excludes the P and K dictionaries and Pochodzenie 1, "K" excludes P
					// and Pochodzenie 1, and "P" excludes K. Any other value adds no filter.
					Uprawnienia = DajUprawnieniaRozrachunkiKontrahentPracownik();
					if (Uprawnienia == "BRAK")
					{
						sqlDataAdapter.SelectCommand.CommandText += " and p.Slownik<>'P' and p.Slownik<>'K' and Pochodzenie <> 1 ";
					}
					if (Uprawnienia == "K")
					{
						sqlDataAdapter.SelectCommand.CommandText += " and p.Slownik<>'P' and Pochodzenie <> 1 ";
					}
					if (Uprawnienia == "P")
					{
						sqlDataAdapter.SelectCommand.CommandText += " and p.Slownik<>'K'";
					}
					sqlDataAdapter.Fill(Ds, "PaczkiPozycje");
					sqlDataAdapter.SelectCommand.CommandText = sSqlPaczki;
					if (Ds.Tables["Paczki"] != null)
					{
						Ds.Tables["Paczki"].Rows.Clear();
					}
					sqlDataAdapter.Fill(Ds, "Paczki");
					gridEXPaczki.DataSource = Ds;
					gridEXPaczki.DataMember = "Paczki";
					((Control)gridEXPaczki).Refresh();
					// The items grid is bound to the DefaultView, so the RowFilter set in
					// gridEXPaczki_SelectionChanged takes effect in it.
					gridEXPaczkiPozycje.DataSource = Ds.Tables["PaczkiPozycje"].DefaultView;
					((Control)gridEXPaczkiPozycje).Refresh();
					if (Ds.Tables["Paczki"].Rows.Count < 1)
					{
						// With no packages, filtering on id -1 hides every item.
						Ds.Tables["PaczkiPozycje"].DefaultView.RowFilter = "id = -1";
					}
					sqlDataAdapter.Dispose();
				}
				catch (Exception ex)
				{
					// Shows the raw exception text first, then a general message.
					MessageBox.Show(ex.Message);
					MessageBox.Show("Podczas pobierania paczek przelewów wystąpiły błędy!", "Przelewy...", MessageBoxButtons.OK, MessageBoxIcon.Hand);
				}
			}
			finally
			{
				sqlDataAdapter.Dispose();
			}
		}

		/// <summary>
		/// Shows only the items of the current package, using IdPaczki -1 when there is no row or
		/// no id. Then it writes the count of selected package rows and the sum of their Kwota to
		/// status panels 2 and 3. With no current row it returns early, and the status text stays
		/// as it was.
		/// </summary>
		private void gridEXPaczki_SelectionChanged(object sender, EventArgs e)
		{
			if (gridEXPaczki.GetRow() == null)
			{
				Ds.Tables["PaczkiPozycje"].DefaultView.RowFilter = "IdPaczki = -1";
				return;
			}
			if (gridEXPaczki.GetRow().Cells["Id"].Value == null)
			{
				Ds.Tables["PaczkiPozycje"].DefaultView.RowFilter = "IdPaczki = -1";
			}
			else
			{
				Ds.Tables["PaczkiPozycje"].DefaultView.RowFilter = "IdPaczki = " + gridEXPaczki.GetRow().Cells["Id"].Value;
			}
			int iloscZaznaczonych = 0;
			GridEXSelectedItemCollection selectedItems = gridEXPaczki.SelectedItems;
			iloscZaznaczonych = selectedItems.Count;
			StatusBarPaczki.Panels[2].Text = "Zaznaczonych wierszy: " + iloscZaznaczonych;
			double suma = 0.0;
			foreach (GridEXSelectedItem item in selectedItems)
			{
				try
				{
					// A Kwota that cannot be converted, such as DBNull, throws inside the try and
					// is left out of the sum.
					suma += Convert.ToDouble(item.GetRow().Cells["Kwota"].Value);
				}
				catch
				{
				}
			}
			// The format groups thousands and keeps two decimals, using the current culture's
			// separators. Example: 1234.5 becomes 1,234.50 under invariant formatting.
			StatusBarPaczki.Panels[3].Text = "Suma zaznaczonych: " + suma.ToString("###,###,###,##0.00");
		}
	}
}
