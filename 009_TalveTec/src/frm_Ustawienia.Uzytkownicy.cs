/*
 * Manages the users of a settings form and a few of its other tabs, such as bank accounts, posting
 * templates and program mode. User actions first change rows in the shared Ds "Uzytkownicy" table
 * and then call ZapisUzytkownika(ref int). That method sends every pending insert, update and
 * delete to tbl_Uzytkownicy, reloads the table and rebuilds the explorer bar list. Access to
 * actions is gated by bits 1 and 4 of the logged-in user's DaneUsera.Uprawnienia mask. The ids of
 * the user being edited are carried between panels in the Lab_IdUsera and Lab_IdUseraUprawnienia
 * label texts. The remaining handlers toggle buttons, load lists and enforce small input rules for
 * the other tabs.
 */
using System;
using System.Data;
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;
using System.Data.SqlClient;
using Janus.Windows.GridEX;
using Microsoft.Win32;
using Janus.Windows.UI.Dock;
using Janus.Windows.EditControls;
using System.ServiceModel;
using LanteDex;

namespace TalveTec
{
	/// <summary>
	/// Summary description for frm_Ustawienia.
	/// </summary>
	public partial class frm_Ustawienia  : System.Windows.Forms.Form
	{
		/// <summary>
		/// Deletes the user selected in gridEX1 after a permission check, a self-delete check and a
		/// confirmation, then saves and refreshes the bar.
		/// </summary>
		private void cmd_usun_Click(object sender, System.EventArgs e)
		{
            // Each masked value is either 0 or its bit, so the sum is zero only when both bit 1
            // and bit 4 are clear. For example, Uprawnienia 5 gives 1 + 4 = 5 and proceeds, while
            // 2 gives 0 and is rejected.
            if (((DaneUsera.Uprawnienia & 1L)
                +(DaneUsera.Uprawnienia & 4L))==0)
			{
				MessageBox.Show("Brak wymaganych uprawnień!", "Uwaga...", MessageBoxButtons.OK, MessageBoxIcon.Error);
				return;
			}

			if (Ds.Tables["Uzytkownicy"].Rows.Count < 1) return;

			string s_ID = "0";
			s_ID = Convert.ToString(this.gridEX1.GetValue("Id"));
			if (String.IsNullOrEmpty(s_ID)) return;
            
			// Compares against the session's own id, so the logged-in account cannot remove
			// itself.
			if (DaneUsera.Id== Convert.ToInt32(s_ID))
			{
				MessageBox.Show ("Usunięcie zalogowanego użytkownika nie jest możliwe!", "Uwaga...", MessageBoxButtons.OK, MessageBoxIcon.Error);
				return;
			}

			if (MessageBox.Show("Wykonanie operacji spowoduje usunięcie użytkownika, jest to operacja nieodwracalna, czy kontynuować?" ,
				"Uwaga...", MessageBoxButtons.YesNo) == System.Windows.Forms.DialogResult.No) return;

			// The wait cursor set here is reset in the finally block of ZapisUzytkownika.
			System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;
			DataRow[] dr = Ds.Tables["Uzytkownicy"].Select("Id = " + s_ID);
					
			if (dr != null && dr.Length > 0) 
			{
				// Select returns an empty array, never null, when nothing matches; then nothing is
				// deleted.
				DataRow dr1 = dr[0];
				// Delete only marks the row as Deleted; the adapter's DeleteCommand in
				// ZapisUzytkownika turns it into a database change.
				dr1.Delete();
			}
					
			// The max id this call returns is not needed for a delete, so it is discarded.
			int MaxId =0;
			this.ZapisUzytkownika(ref MaxId);
			ListaUzytkownikowBarEx();
		}

		/// <summary>
		/// Rebuilds the "Użytkownicy" explorer bar group from the current rows: one item per user,
		/// showing the login with image 4, keyed by the group name and tagged with the user's Id as
		/// a string. Any exception stops the rebuild silently, which can leave the group partly
		/// filled.
		/// </summary>
		private void ListaUzytkownikowBarEx()
		{
			try
			{
				ExBar.Groups["Użytkownicy"].Items.Clear();
				DataRow[] dr = Ds.Tables["Uzytkownicy"].Select();
				foreach (DataRow dr_item in dr)
				{
					Janus.Windows.ExplorerBar.ExplorerBarItem exbar_item = new Janus.Windows.ExplorerBar.ExplorerBarItem(Convert.ToString(dr_item["login"]), 4);
					exbar_item.Key = "Użytkownicy";
					exbar_item.Tag = Convert.ToString(dr_item["Id"]);
					ExBar.Groups["Użytkownicy"].Items.Add(exbar_item);
				}
			}
			catch
			{

			}
		}


		/// <summary>
		/// Moves the grid to the row whose Id column equals i_ID, for example the user that was
		/// just inserted.
		/// </summary>
		private void ZaznaczUzytkownika(int i_ID)
		{
			GridEXColumn grdCol = gridEX1.RootTable.Columns["Id"];
			gridEX1.Find(grdCol, Janus.Windows.GridEX.ConditionOperator.Equal, i_ID, -1, 1);
		}

		private void cmd_uprawnienia_Click(object sender, System.EventArgs e)
		{
            // Editing permissions needs bit 4 alone, a narrower rule than deleting, which also
            // accepts bit 1.
            if ((DaneUsera.Uprawnienia & 4L)==0)
			{
				MessageBox.Show("Brak wymaganych uprawnień!", "Uwaga...", MessageBoxButtons.OK, MessageBoxIcon.Error);
				return;
			}
			string s_ID = "0";
			// The id comes from the details panel label, not from the grid, so it is the user
			// currently open in the details panel.
			s_ID = this.Lab_IdUsera.Text;

			// The panel is switched before the tree is filled with this user's rights.
			UstawWidocznyPanel(E_Panel.UzytkownicyUprawnienia);
			WpiszUprawnieniaUsera(s_ID);
		}

		/// <summary>
		/// The button text acts as state. "Anuluj" is set by AfterCheck while permission edits are
		/// unsaved. The first click clears that state and disables save, leaving the tree checks as
		/// they are. When the text is "Powrót", the click returns to the user details panel.
		/// </summary>
		private void cmd_uzytkownicy_powrot_Click(object sender, System.EventArgs e)
		{
			if (this.cmd_uzytkownicy_powrot.Text == "Anuluj")
			{
				this.cmd_uzytkownicy_powrot.Text = "Powrót";
				this.cmd_ZapiszUzytkownikUprawnienia.Enabled = false;
			}
			else
			{
				UstawWidocznyPanel(E_Panel.UzytkownicySzczegol);
			}
		}

		/// <summary>
		/// Opens the password window for the user in the details panel. Only users with a numeric
		/// id of at least 1, that is already saved, are accepted.
		/// </summary>
		private void cmd_haslo_Click(object sender, System.EventArgs e)
		{
			int i_IDUsera = 0;

			try
			{
				i_IDUsera = Convert.ToInt32(Lab_IdUsera.Text);
			}
			catch
			{
				MessageBox.Show("Zdefiniowanie hasła nie jest możliwe!", "Uwaga...", MessageBoxButtons.OK, MessageBoxIcon.Error);
				return;
			}

			// A new, unsaved user has an id below 1 here, so no password can be set yet.
			if (i_IDUsera < 1)
			{
				MessageBox.Show("Hasło można definiować tylko dla zapisanych użytkowników!", "Uwaga...", MessageBoxButtons.OK, MessageBoxIcon.Error);
				return;
			}
			
			// The id must be stored in ParametrWywolania before the window is opened, since that
			// is how it reaches the window.
			WelvaNex.ParametrWywolania=i_IDUsera;
			WelvaNex.WywolajOkno(WelvaNex.E_Okna.Haslo);
		}

		/// <summary>
		/// Checks surname, first name and login in that order. The first empty field gets the
		/// message and the focus. Only an exact empty string fails, so whitespace passes.
		/// </summary>
		private bool ValidacjaUzytkownika(string s_IdUsera)
		{
			if (this.txt_nazwisko.Text == "")
			{
				MessageBox.Show("Nie wypełnione pole Nazwisko!", "Uwaga...", MessageBoxButtons.OK, MessageBoxIcon.Error);
				this.txt_nazwisko.Select();
				return false;
			}
			else
				if (this.txt_imie.Text == "")
			{
				MessageBox.Show("Nie wypełnione pole Imię!", "Uwaga...", MessageBoxButtons.OK, MessageBoxIcon.Error);
				this.txt_imie.Select();
				return false;
			}
			else
				if (this.txt_login.Text == "")
			{
				MessageBox.Show("Nie wypełnione pole Login!", "Uwaga...", MessageBoxButtons.OK, MessageBoxIcon.Error);
				this.txt_login.Select();
				return false;
			}

			return true;
		}

		/// <summary>
		/// Saves all pending changes of the "Uzytkownicy" table through one SqlDataAdapter, refills
		/// the table and returns the highest id in tbl_Uzytkownicy through i_MaxId. Callers read
		/// that id as the id of a user they have just inserted. It returns false after showing the
		/// error message if any step throws.
		/// </summary>
		private bool ZapisUzytkownika(ref int i_MaxId)
		{
			bool retVal = false;
			try
			{
				string s_Sel = "";
				// Users with bit 1 or 4 reload every active user ordered by login. Any other user
				// reloads only their own row, so the grid shows just that row after a save.
				if (((DaneUsera.Uprawnienia & 1L) 
                    + (DaneUsera.Uprawnienia & 4L))>0)
				{
					s_Sel = "Select * from tbl_Uzytkownicy where akt = 1 order by login";
				}
				else
				{
					s_Sel = "Select * from tbl_Uzytkownicy where id = " + DaneUsera.Id.ToString();
				}

				SqlDataAdapter dA = new SqlDataAdapter(s_Sel, WelvaNex.CurrCnnStr);				

					
				SqlConnection sqlCnn = new SqlConnection(WelvaNex.CurrCnnStr);
				sqlCnn.Open();
				// Inserts stamp UserMod with the logged-in id and DataW with the server time, and
				// set Haslo from pwdencrypt of an empty string, so a new user starts with that
				// stored value until a password is set.
				SqlCommand insertCmd = new SqlCommand("INSERT INTO tbl_Uzytkownicy(TypyDokumentow, UserMod,Nazwisko, Imie, Stanowisko, Login, Uprawnienia,Dataw,Haslo,TypLogowania) " +
					"VALUES (@TypyDokumentow," + DaneUsera.Id.ToString() + ",@Nazwisko, @Imie, @Stanowisko, @Login, @Uprawnienia, getdate(),convert(varbinary(256), pwdencrypt(''))" +
					",@TypLogowania)" , sqlCnn);
				insertCmd.Parameters.Add(new SqlParameter("@Nazwisko", SqlDbType.VarChar, 100, "Nazwisko"));
				insertCmd.Parameters.Add(new SqlParameter("@TypyDokumentow", SqlDbType.VarChar, 200, "TypyDokumentow"));
				insertCmd.Parameters.Add(new SqlParameter("@Imie", SqlDbType.VarChar, 100, "Imie"));
				insertCmd.Parameters.Add(new SqlParameter("@Stanowisko", SqlDbType.VarChar, 100, "Stanowisko"));
				insertCmd.Parameters.Add(new SqlParameter("@Login", SqlDbType.VarChar, 200, "Login"));
				insertCmd.Parameters.Add(new SqlParameter("@Uprawnienia", SqlDbType.BigInt, 8, "Uprawnienia"));
				insertCmd.Parameters.Add(new SqlParameter("@DataW", SqlDbType.DateTime, 8, "DataW"));	
				insertCmd.Parameters.Add(new SqlParameter("@TypLogowania", SqlDbType.Int, 100, "TypLogowania"));	
				dA.InsertCommand = insertCmd;

				// isnull turns a null TypyDokumentow into an empty string on update; UserMod again
				// records who changed the row.
				SqlCommand updCmd = new SqlCommand("UPDATE tbl_Uzytkownicy SET TypyDokumentow = isnull(@TypyDokumentow, ''), UserMod = " + DaneUsera.Id.ToString() + ", " +
					"Nazwisko = @Nazwisko, " +
					"Imie = @Imie, Stanowisko = @Stanowisko, Login = @Login, " +
					"Uprawnienia = @Uprawnienia, TypLogowania = @TypLogowania " + 
					" WHERE Id = @Id;", sqlCnn);
				updCmd.Parameters.Add(new SqlParameter("@Nazwisko", SqlDbType.VarChar, 100, "Nazwisko"));
				updCmd.Parameters.Add(new SqlParameter("@TypyDokumentow", SqlDbType.VarChar, 200, "TypyDokumentow"));
				updCmd.Parameters.Add(new SqlParameter("@Imie", SqlDbType.VarChar, 100, "Imie"));
				updCmd.Parameters.Add(new SqlParameter("@Stanowisko", SqlDbType.VarChar, 100, "Stanowisko"));
				updCmd.Parameters.Add(new SqlParameter("@Login", SqlDbType.VarChar, 200, "Login"));
				updCmd.Parameters.Add(new SqlParameter("@Uprawnienia", SqlDbType.BigInt, 8, "Uprawnienia"));
				updCmd.Parameters.Add(new SqlParameter("@TypLogowania", SqlDbType.Int, 100, "TypLogowania"));	
				updCmd.Parameters.Add(new SqlParameter("@Id", SqlDbType.Int, 4, "Id"));				
				dA.UpdateCommand = updCmd;

				// Deleting a row in the grid never removes the database record: it sets akt = 0
				// and stamps UserMod with the logged-in user. The reload query above then leaves
				// it out because it filters on akt = 1.
				SqlCommand delCmd = new SqlCommand("update tbl_Uzytkownicy set UserMod = " + DaneUsera.Id.ToString() + ", akt = 0 WHERE Id = @Original_Id;", sqlCnn);
                // Deleted rows have no Current version, so the id is read from the Original row
                // version.
                delCmd.Parameters.Add(new SqlParameter("@Original_Id", SqlDbType.Int, 4, ParameterDirection.Input, false, 0, 0, "Id", DataRowVersion.Original, null));

				dA.DeleteCommand = delCmd;

				dA.TableMappings.AddRange(new System.Data.Common.DataTableMapping[] {
																						new System.Data.Common.DataTableMapping("Table", "tbl_Uzytkownicy", new System.Data.Common.DataColumnMapping[] {
																																			   new System.Data.Common.DataColumnMapping("Id", "Id"),
																																			   new System.Data.Common.DataColumnMapping("Nazwisko", "Nazwisko"),
																																			   new System.Data.Common.DataColumnMapping("TypyDokumentow", "TypyDokumentow"),
																																			   new System.Data.Common.DataColumnMapping("Imie", "Imie"),
																																			   new System.Data.Common.DataColumnMapping("Stanowisko", "Stanowisko"),
																																			   new System.Data.Common.DataColumnMapping("Login", "Login"),
																																			   new System.Data.Common.DataColumnMapping("Uprawnienia", "Uprawnienia"),
																																			   new System.Data.Common.DataColumnMapping("UserW", "UserW"),
																																			   new System.Data.Common.DataColumnMapping("DataW", "DataW"),
																																			   new System.Data.Common.DataColumnMapping("Haslo", "Haslo")})});
				
				
				
				// Update runs the insert, update or delete command for each row according to its
				// RowState.
				dA.Update(Ds, "Uzytkownicy");			

				if (Ds.Tables["Uzytkownicy"] != null)
				{
					// The rows are cleared before Fill so that reloaded rows replace the old ones
					// rather than being merged with them.
					Ds.Tables["Uzytkownicy"].Rows.Clear();
				}

				dA.Fill(Ds, "Uzytkownicy");

				SqlCommand sqlCmd = new SqlCommand("select max(id) from tbl_uzytkownicy", sqlCnn);
				// max(id) is read after the insert on the same connection. For example, if the
				// highest id was 41 and one user was added, i_MaxId becomes 42.
				i_MaxId = Convert.ToInt32(sqlCmd.ExecuteScalar());
				sqlCmd.Dispose();
				
				insertCmd.Dispose();
				updCmd.Dispose();
				delCmd.Dispose();
				sqlCnn.Close();
				sqlCnn.Dispose();
				dA.Dispose();
				retVal = true;
				// The bar is rebuilt only after a successful save and reload.
				ListaUzytkownikowBarEx();

			}
			catch (Exception ex)
			{
				MessageBox.Show(ex.Message);
			}
			finally
			{
				System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.Default;
			}
			return retVal;
		}

		/// <summary>
		/// Discards edits to the KP integration path by restoring the value held in
		/// WelvaNex.PlikiKP and disabling both buttons until the text changes again.
		/// </summary>
		private void cmd_AnulujKP_Click(object sender, System.EventArgs e)
		{
			this.txt_IntegracjaKP.Text = WelvaNex.PlikiKP;
			this.cmd_ZapiszKP.Enabled = false;
			this.cmd_AnulujKP.Enabled = false;
		}

		/// <summary>
		/// Discards edits to the other-files integration path by restoring WelvaNex.PlikiInne and
		/// disabling both buttons.
		/// </summary>
		private void cmd_AnulujIntergracjaPliki_Click(object sender, System.EventArgs e)
		{
			
			this.txt_IntegracjaPliki.Text = WelvaNex.PlikiInne;
			this.cmd_ZapiszIntegracjaPliki.Enabled = false;
			this.cmd_AnulujIntergracjaPliki.Enabled = false;

		}
				
		/// <summary>
		/// Opens the bank account details for the selected gridEX3 row. Editing is switched off
		/// first, then the panel is shown, filled and redrawn.
		/// </summary>
		private void cmd_SzczegolyKB_Click(object sender, System.EventArgs e)
		{
			string s_ID = "0";
            EnableKB(false);
            s_ID = Convert.ToString(this.gridEX3.GetValue("Id"));			
			UstawWidocznyPanel(E_Panel.KontaBankoweSzczegol);
			WpiszDaneKB(s_ID);
            P_KontaBankoweSzczegol.Refresh();
		}
		
		/// <summary>
		/// Writes the permission mask and document types from the permissions panel into the user's
		/// row and saves it. If the edited user is the logged-in one, the session copy is updated
		/// too.
		/// </summary>
		private void ZapiszUprawnienia()
		{
			System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;		
			// The id label text goes straight into the filter; when no row matches, nothing is
			// changed but the save still runs.
			DataRow[] dr = Ds.Tables["Uzytkownicy"].Select("Id = " + Lab_IdUseraUprawnienia.Text);
					
			if (dr.Length > 0) 
			{
				DataRow dr1 = dr[0];
				
				dr1["Uprawnienia"] = WyliczUprawnienie();
				dr1["TypyDokumentow"] = txt_UprawnieniaTypyDokumentow.Text;
			}

			int MaxId = 0;
			if (!this.ZapisUzytkownika(ref MaxId))
			{
				System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.Default;
				return;
			}

			// Updating DaneUsera here makes checks such as the ones on the delete and permissions
			// buttons use the new mask at once.
			if (DaneUsera.Id == Convert.ToInt32(Lab_IdUseraUprawnienia.Text) ) //zmiana uprawnien dla zalogowanego uzytkownika
			{
				DaneUsera.Uprawnienia = WyliczUprawnienie();
				DaneUsera.DostepneTypyDokumentow = txt_UprawnieniaTypyDokumentow.Text;
            }

			// Clears the unsaved-edits state that AfterCheck set.
			this.cmd_ZapiszUzytkownikUprawnienia.Enabled = false;
			this.cmd_uzytkownicy_powrot.Text = "Powrót";
		}

		private void cmd_ZapiszUzytkownikUprawnienia_Click(object sender, System.EventArgs e)
		{
			ZapiszUprawnienia();
		}


		private long WyliczUprawnienie()
		{
			long retVal = 0;

			foreach (TreeNode TN in this.Drzewko_UzytkownicyUprawnienia.Nodes)
			{
				retVal = WyliczUprawnienie(TN, 0);
			}
			return retVal;
		}

		/// <summary>
		/// Adds the Tag of this node when it is checked and its Tag is positive, then recurses into
		/// the child nodes, passing the running total along. For example, checked nodes tagged 1
		/// and 4 under one root give 5; unchecked nodes and nodes with Tag 0 add nothing.
		/// </summary>
		private long WyliczUprawnienie(TreeNode TN, long ret)
		{
			if (Convert.ToInt64(TN.Tag) > 0 && TN.Checked)
				ret += Convert.ToInt64(TN.Tag);

			foreach(TreeNode tn in TN.Nodes)
			{
				ret = WyliczUprawnienie(tn, ret);
			}

			return ret;
		}

		private void Drzewko_UzytkownicyUprawnienia_AfterCheck(object sender, System.Windows.Forms.TreeViewEventArgs e)
		{
			// While bUaktualnijDrzewko is false this handler does nothing, so checks changed in
			// that state neither cascade to related nodes nor mark the panel as having unsaved
			// edits.
			if (!bUaktualnijDrzewko) return;

			UaktualnijZaznaczenieWezlowUzytkownika(e.Node, e.Node.Checked);
			cmd_ZapiszUzytkownikUprawnienia.Enabled = true;
			this.cmd_uzytkownicy_powrot.Text = "Anuluj";
		}
		/// <summary>
		/// Saves the details panel. An empty id adds a new row with no permissions and no document
		/// types. Any other id updates the matching row. Both paths then go through
		/// ZapisUzytkownika(ref int), and the method returns false only when that save fails.
		/// </summary>
		private bool ZapisUzytkownika( string s_IdUsera)
		{
			System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;
			
			try
			{
				if (s_IdUsera == "")
				{
					DataRow dr1 = Ds.Tables["Uzytkownicy"].NewRow();
					dr1["Nazwisko"] = txt_nazwisko.Text;
					dr1["Imie"] = txt_imie.Text;
					dr1["Login"] = txt_login.Text;
					dr1["Stanowisko"] = txt_stanowisko.Text;
					dr1["TypyDokumentow"] = "";
					dr1["Uprawnienia"] = 0;
					// TypLogowania stores the integrated-login checkbox as 1 when checked and 0
					// when not.
					dr1["TypLogowania"] = Convert.ToInt32(cb_LogowanieZintegrowane.Checked);
					Ds.Tables["Uzytkownicy"].Rows.Add(dr1);
				
					int MaxId = 0;

					if (ZapisUzytkownika(ref MaxId))
					{						
						Lab_UserInfo.Text = txt_nazwisko.Text + "  " + txt_imie.Text + " (" + txt_login.Text + ")";
						// The max id returned by the save is taken as the new user's id. It is
						// shown in the label, which lets the password and permission buttons work
						// for this user, and the grid selects that user.
						Lab_IdUsera.Text = MaxId.ToString();
						ZaznaczUzytkownika(MaxId);

						if (cb_LogowanieZintegrowane.Checked)
						{
							if (s_IdUsera == "")
							{
								// The new id is read again as the highest id in the table before
								// the password is set.
								s_IdUsera = Convert.ToInt32(WelvaNex.DajWartosc("select top 1 id from tbl_uzytkownicy order by id desc")).ToString();
							}
							// For integrated login a fixed string is stored as the password
							// through sp_ZmianaHasla.
							ZmienHaslo(txt_login.Text, Convert.ToInt32(s_IdUsera), "INTEGRATED_LOGIN_PASSWORD_PLACEHOLDER");
						}
					}
					else
					{
						System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.Default;
						return false;
					}
				}
				else
				{
					DataRow[] dr = Ds.Tables["Uzytkownicy"].Select("Id = " + s_IdUsera);
					
					if (dr.Length > 0) 
					{
						DataRow dr1 = dr[0];
						dr1["Nazwisko"] = txt_nazwisko.Text;
						dr1["Imie"] = txt_imie.Text;
						dr1["Login"] = txt_login.Text;
						dr1["Stanowisko"] = txt_stanowisko.Text;
						dr1["TypLogowania"] = Convert.ToInt32(cb_LogowanieZintegrowane.Checked);

						if (cb_LogowanieZintegrowane.Checked)
						{
							// On edit the password is changed before the row is saved, so this
							// database call runs even if the save below fails.
							ZmienHaslo(txt_login.Text, Convert.ToInt32(s_IdUsera), "INTEGRATED_LOGIN_PASSWORD_PLACEHOLDER");
						}

					}
					int MaxId = 0;

					if (!ZapisUzytkownika(ref MaxId))
					{
						System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.Default;
						return false;
					}

					Lab_UserInfo.Text = txt_nazwisko.Text + "  " + txt_imie.Text + " (" + txt_login.Text + ")";
					

					// When the logged-in user edits their own record, the session copy of name,
					// login and document types is kept in step.
					if (DaneUsera.Id == Convert.ToInt32(s_IdUsera) )
					{
						DaneUsera.Imie = txt_imie.Text;
						DaneUsera.Nazwisko = txt_nazwisko.Text;
						DaneUsera.Stanowisko = txt_stanowisko.Text;
						DaneUsera.Login = txt_login.Text;
						DaneUsera.DostepneTypyDokumentow = txt_UprawnieniaTypyDokumentow.Text;
                    }
				}
				ListaUzytkownikowBarEx();
				
			}
			catch (Exception ex)
			{
				MessageBox.Show(ex.Message);
			}
			finally
			{
				System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.Default;
			}
			return true;

		}

		/// <summary>
		/// Calls the stored procedure sp_ZmianaHasla and treats its scalar result as an error
		/// message, with an empty string meaning success. On success it shows a confirmation and
		/// sets WelvaNex.ParametrArray to { true }.
		/// </summary>
		public bool ZmienHaslo(string login, int UserId, string NoweHaslo)
		{
			System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;
			
			SqlConnection sqlConn = new SqlConnection(WelvaNex.CurrCnnStr);
			SqlCommand cmd = new SqlCommand();
			cmd.Connection = sqlConn;
			
			try
			{
				cmd.Connection.Open();
				cmd.CommandType = CommandType.StoredProcedure;
				cmd.CommandText = "sp_ZmianaHasla";
				
				SqlParameter param = new SqlParameter("@new", SqlDbType.VarChar, 100);
				param.Value = NoweHaslo;
				cmd.Parameters.Add(param);
				
				SqlParameter param1 = new SqlParameter("@user", SqlDbType.Int, 4);
				param1.Value = UserId;
				cmd.Parameters.Add(param1);

				SqlParameter param2 = new SqlParameter("@sprawdz", SqlDbType.Bit, 1);
				// Convert.ToInt32(false) is 0, so @sprawdz is always sent as 0.
				param2.Value = Math.Abs(Convert.ToInt32(false));
				cmd.Parameters.Add(param2);

				
				string sError = (string)cmd.ExecuteScalar();

				// With integrated login checked, any message returned by the procedure is dropped
				// and the call is reported as successful.
				if (cb_LogowanieZintegrowane.Checked)
				{
					sError = "";
                }

				if (sError != "")
				{
					MessageBox.Show(sError, "Uwaga...", MessageBoxButtons.OK, MessageBoxIcon.Error);
					return false;
				}
				else
				{
					MessageBox.Show("Operacja zakończona prawidłowo!", "Uwaga...", MessageBoxButtons.OK, MessageBoxIcon.Information);
					WelvaNex.ParametrArray = new object[]{true};
					return true;
				}

			}
			catch (System.Data.SqlClient.SqlException ex)
			{
				MessageBox.Show(ex.Message);
			}
			catch (Exception ex)
			{
				MessageBox.Show(ex.Message);
			}
			finally
			{
				// The connection is closed on every path, including the early returns above.
				cmd.Connection.Close();
				System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.Default;
			}
			return true;
		}

		private void linkLabel1_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
		{
			LinkLabel link = (LinkLabel)sender;
			// The label text is used as the address after "mailto:", and the shell opens the
			// default mail handler.
			ProcessStartInfo sInfo = new ProcessStartInfo("mailto:" + link.Text);
			sInfo.UseShellExecute = true;
			sInfo.Verb="open";
			Process.Start(sInfo);
		}

		private void linkLabel2_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
		{
			LinkLabel link = (LinkLabel)sender;
			ProcessStartInfo sInfo = new ProcessStartInfo("http://" + link.Text);
			sInfo.UseShellExecute = true;
			sInfo.Verb="open";
			Process.Start(sInfo);

		}

		private void splitter1_SplitterMoving(object sender, System.Windows.Forms.SplitterEventArgs e)
		{
			// Keeps the left pane at least 210 pixels wide while the splitter is dragged.
			if (e.SplitX < 210)
				e.SplitX = 210;
		}

		/// <summary>
		/// Each of these handlers enables its details button only while its grid has at least one
		/// row.
		/// </summary>
		private void gridEX5_RowCountChanged(object sender, System.EventArgs e)
		{
			this.cmd_SzczegolyOperacje.Enabled = (this.gridEX5.RowCount > 0);	
		}

		private void gridEX4_RowCountChanged(object sender, System.EventArgs e)
		{
			this.cmd_SzczegolySzablonyFK.Enabled = (this.gridEX4.RowCount > 0);
		}

		private void gridEX3_RowCountChanged(object sender, System.EventArgs e)
		{
			this.cmd_SzczegolyKB.Enabled = (this.gridEX3.RowCount > 0);
		}

		private void gridEX2_RowCountChanged(object sender, System.EventArgs e)
		{
			this.cmd_SzczegolySB.Enabled = (this.gridEX2.RowCount > 0);
		}

		private void gridEX1_RowCountChanged(object sender, System.EventArgs e)
		{
			this.cmd_szczegolUzytkownik.Enabled = (this.gridEX1.RowCount > 0);
		}

		/// <summary>
		/// The visibility of the rule fields is updated first, and then the change is recorded as a
		/// template edit.
		/// </summary>
		private void chk_RegulaSzablonFK_CheckedChanged(object sender, System.EventArgs e)
		{
			UstawWidocznyRegulaSzablonFK();	
			ZmianaDanychSzablonFK(sender, e);
		}

		/// <summary>
		/// Shows the same help text twice, with a last argument of 1 and then 5000.
		/// </summary>
		private void txt_RegulySzablonFK_ButtonClick(object sender, System.EventArgs e)
		{
			Pomoc.Show("Definicja reguły konta pozwala na przypisanie fragmentu konta bankowego firmy jako analityki księgowania FK\ndla kontrahentów dokonujących wpłat na konta firmy spełniające warunek zawarty w regule.",this.txt_RegulySzablonFK, this.txt_RegulySzablonFK.Size.Width, this.txt_RegulySzablonFK.Size.Height, 1);
			Pomoc.Show("Definicja reguły konta pozwala na przypisanie fragmentu konta bankowego firmy jako analityki księgowania FK\ndla kontrahentów dokonujących wpłat na konta firmy spełniające warunek zawarty w regule.",this.txt_RegulySzablonFK, this.txt_RegulySzablonFK.Size.Width, this.txt_RegulySzablonFK.Size.Height, 5000);
		}

		/// <summary>
		/// Setting Handled to true drops the key, so only what TylkoLiczba accepts reaches the box.
		/// </summary>
		private void txt_TylkoLiczby_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
		{
			e.Handled = TylkoLiczba(e.KeyChar);
		}

		/// <summary>
		/// Returns true, meaning reject, for any character outside '0'–'9' (codes 48–57), except
		/// backspace (8). For example, 'a' (97) is rejected and '5' (53) passes.
		/// </summary>
		private bool TylkoLiczba(char cZnak)
		{
			int itmp;
			itmp = Convert.ToInt16(cZnak);
			return ((itmp<48 || itmp>57) && itmp!= 8);
		}

		private void editBox1_ButtonClick(object sender, System.EventArgs e)
		{
			Pomoc.Show("#N - numer wyciągu,\n#D - data wyciągu,\n#R - numer konta bankowego firmy,\n#RKH - numer konta bankowego kontrahenta\n#WAL-waluta",this.txt_TrescFK, this.txt_TrescFK.Size.Width, this.txt_TrescFK.Size.Height, 1);
			Pomoc.Show("#N - numer wyciągu,\n#D - data wyciągu,\n#R - numer konta bankowego firmy,\n#RKH - numer konta bankowego kontrahenta\n#WAL-waluta",this.txt_TrescFK, this.txt_TrescFK.Size.Width, this.txt_TrescFK.Size.Height, 5000);
		}

		/// <summary>
		/// Toggles the default flag of the bank account selected in gridEX3. If it is set, the flag
		/// is cleared directly; otherwise sp_ZAPISZ_KONTO_DOMYSLNE is called with the account id.
		/// The list is then reloaded and the same account selected again.
		/// </summary>
		private void cmd_DomyslneKontoBankowe_Click(object sender, System.EventArgs e)
		{
			if (Ds.Tables["KontaBankowe"].Rows.Count < 1) return;

			string s_sql = "sp_ZAPISZ_KONTO_DOMYSLNE";
			SqlCommand cmdComm = new SqlCommand(s_sql);
			SqlConnection myCn = new SqlConnection(WelvaNex.CurrCnnStr);
			cmdComm.CommandType = CommandType.StoredProcedure;

			try
			{
				myCn.Open();
				cmdComm.Connection =  myCn;

				int i_Id = (int)this.gridEX3.GetValue("Id");
				

				// The command starts as a stored procedure call and is switched to plain text for
				// the read and the clearing update, then back again for the procedure.
				cmdComm.CommandType = CommandType.Text;
				cmdComm.CommandText = "Select Domyslny from tbl_mapowanieKont where id =" + i_Id.ToString();
				object tmp_obj = cmdComm.ExecuteScalar();
				string s_valueOfDomyslny = tmp_obj.ToString();
				// A bit column read through ExecuteScalar gives a bool, whose ToString is "True"
				// when it is set.
				if (s_valueOfDomyslny =="True")
				{
					cmdComm.CommandText = "update tbl_mapowanieKont set Domyslny = 0 where  id =" + i_Id.ToString();
					cmdComm.ExecuteNonQuery();
				}
				else
				{
					cmdComm.CommandType = CommandType.StoredProcedure;
					cmdComm.CommandText = "sp_ZAPISZ_KONTO_DOMYSLNE";
					SqlParameter spr = null;
					spr = new SqlParameter("@Id", SqlDbType.Int, 4, "Id");
					spr.Value = i_Id;
					cmdComm.Parameters.Add(spr);
					cmdComm.ExecuteNonQuery();


				}
				ZaladujKontaBankowe();
				ZaznaczKB(i_Id);
			}
			catch
			{
				MessageBox.Show("Podczas zapisu wystąpiły błędy!");
			}
			finally
			{
				cmdComm.Dispose();
				myCn.Close();
				myCn.Dispose();
			}

		}

		/// <summary>
		/// Shows image 24 in the Domyslne cell when its value is positive and no image otherwise.
		/// An empty value, for example a null cell whose ToString is "", leaves the cell untouched.
		/// </summary>
		private void gridEX3_FormattingRow(object sender, Janus.Windows.GridEX.RowLoadEventArgs e)
		{
			if (e.Row.Cells["Domyslne"].Value.ToString() !="")
			{
				if (Convert.ToInt32(e.Row.Cells["Domyslne"].Value)>0)
					e.Row.Cells["Domyslne"].ImageIndex = 24;
				else
					e.Row.Cells["Domyslne"].ImageIndex = -1;
			}
		}

		/// <summary>
		/// Each of these dropdowns reloads the list of bank systems every time it opens.
		/// </summary>
		private void cmb_WplWnSzablonFK_DropDown(object sender, System.EventArgs e)
		{
			ZaladujListeSystemowBankowych(true);
		}

		private void cmb_WplMaSzablonFK_DropDown(object sender, System.EventArgs e)
		{
			ZaladujListeSystemowBankowych(true);
		}

		private void cmb_ZaplWnSzablonFK_DropDown(object sender, System.EventArgs e)
		{
			ZaladujListeSystemowBankowych(true);
		}

		private void cmb_ZaplMaSzablonFK_DropDown(object sender, System.EventArgs e)
		{
			ZaladujListeSystemowBankowych(true);
		}

		private void cmb_WnSzablonFK_DropDown(object sender, System.EventArgs e)
		{
			ZaladujListeSystemowBankowych(true);		
		}

		
		
		private void cmd_PolitykaHasel_Click(object sender, System.EventArgs e)
		{
			WelvaNex.WywolajOkno(WelvaNex.E_Okna.PolitykaHasel);
		}

		private void op_Normalny_CheckedChanged(object sender, System.EventArgs e)
		{
			// This handler and the one below together enable the mode group only when the normal
			// option is off or the FK markers option is on. Both mark the company settings as
			// changed.
			gr_TrybProgramu.Enabled = !op_Normalny.Checked;
			cmd_ZapiszFirma.Enabled = true;
		}

		private void op_ZnacznikiFK_CheckedChanged(object sender, System.EventArgs e)
		{
			gr_TrybProgramu.Enabled = op_ZnacznikiFK.Checked;
			cmd_ZapiszFirma.Enabled = true;
		}
	}
}
