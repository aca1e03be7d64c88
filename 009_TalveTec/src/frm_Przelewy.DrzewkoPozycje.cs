/*
 * Turns a click on the positions tree into a listing or a search. DrzewkoPozycjeRun reads the
 * node's Tag code and either rebuilds the form-level query text in sSqlPozycje or loads a lookup
 * list into the shared DataSet Ds and opens a modal search dialog that receives one of the Find...
 * methods as a delegate. The list branches (APZ, FPZ, PPZ, IPZ, SPZ) always finish by calling
 * UstawWidocznyPanel(E_Przelacznik.Pozycje), while the dialog branches call it only when the
 * dialog is not cancelled. Query text is narrowed by the permission code that
 * DajUprawnieniaRozrachunkiKontrahentPracownik returns and that is stored in the Uprawnienia
 * field. The two DrzewkoPaczki handlers pass clicks on the other tree to DrzewkoPaczkiRun and
 * clear its selection so the same node can be chosen again.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Windows.Forms;
using Janus.Windows.GridEX;
using Janus.Windows.GridEX.EditControls;
using Janus.Windows.UI.Dock;
using Janus.Windows.EditControls;
using TalveTec.Properties;


namespace TalveTec
{
	/// <summary>
	/// Summary description for frm_Przelewy.
	/// </summary>
	public partial class frm_Przelewy : System.Windows.Forms.Form
	{

		#region Procedury Generatorów

	
		

		//------------------------DRZEWKO POZYCJE RUN------------------------------
		/// <summary>
		/// Uruchiamianie obslugi drzewka Pozycji.
		/// </summary>
		/// <param name="eNode"> Bieżący node.</param>
		private void DrzewkoPozycjeRun(TreeNode eNode)
		{
		   // A null node or a null Tag ends the call at once. A Tag matching none of the codes
		   // below also does nothing. The branches are separate ifs rather than else-ifs, but the
		   // codes all differ, so at most one of them runs per call.
		   if (eNode == null) return;
		   if (eNode.Tag == null) return;

		   // APZ only rebuilds sSqlPozycje and switches panels; it executes no SQL here. The query
		   // keeps rows where (status & 6) = 0, so status 1 passes (1 & 6 = 0) while status 5 is
		   // dropped (5 & 6 = 4). ZT is 1 when bit 256 is set, e.g. status 257 gives 1 and status
		   // 1 gives 0. dni is the day count from Termin to today, e.g. 3 for a Termin three days
		   // ago. Style 121 cut to varchar(19) gives "yyyy-mm-dd hh:mi:ss".
		   if (eNode.Tag.ToString() == "APZ")
		   {
			   
			   //Zmień ikonę kursora na Wait
			   Kursorek2 cNieIstotny = new Kursorek2(Kursorek2.E_Kursorki.IDC_WAIT, this);

               // #sm keeps max(id) per account and check date from tbl_BialaListaPodatnikow.
               // Response becomes KluczAPI only for 'OK' or 'CZYNNY', and '' otherwise. NIP and
               // account are cut to start at the first digit, with dashes and 'PL' removed, so 'PL
               // 123-45' becomes '12345'. If a value has no digit, PatIndex gives 0 and the
               // substring drops the last character. The positions copy gets the same normalized
               // keys. bialaLista then takes the Response with the newest dataspr matching both
               // keys, or '' when none matches.
               sSqlPozycje = @"
create table #sm (id int ,  rachunek varchar(40) collate database_default, Response  varchar(200) collate database_default , NIP varchar(20) collate database_default, dataspr datetime) 
insert into #sm select  max(id), Rachunek, '', '',DataSprawdzenia  from tbl_BialaListaPodatnikow (nolock) group by rachunek,DataSprawdzenia
create index x1 on #sm  (rachunek)
create index x2 on #sm  (nip)

update
    s set
    s.Response = case when b.Response = 'OK' or  b.Response = 'CZYNNY' then KluczAPI else '' end  ,
	s.NIP =   replace(replace( replace( replace(replace( substring(b.nip, PatIndex('%[0-9]%', b.nip), len(b.nip)),'-', ''),'-', ''),'-', ''),'-', ''),'PL', ''),
	s.rachunek = substring(b.Rachunek, PatIndex('%[0-9]%', b.Rachunek), len(b.Rachunek))
from
#sm s 
        inner join tbl_BialaListaPodatnikow b(nolock) on s.id = b.id

--tabela Pozycje_Temp
select *
into #Pozycje_Temp
from tbl_Pozycje
where (status & 6) = 0

alter table #Pozycje_Temp add  KontoKontrahentBezZnakow varchar(60) collate database_default
alter table #Pozycje_Temp add  NIPBezZnakow varchar(60) collate database_default

--Update Pozycje_Temp - formatowanie rachunku i nipu bez liter
update #Pozycje_Temp set 
KontoKontrahent = KontoKontrahent ,
KontoKontrahentBezZnakow = REPLACE( substring(KontoKontrahent, PatIndex('%[0-9]%', KontoKontrahent), len(KontoKontrahent)),'PL','') ,
NIPBezZnakow = replace(replace( replace( replace(replace( substring(nip, PatIndex('%[0-9]%', nip), len(nip)),'-', ''),'-', ''),'-', ''),'-', ''),'PL', ''),
nip = replace(nip,'-','')

Select

isnull((select top 1 isnull(response,'') from #sm q where q.nip = p.NIPBezZnakow and q.rachunek =  p.KontoKontrahentBezZnakow order by dataspr desc),'') as bialaLista ,
DATEDIFF(day, Termin, getdate()) as dni ,
cast((p.status & 256) as bit) as ZT, p.*,convert(varchar(19), datautworzenia,121 ) as sDataUtworzenia ,convert(varchar(19), dataModyfikacji,121 ) as sDataModyfikacji,
convert(varchar(19), dataWyslania,121 ) as sDataWyslania,
 isnull(u1.Nazwisko, '') + ' ' + isnull(u1.imie,'') + ' (' + isnull(u1.login,'') + ')' as sUtworzyl
 ,isnull(u2.Nazwisko, '') + ' ' + isnull(u2.imie,'') + case when isnull(u2.login,'^^^^') <> '^^^^' then ' (' else '' end + isnull(u2.login,'') + case when isnull(u2.login,'^^^^') <> '^^^^' then ')' else '' end  as sModyfikowal,
 isnull(u3.Nazwisko, '') + ' ' + isnull(u3.imie,'') + case when isnull(u3.login,'^^^^') <> '^^^^' then ' (' else '' end + isnull(u3.login,'') + case when isnull(u3.login,'^^^^') <> '^^^^' then ')' else '' end  as sWyslal, s.Nazwa as SystemBankowy 
from #Pozycje_Temp p(nolock) 
	left outer join tbl_MapowanieKont k(nolock)  on p.idSystemBankowy = k.id 
		left outer join Tbl_WybraneSystemy s(nolock)  on k.idSystem = s.id 
			left outer join tbl_uzytkownicy u1(nolock)  on p.Utworzyl = u1.id 
				left outer join tbl_uzytkownicy u2(nolock)  on p.Modyfikowal = u2.id 
					left outer join tbl_uzytkownicy u3(nolock)  on p.Wyslal = u3.id where 1 = 1 ";
               // BRAK hides Slownik 'P' and 'K' rows and Pochodzenie 1 rows. K hides 'P' rows and
               // Pochodzenie 1 rows. P hides only 'K' rows. Any other returned code adds no filter
               // at all. Each filter begins with "and", which works because the query ends in
               // "where 1 = 1".
               Uprawnienia = DajUprawnieniaRozrachunkiKontrahentPracownik();
			   if (Uprawnienia == "BRAK") 
			   { sSqlPozycje += " and p.Slownik<>'P' and p.Slownik<>'K' and Pochodzenie <> 1  ";}
			   if (Uprawnienia == "K")
			   {sSqlPozycje += " and p.Slownik<>'P' and Pochodzenie <> 1 ";}
			   if (Uprawnienia == "P")
			   {sSqlPozycje += " and p.Slownik<>'K'";}
			   // The panel is switched only after sSqlPozycje is complete. The cursor is restored
			   // only after that call returns.
			   UstawWidocznyPanel(E_Przelacznik.Pozycje);;

			   //Przywróć kursor do oryginalnego stanu
			   cNieIstotny.ZerujKursor(this);
		   }

		   //---------------------------
		   //Slownik kontrahentow
		   //---------------------------
		   if (eNode.Tag.ToString() == "KPZ")
		   {
		   
			   //Zmień ikonę kursora na Wait
			   Kursorek2 cNieIstotny = new Kursorek2(Kursorek2.E_Kursorki.IDC_WAIT, this);


               // KPZ: the contractor lookup list is loaded into Ds under "SlownikKontrahentow" and
               // then offered in a search dialog.
               string sSql2 = "";
               
               // Every row gets id 0, so DISTINCT collapses rows that match on the sqlBL column
               // text and nazwa. Only akt = 1 rows with (status & 6) = 0 are listed.
               sSql2 = "select distinct 0 as id, " + sqlBL + ",  kontrahent1 + kontrahent2 as nazwa from tbl_Pozycje p where akt = 1 and  (status & 6) = 0 order by nazwa";


                // The adapter uses the WelvaNex.CurrCnnStr connection string. It is disposed in
                // the finally block whether Fill succeeds or throws.
                SqlDataAdapter SqlDa = new SqlDataAdapter(sSql2, WelvaNex.CurrCnnStr);
               
               try
				{
               //usunięcie danych ze slownika
						if (Ds.Tables["SlownikKontrahentow"] != null)
						{
						// Fill adds rows into an existing table of the same name, so without
						// clearing, each click would append another copy of the list.
						Ds.Tables["SlownikKontrahentow"].Rows.Clear();
						}

						SqlDa.Fill(Ds, "SlownikKontrahentow");
				}
				catch
				{
					// The error is reported and then swallowed, and execution continues to the
					// dialog with whatever Ds now holds.
					MessageBox.Show("Podczas pobierania listy kontrahentów wystąpiły błędy.", "Wyszukiwanie przelewów...", MessageBoxButtons.OK, MessageBoxIcon.Stop);
				}
				finally
				{
					SqlDa.Dispose();
				}

				// The table is passed by ref to the dialog together with FindPozycjeKontrahent as
				// the search callback.
				DataTable oDtKontrahent = Ds.Tables["SlownikKontrahentow"];
			
   

				//Tworzenie obiektów klasy delegatu - struktura
				FindPozycjeDelegate SearchKontrahent = new FindPozycjeDelegate(FindPozycjeKontrahent);

				//Uruchom okno wyszukiwania
				frm_WyszukiwanieZapytanieIDTekst vKontrahent = new frm_WyszukiwanieZapytanieIDTekst(SearchKontrahent, ref oDtKontrahent, "Proszę wybrać kontrahenta");
				
				
				//Przywróc ikonę kursora na Arrow
				cNieIstotny.ZerujKursor(this);

				// The cursor was reset before this modal call, so the dialog is not shown under
				// the wait cursor. Any result other than Cancel switches the panel under a new
				// wait cursor.
				if(vKontrahent.ShowDialog() != DialogResult.Cancel)
				{
					//Zmień ikonę kursora na Wait
					cNieIstotny.UstawKursor(Kursorek2.E_Kursorki.IDC_WAIT, this);

					//Ustaw panel na widok pozycji
					UstawWidocznyPanel(E_Przelacznik.Pozycje);

					//Przywróć kursor do oryginalnego stanu
					cNieIstotny.ZerujKursor(this);	
				}

				// The dialog and the lookup table are both disposed once the dialog closes,
				// whatever result it returned.
				vKontrahent.Dispose();
				oDtKontrahent.Dispose();
			}

		   
		   
		   //---------------------------
		   //Rachunki bankowe
		   //---------------------------
		   if (eNode.Tag.ToString() == "RHZ")
		   {
		   
			   //Zmień ikonę kursora na Wait
			   Kursorek2 cNieIstotny = new Kursorek2(Kursorek2.E_Kursorki.IDC_WAIT, this);                 
                      
                string sSql4 = "";              
               
                // RHZ lists distinct KontoFirma values. Unlike the other lookups it has no sqlBL
                // column, and it uses the Rachunek variant of the dialog with an extra true
                // argument.
                sSql4 = "select distinct 0 as id, KontoFirma as nazwa from tbl_Pozycje p where akt = 1 and  (status & 6) = 0 order by nazwa";

                // The adapter is built and disposed the same way as in the contractor branch.
                SqlDataAdapter SqlDa = new SqlDataAdapter(sSql4, WelvaNex.CurrCnnStr);
               
                try
				{
               //usunięcie danych ze slownika
						if (Ds.Tables["SlownikBankow"] != null)
						{
						// The rows are cleared for the same reason as in the contractor list: Fill
						// would otherwise append duplicates on each click.
						Ds.Tables["SlownikBankow"].Rows.Clear();
						}

						SqlDa.Fill(Ds, "SlownikBankow");
				}
				catch
				{
					// The failure is only shown to the user; the dialog still opens afterwards.
					MessageBox.Show("Podczas pobierania listy rachunków bankowych wystąpiły błędy.", "Wyszukiwanie przelewów...", MessageBoxButtons.OK, MessageBoxIcon.Stop);
				}
				finally
				{
					SqlDa.Dispose();
				}
				// The table is handed by ref to the dialog along with FindPozycjeRachunek.
				DataTable oDtBanki = Ds.Tables["SlownikBankow"];

				//Tworzenie obiektów klasy delegatu - struktura
				FindPozycjeDelegate SearchRachunek = new FindPozycjeDelegate(FindPozycjeRachunek);

				//Uruchom okno wyszukiwania
				 frm_WyszukiwanieZapytanieIDTekstRachunek vRachunek = new frm_WyszukiwanieZapytanieIDTekstRachunek(SearchRachunek, ref oDtBanki, "Proszę wybrać konto bankowe",true);
				
				
				//Przywróc ikonę kursora na Arrow
				cNieIstotny.ZerujKursor(this);

				// Only a non-Cancel result switches the panel.
				if(vRachunek.ShowDialog() != DialogResult.Cancel)
				{
					//Zmień ikonę kursora na Wait
					cNieIstotny.UstawKursor(Kursorek2.E_Kursorki.IDC_WAIT, this);

					//Ustaw panel na widok pozycji
					UstawWidocznyPanel(E_Przelacznik.Pozycje);

					//Przywróć kursor do oryginalnego stanu
					cNieIstotny.ZerujKursor(this);	
				}

				// The dialog and the table are disposed after the dialog closes.
				vRachunek.Dispose();
				oDtBanki.Dispose();
			}
		   
		   
		   //---------------------------
		   //Waluty
		   //---------------------------
		   if (eNode.Tag.ToString() == "WPZ")
		   {
		   
			   //Zmień ikonę kursora na Wait
			   Kursorek2 cNieIstotny = new Kursorek2(Kursorek2.E_Kursorki.IDC_WAIT, this);

               string sSql3 = "";             
               
               // WPZ lists distinct Waluta values, filtered the same way as the contractor list,
               // with id fixed at 0.
               sSql3 = "select distinct 0 as id, " + sqlBL + " , Waluta as nazwa from tbl_Pozycje p where akt = 1 and  (status & 6) = 0 order by nazwa";

                // The adapter is disposed in finally.
                SqlDataAdapter SqlDa = new SqlDataAdapter(sSql3, WelvaNex.CurrCnnStr);
              
               try
				{
               //usunięcie danych ze slownika
						if (Ds.Tables["SlownikWalut"] != null)
						{
						// The rows are cleared before Fill so that repeated opens do not stack
						// copies of the list.
						Ds.Tables["SlownikWalut"].Rows.Clear();
						}
						SqlDa.Fill(Ds, "SlownikWalut");
				}
				catch
				{
					// The error is reported and execution continues.
					MessageBox.Show("Podczas pobierania listy walut wystąpiły błędy.", "Wyszukiwanie przelewów...", MessageBoxButtons.OK, MessageBoxIcon.Stop);
				}
				finally
				{
					SqlDa.Dispose();
				}
				// The table is handed by ref to the dialog along with FindPozycjeWaluty.
				DataTable oDtWaluta = Ds.Tables["SlownikWalut"];

				//Tworzenie obiektów klasy delegatu - struktura
				FindPozycjeDelegate SearchWaluta = new FindPozycjeDelegate(FindPozycjeWaluty);

												
				// This is the same dialog class as the contractor branch, but built with an extra
				// true argument.
				frm_WyszukiwanieZapytanieIDTekst  vWaluta = new frm_WyszukiwanieZapytanieIDTekst(SearchWaluta, ref oDtWaluta, "Proszę wybrać walutę",true);
				
				//Przywróc ikonę kursora na Arrow
				cNieIstotny.ZerujKursor(this);

				// A non-Cancel result shows the positions panel.
				if(vWaluta.ShowDialog() != DialogResult.Cancel)
				{
					//Zmień ikonę kursora na Wait
					cNieIstotny.UstawKursor(Kursorek2.E_Kursorki.IDC_WAIT, this);

					//Ustaw panel na widok pozycji
					UstawWidocznyPanel(E_Przelacznik.Pozycje);

					//Przywróć kursor do oryginalnego stanu
					cNieIstotny.ZerujKursor(this);	
				}

				// Both objects are disposed after the dialog closes.
				vWaluta.Dispose();
				oDtWaluta.Dispose();
		   }

		   //---------------------------
		   //Some filtru Daty
		   //---------------------------
		   if (eNode.Tag.ToString() == "DPZ")
		   {
		   
			   //Zmień ikonę kursora na Wait
			   Kursorek2 cNieIstotny = new Kursorek2(Kursorek2.E_Kursorki.IDC_WAIT, this);

					//Tworzenie obiektów klasy delegatu - struktura
					FindPrzedzialDatDelegate SearchDaty = new FindPrzedzialDatDelegate(FindPozycjeDaty);

				//Uruchom okno wyszukiwania
				frm_WyszukiwaniePrzedzialDat Okno = new frm_WyszukiwaniePrzedzialDat(SearchDaty, frm_WyszukiwaniePrzedzialDat.E_RodzajDat.PrzedzialDat); 
				
				//Przywróc ikonę kursora na Arrow
				cNieIstotny.ZerujKursor(this);

				if(Okno.ShowDialog() != DialogResult.Cancel)
				{
					//Zmień ikonę kursora na Wait
					cNieIstotny.UstawKursor(Kursorek2.E_Kursorki.IDC_WAIT, this);

					//Ustaw panel na widok pozycji
					UstawWidocznyPanel(E_Przelacznik.Pozycje);

					//Przywróć kursor do oryginalnego stanu
					cNieIstotny.ZerujKursor(this);	
				}

				Okno.Dispose();
		   }

		   //-------------------------------------
		   //Zakładka filtr "Wprowadzający"
		   //-------------------------------------
		   if (eNode.Tag.ToString() == "UPZ")
		   {
		   
			   //Zmień ikonę kursora na Wait
			   Kursorek2 cNieIstotny = new Kursorek2(Kursorek2.E_Kursorki.IDC_WAIT, this);
                
               string sSql2 = "";               
               
               // UPZ lists only active users who created at least one position with (status & 6) =
               // 0. Here id is the real user id rather than 0. The names are built as "surname
               // firstname(login)", with no space before the parenthesis, and sorted by that text.
               sSql2 = "select distinct u.id,  " + sqlBL + " , u.nazwisko + ' ' + u.imie + '(' + u.Login + ')' as nazwa from tbl_Uzytkownicy u inner join tbl_Pozycje p on u.id = p.Utworzyl where u.akt = 1 and  (p.status & 6) = 0 order by u.nazwisko + ' ' + u.imie + '(' + u.Login + ')'";

                // The adapter is disposed in finally.
                SqlDataAdapter SqlDa = new SqlDataAdapter(sSql2, WelvaNex.CurrCnnStr);
                
				try
				{
               //usunięcie danych ze slownika
						if (Ds.Tables["SlownikWprowadzajacy"] != null)
						{
						// The previous user list is cleared so that Fill does not append to it.
						Ds.Tables["SlownikWprowadzajacy"].Rows.Clear();
						}
						SqlDa.Fill(Ds, "SlownikWprowadzajacy");
				}
				catch
				{
					// The error is reported and execution continues.
					MessageBox.Show("Podczas pobierania listy użytkowników wystąpiły błędy.", "Wyszukiwanie przelewów...", MessageBoxButtons.OK, MessageBoxIcon.Stop);
				}
				finally
				{
					SqlDa.Dispose();
				}
				// The table is handed by ref to the dialog along with FindPozycjeWprowadzajacy.
				DataTable oDtWprowadzajacy = Ds.Tables["SlownikWprowadzajacy"];

				//Tworzenie obiektów klasy delegatu - struktura
				FindPozycjeDelegate SearchWprowadzajacy = new FindPozycjeDelegate(FindPozycjeWprowadzajacy);

				//Uruchom okno wyszukiwania
				frm_WyszukiwanieZapytanieIDTekst  vWprowadzajacy = new frm_WyszukiwanieZapytanieIDTekst(SearchWprowadzajacy, ref oDtWprowadzajacy,"Proszę wybrać użytkownika",true);
				
				//Przywróc ikonę kursora na Arrow
				cNieIstotny.ZerujKursor(this);

				// Only a non-Cancel result switches the panel.
				if(vWprowadzajacy.ShowDialog() != DialogResult.Cancel)
				{
					//Zmień ikonę kursora na Wait
					cNieIstotny.UstawKursor(Kursorek2.E_Kursorki.IDC_WAIT, this);

					//Ustaw panel na widok pozycji
					UstawWidocznyPanel(E_Przelacznik.Pozycje);

					//Przywróć kursor do oryginalnego stanu
					cNieIstotny.ZerujKursor(this);	
				}

				// The dialog and the table are disposed after use.
				vWprowadzajacy.Dispose();
				oDtWprowadzajacy.Dispose();
			}

		   //----------------------------
		   //Zlozony (WYSZUKIWANIE)
		   //----------------------------
		   if (eNode.Tag.ToString() == "ZPZ")
		   {
			   //Tworzenie obiektów klasy delegatu - struktura
			   FindPozycjeDelegate SearchSql = new FindPozycjeDelegate(FindPozycjeSql);

			   //Utworzenie formatki Sql
				frm_WyszukiwanieZlozonePozycje Okno = new frm_WyszukiwanieZlozonePozycje(SearchSql);
				
				//Uruchomnie formatki Sql
				if(Okno.ShowDialog(WelvaNex.DajOkno(WelvaNex.E_Okna.PanelSterownia)) != DialogResult.Cancel)
					{
				   //Zmień ikonę kursora na Wait
				   Kursorek2 cNieIstotny = new Kursorek2(Kursorek2.E_Kursorki.IDC_WAIT, this);

						//Ustaw panel na widok pozycji
						UstawWidocznyPanel(E_Przelacznik.Pozycje);

						//Przywróć kursor do oryginalnego stanu
						cNieIstotny.ZerujKursor(this);
					}

				// In ZPZ no lookup data is loaded first. The dialog is owned by the window
				// WelvaNex.DajOkno returns for PanelSterownia, and the wait cursor exists only
				// after an OK result. The dialog is disposed for both outcomes.
				Okno.Dispose();
		   }

		   //-------------------------------------
		   //Zakładka filtr "Z szablonu"
		   //-------------------------------------
		   if (eNode.Tag.ToString() == "FPZ")
		   {
		   
			   //Zmień ikonę kursora na Wait
			   Kursorek2 cNieIstotny = new Kursorek2(Kursorek2.E_Kursorki.IDC_WAIT, this);

               // FPZ reads tbl_Pozycje directly and keeps only Pochodzenie = 0 rows. It emits an
               // sqlBL column instead of APZ's bialaLista and dni columns. Only the p alias
               // carries nolock here.
               sSqlPozycje = "Select cast((p.status & 256) as bit) as ZT, " + sqlBL + ",  p.*,convert(varchar(19), datautworzenia,121 ) as sDataUtworzenia ,convert(varchar(19), dataModyfikacji,121 ) as sDataModyfikacji," +
											"convert(varchar(19), dataWyslania,121 ) as sDataWyslania," +
											" isnull(u1.Nazwisko, '') + ' ' + isnull(u1.imie,'') + ' (' + isnull(u1.login,'') + ')' as sUtworzyl" +
											",isnull(u2.Nazwisko, '') + ' ' + isnull(u2.imie,'') + case when isnull(u2.login,'^^^^') <> '^^^^' then ' (' else '' end + isnull(u2.login,'') + case when isnull(u2.login,'^^^^') <> '^^^^' then ')' else '' end  as sModyfikowal," +
											"isnull(u3.Nazwisko, '') + ' ' + isnull(u3.imie,'') + case when isnull(u3.login,'^^^^') <> '^^^^' then ' (' else '' end + isnull(u3.login,'') + case when isnull(u3.login,'^^^^') <> '^^^^' then ')' else '' end  as sWyslal, s.Nazwa as SystemBankowy " +
											"from tbl_Pozycje p(nolock) left outer join tbl_MapowanieKont k on p.idSystemBankowy = k.id " +
											"left outer join Tbl_WybraneSystemy s on k.idSystem = s.id " +
											"left outer join tbl_uzytkownicy u1 on p.Utworzyl = u1.id " +
											"left outer join tbl_uzytkownicy u2 on p.Modyfikowal = u2.id " +
											"left outer join tbl_uzytkownicy u3 on p.Wyslal = u3.id where (p.status & 6) = 0 and " +
											"Pochodzenie = 0";
			   // Because Pochodzenie is already fixed at 0, the "Pochodzenie <> 1" that BRAK and K
			   // append excludes nothing extra. Those codes effectively filter only on Slownik.
			   Uprawnienia = DajUprawnieniaRozrachunkiKontrahentPracownik();
			   if (Uprawnienia == "BRAK")
			   {sSqlPozycje += " and p.Slownik<>'P' and p.Slownik<>'K' and Pochodzenie <> 1 ";}
			   if (Uprawnienia == "K")
			   {sSqlPozycje += " and p.Slownik<>'P' and Pochodzenie <> 1 ";}
			   if (Uprawnienia == "P")
			   {sSqlPozycje += " and p.Slownik<>'K'";}

			   UstawWidocznyPanel(E_Przelacznik.Pozycje);

			   //Przywróć kursor do oryginalnego stanu
			   cNieIstotny.ZerujKursor(this);
		   }

		   //-------------------------------------
		   //Zakładka filtr "Z innego systemu"
		   //-------------------------------------
		   if (eNode.Tag.ToString() == "PPZ")
		   {
		   
			   //Zmień ikonę kursora na Wait
			   Kursorek2 cNieIstotny = new Kursorek2(Kursorek2.E_Kursorki.IDC_WAIT, this);

               // Origin 1 filter. For BRAK and K the permission branches below add
               // 'Pochodzenie <> 1', so those users get an empty list here.
               sSqlPozycje = "Select cast((p.status & 256) as bit) as ZT, " + sqlBL + ",  p.*,convert(varchar(19), datautworzenia,121 ) as sDataUtworzenia ,convert(varchar(19), dataModyfikacji,121 ) as sDataModyfikacji," +
											"convert(varchar(19), dataWyslania,121 ) as sDataWyslania," +
											" isnull(u1.Nazwisko, '') + ' ' + isnull(u1.imie,'') + ' (' + isnull(u1.login,'') + ')' as sUtworzyl" +
											",isnull(u2.Nazwisko, '') + ' ' + isnull(u2.imie,'') + case when isnull(u2.login,'^^^^') <> '^^^^' then ' (' else '' end + isnull(u2.login,'') + case when isnull(u2.login,'^^^^') <> '^^^^' then ')' else '' end  as sModyfikowal," +
											"isnull(u3.Nazwisko, '') + ' ' + isnull(u3.imie,'') + case when isnull(u3.login,'^^^^') <> '^^^^' then ' (' else '' end + isnull(u3.login,'') + case when isnull(u3.login,'^^^^') <> '^^^^' then ')' else '' end  as sWyslal, s.Nazwa as SystemBankowy " +
											"from tbl_Pozycje p(nolock) left outer join tbl_MapowanieKont k on p.idSystemBankowy = k.id " +
											"left outer join Tbl_WybraneSystemy s on k.idSystem = s.id " +
											"left outer join tbl_uzytkownicy u1 on p.Utworzyl = u1.id " +
											"left outer join tbl_uzytkownicy u2 on p.Modyfikowal = u2.id " +
											"left outer join tbl_uzytkownicy u3 on p.Wyslal = u3.id where (p.status & 6) = 0 and " +
											"Pochodzenie = 1";
			   // A P user sees every origin 1 row except Slownik 'K' rows. Any unhandled code sees
			   // all origin 1 rows.
			   Uprawnienia = DajUprawnieniaRozrachunkiKontrahentPracownik();
			   if (Uprawnienia == "BRAK")
			   {sSqlPozycje += " and p.Slownik<>'P' and p.Slownik<>'K' and Pochodzenie <> 1 ";}
			   if (Uprawnienia == "K")
			   {sSqlPozycje += " and p.Slownik<>'P' and Pochodzenie <> 1 ";}
			   if (Uprawnienia == "P")
			   {sSqlPozycje += " and p.Slownik<>'K'";}
			   UstawWidocznyPanel(E_Przelacznik.Pozycje);

			   //Przywróć kursor do oryginalnego stanu
			   cNieIstotny.ZerujKursor(this);
		   }

		   //-------------------------------------
		   //Zakładka filtr "Z importu"
		   //-------------------------------------
		   if (eNode.Tag.ToString() == "IPZ")
		   {
		   
			   //Zmień ikonę kursora na Wait
			   Kursorek2 cNieIstotny = new Kursorek2(Kursorek2.E_Kursorki.IDC_WAIT, this);

               // IPZ is identical to the previous query except that it keeps Pochodzenie = 2.
               sSqlPozycje = "Select cast((p.status & 256) as bit) as ZT, " + sqlBL + ",  p.*,convert(varchar(19), datautworzenia,121 ) as sDataUtworzenia ,convert(varchar(19), dataModyfikacji,121 ) as sDataModyfikacji," +
											"convert(varchar(19), dataWyslania,121 ) as sDataWyslania," +
											" isnull(u1.Nazwisko, '') + ' ' + isnull(u1.imie,'') + ' (' + isnull(u1.login,'') + ')' as sUtworzyl" +
											",isnull(u2.Nazwisko, '') + ' ' + isnull(u2.imie,'') + case when isnull(u2.login,'^^^^') <> '^^^^' then ' (' else '' end + isnull(u2.login,'') + case when isnull(u2.login,'^^^^') <> '^^^^' then ')' else '' end  as sModyfikowal," +
											"isnull(u3.Nazwisko, '') + ' ' + isnull(u3.imie,'') + case when isnull(u3.login,'^^^^') <> '^^^^' then ' (' else '' end + isnull(u3.login,'') + case when isnull(u3.login,'^^^^') <> '^^^^' then ')' else '' end  as sWyslal, s.Nazwa as SystemBankowy " +
											"from tbl_Pozycje p(nolock) left outer join tbl_MapowanieKont k on p.idSystemBankowy = k.id " +
											"left outer join Tbl_WybraneSystemy s on k.idSystem = s.id " +
											"left outer join tbl_uzytkownicy u1 on p.Utworzyl = u1.id " +
											"left outer join tbl_uzytkownicy u2 on p.Modyfikowal = u2.id " +
											"left outer join tbl_uzytkownicy u3 on p.Wyslal = u3.id where (p.status & 6) = 0 and " +
											"Pochodzenie = 2";
			   // These permission filters leave out "Pochodzenie <> 1"; with the origin fixed at 2
			   // it would change nothing.
			   Uprawnienia = DajUprawnieniaRozrachunkiKontrahentPracownik();
			   if (Uprawnienia == "BRAK")
			   {sSqlPozycje += " and p.Slownik<>'P' and p.Slownik<>'K'";}
			   if (Uprawnienia == "K")
			   {sSqlPozycje += " and p.Slownik<>'P'";}
			   if (Uprawnienia == "P")
			   {sSqlPozycje += " and p.Slownik<>'K'";}
			   // The panel is switched once sSqlPozycje holds the final text.
			   UstawWidocznyPanel(E_Przelacznik.Pozycje);

			   //Przywróć kursor do oryginalnego stanu
			   cNieIstotny.ZerujKursor(this);
		   }

		   //-------------------------------------
		   //Zakładka filtr "Płatności podzielone"
		   //-------------------------------------
		   if (eNode.Tag.ToString() == "SPZ")
		   {


               //Zmień ikonę kursora na Wait
               Kursorek2 cNieIstotny = new Kursorek2(Kursorek2.E_Kursorki.IDC_WAIT, this);

               // SPZ is identical to the previous query except that it keeps Pochodzenie = 3.
               sSqlPozycje = "Select cast((p.status & 256) as bit) as ZT, " + sqlBL + ", p.*,convert(varchar(19), datautworzenia,121 ) as sDataUtworzenia ,convert(varchar(19), dataModyfikacji,121 ) as sDataModyfikacji," +
											"convert(varchar(19), dataWyslania,121 ) as sDataWyslania," +
											" isnull(u1.Nazwisko, '') + ' ' + isnull(u1.imie,'') + ' (' + isnull(u1.login,'') + ')' as sUtworzyl" +
											",isnull(u2.Nazwisko, '') + ' ' + isnull(u2.imie,'') + case when isnull(u2.login,'^^^^') <> '^^^^' then ' (' else '' end + isnull(u2.login,'') + case when isnull(u2.login,'^^^^') <> '^^^^' then ')' else '' end  as sModyfikowal," +
											"isnull(u3.Nazwisko, '') + ' ' + isnull(u3.imie,'') + case when isnull(u3.login,'^^^^') <> '^^^^' then ' (' else '' end + isnull(u3.login,'') + case when isnull(u3.login,'^^^^') <> '^^^^' then ')' else '' end  as sWyslal, s.Nazwa as SystemBankowy " +
											"from tbl_Pozycje p(nolock) left outer join tbl_MapowanieKont k on p.idSystemBankowy = k.id " +
											"left outer join Tbl_WybraneSystemy s on k.idSystem = s.id " +
											"left outer join tbl_uzytkownicy u1 on p.Utworzyl = u1.id " +
											"left outer join tbl_uzytkownicy u2 on p.Modyfikowal = u2.id " +
											"left outer join tbl_uzytkownicy u3 on p.Wyslal = u3.id where (p.status & 6) = 0 and " +
											"Pochodzenie = 3";
			   // Here the Slownik filters are the same as in the origin 2 branch.
			   Uprawnienia = DajUprawnieniaRozrachunkiKontrahentPracownik();
			   if (Uprawnienia == "BRAK")
			   {sSqlPozycje += " and p.Slownik<>'P' and p.Slownik<>'K'";}
			   if (Uprawnienia == "K")
			   {sSqlPozycje += " and p.Slownik<>'P'";}
			   if (Uprawnienia == "P")
			   {sSqlPozycje += " and p.Slownik<>'K'";}
			   // The cursor is restored only after the panel switch returns.
			   UstawWidocznyPanel(E_Przelacznik.Pozycje);

			   //Przywróć kursor do oryginalnego stanu
			   cNieIstotny.ZerujKursor(this);
		   }

		}

		#region obsluga kliknięcia w drzewko Paczki

		/// <summary>
		/// Obsługa pojedyńczego kliknięcia.
		/// </summary>
		private void DrzewkoPaczki_NodeMouseClick(object sender, TreeNodeMouseClickEventArgs e)
		{
			// This handler acts only while the tree still has a selection. AfterSelect clears the
			// selection after each run.
			if (DrzewkoPaczki.SelectedNode == null) return;
			// A click on a node other than the selected one is ignored here.
			if(!(DrzewkoPaczki.SelectedNode.Equals(e.Node))) return;

			// The clicked node goes to DrzewkoPaczkiRun, which also receives nodes from
			// AfterSelect.
			DrzewkoPaczkiRun(e.Node);
		}

			/// <summary>
			/// Obsługa kliknięcia i sprawdzenie czy nie jest to kliknięcie podwójne
			/// </summary>
			private void DrzewkoPaczki_AfterSelect(object sender, TreeViewEventArgs e)
			{
				// Each new selection runs the handler for the node that was chosen.
				DrzewkoPaczkiRun(e.Node);
				// AfterSelect fires only when the selection changes. Clearing it lets a later
				// click on the same node raise this event again.
				DrzewkoPaczki.SelectedNode = null;
			}
			#endregion


		#endregion

	}
}
