/*
 * Handles the package (paczki) part of the transfers form. It opens a package position in the edit
 * panel, builds the SQL that filters the package list, selects grid rows by id, and deletes
 * positions or whole packages. The Find* methods only assign sSqlPaczki, and the detail handlers
 * swap sSqlPozycje just around PobierzDanePozycji, so queries are kept in fields rather than
 * executed here. Both deletion handlers work the same way: ids taken from the grid selection are
 * matched to rows of the shared DataSet Ds, those rows are marked Deleted, and a SqlDataAdapter
 * whose only command is a stored procedure sends each deletion to the database. A Kursorek2 wait
 * cursor is shown while they work and is reset with ZerujKursor at the end.
 */
using System;
using System.Collections;
using System.Data;
using System.Data.SqlClient;
using System.Windows.Forms;
using Janus.Windows.GridEX;

namespace TalveTec
{
  public partial class frm_Przelewy : Form
  {
    /// <summary>
    /// Opens the double-clicked package position in the edit panel. Unlike
    /// cmd_SzczegolyPaczki_Click, its one-row query also returns bialaLista and KosztPrzelewu.
    /// </summary>
    private void gridEXPaczkiPozycje_RowDoubleClick(object sender, RowActionEventArgs e)
    {
      Kursorek2 kursor = new Kursorek2(Kursorek2.E_Kursorki.IDC_WAIT, this);
      // The field is saved so the one-row query below is in place only while PobierzDanePozycji
      // runs; it is restored right after, so the field keeps the query it held before.
      string poprzedniSql = sSqlPozycje;
      // bialaLista is the KluczAPI of the newest tbl_BialaListaPodatnikow entry that meets four
      // conditions: Response is 'OK', the NIP matches once dashes are removed, the account matches
      // from its first digit onward (so leading letters are ignored), and the check date equals
      // the position's send date. With no such entry it is NULL. ZT is bit 256 of status: status
      // 260 gives 260 & 256 = 256, so ZT = 1, while status 4 gives 0.
      sSqlPozycje = "Select (select top 1 KluczAPI from tbl_BialaListaPodatnikow b where replace( b.NIP,'-','') = replace(p.NIP,'-','') and substring(b.Rachunek, PatIndex('%[0-9]%', b.Rachunek), len(b.Rachunek))  = substring(p.KontoKontrahent, PatIndex('%[0-9]%', p.KontoKontrahent), len(p.KontoKontrahent)) and Response ='OK' and cast(p.DataWyslania as date) = CAST( b.DataSprawdzenia as date) order by DataSprawdzenia desc) as bialaLista, cast((p.status & 256) as bit) as ZT, p.*,convert(varchar(19), datautworzenia,121 ) as sDataUtworzenia ,convert(varchar(19), dataModyfikacji,121 ) as sDataModyfikacji,convert(varchar(19), dataWyslania,121 ) as sDataWyslania, isnull(u1.Nazwisko, '') + ' ' + isnull(u1.imie,'') + ' (' + isnull(u1.login,'') + ')' as sUtworzyl,isnull(u2.Nazwisko, '') + ' ' + isnull(u2.imie,'') + case when isnull(u2.login,'^^^^') <> '^^^^' then ' (' else '' end + isnull(u2.login,'') + case when isnull(u2.login,'^^^^') <> '^^^^' then ')' else '' end  as sModyfikowal,isnull(u3.Nazwisko, '') + ' ' + isnull(u3.imie,'') + case when isnull(u3.login,'^^^^') <> '^^^^' then ' (' else '' end + isnull(u3.login,'') + case when isnull(u3.login,'^^^^') <> '^^^^' then ')' else '' end  as sWyslal, s.Nazwa as SystemBankowy,s.KosztPrzelewu from tbl_Pozycje p(nolock) left outer join tbl_MapowanieKont k on p.idSystemBankowy = k.id left outer join Tbl_WybraneSystemy s on k.idSystem = s.id left outer join tbl_uzytkownicy u1 on p.Utworzyl = u1.id left outer join tbl_uzytkownicy u2 on p.Modyfikowal = u2.id left outer join tbl_uzytkownicy u3 on p.Wyslal = u3.id where p.id = " + Convert.ToString(gridEXPaczkiPozycje.GetRow().Cells["Id"].Value);
      PobierzDanePozycji();
      sSqlPozycje = poprzedniSql;
      // PrzepiszDanePozycji gets the same Id that the query used, so both work on the
      // double-clicked row.
      PrzepiszDanePozycji(Convert.ToString(gridEXPaczkiPozycje.GetRow().Cells["Id"].Value));
      UstawWidocznyPanel(E_Przelacznik.PozycjeEdycja);
      // Editing is disabled when the previous panel was the archive or the program runs in
      // ZnacznikiFKF mode; saving is disabled on entry in every case.
      if (E_LastPanel == E_Przelacznik.Archiwum || WelvaNex.TrybyProgramu == WelvaNex.E_TrybyProgramu.ZnacznikiFKF)
      {
        cmd_EdytujPozycje.Enabled = false;
      }
      else
      {
        cmd_EdytujPozycje.Enabled = true;
      }
      cmd_ZapiszPozycje.Enabled = false;
      kursor.ZerujKursor(this);
      kursor = null;
    }

    /// <summary>
    /// Follows the same flow as the double-click handler, for the details button. It returns early
    /// when there is no current row or the row has no Id. Its query omits bialaLista and
    /// KosztPrzelewu.
    /// </summary>
    private void cmd_SzczegolyPaczki_Click(object sender, EventArgs e)
    {
      if (gridEXPaczkiPozycje.GetRow() == null) return;
      if (gridEXPaczkiPozycje.GetRow().Cells["Id"].Value == null) return;
      Kursorek2 kursor = new Kursorek2(Kursorek2.E_Kursorki.IDC_WAIT, this);
      string poprzedniSql = sSqlPozycje;
      // The creator is shown as surname, first name and login in parentheses; the modifier and
      // sender get the parentheses only when their login is not NULL, so a NULL user shows just
      // the spaces.
      sSqlPozycje = "Select cast((p.status & 256) as bit) as ZT, p.*,convert(varchar(19), datautworzenia,121 ) as sDataUtworzenia ,convert(varchar(19), dataModyfikacji,121 ) as sDataModyfikacji,convert(varchar(19), dataWyslania,121 ) as sDataWyslania, isnull(u1.Nazwisko, '') + ' ' + isnull(u1.imie,'') + ' (' + isnull(u1.login,'') + ')' as sUtworzyl,isnull(u2.Nazwisko, '') + ' ' + isnull(u2.imie,'') + case when isnull(u2.login,'^^^^') <> '^^^^' then ' (' else '' end + isnull(u2.login,'') + case when isnull(u2.login,'^^^^') <> '^^^^' then ')' else '' end  as sModyfikowal,isnull(u3.Nazwisko, '') + ' ' + isnull(u3.imie,'') + case when isnull(u3.login,'^^^^') <> '^^^^' then ' (' else '' end + isnull(u3.login,'') + case when isnull(u3.login,'^^^^') <> '^^^^' then ')' else '' end  as sWyslal, s.Nazwa as SystemBankowy from tbl_Pozycje p(nolock) left outer join tbl_MapowanieKont k on p.idSystemBankowy = k.id left outer join Tbl_WybraneSystemy s on k.idSystem = s.id left outer join tbl_uzytkownicy u1 on p.Utworzyl = u1.id left outer join tbl_uzytkownicy u2 on p.Modyfikowal = u2.id left outer join tbl_uzytkownicy u3 on p.Wyslal = u3.id where p.id = " + Convert.ToString(gridEXPaczkiPozycje.GetRow().Cells["Id"].Value);
      PobierzDanePozycji();
      sSqlPozycje = poprzedniSql;
      PrzepiszDanePozycji(Convert.ToString(gridEXPaczkiPozycje.GetRow().Cells["Id"].Value));
      UstawWidocznyPanel(E_Przelacznik.PozycjeEdycja);
      cmd_ZapiszPozycje.Enabled = false;
      if (E_LastPanel == E_Przelacznik.Archiwum || WelvaNex.TrybyProgramu == WelvaNex.E_TrybyProgramu.ZnacznikiFKF)
      {
        cmd_EdytujPozycje.Enabled = false;
      }
      else
      {
        cmd_EdytujPozycje.Enabled = true;
      }
      kursor.ZerujKursor(this);
      kursor = null;
    }

    /// <summary>
    /// Searches the Id column of gridEXPaczki for the given package id; the long id is cast to int
    /// to form the comparison value.
    /// </summary>
    private void ZaznaczPaczke(long i_IDPaczki)
    {
      GridEXColumn kolumna = gridEXPaczki.RootTable.Columns["Id"];
      gridEXPaczki.Find(kolumna, ConditionOperator.Equal, (int)i_IDPaczki, -1, 1);
    }

    /// <summary>
    /// Finds the package in gridEXPaczki first and then the position in gridEXPaczkiPozycje, each
    /// by its Id column.
    /// </summary>
    private void ZaznaczPaczke(long i_IDPaczki, long i_IDPozycji)
    {
      GridEXColumn kolumna = gridEXPaczki.RootTable.Columns["Id"];
      gridEXPaczki.Find(kolumna, ConditionOperator.Equal, (int)i_IDPaczki, -1, 1);
      kolumna = gridEXPaczkiPozycje.RootTable.Columns["Id"];
      gridEXPaczkiPozycje.Find(kolumna, ConditionOperator.Equal, (int)i_IDPozycji, -1, 1);
    }

    /// <summary>
    /// Sets sSqlPaczki to the package list query. Every variant lists only packages with akt = 1
    /// whose DataZapisaniaPliku is NULL or 0, together with PaczkaOK, the Kwota sum over active
    /// links (a.akt = 1) and user names. A non-empty sNazwa keeps only packages holding at least
    /// one position whose kontoFirma equals it; an empty one gives the whole list. Single quotes in
    /// sNazwa are doubled, so a value containing a quote still forms one literal.
    /// </summary>
    private void FindPaczkiRachunek(string sNazwa, long lId)
    {
      // PaczkaOK casts the first ten characters of each position's IdReferencjiOnline to bigint
      // and returns the sign of the smallest. For example, prefixes converting to 0 and 123 give a
      // MIN of 0, so PaczkaOK is 0. When all prefixes are positive it is 1. NULL references are
      // skipped by MIN, and if every reference is NULL the result is NULL.
      if (sNazwa != "")
        sSqlPaczki = "Select p.* ,(select sign(min(cast(Left(z.IdReferencjiOnline,10) as bigint))) from tbl_Pozycje z inner Join tbl_PaczkiPozycje k on k.IdPozycji=z.id where p.id = k.IdPaczki )  as PaczkaOK ,\t(select sum(k.kwota) as Kwota from tbl_pozycje k inner join tbl_PaczkiPozycje a on k.id= a.idPozycji where a.idPaczki = p.id  and a.akt = 1 ) as Kwota, isnull(u1.Nazwisko, '') + ' ' + isnull(u1.imie,'') + ' (' + isnull(u1.login,'') + ')' as sUtworzyl,isnull(u2.Nazwisko, '') + ' ' + isnull(u2.imie,'') as sZapisal,isnull(u3.Nazwisko, '') + ' ' + isnull(u3.imie,'') as sUsunal, s.Nazwa as SystemBankowy from tbl_Paczki p(nolock) left outer join tbl_MapowanieKont w on p.idSystemBankowy = w.id  left outer join Tbl_WybraneSystemy s on w.idSystem = s.id left outer join tbl_uzytkownicy u1 on p.Utworzyl = u1.id left outer join tbl_uzytkownicy u2 on p.ZapisalPlik = u2.id left outer join tbl_uzytkownicy u3 on p.Usunal = u3.id where p.akt = 1  and isnull(DataZapisaniaPliku,0) = 0 and p.id in (select idPaczki from tbl_PaczkiPozycje where idPozycji in( select  Id from tbl_Pozycje where kontoFirma = '" + sNazwa.Replace("'", "''") + "'))";
      else
        sSqlPaczki = "Select p.* ,(select sign(min(cast(Left(z.IdReferencjiOnline,10) as bigint))) from tbl_Pozycje z inner Join tbl_PaczkiPozycje k on k.IdPozycji=z.id where p.id = k.IdPaczki )  as PaczkaOK ,\t(select sum(k.kwota) as Kwota from tbl_pozycje k inner join tbl_PaczkiPozycje a on k.id= a.idPozycji where a.idPaczki = p.id  and a.akt = 1 ) as Kwota, isnull(u1.Nazwisko, '') + ' ' + isnull(u1.imie,'') + ' (' + isnull(u1.login,'') + ')' as sUtworzyl,isnull(u2.Nazwisko, '') + ' ' + isnull(u2.imie,'') as sZapisal,isnull(u3.Nazwisko, '') + ' ' + isnull(u3.imie,'') as sUsunal, s.Nazwa as SystemBankowy from tbl_Paczki p(nolock) left outer join tbl_MapowanieKont w on p.idSystemBankowy = w.id  left outer join Tbl_WybraneSystemy s on w.idSystem = s.id left outer join tbl_uzytkownicy u1 on p.Utworzyl = u1.id left outer join tbl_uzytkownicy u2 on p.ZapisalPlik = u2.id left outer join tbl_uzytkownicy u3 on p.Usunal = u3.id where p.akt = 1  and isnull(DataZapisaniaPliku,0) = 0 ";
    }

    /// <summary>
    /// Builds the same list as FindPaczkiRachunek, filtered on p.waluta equal to sNazwa when sNazwa
    /// is not empty, with the same quote doubling.
    /// </summary>
    private void FindPaczkiWaluty(string sNazwa, long lId)
    {
      if (sNazwa != "")
        sSqlPaczki = "Select p.* ,(select sign(min(cast(Left(z.IdReferencjiOnline,10) as bigint))) from tbl_Pozycje z inner Join tbl_PaczkiPozycje k on k.IdPozycji=z.id where p.id = k.IdPaczki )  as PaczkaOK ,\t(select sum(k.kwota) as Kwota from tbl_pozycje k inner join tbl_PaczkiPozycje a on k.id= a.idPozycji where a.idPaczki = p.id  and a.akt = 1 ) as Kwota, isnull(u1.Nazwisko, '') + ' ' + isnull(u1.imie,'') + ' (' + isnull(u1.login,'') + ')' as sUtworzyl,isnull(u2.Nazwisko, '') + ' ' + isnull(u2.imie,'') as sZapisal,isnull(u3.Nazwisko, '') + ' ' + isnull(u3.imie,'') as sUsunal, s.Nazwa as SystemBankowy from tbl_Paczki p(nolock) left outer join tbl_MapowanieKont w on p.idSystemBankowy = w.id  left outer join Tbl_WybraneSystemy s on w.idSystem = s.id left outer join tbl_uzytkownicy u1 on p.Utworzyl = u1.id left outer join tbl_uzytkownicy u2 on p.ZapisalPlik = u2.id left outer join tbl_uzytkownicy u3 on p.Usunal = u3.id where p.akt = 1  and isnull(DataZapisaniaPliku,0) = 0 and p.waluta = '" + sNazwa.Replace("'", "''") + "'";
      else
        sSqlPaczki = "Select p.* ,(select sign(min(cast(Left(z.IdReferencjiOnline,10) as bigint))) from tbl_Pozycje z inner Join tbl_PaczkiPozycje k on k.IdPozycji=z.id where p.id = k.IdPaczki )  as PaczkaOK ,\t(select sum(k.kwota) as Kwota from tbl_pozycje k inner join tbl_PaczkiPozycje a on k.id= a.idPozycji where a.idPaczki = p.id  and a.akt = 1 ) as Kwota, isnull(u1.Nazwisko, '') + ' ' + isnull(u1.imie,'') + ' (' + isnull(u1.login,'') + ')' as sUtworzyl,isnull(u2.Nazwisko, '') + ' ' + isnull(u2.imie,'') as sZapisal,isnull(u3.Nazwisko, '') + ' ' + isnull(u3.imie,'') as sUsunal, s.Nazwa as SystemBankowy from tbl_Paczki p(nolock) left outer join tbl_MapowanieKont w on p.idSystemBankowy = w.id  left outer join Tbl_WybraneSystemy s on w.idSystem = s.id left outer join tbl_uzytkownicy u1 on p.Utworzyl = u1.id left outer join tbl_uzytkownicy u2 on p.ZapisalPlik = u2.id left outer join tbl_uzytkownicy u3 on p.Usunal = u3.id where p.akt = 1  and isnull(DataZapisaniaPliku,0) = 0 ";
    }

    /// <summary>
    /// Filters on the creator id p.Utworzyl when lId is greater than 0; an id of 0 or below gives
    /// the unfiltered list. The id is a number, so it goes into the text unquoted.
    /// </summary>
    private void FindPaczkiSkladajacy(string sNazwa, long lId)
    {
      if (lId > 0L)
        sSqlPaczki = "Select p.* ,(select sign(min(cast(Left(z.IdReferencjiOnline,10) as bigint))) from tbl_Pozycje z inner Join tbl_PaczkiPozycje k on k.IdPozycji=z.id where p.id = k.IdPaczki )  as PaczkaOK ,\t(select sum(k.kwota) as Kwota from tbl_pozycje k inner join tbl_PaczkiPozycje a on k.id= a.idPozycji where a.idPaczki = p.id  and a.akt = 1 ) as Kwota, isnull(u1.Nazwisko, '') + ' ' + isnull(u1.imie,'') + ' (' + isnull(u1.login,'') + ')' as sUtworzyl,isnull(u2.Nazwisko, '') + ' ' + isnull(u2.imie,'') as sZapisal,isnull(u3.Nazwisko, '') + ' ' + isnull(u3.imie,'') as sUsunal, s.Nazwa as SystemBankowy from tbl_Paczki p(nolock) left outer join tbl_MapowanieKont w on p.idSystemBankowy = w.id  left outer join Tbl_WybraneSystemy s on w.idSystem = s.id left outer join tbl_uzytkownicy u1 on p.Utworzyl = u1.id left outer join tbl_uzytkownicy u2 on p.ZapisalPlik = u2.id left outer join tbl_uzytkownicy u3 on p.Usunal = u3.id where p.akt = 1  and isnull(DataZapisaniaPliku,0) = 0 and p.Utworzyl = " + lId.ToString();
      else
        sSqlPaczki = "Select p.* ,(select sign(min(cast(Left(z.IdReferencjiOnline,10) as bigint))) from tbl_Pozycje z inner Join tbl_PaczkiPozycje k on k.IdPozycji=z.id where p.id = k.IdPaczki )  as PaczkaOK ,\t(select sum(k.kwota) as Kwota from tbl_pozycje k inner join tbl_PaczkiPozycje a on k.id= a.idPozycji where a.idPaczki = p.id  and a.akt = 1 ) as Kwota, isnull(u1.Nazwisko, '') + ' ' + isnull(u1.imie,'') + ' (' + isnull(u1.login,'') + ')' as sUtworzyl,isnull(u2.Nazwisko, '') + ' ' + isnull(u2.imie,'') as sZapisal,isnull(u3.Nazwisko, '') + ' ' + isnull(u3.imie,'') as sUsunal, s.Nazwa as SystemBankowy from tbl_Paczki p(nolock) left outer join tbl_MapowanieKont w on p.idSystemBankowy = w.id  left outer join Tbl_WybraneSystemy s on w.idSystem = s.id left outer join tbl_uzytkownicy u1 on p.Utworzyl = u1.id left outer join tbl_uzytkownicy u2 on p.ZapisalPlik = u2.id left outer join tbl_uzytkownicy u3 on p.Usunal = u3.id where p.akt = 1  and isnull(DataZapisaniaPliku,0) = 0 ";
    }

    /// <summary>
    /// Keeps packages whose DataUtworzenia lies between the start of DTO's day and 23:59:59 of
    /// DTD's day. The yyyy-MM-dd format drops any time part, so DTO equal to DTD covers that one
    /// whole day. set dateformat ymd runs first in the same batch, and style 120 reads the
    /// yyyy-mm-dd hh:mi:ss text.
    /// </summary>
    private void FindPaczkiDaty(DateTime DTO, DateTime DTD)
    {
      sSqlPaczki = "set dateformat ymd Select p.* ,(select sign(min(cast(Left(z.IdReferencjiOnline,10) as bigint))) from tbl_Pozycje z inner Join tbl_PaczkiPozycje k on k.IdPozycji=z.id where p.id = k.IdPaczki )  as PaczkaOK ,\t(select sum(k.kwota) as Kwota from tbl_pozycje k inner join tbl_PaczkiPozycje a on k.id= a.idPozycji where a.idPaczki = p.id  and a.akt = 1 ) as Kwota, isnull(u1.Nazwisko, '') + ' ' + isnull(u1.imie,'') + ' (' + isnull(u1.login,'') + ')' as sUtworzyl,isnull(u2.Nazwisko, '') + ' ' + isnull(u2.imie,'') as sZapisal,isnull(u3.Nazwisko, '') + ' ' + isnull(u3.imie,'') as sUsunal, s.Nazwa as SystemBankowy from tbl_Paczki p(nolock) left outer join tbl_MapowanieKont w on p.idSystemBankowy = w.id  left outer join Tbl_WybraneSystemy s on w.idSystem = s.id left outer join tbl_uzytkownicy u1 on p.Utworzyl = u1.id left outer join tbl_uzytkownicy u2 on p.ZapisalPlik = u2.id left outer join tbl_uzytkownicy u3 on p.Usunal = u3.id where p.akt = 1  and isnull(DataZapisaniaPliku,0) = 0 and DataUtworzenia between convert(smalldatetime, '" + DTO.ToString("yyyy-MM-dd") + " 00:00:00',120) and convert(datetime, '" + DTD.ToString("yyyy-MM-dd") + " 23:59:59',120) ";
    }

    /// <summary>
    /// Stores the given query text unchanged as the package list query.
    /// </summary>
    private void FindPaczkiSql(string sSql, long lId)
    {
      sSqlPaczki = sSql;
    }

    /// <summary>
    /// Filters on the bank system id w.idSystem, taken through tbl_MapowanieKont, when lId is
    /// greater than 0; otherwise gives the unfiltered list.
    /// </summary>
    private void FindPaczkiSystemBankowy(string sNazwa, long lId)
    {
      if (lId > 0L)
        sSqlPaczki = "Select p.* ,(select sign(min(cast(Left(z.IdReferencjiOnline,10) as bigint))) from tbl_Pozycje z inner Join tbl_PaczkiPozycje k on k.IdPozycji=z.id where p.id = k.IdPaczki )  as PaczkaOK ,\t(select sum(k.kwota) as Kwota from tbl_pozycje k inner join tbl_PaczkiPozycje a on k.id= a.idPozycji where a.idPaczki = p.id  and a.akt = 1 ) as Kwota, isnull(u1.Nazwisko, '') + ' ' + isnull(u1.imie,'') + ' (' + isnull(u1.login,'') + ')' as sUtworzyl,isnull(u2.Nazwisko, '') + ' ' + isnull(u2.imie,'') as sZapisal,isnull(u3.Nazwisko, '') + ' ' + isnull(u3.imie,'') as sUsunal, s.Nazwa as SystemBankowy from tbl_Paczki p(nolock) left outer join tbl_MapowanieKont w on p.idSystemBankowy = w.id  left outer join Tbl_WybraneSystemy s on w.idSystem = s.id left outer join tbl_uzytkownicy u1 on p.Utworzyl = u1.id left outer join tbl_uzytkownicy u2 on p.ZapisalPlik = u2.id left outer join tbl_uzytkownicy u3 on p.Usunal = u3.id where p.akt = 1  and isnull(DataZapisaniaPliku,0) = 0 and w.idSystem = " + lId.ToString();
      else
        sSqlPaczki = "Select p.* ,(select sign(min(cast(Left(z.IdReferencjiOnline,10) as bigint))) from tbl_Pozycje z inner Join tbl_PaczkiPozycje k on k.IdPozycji=z.id where p.id = k.IdPaczki )  as PaczkaOK ,\t(select sum(k.kwota) as Kwota from tbl_pozycje k inner join tbl_PaczkiPozycje a on k.id= a.idPozycji where a.idPaczki = p.id  and a.akt = 1 ) as Kwota, isnull(u1.Nazwisko, '') + ' ' + isnull(u1.imie,'') + ' (' + isnull(u1.login,'') + ')' as sUtworzyl,isnull(u2.Nazwisko, '') + ' ' + isnull(u2.imie,'') as sZapisal,isnull(u3.Nazwisko, '') + ' ' + isnull(u3.imie,'') as sUsunal, s.Nazwa as SystemBankowy from tbl_Paczki p(nolock) left outer join tbl_MapowanieKont w on p.idSystemBankowy = w.id  left outer join Tbl_WybraneSystemy s on w.idSystem = s.id left outer join tbl_uzytkownicy u1 on p.Utworzyl = u1.id left outer join tbl_uzytkownicy u2 on p.ZapisalPlik = u2.id left outer join tbl_uzytkownicy u3 on p.Usunal = u3.id where p.akt = 1  and isnull(DataZapisaniaPliku,0) = 0 ";
    }

    /// <summary>
    /// Toggles the lower panel of the package details. The button shows image 10 while the panel is
    /// collapsed and image 9 while it is shown.
    /// </summary>
    private void cmd_UpDownPaczki_Click(object sender, EventArgs e)
    {
      SplitContainerDanePaczki.Panel2Collapsed = !SplitContainerDanePaczki.Panel2Collapsed;
      if (SplitContainerDanePaczki.Panel2Collapsed)
        cmd_UpDownPaczki.ImageIndex = 10;
      else
        cmd_UpDownPaczki.ImageIndex = 9;
    }

    private void mnu_UsunPozycje_Click(object sender, EventArgs e)
    {
      // Nothing happens without a selected position and a current package row that has an Id; the
      // user must also confirm the warning.
      if (gridEXPaczkiPozycje.SelectedItems.Count < 1) return;
      if (gridEXPaczki.GetRow() == null) return;
      if (gridEXPaczki.GetRow().Cells["Id"].Value == null) return;
      if (MessageBox.Show("Operacja spowoduje usunięcie zaznaczonych pozycji przelewów z paczki, nie oznacza to całkowitego usunięcia przelewów z listy przelewów, jednakże ponowne dodanie pozycji do paczki nie będzie możliwe!\nCzy kontynuować?", "Uwaga!!", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No) return;
      Kursorek2 kursor = new Kursorek2(Kursorek2.E_Kursorki.IDC_WAIT, this);
      // The package id is read before any row changes, and it is passed as @Paczka on every
      // procedure call.
      long idPaczki = Convert.ToInt64(gridEXPaczki.GetRow().Cells["Id"].Value);
      // Repaints the form and the PanelSterownia window before the database work starts.
      this.Refresh();
      WelvaNex.DajOkno(WelvaNex.E_Okna.PanelSterownia).Refresh();
      GridEXSelectedItemCollection zaznaczone = gridEXPaczkiPozycje.SelectedItems;
      int[] idPozycji = new int[zaznaczone.Count];
      int licznik = 0;
      SqlDataAdapter adapter;
      SqlConnection polaczenie;
      // All ids are copied into the array before any DataRow is deleted, so the selection is read
      // while the bound rows are unchanged.
      foreach (GridEXSelectedItem element in zaznaczone)
      {
        GridEXRow wiersz = element.GetRow();
        idPozycji[licznik] = Convert.ToInt32(wiersz.Cells["Id"].Value);
        licznik++;
      }
      // Turns licznik into the last index: with 3 selected it goes 3, then 2, and the loop runs j
      // = 0 to 2.
      licznik--;
      for (int j = 0; j <= licznik; j++)
      {
        // Ids not found in the table are skipped; only the first match for each id is marked
        // Deleted, and those rows are what the adapter picks up.
        DataRow[] wiersze = Ds.Tables["PaczkiPozycje"].Select("Id = " + idPozycji[j].ToString());
        if (wiersze.Length != 0)
        {
          wiersze[0].Delete();
        }
      }
      // The adapter gets an empty select text and only a DeleteCommand, so Update here sends
      // nothing but the Deleted rows.
      adapter = new SqlDataAdapter("", WelvaNex.CurrCnnStr);
      polaczenie = new SqlConnection(WelvaNex.CurrCnnStr);
      try
      {
        try
        {
          polaczenie.Open();
          SqlCommand cmd = new SqlCommand();
          cmd.CommandType = CommandType.StoredProcedure;
          cmd.CommandText = "sp_UsunPozycjePaczki";
          // @Original_Id is bound to the Original version of the Id column, which a Deleted row
          // still keeps; @User and @Paczka are set once and shared by every call.
          cmd.Parameters.Add(new SqlParameter("@Original_Id", SqlDbType.Int, 4, ParameterDirection.Input, false, 0, 0, "Id", DataRowVersion.Original, null));
          cmd.Parameters.Add(new SqlParameter("@User", SqlDbType.Int, 4));
          cmd.Parameters.Add(new SqlParameter("@Paczka", SqlDbType.Int, 4));
          // @ret is InputOutput and starts at 0; after Update it holds the value left by the last
          // executed call.
          cmd.Parameters.Add(new SqlParameter("@ret", SqlDbType.Int, 4, ParameterDirection.InputOutput, false, 0, 0, "", DataRowVersion.Current, 0));
          cmd.Connection = polaczenie;
          adapter.DeleteCommand = cmd;
          cmd.Parameters["@User"].Value = DaneUsera.Id;
          cmd.Parameters["@Paczka"].Value = idPaczki;
          cmd.Parameters["@ret"].Value = 0;
          // Update runs the procedure for each Deleted row of PaczkiPozycje, and rows it deletes
          // successfully are removed from the table.
          adapter.Update(Ds, "PaczkiPozycje");
          cmd.Dispose();
          // A 0 in @ret makes the package row Deleted in Ds as well; no adapter sends that
          // deletion to the database here.
          if (Convert.ToInt32(cmd.Parameters["@ret"].Value) == 0)
          {
            DataRow[] paczki = Ds.Tables["Paczki"].Select("Id = " + Convert.ToString(idPaczki));
            if (paczki.Length != 0)
            {
              paczki[0].Delete();
            }
          }
          // Shows the Paczki panel again and reselects the current package and position; any error
          // here, such as no current row being left, is ignored.
          try
          {
            if (Ds.Tables["Paczki"].Rows.Count > 0)
            {
              long idZaznaczonejPaczki = Convert.ToInt64(gridEXPaczki.GetRow().Cells["Id"].Value);
              long idZaznaczonejPozycji = Convert.ToInt64(gridEXPaczkiPozycje.GetRow().Cells["Id"].Value);
              UstawWidocznyPanel(E_Przelacznik.Paczki);
              ZaznaczPaczke(idZaznaczonejPaczki, idZaznaczonejPozycji);
            }
          }
          catch
          {
          }
        }
        catch (Exception ex)
        {
          // Database errors are shown as the exception text; rows not yet sent stay marked Deleted
          // in Ds.
          MessageBox.Show(ex.Message);
        }
      }
      finally
      {
        // Runs in every case, closing the connection, disposing the adapter and resetting the
        // cursor.
        polaczenie.Close();
        polaczenie.Dispose();
        adapter.Dispose();
        kursor.ZerujKursor(this);
        kursor = null;
      }
    }

    private void mnu_UsunPozycje_ClickOld(object sender, EventArgs e)
    {
      if (gridEXPaczkiPozycje.SelectedItems.Count < 1) return;
      if (MessageBox.Show("Operacja spowoduje usunięcie zaznaczonych pozycji przelewów z paczki, nie oznacza to całkowitego usunięcia przelewów z listy przelewów, jednakże ponowne dodanie pozycji do paczki nie będzie możliwe!\nCzy kontynuować?", "Uwaga!!", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No) return;
      this.Refresh();
      WelvaNex.DajOkno(WelvaNex.E_Okna.PanelSterownia).Refresh();
      Kursorek2 kursor = new Kursorek2(Kursorek2.E_Kursorki.IDC_WAIT, this);
      GridEXSelectedItemCollection zaznaczone = gridEXPozycje.SelectedItems;
      SqlConnection polaczenie = new SqlConnection(WelvaNex.CurrCnnStr);
      try
      {
        try
        {
          polaczenie.Open();
          string sql = "create table #sm (id int not null default 0)";
          SqlCommand cmd = new SqlCommand(sql, polaczenie);
          cmd.ExecuteNonQuery();
          foreach (GridEXSelectedItem element in zaznaczone)
          {
            GridEXRow wiersz = element.GetRow();
            long id = Convert.ToInt64(wiersz.Cells["Id"].Value);
            cmd.CommandText = "insert into #sm (id) values (" + id.ToString() + ")";
            cmd.ExecuteNonQuery();
          }
          cmd.CommandType = CommandType.StoredProcedure;
          cmd.CommandText = "sp_UsunPozycjePaczki";
          cmd.Parameters.Add(new SqlParameter("@Original_Id", SqlDbType.Int, 4, ParameterDirection.Input, false, 0, 0, "Id", DataRowVersion.Original, null));
          cmd.Parameters.Add(new SqlParameter("@User", SqlDbType.Int, 4));
          cmd.Parameters.Add(new SqlParameter("@ret", SqlDbType.Int, 4, ParameterDirection.InputOutput, false, 0, 0, "", DataRowVersion.Current, 0));
          cmd.Dispose();
        }
        catch
        {
          kursor.ZerujKursor(this);
          kursor = null;
          MessageBox.Show("Usuwanie pozycji przelewów nie powiódło się!", "Usuwanie pozycji przelewów...", MessageBoxButtons.OK, MessageBoxIcon.Hand);
        }
      }
      finally
      {
        polaczenie.Close();
        polaczenie.Dispose();
        if (kursor != null)
          kursor.ZerujKursor(this);
      }
    }

    /// <summary>
    /// Deletes the selected packages. Their rows in the Ds table Paczki are marked Deleted, and
    /// adapter.Update calls sp_UsunPaczki for each one with the current user's id.
    /// </summary>
    private void mnu_UsunPaczke_Click(object sender, EventArgs e)
    {
      if (gridEXPaczki.GetRow() == null) return;
      if (MessageBox.Show("Operacja spowoduje usunięcie zaznaczonych paczek przelewów, nie oznacza to całkowitego usunięcia przelewów z listy przelewów!\nCzy kontynuować?", "Uwaga!!", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No) return;
      Kursorek2 kursor = new Kursorek2(Kursorek2.E_Kursorki.IDC_WAIT, this);
      this.Refresh();
      WelvaNex.DajOkno(WelvaNex.E_Okna.PanelSterownia).Refresh();
      GridEXSelectedItemCollection zaznaczone = gridEXPaczki.SelectedItems;
      int[] idPaczek = new int[zaznaczone.Count];
      int licznik = 0;
      SqlDataAdapter adapter;
      SqlConnection polaczenie;
      try
      {
        // If reading one Id fails, the message is shown and only the ids read before the failure
        // are deleted, because licznik counts just those.
        foreach (GridEXSelectedItem element in zaznaczone)
        {
          GridEXRow wiersz = element.GetRow();
          idPaczek[licznik] = Convert.ToInt32(wiersz.Cells["Id"].Value);
          licznik++;
        }
      }
      catch
      {
        MessageBox.Show("Przy usuwaniu paczek wystąpiły błędy");
      }
      // As in mnu_UsunPozycje_Click, licznik becomes the last valid index, so the loop visits each
      // collected id once.
      licznik--;
      for (int j = 0; j <= licznik; j++)
      {
        DataRow[] wiersze = Ds.Tables["Paczki"].Select("Id = " + idPaczek[j].ToString());
        if (wiersze.Length != 0)
        {
          wiersze[0].Delete();
        }
      }
      // Only the DeleteCommand is set, so Update sends just the Deleted package rows.
      adapter = new SqlDataAdapter("", WelvaNex.CurrCnnStr);
      polaczenie = new SqlConnection(WelvaNex.CurrCnnStr);
      try
      {
        try
        {
          polaczenie.Open();
          SqlCommand cmd = new SqlCommand();
          cmd.CommandType = CommandType.StoredProcedure;
          cmd.CommandText = "sp_UsunPaczki";
          // Each call gets the Original Id of one Deleted row and the same @User value; unlike the
          // position delete, there is no return value to check.
          cmd.Parameters.Add(new SqlParameter("@Original_Id", SqlDbType.Int, 4, ParameterDirection.Input, false, 0, 0, "Id", DataRowVersion.Original, null));
          cmd.Parameters.Add(new SqlParameter("@User", SqlDbType.Int, 4));
          cmd.Connection = polaczenie;
          adapter.DeleteCommand = cmd;
          cmd.Parameters["@User"].Value = DaneUsera.Id;
          adapter.Update(Ds, "Paczki");
          cmd.Dispose();
        }
        catch (Exception ex)
        {
          // Errors are reported by message only; packages not yet sent stay marked Deleted in Ds.
          MessageBox.Show(ex.Message);
        }
      }
      finally
      {
        // Runs whether or not the update failed, so the connection is closed and the wait cursor
        // reset.
        polaczenie.Close();
        polaczenie.Dispose();
        adapter.Dispose();
        kursor.ZerujKursor(this);
        kursor = null;
      }
    }
  }
}
