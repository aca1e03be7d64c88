/*
 * Loads transactions into the Transakcje table of a shared DataSet. The main source is one SQL
 * query over the FK ledger's unsettled transactions, shaped by myRodzaj. When an integration guid
 * is configured, rows from tbl_LORLARIA_Przelewy are added through the Da_LORLARIA field. After
 * both fills, each row's Pozostalo is recomputed from the KwotyRoz table and posted settlements.
 * In ZnacznikiFKF mode acceptance counts go into Podpisy, and VAT is derived for split-payment
 * rows. The method ends by choosing the default view's RowFilter from the user's permissions,
 * relying on the form fields PoleNazwa, tbFiltr and Da_LORLARIA and on Ds already holding a
 * KwotyRoz table.
 */
using Janus.Windows.GridEX;
using Janus.Windows.GridEX.EditControls;
using System;
using System.Data;
using System.Data.SqlClient;
using System.Windows.Forms;
using System.Linq;

namespace TalveTec
{
    public partial class frm_Rozrachunki2 : System.Windows.Forms.Form
    {
		/// <summary>
		/// myRodzaj picks the date rule for FK rows. 1 keeps unsettled rows due today or earlier, 2
		/// keeps unsettled rows with no due date or due after today, 3 keeps every unsettled row,
		/// and 4 uses sWhereString as the condition. Any other value leaves the query text empty,
		/// so the fill below fails and the catch reports it. sWhereStringLORLARIA is read only for
		/// myRodzaj 4. Ds is passed by ref; its Transakcje, Rozliczenia and Akceptacje tables are
		/// cleared and refilled in place.
		/// </summary>
		private void WpiszTransakcjeFKF(int myRodzaj, ref DataSet Ds, string sWhereString = "", string sWhereStringLORLARIA = "")
        {
            // The result of MAPCzyNazwaKontrahenta is converted to an int. Only the value 1
            // changes PoleNazwa; any other value leaves the field as set before. That field text
            // is spliced into every query as the Kontrahent expression for baza 2, so it must be a
            // valid column expression over the joined aliases.
            int tp = Convert.ToInt32(MAPCzyNazwaKontrahenta());
            // The wait cursor set here is reset both in the catch block and in the finally block,
            // so it does not outlive the call even when loading fails.
            Kursorek2 kursor = new Kursorek2(Kursorek2.E_Kursorki.IDC_WAIT, this);

            // Stays empty when the filter box is empty, so the queries then keep every document
            // type.
            string myfiltrignazwa = "";

            if (tp == 1)
            {
                PoleNazwa = "k.Nazwa";
            }

            if (tbFiltr.Text != "")
            {
                // Turns the box text into an IN list on the document short code. Quotes are
                // doubled, commas and semicolons become item separators and all spaces are
                // dropped. For example "FZ, FS;KP" becomes "FZ','FS','KP", giving " and t.dSkrot
                // in ('FZ','FS','KP')". Because every space is removed, a code containing a space
                // cannot be matched.
                myfiltrignazwa = " and t.dSkrot in ('" + tbFiltr.Text.Replace("'", "''").Replace(",", "','").Replace(";", "','").Replace(" ", "") + "')";
            }

            string mySelect_Finalowy = "";

            // Holds the CzySp and MPPFLAGS column pair, which each query inserts just before the
            // dni column. CzySp is read per row further down to decide whether a VAT amount is
            // computed.
            string mySelect_CzySplit = "";

            int i_TypDodatkowySelectKolumnMPP = 1;
            if (i_TypDodatkowySelectKolumnMPP > 0)
            {
                // CzySp is 1 only for MPPFLAGS values 1, 3, 5 and 7; every other value, including
                // null, gives 0. The bit column arrives in the DataTable as a Boolean, which is
                // why the loop below compares its ToString() with "True".
                mySelect_CzySplit = "case  when d.MPPFLAGS = 1 or d.MPPFLAGS = 3 or d.MPPFLAGS = 5 or d.MPPFLAGS = 7 " +
                    "then cast(1 as bit) else cast(0 as bit)  end as CzySp,";
                mySelect_CzySplit += "d.MPPFLAGS,";
            }
            else
            {
                mySelect_CzySplit = "cast(0 as bit) as CzySp,";
                mySelect_CzySplit += "'0' as MPPFLAGS,";
            }

            string mySchemaTabeliFK = "";
            // When ItgWersja is 770 or more, the transaction and dictionary tables are addressed
            // with the FK schema prefix. Otherwise they resolve through the connection's default
            // schema. The joins to fk_dokumenty, fk_zapisy and fk_dokumenty_operacje always name
            // FK explicitly, whatever this prefix is.
            if (Integracja.ItgWersja >= 770) mySchemaTabeliFK = "FK.";


            // myRodzaj 1: unsettled FK transactions whose due date is today or earlier. A null due
            // date makes the comparison unknown, so such rows are excluded here.
            if (myRodzaj == 1)//zaległe
            {
                    // opispozycji takes the document text when pozNum is -1 and the entry
                    // description otherwise. RachunekKH is looked up only for baza 2 and baza 1
                    // and is null for any other baza, because the CASE has no ELSE. It first takes
                    // an account from SSCommon.staccounts that is linked to this transaction's
                    // RachunekId, skipping names starting with '#' and empty numbers. If none is
                    // found, it falls back to nrRachunku from fk_kontrahenci_tmp for baza 2 or
                    // rch_numer from fk_pracownicy_tmp for baza 1. The vat column starts as null
                    // and is filled in C# after loading.
                    mySelect_Finalowy = "set dateformat ymd select case when t.pozNum = -1 then d.tresc else z.opis end as opispozycji ," +
                        "t.strona, t.Id,t.Termin, (select top 1 korekta from fk.def_dok df where df.dSkrot = d.skrot) as korekta, " +
                        "k.nip,isnull(z.opis,'') as OpisZapisu,k.nazwa as KontrahentPelnaNazwa" +
                        ",stc.id as IDKH" +
                        ", case " +
                        "\r\n\t\t\t\t\t\t\t  when t.baza = 2 then " +
                        "\r\n\t\t\t\t\t\t\t  isnull" +
                        "\r\n\t\t\t\t\t\t\t  (" +
                        "\r\n\t\t\t\t\t\t\t\t  (" +
                            "\r\n\t\t\t\t\t\t\t\t\t  select  a.AccountNo as RachunekKH " +
                            "\r\n\t\t\t\t\t\t\t\t\t  from SSCommon.staccounts a " +
                            "\r\n\t\t\t\t\t\t\t\t\t  inner join SSCommon.STContractors c on a.BankingInfosGuid = c.BankingInfoGuid" +
                            "\r\n\t\t\t\t\t\t\t\t\t  inner join fk.fk_kontrahenci_tmp k on k.Id = c.Id " +
            
                            "\r\n\t\t\t\t\t\t\t\t\t  where substring(a.AccountName, 1, 1) <> '#' " +
                                "and a.accountno <> '' " +
                            "\r\n\t\t\t\t\t\t\t\t\t  and  a.id  in (select id from sscommon.STAccounts where id in (select RachunekId from fk.fk_transakcje where id = isnull(t.id, 0)))" +
                        "\r\n\t\t\t\t\t\t\t  )" +
                        "\r\n\t\t\t\t\t\t\t  ,\r\n" +
                        "\r\n\t\t\t\t\t\t\t\t  (\t  " +
                        "\r\n\t\t\t\t\t\t\t\t  select nrRachunku from fk.fk_kontrahenci_tmp tmp where tmp.id = k.id " +
                        "\r\n\t\t\t\t\t\t\t\t  ) " +
                        "\r\n\t\t\t\t\t\t\t  ) " +
                        "\r\n\t\t\t\t\t\t\t  when t.baza = 1 then " +
                        "\r\n\t\t\t\t\t\t\t  isnull" +
                        "\r\n\t\t\t\t\t\t\t  (" +
                            "\r\n\t\t\t\t\t\t\t\t  (" +

                                "\r\n\t\t\t\t\t\t\t\t\t  select  a.AccountNo as RachunekKH " +
                                "\r\n\t\t\t\t\t\t\t\t\t  from SSCommon.staccounts a " +
                                "\r\n\t\t\t\t\t\t\t\t\t  inner join SSCommon.STContractors c on a.BankingInfosGuid = c.BankingInfoGuid" +
                                "\r\n\t\t\t\t\t\t\t\t\t  inner join fk.fk_kontrahenci_tmp k on k.Id = c.Id " +
                "\r\n\t\t\t\t\t\t\t\t\t  where substring(a.AccountName, 1, 1) <> '#' " +
                                    "and a.accountno <> '' " +
                                "\r\n\t\t\t\t\t\t\t\t\t  and  a.id  in (select id from sscommon.STAccounts where id in (select RachunekId from fk.fk_transakcje where id = isnull(t.id, 0)))" +
                            "\r\n\t\t\t\t\t\t\t  )" +
                            "\r\n\t\t\t\t\t\t\t  ,\r\n" +
                            "\r\n\t\t\t\t\t\t\t\t  (\t  " +

                                "\r\n\t\t\t\t\t\t\t\t  select rch_numer from fk.fk_pracownicy_tmp tmp where tmp.id = p.id " +
                            "\r\n\t\t\t\t\t\t\t\t  ) " +
                        "\r\n\t\t\t\t\t\t\t  ) end as RachunekKH " +
                        ",k.nazwa as KontrahentPelnaNazwa," + mySelect_CzySplit + "DATEDIFF(day, t.Termin, getdate()) as dni " +
                        ",null vat,(select sum(rej.vat)  from fk.rejvat rej where did = d.id and rej.rokDok=d.rokId) as vatzRej,isnull(   " +
                        "(select (SUM(brutto) - sum(netto)) / case when sum(netto) = 0 then 1 else isnull(sum(netto),-1) end  " +
                        "from fk.rejvat rej where did = d.id and rej.rokDok=d.rokId ),0 ) as ProporcjaVat," +
                        "isnull((select top 1 SWIFT_BIC from SSCommon.[STAccounts] ac where ac.BankingInfosGuid = stc.BankingInfoGuid),'') as SWIFT, " +
                        "case  when t.orgstrona=1 and isnull(t.termin,'')='' then 'Z B' when t.orgstrona=1 and convert(varchar(10),t.termin,120)>" +
                        "convert(varchar(10),getdate(),120) then 'Z T' when t.orgstrona=1 and convert(varchar(10),t.termin,120)<=convert(varchar(10),getdate(),120) " +
                        "then 'Z P' when t.orgstrona=0 and isnull(t.termin,'')='' then 'N B' when t.orgstrona=0 and convert(varchar(10),t.termin,120)>" +
                        "convert(varchar(10),getdate(),120) then 'N T' when t.orgstrona=0 and convert(varchar(10),t.termin,120)<=convert(varchar(10),getdate(),120) " +
                        "then 'N P' end as Stan, case t.orgStrona when 0 then (case when t.Waluta is null then t.Kwota else t.Kwota_w end)*(-1) " +
                        "when 1 then (case when t.Waluta is null then t.Kwota else t.Kwota_w end) end as Kwota," +
                        "isnull(t.Waluta,'PLN') as Waluta, case t.baza when 1 then 'P' when 2 then 'K' when 4 then 'U' else '' end as Subtyp, t.pozycja as idSlownika," +
                        " case t.baza when 1 then 'P ' when 2 then 'K ' when 4 then 'U ' else '' end + convert(varchar(10),t.pozycja) as Nr," +
                        "case t.baza when 1 then p.nazwisko+ ' '+ p.imie1 when 2 then " + PoleNazwa + " when 4 then u.nazwa else '' end as Kontrahent," +
                        "t.dSkrot+ ' '+ convert(varchar(20),dnumer) as NrEwid, dSymbol as NrDokum,Data as DataDok, " +
                        " do.dataOperacji  AS datawpr, case " +
                        " when t.synt=0 then '' when isnull(t.poz5,'')='' and isnull(t.poz4,'')='' and isnull(t.poz3,'')='' and isnull(t.poz2,'')='' " +
                        "and isnull(t.poz1,'')='' then convert(varchar(10),t.synt) when isnull(t.poz5,'')='' and isnull(t.poz4,'')='' and isnull(t.poz3,'')=''" +
                        " and isnull(t.poz2,'')='' then convert(varchar(10),t.synt)+'-'+convert(varchar(10),t.poz1) when isnull(t.poz5,'')='' " +
                        "and isnull(t.poz4,'')='' and isnull(t.poz3,'')='' then convert(varchar(10),t.synt)+'-'+convert(varchar(10),t.poz1)+'-'+convert(varchar(10),t.poz2) " +
                        "when isnull(t.poz5,'')='' and isnull(t.poz4,'')=''" +
                        "then convert(varchar(10),t.synt)+'-'+convert(varchar(10),t.poz1)+'-'+convert(varchar(10),t.poz2)+'-'+convert(varchar(10),t.poz3)" +
                        " when isnull(t.poz5,'')='' then convert(varchar(10),t.synt)+'-'+convert(varchar(10),t.poz1)+'-'+convert(varchar(10),t.poz2)+'-'+convert(varchar(10),t.poz3)+'-'+convert(varchar(10),t.poz4) " +
                        "when isnull(t.poz5,'')='' then convert(varchar(10),t.synt)+'-'+convert(varchar(10),t.poz1)+'-'+convert(varchar(10),t.poz2)+'-'+convert(varchar(10),t.poz3)+'-'+convert(varchar(10),t.poz4) " +
                        "else convert(varchar(10),t.synt)+'-'+convert(varchar(10),t.poz1)+'-'+convert(varchar(10),t.poz2)+'-'+convert(varchar(10),t.poz3)+'-'+convert(varchar(10),t.poz4)+'-'+convert(varchar(10),t.poz5) end as NrKonta, " +
                        "case when t.rozliczona=1 then 0 else (case t.Strona when 0 then " +
                        "(case when t.Waluta is null then t.doRozlZl else t.doRozlWal end) * (-1.0)  when 1" +
                        " then (case when t.Waluta is null then t.doRozlZl else t.doRozlWal end) end)end as Pozostalo, isnull(t.RachunekId,0) as RachunekId, " +
                        "case isnull(t.Znacznik,'') when '' then '0' else t.Znacznik end as Znacznik, " +
                        "0 as Podpisy, "+
                        "'' as idreferencjieod, 'FK' as Zrodlo from " +
                        " " + mySchemaTabeliFK + "fk_transakcje t(nolock) " +
                        "  left join " + mySchemaTabeliFK + "fk_kontrahenci k(nolock) on t.pozycja=k.pozycja and t.baza=2 " +
                        "      left join " + mySchemaTabeliFK + "fk_pracownicy p(nolock) on t.pozycja=p.pozycja and t.baza=1 " +
                        "          left join " + mySchemaTabeliFK + "fk_urzad_sk u(nolock) on t.pozycja=u.pozycja and t.baza=4  " +
                        "               left join FK.fk_dokumenty d on d.id = t.dokId and d.rokId = t.dokRok " +
                        "                 " +

                            "      left join FK.fk_zapisy z on z.dokument = t.dokId and z.rokId = t.dokRok and z.idDlaRozliczen = t.pozNum and z.strona = t.strona and z.synt = t.synt and z.poz1 = t.poz1 " +
                        " and z.poz2 = t.poz2 and z.poz3 = t.poz3 and z.poz4 = t.poz4 and z.poz5 = t.poz5 ";
                        // The contractor and operations joins are added here, then the where
                        // clause. The date test compares the date parts as style 120 'yyyy-mm-dd'
                        // strings, so the time of day is ignored. A row due today at 23:00 already
                        // counts as due.
                        mySelect_Finalowy += " " +
                        "        left join SSCommon.STContractors stc on stc.Id = k.id " +
                        "           " +
                        "          left  join  FK.fk_dokumenty_operacje do on do.dokumentId = d.id and(do.dokumentRokId = d.rokId) and(do.operacja = 'DODANO') " +
                        " where t.rozliczona=0 " + myfiltrignazwa + " and convert(varchar(10),t.termin,120)<=convert(varchar(10),getdate(),120)";
            }

            // myRodzaj 2: unsettled FK transactions that have no due date or are due after today,
            // the complement of branch 1 among unsettled rows.
            if (myRodzaj == 2)//spłaty w terminie
            {
                    // The column list matches branch 1 except for the repeated
                    // KontrahentPelnaNazwa. Stan joins two letters: Z when orgstrona is 1 and N
                    // when it is 0, then B for no due date, T for a date after today and P for
                    // today or earlier. Kwota is Kwota_w when a currency is set and Kwota when it
                    // is not, negated when orgStrona is 0, and Waluta defaults to PLN. Pozostalo
                    // uses doRozlWal or doRozlZl the same way, signed by Strona and forced to 0
                    // for settled rows. For example orgStrona 0 with Kwota 500 and no currency
                    // gives Kwota -500 and Subtyp 'K' when baza is 2.
                    mySelect_Finalowy = "set dateformat ymd select case when t.pozNum = -1 then d.tresc else z.opis end as opispozycji ," +
                        "t.strona, t.Id,t.Termin,  (select top 1 korekta from fk.def_dok df where df.dSkrot = d.skrot) as korekta, " +
                        " k.nip,isnull(z.opis,'') as OpisZapisu" +
                        ",k.nazwa as KontrahentPelnaNazwa" +
                        ",stc.id as IDKH" +
                        ", case " +
                        "\r\n\t\t\t\t\t\t\t  when t.baza = 2 then " +
                        "\r\n\t\t\t\t\t\t\t  isnull" +
                        "\r\n\t\t\t\t\t\t\t  (" +
                        "\r\n\t\t\t\t\t\t\t\t  (" +
                            "\r\n\t\t\t\t\t\t\t\t\t  select  a.AccountNo as RachunekKH " +
                            "\r\n\t\t\t\t\t\t\t\t\t  from SSCommon.staccounts a " +
                            "\r\n\t\t\t\t\t\t\t\t\t  inner join SSCommon.STContractors c on a.BankingInfosGuid = c.BankingInfoGuid" +
                            "\r\n\t\t\t\t\t\t\t\t\t  inner join fk.fk_kontrahenci_tmp k on k.Id = c.Id " +

                            "\r\n\t\t\t\t\t\t\t\t\t  where substring(a.AccountName, 1, 1) <> '#' " +
                                "and a.accountno <> '' " +
                            "\r\n\t\t\t\t\t\t\t\t\t  and  a.id  in (select id from sscommon.STAccounts where id in (select RachunekId from fk.fk_transakcje where id = isnull(t.id, 0)))" +
                        "\r\n\t\t\t\t\t\t\t  )" +
                        "\r\n\t\t\t\t\t\t\t  ,\r\n" +
                        "\r\n\t\t\t\t\t\t\t\t  (\t  " +
                        "\r\n\t\t\t\t\t\t\t\t  select nrRachunku from fk.fk_kontrahenci_tmp tmp where tmp.id = k.id " +
                        "\r\n\t\t\t\t\t\t\t\t  ) " +
                        "\r\n\t\t\t\t\t\t\t  ) " +
                        "\r\n\t\t\t\t\t\t\t  when t.baza = 1 then " +
                        "\r\n\t\t\t\t\t\t\t  isnull" +
                        "\r\n\t\t\t\t\t\t\t  (" +
                            "\r\n\t\t\t\t\t\t\t\t  (" +

                                "\r\n\t\t\t\t\t\t\t\t\t  select  a.AccountNo as RachunekKH " +
                                "\r\n\t\t\t\t\t\t\t\t\t  from SSCommon.staccounts a " +
                                "\r\n\t\t\t\t\t\t\t\t\t  inner join SSCommon.STContractors c on a.BankingInfosGuid = c.BankingInfoGuid" +
                                "\r\n\t\t\t\t\t\t\t\t\t  inner join fk.fk_kontrahenci_tmp k on k.Id = c.Id " +

                                "\r\n\t\t\t\t\t\t\t\t\t  where substring(a.AccountName, 1, 1) <> '#' " +
                                    "and a.accountno <> '' " +
                                "\r\n\t\t\t\t\t\t\t\t\t  and  a.id  in (select id from sscommon.STAccounts where id in (select RachunekId from fk.fk_transakcje where id = isnull(t.id, 0)))" +
                            "\r\n\t\t\t\t\t\t\t  )" +
                            "\r\n\t\t\t\t\t\t\t  ,\r\n" +
                            "\r\n\t\t\t\t\t\t\t\t  (\t  " +

                                "\r\n\t\t\t\t\t\t\t\t  select rch_numer from fk.fk_pracownicy_tmp tmp where tmp.id = p.id " +
                            "\r\n\t\t\t\t\t\t\t\t  ) " +
                        "\r\n\t\t\t\t\t\t\t  ) end as RachunekKH ," + mySelect_CzySplit + "DATEDIFF(day, t.Termin, getdate()) as dni " +
                        ",null vat,(select sum(rej.vat)  from fk.rejvat rej where did = d.id and rej.rokDok=d.rokId) as vatzRej,isnull(   " +
                        "(select (SUM(brutto) - sum(netto)) / case when sum(netto) = 0 then 1 else isnull(sum(netto),-1) end  " +
                        " from fk.rejvat rej where did = d.id and rej.rokDok=d.rokId ),0 ) as ProporcjaVat," +
                        "isnull((select top 1 SWIFT_BIC from SSCommon.[STAccounts] ac where ac.BankingInfosGuid = stc.BankingInfoGuid),'') as SWIFT, " +
                        "case  when t.orgstrona=1 and isnull(t.termin,'')='' then 'Z B' when t.orgstrona=1 and convert(varchar(10),t.termin,120)>" +
                        "convert(varchar(10),getdate(),120) then 'Z T' when t.orgstrona=1 and convert(varchar(10),t.termin,120)<=convert(varchar(10),getdate(),120) " +
                        "then 'Z P' when t.orgstrona=0 and isnull(t.termin,'')='' then 'N B' when t.orgstrona=0 and convert(varchar(10),t.termin,120)>" +
                        "convert(varchar(10),getdate(),120) then 'N T' when t.orgstrona=0 and convert(varchar(10),t.termin,120)<=convert(varchar(10),getdate(),120) " +
                        "then 'N P' end as Stan, case t.orgStrona when 0 then (case when t.Waluta is null then t.Kwota else t.Kwota_w end)*(-1) " +
                        "when 1 then (case when t.Waluta is null then t.Kwota else t.Kwota_w end) end as Kwota," +
                        "isnull(t.Waluta,'PLN') as Waluta, case t.baza when 1 then 'P' when 2 then 'K' when 4 then 'U' else '' end as Subtyp, t.pozycja as idSlownika," +
                        " case t.baza when 1 then 'P ' when 2 then 'K ' when 4 then 'U ' else '' end + convert(varchar(10),t.pozycja) as Nr," +
                        "case t.baza when 1 then p.nazwisko+ ' '+ p.imie1 when 2 then " + PoleNazwa + " when 4 then u.nazwa else '' end as Kontrahent, " +
                        "t.dSkrot+ ' '+ convert(varchar(20),dnumer) as NrEwid, dSymbol as NrDokum,Data as DataDok, " +
                        " do.dataOperacji  AS datawpr, case " +
                        " when t.synt=0 then '' when isnull(t.poz5,'')='' and isnull(t.poz4,'')='' and isnull(t.poz3,'')='' and isnull(t.poz2,'')='' and " +
                        "isnull(t.poz1,'')='' then convert(varchar(10),t.synt) when isnull(t.poz5,'')='' and isnull(t.poz4,'')='' and isnull(t.poz3,'')=''" +
                        " and isnull(t.poz2,'')='' then convert(varchar(10),t.synt)+'-'+convert(varchar(10),t.poz1) when isnull(t.poz5,'')='' and isnull(t.poz4,'')='' and isnull(t.poz3,'')='' " +
                        "then convert(varchar(10),t.synt)+'-'+convert(varchar(10),t.poz1)+'-'+convert(varchar(10),t.poz2) when isnull(t.poz5,'')='' and isnull(t.poz4,'')=''" +
                        "then convert(varchar(10),t.synt)+'-'+convert(varchar(10),t.poz1)+'-'+convert(varchar(10),t.poz2)+'-'+convert(varchar(10),t.poz3)" +
                        " when isnull(t.poz5,'')='' then convert(varchar(10),t.synt)+'-'+convert(varchar(10),t.poz1)+'-'+convert(varchar(10),t.poz2)+'-'+convert(varchar(10),t.poz3)+'-'+convert(varchar(10),t.poz4) " +
                        "when isnull(t.poz5,'')='' then convert(varchar(10),t.synt)+'-'+convert(varchar(10),t.poz1)+'-'+convert(varchar(10),t.poz2)+'-'+convert(varchar(10),t.poz3)+'-'+convert(varchar(10),t.poz4) " +
                        "else convert(varchar(10),t.synt)+'-'+convert(varchar(10),t.poz1)+'-'+convert(varchar(10),t.poz2)+'-'+convert(varchar(10),t.poz3)+'-'+convert(varchar(10),t.poz4)+'-'+convert(varchar(10),t.poz5) end as NrKonta, " +
                        "case when t.rozliczona=1 then 0 else (case t.Strona when 0 then " +
                        "(case when t.Waluta is null then t.doRozlZl else t.doRozlWal end) * (-1.0)  when 1" +
                        " then (case when t.Waluta is null then t.doRozlZl else t.doRozlWal end) end)end as Pozostalo, isnull(t.RachunekId,0) as RachunekId, " +
                        "case isnull(t.Znacznik,'') when '' then '0' else t.Znacznik end as Znacznik, 0 as Podpisy, " +
                        "'' as idreferencjieod, 'FK' as Zrodlo from " +
                        " " + mySchemaTabeliFK + "fk_transakcje t(nolock) " +
                        "  left join " + mySchemaTabeliFK + "fk_kontrahenci k(nolock) on t.pozycja=k.pozycja and t.baza=2 " +
                        "      left join " + mySchemaTabeliFK + "fk_pracownicy p(nolock) on t.pozycja=p.pozycja and t.baza=1 " +
                        "          left join " + mySchemaTabeliFK + "fk_urzad_sk u(nolock) on t.pozycja=u.pozycja and t.baza=4  " +
                        "               left join FK.fk_dokumenty d on d.id = t.dokId and d.rokId = t.dokRok " +
                        "                 " +
                        "      left join FK.fk_zapisy z on z.dokument = t.dokId and z.rokId = t.dokRok and z.idDlaRozliczen = t.pozNum and z.strona = t.strona and z.synt = t.synt and z.poz1 = t.poz1 " +
                        " and z.poz2 = t.poz2 and z.poz3 = t.poz3 and z.poz4 = t.poz4 and z.poz5 = t.poz5 ";
                        // Null due dates are let through explicitly, because a comparison with
                        // null alone would drop them.
                        mySelect_Finalowy += " " +
                        "        left join SSCommon.STContractors stc on stc.Id = k.id " +
                        "           " +
                        "          left  join  FK.fk_dokumenty_operacje do on do.dokumentId = d.id and(do.dokumentRokId = d.rokId) and(do.operacja = 'DODANO') " +
                        "           " +
                        " where t.rozliczona=0 " + myfiltrignazwa + " and (t.termin is null or convert(varchar(10),t.termin,120)>convert(varchar(10),getdate(),120))";
            }

            // myRodzaj 3: every unsettled FK transaction regardless of due date.
            if (myRodzaj == 3)//wszystkie 
            {
                    // Nr prefixes the dictionary position with P, K or U for baza 1, 2 or 4, e.g.
                    // baza 1 and pozycja 15 give "P 15". NrKonta joins synt with poz1 to poz5 by
                    // '-' up to the last non-empty level. For example synt 201, poz1 3 and poz2 7
                    // with the rest empty give "201-3-7", and synt 0 gives an empty string.
                    // datawpr is the operation date from the fk_dokumenty_operacje row marked
                    // 'DODANO'.
                    mySelect_Finalowy = "set dateformat ymd select case when t.pozNum = -1 then d.tresc else z.opis end as opispozycji ," +
                        "t.strona, t.Id,t.Termin, (select top 1 korekta from fk.def_dok df where df.dSkrot = d.skrot) as korekta, " +
                        "k.nip,isnull(z.opis,'') as OpisZapisu" +
                        ",k.nazwa as KontrahentPelnaNazwa" +
                        ",stc.id as IDKH" +
                        ", case " +
                        "\r\n\t\t\t\t\t\t\t  when t.baza = 2 then " +
                        "\r\n\t\t\t\t\t\t\t  isnull" +
                        "\r\n\t\t\t\t\t\t\t  (" +
                        "\r\n\t\t\t\t\t\t\t\t  (" +
                            "\r\n\t\t\t\t\t\t\t\t\t  select  a.AccountNo as RachunekKH " +
                            "\r\n\t\t\t\t\t\t\t\t\t  from SSCommon.staccounts a " +
                            "\r\n\t\t\t\t\t\t\t\t\t  inner join SSCommon.STContractors c on a.BankingInfosGuid = c.BankingInfoGuid" +
                            "\r\n\t\t\t\t\t\t\t\t\t  inner join fk.fk_kontrahenci_tmp k on k.Id = c.Id " +

                                "\r\n\t\t\t\t\t\t\t\t\t  where substring(a.AccountName, 1, 1) <> '#' " +
                                    "and a.accountno <> '' " +
                            "\r\n\t\t\t\t\t\t\t\t\t  and  a.id  in (select id from sscommon.STAccounts where id in (select RachunekId from fk.fk_transakcje where id = isnull(t.id, 0)))" +
                        "\r\n\t\t\t\t\t\t\t  )" +
                        "\r\n\t\t\t\t\t\t\t  ,\r\n" +
                        "\r\n\t\t\t\t\t\t\t\t  (\t  " +
                        "\r\n\t\t\t\t\t\t\t\t  select nrRachunku from fk.fk_kontrahenci_tmp tmp where tmp.id = k.id " +
                        "\r\n\t\t\t\t\t\t\t\t  ) " +
                        "\r\n\t\t\t\t\t\t\t  ) " +
                        "\r\n\t\t\t\t\t\t\t  when t.baza = 1 then " +
                        "\r\n\t\t\t\t\t\t\t  isnull" +
                        "\r\n\t\t\t\t\t\t\t  (" +
                            "\r\n\t\t\t\t\t\t\t\t  (" +

                                "\r\n\t\t\t\t\t\t\t\t\t  select  a.AccountNo as RachunekKH " +
                                "\r\n\t\t\t\t\t\t\t\t\t  from SSCommon.staccounts a " +
                                "\r\n\t\t\t\t\t\t\t\t\t  inner join SSCommon.STContractors c on a.BankingInfosGuid = c.BankingInfoGuid" +
                                "\r\n\t\t\t\t\t\t\t\t\t  inner join fk.fk_kontrahenci_tmp k on k.Id = c.Id " +

                                "\r\n\t\t\t\t\t\t\t\t\t  where substring(a.AccountName, 1, 1) <> '#' " +
                                    "and a.accountno <> '' " +
                            "\r\n\t\t\t\t\t\t\t\t\t  and  a.id  in (select id from sscommon.STAccounts where id in (select RachunekId from fk.fk_transakcje where id = isnull(t.id, 0)))" +
                        "\r\n\t\t\t\t\t\t\t  )" +
                        "\r\n\t\t\t\t\t\t\t  ,\r\n" +
                        "\r\n\t\t\t\t\t\t\t\t  (\t  " +

                            "\r\n\t\t\t\t\t\t\t\t  select rch_numer from fk.fk_pracownicy_tmp tmp where tmp.id = p.id " +
                        "\r\n\t\t\t\t\t\t\t\t  ) " +
                        "\r\n\t\t\t\t\t\t\t  ) end as RachunekKH ,k.nazwa as KontrahentPelnaNazwa,"+mySelect_CzySplit+"DATEDIFF(day, t.Termin, getdate()) as dni " +
                        ",null vat,(select sum(rej.vat)  from fk.rejvat rej where did = d.id and rej.rokDok=d.rokId) as vatzRej,isnull(   " +
                        "(select (SUM(brutto) - sum(netto)) / case when sum(netto) = 0 then 1 else isnull(sum(netto),-1) end  " +
                        "from fk.rejvat rej where did = d.id and rej.rokDok=d.rokId ),0 ) as ProporcjaVat," +
                        "isnull((select top 1 SWIFT_BIC from SSCommon.[STAccounts] ac where ac.BankingInfosGuid = stc.BankingInfoGuid),'') as SWIFT, " +
                        "case  when t.orgstrona=1 and isnull(t.termin,'')='' then 'Z B' when t.orgstrona=1 and convert(varchar(10),t.termin,120)>" +
                        "convert(varchar(10),getdate(),120) then 'Z T' when t.orgstrona=1 and convert(varchar(10),t.termin,120)<=convert(varchar(10),getdate(),120) " +
                        "then 'Z P' when t.orgstrona=0 and isnull(t.termin,'')='' then 'N B' when t.orgstrona=0 and convert(varchar(10),t.termin,120)>" +
                        "convert(varchar(10),getdate(),120) then 'N T' when t.orgstrona=0 and convert(varchar(10),t.termin,120)<=convert(varchar(10),getdate(),120) " +
                        "then 'N P' end as Stan, case t.orgStrona when 0 then (case when t.Waluta is null then t.Kwota else t.Kwota_w end)*(-1) " +
                        "when 1 then (case when t.Waluta is null then t.Kwota else t.Kwota_w end) end as Kwota," +
                        "isnull(t.Waluta,'PLN') as Waluta, case t.baza when 1 then 'P' when 2 then 'K' when 4 then 'U' else '' end as Subtyp, t.pozycja as idSlownika," +
                        " case t.baza when 1 then 'P ' when 2 then 'K ' when 4 then 'U ' else '' end + convert(varchar(10),t.pozycja) as Nr," +
                        "case t.baza when 1 then p.nazwisko+ ' '+ p.imie1 when 2 then " + PoleNazwa + " when 4 then u.nazwa else '' end as Kontrahent," +
                        "t.dSkrot+ ' '+ convert(varchar(20),dnumer) as NrEwid, dSymbol as NrDokum,Data as DataDok, " +
                        " do.dataOperacji  AS datawpr, case " +
                        " when t.synt=0 then '' when isnull(t.poz5,'')='' and isnull(t.poz4,'')='' and isnull(t.poz3,'')='' and isnull(t.poz2,'')='' " +
                        "and isnull(t.poz1,'')='' then convert(varchar(10),t.synt) when isnull(t.poz5,'')='' and isnull(t.poz4,'')='' and isnull(t.poz3,'')=''" +
                        " and isnull(t.poz2,'')='' then convert(varchar(10),t.synt)+'-'+convert(varchar(10),t.poz1) when isnull(t.poz5,'')='' " +
                        "and isnull(t.poz4,'')='' and isnull(t.poz3,'')='' then convert(varchar(10),t.synt)+'-'+convert(varchar(10),t.poz1)+'-'+convert(varchar(10),t.poz2) " +
                        "when isnull(t.poz5,'')='' and isnull(t.poz4,'')=''" +
                        "then convert(varchar(10),t.synt)+'-'+convert(varchar(10),t.poz1)+'-'+convert(varchar(10),t.poz2)+'-'+convert(varchar(10),t.poz3)" +
                        " when isnull(t.poz5,'')='' then convert(varchar(10),t.synt)+'-'+convert(varchar(10),t.poz1)+'-'+convert(varchar(10),t.poz2)+'-'+convert(varchar(10),t.poz3)+'-'+convert(varchar(10),t.poz4) " +
                        "when isnull(t.poz5,'')='' then convert(varchar(10),t.synt)+'-'+convert(varchar(10),t.poz1)+'-'+convert(varchar(10),t.poz2)+'-'+convert(varchar(10),t.poz3)+'-'+convert(varchar(10),t.poz4) " +
                        "else convert(varchar(10),t.synt)+'-'+convert(varchar(10),t.poz1)+'-'+convert(varchar(10),t.poz2)+'-'+convert(varchar(10),t.poz3)+'-'+convert(varchar(10),t.poz4)+'-'+convert(varchar(10),t.poz5) end as NrKonta, " +
                        "case when t.rozliczona=1 then 0 else (case t.Strona when 0 then " +
                        "(case when t.Waluta is null then t.doRozlZl else t.doRozlWal end) * (-1.0)  when 1" +
                        " then (case when t.Waluta is null then t.doRozlZl else t.doRozlWal end) end)end as Pozostalo, isnull(t.RachunekId,0) as RachunekId, " +
                        "case isnull(t.Znacznik,'') when '' then '0' else t.Znacznik end as Znacznik, "+
                        "0 as Podpisy, "+
                        "'' as idreferencjieod, 'FK' as Zrodlo from " +
                        " " + mySchemaTabeliFK + "fk_transakcje t(nolock) " +
                        "  left join " + mySchemaTabeliFK + "fk_kontrahenci k(nolock) on t.pozycja=k.pozycja and t.baza=2 " +
                        "      left join " + mySchemaTabeliFK + "fk_pracownicy p(nolock) on t.pozycja=p.pozycja and t.baza=1 " +
                        "          left join " + mySchemaTabeliFK + "fk_urzad_sk u(nolock) on t.pozycja=u.pozycja and t.baza=4  " +
                        "               left join FK.fk_dokumenty d on d.id = t.dokId and d.rokId = t.dokRok " +
                        "                 ";
                        // Only rozliczona = 0 and the optional document-type list limit this
                        // branch.
                        mySelect_Finalowy += "      left join FK.fk_zapisy z on z.dokument = t.dokId and z.rokId = t.dokRok and z.idDlaRozliczen = t.pozNum and z.strona = t.strona and z.synt = t.synt and z.poz1 = t.poz1 " +
                        " and z.poz2 = t.poz2 and z.poz3 = t.poz3 and z.poz4 = t.poz4 and z.poz5 = t.poz5 " +
                        " " +
                        "        left join SSCommon.STContractors stc on stc.Id = k.id " +
                        "           " +
                        "          left  join  FK.fk_dokumenty_operacje do on do.dokumentId = d.id and(do.dokumentRokId = d.rokId) and(do.operacja = 'DODANO') " +
                        "           " +
                        " where t.rozliczona = 0 " + myfiltrignazwa + " ";
            }
            // myRodzaj 4: the caller's sWhereString decides which FK rows come back, with no
            // built-in settled or due-date condition.
            if (myRodzaj == 4)//wg. terminu
            {
                    // dni is DATEDIFF from the due date to now, so it is positive for past-due
                    // rows and null without a due date. vatzRej sums the VAT register entries of
                    // the document. ProporcjaVat is (gross sum minus net sum) divided by the net
                    // sum, dividing by 1 when net sums to 0. For example gross 123 over net 100
                    // gives 0.23. With no register rows the expression is null and isnull turns it
                    // into 0.
                    mySelect_Finalowy = "set dateformat ymd select case when t.pozNum = -1 then d.tresc else z.opis end as opispozycji ," +
                        "t.strona, t.Id,t.Termin, " +
                        "(select top 1 korekta from fk.def_dok df where df.dSkrot = d.skrot) as korekta, " +
                        "k.nip,isnull(z.opis,'') as OpisZapisu" +
                        ",k.nazwa as KontrahentPelnaNazwa" +
                        ",stc.id as IDKH" +
                        ", case \r\n" +
                        "\t\t\t\t\t\t\t  when t.baza = 2 then " +
                        "\r\n\t\t\t\t\t\t\t  isnull" +
                        "\r\n\t\t\t\t\t\t\t  (" +
                        "\r\n\t\t\t\t\t\t\t\t  (" +
                            "\r\n\t\t\t\t\t\t\t\t\t  select  a.AccountNo as RachunekKH " +
                            "\r\n\t\t\t\t\t\t\t\t\t  from SSCommon.staccounts a " +
                            "\r\n\t\t\t\t\t\t\t\t\t  inner join SSCommon.STContractors c on a.BankingInfosGuid = c.BankingInfoGuid" +
                            "\r\n\t\t\t\t\t\t\t\t\t  inner join fk.fk_kontrahenci_tmp k on k.Id = c.Id " +

                            "\r\n\t\t\t\t\t\t\t\t\t  where substring(a.AccountName, 1, 1) <> '#' " +
                                "and a.accountno <> '' " +
                            "\r\n\t\t\t\t\t\t\t\t\t  and  a.id  in (select id from sscommon.STAccounts where id in (select RachunekId from fk.fk_transakcje where id = isnull(t.id, 0)))" +
                        "\r\n\t\t\t\t\t\t\t  )" +
                        "\r\n\t\t\t\t\t\t\t  ,\r\n" +
                        "\r\n\t\t\t\t\t\t\t\t  (\t  " +
                        "\r\n\t\t\t\t\t\t\t\t  select nrRachunku from fk.fk_kontrahenci_tmp tmp where tmp.id = k.id " +
                        "\r\n\t\t\t\t\t\t\t\t  ) " +
                        "\r\n\t\t\t\t\t\t\t  ) " +
                        "\r\n\t\t\t\t\t\t\t  when t.baza = 1 then " +
                        "\r\n\t\t\t\t\t\t\t  isnull" +
                        "\r\n\t\t\t\t\t\t\t  (" +
                            "\r\n\t\t\t\t\t\t\t\t  (" +

                                "\r\n\t\t\t\t\t\t\t\t\t  select  a.AccountNo as RachunekKH " +
                                "\r\n\t\t\t\t\t\t\t\t\t  from SSCommon.staccounts a " +
                                "\r\n\t\t\t\t\t\t\t\t\t  inner join SSCommon.STContractors c on a.BankingInfosGuid = c.BankingInfoGuid" +
                                "\r\n\t\t\t\t\t\t\t\t\t  inner join fk.fk_kontrahenci_tmp k on k.Id = c.Id " +

                                "\r\n\t\t\t\t\t\t\t\t\t  where substring(a.AccountName, 1, 1) <> '#' " +
                                    "and a.accountno <> '' " +
                            "\r\n\t\t\t\t\t\t\t\t\t  and  a.id  in (select id from sscommon.STAccounts where id in (select RachunekId from fk.fk_transakcje where id = isnull(t.id, 0)))" +
                        "\r\n\t\t\t\t\t\t\t  )" +
                        "\r\n\t\t\t\t\t\t\t  ,\r\n" +
                        "\r\n\t\t\t\t\t\t\t\t  (\t  " +
                            "\r\n\t\t\t\t\t\t\t\t  select rch_numer from fk.fk_pracownicy_tmp tmp where tmp.id = p.id " +
                        "\r\n\t\t\t\t\t\t\t\t  ) " +
                        "\r\n\t\t\t\t\t\t\t  ) end as RachunekKH ,k.nazwa as KontrahentPelnaNazwa," + mySelect_CzySplit + "DATEDIFF(day, t.Termin, getdate()) as dni " +
                        ",null vat,(select sum(rej.vat)  from fk.rejvat rej where did = d.id and rej.rokDok=d.rokId) as vatzRej,isnull(   " +
                        "(select (SUM(brutto) - sum(netto)) / case when sum(netto) = 0 then 1 else isnull(sum(netto),-1) end  " +
                        "from fk.rejvat rej where did = d.id and rej.rokDok=d.rokId ),0 ) as ProporcjaVat," +
                        "isnull((select top 1 SWIFT_BIC from SSCommon.[STAccounts] ac where ac.BankingInfosGuid = stc.BankingInfoGuid),'') as SWIFT, " +
                        "case  when t.orgstrona=1 and isnull(t.termin,'')='' then 'Z B' when t.orgstrona=1 and convert(varchar(10),t.termin,120)>" +
                        "convert(varchar(10),getdate(),120) then 'Z T' when t.orgstrona=1 and convert(varchar(10),t.termin,120)<=convert(varchar(10),getdate(),120) " +
                        "then 'Z P' when t.orgstrona=0 and isnull(t.termin,'')='' then 'N B' when t.orgstrona=0 and convert(varchar(10),t.termin,120)>" +
                        "convert(varchar(10),getdate(),120) then 'N T' when t.orgstrona=0 and convert(varchar(10),t.termin,120)<=convert(varchar(10),getdate(),120) " +
                        "then 'N P' end as Stan, case t.orgStrona when 0 then (case when t.Waluta is null then t.Kwota else t.Kwota_w end)*(-1) " +
                        "when 1 then (case when t.Waluta is null then t.Kwota else t.Kwota_w end) end as Kwota," +
                        "isnull(t.Waluta,'PLN') as Waluta, case t.baza when 1 then 'P' when 2 then 'K' when 4 then 'U' else '' end as Subtyp, t.pozycja as idSlownika," +
                        " case t.baza when 1 then 'P ' when 2 then 'K ' when 4 then 'U ' else '' end + convert(varchar(10),t.pozycja) as Nr," +
                        "case t.baza when 1 then p.nazwisko+ ' '+ p.imie1 when 2 then " + PoleNazwa + " when 4 then u.nazwa else '' end as Kontrahent," +
                        "t.dSkrot+ ' '+ convert(varchar(20),dnumer) as NrEwid, dSymbol as NrDokum,Data as DataDok, " +
                        " do.dataOperacji  AS datawpr, case " +
                        " when t.synt=0 then '' when isnull(t.poz5,'')='' and isnull(t.poz4,'')='' and isnull(t.poz3,'')='' and isnull(t.poz2,'')='' and isnull(t.poz1,'')='' " +
                        "then convert(varchar(10),t.synt) when isnull(t.poz5,'')='' and isnull(t.poz4,'')='' and isnull(t.poz3,'')='' and isnull(t.poz2,'')=''" +
                        " then convert(varchar(10),t.synt)+'-'+convert(varchar(10),t.poz1) when isnull(t.poz5,'')='' and isnull(t.poz4,'')='' and isnull(t.poz3,'')='' " +
                        "then convert(varchar(10),t.synt)+'-'+convert(varchar(10),t.poz1)+'-'+convert(varchar(10),t.poz2) when isnull(t.poz5,'')='' and isnull(t.poz4,'')=''" +
                        "then convert(varchar(10),t.synt)+'-'+convert(varchar(10),t.poz1)+'-'+convert(varchar(10),t.poz2)+'-'+convert(varchar(10),t.poz3)" +
                        " when isnull(t.poz5,'')='' then convert(varchar(10),t.synt)+'-'+convert(varchar(10),t.poz1)+'-'+convert(varchar(10),t.poz2)+'-'+convert(varchar(10),t.poz3)+'-'+convert(varchar(10),t.poz4) " +
                        "when isnull(t.poz5,'')='' then convert(varchar(10),t.synt)+'-'+convert(varchar(10),t.poz1)+'-'+convert(varchar(10),t.poz2)+'-'+convert(varchar(10),t.poz3)+'-'+convert(varchar(10),t.poz4) " +
                        "else convert(varchar(10),t.synt)+'-'+convert(varchar(10),t.poz1)+'-'+convert(varchar(10),t.poz2)+'-'+convert(varchar(10),t.poz3)+'-'+convert(varchar(10),t.poz4)+'-'+convert(varchar(10),t.poz5) end as NrKonta, " +
                        "case when t.rozliczona=1 then 0 else (case t.Strona when 0 then " +
                        "(case when t.Waluta is null then t.doRozlZl else t.doRozlWal end) * (-1.0)  when 1" +
                        " then (case when t.Waluta is null then t.doRozlZl else t.doRozlWal end) end)end as Pozostalo, isnull(t.RachunekId,0) as RachunekId, " +
                        "case isnull(t.Znacznik,'') when '' then '0' else t.Znacznik end as Znacznik,"+
                        "0 as Podpisy, " +
                        "'' as idreferencjieod, 'FK' as Zrodlo from " +
                        " " + mySchemaTabeliFK + "fk_transakcje t(nolock) " +
                        "  left join " + mySchemaTabeliFK + "fk_kontrahenci k(nolock) on t.pozycja=k.pozycja and t.baza=2 " +
                        "      left join " + mySchemaTabeliFK + "fk_pracownicy p(nolock) on t.pozycja=p.pozycja and t.baza=1 " +
                        "          left join " + mySchemaTabeliFK + "fk_urzad_sk u(nolock) on t.pozycja=u.pozycja and t.baza=4  " +
                        "               left join FK.fk_dokumenty d on d.id = t.dokId and d.rokId = t.dokRok " +
                        "                 " +
                        "      left join FK.fk_zapisy z on z.dokument = t.dokId and z.rokId = t.dokRok and z.idDlaRozliczen = t.pozNum and z.strona = t.strona and z.synt = t.synt and z.poz1 = t.poz1 " +
                        " and z.poz2 = t.poz2 and z.poz3 = t.poz3 and z.poz4 = t.poz4 and z.poz5 = t.poz5 ";
                        // sWhereString is placed directly after "1 =1 and" and must be a complete
                        // SQL condition over the aliases t, k, p, u, d, z, stc and do. The
                        // document-type filter follows it.
                        mySelect_Finalowy += " " +
                        "        left join SSCommon.STContractors stc on stc.Id = k.id " +
                        "           " +
                        "          left  join  FK.fk_dokumenty_operacje do on do.dokumentId = d.id and(do.dokumentRokId = d.rokId) and(do.operacja = 'DODANO') " +
                        "           " +
                        " where 1 =1 and " + sWhereString + " " + myfiltrignazwa + " ";
            }

           
            // The built query and the caller's where text are written to the log before anything
            // runs, so the SQL is on record even when the fill later throws.
            log.Log(mySelect_Finalowy + " and 1=1 and " + sWhereString, "", "", "WpiszTransakcjeFKF", 2060);
    
            log.Log(sWhereString, "", "", "WpiszTransakcjeFKF", 2061);

            // Stays empty if the lookup below throws. The later Length > 10 test then skips the
            // LORLARIA fill.
            string sGuidLORLARIA = "";

            SqlDataAdapter Da_FKF;
            try
            {
                // The company guid is read from tbl_DaneIntegracji. A value longer than 10
                // characters is what switches the LORLARIA source on for the rest of this call.
                sGuidLORLARIA = WelvaNex.DajWartosc("select LORLARIA_GuidFirmy from tbl_DaneIntegracji");
                log.Log("Sprawdzam Guid Firmy LORLARIA" + sGuidLORLARIA, "", "", "WpiszTransakcjeFKF",2070);
                
                if (sGuidLORLARIA.Length > 10)
                {
                    log.Log("PrzepiszZEOD-Start", "", "", "WpiszTransakcjeFKF", 2073);
                    // PrzepiszZEOD is called before the LORLARIA query is prepared and filled, so
                    // whatever it writes is visible to that query.
                    PrzepiszZEOD();
                    log.Log("PrzepiszZEOD -END", "", "", "WpiszTransakcjeFKF", 2075);
                    // Wraps tbl_LORLARIA_Przelewy in a derived table so the outer where can use
                    // its columns. It adds Zrodlo 'LORLARIA' and marks a row rozliczona = 1 when
                    // its pozostalo is 0. These rows are appended to the same Transakcje table as
                    // the FK rows, so matching column names land in the same columns and any other
                    // columns are added to the table by Fill.
                    string mySelectLORLARIA = "select * from(" +
                                        "select t.*," +
                                        "'LORLARIA' as Zrodlo, " +

                                        "case when t.pozostalo <> 0 then 0 else 1 end as rozliczona" +

                                            " from tbl_LORLARIA_Przelewy t" +
                                        ") t ";

                    // Uses the same date-only string comparison as the FK branch 1, here applied
                    // to the LORLARIA termin column.
                    if (myRodzaj == 1)//zaległe
                    {
                        mySelectLORLARIA = mySelectLORLARIA + "where 1=1 and  convert(varchar(10),t.termin,120)<= convert(varchar(10), getdate(), 120)";
                    }

                    // Mirrors FK branch 2: rows with no due date or a due date after today.
                    if (myRodzaj == 2)//spłaty w terminie
                    {
                        mySelectLORLARIA = mySelectLORLARIA + "where 1=1 and (t.termin is null or convert(varchar(10),t.termin,120)>convert(varchar(10),getdate(),120))";
                    }

                    // No condition is added, so every row of tbl_LORLARIA_Przelewy is returned.
                    if (myRodzaj == 3)//wszystkie 
                    {
                        mySelectLORLARIA = mySelectLORLARIA;
                    }

                    if (myRodzaj == 4)//wg. terminu
                    {
                        // An empty LORLARIA condition becomes "1=1", so the where clause built
                        // below stays valid SQL.
                        if (sWhereStringLORLARIA == "")
                        {
                            sWhereStringLORLARIA = "1=1";
                        }

                        // Rewrites the FK contractor alias to the LORLARIA column, so one filter
                        // serves both sources. For example "k.id in (5,7)" becomes "t.kontrahent
                        // in (5,7)". Only the exact text "k.id" is rewritten.
                        sWhereStringLORLARIA = sWhereStringLORLARIA.Replace("k.id", "t.kontrahent");
                        mySelectLORLARIA = mySelectLORLARIA + " where 1=1 and " + sWhereStringLORLARIA;
                    }


                    log.Log("SQL LORLARIA: " + mySelectLORLARIA, "", "", "WpiszTransakcjeFKF", 2101);
                    // Da_LORLARIA is a form field that runs on the current company connection, not
                    // the FK connection. It is created only in this branch and filled later under
                    // the same guid-length test.
                    Da_LORLARIA = new SqlDataAdapter(mySelectLORLARIA, WelvaNex.CurrCnnStr);

                }
            }
            catch(Exception ErrBlad)
            {
                // The error is only shown, and the FK rows are still loaded below.
                MessageBox.Show("Nie udało się pobrać rozrachunków z LORLARIA");
            }

            // The FK query runs on the FK database connection string.
            Da_FKF = new SqlDataAdapter(mySelect_Finalowy, WelvaNex.BazaFKCnnStr);
            try
            {


                // Fill appends to existing tables, so old rows are cleared first to stop a reload
                // from duplicating the previous results.
                if (Ds.Tables["Rozliczenia"] != null) (Ds.Tables["Rozliczenia"]).Rows.Clear();
                if (Ds.Tables["Transakcje"] != null) (Ds.Tables["Transakcje"]).Rows.Clear();

                // A CommandTimeout of 0 lets the FK query run without a time limit.
                Da_FKF.SelectCommand.CommandTimeout = 0;

                // Creates the Transakcje table on the first call and fills it from the FK query.
                Da_FKF.Fill(Ds, "Transakcje");

                if (sGuidLORLARIA.Length > 10)
                {
                    log.Log("Start: Da_LORLARIA.Fill(Ds, Transakcje);", "", "", "WpiszTransakcjeFKF", 2121);
                    // LORLARIA rows are appended after the FK rows, so the loop below processes
                    // both sources.
                    Da_LORLARIA.Fill(Ds, "Transakcje");
                    log.Log("END: Da_LORLARIA.Fill(Ds, Transakcje);", "", "", "WpiszTransakcjeFKF", 2123);
                }

                

                // In ZnacznikiFKF mode the same adapter is reused for a second query on the
                // current company connection, which is opened explicitly here.
                if (WelvaNex.TrybyProgramu == WelvaNex.E_TrybyProgramu.ZnacznikiFKF)
                {
                    //to teraz trzeba ustawic akceptacje

                    SqlConnection cnn1 = new SqlConnection(WelvaNex.CurrCnnStr);
                    cnn1.Open();
                    // ile counts the acceptances per transaction id that are neither inactive nor
                    // withdrawn. Transactions without any such row have no Akceptacje entry and
                    // keep Podpisy 0.
                    string SelectAkceptacji = "select count(*) as ile, IdTr from tbl_Akceptacje(nolock)  where Nieaktywny = 0 and Wycofany = 0 group by IdTr";

                    // The connection and command text are switched on the adapter after the FK
                    // fill, so this order must stay. Moving it earlier would run the acceptance
                    // query in place of the transaction query.
                    Da_FKF.SelectCommand.Connection = cnn1;
                    Da_FKF.SelectCommand.CommandText = SelectAkceptacji;

                    if (Ds.Tables["Akceptacje"] != null)
                    {
                        (Ds.Tables["Akceptacje"]).Rows.Clear();
                    }

                    // Akceptacje rows are cleared first for the same reason as Transakcje: Fill
                    // would otherwise append to the previous load.
                    Da_FKF.Fill(Ds, "Akceptacje");
                }

                // The rows are taken as an array before the loop, so the loop edits field values
                // only and never changes the row set it walks.
                System.Data.DataRow[] zn1 = Ds.Tables["Transakcje"].Select();
                log.Log("Transakcje", "", "", "WpiszTransakcjeFKF", 2143);
                // The INI switch is read once here rather than once per row.
                string sPobierajZRejestru = WelvaNex.CzytajINI("PobierajVatZRejestru");
                log.Log(zn1.Length.ToString(), "", "", "WpiszTransakcjeFKF", 2145);
                foreach (System.Data.DataRow w in zn1)
                {

                    // Every row, including LORLARIA rows, must have a numeric Id, because it is
                    // used to look up both KwotyRoz and Akceptacje.
                    int id = Convert.ToInt32(w["Id"]);

                    // Ds must already contain a KwotyRoz table with idt, Kwota and ID_XXX columns.
                    // If it is missing this line throws and the catch below reports the error.
                    System.Data.DataRow[] zn = Ds.Tables["KwotyRoz"].Select("idt=" + id.ToString());

                    // Pozostalo is recomputed only for transactions that have KwotyRoz entries.
                    // All other rows keep the value calculated by the query.
                    if (zn.Length > 0)
                    {
                        log.Log("2", "", "", "WpiszTransakcjeFKF", 2160);
                        double k1 = Convert.ToDouble(zn[0]["Kwota"]);


                        // When the INI option cb_UkryjRozlZNB is "1", the row is left exactly as
                        // loaded.
                        if (WelvaNex.CzytajINI("cb_UkryjRozlZNB") == "1")
                        {

                        }

                        else
                        {
                            // The remaining amount restarts from the full signed Kwota, and every
                            // posted settlement is then taken off it.
                            w["Pozostalo"] = w["Kwota"];

                            // Loads the posted FK settlements of this one transaction together
                            // with the matching entry description. This is one database query per
                            // row that has KwotyRoz entries.
                            DataTable dz = WelvaNex.DajTabele("select *,(select opis from fk.zapisy z where dokument = r.dokId and z.idDlaRozliczen = r.poznum and z.rokid = r.dokrok) as opis from fk.fk_rozliczenia r where transakcja = " + id.ToString(), "tbl_rozliczenia", WelvaNex.BazaFKCnnStr);
                            foreach (DataRow d in dz.Rows)
                            {
                                double k = Convert.ToDouble(d["Kwota"]);

                                k = Math.Abs(k);
                                log.Log("Odejmuje kwotę z NB: " + k.ToString(), "", "", "WpiszTransakcjeFKF", 2177);
                                // Each settlement amount is used as a magnitude and moved toward
                                // zero in the current sign of Pozostalo. For example Kwota -1000
                                // with settlements 300 and 200 goes -1000, -700, -500. The sign is
                                // checked again at each step, so 100 followed by 150 and 20 goes
                                // 100, -50, -30.
                                if (Convert.ToDouble(w["Pozostalo"]) < 0) k = k * (-1);

                                w["Pozostalo"] = Convert.ToDouble(w["Pozostalo"]) - k;
                            }

                            //odejmuje nierozliczone NB
                            foreach (DataRow Rozliczenie in zn)
                            {
                                // A KwotyRoz entry is subtracted only if no posted settlement
                                // matches it. A match needs the ID_XXX taken from the settlement
                                // description to equal the entry's ID_XXX and the two signed
                                // amounts to be exactly equal as doubles. For example entries A1
                                // for 200 and B2 for 50 against one posted A1 settlement of 200
                                // subtract only the 50.
                                bool czy = true;
                                foreach (DataRow axD in dz.Rows)
                                {
                                    double kr = Convert.ToDouble(Rozliczenie["Kwota"]);
                                    double kax = Convert.ToDouble(axD["Kwota"]);
                                    string ax3 = WelvaNex.Daj_ID_XXX_ZE_SZCZEGOLOW(axD["opis"].ToString()).ToString();
                                    string ax4 = Rozliczenie["ID_XXX"].ToString();
                                    if (ax3 == ax4 && kax == kr)
                                    {
                                        czy = false;
                                    }


                                }
                                if (czy)
                                {
                                    // The same sign rule as for posted settlements applies: the
                                    // magnitude is taken off toward zero in the current sign of
                                    // Pozostalo.
                                    double k = Convert.ToDouble(Rozliczenie["Kwota"]);
                                    k = Math.Abs(k);
                                    log.Log("Odejmuje kwotę z NB: " + k.ToString(), "", "", "WpiszTransakcjeFKF", 2201);
                                    if (Convert.ToDouble(w["Pozostalo"]) < 0) k = k * (-1);

                                    w["Pozostalo"] = Convert.ToDouble(w["Pozostalo"]) - k;
                                }

                            }
                        }


                    }

                    // The Akceptacje table exists only after the fill in this same mode, which is
                    // why the lookup is under the same mode check.
                    if (WelvaNex.TrybyProgramu == WelvaNex.E_TrybyProgramu.ZnacznikiFKF)
                    {
                        int xs = (int)w["Id"];
                        // The direct cast needs the Id column to hold Int32 values. A row from
                        // another source with a different numeric type would throw here.
                        System.Data.DataRow[] zn2 = Ds.Tables["Akceptacje"].Select("IdTr =  " + xs.ToString());

                        if (zn2.Length > 0)
                        {
                            // Podpisy becomes the count of active acceptances. Without a match it
                            // keeps the 0 from the query.
                            w["Podpisy"] = Convert.ToInt32(zn2[0]["ile"]);
                        }
                    }


                        // Both values default to 0 and stay 0 when parsing fails, e.g. for DBNull,
                        // whose text is empty. Parsing follows the current culture.
                        double dPozostalo = 0;
                    double dProporcjaVat = 0;

                    double.TryParse(w["Pozostalo"].ToString(), out dPozostalo);
                    double.TryParse(w["ProporcjaVat"].ToString(), out dProporcjaVat);



                    // For split-payment rows, the VAT contained in the remaining gross amount is p
                    // * Pozostalo / (1 + p). For example Pozostalo 1230 with ProporcjaVat 0.23
                    // gives 230, and a negative Pozostalo gives a negative VAT.
                    if (w["CzySp"].ToString() == "True") w["vat"] = (dProporcjaVat * dPozostalo) / (1 + dProporcjaVat);



                    // When the INI option PobierajVatZRejestru is "1", split-payment rows take the
                    // register VAT sum instead of the computed amount, if that sum is not null.
                    if (sPobierajZRejestru == "1")
                    {
                        if (w["CzySp"].ToString() == "True")
                        {
                            // "VatzRej" finds the vatzRej column because DataTable column lookups
                            // fall back to a case-insensitive match. A null register sum leaves
                            // the computed value in place.
                            if (!string.IsNullOrEmpty(w["VatzRej"].ToString()))
                            {
                                w["vat"] = w["VatzRej"];
                            }
                        }
                    }
                }

                // Marks all edits as accepted, so the recomputed values count as the loaded state
                // and the rows are Unchanged.
                Ds.Tables["Transakcje"].AcceptChanges();
                // Starts with a filter that hides every row. Unless a permission or the
                // contractor/employee filter below replaces it, the user sees nothing.
                Ds.Tables["Transakcje"].DefaultView.RowFilter = "1=0";

                // Extra filter text from UstawFiltrRozrachunkiKontrahentPracownik; an empty string
                // means no extra condition.
                string xsd = UstawFiltrRozrachunkiKontrahentPracownik();

                // Records whether any permission branch set the filter, so the fallback at the end
                // applies only when none did.
                bool krr = false;

                // With the Zobowiazania permission, the view shows positive Kwota rows whose
                // Pozostalo is outside ±0.001. For example 0.0004 counts as settled and is hidden.
                if (WelvaNex.ZwrocUprawnienie(WelvaNex.E_Uprawnienia.Zobowiazania, DaneUsera.Uprawnienia, false))
                {
                    if (xsd == "")
                    {
                        Ds.Tables["Transakcje"].DefaultView.RowFilter = "Kwota>0.0 and (Pozostalo > 0.001 or Pozostalo < -0.001)";
                        krr = true;
                    }
                    else
                    {
                        Ds.Tables["Transakcje"].DefaultView.RowFilter = "Kwota>0.0 and " + xsd + "and (Pozostalo > 0.001 or Pozostalo < -0.001)";
                        krr = true;
                    }

                }

                // With Naleznosci the filter switches to negative Kwota rows. This replaces the
                // filter set just above, so the order of these blocks decides the result.
                if (WelvaNex.ZwrocUprawnienie(WelvaNex.E_Uprawnienia.Naleznosci, DaneUsera.Uprawnienia, false))
                {
                    if (xsd == "")
                    {
                        Ds.Tables["Transakcje"].DefaultView.RowFilter = "Kwota<0.0 and (Pozostalo > 0.001 or Pozostalo < -0.001)";
                        krr = true;
                    }
                    else
                    {
                        Ds.Tables["Transakcje"].DefaultView.RowFilter = "Kwota<0.0 and " + xsd + "and (Pozostalo > 0.001 or Pozostalo < -0.001)";
                        krr = true;
                    }
                }

                // When both permissions are held, the sign condition is dropped and only the
                // remaining-amount test and the optional extra filter apply. This overrides both
                // filters set above.
                if (WelvaNex.ZwrocUprawnienie(WelvaNex.E_Uprawnienia.Naleznosci, DaneUsera.Uprawnienia, false) && WelvaNex.ZwrocUprawnienie(WelvaNex.E_Uprawnienia.Zobowiazania, DaneUsera.Uprawnienia, false))
                {
                    if (xsd == "")
                    {
                        Ds.Tables["Transakcje"].DefaultView.RowFilter = " (Pozostalo > 0.001 or Pozostalo < -0.001)";

                        krr = true;
                    }
                    else
                    {
                        Ds.Tables["Transakcje"].DefaultView.RowFilter = " 1=1 and " + xsd + " and (Pozostalo > 0.001 or Pozostalo < -0.001)";
                        krr = true;
                    }

                }

                // Logs the filter that ended up on the view, after all permission branches have
                // run.
                log.Log("RowFilter=   " + Ds.Tables["Transakcje"].DefaultView.RowFilter, "", "", "WpiszTransakcjeFKF", 2283);

                // Without either permission, the view shows only rows matching the extra filter if
                // there is one, and otherwise keeps the hide-all filter.
                if (krr == false)
                    if (xsd != "") Ds.Tables["Transakcje"].DefaultView.RowFilter = xsd;

                Da_FKF.Dispose();
            }
            catch (Exception sqlException)
            {


                // The cursor is restored before the message box opens, so the dialog is not shown
                // under a wait cursor.
                kursor.ZerujKursor(this);

                // The error is shown and logged, not rethrown. The caller continues with whatever
                // Ds holds at this point.
                MessageBox.Show("Błąd w metodzie WpiszTransakcjeFKF : " + sqlException.Message);
                log.Log("Błąd w metodzie WpiszTransakcjeFKF : " + sqlException.Message, "", "", "WpiszTransakcjeFKF", 2300);
                
            }
            finally
            {
                // The finally block runs on both paths, so on error ZerujKursor is called a second
                // time after the catch and the FK adapter is disposed.
                kursor.ZerujKursor(this);
                kursor = null;
                Da_FKF.Dispose();
            }
        }
    }
}
