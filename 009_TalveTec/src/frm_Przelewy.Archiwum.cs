/*
 * Loads the archive of saved transfer packages and their positions into the form's DataSet, and
 * handles the operations menu, re-saving package files, the currency list and clicks in the
 * positions tree. Every FindArchiwum* method except FindArchiwumSystemBankowy only writes the
 * package query text into the shared field sSqlArchiwum. PobierzDaneArchiwum later runs that text
 * into table Paczki, after filling PaczkiPozycje from its own batch, and binds both grids. So a
 * FindArchiwum* call has to come before PobierzDaneArchiwum for its filter to show. Saving files
 * checks permissions per package type, then hands a parameter table and an open connection to
 * BankOperator.ZapiszPrzelewy.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Data.SqlClient;
using System.Data;
using Janus.Windows.GridEX;
using TalveTec;
namespace TalveTec
{
	public partial class frm_Przelewy : System.Windows.Forms.Form
	{
		/// <summary>
		/// Fills two tables of the form's Ds through one adapter: first PaczkiPozycje, from a
		/// multi-statement batch built here, then Paczki, from whatever sSqlArchiwum holds. It then
		/// binds the package grid to Paczki and the positions grid to the DefaultView of
		/// PaczkiPozycje. Any exception ends in one message box with the error text.
		/// </summary>
		private void PobierzDaneArchiwum()
		{
            SqlDataAdapter da = new SqlDataAdapter(sSqlArchiwum, WelvaNex.CurrCnnStr);
            try
            {
                // Fill appends rows to a table that already exists, so the old rows are cleared
                // first; otherwise a reload would show every position twice.
                if (Ds.Tables["PaczkiPozycje"] != null)
                {
                    Ds.Tables["PaczkiPozycje"].Rows.Clear();
                }

                string sStatus = "";
                if (chk_Ukryte.Checked)
                {  /// jak zaznaczone - to wszystko
                    sStatus = " and (status & 128) >= 0";
                }
                else
                {
                    // Unchecked, rows whose status has bit 128 set are left out of the temp copy.
                    sStatus = " and (status & 128) = 0";
                }

                // Temp copy of eligible items: bit 4 set, bit 2 clear. The sStatus clause decides
                // bit 128: with chk_Ukryte checked the ">= 0" test lets bit-128 rows through.
                string s = "select  *\r\n" +
                            "into #Pozycje_Temp\r\n" +
                            "from tbl_Pozycje\r\n" +
                            "where (status & 4) > 0 and" +
                            "(status & 2) = 0  " + sStatus + " \r\n" +
                            "alter table #Pozycje_Temp add  KontoKontrahentBezZnakow varchar(60) collate database_default\r\n" +
                            "alter table #Pozycje_Temp add  NIPBezZnakow varchar(60) collate database_default\r\n" +

                            "--Update Pozycje_Temp - formatowanie rachunku i nipu bez liter\r\n" +
                            "update #Pozycje_Temp set \r\n" +
                            "KontoKontrahent = KontoKontrahent ,\r\n" +
                            "KontoKontrahentBezZnakow = REPLACE( substring(KontoKontrahent, PatIndex('%[0-9]%', KontoKontrahent), len(KontoKontrahent)),'PL','') ,\r\n" +
                            "NIPBezZnakow = replace(replace( replace( replace(replace( substring(nip, PatIndex('%[0-9]%', nip), len(nip)),'-', ''),'-', ''),'-', ''),'-', ''),'PL', ''),\r\n" +
                            "nip = replace(nip,'-','')\t\r\n" +

                            "--tabela s - tbl_biala lista\r\n" +
                            "create table #sm (id int,  rachunek varchar(40) collate database_default, Response  varchar(200) collate database_default , NIP varchar(20) collate database_default, dataspr datetime) \r\n" +
                            "insert into #sm select  max(id), Rachunek, '', '', max(DataSprawdzenia)  from tbl_BialaListaPodatnikow (nolock) group by rachunek,nip\r\n" +
                            "create index x1 on #sm  (rachunek)\r\n" +
                            "create index x2 on #sm  (nip)\r\n" +

                            "update\r\n" +
                            "    s set\r\n" +
                            "    s.Response = case when b.Response = 'OK' or  b.Response = 'CZYNNY' then KluczAPI else '' end,\r\n" +
                                "\ts.NIP =   replace(replace( replace( replace(replace( substring(b.nip, PatIndex('%[0-9]%', b.nip), len(b.nip)),'-', ''),'-', ''),'-', ''),'-', ''),'PL', ''),\r\n" +
                                "\ts.rachunek = substring(b.Rachunek, PatIndex('%[0-9]%', b.Rachunek), len(b.Rachunek))\r\n" +
                            "from #sm s \r\n" +
                            "inner join tbl_BialaListaPodatnikow b(nolock) on s.id = b.id\r\n" +
                            "where s.rachunek in (select KontoKontrahentBezZnakow from #Pozycje_Temp x) ";


                // By this point s holds a batch that copies the eligible positions into
                // #Pozycje_Temp. It adds account and NIP columns cut from the first digit on, with
                // 'PL' and '-' removed, so 'PL61 1090' becomes '61 1090'. It builds #sm with one
                // row per account/NIP pair of tbl_BialaListaPodatnikow, keeping the highest id and
                // latest check date. For pairs whose stored account equals a normalised position
                // account, #sm takes the normalised NIP and account, and takes KluczAPI as
                // Response when the stored response was OK or CZYNNY, otherwise ''.
                if (!NiePokazujST_BL)
                {
                    // bialaLista is the Response of the highest-id #sm row matching both
                    // normalised NIP and account. It is '' when that row failed the check and NULL
                    // when no row matches. PrzelewOK is the sign of the first ten characters of
                    // IdReferencjiOnline read as bigint: '0000012345' gives 1, '0000000000' gives
                    // 0, NULL gives NULL, and non-numeric text makes the cast, and so the whole
                    // Fill, fail. "where 1=1" lets the permission filters below start with "and".
                    s += "select\r\n" +
                            "p.*,\r\n" +
                             "(select top 1 isnull(Response,'') as response from #sm q   where  q.nip = p.NIPBezZnakow and q.rachunek =  p.KontoKontrahentBezZnakow order by id desc) as bialaLista,\r\n" +
                            "sign(cast(Left(IdReferencjiOnline, 10) as bigint)) as PrzelewOK, idPaczki, s.Nazwa as SystemBankowy\r\n" +
                            "from #Pozycje_Temp p\r\n" +
                            "left outer join tbl_MapowanieKont w on p.idSystemBankowy = w.id\r\n" +
                            "left outer join Tbl_WybraneSystemy s on w.idSystem = s.id\r\n" +
                            "inner join tbl_paczkiPozycje k on p.id = k.idPozycji and k.akt = 1\r\n" +
                            "where 1=1";
                }
                else
                {
                    // This query has no WHERE, so the " and ..." permission conditions appended
                    // below extend the ON clause of the inner join on tbl_paczkiPozycje. For an
                    // inner join this drops the same rows. The #sm work in the batch still runs
                    // even though bialaLista is always ''.
                    s += "--Select pozycji Archiwum\r\n" +
                                                "select\r\n" +
												"p.*, '' as bialaLista,\r\n" +
                                                "sign(cast(Left(IdReferencjiOnline, 10) as bigint)) as PrzelewOK, idPaczki, s.Nazwa as SystemBankowy\r\n" +
                                                "from #Pozycje_Temp p\r\n" +
                                                "left outer join tbl_MapowanieKont w on p.idSystemBankowy = w.id\r\n" +
                                                "left outer join Tbl_WybraneSystemy s on w.idSystem = s.id\r\n" +
                                                "inner join tbl_paczkiPozycje k on p.id = k.idPozycji and k.akt = 1";
                }

                da.SelectCommand.CommandText = s;

                // The result is kept in the form field Uprawnienia. Only BRAK, K and P add
                // conditions; any other value shows all positions.
                Uprawnienia = DajUprawnieniaRozrachunkiKontrahentPracownik();

                // BRAK hides both dictionaries P and K and rows with Pochodzenie 1. Because SQL's
                // <> is not true for NULL, rows with NULL Slownik or Pochodzenie drop out too.
                if (Uprawnienia == "BRAK")
                { 
                    da.SelectCommand.CommandText = da.SelectCommand.CommandText + " and Slownik<>'P' and Slownik<>'K' and Pochodzenie <> 1 "; 
                }
                // K hides P rows and Pochodzenie 1 but keeps K rows.
                if (Uprawnienia == "K") 
                { 
                    da.SelectCommand.CommandText = da.SelectCommand.CommandText + " and Slownik<>'P' and Pochodzenie <> 1 " ; 
                }

                // P hides only K rows, so Pochodzenie 1 rows stay visible.
                if (Uprawnienia == "P") 
                { 
                    da.SelectCommand.CommandText = da.SelectCommand.CommandText + " and Slownik<>'K'"; 
                }
                                    

				da.SelectCommand.CommandTimeout= 200; // Utworzono ze wzgledu na problemy na starych serwerach
                // Both temp tables are created and read inside this single batch, so they do not
                // need to outlive the Fill.
                da.Fill(Ds, "PaczkiPozycje");

                // The same adapter now runs the package query. sSqlArchiwum, as last set by a
                // FindArchiwum* method, decides which packages appear, while PaczkiPozycje above
                // was loaded without regard to it.
                da.SelectCommand.CommandText = sSqlArchiwum;
                if (Ds.Tables["Paczki"] != null)
                {
                    Ds.Tables["Paczki"].Rows.Clear();
                }
                da.Fill(Ds, "Paczki");

                gridEXPaczki.DataSource = Ds;
                gridEXPaczki.DataMember = "Paczki";
                gridEXPaczki.Refresh();


				// Filtr na pozycjach paczki
                gridEXPaczkiPozycje.DataSource = Ds.Tables["PaczkiPozycje"].DefaultView;
                gridEXPaczkiPozycje.Refresh();

                // With no packages, the filter "id = -1" leaves only position rows whose id is -1
                // in the view.
                if (Ds.Tables["Paczki"].Rows.Count < 1) Ds.Tables["PaczkiPozycje"].DefaultView.RowFilter = "id = -1";

                da.Dispose();
            }
            catch (System.Exception e)
            {
                // The fixed Polish text and the exception message are joined with no separator.
                System.Windows.Forms.MessageBox.Show("" + "Podczas pobierania paczek przelewów archiwalnych wystąpiły błędy!" + e?.Message, 
                    "Przelewy...", MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
            finally
            {
                da.Dispose();
            }
        }
		/// <summary>
		/// Builds the archive package query: active packages (akt = 1) whose file was saved,
		/// meaning DataZapisaniaPliku is not NULL and is above 0. Each row carries Kwota summed
		/// over its active position links (NULL when it has none), the creator as 'Surname Name
		/// (login)', the saver and deleter names, and the bank system name.
		/// </summary>
		private void FindArchiwumRachunek(string sNazwa, long lId)
		{
			// A non-empty sNazwa keeps only packages holding a position whose kontoFirma equals
			// it, with quotes doubled so ab'c becomes ab''c inside the literal. A null sNazwa also
			// takes this branch, and "" + null turns it into the filter kontoFirma = ''.
			if(sNazwa != "")
				sSqlArchiwum = "Select p.* "
							   +",	(select sum(k.kwota) as Kwota from tbl_pozycje k inner join tbl_PaczkiPozycje a on k.id= a.idPozycji where a.idPaczki = p.id  and a.akt = 1 ) as Kwota"
							   +", isnull(u1.Nazwisko, '') + ' ' + isnull(u1.imie,'') + ' (' + isnull(u1.login,'') + ')' as sUtworzyl,isnull(u2.Nazwisko, '') + ' ' + isnull(u2.imie,'') as sZapisal,isnull(u3.Nazwisko, '') + ' ' + isnull(u3.imie,'') as sUsunal, s.Nazwa as SystemBankowy"
							   +" from tbl_Paczki p(nolock)"
							   +" left outer join tbl_MapowanieKont w on p.idSystemBankowy = w.id "
							   +" left outer join Tbl_WybraneSystemy s on w.idSystem = s.id"
							   +" left outer join tbl_uzytkownicy u1 on p.Utworzyl = u1.id "
							   +" left outer join tbl_uzytkownicy u2 on p.ZapisalPlik = u2.id "
							   +" left outer join tbl_uzytkownicy u3 on p.Usunal = u3.id "
							   +" where p.akt = 1 "
							   +" and isnull(DataZapisaniaPliku,0) > 0 "
							   +" and p.id in (select idPaczki from tbl_PaczkiPozycje where idPozycji in( select  Id from tbl_Pozycje where kontoFirma = '" + ("" + sNazwa).Replace("'", "''") + "'))";
			else	
				sSqlArchiwum = "Select p.* "
							   +",	(select sum(k.kwota) as Kwota from tbl_pozycje k inner join tbl_PaczkiPozycje a on k.id= a.idPozycji where a.idPaczki = p.id  and a.akt = 1 ) as Kwota"
							   +", isnull(u1.Nazwisko, '') + ' ' + isnull(u1.imie,'') + ' (' + isnull(u1.login,'') + ')' as sUtworzyl,isnull(u2.Nazwisko, '') + ' ' + isnull(u2.imie,'') as sZapisal,isnull(u3.Nazwisko, '') + ' ' + isnull(u3.imie,'') as sUsunal, s.Nazwa as SystemBankowy"
							   +" from tbl_Paczki p(nolock)"
							   +" left outer join tbl_MapowanieKont w on p.idSystemBankowy = w.id "
							   +" left outer join Tbl_WybraneSystemy s on w.idSystem = s.id"
							   +" left outer join tbl_uzytkownicy u1 on p.Utworzyl = u1.id "
							   +" left outer join tbl_uzytkownicy u2 on p.ZapisalPlik = u2.id "
							   +" left outer join tbl_uzytkownicy u3 on p.Usunal = u3.id "
							   +" where p.akt = 1 "
							   +" and isnull(DataZapisaniaPliku,0) > 0 ";
		}
		/// <summary>
		/// Same base query as FindArchiwumRachunek; a non-empty sNazwa keeps only packages whose
		/// waluta equals it, with quotes doubled.
		/// </summary>
		private void FindArchiwumWaluty(string sNazwa, long lId)
		{
			if(sNazwa != "")
				sSqlArchiwum = "Select p.* "
							   +",	(select sum(k.kwota) as Kwota from tbl_pozycje k inner join tbl_PaczkiPozycje a on k.id= a.idPozycji where a.idPaczki = p.id  and a.akt = 1 ) as Kwota"
							   +", isnull(u1.Nazwisko, '') + ' ' + isnull(u1.imie,'') + ' (' + isnull(u1.login,'') + ')' as sUtworzyl,isnull(u2.Nazwisko, '') + ' ' + isnull(u2.imie,'') as sZapisal,isnull(u3.Nazwisko, '') + ' ' + isnull(u3.imie,'') as sUsunal, s.Nazwa as SystemBankowy"
							   +" from tbl_Paczki p(nolock)"
							   +" left outer join tbl_MapowanieKont w on p.idSystemBankowy = w.id "
							   +" left outer join Tbl_WybraneSystemy s on w.idSystem = s.id"
							   +" left outer join tbl_uzytkownicy u1 on p.Utworzyl = u1.id "
							   +" left outer join tbl_uzytkownicy u2 on p.ZapisalPlik = u2.id "
							   +" left outer join tbl_uzytkownicy u3 on p.Usunal = u3.id "
							   +" where p.akt = 1 "
							   +" and isnull(DataZapisaniaPliku,0) > 0 "
							   +" and p.waluta = '" + ("" + sNazwa).Replace("'", "''") + "'";
			else	
				sSqlArchiwum = "Select p.* "
							   +",	(select sum(k.kwota) as Kwota from tbl_pozycje k inner join tbl_PaczkiPozycje a on k.id= a.idPozycji where a.idPaczki = p.id  and a.akt = 1 ) as Kwota"
							   +", isnull(u1.Nazwisko, '') + ' ' + isnull(u1.imie,'') + ' (' + isnull(u1.login,'') + ')' as sUtworzyl,isnull(u2.Nazwisko, '') + ' ' + isnull(u2.imie,'') as sZapisal,isnull(u3.Nazwisko, '') + ' ' + isnull(u3.imie,'') as sUsunal, s.Nazwa as SystemBankowy"
							   +" from tbl_Paczki p(nolock)"
							   +" left outer join tbl_MapowanieKont w on p.idSystemBankowy = w.id "
							   +" left outer join Tbl_WybraneSystemy s on w.idSystem = s.id"
							   +" left outer join tbl_uzytkownicy u1 on p.Utworzyl = u1.id "
							   +" left outer join tbl_uzytkownicy u2 on p.ZapisalPlik = u2.id "
							   +" left outer join tbl_uzytkownicy u3 on p.Usunal = u3.id "
							   +" where p.akt = 1 "
							   +" and isnull(DataZapisaniaPliku,0) > 0 ";
		}
		/// <summary>
		/// lId &gt; 0 keeps only packages created by the user with that id; zero or a negative
		/// value lists every saved package. The number is formatted by ToString, so it needs no
		/// quoting.
		/// </summary>
		private void FindArchiwumSkladajacy(string sNazwa, long lId)
		{
			if(lId > 0)
				sSqlArchiwum = "Select p.* "
							   +",	(select sum(k.kwota) as Kwota from tbl_pozycje k inner join tbl_PaczkiPozycje a on k.id= a.idPozycji where a.idPaczki = p.id  and a.akt = 1 ) as Kwota"
							   +", isnull(u1.Nazwisko, '') + ' ' + isnull(u1.imie,'') + ' (' + isnull(u1.login,'') + ')' as sUtworzyl,isnull(u2.Nazwisko, '') + ' ' + isnull(u2.imie,'') as sZapisal,isnull(u3.Nazwisko, '') + ' ' + isnull(u3.imie,'') as sUsunal, s.Nazwa as SystemBankowy"
							   +" from tbl_Paczki p(nolock)"
							   +" left outer join tbl_MapowanieKont w on p.idSystemBankowy = w.id "
							   +" left outer join Tbl_WybraneSystemy s on w.idSystem = s.id"
							   +" left outer join tbl_uzytkownicy u1 on p.Utworzyl = u1.id "
							   +" left outer join tbl_uzytkownicy u2 on p.ZapisalPlik = u2.id "
							   +" left outer join tbl_uzytkownicy u3 on p.Usunal = u3.id "
							   +" where p.akt = 1 "
							   +" and isnull(DataZapisaniaPliku,0) > 0 "
							   +" and p.Utworzyl = " + lId.ToString();
			else	
				sSqlArchiwum = "Select p.* "
							   +",	(select sum(k.kwota) as Kwota from tbl_pozycje k inner join tbl_PaczkiPozycje a on k.id= a.idPozycji where a.idPaczki = p.id  and a.akt = 1 ) as Kwota"
							   +", isnull(u1.Nazwisko, '') + ' ' + isnull(u1.imie,'') + ' (' + isnull(u1.login,'') + ')' as sUtworzyl,isnull(u2.Nazwisko, '') + ' ' + isnull(u2.imie,'') as sZapisal,isnull(u3.Nazwisko, '') + ' ' + isnull(u3.imie,'') as sUsunal, s.Nazwa as SystemBankowy"
							   +" from tbl_Paczki p(nolock)"
							   +" left outer join tbl_MapowanieKont w on p.idSystemBankowy = w.id "
							   +" left outer join Tbl_WybraneSystemy s on w.idSystem = s.id"
							   +" left outer join tbl_uzytkownicy u1 on p.Utworzyl = u1.id "
							   +" left outer join tbl_uzytkownicy u2 on p.ZapisalPlik = u2.id "
							   +" left outer join tbl_uzytkownicy u3 on p.Usunal = u3.id "
							   +" where p.akt = 1 "
							   +" and isnull(DataZapisaniaPliku,0) > 0 ";
		}
		/// <summary>
		/// Covers whole days from DTO through DTD. For example 2-5 becomes 2 00:00:00 to 5
		/// 23:59:59. The upper bound is a datetime, as smalldatetime would round it up to 00:00 of
		/// the next day.
		/// </summary>
		private void FindArchiwumDaty(DateTime DTO, DateTime DTD)
		{
			// With style 120 each literal is read as 'yyyy-mm-dd hh:mi:ss'. BETWEEN includes both
			// ends, and a DTO later than DTD matches no package.
			sSqlArchiwum = "set dateformat ymd Select p.* "
						   + ",	(select sum(k.kwota) as Kwota from tbl_pozycje k inner join tbl_PaczkiPozycje a on k.id= a.idPozycji where a.idPaczki = p.id  and a.akt = 1 ) as Kwota"
						   + ", isnull(u1.Nazwisko, '') + ' ' + isnull(u1.imie,'') + ' (' + isnull(u1.login,'') + ')' as sUtworzyl,isnull(u2.Nazwisko, '') + ' ' + isnull(u2.imie,'') as sZapisal,isnull(u3.Nazwisko, '') + ' ' + isnull(u3.imie,'') as sUsunal, s.Nazwa as SystemBankowy"
						   + " from tbl_Paczki p(nolock)"
						   + " left outer join tbl_MapowanieKont w on p.idSystemBankowy = w.id "
						   + " left outer join Tbl_WybraneSystemy s on w.idSystem = s.id"
						   + " left outer join tbl_uzytkownicy u1 on p.Utworzyl = u1.id "
						   + " left outer join tbl_uzytkownicy u2 on p.ZapisalPlik = u2.id "
						   + " left outer join tbl_uzytkownicy u3 on p.Usunal = u3.id "
						   + " where p.akt = 1 "
						   + " and isnull(DataZapisaniaPliku,0) > 0 "
						   + " and DataUtworzenia between convert(smalldatetime, '" + DTO.ToString("yyyy-MM-dd") + " 00:00:00',120) and convert(datetime, '" + DTD.ToString("yyyy-MM-dd") + " 23:59:59',120) ";
		}
		/// <summary>
		/// The caller's text becomes the package query exactly as given, and PobierzDaneArchiwum
		/// runs it unchanged.
		/// </summary>
		private void FindArchiwumSql(string sSql, long lId)
		{
			sSqlArchiwum = sSql;
		}
		/// <summary>
		/// Writes sSqlPaczki, not sSqlArchiwum, so PobierzDaneArchiwum does not read this text. lId
		/// &gt; 0 restricts packages to idSystemBankowy = lId.
		/// </summary>
		private void FindArchiwumSystemBankowy(string sNazwa, long lId)
		{
			if(lId > 0)
				sSqlPaczki = "Select p.* "
							   +",	(select sum(k.kwota) as Kwota from tbl_pozycje k inner join tbl_PaczkiPozycje a on k.id= a.idPozycji where a.idPaczki = p.id  and a.akt = 1 ) as Kwota"
							   +", isnull(u1.Nazwisko, '') + ' ' + isnull(u1.imie,'') + ' (' + isnull(u1.login,'') + ')' as sUtworzyl,isnull(u2.Nazwisko, '') + ' ' + isnull(u2.imie,'') as sZapisal,isnull(u3.Nazwisko, '') + ' ' + isnull(u3.imie,'') as sUsunal, s.Nazwa as SystemBankowy"
							   +" from tbl_Paczki p(nolock)"
							   +" left outer join tbl_MapowanieKont w on p.idSystemBankowy = w.id "
							   +" left outer join Tbl_WybraneSystemy s on w.idSystem = s.id"
							   +" left outer join tbl_uzytkownicy u1 on p.Utworzyl = u1.id "
							   +" left outer join tbl_uzytkownicy u2 on p.ZapisalPlik = u2.id "
							   +" left outer join tbl_uzytkownicy u3 on p.Usunal = u3.id "
							   +" where p.akt = 1 "
							   +" and isnull(DataZapisaniaPliku,0) > 0 "
							   +" and p.idSystemBankowy = " + lId.ToString();
			else	
				sSqlPaczki = "Select p.* "
							   +",	(select sum(k.kwota) as Kwota from tbl_pozycje k inner join tbl_PaczkiPozycje a on k.id= a.idPozycji where a.idPaczki = p.id  and a.akt = 1 ) as Kwota"
							   +", isnull(u1.Nazwisko, '') + ' ' + isnull(u1.imie,'') + ' (' + isnull(u1.login,'') + ')' as sUtworzyl,isnull(u2.Nazwisko, '') + ' ' + isnull(u2.imie,'') as sZapisal,isnull(u3.Nazwisko, '') + ' ' + isnull(u3.imie,'') as sUsunal, s.Nazwa as SystemBankowy"
							   +" from tbl_Paczki p(nolock)"
							   +" left outer join tbl_MapowanieKont w on p.idSystemBankowy = w.id "
							   +" left outer join Tbl_WybraneSystemy s on w.idSystem = s.id"
							   +" left outer join tbl_uzytkownicy u1 on p.Utworzyl = u1.id "
							   +" left outer join tbl_uzytkownicy u2 on p.ZapisalPlik = u2.id "
							   +" left outer join tbl_uzytkownicy u3 on p.Usunal = u3.id "
							   +" where p.akt = 1 "
							   +" and isnull(DataZapisaniaPliku,0) > 0 ";
		}
		private void cmd_OperacjePaczki_Click(object sender, System.EventArgs e)
		{
			if(BazaDemo.CzyDEMO)
			{
				// The demo limit counts positions already sent and blocks only when the count
				// exceeds the maximum: with a maximum of 50, a count of 50 still passes and 51
				// stops here.
				if(System.Convert.ToInt32(WelvaNex.DajWartosc("select count(id) from tbl_Pozycje where datawyslania is not null")) > BazaDemo.MaxPrzelewow)
				{
					System.Windows.Forms.MessageBox.Show("Osiągnięto maksymalną ilość operacji [" + BazaDemo.MaxPrzelewow.ToString() + "]. W celu zakupu pełnej wersji skontaktuj się z Przykładowy Dostawca (00) 000 00 00 .");
					return ;
				}
			}
			// Each panel has its own menu. Items acting on packages follow the selection in
			// gridEXPaczki, and items acting on positions follow gridEXPaczkiPozycje.
			if(E_LastPanel == frm_Przelewy.E_Przelacznik.Paczki)
			{
				Janus.Windows.GridEX.GridEXSelectedItemCollection selItems;
				selItems = gridEXPaczki.SelectedItems;
				mnu_ZapiszZaznaczonePaczki.Enabled = (selItems.Count > 0);
				mnu_UsunPaczke.Enabled = (selItems.Count > 0);


				selItems = gridEXPaczkiPozycje.SelectedItems;
				mnu_UsunPozycje.Enabled = (selItems.Count > 0);

				// Location is in the parent's coordinates, so showing the menu against
				// cmd_OperacjePaczki.Parent puts its top-left corner at the button's bottom-left
				// corner.
				System.Drawing.Point mp = new System.Drawing.Point(cmd_OperacjePaczki.Location.X, cmd_OperacjePaczki.Location.Y + cmd_OperacjePaczki.Size.Height);
				mnu_OperacjePaczki.Show(cmd_OperacjePaczki.Parent, mp);
			}
			else
			{
				Janus.Windows.GridEX.GridEXSelectedItemCollection selItems;
				selItems = gridEXPaczki.SelectedItems;
				toolStripMenuItem7.Enabled = (selItems.Count > 0);
				UsunZaznaczonePaczki.Enabled = (selItems.Count > 0);


				selItems = gridEXPaczkiPozycje.SelectedItems;
				CofnijZaznaczonePaczki.Enabled = (selItems.Count > 0);
				UkryjZaznaczonePaczki.Enabled = (selItems.Count > 0);

				System.Drawing.Point mp = new System.Drawing.Point(cmd_OperacjePaczki.Location.X, cmd_OperacjePaczki.Location.Y + cmd_OperacjePaczki.Size.Height);
				mnu_OperacjeArchiwum.Show(cmd_OperacjePaczki.Parent, mp);
			}
		}
		private void mnu_ZapiszPlikiPaczekA_Click(object sender, System.EventArgs e)
		{
			// Only an explicit No cancels; Yes goes on to the common save handler.
			if(System.Windows.Forms.MessageBox.Show("Ten przelew był już wykonywany, czy ponownie zapisać na dysk?", "Zapis paczek przelewów...", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == System.Windows.Forms.DialogResult.No)
				return ;
			mnu_ZapiszPlikiPaczek_Click(sender, e);
		}
		/// <summary>
		/// Saves the files of the selected packages. It checks the general send permission, then
		/// the per-type permissions found by querying each package's type, then loads the save
		/// parameters and calls BankOperator.ZapiszPrzelewy on one open connection.
		/// </summary>
		private void mnu_ZapiszPlikiPaczek_Click(object sender, System.EventArgs e)
		{
			if(gridEXPaczki.SelectedItems.Count < 1)
				return ;
			/* Sprawdzenie uprawnień
			*/
			bool WyslaniePrzelewow = WelvaNex.ZwrocUprawnienie(WelvaNex.E_Uprawnienia.PełneUprawnienie, DaneUsera.Uprawnienia, false);
			// Full permission is enough on its own; otherwise the user needs the permission to
			// send transfer packages.
			if(!WyslaniePrzelewow)
			{
				WyslaniePrzelewow = WelvaNex.ZwrocUprawnienie(WelvaNex.E_Uprawnienia.WysylaniePaczekPrzelewow, DaneUsera.Uprawnienia, false);
				if(!WyslaniePrzelewow)
				{
					System.Windows.Forms.MessageBox.Show("Brak wystarczających uprawnień", "Zapis paczek przelewów...", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Hand);
					return ;
				}
			}
			//-------------------------------------------
			// Zapis do pliku
			Kursorek2 WaitMouse;
			WaitMouse = new Kursorek2(Kursorek2.E_Kursorki.IDC_WAIT, this);
			this.Refresh();
			// The form and the control panel window are repainted before the long work, so they do
			// not stay half-drawn under the wait cursor.
			WelvaNex.DajOkno(WelvaNex.E_Okna.PanelSterownia).Refresh();
			Janus.Windows.GridEX.GridEXSelectedItemCollection selItems;
			selItems = gridEXPaczki.SelectedItems;
			System.Data.SqlClient.SqlConnection cnn = new System.Data.SqlClient.SqlConnection(WelvaNex.CurrCnnStr);
			// This local Ds hides the form's Ds field, so the parameter table filled below never
			// touches the data shown in the grids.
			System.Data.DataSet Ds;
			Ds = new DataSet();
			BankOperator bankop;
			DataTable dtw;
			string sKr;
			try
			{
				cnn.Open();
				// #sm belongs to this connection's session. Every later statement on cnn,
				// including the stored procedure and whatever ZapiszPrzelewy runs on it, can read
				// #sm until cnn closes.
				string Sql = "create table #sm (id int not null default 0)";
				System.Data.SqlClient.SqlCommand cmdsm = new System.Data.SqlClient.SqlCommand(Sql, cnn);
				cmdsm.ExecuteNonQuery();
				object o;
				string str_fk = "";
				string str_pr = "";
				foreach(Janus.Windows.GridEX.GridEXSelectedItem item in selItems)
				{
					GridEXRow GEXWiersz = item.GetRow();
					long idpaczki = System.Convert.ToInt64(GEXWiersz.Cells["Id"].Value);
					// One round trip per package records its id in #sm and returns its type.
					// ExecuteScalar yields the first column of the first row, which is that type.
					cmdsm.CommandText = @"set nocount on insert into #sm (id ) values (" + idpaczki.ToString() + @") select dbo._fn_TypPaczki(" + idpaczki.ToString() + @") as TypPaczki";
					o = cmdsm.ExecuteScalar();
					// The flags only accumulate across the selection and are never reset. One K
					// package and one P package together set both flags, just like one M package;
					// other types set neither.
					if(o.ToString() == "M")
					{
						str_fk = "K";
						str_pr = "P";
					}
					else
					{
						if(o.ToString() == "K")
						{
							str_fk = "K";
						}
						if(o.ToString() == "P")
						{
							str_pr = "P";
						}
					}
				}
				cmdsm.Dispose();
				// Any package needing settlements with contractors requires that permission, and
				// one failure aborts the whole save.
				if(str_fk == "K")
				{
					if(!WelvaNex.ZwrocUprawnienie(WelvaNex.E_Uprawnienia.RozrachunkiZKontrahentami, DaneUsera.Uprawnienia, false))
					{
						WaitMouse.ZerujKursor(this);
						System.Windows.Forms.MessageBox.Show("Brak uprawnienień do zapisu paczek zawierajacych pozycje oparte na rozrachunkach z kontrahentami, operacja nie może być kontynuowana....", "Zapis paczek przelewów...", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Hand);
						return ;
					}
				}
				// Any package needing settlements with employees requires that permission.
				if(str_pr == "P")
				{
					if(!WelvaNex.ZwrocUprawnienie(WelvaNex.E_Uprawnienia.RozrachunkiZPracownikami, DaneUsera.Uprawnienia, false))
					{
						WaitMouse.ZerujKursor(this);
						System.Windows.Forms.MessageBox.Show("Brak uprawnienień do zapisu paczek zawierajacych pozycje oparte na rozrachunkach z pracownikami (w tym z pobranymi z KiP), operacja nie może być kontynuowana....", "Zapis paczek przelewów...", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Hand);
						return ;
					}
				}
			}
			catch
			{
				// Any error while creating #sm or reading package types resets the cursor, reports
				// the failure, releases the DataSet and connection, and stops.
				WaitMouse.ZerujKursor(this);
				System.Windows.Forms.MessageBox.Show("Zapis paczek nie powiódł się!", "Zapis paczek przelewów...", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Hand);
				Ds.Dispose();
				cnn.Dispose();
				return ;
			}
			//----------------------------------------
			try
			{
				// The procedure's result becomes table Paczki of the local Ds, which is what
				// ZapiszPrzelewy receives.
				string sqlParam = "sp_ListaParametrowDoZapisu";
				System.Data.SqlClient.SqlCommand cmdParametry = new System.Data.SqlClient.SqlCommand(sqlParam, cnn);
				cmdParametry.CommandType = CommandType.StoredProcedure;
				System.Data.SqlClient.SqlDataAdapter da = new System.Data.SqlClient.SqlDataAdapter(cmdParametry);
				da.Fill(Ds, "Paczki");
				da.Dispose();
				cmdParametry.Dispose();
			}
			catch
			{
				// After this message, execution still continues to the ZapiszPrzelewy call below.
				WaitMouse.ZerujKursor(this);
				System.Windows.Forms.MessageBox.Show("Wykonanie operacji pobrania danych systemów bankowych nie powiodło się!", "Przelewy...", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Hand);
			}
			bankop = new BankOperator();
			dtw = Ds.Tables["Paczki"];
			// Both the table and the still-open connection are passed by ref, so the call runs in
			// the session that holds #sm.
			bankop.ZapiszPrzelewy(ref dtw, ref cnn, false);
			bankop = null;
			Ds.Dispose();
			cnn.Close();
			cnn.Dispose();
			WaitMouse.ZerujKursor(this);
			WaitMouse = null;
			sKr = IniOperator.CzytajIni(WelvaNex.GlbalIni, "Podstawowe", "PominLadowanieListyPoZapisiePaczki");
			// The panel that was active before the save is shown again: Paczki when it was Paczki,
			// Archiwum otherwise.
			if(E_LastPanel == frm_Przelewy.E_Przelacznik.Paczki)
				UstawWidocznyPanel(frm_Przelewy.E_Przelacznik.Paczki);
			else
				UstawWidocznyPanel(frm_Przelewy.E_Przelacznik.Archiwum);
		}
		/// <summary>
		/// Reloads tbl_waluty into Ds table Waluty, rebinds cmb_WalutaPozycje to it, and keeps the
		/// currency that was shown before. When the box was empty, PLN is shown.
		/// </summary>
		private void ZaczytajDane()
		{
			string sWaluta;
			sWaluta = "PLN";
			if(cmb_WalutaPozycje.Text != "") sWaluta = cmb_WalutaPozycje.Text;
			string Sql = "";
			Sql = "Select * from tbl_waluty order by waluta";
			System.Data.SqlClient.SqlDataAdapter da = new System.Data.SqlClient.SqlDataAdapter(Sql, WelvaNex.CurrCnnStr);
			try
			{
				// Clearing first keeps Fill from appending a second copy of every currency.
				if(Ds.Tables["Waluty"] != null)
				{
					Ds.Tables["Waluty"].Rows.Clear();
				}
				da.Fill(Ds, "Waluty");
				cmb_WalutaPozycje.DataSource = Ds.Tables["Waluty"];
				cmb_WalutaPozycje.ValueMember = "Waluta";
				cmb_WalutaPozycje.DisplayMember = "Waluta";
				cmb_WalutaPozycje.Refresh();
				// Setting DataSource can change the shown item, so the remembered currency text is
				// put back last.
				cmb_WalutaPozycje.Text = sWaluta;
			}
			catch(System.Exception ex)
			{
				System.Windows.Forms.MessageBox.Show(ex.Message);
			}
			finally
			{
				da.Dispose();
			}
		}
		/// <summary>
		/// Wraps ZaczytajDane in a wait cursor. This is the method that cmd_Waluty_Click places in
		/// a WalutyDelegate for the currency window.
		/// </summary>
		public void AktualizujWaluty()
		{
			Kursorek2 WaitMouse;
			WaitMouse = new Kursorek2(Kursorek2.E_Kursorki.IDC_WAIT, this);
			ZaczytajDane();
			WaitMouse.ZerujKursor(this);
			WaitMouse = null;
		}
		private void cmd_Waluty_Click(object sender, System.EventArgs e)
		{
			// Without WersjaForte only PLN is supported, so the currency window is never opened.
			if(!WelvaNex.WersjaForte)
			{
				System.Windows.Forms.MessageBox.Show("Wersja Standard programu umożliwia obsługę tylko przelewów realizowanych w PLN,\ncelemu umożliwienia obsługi walutowej proszę dokonać upgrade do wersji Professional", "Aktywacja...", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Hand);
				return ;
			}
			frm_Przelewy.WalutyDelegate del;
			del = new frm_Przelewy.WalutyDelegate(this.AktualizujWaluty);
			object[] ListParam = new object [1];
			ListParam[0] = del;
			// The delegate is handed to the currency window through the shared
			// WelvaNex.ParametrArray, which must be set before WywolajOkno.
			WelvaNex.ParametrArray = ListParam;
			WelvaNex.WywolajOkno(WelvaNex.E_Okna.Waluty);
		}
		private void DrzewkoPozycje_NodeMouseClick(object sender, System.Windows.Forms.TreeNodeMouseClickEventArgs e)
		{
			// Acts only when the clicked node is the selected one; a click that leaves the
			// selection empty or on another node does nothing.
			if(DrzewkoPozycje.SelectedNode == null)
				return ;
			if(!DrzewkoPozycje.SelectedNode.Equals(e.Node))
				return ;
			this.DrzewkoPozycjeRun(e.Node);
		}
		private void DrzewkoPozycje_AfterSelect(object sender, System.Windows.Forms.TreeViewEventArgs e)
		{
			this.DrzewkoPozycjeRun(e.Node);
			// Clearing the selection means a later click on the same node is a real selection
			// change again.
			DrzewkoPozycje.SelectedNode = null;
		}
	}
}
