/*
 * Handles closing the form, the Ctrl+A hotkey, and archive operations on transfer packages
 * (delete, hide, roll back). It also approves transfer items, formats package-item rows, starts
 * acceptance reports and moves focus between the four detail text boxes. The three archive
 * handlers share one sequence: a permission check, a confirmation, a temp table #sm on a fresh
 * connection filled with the selected ids, then a stored procedure on that same connection, then
 * UstawWidocznyPanel for the archive. Approval sets or clears a status bit in tbl_Pozycje and
 * mirrors it in the grid's Status and Zatw cells.
 */
using System;
using System.Data;
using System.Windows.Forms;
using System.Data.SqlClient;
using System.Drawing;
using Janus.Windows.GridEX;
using Janus.Windows.GridEX.EditControls;
using Janus.Windows.UI.Dock;
using Newtonsoft.Json;
using System.Runtime.Remoting.Messaging;
using System.Net.Http;
using System.Net.Http.Headers;
using Janus.Windows.UI.StatusBar;
using System.Linq.Expressions;

namespace TalveTec
{
	public partial class frm_Przelewy : Form
	{
		/// <summary>
		/// Asks about saving only while the save button is both visible and enabled. Cancel, a
		/// failed ValidacjaPozycje or a failed ZapisPozycje all keep the form open through
		/// e.Cancel. No closes the form without saving.
		/// </summary>
		private void frm_Przelewy_FormClosing(object sender, FormClosingEventArgs e)
		{
			if (cmd_ZapiszPozycje.Visible)
			{
				if (cmd_ZapiszPozycje.Enabled)
				{
					DialogResult Wynik = MessageBox.Show("Istnieją niezapisane dane, czy dokonać zapisu?", "Uwaga...", MessageBoxButtons.YesNoCancel, MessageBoxIcon.Warning);
					if (Wynik == DialogResult.Cancel)
					{
						e.Cancel = true;
						return;
					}
					if (Wynik == DialogResult.Yes)
					{
						// Validation runs first, so ZapisPozycje is reached only with data that
						// passed ValidacjaPozycje; the saved item is identified by the text of
						// txt_IDPozycje.
						if (!ValidacjaPozycje())
						{
							e.Cancel = true;
							return;
						}
						if (!ZapisPozycje(txt_IDPozycje.Text))
						{
							e.Cancel = true;
							return;
						}
					}
				}
			}

			//sprzataj

			try
			{
				// Disposes the form-level xCon. Any exception is swallowed, including the
				// NullReferenceException raised when xCon is already null, so closing always
				// continues.
				xCon.Close();
				xCon.Dispose();
				xCon = null;
			}
			catch
			{
			}

		}

		/// <summary>
		/// Binds or unbinds Ctrl+A on the hotkey component. Activated passes true and Deactivate
		/// passes false, so the shortcut is bound only while this form is the active window.
		/// </summary>
		public void AktywacjaCtrlA(bool Status)
		{
			if (Status)
				this.SystemHotkeyCTRLA.Shortcut = Shortcut.CtrlA;
			if (!Status)
				this.SystemHotkeyCTRLA.Shortcut = Shortcut.None;
		}

		private void frm_Przelewy_Deactivate(object sender, EventArgs e)
		{
			AktywacjaCtrlA(false);
		}

		private void frm_Przelewy_Activated(object sender, EventArgs e)
		{
			AktywacjaCtrlA(true);
		}


		/// <summary>
		/// Either full permission or archive permission is enough; users with neither get a message
		/// and nothing is changed.
		/// </summary>
		private void UsunZaznaczonePaczki_Click(object sender, EventArgs e)
		{
			if (gridEXPaczki.SelectedItems.Count == 0)
				return;

			if ((!WelvaNex.ZwrocUprawnienie(WelvaNex.E_Uprawnienia.PełneUprawnienie, DaneUsera.Uprawnienia))
				&& (!WelvaNex.ZwrocUprawnienie(WelvaNex.E_Uprawnienia.Archiwum, DaneUsera.Uprawnienia)))
			{
				MessageBox.Show("Brak wystarczających uprawnień", "Uprawnienia...", MessageBoxButtons.OK, MessageBoxIcon.Stop);
				return;
			}
			else
			{
				if (MessageBox.Show("Program dokona usunięcia zaznaczonych paczek? Czy kontynuować?", "Obsługa archiwum...", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
				{
					return;
				}
			}

			// Shows the wait cursor and repaints both this form and the control panel window
			// before the blocking database work starts.
			Kursorek2 Kursorek = new Kursorek2(Kursorek2.E_Kursorki.IDC_WAIT, this);
			this.Refresh();
			WelvaNex.DajOkno(WelvaNex.E_Okna.PanelSterownia).Refresh();

			GridEXSelectedItemCollection ic = gridEXPaczki.SelectedItems;
			SqlConnection Cons = new SqlConnection(WelvaNex.CurrCnnStr);
			DataSet DS = new DataSet();
			try
			{
				Cons.Open();
				// #sm is a session temp table, so it exists only on Cons. The stored procedure
				// below runs on the same open connection and takes no parameters; the staged ids
				// are visible to it only because of this shared connection.
				string strSQL = "create table #sm (id int not null default 0)";
				SqlCommand Cmd = new SqlCommand(strSQL, Cons);
				Cmd.ExecuteNonQuery();

				foreach (GridEXSelectedItem item in ic)
				{
					GridEXRow r = item.GetRow();
					// Each selected package id is inserted with its own statement; for example,
					// three selected rows run three INSERTs into #sm after the CREATE.
					long j = Convert.ToInt64(r.Cells["Id"].Value);
					Cmd.CommandText = "insert into #sm (id) values (" + j.ToString() + ")";
					Cmd.ExecuteNonQuery();
				}
				Cmd.Dispose();
			}
			catch
			{
				Kursorek.ZerujKursor(this);
				MessageBox.Show("Operacja nie powiodła się.", "Obsługa archiwum...", MessageBoxButtons.YesNo, MessageBoxIcon.Stop);
				return;
			}
			//wykonaj usuniecie
			try
			{
				// If the procedure throws, the cursor is reset, a failure message is shown and the
				// archive panel is not redisplayed.
				string strSQL = "sp_ZapiszUsuniecieArchiwum";
				SqlCommand Cmd = new SqlCommand(strSQL, Cons);
				Cmd.CommandType = CommandType.StoredProcedure;
				Cmd.ExecuteNonQuery();
				Cmd.Dispose();
			}
			catch
			{
				Kursorek.ZerujKursor(this);
				MessageBox.Show("Operacja nie powiodła się.", "Obsługa archiwum....", MessageBoxButtons.YesNo, MessageBoxIcon.Stop);
				return;

			}
			Cons.Close();
			Cons.Dispose();

			Kursorek.ZerujKursor(this);
			Kursorek = null;
			// Redisplays the archive panel so the grid reflects the change just written.
			UstawWidocznyPanel(E_Przelacznik.Archiwum);

		}

		/// <summary>
		/// Same flow as the delete handler, but ends with sp_ZapiszUkrycieArchiwum. The
		/// confirmation text speaks of package items rather than packages.
		/// </summary>
		private void UkryjZaznaczonePaczki_Click(object sender, EventArgs e)
		{
			if (gridEXPaczki.SelectedItems.Count == 0)
				return;
			if ((!WelvaNex.ZwrocUprawnienie(WelvaNex.E_Uprawnienia.PełneUprawnienie, DaneUsera.Uprawnienia))
				&& (!WelvaNex.ZwrocUprawnienie(WelvaNex.E_Uprawnienia.Archiwum, DaneUsera.Uprawnienia)))
			{
				MessageBox.Show("Brak wystarczających uprawnień", "Uprawnienia...", MessageBoxButtons.OK, MessageBoxIcon.Stop);
				return;
			}
			else
			{
				if (MessageBox.Show("Program dokona ukrycia zaznaczonych pozycji paczki? Czy kontynuować?", "Obsługa archiwum...", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
				{
					return;
				}
			}

			Kursorek2 Kursorek = new Kursorek2(Kursorek2.E_Kursorki.IDC_WAIT, this);
			this.Refresh();
			WelvaNex.DajOkno(WelvaNex.E_Okna.PanelSterownia).Refresh();

			// The staged ids come from the package-items grid gridEXPaczkiPozycje, while the
			// empty-selection guard above counts gridEXPaczki.
			GridEXSelectedItemCollection ic = gridEXPaczkiPozycje.SelectedItems;
			SqlConnection Cons = new SqlConnection(WelvaNex.CurrCnnStr);
			DataSet DS = new DataSet();
			try
			{
				Cons.Open();
				string strSQL = "create table #sm (id int not null default 0)";
				SqlCommand Cmd = new SqlCommand(strSQL, Cons);
				Cmd.ExecuteNonQuery();

				foreach (GridEXSelectedItem item in ic)
				{
					GridEXRow r = item.GetRow();
					long j = Convert.ToInt64(r.Cells["Id"].Value);
					Cmd.CommandText = "insert into #sm (id) values (" + j.ToString() + ")";
					Cmd.ExecuteNonQuery();
				}
				Cmd.Dispose();
			}
			catch
			{
				Kursorek.ZerujKursor(this);
				MessageBox.Show("Operacja nie powiodła się.", "Obsługa archiwum...", MessageBoxButtons.YesNo, MessageBoxIcon.Stop);
				return;
			}
			try
			{
				string strSQL = "sp_ZapiszUkrycieArchiwum";
				SqlCommand Cmd = new SqlCommand(strSQL, Cons);
				Cmd.CommandType = CommandType.StoredProcedure;
				Cmd.ExecuteNonQuery();
				Cmd.Dispose();
			}
			catch
			{
				Kursorek.ZerujKursor(this);
				MessageBox.Show("Operacja nie powiodła się.", "Obsługa archiwum....", MessageBoxButtons.YesNo, MessageBoxIcon.Stop);
				return;

			}
			Cons.Close();
			Cons.Dispose();

			Kursorek.ZerujKursor(this);
			Kursorek = null;
			UstawWidocznyPanel(E_Przelacznik.Archiwum);
		}

		/// <summary>
		/// Same flow as the delete handler, ending with sp_ZapiszCofniecie. The confirmation
		/// describes returning the selected packages to the stage where packages are saved to disk.
		/// </summary>
		private void CofnijZaznaczonePaczki_Click(object sender, EventArgs e)
		{
			if (gridEXPaczki.SelectedItems.Count == 0)
				return;
			if ((!WelvaNex.ZwrocUprawnienie(WelvaNex.E_Uprawnienia.PełneUprawnienie, DaneUsera.Uprawnienia))
				&& (!WelvaNex.ZwrocUprawnienie(WelvaNex.E_Uprawnienia.Archiwum, DaneUsera.Uprawnienia)))
			{
				MessageBox.Show("Brak wystarczających uprawnień", "Uprawnienia...", MessageBoxButtons.OK, MessageBoxIcon.Stop);
				return;
			}
			else
			{
				if (MessageBox.Show("Program dokona cofnięcia zaznaczonych paczek do etapu zapisu paczek na dysk? Czy kontynuować?", "Obsługa archiwum...", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
				{
					return;
				}
			}

			Kursorek2 Kursorek = new Kursorek2(Kursorek2.E_Kursorki.IDC_WAIT, this);
			this.Refresh();
			WelvaNex.DajOkno(WelvaNex.E_Okna.PanelSterownia).Refresh();

			GridEXSelectedItemCollection ic = gridEXPaczki.SelectedItems;
			SqlConnection Cons = new SqlConnection(WelvaNex.CurrCnnStr);
			DataSet DS = new DataSet();
			try
			{
				Cons.Open();
				string strSQL = "create table #sm (id int not null default 0)";
				SqlCommand Cmd = new SqlCommand(strSQL, Cons);
				Cmd.ExecuteNonQuery();

				foreach (GridEXSelectedItem item in ic)
				{
					GridEXRow r = item.GetRow();
					long j = Convert.ToInt64(r.Cells["Id"].Value);
					Cmd.CommandText = "insert into #sm (id) values (" + j.ToString() + ")";
					Cmd.ExecuteNonQuery();
				}
				Cmd.Dispose();
			}
			catch
			{
				Kursorek.ZerujKursor(this);
				MessageBox.Show("Operacja nie powiodła się.", "Obsługa archiwum...", MessageBoxButtons.YesNo, MessageBoxIcon.Stop);
				return;
			}
			try
			{
				string strSQL = "sp_ZapiszCofniecie";
				SqlCommand Cmd = new SqlCommand(strSQL, Cons);
				Cmd.CommandType = CommandType.StoredProcedure;
				Cmd.ExecuteNonQuery();
				Cmd.Dispose();
			}
			catch
			{
				Kursorek.ZerujKursor(this);
				MessageBox.Show("Operacja nie powiodła się.", "Obsługa archiwum....", MessageBoxButtons.YesNo, MessageBoxIcon.Stop);
				return;

			}
			Cons.Close();
			Cons.Dispose();

			Kursorek.ZerujKursor(this);
			Kursorek = null;
			UstawWidocznyPanel(E_Przelacznik.Archiwum);

		}

		/// <summary>
		/// Toggling the hidden-items checkbox only redisplays the archive panel; any effect on
		/// which rows appear depends on UstawWidocznyPanel.
		/// </summary>
		private void chk_Ukryte_CheckedChanged(object sender, EventArgs e)
		{
			UstawWidocznyPanel(E_Przelacznik.Archiwum);
		}

		/// <summary>
		/// Reacts only to the Zatw checkbox column. UpdateData commits the pending cell edit, so
		/// the values read below are the ones the user just set.
		/// </summary>
		private void gridEXPozycje_CellValueChanged(object sender, ColumnActionEventArgs e)
		{
			if (e.Column.Key == "Zatw")
			{
				Kursorek2 Kursorek = new Kursorek2(Kursorek2.E_Kursorki.IDC_WAIT, this);
				gridEXPozycje.UpdateData();
				gridEXPozycje.Refresh();
				GridEXRow Linia = gridEXPozycje.GetRow();
				// A direct cast, so the Id cell must box an int exactly; a long or decimal value
				// would throw here.
				int Id = (int)Linia.Cells["Id"].Value;
				bool Zatwierdz = (bool)Linia.Cells["Zatw"].Value;
				int Flaga = Convert.ToInt32(Linia.Cells["Status"].Value);
				// Rows carrying the Bledy flag cannot be approved. The checkbox is forced back to
				// false and no database call is made.
				if ((Flaga & (int)WelvaNex.E_FlagiStatusu.Bledy) > 0)
				{
					Kursorek.ZerujKursor(this);
					Kursorek = null;
					MessageBox.Show("Wskazana pozycja zawieraja błąd - operacja nie może być kontynuowana!", "Zatwierdzanie przelewów..", MessageBoxButtons.OK, MessageBoxIcon.Stop);
					Linia.Cells["Zatw"].Value = false;
				}
				else
				{
					SqlConnection SQLCon = new SqlConnection(WelvaNex.CurrCnnStr);
					SqlCommand SQLCon_Cmd = new SqlCommand();
					try
					{
						SQLCon.Open();
						int Flg = Convert.ToInt32(Linia.Cells["Status"].Value);
						if (Zatwierdz && ((Flg & (int)WelvaNex.E_FlagiStatusu.Bledy) == 0))
						{
							// Clears the Zatwierdzony bit and then adds it back, so it ends up set
							// whether or not it was set before; an already approved status stays
							// unchanged.
							Linia.Cells["Status"].Value = Flg - (Flg & (int)WelvaNex.E_FlagiStatusu.Zatwierdzony) + (int)WelvaNex.E_FlagiStatusu.Zatwierdzony;
							// Same clear-then-add arithmetic with bit 256 in SQL: status 5 becomes
							// 5 - 0 + 256 = 261, and status 261 becomes 261 - 256 + 256 = 261.
							SQLCon_Cmd.CommandText = "Update tbl_Pozycje set status = status - (status & 256) + 256 where id = " + Id.ToString();
						}
						else
						{
							// Removes only that bit: the grid subtracts its own Zatwierdzony bit,
							// and the SQL turns status 261 into 261 - 256 = 5 and leaves status 5
							// at 5.
							Linia.Cells["Status"].Value = Flg - (Flg & (int)WelvaNex.E_FlagiStatusu.Zatwierdzony);
							SQLCon_Cmd.CommandText = "Update tbl_Pozycje set status = status - (status & 256) where id = " + Id.ToString();
						}
						SQLCon_Cmd.Connection = SQLCon;
						SQLCon_Cmd.ExecuteNonQuery();
					}
					catch
					{
						// On a database failure, restores the original Status and flips Zatw back,
						// undoing the user's click in the grid.
						Linia.Cells["Status"].Value = Flaga;
						Linia.Cells["Zatw"].Value = !Zatwierdz;
						MessageBox.Show("Operacja nie powiodła się.", "Zatwierdzanie przelewów..", MessageBoxButtons.OK, MessageBoxIcon.Stop);
					}
					finally
					{
						// The finally block always closes the connection and resets the cursor,
						// whether the update succeeded or failed.
						SQLCon.Close();
						SQLCon.Dispose();
						SQLCon_Cmd.Dispose();
						Kursorek.ZerujKursor(this);
						Kursorek = null;
					}
				}
			}
		}

		/// <summary>
		/// First pass only classifies the selection. Zatwierdz becomes true if any row is
		/// error-free, and Blednie if any row has Bledy. An empty selection leaves Zatwierdz false,
		/// so the error message is shown.
		/// </summary>
		private void mnuZatwierdzZaznaczone_Click(object sender, EventArgs e)
		{
			Kursorek2 Kursorek = new Kursorek2(Kursorek2.E_Kursorki.IDC_WAIT, this);
			bool Zatwierdz = false;
			bool Blednie = false;
			GridEXSelectedItemCollection ic = gridEXPozycje.SelectedItems;
			foreach (GridEXSelectedItem item in ic)
			{
				GridEXRow Linia = item.GetRow();
				int Flaga = Convert.ToInt32(Linia.Cells["Status"].Value);
				if ((Flaga & (int)WelvaNex.E_FlagiStatusu.Bledy) > 0)
					Blednie = true;
				else
					Zatwierdz = true;
			}

			if (!Zatwierdz)
			{
				Kursorek.ZerujKursor(this);
				MessageBox.Show("Zaznaczone pozycje zawierają błędy - operacja nie może być kontynuowana!", "Zatwierdzanie przelewów..", MessageBoxButtons.OK, MessageBoxIcon.Stop);
				Kursorek = null;
				return;
			}
			// With mixed rows the user may go on; for example, with three selected rows and one
			// erroneous, Yes approves the other two.
			if (Blednie)
			{
				Kursorek.ZerujKursor(this);
				if (MessageBox.Show("W zaznaczonych pozycjach znaleziono błędy - w przypadku kontynuowania operacji pozycje te zostaną pominięte.\nCzy kontynuować?", "Zatwierdzanie przelewów..", MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.No)
				{
					Kursorek = null;
					return;
				}
			}
			SqlConnection SQLCon = new SqlConnection(WelvaNex.CurrCnnStr);
			SqlCommand SQLCon_Cmd = new SqlCommand();
			try
			{
				SQLCon.Open();
				SQLCon_Cmd.Connection = SQLCon;
				// Second pass: one UPDATE per error-free row, then the grid cells are edited
				// between BeginEdit and EndEdit. An exception stops the loop, and rows already
				// processed stay approved both in the database and in the grid.
				foreach (GridEXSelectedItem item in ic)
				{
					GridEXRow Linia = item.GetRow();
					int Flaga = Convert.ToInt32(Linia.Cells["Status"].Value);
					int Id = Convert.ToInt32(Linia.Cells["Id"].Value);
					if ((Flaga & (int)WelvaNex.E_FlagiStatusu.Bledy) == 0)
					{
						SQLCon_Cmd.CommandText = "Update tbl_Pozycje set status = status - (status & 256) + 256 where id = " + Id.ToString();
						SQLCon_Cmd.ExecuteNonQuery();
						Linia.BeginEdit();
						Linia.Cells["Zatw"].Value = true;
						Linia.Cells["Status"].Value = Flaga - (Flaga & (int)WelvaNex.E_FlagiStatusu.Zatwierdzony) + (int)WelvaNex.E_FlagiStatusu.Zatwierdzony;
						Linia.EndEdit();
					}
				}
			}
			catch
			{
				MessageBox.Show("Operacja nie powiodła się.", "Zatwierdzanie przelewów..", MessageBoxButtons.OK, MessageBoxIcon.Stop);
			}
			finally
			{
				SQLCon.Close();
				SQLCon.Dispose();
				SQLCon_Cmd.Dispose();
				Kursorek.ZerujKursor(this);
				Kursorek = null;
			}
		}

		private void cmb_OperacjePozycje_DroppingDown(object sender, System.ComponentModel.CancelEventArgs e)
		{
			ZaladujDostepneOperacje();
		}

		/// <summary>
		/// Adds every row index of the focused grid to that grid's selection. The three grids are
		/// checked separately, so only the focused one is affected.
		/// </summary>
		private void SystemHotkeyCTRLA_Pressed(object sender, EventArgs e)
		{
			if (gridEXPozycje.Focused)
			{
				GridEXSelectedItemCollection conitems = gridEXPozycje.SelectedItems;
				for (int i = 0; i < gridEXPozycje.RowCount; i++)
					conitems.Add(i);
				conitems = null;
			}
			if (gridEXPaczki.Focused)
			{
				GridEXSelectedItemCollection ckitems = gridEXPaczki.SelectedItems;
				for (int i = 0; i < gridEXPaczki.RowCount; i++)
					ckitems.Add(i);
				ckitems = null;
			}
			if (gridEXPaczkiPozycje.Focused)
			{
				GridEXSelectedItemCollection ckitems = gridEXPaczkiPozycje.SelectedItems;
				for (int i = 0; i < gridEXPaczkiPozycje.RowCount; i++)
					ckitems.Add(i);
				ckitems = null;
			}

		}

		/// <summary>
		/// Runs only when Lab_IdT shows "0". An IndeksRokuFK of -1 blocks opening the chart of
		/// accounts, and the message shows the first four characters of AktualnyRokFK.
		/// </summary>
		private void txt_KontoFK_ButtonClick(object sender, EventArgs e)
		{
			if (Lab_IdT.Text == "0")
			{
				string RokFK = WelvaNex.AktualnyRokFK;
				if (WelvaNex.IndeksRokuFK == -1)
				{
					MessageBox.Show("Rok " + RokFK.Substring(0, 4) + " nie istnieje w programie FK!\nOtwarcie planu kont nie jest możliwe", "Uwaga....", MessageBoxButtons.OK, MessageBoxIcon.Stop);
					return;
				}
				string Konto = txt_KontoFK.Text;
				string Id = Lab_IdT.Text;
				// The delegate wrapping WpiszKonto and the current account text go to the
				// plan-of-accounts window through the shared ParametrArray. The window is opened
				// and then removed once WywolajOkno returns.
				KontoDelegate KD = new KontoDelegate(WpiszKonto);
				WelvaNex.ParametrArray = new object[] { true, 0, KD, "", Konto };
				WelvaNex.WywolajOkno(WelvaNex.E_Okna.PlanKont, true);
				WelvaNex.UsunOkno(WelvaNex.E_Okna.PlanKont);
			}


		}



		/// <summary>
		/// The four detail boxes form a chain. A non-backspace key (char code 8 is backspace)
		/// pressed while a box already holds 33 characters moves focus to the next box, and
		/// backspace in a box holding one character moves focus back.
		/// </summary>
		private void txt_SzczegolEdit1_KeyPress(object sender, KeyPressEventArgs e)
		{
			if ((txt_SzczegolEdit1.Text.Length == 33) && (e.KeyChar != 8))
				txt_SzczegolEdit2.Focus();
		}

		private void txt_SzczegolEdit2_KeyPress(object sender, KeyPressEventArgs e)
		{
			if ((txt_SzczegolEdit2.Text.Length == 33) && (e.KeyChar != 8))
				txt_SzczegolEdit3.Focus();
			if ((txt_SzczegolEdit2.Text.Length == 1) && (e.KeyChar == 8))
				txt_SzczegolEdit1.Focus();
		}

		private void txt_SzczegolEdit3_KeyPress(object sender, KeyPressEventArgs e)
		{
			if ((txt_SzczegolEdit3.Text.Length == 33) && (e.KeyChar != 8))
				txt_SzczegolEdit4.Focus();
			if ((txt_SzczegolEdit3.Text.Length == 1) && (e.KeyChar == 8))
				txt_SzczegolEdit2.Focus();
		}

		private void txt_SzczegolEdit4_KeyPress(object sender, KeyPressEventArgs e)
		{
			if ((txt_SzczegolEdit4.Text.Length == 1) && (e.KeyChar == 8))
				txt_SzczegolEdit3.Focus();
		}

		/// <summary>
		/// Fills Panel2 and leaves room for the status bar; for example, a panel height of 400 with
		/// a 22-pixel status bar gives the grid 378.
		/// </summary>
		private void SplitContainerPozycje_Panel2_Resize(object sender, EventArgs e)
		{
			gridEXPozycje.Height = SplitContainerPozycje.Panel2.Height - StatusBarPozycje.Height;
			gridEXPozycje.Width = SplitContainerPozycje.Panel2.Width;
		}

		/// <summary>
		/// Form resizes reuse the same sizing, passing this as sender and null as event args.
		/// </summary>
		private void frm_Przelewy_Resize(object sender, EventArgs e)
		{
			SplitContainerPozycje_Panel2_Resize(this, null);
		}

		/// <summary>
		/// The grid's own deletion is always cancelled. When the user holds full permission or
		/// DefiniowaniePozycjiPrzelewow, UsunPozycje performs the removal instead.
		/// </summary>
		private void gridEXPozycje_DeletingRecords(object sender, System.ComponentModel.CancelEventArgs e)
		{
			if ((!WelvaNex.ZwrocUprawnienie(WelvaNex.E_Uprawnienia.PełneUprawnienie, DaneUsera.Uprawnienia))
				 &&
				(!WelvaNex.ZwrocUprawnienie(WelvaNex.E_Uprawnienia.DefiniowaniePozycjiPrzelewow, DaneUsera.Uprawnienia)))
			{
				MessageBox.Show("Brak wystarczających uprawnień", "Usuwanie pozycji przelewów...", MessageBoxButtons.OK, MessageBoxIcon.Stop);
				e.Cancel = true;

			}
			else
			{
				UsunPozycje();
				e.Cancel = true;
			}

			return;


		}
		/// <summary>
		/// The Pochodzenie cell arrives as a numeric code in text form and is replaced with a label
		/// and a 30x20 icon. After a match the text is a label, so later comparisons in this chain
		/// test that label.
		/// </summary>
		private void gridEXPaczkiPozycje_FormattingRow(object sender, Janus.Windows.GridEX.RowLoadEventArgs e)
		{
			if (e.Row.Cells["Pochodzenie"].Text == ((int)WelvaNex.E_Pochodzenie.FK).ToString()) //pochodzenia
			{
				e.Row.Cells["Pochodzenie"].Text = "FK";
				e.Row.Cells["Pochodzenie"].Image = new Bitmap(Properties.Resources.FK, new Size(30, 20));
			}

			if (e.Row.Cells["Pochodzenie"].Text == ((int)WelvaNex.E_Pochodzenie.KIP).ToString()) //pochodzenia
			{
				e.Row.Cells["Pochodzenie"].Text = "KIP";
				e.Row.Cells["Pochodzenie"].Image = new Bitmap(Properties.Resources.KIP, new Size(30, 20));
			}

			if (e.Row.Cells["Pochodzenie"].Text == ((int)WelvaNex.E_Pochodzenie.Inne).ToString()) //pochodzenia
			{
				e.Row.Cells["Pochodzenie"].Text = "INNE";
				e.Row.Cells["Pochodzenie"].Image = new Bitmap(Properties.Resources.Inne, new Size(30, 20));
			}

			if (e.Row.Cells["Pochodzenie"].Text == ((int)WelvaNex.E_Pochodzenie.NB).ToString()) //pochodzenia
			{
				e.Row.Cells["Pochodzenie"].Text = "NB";
				e.Row.Cells["Pochodzenie"].Image = new Bitmap(Properties.Resources.NB, new Size(30, 20));
			}

			if (e.Row.Cells["Pochodzenie"].Text == ((int)WelvaNex.E_Pochodzenie.LORLARIA).ToString()) //pochodzenia
			{
				e.Row.Cells["Pochodzenie"].Text = "LORLARIA";
				e.Row.Cells["Pochodzenie"].Image = new Bitmap(Properties.Resources.LORLARIA, new Size(30, 20));
			}

			bool Znacznik = Convert.ToInt16(e.Row.Cells["Znacznik"].Value) > 0;
			if (Znacznik)
			{
				// A Znacznik value above zero selects an image by offset; for example, a value of
				// 52 gives ImageIndex 1, while zero or less shows no image.
				e.Row.Cells["Znacznik"].ImageIndex = Convert.ToInt32(e.Row.Cells["Znacznik"].Value) - 51;
			}
			else
			{
				e.Row.Cells["Znacznik"].ImageIndex = -1;
			}

			// The czysp value is compared through its string form, so only a value printing as
			// "True" shows image 39.
			bool FlagaSP = (e.Row.Cells["czysp"].Value).ToString() == "True";
			if (FlagaSP)
			{
				e.Row.Cells["czysp"].ImageIndex = 39;

				// LeftMargin is set on the column, not the cell, so every row in that column takes
				// half the column width as margin once any flagged row is formatted.
				e.Row.Cells["czysp"].Column.LeftMargin = e.Row.Cells["czysp"].Column.Width / 2;
			}
			else
			{
				e.Row.Cells["czysp"].ImageIndex = -1;
			}


			// F. SL - SPRAWDZAMY CZY NUMER KONTA JEST NA LISCIE AKCEPTUJACEJ, JESLI TAK WYROZNIAMY ODPOWIEDNIA PACZKE\PRZELEW
			bool FlagaSL = e.Row.Cells["bialaLista"]?.Value?.ToString()?.Length > 0;
			if (FlagaSL)
			{
				e.Row.Cells["bialaLista"].ImageIndex = 39;
				e.Row.Cells["bialaLista"].Column.LeftMargin = e.Row.Cells["bialaLista"].Column.Width / 2;
			}
			else
			{
				e.Row.Cells["bialaLista"].ImageIndex = -1;
			}


			bool FlagaGrupowyMPP = (Convert.ToInt32(e.Row.Cells["Status"].Value) & (int)WelvaNex.E_FlagiStatusu.GrupowyMPP) > 0;
			if (FlagaGrupowyMPP)
			{
				e.Row.Cells["kwota"].ImageIndex = 40;
				e.Row.Cells["kwota"].ToolTipText = "Grupowy MPP";
			}

			// When both GrupowyMPP and TylkoVAT are set, this later block overwrites the image and
			// tooltip, so the TylkoVAT marking is what shows.
			bool FlagaTylkoVAT = (Convert.ToInt32(e.Row.Cells["Status"].Value) & (int)WelvaNex.E_FlagiStatusu.TylkoVAT) > 0;
			if (FlagaTylkoVAT)
			{
				e.Row.Cells["kwota"].ImageIndex = 41;
				e.Row.Cells["kwota"].ToolTipText = "Tylko VAT";
			}



			// Rows marked for deletion get red strikeout text. The PrzyczynaUsuniecia cell keeps
			// the red color but turns strikeout off, so the reason stays readable.
			bool FlagaDoUsuniecia = (Convert.ToInt32(e.Row.Cells["Status"].Value) & (int)WelvaNex.E_FlagiStatusu.OznaczonoDoUsuniecia) > 0;
			if (FlagaDoUsuniecia)
			{
				e.Row.RowStyle = new GridEXFormatStyle();
				e.Row.RowStyle.FontStrikeout = TriState.True;
				e.Row.RowStyle.ForeColor = Color.Red;
				e.Row.Cells["PrzyczynaUsuniecia"].FormatStyle = new GridEXFormatStyle();
				e.Row.Cells["PrzyczynaUsuniecia"].FormatStyle.ForeColor = Color.Red;
				e.Row.Cells["PrzyczynaUsuniecia"].FormatStyle.FontStrikeout = TriState.False;
			}

		}

		/// <summary>
		/// Stages the selected item ids in #sm on a new connection that is left open. The
		/// connection is passed with the report kind to frm_Raportowanie, where #sm remains
		/// reachable.
		/// </summary>
		private void mnuZestawienieAkceptacji_Click(object sender, EventArgs e)
		{
			if (gridEXPozycje.SelectedItems.Count == 0)
				return;
			GridEXSelectedItemCollection c = gridEXPozycje.SelectedItems;
			SqlConnection xCon = new SqlConnection(WelvaNex.CurrCnnStr);
			xCon.Open();
			SqlCommand cmd = xCon.CreateCommand();
			cmd.CommandText = "create table #sm (id int)";
			cmd.ExecuteNonQuery();
			foreach (GridEXSelectedItem item in c)
			{
				GridEXRow r = item.GetRow();
				int Id = Convert.ToInt32(r.Cells["Id"].Value);
				cmd.CommandText = "insert into #sm values (" + Id.ToString() + ")";
				cmd.ExecuteNonQuery();
				cmd.Dispose();
			}
			frm_Raportowanie frm1 = new frm_Raportowanie(new object[] { frm_Raportowanie.E_Raporty.WydrukAkceptacji, xCon });
			frm1.Show(WelvaNex.DajOkno(WelvaNex.E_Okna.PanelSterownia));
		}

		/// <summary>
		/// Same as the plain acceptance report; only the report kind WydrukAkceptacjiExt differs.
		/// </summary>
		private void mnuZestawienieAkceptacjiExt_Click(object sender, EventArgs e)
		{
			if (gridEXPozycje.SelectedItems.Count == 0)
				return;
			GridEXSelectedItemCollection c = gridEXPozycje.SelectedItems;
			SqlConnection xCon = new SqlConnection(WelvaNex.CurrCnnStr);
			xCon.Open();
			SqlCommand cmd = xCon.CreateCommand();
			cmd.CommandText = "create table #sm (id int)";
			cmd.ExecuteNonQuery();
			foreach (GridEXSelectedItem item in c)
			{
				GridEXRow r = item.GetRow();
				int Id = Convert.ToInt32(r.Cells["Id"].Value);
				cmd.CommandText = "insert into #sm values (" + Id.ToString() + ")";
				cmd.ExecuteNonQuery();
				cmd.Dispose();
			}
			frm_Raportowanie frm1 = new frm_Raportowanie(new object[] { frm_Raportowanie.E_Raporty.WydrukAkceptacjiExt, xCon });
			frm1.Show(WelvaNex.DajOkno(WelvaNex.E_Okna.PanelSterownia));
		}

		/// <summary>
		/// Passes the same sender and event args on to the main-menu handler OPCJE_MENU_GLOWNE.
		/// </summary>
		private void generujPlikiToolStripMenuItem_Click(object sender, EventArgs e)
		{
			OPCJE_MENU_GLOWNE(sender, e);
		}

		/// <summary>
		/// Maps the two settlement permissions to a code: both give "OBA", contractors only give
		/// "K", employees only give "P", and neither gives "BRAK".
		/// </summary>
		string DajUprawnieniaRozrachunkiKontrahentPracownik()
		{
			string Up = "";
			if (WelvaNex.ZwrocUprawnienie(WelvaNex.E_Uprawnienia.RozrachunkiZKontrahentami, DaneUsera.Uprawnienia))
			{
				if (WelvaNex.ZwrocUprawnienie(WelvaNex.E_Uprawnienia.RozrachunkiZPracownikami, DaneUsera.Uprawnienia))
				{
					//kontrahenci i pracownik
					Up = "OBA";
				}
				else
				{
					//kontrahenci
					Up = "K";
				}
			}
			else
			{
				if (WelvaNex.ZwrocUprawnienie(WelvaNex.E_Uprawnienia.RozrachunkiZPracownikami, DaneUsera.Uprawnienia))
				{
					//pracownik
					Up = "P";
				}
				else
				{
					//brak
					Up = "BRAK";
				}
			}
			return Up;
		}

		private void gridEXPaczkiPozycje_MouseDown(object sender, MouseEventArgs e)
		{
		}
	}
}
