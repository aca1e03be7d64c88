/*
 * Code-behind for a settlements form. CreateDateTable loads a DataSet schema from an embedded
 * resource and links Transakcje.Id to Rozliczenia.IdT, and BindControls binds a label to
 * Transakcje.Id from that schema. Setter methods store default account, operation and transfer
 * options in fields. Double-clicking a grid row either starts a single transfer or, outside Normal
 * mode, lists who accepted the transaction. The search parameters are set by name on a late-bound
 * integration object, and the result rows are merged into Ds.
 */
using System;
using System.Windows.Forms;
using System.Data;
using System.Data.SqlClient;
using System.Resources;
using System.IO;
using System.Reflection;

namespace TalveTec
{
	public partial class frm_Rozrachunki2 : System.Windows.Forms.Form
	{
		void KontaBankowe(string sKonto, string sBank, string sSWIFT)
		{
			GKonto = sKonto;
			GBank = sBank;
			GSWIFT = sSWIFT;
		}

		public void UstawDomyslneKontoIOperacje(int lKonto, int lOperacja, bool bFK, DateTime dt, bool KontaZEPrzelewow)
		{
			l_KontoDomyslne = lKonto;
			l_OperacjaDomyslna = lOperacja;
			bTerminFK = bFK;
			dtTerminFK = dt;
		}
		/// <summary>
		/// Besides what the shorter overload sets, this one also sets bOptymalizujPrzelewy and
		/// bKwotyOdwrotne; the shorter overload leaves those two fields unchanged.
		/// </summary>
		public void UstawDomyslneKontoIOperacje(int lKonto, int lOperacja, bool bFK, DateTime dt, bool KontaZEPrzelewow, bool OptymalizujPrzelewy, bool KwotyOdwrotne)
		{
			l_KontoDomyslne = lKonto;
			l_OperacjaDomyslna = lOperacja;
			bTerminFK = bFK;
			dtTerminFK = dt;
			bOptymalizujPrzelewy = OptymalizujPrzelewy;
			bKwotyOdwrotne = KwotyOdwrotne;
		}
		private void BindControls()
		{
			Lab_IdSzczegol.DataBindings.Add(new System.Windows.Forms.Binding("Text", Ds, "Transakcje.Id"));
		}

		private void ResizeGridEX1()
		{
			//Resize the column in the below statement:
			gridEX1.RootTable.Columns["Kontrahent"].Width = System.Convert.ToInt32(gridEX1.Width * 0.16);
		}

		private void CreateDateTable()
		{
			// Schema have to be loaded using ResourceManager
			ResourceManager resman = new ResourceManager("TalveTec.ProceduryTworzace", Assembly.GetExecutingAssembly());
			// The schema XML is stored as the string "Transakcje.DataSetSchema" in the
			// TalveTec.ProceduryTworzace resources.
			TextReader tr = new StringReader(resman.GetString("Transakcje.DataSetSchema"));
			//Add schema to Dataset
			Ds.ReadXmlSchema(tr);
			tr.Close();
			tr.Dispose();

			// Setup datarealtions

			// Get DataColumn objects from two DataTable objects
			DataColumn keyColumn = Ds.Tables["Transakcje"].Columns["Id"];
			DataColumn foreignKeyColumn = Ds.Tables["Rozliczenia"].Columns["IdT"];

			// Create DataRelation
			System.Data.DataRelation relation;
			relation = new System.Data.DataRelation("REL_P_K", keyColumn, foreignKeyColumn);

			// Put DataRelation into DataSet
			Ds.Relations.Clear();
			Ds.Relations.Add(relation);
		}

		private void PasekPostepu(long max, long wartosc, bool visible)
		{
			if (StatusBar.Visible != visible) StatusBar.Visible = visible;
			StatusBar.Panels[0].ProgressBarMaxValue = (int)max;
			// The maximum is raised to the value when the value is larger, e.g. max 50 and value
			// 60 gives max 60, so the bar value stays in range.
			if (wartosc > max)
			{
				StatusBar.Panels[0].ProgressBarMaxValue = (int)wartosc;
			}
			StatusBar.Panels[0].ProgressBarValue = (int)wartosc;
		}
		private void gridEX1_RowDoubleClick(object sender, Janus.Windows.GridEX.RowActionEventArgs e)
		{
			string sBia;

			if (WelvaNex.TrybyProgramu == WelvaNex.E_TrybyProgramu.Normalny)
			{
				if (!bMultiSelect && cmd_Uzyj.Visible) PrzelewPojedynczy();
			}
			else
			{
				if (!bMultiSelect && gridEX1.CurrentColumn.Key == "Podpisy")
				{
					Janus.Windows.GridEX.GridEXRow row = e.Row;
					int iId = 0;
					// Rows in the "Rozrachunki" table hold the transaction id in IdT; rows in
					// other tables hold it in Id.
					if (row.Table.Key != "Rozrachunki") iId = System.Convert.ToInt32(row.Cells["Id"].Value);
					else iId = System.Convert.ToInt32(row.Cells["IdT"].Value);
					// Lists active, non-withdrawn acceptances as "Surname FirstName  (login)",
					// using 'Nieznany' when no user matches.
					string sQuery = " select \n   isnull(z.Nazwisko , 'Nieznany') + ' ' + isnull(z.Imie, '') +  '  ' + '(' + isnull(z.login, '') + ')'  as Zatwierdzil \n from \n   tbl_Akceptacje a \n       left outer join tbl_Uzytkownicy z on a.userzatw = z.id \n where  \n   a.Nieaktywny = 0 and \n   a.Wycofany = 0 and \n   a.idtr = " + iId.ToString();
					System.Data.SqlClient.SqlDataAdapter SqlDA2 = new System.Data.SqlClient.SqlDataAdapter(sQuery, WelvaNex.CurrCnnStr);
					if (Ds.Tables["ListaOsobAkc"] != null)
					{
						// Old rows are removed so the message lists only the current row's
						// acceptances.
						Ds.Tables["ListaOsobAkc"].Rows.Clear();
					}
					SqlDA2.Fill(Ds, "ListaOsobAkc");
					System.Data.DataRow[] W1 = Ds.Tables["ListaOsobAkc"].Select();
					sQuery = "Lista akceptacji pozycji:\n";
					foreach (System.Data.DataRow WR in W1)
					{
						sQuery = sQuery + "--" + WR[0].ToString() + "\n";
					}
					System.Windows.Forms.MessageBox.Show(sQuery, "Lista akceptacji...", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Asterisk);
					SqlDA2.Dispose();
				}
				if (!bMultiSelect && cmd_Uzyj.Visible && gridEX1.CurrentColumn.Key != "Podpisy")
				{
					PrzelewPojedynczy();
				}
			}

			sBia = IniOperator.CzytajIni(WelvaNex.GlbalIni, "Podstawowe", "PominSprawdzanieBialejListyFK");
			// Unless the ini key is "1", this check runs after every double-click in either mode;
			// the update then changes idpozycji from -2 to -1.
			if (sBia != "1")
			{
				BialaLista.WyswietlNieAktywne(System.DateTime.Now, "-2");
				WelvaNex.DajWartosc("update tbl_bialaListaPodatnikow set idpozycji = -1 where idpozycji = -2");

			}
		}

		public void WpiszDaneBeneficjenta(ref System.Data.DataRow dr, string sRodzaj)
		{
			try
			{
				// If the Id can't be converted, the exception is ignored and IdSlownika keeps its
				// previous value.
				IdSlownika = System.Convert.ToInt32(dr["Id"]);
			}
			catch
			{
			}

		}

		public bool UstawParametryWyszukiwania(ref object oIntegracja, string sRodzaj)
		{
			bool sdResult = true;
			// With neither right the value stays 2; Zobowiazania alone gives 1, Naleznosci alone
			// gives 0, and both give 3 because the last check wins.
			int iRodzaj = 2; // Rozrachunki

			// Wyczyszczenie parametrów
			oIntegracja.GetType().InvokeMember("ClearParams", BindingFlags.InvokeMethod, null, oIntegracja, null);

			// Określenie czy są uprawnienia
			if (WelvaNex.ZwrocUprawnienie(WelvaNex.E_Uprawnienia.Zobowiazania, DaneUsera.Uprawnienia, false)) iRodzaj = 1; // Przelewy zobowiazania -> Tylko zob
			if (WelvaNex.ZwrocUprawnienie(WelvaNex.E_Uprawnienia.Naleznosci, DaneUsera.Uprawnienia, false)) iRodzaj = 0; // Przelewy Naleznosci -> Tylko naleznosci
			if (WelvaNex.ZwrocUprawnienie(WelvaNex.E_Uprawnienia.Naleznosci, DaneUsera.Uprawnienia, false) &&
				WelvaNex.ZwrocUprawnienie(WelvaNex.E_Uprawnienia.Zobowiazania, DaneUsera.Uprawnienia, false)) iRodzaj = 3; // Przelewy Naleznosci & Przelewy zobowiazania

			// Ustawianie parametru TYP od kogo/do kogo
			oIntegracja.GetType().InvokeMember("Type", BindingFlags.SetProperty, null, oIntegracja, new object[] { iRodzaj });
			// Pokazuj rozrach. bez daty
			oIntegracja.GetType().InvokeMember("BezDaty", BindingFlags.SetProperty, null, oIntegracja, new object[] { true });

			// Only this exact text sets StanType 4 and SubjectType -1.
			if (sRodzaj == "Nie rozliczone przet.")
			{
				oIntegracja.GetType().InvokeMember("StanType", BindingFlags.SetProperty, null, oIntegracja, new object[] { 4 }); // tylko nierozliczone
				oIntegracja.GetType().InvokeMember("SubjectType", BindingFlags.SetProperty, null, oIntegracja, new object[] { -1 });
			}

			this.Refresh();
			WelvaNex.DajOkno(WelvaNex.E_Okna.PanelSterownia).Refresh();

			if (sdResult)
			{
				// The grid is detached from its data so old rows aren't shown while a new search
				// runs.
				gridEX1.DataSource = null;
				gridEX1.Refresh();
				this.Refresh();
			}

			return sdResult;
		}
		public void PrzepiszDataSeta(ref System.Data.DataSet DDs)
		{
			try
			{
				if (Ds.Tables["Transakcje"] != null)
				{
					// Existing transactions are removed before the new rows are merged; any
					// exception is ignored, so the table can stay empty.
					Ds.Tables["Transakcje"].Rows.Clear();
				}
				Ds.Merge(DDs.Tables["Transakcje"].Select());
			}
			catch
			{ }
		}

		/// <summary>
		/// The Ds parameter hides the form's field of the same name, so all access here goes to the
		/// passed DataSet.
		/// </summary>
		private void WpiszRozliczeniaHBank(ref System.Data.DataSet Ds)
		{
			String sQuery = "exec sp_KWOTY_ROZLICZENIA_TRANSAKCJI";
			SqlDataAdapter SqlDA = new SqlDataAdapter(sQuery, WelvaNex.CurrCnnStr);

			try
			{
				if (Ds.Tables["KwotyRoz"] != null)
				{
					Ds.Tables["KwotyRoz"].Rows.Clear();
				}
				SqlDA.Fill(Ds, "KwotyRoz");

				if (WelvaNex.CzytajINI("cb_UkryjRozlZNB") == "1")
				{
					Ds.Tables["KwotyRoz"].Rows.Clear();
				}

				SqlDA.Dispose();
			}
			catch (Exception ex)
			{
				MessageBox.Show(ex.Message);
			}
			finally
			{
				SqlDA.Dispose();
			}
		}
	}
}
