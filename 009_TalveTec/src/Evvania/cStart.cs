/*
 * Imports bank statement files into SQL Server and then opens a form. UruchomFunkcjonalnosc runs
 * three steps in a fixed order against the main database named by its connection string.
 * UruchomSQL creates any missing tables and stored procedures, SkopiujProcedurySI copies
 * procedures named like _sp_EvvaniaSI% from the integration database, and WczytajPliki does the
 * import. The integration connection string is read on each run from the newest
 * tbl_IntegracjaEvvania row, and WczytajPliki holds the lock 97, 2 on that database while it
 * works. Under that lock, every active tbl_ProcesyEvvania row names a folder whose files
 * PrzetworzPlik hands to one of eight parsers by Proces number; the parsers insert into
 * tbl_TempEvvania there, PrzepiszDoBazyFirmy copies mapped rows to the main database, and
 * _sp_KonwertujWyciagiEvvania moves them into tbl_BuforWyciagow. UruchomFunkcjonalnosc checks no
 * results, and the steps report the errors they catch in message boxes or drop them.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.Data.SqlClient;
using System.Data;
using System.Runtime.CompilerServices;
using System.IO;

namespace Evvania
{
    /// <summary>
    /// Has no fields: every method receives what it needs through its parameters, so one instance
    /// can run UruchomFunkcjonalnosc several times without carrying state from one run into the
    /// next. The static helpers MySubstring, KwotaDoZnaku and CzyDataRRRRMMDD do the fixed-position
    /// text cutting that the MT940 parsers for Proces 2, 5 and 7 depend on.
    /// </summary>
    public class cStart
    {
        public cStart()
        {
            
        }

        /// <summary>
        /// Returns a fixed caption and touches no database, file or field, so it can be called
        /// before any connection string is known.
        /// </summary>
        public string MenuTekst()
        {
            return "Import wyciągów - EVVANIA";
        }

        /// <summary>
        /// Asks the lock procedure on scn for the record given by iTyp and iId and reports whether
        /// the lock was granted. Only a scalar that converts to 0 counts as granted, and a null
        /// scalar also converts to 0. A non-zero value, a value outside the Int16 range and any SQL
        /// error all give false, because the catch below swallows them. The connection must already
        /// be open; it is taken by ref but never reassigned.
        /// </summary>
        bool LockRecord(ref SqlConnection scn, int iTyp, int iId)
        {
            bool result = false;

            try
            {

                // Both numbers are ints, so the concatenated text can hold only digits and a minus
                // sign. The first and last arguments are fixed at 1 and 2 and match the ones
                // UnLockRecord sends.
                string stLock = "exec sp_MAPLock 1, " + iTyp.ToString() + ", " + iId.ToString() + ", 2";

                SqlCommand cmdLock = new SqlCommand(stLock, scn);
                // ExecuteScalar returns the first column of the first row. Convert.ToInt16 turns
                // null into 0 and throws on DBNull or on a value beyond −32768..32767, and the
                // catch turns that into false.
                int i = Convert.ToInt16(cmdLock.ExecuteScalar());
                cmdLock.Dispose();

                result = (i == 0 ? true : false);
            }
            catch
            {
            }

            return result;
        }

        /// <summary>
        /// Releases the same lock through the unlock procedure. The mapping is the reverse of
        /// LockRecord: a non-zero scalar gives true, and 0 or any error gives false. WczytajPliki
        /// ignores the result both times it calls this: once before taking the lock and once in its
        /// finally block after processing.
        /// </summary>
        bool UnLockRecord(ref SqlConnection scn, int iTyp, int iId)
        {
            bool result = false;

            try
            {
                // Uses the same argument layout as the lock call, so the pair 97, 2 that
                // WczytajPliki passes reaches both procedures in the same positions.
                string stLock = "exec sp_MAPUnLock 1, " + iTyp.ToString() + ", " + iId.ToString() + ", 2";

                SqlCommand cmdLock = new SqlCommand(stLock, scn);
                int i = Convert.ToInt16(cmdLock.ExecuteScalar());
                cmdLock.Dispose();

                result = (i == 0 ? false : true);
            }
            catch
            {
            }

            return result;
        }

        /// <summary>
        /// Brings the main database up to the shape the rest of the class needs. Seven tables are
        /// created when absent, one column is added to tbl_BuforWyciagow, and three stored
        /// procedures are created when absent. Every statement runs on one connection through one
        /// reused command, in the order written. Apart from the ALTER, whose errors are swallowed,
        /// the first failure ends the method: the catch shows the message and the remaining
        /// statements are skipped.
        /// </summary>
        void UruchomSQL(string sConnectionString)
        {
            // The command starts with empty text. Each step below sets CommandText and then
            // executes it, so each assignment must stay paired with the execute that follows it.
            SqlConnection sqlcon = new SqlConnection(sConnectionString);
            SqlCommand sqlcom = new SqlCommand("", sqlcon);

            try
            {


                // Every CREATE TABLE here is wrapped in IF NOT EXISTS on sys.objects with type U,
                // so a table that already exists keeps its old columns. A new column for an
                // existing database therefore needs its own ALTER, as is done for KontoKH further
                // down. tbl_BuforWyciagow is the table that _sp_KonwertujWyciagiEvvania fills.
                // Kwota, Blad, SI and Status default to 0 when an insert leaves them out.
                string sql = "IF NOT EXISTS (SELECT * FROM sys.objects WHERE object_id = OBJECT_ID(N'[dbo].[tbl_BuforWyciagow]') AND type in (N'U')) \n" +
                             " BEGIN \n" +
                             " create table [dbo].[tbl_BuforWyciagow] \n" +
                             " ( \n" +
                             " \tId int identity(1,1) not null, \n" +
                             " \tDataWyciagu smalldatetime,  \n" +
                             " \tNumerWyciagu varchar(50), \n" +
                             " \tKontoBankowe varchar(50), \n" +
                             " \tIdKonta int, \n" +
                             " \tWplacajacy varchar(250), \n" +
                             " \tOpis varchar(1000), \n" +
                             " \tTyp varchar(1000), \n" +
                             " \tKwota float not null default 0.0, \n" +
                             " \tStrona int, \n" +
                             " \tKontrahent varchar(500), \n" +
                             " \tBlad bit not null default 0, \n" +
                             " \tOpisBledu varchar(100), \n" +
                             " \tFraza varchar(1000), \n" +
                             " \tIdKontrahent int, \n" +
                             " \tSzablonFK int, \n" +
                             " \tOperacja int, \n" +
                             " \tEtap int, \n" +
                             " \tSI int not null default 0, \n" +
                             " \tStatus int not null default 0 \n" +
                             " ) ON [PRIMARY] \n" +
                             " END ";

                // The connection is opened only here, inside the try, so a failure to connect is
                // reported by the same catch as a failing statement.
                sqlcon.Open();
                sqlcom.CommandText = sql;
                sqlcom.ExecuteNonQuery();

                // The conversion procedure joins tbl_Etapy on KontoBankowe equal to the mapped
                // account id and copies its Konto value into the Etap column of each buffer row.
                // Because that join is a left outer join, Etap stays null when no row matches.
                sql = "IF NOT EXISTS (SELECT * FROM sys.objects WHERE object_id = OBJECT_ID(N'[dbo].[tbl_Etapy]') AND type in (N'U')) \n" +
                             " BEGIN \n" +
                             " create table [dbo].[tbl_Etapy] \n" +
                             " ( \n" +
                             " \tId int identity(1,1) not null, \n" +
                             " \tNazwaEtapu varchar(200),  \n" +
                             " \tKonto int, \n" +
                             " \tKontoBankowe int, \n" +
                             " \tAkt bit not null default 1 \n" +
                             " ) ON [PRIMARY] \n" +
                             " END ";

                sqlcom.CommandText = sql;
                sqlcom.ExecuteNonQuery();

                // tbl_OperacjeEvvania holds up to two phrase pairs per operation. The conversion
                // procedure runs four passes in order: Fraza with FrazaDod, Fraza alone, Fraza2
                // with FrazaDod2, then Fraza2 alone. Each pass touches only rows that still have
                // no operation, so an earlier pass takes precedence. The phrases go into LIKE
                // patterns between % signs, so a % or _ inside a phrase acts as a wildcard.
                sql = "IF NOT EXISTS (SELECT * FROM sys.objects WHERE object_id = OBJECT_ID(N'[dbo].[tbl_OperacjeEvvania]') AND type in (N'U')) \n" +
                             " BEGIN \n" +
                             " create table [dbo].[tbl_OperacjeEvvania] \n" +
                             " ( \n" +
                             " \tId int identity(1,1) not null, \n" +
                             " \tOperacja varchar(200),  \n" +
                             " \tSzablonFK1 int, \n" +
                             " \tSzablonFK2 int, \n" +
                             " \tSzablonFK3 int, \n" +
                             " \tFraza varchar(100),  \n" +
                             " \tFrazaDod varchar(100),  \n" +
                             " \tFraza2 varchar(100),  \n" +
                             " \tFrazaDod2 varchar(100),  \n" +
                             " \tIdy int, \n" +
                             " \tAkt bit not null default 1 \n" +
                             " ) ON [PRIMARY] \n" +
                             " END ";

                sqlcom.CommandText = sql;
                sqlcom.ExecuteNonQuery();

                // This is the main-side staging table, and this statement runs on the main
                // connection. The parsers write to a table of the same name through the
                // integration connection string. Typ is 100 and Opis 250 characters wide, which is
                // why PrzepiszDoBazyFirmy cuts those two values before inserting. Proces is a
                // tinyint, so only values from 0 to 255 fit.
                sql = "IF NOT EXISTS (SELECT * FROM sys.objects WHERE object_id = OBJECT_ID(N'[dbo].[tbl_TempEvvania]') AND type in (N'U')) \n" +
                             " BEGIN \n" +
                             " create table [dbo].[tbl_TempEvvania] \n" +
                             " ( \n" +
                             " \tId int identity(1,1) not null, \n" +
                             " \tKonto varchar(50),  \n" +
                             " \tKontoEx varchar(50),  \n" +
                             " \tKontoKH varchar(100),  \n" +
                             " \tNumer varchar(50),  \n" +
                             " \tWplacajacy varchar(250), \n" +
                             " \tData smalldatetime, \n" +
                             " \tKwota float, \n" +
                             " \tTyp varchar(100), \n" +
                             " \tOpis varchar(250), \n" +
                             " \tProces tinyint, \n" +
                             " \tOperacjaDomyslna int, \n" +
                             " \tAkt bit not null default 1 \n" +
                             " ) ON [PRIMARY] \n" +
                             " END ";

                sqlcom.CommandText = sql;
                sqlcom.ExecuteNonQuery();

                // SkopiujProcedurySI and WczytajPliki read only ConnectionString, always from the
                // row with the highest Id. Adding a row therefore switches the integration
                // database for the next run without the old row being deleted.
                sql = "IF NOT EXISTS (SELECT * FROM sys.objects WHERE object_id = OBJECT_ID(N'[dbo].[tbl_IntegracjaEvvania]') AND type in (N'U')) \n" +
                             " BEGIN \n" +
                             " create table [dbo].[tbl_IntegracjaEvvania] \n" +
                             " ( \n" +
                             " \tId int identity(1,1) not null, \n" +
                             " \tSerwer varchar(250),  \n" +
                             " \tBaza varchar(250),  \n" +
                             " \tUzytkownik varchar(250),  \n" +
                             " \tHaslo varchar(250),  \n" +
                             " \tConnectionString varchar(2500)  \n" +
                             " ) ON [PRIMARY] \n" +
                             " END ";

                sqlcom.CommandText = sql;
                sqlcom.ExecuteNonQuery();

                // Links account ids to operations. Akt has no default and allows null, and the
                // phrase passes join with k.Akt = 1, so a link row inserted without Akt never
                // takes part in matching.
                sql = "IF NOT EXISTS (SELECT * FROM sys.objects WHERE object_id = OBJECT_ID(N'[dbo].[tbl_KontoOperacjaEvvania]') AND type in (N'U')) \n" +
                             " BEGIN \n" +
                             " create table [dbo].[tbl_KontoOperacjaEvvania] \n" +
                             " ( \n" +
                             " \tId int identity(1,1) not null, \n" +
                             " \tKonto int,  \n" +
                             " \tOperacja int,  \n" +
                             " \tAkt bit \n" +
                             " ) ON [PRIMARY] \n" +
                             " END ";

                sqlcom.CommandText = sql;
                sqlcom.ExecuteNonQuery();

                // The conversion procedure runs the procedure named in SI of each row with akt =
                // 1, through dynamic SQL of the form 'exec <SI> <Konto>'. SI must therefore hold
                // something executable, and Konto is passed as its only argument.
                sql = "IF NOT EXISTS (SELECT * FROM sys.objects WHERE object_id = OBJECT_ID(N'[dbo].[tbl_KontoSIEvvania]') AND type in (N'U')) \n" +
                             " BEGIN \n" +
                             " create table [dbo].[tbl_KontoSIEvvania] \n" +
                             " ( \n" +
                             " \tId int identity(1,1) not null, \n" +
                             " \tKonto int,  \n" +
                             " \tSI varchar(100),  \n" +
                             " \tAkt bit \n" +
                             " ) ON [PRIMARY] \n" +
                             " END ";

                sqlcom.CommandText = sql;
                sqlcom.ExecuteNonQuery();

                // Adds KontoKH to tables that were created before that column existed. On a
                // database that already has it, the ALTER fails and the empty catch swallows the
                // error; it swallows any other failure of this one statement as well. NOT NULL
                // with default '' fills existing rows with an empty string. The ALTER runs before
                // the conversion procedure is created below, because that procedure inserts into
                // KontoKH, and on an existing table the column has to be there when the procedure
                // is compiled.
                try
                {
                    sqlcom.CommandText = "alter table dbo.tbl_BuforWyciagow add KontoKH varchar(100) not null default ''";
                    sqlcom.ExecuteNonQuery();
                }
                catch
                {
                }

                // The existence test is inverted: it selects 1 when the procedure is missing and 0
                // when it exists. The branch below runs only when the result reads "1", that is,
                // on a database that lacks the procedure.
                sql = "IF NOT EXISTS (SELECT * FROM sys.objects WHERE object_id = OBJECT_ID(N'[dbo].[_sp_KonwertujWyciagiEvvania]') AND type in (N'P'))  \n" +
                            "  BEGIN  \n" +
                            " \tselect 1 \n" +
                            "  END  \n" +
                            "  else \n" +
                            "  BEGIN  \n" +
                            " \tselect 0 \n" +
                            "  END \n" +
                            " ";
                sqlcom.CommandText = sql;
                object objExists = sqlcom.ExecuteScalar();
                if (objExists.ToString() == "1")
                {
                    // This procedure is created only when it does not exist yet, so a change to
                    // this text never reaches a database that already has it. It moves active
                    // tbl_TempEvvania rows into tbl_BuforWyciagow. The inner join means rows whose
                    // KontoEx has no tbl_MapowanieKont entry are not moved, yet the last statement
                    // still sets every temp row to Akt = 0.
                    sql = "CREATE procedure [dbo].[_sp_KonwertujWyciagiEvvania]  \n" +
                            "  as  \n" +
                            "  \tset nocount on  \n" +
                            "  \tset dateformat ymd  \n" +
                            "  \t  \n" +
                            "  \tinsert into   \n" +
                            "  \t\tdbo.tbl_BuforWyciagow  \n" +
                            "  \t\t(  \n" +
                            "  \t\t\tDataWyciagu,  \n" +
                            "  \t\t\tNumerWyciagu,  \n" +
                            "  \t\t\tKontoBankowe,  \n" +
                            "  \t\t\tIdKonta,  \n" +
                            "  \t\t\tWplacajacy,  \n" +
                            "  \t\t\tOpis,  \n" +
                            "  \t\t\tTyp,  \n" +
                            "  \t\t\tBlad,  \n" +
                            "  \t\t\tOpisBledu,  \n" +
                            "  \t\t\tFraza,  \n" +
                            "  \t\t\tKwota,  \n" +
                            "  \t\t\tStrona,  \n" +
                            "  \t\t\tKontrahent,  \n" +
                            "  \t\t\tIdKontrahent,  \n" +
                            "  \t\t\tSzablonFK,  \n" +
                            "  \t\t\tOperacja,  \n" +
                            "  \t\t\tEtap,  \n" +
                            "  \t\t\tKontoKH,  \n" +
                            "  \t\t\tStatus)  \n" +
                            "  \tselect   \n" +
                            "  \t\tr.Data,  \n" +
                            "  \t\tisnull(r.numer, ''),  \n" +
                            "  \t\tr.Konto,  \n" +
                            "  \t\tk.id,  \n" +
                            "  \t\tr.Wplacajacy,  \n" +
                            "  \t\tisnull(r.Opis, ''), --opis  \n" +
                            "  \t\tisnull(r.Typ, ''), --typ  \n" +
                            "  \t\t0, --czy jest błąd  \n" +
                            "  \t\t'', --ew. opis błędu  \n" +
                            "  \t\tisnull(r.Typ + ' ' + r.Opis, ''), --fraza  \n" +
                            "  \t\tr.Kwota,  \n" +
                            "  \t\tcase when kwota > 0 then 1 else -1 end,  \n" +
                            "  \t\t'', --kontrahent  \n" +
                            "  \t\t-1, --kontrahent  \n" +
                            "  \t\t0, --nie obsługiwane  \n" +
                            "  \t\tnull, --operacja  \n" +
                            "  \t\te.Konto, --etap  \n" +
                            "  \t\tisnull(r.KontoKH, ''), --konto kontrahenta  \n" +
                            "  \t\t0  \n" +
                            "  \tfrom   \n" +
                            "  \t\ttbl_TempEvvania r   \n" +
                            "  \t\t\tinner join tbl_MapowanieKont k on r.KontoEx = k.Konto  \n" +
                            "  \t\t\t\tleft outer join tbl_Etapy e on e.KontoBankowe = k.id  \n" +
                            "  \twhere   \n" +
                            "  \t\tr.Akt = 1  \n" +
                            "  \t\t\t\t  \n" +
                            "   \t\t------------SEKCJA PROCEDURY ODPOWIEDZIALNA ZA SI-----------  \n" +
                            "  \t\t\t\t  \n" +
                            "  \t\tDECLARE _c CURSOR  \n" +
                            "  \t\tREAD_ONLY  \n" +
                            "  \t\tFOR select Konto, SI from tbl_KontoSIEvvania where akt = 1  \n" +
                            "    \n" +
                            "  \t\tOPEN _c  \n" +
                            "    \n" +
                            "  \t\tdeclare @Konto int  \n" +
                            "  \t\tset @Konto = 0  \n" +
                            "  \t\tdeclare @SI varchar(100)  \n" +
                            "  \t\tset @SI = ''  \n" +
                            "  \t\tdeclare @sql as nvarchar(4000)  \n" +
                            "  \t\tset @sql = ''  \n" +
                            "    \n" +
                            "  \t\tFETCH NEXT FROM _c INTO @Konto, @SI  \n" +
                            "  \t\tWHILE (@@fetch_status <> -1)  \n" +
                            "  \t\tBEGIN  \n" +
                            "  \t\t\tIF (@@fetch_status <> -2)  \n" +
                            "  \t\t\tBEGIN  \n" +
                            "  \t\t\t\tset @sql = 'exec ' + @SI + ' ' + CAST(@Konto as varchar(10))  \n" +
                            "  \t\t\t\texec sp_executesql @sql  \n" +
                            "  \t\t\tEND  \n" +
                            "  \t\t\tFETCH NEXT FROM _c INTO @Konto, @SI  \n" +
                            "  \t\tEND  \n" +
                            "    \n" +
                            "  \t\tCLOSE _c  \n" +
                            "  \t\tDEALLOCATE _c  \n" +
                            "    \n" +
                            "   \t\t------------FRAZY NA PODSTAWIE DODATKOWEJ KOLUMNY-----------  \n" +
                            "   \t\t  \n" +
                            "   \t\tupdate  \n" +
                            "   \t\t\tdbo.tbl_BuforWyciagow  \n" +
                            "   \t\t\t\tset  \n" +
                            "   \t\t\t\tkontrahent = u.kontrahent,  \n" +
                            "   \t\t\t\tIdKontrahent = idfk  \n" +
                            "   \t\tfrom  \n" +
                            "   \t\t\tdbo.tbl_BuforWyciagow b  \n" +
                            "   \t\t\t\tinner join dbo.tbl_Wyciagi_UzgodnieniaKtr u on b.wplacajacy = u.kontrahent \n" +
                            "   \t\twhere \n" +
                            "   \t\t\tSI = 0 \n" +
                            "   \t\t  \n" +
                            "   \t\tupdate    \n" +
                            "  \t\t\ttbl_BuforWyciagow  \n" +
                            "  \t\tset   \n" +
                            "  \t\t\tOperacja = isnull((  \n" +
                            "  \t\t\t\t\t\t\tselect top 1  \n" +
                            "  \t\t\t\t\t\t\t\to.id  \n" +
                            "  \t\t\t\t\t\t\tfrom   \n" +
                            "  \t\t\t\t\t\t\t\ttbl_OperacjeEvvania o   \n" +
                            "  \t\t\t\t\t\t\t\t\tinner join tbl_KontoOperacjaEvvania k on k.Operacja = o.Id and k.Akt = 1 and o.Akt = 1 and k.Konto = b.IdKonta and ISNULL(o.fraza, '') <> '' and ISNULL(o.frazadod, '') <> ''  \n" +
                            "  \t\t\t\t\t\t\twhere   \n" +
                            "  \t\t\t\t\t\t\t\tb.Fraza like '%' + o.Fraza + '%' and b.Fraza like '%' + o.Frazadod + '%'  \n" +
                            "  \t\t\t\t\t\t),0)  \n" +
                            "  \t\tfrom   \n" +
                            "  \t\t\ttbl_BuforWyciagow\tb  \n" +
                            "  \t\twhere    \n" +
                            "  \t\t\tISNULL(b.Fraza, '') <> '' and  \n" +
                            "  \t\t\tISNULL(b.operacja, 0) = 0  and b.SI = 0 \n" +
                            "    \n" +
                            "  \t\tupdate    \n" +
                            "  \t\t\ttbl_BuforWyciagow  \n" +
                            "  \t\tset   \n" +
                            "  \t\t\tOperacja = isnull((  \n" +
                            "  \t\t\t\t\t\t\tselect top 1  \n" +
                            "  \t\t\t\t\t\t\t\to.id  \n" +
                            "  \t\t\t\t\t\t\tfrom   \n" +
                            "  \t\t\t\t\t\t\t\ttbl_OperacjeEvvania o   \n" +
                            "  \t\t\t\t\t\t\t\t\tinner join tbl_KontoOperacjaEvvania k on k.Operacja = o.Id and k.Akt = 1 and o.Akt = 1 and k.Konto = b.IdKonta and ISNULL(o.fraza, '') <> '' and ISNULL(o.frazadod, '') = ''  \n" +
                            "  \t\t\t\t\t\t\twhere   \n" +
                            "  \t\t\t\t\t\t\t\tb.Fraza like '%' + o.Fraza + '%'   \n" +
                            "  \t\t\t\t\t\t),0)  \n" +
                            "  \t\tfrom   \n" +
                            "  \t\t\ttbl_BuforWyciagow\tb  \n" +
                            "  \t\twhere    \n" +
                            "  \t\t\tISNULL(b.Fraza, '') <> '' and  \n" +
                            "  \t\t\tISNULL(b.operacja, 0) = 0  and b.SI = 0  \n" +
                            "   \n" +
                            "     \t\tupdate     \n" +
                            "   \t\t\ttbl_BuforWyciagow   \n" +
                            "   \t\tset    \n" +
                            "   \t\t\tOperacja = isnull((   \n" +
                            "   \t\t\t\t\t\t\tselect top 1   \n" +
                            "   \t\t\t\t\t\t\t\to.id   \n" +
                            "   \t\t\t\t\t\t\tfrom    \n" +
                            "   \t\t\t\t\t\t\t\ttbl_OperacjeEvvania o    \n" +
                            "   \t\t\t\t\t\t\t\t\tinner join tbl_KontoOperacjaEvvania k on k.Operacja = o.Id and k.Akt = 1 and o.Akt = 1 and k.Konto = b.IdKonta and ISNULL(o.fraza2, '') <> '' and ISNULL(o.frazadod2, '') <> ''   \n" +
                            "   \t\t\t\t\t\t\twhere    \n" +
                            "   \t\t\t\t\t\t\t\tb.Fraza like '%' + o.Fraza2 + '%' and b.Fraza like '%' + o.Frazadod2 + '%'   \n" +
                            "   \t\t\t\t\t\t),0)   \n" +
                            "   \t\tfrom    \n" +
                            "   \t\t\ttbl_BuforWyciagow\tb   \n" +
                            "   \t\twhere     \n" +
                            "   \t\t\tISNULL(b.Fraza, '') <> '' and   \n" +
                            "   \t\t\tISNULL(b.operacja, 0) = 0  and b.SI = 0    \n" +
                            "      \n" +
                            "   \t\tupdate     \n" +
                            "   \t\t\ttbl_BuforWyciagow   \n" +
                            "   \t\tset    \n" +
                            "   \t\t\tOperacja = isnull((   \n" +
                            "   \t\t\t\t\t\t\tselect top 1   \n" +
                            "   \t\t\t\t\t\t\t\to.id   \n" +
                            "   \t\t\t\t\t\t\tfrom    \n" +
                            "   \t\t\t\t\t\t\t\ttbl_OperacjeEvvania o    \n" +
                            "   \t\t\t\t\t\t\t\t\tinner join tbl_KontoOperacjaEvvania k on k.Operacja = o.Id and k.Akt = 1 and o.Akt = 1 and k.Konto = b.IdKonta and ISNULL(o.fraza2, '') <> '' and ISNULL(o.frazadod2, '') = ''   \n" +
                            "   \t\t\t\t\t\t\twhere    \n" +
                            "   \t\t\t\t\t\t\t\tb.Fraza like '%' + o.Fraza2 + '%'    \n" +
                            "   \t\t\t\t\t\t),0)   \n" +
                            "   \t\tfrom    \n" +
                            "   \t\t\ttbl_BuforWyciagow\tb   \n" +
                            "   \t\twhere     \n" +
                            "   \t\t\tISNULL(b.Fraza, '') <> '' and   \n" +
                            "   \t\t\tISNULL(b.operacja, 0) = 0 and b.SI = 0   \n" +
                            "    \n" +
                            "  \t\tupdate tbl_BuforWyciagow set Operacja = null where Operacja = 0  \n" +
                            "  \t\tupdate tbl_BuforWyciagow set SI = 1 \n" +
                            "  \t\tupdate tbl_BuforWyciagow set Blad = 1, OpisBledu = 'Brak poprawnej identyfikacji kontrahenta w CRM' where ISNULL(Kontrahent,  '') <> '' and ISNULL(IdKontrahent, 0) = 0 \n" +
                            "   \n" +
                            "  \t    update tbl_TempEvvania set Akt = 0 \n" +
                            " ";

                    // The CREATE runs as a batch of its own, because CREATE PROCEDURE must be the
                    // first statement of a batch; that is also why the existence check is a
                    // separate command. After the insert, the procedure runs each active SI
                    // procedure and fills Kontrahent and IdKontrahent where Wplacajacy matches
                    // tbl_Wyciagi_UzgodnieniaKtr. It then runs the phrase passes on rows with SI =
                    // 0, turns Operacja 0 back into null, sets SI = 1 on every buffer row, and
                    // flags rows that have a Kontrahent but no IdKontrahent as errors.
                    sqlcom.CommandText = sql;
                    sqlcom.ExecuteNonQuery();
                }

                // Same inverted test for the procedure that clones the template. The copier can be
                // created before the template because it reads the template text only when it is
                // executed.
                sql = "IF NOT EXISTS (SELECT * FROM sys.objects WHERE object_id = OBJECT_ID(N'[dbo].[_sp_CreateTemplateSIEvvania]') AND type in (N'P'))  \n" +
                                "  BEGIN  \n" +
                                " \tselect 1 \n" +
                                "  END  \n" +
                                "  else \n" +
                                "  BEGIN  \n" +
                                " \tselect 0 \n" +
                                "  END \n" +
                                " ";
                sqlcom.CommandText = sql;
                objExists = sqlcom.ExecuteScalar();
                if (objExists.ToString() == "1")
                {
                    // Builds a new procedure by copying the text of _sp_TemplateSIEvvania, whose first
                    // 150 characters must contain the marker "Wzorzec procedury". It then replaces the
                    // template's name with @sNazwaProc and executes the result. The template
                    // created below carries that marker in its header, so this only works while
                    // exactly that marker stays within its first 150 characters.
                    sql = "create procedure [dbo].[_sp_CreateTemplateSIEvvania] @sNazwaProc nvarchar(1000)  \n" +
                                        "  as  \n" +
                                        "  \tset nocount on  \n" +
                                        "  \tdeclare @t as nvarchar(max)  \n" +
                                        "    \n" +
                                        "  \tSELECT @t  = definition  \n" +
                                        "  \t\tFROM sys.sql_modules  \n" +
                                        "  \t\tWHERE OBJECTPROPERTY(object_id, 'IsProcedure') = 1  \n" +
                                        "  \t\tAND substring(definition, 1, 150) like '%Wzorzec procedury%' \n" +
                                        "  \t\tAND object_id = OBJECT_ID(N'[dbo].[_sp_TemplateSIEvvania]') \n" +
                                        "  \n" +
                                        "  \tset @t = replace(@t,'_sp_TemplateSIEvvania',@sNazwaProc)  \n" +
                                        "    \n" +
                                        "  \texec sp_executesql @t  \n" +
                                        " ";
                    sqlcom.CommandText = sql;
                    sqlcom.ExecuteNonQuery();
                }

                // The template is created last. _sp_CreateTemplateSIEvvania looks it up by name
                // and marker when it runs, so the template must exist before the copier is
                // executed.
                sql = "IF NOT EXISTS (SELECT * FROM sys.objects WHERE object_id = OBJECT_ID(N'[dbo].[_sp_TemplateSIEvvania]') AND type in (N'P'))  \n" +
                                          "  BEGIN  \n" +
                                          " \tselect 1 \n" +
                                          "  END  \n" +
                                          "  else \n" +
                                          "  BEGIN  \n" +
                                          " \tselect 0 \n" +
                                          "  END \n" +
                                          " ";
                sqlcom.CommandText = sql;
                objExists = sqlcom.ExecuteScalar();
                if (objExists.ToString() == "1")
                {
                    // This is the template body that _sp_CreateTemplateSIEvvania copies. Its
                    // marker comment and its name are what that procedure searches for and
                    // replaces, so neither can change without changing the copier too.
                    sql = "create procedure _sp_TemplateSIEvvania @IdKonta int  \n" +
                        " as \n" +
                        " \tset nocount on \n" +
                        " \tset dateformat ymd \n" +
                        "  \n" +
                        "  ---Wzorzec procedury------ \n" +
                        " ---Definicja procedury kopiowana jako SI----\n" +
                        "  ---Należy dodac kod uzupełniajacy pola w tabeli tbl_BuforWyciagow----\n" +
                        "  \n" +
                        "  \n" +
                        "  \n" +
                        "  \n" +
                        " \tSELECT '' \n" +
                        " ";
                    // Runs only when the template is absent, so edits made to a template already
                    // on the server are kept.
                    sqlcom.CommandText = sql;
                    sqlcom.ExecuteNonQuery();
                }


                // Closing here covers the success path. The finally block checks the state again,
                // so the connection is still released when a statement fails part way through.
                sqlcon.Close();
            }
            catch (Exception e)
            {
                // Shows the error and returns normally, so UruchomFunkcjonalnosc still calls
                // SkopiujProcedurySI and WczytajPliki even when the schema could not be brought up
                // to date.
                MessageBox.Show("Napotkano błąd: " + e.Message);
            }
            finally
            {
                if (sqlcon.State == ConnectionState.Open) sqlcon.Close();
                sqlcon.Dispose();
                sqlcom.Dispose();
            }
        }

        /// <summary>
        /// Entry point for one import run. The three steps run in a fixed order on the main
        /// database, and their results are not checked, so the form is created and shown after them
        /// even when a step reported an error. Every path that reaches the end returns true. fr0
        /// becomes the MDI parent, so it has to be an MDI container. sConnectionStringFKF and dDel
        /// are passed on only to the form.
        /// </summary>
        public bool UruchomFunkcjonalnosc(string sConnectionString, Form fr0, string sConnectionStringFKF, Delegate dDel)
        {
            // Runs first because the two following steps read tbl_IntegracjaEvvania and run
            // _sp_KonwertujWyciagiEvvania, and this call creates both on a new database.
            UruchomSQL(sConnectionString);

            // Runs before WczytajPliki, whose last step executes _sp_KonwertujWyciagiEvvania. That
            // procedure calls the procedures listed in tbl_KontoSIEvvania, so any of them copied
            // here is already current when the conversion runs.
            SkopiujProcedurySI(sConnectionString);

            // Parses the files, copies the staged rows to the main database and runs the
            // conversion, so tbl_BuforWyciagow already holds this run's rows when the form is
            // created below.
            WczytajPliki(sConnectionString);

            // The form receives both connection strings and the delegate. This class keeps no
            // reference to the form after Show.
            frm_BuforPrzelewow frm_1 = new frm_BuforPrzelewow(sConnectionString, fr0, sConnectionStringFKF, dDel);
            frm_1.MdiParent = fr0;
            frm_1.Show();


            return true;
        }

        /// <summary>
        /// Copies every procedure named like _sp_EvvaniaSI% from the database named in the newest
        /// tbl_IntegracjaEvvania row into the main database. An existing procedure with the same
        /// name is dropped and created again from the source definition. The method returns
        /// silently when the main connection fails, when there is no connection string, or on the
        /// first failing procedure.
        /// </summary>
        private void SkopiujProcedurySI(string sConnectionString)
        {

            // The connection is opened in a try of its own, so an unreachable main database makes
            // the method return at once without any message.
            SqlConnection cnMain = new SqlConnection(sConnectionString);
            string sConString = "";

            try
            {
                cnMain.Open();
            }
            catch
            {
                return;
            }

            // Reads the integration connection string from the newest row; TOP 1 with ORDER BY id
            // DESC picks the highest Id.
            SqlCommand cmdConMain = new SqlCommand("select top 1 ConnectionString from dbo.tbl_IntegracjaEvvania order by id desc", cnMain);


            try
            {
                // ExecuteScalar gives null when the table has no rows, and a DBNull value becomes
                // an empty string through ToString. So an empty table, a null ConnectionString and
                // an empty ConnectionString all end the method here.
                object objConString = cmdConMain.ExecuteScalar();
                if (objConString == null) return;
                if (objConString.ToString() == "") return;
                sConString = objConString.ToString();
            }
            catch
            {
                return;
            }

            string sKwerenda = "";
            DataSet ds = new DataSet();
            try
            {
                // Lists every procedure in the integration database whose name matches the
                // pattern, together with its full definition text. In LIKE the underscore matches
                // any single character, so the first character of a matching name is not checked.
                sKwerenda = "SELECT \r\n  \t\t                        m.definition,\r\n  \t\t                        o.name  \r\n  \t                        FROM \r\n  \t\t                        sys.sql_modules m \r\n  \t\t\t                        inner join sys.objects o on m.object_id = o.object_id \r\n  \t                        WHERE \r\n  \t\t                        OBJECTPROPERTY(m.object_id, 'IsProcedure') = 1 and \r\n\t\t                        o.name like '_sp_EvvaniaSI%' ";
                // This adapter opens its own connection from the connection string for the Fill
                // and closes it again, so cnMain takes no part in reading the source.
                SqlDataAdapter sda = new SqlDataAdapter(sKwerenda, sConString);
                // If Fill fails, the empty catch below leaves ds without a Procedury table. The
                // loop then throws on the absent table, and its catch returns, so nothing is
                // copied.
                sda.Fill(ds, "Procedury");
            }
            catch
            {
            }

            try
            {

                // Select() with no filter returns every row, so the loop runs once per procedure
                // found. The same command object serves the existence check, the drop and the
                // create in turn, which is why its parameters are cleared before each new text.
                foreach (DataRow dr in ds.Tables["Procedury"].Select())
                {

                    string sProcName = (string)dr["name"];

                    cmdConMain.Parameters.Clear();
                    // Looks up sys.objects by name alone, so an object of any type with that name
                    // leads to the drop-and-create branch. The query returns that object's
                    // object_id, or 0 when nothing matches.
                    cmdConMain.CommandText = "if exists (select * from sys.objects where name = @ProcName) begin select Object_Id from sys.objects where name = @ProcName end else begin select 0 end";
                    cmdConMain.Parameters.AddWithValue("@ProcName", sProcName);
                    object objExist = cmdConMain.ExecuteScalar();
                    if (objExist.ToString() == "0")
                    {
                        // The definition from sys.sql_modules is the full CREATE PROCEDURE text,
                        // so executing it creates the procedure in the main database under the
                        // name written in that text.
                        sKwerenda = (string)dr["definition"];
                        cmdConMain.Parameters.Clear();
                        cmdConMain.CommandText = sKwerenda;
                        cmdConMain.ExecuteNonQuery();
                    }
                    else
                    {
                        cmdConMain.Parameters.Clear();
                        // The name is concatenated into DROP PROCEDURE exactly as read from the
                        // source database. The drop and the create are two separate statements
                        // with no transaction, so when the create fails the procedure stays
                        // dropped.
                        sKwerenda = "drop procedure " + sProcName;
                        cmdConMain.CommandText = sKwerenda;
                        cmdConMain.ExecuteNonQuery();

                        sKwerenda = (string)dr["definition"];
                        cmdConMain.CommandText = sKwerenda;
                        cmdConMain.ExecuteNonQuery();
                    }
                }
            }
            catch
            {
                return;
            }
            finally
            {
                // Only this try has a finally, so the connection is closed here after the copy
                // loop, whether the loop finished or stopped at its first error.
                cnMain.Close();
            }
        }

        /// <summary>
        /// Reads the integration connection string from the newest tbl_IntegracjaEvvania row. It
        /// parses the files of every active tbl_ProcesyEvvania entry into the integration database,
        /// copies them to the main database, and finally runs the conversion procedure on the main
        /// database. The conversion runs even when no connection string is configured or when the
        /// lock is refused.
        /// </summary>
        void WczytajPliki(string sConnectionString)
        {
            // cnMain stays open for the whole method. cnFirma is created only when an integration
            // connection string is configured.
            SqlConnection cnMain = new SqlConnection(sConnectionString);
            SqlConnection cnFirma = null;

            try
            {
                cnMain.Open();
            }
            catch
            {
                // A main database that cannot be opened ends the method silently, without
                // processing files or running the conversion.
                return;
            }

            // The same command object is used first for this query on cnMain. Later its Connection
            // is switched and it lists the processes on the integration database.
            SqlCommand cmdConMain = new SqlCommand("select top 1 * from dbo.tbl_IntegracjaEvvania order by id desc", cnMain);
            string sConString = "";

            try
            {
                SqlDataReader dr = cmdConMain.ExecuteReader();

                if (dr.Read())
                {
                    // GetString throws when ConnectionString is null. That exception reaches the
                    // outer catch, which shows a message and skips both the file processing and
                    // the conversion. When the table has no row, sConString stays empty.
                    sConString = dr.GetString(dr.GetOrdinal("ConnectionString"));
                }

                dr.Close();

                // With no connection string the whole import block is skipped, but the conversion
                // below still runs on the main database over whatever is already staged there.
                if (sConString != "")
                {
                    // cnFirma is opened outside the inner try, so a failed open goes to the outer
                    // catch and the conversion does not run.
                    cnFirma = new SqlConnection(sConString);
                    cnFirma.Open();

                    // An unlock is sent first and its result is ignored, so the lock attempt that
                    // follows decides whether this run may go on. The pair 97, 2 is the only lock
                    // key used in this class: for this call, for the lock and for the final
                    // unlock.
                    UnLockRecord(ref cnFirma, 97, 2);

                    // When the lock is refused, both connections are closed and the method returns
                    // at once, without processing files and without running the conversion.
                    if (!LockRecord(ref cnFirma, 97, 2))
                    {
                        cnMain.Close();
                        cnFirma.Close();
                        return;
                    }

                    try
                    {

                        // cmdConMain can be reused because the reader from the first query was
                        // closed above. After this switch the command works on the integration
                        // database.
                        cmdConMain.Connection = cnFirma;
                        cmdConMain.CommandText = "select * from dbo.tbl_ProcesyEvvania where akt = 1";
                        // The reader stays open on cnFirma while files are parsed. Each parser
                        // opens its own connection from sConString, so the open reader does not
                        // block their inserts.
                        dr = cmdConMain.ExecuteReader();
                        while (dr.Read())
                        {
                            string sSciezkaPliku = dr.GetString(dr.GetOrdinal("SciezkaPliku"));
                            // Proces is read as SqlInt32. Its ToString gives the digits, or the
                            // text Null for a SQL null. Null matches no case in PrzetworzPlik, so
                            // the files of such a process are archived without being parsed.
                            string sProces = dr.GetSqlInt32(dr.GetOrdinal("Proces")).ToString();
                            // The row Id travels as sOperacja and ends up in OperacjaDomyslna of
                            // each staged row. It is spliced into the SQL text directly, both by
                            // PrzygotujWstawienieTemp and by PrzetworzPlikProces3.
                            string sOperacja = dr.GetSqlInt32(dr.GetOrdinal("Id")).ToString();

                            PrzetworzPlikiZLokalizacji(sSciezkaPliku, sProces, sOperacja, sConString);
                        }

                        dr.Close();

                        // Copying to the main database happens once, after every process and its
                        // files are done, and still under the lock.
                        PrzepiszDoBazyFirmy(ref cnMain, ref cnFirma);
                    }
                    catch (Exception e)
                    {
                        // Shows any error from parsing or copying. The finally still releases the
                        // lock, and the conversion below still runs.
                        MessageBox.Show("W czasie przetwarzania plików napotkano błąd: " + e.Message, "Przetwarzanie plików  danych...", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                    finally
                    {
                        UnLockRecord(ref cnFirma, 97, 2);
                        cnFirma.Close();
                    }
                }

                // The conversion runs on cnMain, which UruchomSztucznaInteligencje closes and
                // disposes. The Close in the finally below then finds the connection already
                // closed.
                UruchomSztucznaInteligencje(ref cnMain);
            }
            catch (Exception e)
            {
                MessageBox.Show("Podczas przetwarzania plików napotkano błąd: " + e.Message, "Przetwarzanie plików...", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            finally
            {
                cnMain.Close();
            }

        }

        /// <summary>
        /// Copies the active rows of tbl_TempEvvania on the integration database into
        /// tbl_TempEvvania on the main database. Only rows whose KontoEx matches an active Konto in
        /// tbl_MapowanieKont are copied. The parameter names are swapped against the caller: xCon
        /// is the main connection and xConMain is the integration connection. Every copied source
        /// Id is first written to dbo.ids. One transaction at the end then sets those source rows
        /// to akt = 0 and empties dbo.ids, so a row is marked done only after the insert on the
        /// main side has run.
        /// </summary>
        void PrzepiszDoBazyFirmy(ref SqlConnection xCon, ref SqlConnection xConMain)
        {

            // Before copying, rows still active in the integration staging table are deleted when
            // characters 3 to 18 of Konto equal one of four listed values and Data is earlier than
            // a fixed cutoff. Those rows are never copied or marked done. The command object is
            // reused afterwards for the inserts into dbo.ids and for the final transaction, all on
            // the integration connection.
            SqlCommand cmdClear = new SqlCommand("delete from dbo.tbl_TempEvvania where akt = 1 and substring(konto, 3,16) in " +
" ('1160224485471010', '1160224485472010','1160224486371010','1160224487171010') " +
"and data < convert(smalldatetime,'2014-09-15') ", xConMain);
            cmdClear.ExecuteNonQuery();

            // KontoToRel repeats kontoex under a second name so the relation below can use it as
            // its child column.
            SqlDataAdapter sda = new SqlDataAdapter("Select *, kontoex as KontoToRel from dbo.tbl_TempEvvania where akt = 1", xConMain);
            DataSet ds = new DataSet();
            sda.Fill(ds, "Main");

            // Points the adapter at the main database to load the active account mappings. Fill
            // opens and closes the connection itself only when it is closed, and cnMain is already
            // open here.
            sda.SelectCommand.Connection = xCon;
            sda.SelectCommand.CommandText = "select * from tbl_MapowanieKont where akt = 1";
            sda.Fill(ds, "Firma");

            sda.SelectCommand.CommandText = "select * from tbl_TempEvvania";
            // FillSchema with no table name adds a table called "Table" that has the main
            // database's tbl_TempEvvania columns. The rows built below go into that table.
            sda.FillSchema(ds, SchemaType.Source);

            DataColumn dcParent;
            DataColumn dcChild = ds.Tables["Main"].Columns["KontoToRel"];
            dcParent = ds.Tables["Firma"].Columns["Konto"];

            // createConstraints is false, so Konto need not be unique among the mappings, and
            // staged rows without a mapping are allowed. Such rows have no parent, so the loop
            // never visits them. When two active mappings share a Konto, each returns the same
            // staged rows, so those rows are added twice and recorded twice in dbo.ids.
            DataRelation rel1 = new DataRelation("REL_Main_Firma", dcParent, dcChild, false);
            ds.Relations.Clear();
            ds.Relations.Add(rel1);


            DataRow[] drs = ds.Tables["Firma"].Select();
            foreach (DataRow dr in drs)
            {
                DataRow[] drChilds = dr.GetChildRows(rel1);
                foreach (DataRow drCh in drChilds)
                {
                    DataRow drInsert = ds.Tables["Table"].NewRow();
                    // Akt is copied but never sent: the insert command below has no Akt parameter
                    // and writes 1 into Akt directly.
                    drInsert["Akt"] = drCh["Akt"];
                    drInsert["Numer"] = drCh["Numer"];
                    drInsert["Konto"] = drCh["Konto"];
                    drInsert["KontoEx"] = drCh["KontoEx"];
                    drInsert["KontoKH"] = drCh["KontoKH"];
                    drInsert["Wplacajacy"] = drCh["Wplacajacy"];
                    drInsert["Data"] = drCh["Data"];
                    drInsert["Kwota"] = drCh["Kwota"];
                    drInsert["Proces"] = drCh["Proces"];
                    // Typ is cut to 100 characters and Opis to 250 to fit the column widths of
                    // tbl_TempEvvania. Convert.ToString turns DBNull into "", so Length is safe on
                    // empty values.
                    string sWartosc = Convert.ToString(drCh["Typ"]);
                    if (sWartosc.Length > 100)
                        drInsert["Typ"] = sWartosc.Substring(0, 100);
                    else
                        drInsert["Typ"] = sWartosc;
                    sWartosc = Convert.ToString(drCh["Opis"]);
                    if (sWartosc.Length > 250)
                        drInsert["Opis"] = sWartosc.Substring(0, 250);
                    else
                        drInsert["Opis"] = sWartosc;
                    drInsert["OperacjaDomyslna"] = drCh["OperacjaDomyslna"];

                    ds.Tables["Table"].Rows.Add(drInsert);

                    // The source Id is recorded on the integration database as soon as its row is
                    // built, one statement per row, and before any insert on the main side. Its
                    // text is concatenated into the statement as it stands.
                    cmdClear.CommandText = "insert into dbo.ids (id) values ( " + drCh["Id"].ToString() + ")";
                    cmdClear.ExecuteNonQuery();
                }
            }

            // The insert command is set up only now, after the rows are built. Its parameters take
            // their values from the same-named columns of each Added row in Table.
            sda.InsertCommand = new SqlCommand();

            sda.InsertCommand.CommandText = "INSERT INTO tbl_TempEvvania (Numer, Opis, Konto,KontoEx, KontoKH, Wplacajacy, Data, Kwota, Typ, Proces, OperacjaDomyslna, Akt) " +
                                         "VALUES (@Numer, @Opis, @Konto, @KontoEx, @KontoKH, @Wplacajacy, @Data, @Kwota, @Typ, @Proces, @OperacjaDomyslna, 1);";
            sda.InsertCommand.Parameters.Add(new SqlParameter("@Konto", System.Data.SqlDbType.VarChar, 50, "Konto"));
            // A value longer than its parameter's Size is cut to that size when sent, so KontoKH
            // arrives with at most 50 characters although the main-side column allows 100.
            sda.InsertCommand.Parameters.Add(new SqlParameter("@KontoKH", System.Data.SqlDbType.VarChar, 50, "KontoKH"));
            sda.InsertCommand.Parameters.Add(new SqlParameter("@Numer", System.Data.SqlDbType.VarChar, 50, "Numer"));
            sda.InsertCommand.Parameters.Add(new SqlParameter("@KontoEx", System.Data.SqlDbType.VarChar, 50, "KontoEx"));
            sda.InsertCommand.Parameters.Add(new SqlParameter("@Wplacajacy", System.Data.SqlDbType.VarChar, 250, "Wplacajacy"));
            sda.InsertCommand.Parameters.Add(new SqlParameter("@Opis", System.Data.SqlDbType.VarChar, 250, "Opis"));
            sda.InsertCommand.Parameters.Add(new SqlParameter("@Data", System.Data.SqlDbType.SmallDateTime, 4, "Data"));
            sda.InsertCommand.Parameters.Add(new SqlParameter("@Kwota", System.Data.SqlDbType.Float, 8, "Kwota"));
            sda.InsertCommand.Parameters.Add(new SqlParameter("@Typ", System.Data.SqlDbType.VarChar, 100, "Typ"));
            sda.InsertCommand.Parameters.Add(new SqlParameter("@Proces", System.Data.SqlDbType.TinyInt, 2, "Proces"));
            sda.InsertCommand.Parameters.Add(new SqlParameter("@OperacjaDomyslna", System.Data.SqlDbType.Int, 4, "OperacjaDomyslna"));
            sda.InsertCommand.Connection = xCon;

            // Every row in Table was added through NewRow and Rows.Add, so Update runs the insert
            // command once for each of them on the main connection.
            sda.Update(ds, "Table");
            // The rows in Main are unchanged since Fill accepted them, so this call sends no
            // commands.
            sda.Update(ds, "Main");

            // Marks the copied source rows as done and empties dbo.ids in one transaction on the
            // integration database, so the two steps succeed or fail together. The update reads
            // the whole of dbo.ids, so any Id already there is marked as well.
            cmdClear.CommandText = "begin tran " +
                                   "update dbo.tbl_TempEvvania set akt  = 0 where id in (select id from dbo.ids) " +
                                   "delete from dbo.ids " +
                                   "commit tran";
            cmdClear.ExecuteNonQuery();

        }

        /// <summary>
        /// Returns the text from iStart to the end, or an empty string when iStart is at or past
        /// the end. A negative iStart passes the length test and makes Substring throw, because
        /// this overload has no catch.
        /// </summary>
        string MySubstring(string sTekst, int iStart)
        {
            if (sTekst.Length > iStart)
            {
                return sTekst.Substring(iStart);
            }
            else
                return "";
        }

        /// <summary>
        /// True when the eight characters from od are all digits, a date written as yyyyMMdd.
        /// </summary>
        private static bool CzyDataRRRRMMDD(string sTekst, int od)
        {
            string d = MySubstring(sTekst, od, 8);
            return d.Length == 8 && d.All(char.IsDigit);
        }

        /// <summary>
        /// Returns up to iLength characters starting at iStart, the rest of the text when fewer
        /// remain, or an empty string when iStart is at or past the end. Any exception, such as
        /// from a negative start or length or a null text, also gives an empty string. For example,
        /// MySubstring("ABCDEF", 4, 5) returns "EF", and a length of −14 returns "". The MT940
        /// parsers rely on this when a comma search fails and the computed length turns negative.
        /// </summary>
        public static string MySubstring(string sTekst, int iStart, int iLength)
        {
            try
            {
                if (sTekst.Length > iStart)
                {
                    if (sTekst.Length > (iStart + iLength))
                    {
                        return sTekst.Substring(iStart, iLength);
                    }
                    else
                        return sTekst.Substring(iStart);
                }
                else
                    return "";

            }
            catch
            {
                return "";
            }
        }

        /// <summary>
        /// Keeps the leading run of digits, dots and commas and stops at the first other character.
        /// For example, "1234,56NTRF" gives "1234,56". "-12" gives an empty string because the
        /// minus sign is not kept, and an empty input gives an empty string.
        /// </summary>
        public static string KwotaDoZnaku(string Znaki)
        {
            string sWynik = "";

            for (int i = 0; i < Znaki.Length; i++)
            {
                string sTekst = Znaki.Substring(i, 1);
                if (sTekst == "0" || sTekst == "1" || sTekst == "2" || sTekst == "3" || sTekst == "4" || sTekst == "5" || sTekst == "6" || sTekst == "7" || sTekst == "8" || sTekst == "9" || sTekst == "." || sTekst == "," )
                {
                    sWynik = sWynik + sTekst;
                }
                else
                    return sWynik;
            }

            return sWynik;

        }

        /// <summary>
        /// Fills the insert for tbl_TempEvvania. sOperacja is placed into the SQL text as it
        /// stands, so it must be a plain integer; callers pass the Id of the tbl_ProcesyEvvania
        /// row. Data and Kwota are sent as strings, so the server converts them: Data must be
        /// yyyy-MM-dd and Kwota must use '.' as the decimal mark, for example "-1234.56".
        /// </summary>
        private static void PrzygotujWstawienieTemp(SqlCommand sqlComm, string sKontoKH, string sNumer, string sKonto, string sKontoEx, string sWplacajacy, string sData, string sKwota, string sTyp, string sOpis, int iProces, string sOperacja)
        {
            sqlComm.CommandText = "insert into tbl_TempEvvania (KontoKH, Numer, Konto, KontoEx, Wplacajacy, Data, Kwota, Typ, Opis, Proces, OperacjaDomyslna, Akt) values (@KontoKH, @Numer, @Konto, @KontoEx, @Wplacajacy, @Data, @Kwota, @Typ, @Opis, @Proces, " + sOperacja + ", 1)";
            // The same command is reused for every row of a file, so the previous row's parameters
            // are cleared before the new set is added.
            sqlComm.Parameters.Clear();
            sqlComm.Parameters.AddWithValue("@KontoKH", sKontoKH);
            sqlComm.Parameters.AddWithValue("@Numer", sNumer);
            sqlComm.Parameters.AddWithValue("@Konto", sKonto);
            sqlComm.Parameters.AddWithValue("@KontoEx", sKontoEx);
            sqlComm.Parameters.AddWithValue("@Wplacajacy", sWplacajacy);
            sqlComm.Parameters.AddWithValue("@Data", sData);
            sqlComm.Parameters.AddWithValue("@Kwota", sKwota);
            sqlComm.Parameters.AddWithValue("@Typ", sTyp);
            sqlComm.Parameters.AddWithValue("@Opis", sOpis);
            sqlComm.Parameters.AddWithValue("@Proces", iProces);
        }

        /// <summary>
        /// Runs _sp_KonwertujWyciagiEvvania on the main database with a 6000-second timeout. The
        /// procedure works through all SI procedures and phrase passes in one call. The connection
        /// passed in is always closed and disposed here, whatever the outcome.
        /// </summary>
        private void UruchomSztucznaInteligencje(ref SqlConnection xCon)
        {
            SqlCommand cmd = new SqlCommand("exec _sp_KonwertujWyciagiEvvania", xCon);
            try
            {

                // 6000 seconds is 100 minutes. The call is synchronous and returns only when the
                // procedure, including every SI procedure it calls, has finished.
                cmd.CommandTimeout = 6000;
                cmd.ExecuteNonQuery();



                xCon.Close();
            }
            catch (Exception e)
            {
                MessageBox.Show("Napotkano błąd: " + e.Message);
            }
            finally
            {
                if (xCon.State == ConnectionState.Open) xCon.Close();
                xCon.Dispose();
                cmd.Dispose();
            }
        }

        /// <summary>
        /// Handles every file directly in sPath, not in subfolders, in the order GetFiles returns
        /// them. Each file is probed for exclusive access and marked read-only while it is parsed,
        /// then unmarked and moved into sPath\Archiwum. A problem with one file is shown and the
        /// loop goes on with the next; a problem reading the folder itself is shown by the outer
        /// catch.
        /// </summary>
        private void PrzetworzPlikiZLokalizacji(string sPath, string sProces, string sOperacja, string sConString)
        {

            try
            {
                DirectoryInfo di = new DirectoryInfo(sPath);

                FileInfo[] files = di.GetFiles();

                System.Collections.IEnumerator iEnum = files.GetEnumerator();


                while (iEnum.MoveNext())
                {
                    FileInfo f = (FileInfo)iEnum.Current;

                    try
                    {
                        // FileInfo.Open with only a mode opens for reading and writing with no
                        // sharing, so this fails while another process has the file open. The
                        // stream is closed at once and serves only as that probe.
                        FileStream fs = f.Open(FileMode.Open);
                        fs.Close();

                        // A file that is already read-only is left in place and reported. Because
                        // the flag is set before parsing, a run that reaches the same file while
                        // it is being parsed skips it here.
                        if (!f.IsReadOnly)
                        {
                            f.IsReadOnly = true;
                            // Errors inside a parser's main loop are caught by that parser, so a
                            // file whose parsing stopped part way is still unmarked and archived.
                            // Rows inserted before the error stay staged.
                            PrzetworzPlik(f, sProces, sOperacja, sConString);
                            f.IsReadOnly = false;
                            // Archiving needs an existing Archiwum folder under sPath. Without it
                            // MoveTo throws and the catch below reports the file, which by then is
                            // no longer read-only and stays in the folder, so the next run parses
                            // it again.
                            PrzeniesPlikDoArchiwum(sPath, f);
                        }
                        else
                        {
                            MessageBox.Show("Przetworzenie pliku: " + f.Name + " nie jest możliwe ze względu na stasus 'Tylko do odczytu'. Proszę sprawdzić czy plik nie został otwarty w innym programie lub nie jest przetwarzany przez innego użytkownika"
                                , "Uwaga....", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        }

                    }
                    catch
                    {
                        MessageBox.Show("Przetworzenie pliku: " + f.Name + " nie jest możliwe. Proszę sprawdzić czy plik nie został otwarty w innym programie lub nie jest przetwarzany przez innego użytkownika"
                            , "Uwaga....", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                }

            }
            catch (Exception e)
            {
                MessageBox.Show(e.Message);
            }
        }

        /// <summary>
        /// Builds the target name as the original name plus a timestamp; for example, a file named
        /// wyciag.sta archived at 14:05:09 gets the name wyciag.sta_yyyyMMdd_02_5_09. hh uses the
        /// 12-hour clock and m has no leading zero. So the same name archived at 02:05:09 and at
        /// 14:05:09 on one day gives the same target, and MoveTo then throws because that file
        /// already exists.
        /// </summary>
        private void PrzeniesPlikDoArchiwum(string sPath, FileInfo f)
        {

            string sPLik = sPath + "\\Archiwum\\" + f.Name + "_" + DateTime.Now.ToString("yyyyMMdd_hh_m_ss");
            f.MoveTo(sPLik);

        }

        /// <summary>
        /// Selects the parser from the Proces value of tbl_ProcesyEvvania. Any value other than 1
        /// to 8 does nothing, but the file is still moved to the archive by the caller.
        /// </summary>
        private void PrzetworzPlik(FileInfo f, string sProces, string sOperacja, string sConString)
        {

            switch (sProces)
            {
                case "1":
                    PrzetworzPlikProces1(f, sOperacja, sConString);
                    break;
                case "2":
                    PrzetworzPlikProces2(f, sOperacja, sConString);
                    break;
                case "3":
                    PrzetworzPlikProces3(f, sOperacja, sConString);
                    break;
                case "4":
                    PrzetworzPlikProces4(f, sOperacja, sConString);
                    break;
                case "5":
                    PrzetworzPlikProces5(f, sOperacja, sConString);
                    break;
                case "6":
                    PrzetworzPlikProces6(f, sOperacja, sConString);
                    break;

                case "7":
                    PrzetworzPlikProces7(f, sOperacja, sConString);
                    break;

                case "8":
                    PrzetworzPlikProces8(f, sOperacja, sConString);
                    break;

            }
        }

        /// <summary>
        /// Parses a delimited text file. The first two lines are skipped, and each later line that
        /// begins with a double quote is split into fields and inserted into tbl_TempEvvania with
        /// Proces 1. Lines that do not start with a quote, and lines of one character or less, are
        /// ignored. The first error ends the file, and rows already inserted stay.
        /// </summary>
        private void PrzetworzPlikProces1(FileInfo f, string sOperacja, string sConString)
        {

            TextReader read = null;
            SqlConnection scn = null;
            string sSQLTemp = "";
            string sLine = "";

            try
            {

                scn = new SqlConnection(sConString);

                scn.Open();

                SqlCommand sqlComm = new SqlCommand("", scn);

                sqlComm.CommandType = CommandType.Text;

                // Encoding.Default decides how bytes above 127 are read, so the same file can give
                // different characters on different runtimes or machines.
                read = new StreamReader(f.FullName, Encoding.Default);

                read.ReadLine();
                read.ReadLine();

                // String.Split tries the separators in array order at each position, so a
                // quote-semicolon-quote sequence is consumed as one separator before the shorter
                // ones are tried. The comma is also a separator, so a field that contains a comma
                // takes two positions and moves every later index up by one.
                string[] delimiterNone = { "\";\"", "\";", ";\"", ";", "\"", "," };

                while ((sLine = read.ReadLine()) != null)
                {
                    if (sLine.Length > 1)
                    {
                        // A line that starts with a quote gives an empty first element: "A";"B"
                        // splits into "", "A", "B", "". That is why the fields used below start at
                        // index 1.
                        if (sLine.Substring(0, 1) == "\"")
                        {
                            // Apostrophes are removed and doubled quotes are collapsed before
                            // splitting. An escaped quote inside a field therefore becomes a
                            // single quote, which the split then treats as a separator.
                            sLine = sLine.Replace("'", "");
                            sLine = sLine.Replace("\"\"", "\"");
                            string[] result = sLine.Split(delimiterNone, StringSplitOptions.None);
                            // The test admits lines with six or more parts, but the insert reads
                            // up to result[14]. A line with fewer than 15 parts throws there, and
                            // the catch below ends the whole file.
                            if (result.Length > 5)
                            {
                                // Field 1 supplies KontoKH and Konto, and its characters 3 to 14
                                // supply KontoEx. Field 4 is Wplacajacy, 6 is Data, 8 is Kwota
                                // with commas turned into dots, and 14 is both Typ and Opis; Numer
                                // is left empty. Substring(2, 12) throws when field 1 has fewer
                                // than 14 characters.
                                PrzygotujWstawienieTemp(sqlComm, result[1], "", result[1], result[1].Substring(2, 12), result[4], result[6], result[8].Replace(",", "."), result[14], result[14], 1, sOperacja);
                                sqlComm.ExecuteNonQuery();

                            }
                        }
                    }
                }
            }
            catch (Exception e)
            {
                MessageBox.Show("Podczas przetwarzania pliku napotkano będy: " + e.Message, "Przetwarzanie pliku: " + f.Name, MessageBoxButtons.OK, MessageBoxIcon.Error);

            }
            finally
            {
                if (scn != null) scn.Close();
                read.Close();

            }
        }

        /// <summary>
        /// Parses an MT940 statement file into tbl_TempEvvania. The whole file is read into memory
        /// and split into lines. Each :61: line supplies the date, sign and amount, and the :86:
        /// lines after it supply the text from which sOpis, sTyp and sKIDKnt are cut. A record is
        /// written when its :86: block ends; a :61: without a :86: is written when the next :61:
        /// arrives or the file ends. The statement tags :25:, :28:/:28C:, :60:, :60F:, :62F: and
        /// :64: set state that carries over into every later record.
        /// </summary>
        private void PrzetworzPlikProces2(FileInfo f, string sOperacja, string sConString)
        {


            int iCount = 0;
            int iPLN = 0;
            int iEURO = 0;
            bool bSimCart = false;
            bool bSpace = false;
            bool bKwLocked = false;
            // The reader and connection are created before the try. A missing file or an
            // unreachable database therefore throws out of this method into the caller's per-file
            // catch instead of reaching the message below.
            TextReader plik = new StreamReader(f.FullName, Encoding.Default);

            SqlConnection scn = new SqlConnection(sConString);
            scn.Open();
            SqlCommand sqlComm = new SqlCommand("", scn);
            sqlComm.CommandType = CommandType.Text;


            string odczyt = "";
            string waluta = "PLN";
            string sNumer = "";
            string sKontoPrzeciwstawne = "";
            string kwota = "";
            string data = "";
            string sOpis = "";
            string sTyp = "";
            string sKIDCode = "";
            string sKIDKnt = "";
            bool bSaldoP = false;
            string sSQLTemp = "";
            string sTekstAll = "";

            try
            {

                // Each line loses its apostrophes and is appended after a line feed, so the text
                // starts with one extra line feed.
                while ((odczyt = plik.ReadLine()) != null)
                {
                    odczyt = odczyt.Replace("'", "");
                    sTekstAll = sTekstAll + "\n" + odczyt;
                }

                if (sTekstAll.Length > 2)
                {
                    // Drops that leading line feed when the text is longer than two characters.
                    // Carriage returns and the control character U+0001 are removed, so lines
                    // split only on line feeds.
                    sTekstAll = MySubstring(sTekstAll, 1);
                    sTekstAll = sTekstAll.Replace("\x01", "");
                    sTekstAll = sTekstAll.Replace("\r", "");
                }

                string[] sSplit = sTekstAll.Split("\n".ToCharArray());

                // The loop starts at 1, so the file's first line is never examined for tags. The
                // :61: and :86: handlers also move i forward inside the loop, which is why several
                // blocks below test the same i one after another.
                for (int i = 1; i < sSplit.Length; i++)
                {

                    // Short lines get five spaces added so the tag tests see at least five
                    // characters. An empty line becomes five spaces and so never looks like a tag.
                    if (sSplit[i].Length < 5)
                        sSplit[i] = sSplit[i] + "     ";

                    // :25: sets the account for every later record of the file. The tag and all
                    // slashes are removed, so ':25:/ABC/123' becomes 'ABC123', which is stored as
                    // both Konto and KontoEx.
                    if (MySubstring(sSplit[i], 0, 4) == ":25:")
                    {
                        sKontoPrzeciwstawne = sSplit[i].Replace(":25:", "");
                        sKontoPrzeciwstawne = sKontoPrzeciwstawne.Replace("/", "");
                        sKontoPrzeciwstawne = sKontoPrzeciwstawne.Replace("'", "");
                    }

                    if (MySubstring(sSplit[i], 0, 4) == ":28:")
                    {
                        // The statement number is the part before the first slash with leading
                        // zeros removed, so ':28C:00012/001' gives '12'. An all-zero number gives
                        // an empty string, which the inserts replace with '0'.
                        sNumer = sSplit[i].Replace(":28:", "");
                        string[] sSplitPath28 = sNumer.Split("/".ToCharArray());
                        sNumer = sSplitPath28[0].TrimStart("0".ToCharArray());
                    }

                    if (MySubstring(sSplit[i], 0, 5) == ":28C:")
                    {
                        sNumer = sSplit[i].Replace(":28C:", "");
                        string[] sSplitPath28 = sNumer.Split("/".ToCharArray());
                        sNumer = sSplitPath28[0].TrimStart("0".ToCharArray());
                    }

                    if (MySubstring(sSplit[i], 0, 4) == ":63:")
                    {
                        sKIDCode = MySubstring(sSplit[i], 4);
                    }

                    if (MySubstring(sSplit[i], 0, 4) == ":60:")
                    {
                        // bSaldoP is never reset. Once any :60: or :60F: line has been read, :61:
                        // lines stop supplying the date, except in the last amount branch, and
                        // later records use the date last set by a :60:, :60F: or :62F: line.
                        bSaldoP = true;
                        // Eight digits from position 5 are taken as a date with a four-digit year;
                        // anything else is read as YYMMDD with "20" put in front. For example
                        // ":60:C230115PLN100,00" gives "2023-01-15" and currency "PLN". The
                        // currency at position 11 is correct only for the six-digit form.
                        if (!CzyDataRRRRMMDD(sSplit[i], 5))
                        {
                            data = "20" + MySubstring(sSplit[i], 5, 2) + "-" + MySubstring(sSplit[i], 7, 2) + "-" + MySubstring(sSplit[i], 9, 2);
                        }
                        else
                        {
                            data = MySubstring(sSplit[i], 5, 4) + "-" + MySubstring(sSplit[i], 9, 2) + "-" + MySubstring(sSplit[i], 11, 2);
                                                      
                        }       

                        waluta = MySubstring(sSplit[i], 11, 3);
                    }

                    if (MySubstring(sSplit[i], 0, 5) == ":60F:")
                    {
                        bSaldoP = true;

                        // A dash within characters 5 to 11 marks a date written as YYYY-MM-DD from
                        // position 6, with the currency right after it at 16. IndexOf with start 5
                        // and count 7 throws when the line is shorter than 12 characters, and that
                        // exception ends the file.
                        if (sSplit[i].Replace("'", "").IndexOf("-", 5, 7) > 0)
                        {
                            data = MySubstring(sSplit[i].Replace("'", ""), 6, 10);
                            waluta = MySubstring(sSplit[i].Replace("'", ""), 16, 3);
                        }
                        else
                        {
                            // Without dashes, the date is read as YYYYMMDD or YYMMDD from position
                            // 6. The currency is then read at 12, the position that follows a
                            // six-digit date.
                            if (!CzyDataRRRRMMDD(sSplit[i].Replace("'", ""), 6))
                            {
                                data = "20" + MySubstring(sSplit[i].Replace("'", ""), 6, 2) + "-" + MySubstring(sSplit[i].Replace("'", ""), 8, 2) + "-" + MySubstring(sSplit[i].Replace("'", ""), 10, 2);
                            }
                            else
                            {
                                data = MySubstring(sSplit[i].Replace("'", ""), 6, 4) + "-" + MySubstring(sSplit[i].Replace("'", ""), 10, 2) + "-" + MySubstring(sSplit[i].Replace("'", ""), 12, 2);
                            }
                            waluta = MySubstring(sSplit[i].Replace("'", ""), 12, 3);
                        }

                        
                        
                    }

                    // :62F: replaces only the date; the currency and bSaldoP keep their values.
                    if (MySubstring(sSplit[i], 0, 5) == ":62F:")
                    {
                        if (!CzyDataRRRRMMDD(sSplit[i], 6))
                        {
                            data = "20" + MySubstring(sSplit[i], 6, 2) + "-" + MySubstring(sSplit[i], 8, 2) + "-" + MySubstring(sSplit[i], 10, 2);
                        }
                        else
                        {
                            data = MySubstring(sSplit[i], 6, 4) + "-" + MySubstring(sSplit[i], 10, 2) + "-" + MySubstring(sSplit[i], 12, 2);
                        }
                    }

                    // bSimCart suppresses the next record that is written: a :61: still waiting
                    // for its :86:, the final record after the loop, or a following :86: block. It
                    // is cleared again when the next :61: line is parsed.
                    if (MySubstring(sSplit[i], 0, 4) == ":64:")
                    {
                        bSimCart = true;
                    }

                    // This is a while rather than an if, so consecutive :61: lines are handled in
                    // one pass. Each iteration first writes the record left by the previous :61:,
                    // then parses this line and moves i on to the next tag line.
                    while (MySubstring(sSplit[i], 0, 4) == ":61:")
                    {

                        // bKwLocked is true only between a :61: and its :86:. If it is still set
                        // here, the previous transaction had no :86:, and it is written now with
                        // its own amount and date and, as its description, the line that followed
                        // it.
                        if (bKwLocked)
                        {
                            PrzygotujWstawienieTemp(sqlComm, sKIDKnt, (sNumer == "" ? "0" : sNumer), sKontoPrzeciwstawne, sKontoPrzeciwstawne, MySubstring(sTyp, 0, 250), data, kwota.Replace(",", "."), MySubstring(sOpis, 0, 250), MySubstring(sOpis, 0, 250), 2, sOperacja);

                            if (!bSimCart) { sqlComm.ExecuteNonQuery(); }
                            if (waluta == "PLN") iPLN++;
                            else
                                iEURO++;
                        }



                        if (!bSaldoP)
                        {
                            // The value date starts at position 4. Unless the next three
                            // characters are 201, it is read as YYMMDD and prefixed with 20,
                            // giving 20YY-MM-DD. Only an eight-digit date beginning with 201 is
                            // read as YYYYMMDD.
                            if (MySubstring(sSplit[i], 4, 3) != "201")
                            {
                                data = "20" + MySubstring(sSplit[i], 4, 2) + "-" + MySubstring(sSplit[i], 6, 2) + "-" + MySubstring(sSplit[i], 8, 2);
                            }
                            else
                            {
                                data = MySubstring(sSplit[i], 4, 4) + "-" + MySubstring(sSplit[i], 8, 2) + "-" + MySubstring(sSplit[i], 10, 2);                                
                            }
                                
                            
                        }
                                                
                        // sAkt takes characters 14 and 15, the place after a six-digit value date
                        // and a four-digit entry date. An N there is replaced by the character at
                        // 14, so 'DN' becomes 'DD'.
                        string sAkt = MySubstring(sSplit[i], 14, 2).Replace("N", MySubstring(sSplit[i], 14, 1));
                        sTyp = "";
                        sKIDKnt = "";
                        // The line after the :61: becomes the provisional description, which is
                        // used when no :86: follows. This throws when the :61: is the last line,
                        // and that ends the file.
                        sOpis = sSplit[i + 1];
                        iCount = 0;
                        // From here until a :86: block is read, this transaction counts as
                        // pending.
                        bKwLocked = true;                        
                        bSimCart = false;

                        bool bwyk = false;
                        string swork = "";

                        // The amount branches are tried in order until one sets bwyk: a D at 14, a
                        // C at 14, the same two tests after an N is replaced by the character at
                        // 15, then marks at position 10 for lines without an entry date, and last
                        // a sign taken from a minus at 15. swork ends as 1 for a debit, 0 for a
                        // credit, and B while no mark has been found.
                        if (MySubstring(sAkt, 0, 1) == "D")
                            swork = "1";
                        else
                            swork = "B";


                        if (swork != "B")
                        {

                            // A second D means the amount starts at 16. The length passed is the
                            // comma position minus 13, three more than the number of digits before
                            // the comma, so the comma and two decimals are included. Minus signs
                            // and dots are then removed.
                            if (MySubstring(sAkt, 1, 1) == "D")
                            {
                                kwota = MySubstring(sSplit[i], 16, sSplit[i].IndexOf(",", 16) - 13);
                                kwota = kwota.Replace("-", "");
                                kwota = kwota.Replace(".", "");
                            }
                            else
                            {
                                // Otherwise the amount starts at 15. For ':61:' plus ten date
                                // digits plus 'D123,45NTRF', the comma found from 15 is at 18, so
                                // 6 characters are taken and the result is '123,45'. The steps
                                // below turn that into '-123.45'. The letters R, P, F, Y, K and
                                // spaces are removed here.
                                kwota = MySubstring(sSplit[i], 15, sSplit[i].IndexOf(",", 15) - 12);
                                kwota = kwota.Replace("R", "");
                                kwota = kwota.Replace("P", "");
                                kwota = kwota.Replace("F", "");
                                kwota = kwota.Replace("Y", "");
                                kwota = kwota.Replace("K", "");
                                kwota = kwota.Replace(" ", "");
                            }
                            bwyk = true;
                        }

                        // A C at 14 is handled the same way with swork 0. On the path that strips
                        // letters, the letters removed are R, P, D and spaces.
                        if (bwyk == false)
                        {
                            if (MySubstring(sAkt, 0, 1) == "C")
                                swork = "0";
                            else
                                swork = "B";

                            if (swork != "B")
                            {

                                if (MySubstring(sAkt, 1, 1) == "C")
                                {
                                    kwota = MySubstring(sSplit[i], 16, sSplit[i].IndexOf(",", 16) - 13);
                                    kwota = kwota.Replace(".", "");
                                }
                                else
                                {
                                    kwota = MySubstring(sSplit[i], 15, sSplit[i].IndexOf(",", 15) - 12);
                                    kwota = kwota.Replace("R", "");
                                    kwota = kwota.Replace("P", "");
                                    kwota = kwota.Replace("D", "");
                                    kwota = kwota.Replace(" ", "");
                                }
                                bwyk = true;
                            }

                        }

                        if (bwyk == false)
                        {
                            // This retry covers an N at 14: once the N is replaced by the
                            // character at 15, 'ND' becomes 'DD' and is read by the debit rules
                            // again. Only R is stripped on this path.
                            sAkt = MySubstring(sSplit[i], 14, 2).Replace("N", MySubstring(sSplit[i], 15, 1));


                            if (MySubstring(sAkt, 0, 1) == "D")
                                swork = "1";
                            else
                                swork = "B";

                            if (swork != "B")
                            {

                                if (MySubstring(sAkt, 1, 1) == "D")
                                    kwota = MySubstring(sSplit[i], 16, sSplit[i].IndexOf(",", 16) - 13);
                                else
                                {
                                    kwota = MySubstring(sSplit[i], 15, sSplit[i].IndexOf(",", 15) - 12);
                                    kwota = kwota.Replace("R", "");
                                }

                                bwyk = true;

                            }
                        }

                        if (bwyk == false)
                        {
                            if (MySubstring(sAkt, 0, 1) == "C")
                                swork = "0";
                            else
                                swork = "B";

                            if (swork != "B")
                            {

                                if (MySubstring(sAkt, 1, 1) == "C")
                                    kwota = MySubstring(sSplit[i], 16, sSplit[i].IndexOf(",", 16) - 13);
                                else
                                {
                                    kwota = MySubstring(sSplit[i], 15, sSplit[i].IndexOf(",", 15) - 12);
                                    kwota = kwota.Replace("R", "");
                                }

                                bwyk = true;
                            }
                        }

                        if (bwyk == false)
                        {
                            swork = "B";
                            // Applies to lines without an entry date when 10 or 11 holds an N. The
                            // N is replaced by the character at 10, a D or C there decides the
                            // sign, and the amount is read from 12 with the same comma-plus-three
                            // length rule.
                            string stest = MySubstring(sSplit[i], 10, 2);

                            if (stest.IndexOf("N") >= 0)
                            {
                                sAkt = MySubstring(sSplit[i], 10, 2).Replace("N", MySubstring(sSplit[i], 10, 1));

                                if (MySubstring(sAkt, 0, 1) == "D")
                                    swork = "1";

                                if (MySubstring(sAkt, 0, 1) == "C")
                                    swork = "0";

                                if (swork != "B")
                                {
                                    kwota = MySubstring(sSplit[i], 12, sSplit[i].IndexOf(",", 12) - 9);
                                    bwyk = true;
                                }
                            }
                        }


                        if (bwyk == false)
                        {
                            swork = "B";
                            sAkt = MySubstring(sSplit[i], 10, 1);

                            if (MySubstring(sAkt, 0, 1) == "D")
                                swork = "1";

                            if (MySubstring(sAkt, 0, 1) == "C")
                                swork = "0";

                            if (swork != "B")
                            {

                                // The mark is a single D or C at 10, and the amount starts at 11
                                // with the comma found from 12 minus 8 as its length. For ':61:'
                                // plus six date digits plus 'C100,00NTRF', the comma is at 14, so
                                // 6 characters give '100,00'. Without a comma the length is
                                // negative, MySubstring returns an empty string, and KwotaDoZnaku
                                // takes the leading number instead, so 'C500NTRF' gives '500'.
                                kwota = MySubstring(sSplit[i], 11, sSplit[i].IndexOf(",", 12) - 8);
                                kwota = kwota.Replace("R", "");

                                if (kwota == "")
                                {
                                    kwota = KwotaDoZnaku(MySubstring(sSplit[i], 11));
                                }

                                kwota = kwota.Replace(" ", "");

                                bwyk = true;

                            }
                        }


                        // Last resort, reached when no D or C mark was found. The sign comes from
                        // a minus at 15 and anything else counts as a credit, so this branch
                        // always produces an amount. It also sets the date from this :61: line,
                        // even after a :60: or :60F: has been read.
                        if (bwyk == false)
                        {
                            swork = "B";
                            sAkt = MySubstring(sSplit[i], 14, 2);

                            if (MySubstring(sAkt, 1, 1) == "-")
                                swork = "1";
                            else
                                swork = "0";

                            if (MySubstring(sSplit[i], 4, 3) != "201")
                            {
                                data = "20" +  MySubstring(sSplit[i], 4, 2) + "-" + MySubstring(sSplit[i], 6, 2) + "-" + MySubstring(sSplit[i], 8, 2);
                            }
                            else
                            {
                                data = MySubstring(sSplit[i], 4, 4) + "-" + MySubstring(sSplit[i], 8, 2) + "-" + MySubstring(sSplit[i], 10, 2);
                            }

                            if (swork != "B")
                            {
                                kwota = MySubstring(sSplit[i], 16, sSplit[i].IndexOf(",", 12) - 13);
                                kwota = kwota.Replace(" ", "");
                                kwota = kwota.Replace(".", "");

                                bwyk = true;
                            }
                        }

                        // A D or C still at the start of the amount text decides the sign and is
                        // removed, so 'C100,00' becomes a credit of '100,00'.
                        if (MySubstring(kwota, 0, 1) == "D")
                        {
                            kwota = MySubstring(kwota, 1);
                            swork = "1";
                        }

                        if (MySubstring(kwota, 0, 1) == "C")
                        {
                            kwota = MySubstring(kwota, 1);
                            swork = "0";
                        }

                        // Only the leading number is kept, a minus is added for a debit, the comma
                        // becomes a dot, and leading zeros are trimmed. '000150,00' as a credit
                        // becomes '150.00' and '0,50' becomes '.50'. A debit keeps its zeros
                        // because the minus comes first, so '0,50' gives '-0.50'.
                        kwota = KwotaDoZnaku(kwota);

                        if (swork == "1")
                            kwota = "-" + kwota;


                        kwota = kwota.Replace(",", ".");
                        kwota = kwota.TrimStart("0".ToCharArray());
                        // An empty result, as from '000' or when no amount was found, becomes '0'
                        // and sets bSimCart, so this transaction is not inserted. '0,00' trims to
                        // '.00', which is not empty, so it is inserted.
                        if (kwota == "")
                        {
                            kwota = "0";
                            bSimCart = true;
                        }
                        // Moves to the next line that starts with a colon; any lines in between
                        // are passed over. When no such line follows, the index runs past the
                        // array and the exception ends the file.
                        i++;

                        while (MySubstring(sSplit[i], 0, 1) != ":")
                            i++;

                    }

                    // Every :86: block writes one record from the current values, whether or not a
                    // :61: came just before it. Any value this block does not set keeps what the
                    // last :61: left.
                    if (MySubstring(sSplit[i], 0, 4) == ":86:")
                    {
                        bKwLocked = false;


                        // A bare ':86:020' line is replaced so that its own text becomes empty,
                        // because MySubstring('xxxx', 4) returns ''. The continuation lines after
                        // it are still collected.
                        if (sSplit[i] == ":86:020")
                            sSplit[i] = "xxxx";

                        string sTekst = MySubstring(sSplit[i], 4);

                        i++;

                        // Collects the following lines until one starts with a colon after any
                        // ':86:' in it is removed; lines that began with ':86:' are merged into
                        // the text without the tag. bSpace is false in this parser, so the pieces
                        // are joined with no separator.
                        while (i < sSplit.Length && MySubstring(sSplit[i].Replace(":86:", ""), 0, 1) != ":")
                        {
                            sSplit[i] = sSplit[i].Replace(":86:", "");

                            if (bSpace)
                            {
                                sTekst = sTekst + "<ENTER>" + sSplit[i];
                            }
                            else
                            {
                                sTekst = sTekst + sSplit[i];
                            }

                            i++;
                        }

                        // Removes apostrophes and double quotes, then maps a fixed set of single
                        // characters, as read through Encoding.Default, to Polish capital and
                        // small letters.
                        sTekst = sTekst.Replace("'", "");
                        sTekst = sTekst.Replace("\"", "");
                        sTekst = sTekst.Replace("ŕ", "Ó");
                        sTekst = sTekst.Replace("¡", "Ą");
                        sTekst = sTekst.Replace("¤", "Ą");
                        sTekst = sTekst.Replace("¦", "Ś");
                        sTekst = sTekst.Replace("¨", "Ę");
                        sTekst = sTekst.Replace("©", "ę");
                        sTekst = sTekst.Replace("ť", "Ł");
                        sTekst = sTekst.Replace("\u0088", "ł");
                        sTekst = sTekst.Replace("\u0098", "ś");
                        sTekst = sTekst.Replace("ă", "Ń");

                        char[] cTest = sTekst.ToCharArray();

                        // Steps back one line because the for loop adds one. The next iteration
                        // then examines the tag line that ended the collection.
                        i--;
                        // Both fields start as the whole text. Each marker block below overwrites
                        // them when it finds its marker, so when a text holds markers of several
                        // families, the block that comes later in this method decides the value.
                        sOpis = sTekst;
                        sTyp = sTekst;

                        // Most searches here require a position above 0, so a marker at the very
                        // start of the text is ignored. A few, such as >20 and ~38, accept
                        // position 0.
                        int iPosRob = sTekst.ToUpper().IndexOf("TYYYT.:");

                        // sOpis becomes the text between 'TYYYT.:' and 'TNR:', or up to the end
                        // when TNR: does not follow. The marker and all semicolons are removed.
                        if (iPosRob > 0)
                        {
                            int iPosCR = sTekst.ToUpper().IndexOf("TNR:");
                            if (iPosCR > iPosRob)
                            {
                                sOpis = MySubstring(sTekst, iPosRob, iPosCR - iPosRob);
                            }
                            else
                                sOpis = MySubstring(sTekst, iPosRob);

                            sOpis = sOpis.Replace("TYYYT.:", "");
                            sOpis = sOpis.Replace(";", "").Trim();
                        }

                        // sOpis runs from 'TYTUŁEM.:' to the end of the text, and the marker
                        // itself stays in the description.
                        iPosRob = sTekst.ToUpper().IndexOf("TYTUŁEM.:");
                        if (iPosRob > 0)
                            sOpis = MySubstring(sTekst, iPosRob);

                        iPosRob = sTekst.ToUpper().IndexOf("^63");
                        if (iPosRob > 0)
                        {
                            sKIDCode = MySubstring(sTekst, iPosRob + 3);
                        }

                        iPosRob = sTekst.ToUpper().IndexOf("^20");
                        if (iPosRob > 0)
                        {
                            int iPosCR = sTekst.ToUpper().IndexOf("^20");
                            int iPosCR2 = sTekst.ToUpper().IndexOf("^32");
                            if (iPosCR2 > iPosCR)
                            {
                                // The description is the text between ^20 and ^32, with the
                                // markers ^21 to ^25 and any remaining ^ removed. For
                                // 'X^20AB^21CD^32EF', ^20 is at 1 and ^32 at 11, so 7 characters
                                // from 4 give 'AB^21CD'; removing ^21 leaves 'ABCD'.
                                sOpis = MySubstring(sTekst, iPosCR + 3, iPosCR2 - iPosCR - 3);
                            }
                            else
                                sOpis = MySubstring(sTekst, iPosCR + 3);

                            sOpis = sOpis.Replace("^20", "");
                            sOpis = sOpis.Replace("^21", "");
                            sOpis = sOpis.Replace("^22", "");
                            sOpis = sOpis.Replace("^23", "");
                            sOpis = sOpis.Replace("^24", "");
                            sOpis = sOpis.Replace("^25", "");
                            sOpis = sOpis.Replace("^", "");
                        }

                        iPosRob = sTekst.ToUpper().IndexOf("~63");
                        if (iPosRob > 0)
                        {
                            sKIDCode = MySubstring(sTekst, iPosRob + 3);
                        }

                        iPosRob = sTekst.ToUpper().IndexOf("~20");
                        if (iPosRob > 0)
                        {
                            int iPosCR = sTekst.ToUpper().IndexOf("~20");
                            int iPosCR2 = sTekst.ToUpper().IndexOf("~28");
                            // The ~ family ends the description at the first of ~28, ~29, ~30, ~31
                            // or ~32 that exists, tried in that order. With none of them, or with
                            // the one found lying before ~20, it runs to the end.
                            if (iPosCR2 == -1) iPosCR2 = sTekst.ToUpper().IndexOf("~29");
                            if (iPosCR2 == -1) iPosCR2 = sTekst.ToUpper().IndexOf("~30");
                            if (iPosCR2 == -1) iPosCR2 = sTekst.ToUpper().IndexOf("~31");
                            if (iPosCR2 == -1) iPosCR2 = sTekst.ToUpper().IndexOf("~32");

                            if (iPosCR2 > iPosCR)
                            {
                                sOpis = MySubstring(sTekst, iPosCR + 3, iPosCR2 - iPosCR - 3);
                            }
                            else
                                sOpis = MySubstring(sTekst, iPosCR + 3);

                            sOpis = sOpis.Replace("~20", "");
                            sOpis = sOpis.Replace("~21", "");
                            sOpis = sOpis.Replace("~22", "");
                            sOpis = sOpis.Replace("~23", "");
                            sOpis = sOpis.Replace("~24", "");
                            sOpis = sOpis.Replace("~25", "");
                            sOpis = sOpis.Replace("~", "");
                        }

                        iPosRob = sTekst.ToUpper().IndexOf("?63");
                        if (iPosRob > 0)
                        {
                            sKIDCode = MySubstring(sTekst, iPosRob + 3);
                        }

                        iPosRob = sTekst.ToUpper().IndexOf("?26");
                        if (iPosRob > 0)
                        {
                            // In the ? family, the description runs from ?26 to ?29, or to the
                            // end.
                            int iPosCR = sTekst.ToUpper().IndexOf("?26");
                            int iPosCR2 = sTekst.ToUpper().IndexOf("?29");
                            if (iPosCR2 > iPosCR)
                            {
                                sOpis = MySubstring(sTekst, iPosCR + 3, iPosCR2 - iPosCR - 3);
                            }
                            else
                                sOpis = MySubstring(sTekst, iPosCR + 3);

                            sOpis = sOpis.Replace("?26", "");
                            sOpis = sOpis.Replace("?27", "");
                            sOpis = sOpis.Replace("?28", "");
                            sOpis = sOpis.Replace("?29", "");
                            sOpis = sOpis.Replace("?", "");
                        }

                        iPosRob = sTekst.ToUpper().IndexOf(">63");
                        if (iPosRob > 0)
                        {
                            sKIDCode = MySubstring(sTekst, iPosRob + 3);
                        }

                        iPosRob = sTekst.ToUpper().IndexOf(">20");
                        if (iPosRob >= 0)
                        {
                            int iPosCR = sTekst.ToUpper().IndexOf(">20");
                            int iPosCR2 = sTekst.ToUpper().IndexOf(">30");
                            // >30 counts only when it is found after position 0; otherwise >31 is
                            // used as the end.
                            if (iPosCR2 < 1) iPosCR2 = sTekst.ToUpper().IndexOf(">31");
                            if (iPosCR2 > iPosCR)
                            {
                                sOpis = MySubstring(sTekst, iPosCR + 3, iPosCR2 - iPosCR - 3);
                            }
                            else
                                sOpis = MySubstring(sTekst, iPosCR + 3);

                            sOpis = sOpis.Replace(">20", "");
                            sOpis = sOpis.Replace(">21", "");
                            sOpis = sOpis.Replace(">22", "");
                            sOpis = sOpis.Replace(">23", "");
                            sOpis = sOpis.Replace(">24", "");
                            sOpis = sOpis.Replace(">25", "");
                            sOpis = sOpis.Replace(">", "");
                        }

                        iPosRob = sTekst.ToUpper().IndexOf("<63");
                        if (iPosRob > 0)
                        {
                            sKIDCode = MySubstring(sTekst, iPosRob + 3);
                        }

                        iPosRob = sTekst.ToUpper().IndexOf("<20");


                        if (iPosRob > 0)
                        {
                            int iPosCR = sTekst.ToUpper().IndexOf("<20");
                            // In the < family, the description ends at <27. When <27 is absent or
                            // earlier than <20, it ends at <30, and otherwise at the end of the
                            // text. <26 is removed here as well.
                            int iPosCR2 = sTekst.ToUpper().IndexOf("<27");
                            if (iPosCR2 > iPosCR)
                            {
                                sOpis = MySubstring(sTekst, iPosCR + 3, iPosCR2 - iPosCR - 3);
                            }
                            else
                            {
                                iPosCR2 = sTekst.ToUpper().IndexOf("<30");
                                if (iPosCR2 > iPosCR)
                                {
                                    sOpis = MySubstring(sTekst, iPosCR + 3, iPosCR2 - iPosCR - 3);
                                }
                                else
                                    sOpis = MySubstring(sTekst, iPosCR + 3);
                            }
                            sOpis = sOpis.Replace("<20", "");
                            sOpis = sOpis.Replace("<21", "");
                            sOpis = sOpis.Replace("<22", "");
                            sOpis = sOpis.Replace("<23", "");
                            sOpis = sOpis.Replace("<24", "");
                            sOpis = sOpis.Replace("<25", "");
                            sOpis = sOpis.Replace("<26", "");                            
                            sOpis = sOpis.Replace("<", "");
                        }

                        iPosRob = sTekst.ToUpper().IndexOf("+63");
                        if (iPosRob > 0)
                        {
                            sKIDCode = MySubstring(sTekst, iPosRob + 3);
                        }

                        iPosRob = sTekst.ToUpper().IndexOf("+20");
                        if (iPosRob > 0)
                        {
                            int iPosCR = sTekst.ToUpper().IndexOf("+20");
                            // In the + family, the description runs from +20 to +30, or to the
                            // end.
                            int iPosCR2 = sTekst.ToUpper().IndexOf("+30");
                            if (iPosCR2 == -1) iPosCR2 = sTekst.ToUpper().IndexOf("+30");
                            if (iPosCR2 > iPosCR)
                            {
                                sOpis = MySubstring(sTekst, iPosCR + 3, iPosCR2 - iPosCR - 3);
                            }
                            else
                                sOpis = MySubstring(sTekst, iPosCR + 3);

                            sOpis = sOpis.Replace("+20", "");
                            sOpis = sOpis.Replace("+21", "");
                            sOpis = sOpis.Replace("+22", "");
                            sOpis = sOpis.Replace("+23", "");
                            sOpis = sOpis.Replace("+24", "");
                            sOpis = sOpis.Replace("+25", "");
                            sOpis = sOpis.Replace("+", "");
                        }

                        // This is checked after all the marker families, so its description
                        // overrides theirs. The marker is 16 characters long, hence iPosCR + 16,
                        // and the description runs to 'TNR:' or the end. PrzetworzPlikProces5 and
                        // PrzetworzPlikProces7 have no such block.
                        iPosRob = sTekst.ToUpper().IndexOf("SZCZEGÓŁY PŁAT.:");
                        if (iPosRob > 0)
                        {
                            int iPosCR = sTekst.ToUpper().IndexOf("SZCZEGÓŁY PŁAT.:");
                            int iPosCR2 = sTekst.ToUpper().IndexOf("TNR:");
                            if (iPosCR2 > iPosCR)
                            {
                                sOpis = MySubstring(sTekst, iPosCR + 16, iPosCR2 - (iPosCR + 16));
                            }
                            else
                                sOpis = MySubstring(sTekst, iPosCR + 16);
                         }

                         sOpis = sOpis.Trim();
                         // Replace makes a single pass, so four spaces become two and three spaces
                         // also become two; longer runs are not reduced to one.
                         sOpis = sOpis.Replace("  ", " ");

                        // sTyp runs from 'OD:' up to 'TYYYT.:', or to the end. The search is on
                        // the upper-cased text but Replace is case-sensitive, so a lower-case
                        // 'od:' is found yet stays in sTyp. The search also matches OD: inside a
                        // longer word.
                        iPosRob = sTekst.ToUpper().IndexOf("OD:");
                        if (iPosRob > 0)
                        {
                            int iPosCR = sTekst.ToUpper().IndexOf("TYYYT.:");
                            if (iPosCR > iPosRob)
                            {
                                sTyp = MySubstring(sTekst, iPosRob, iPosCR - iPosRob);
                            }
                            else
                                sTyp = MySubstring(sTekst, iPosRob);

                            sTyp = sTyp.Replace("OD:", "");
                            sTyp = sTyp.Replace(";", "").Trim();
                        }

                        // 'DLA:' follows the same rule and, because it comes later, overrides an
                        // OD: result.
                        iPosRob = sTekst.ToUpper().IndexOf("DLA:");
                        if (iPosRob > 0)
                        {
                            int iPosCR = sTekst.ToUpper().IndexOf("TYYYT.:");
                            if (iPosCR > iPosRob)
                            {
                                sTyp = MySubstring(sTekst, iPosRob, iPosCR - iPosRob);
                            }
                            else
                                sTyp = MySubstring(sTekst, iPosRob);

                            sTyp = sTyp.Replace("DLA:", "");
                            sTyp = sTyp.Replace(";", "").Trim();
                        }

                        // In the ^ family, sTyp runs from ^32 to the first ^38 in the remaining
                        // text, with ^33 to ^36, ^62 and every remaining ^ removed.
                        iPosRob = sTekst.ToUpper().IndexOf("^32");
                        if (iPosRob > 0)
                        {
                            sTyp = MySubstring(sTekst, iPosRob + 3);
                            iPosRob = sTyp.ToUpper().IndexOf("^38");
                            if (iPosRob >= 0)
                            {
                                sTyp = sTyp.Substring(0, iPosRob);
                            }
                            sTyp = sTyp.Replace("^33", "");
                            sTyp = sTyp.Replace("^34", "");
                            sTyp = sTyp.Replace("^35", "");
                            sTyp = sTyp.Replace("^36", "");
                            sTyp = sTyp.Replace("^62", "");
                            sTyp = sTyp.Replace("^", "");
                        }

                        // sKIDKnt is the text between ~38 and ~60, or between ~38 and ~63 when ~60
                        // is absent, or from ~38 to the end.
                        iPosRob = sTekst.ToUpper().IndexOf("~38");
                        if (iPosRob >= 0)
                        {
                            int iPosCR = sTekst.ToUpper().IndexOf("~60");
                            if (iPosCR == -1) iPosCR = sTekst.ToUpper().IndexOf("~63");

                            if (iPosCR > iPosRob)
                            {
                                sKIDKnt = MySubstring(sTekst, iPosRob + 3, iPosCR - iPosRob - 3);
                            }
                            else
                                sKIDKnt = MySubstring(sTekst, iPosRob + 3);
                        }

                        // sTyp is the text between ~32 and the first of ~38, ~37, ~36, ~35 or ~34
                        // found, in that order.
                        iPosRob = sTekst.ToUpper().IndexOf("~32");
                        if (iPosRob > 0)
                        {
                            int iPosCR = sTekst.ToUpper().IndexOf("~32");
                            int iPosCR2 = sTekst.ToUpper().IndexOf("~38");
                            if (iPosCR2 == -1) iPosCR2 = sTekst.ToUpper().IndexOf("~37");
                            if (iPosCR2 == -1) iPosCR2 = sTekst.ToUpper().IndexOf("~36");
                            if (iPosCR2 == -1) iPosCR2 = sTekst.ToUpper().IndexOf("~35");
                            if (iPosCR2 == -1) iPosCR2 = sTekst.ToUpper().IndexOf("~34");
                            if (iPosCR2 > iPosCR)
                            {
                                sTyp = MySubstring(sTekst, iPosCR + 3, iPosCR2 - iPosCR - 3);
                            }
                            else
                                sTyp = MySubstring(sTekst, iPosCR + 3);

                            sTyp = sTyp.Replace("~33", "");
                            sTyp = sTyp.Replace("~34", "");
                            sTyp = sTyp.Replace("~35", "");
                            sTyp = sTyp.Replace("~36", "");
                            sTyp = sTyp.Replace("~62", "");
                            sTyp = sTyp.Replace("~", "");
                        }

                        iPosRob = sTekst.ToUpper().IndexOf("?32");
                        if (iPosRob > 0)
                        {
                            sTyp = MySubstring(sTekst, iPosRob + 3);
                            sTyp = sTyp.Replace("?33", "");
                            // ?30 is searched only in the text after ?32, so the type ends at the
                            // first ?30 behind it.
                            iPosRob = sTyp.ToUpper().IndexOf("?30");
                            if (iPosRob >= 0)
                            {
                                sTyp = sTyp.Substring(0, iPosRob);
                            }

                            sTyp = sTyp.Replace("?32", "");
                            sTyp = sTyp.Replace("?33", "");
                            sTyp = sTyp.Replace("?34", "");
                            sTyp = sTyp.Replace("?", "");
                        }

                        iPosRob = sTekst.ToUpper().IndexOf(">32");
                        if (iPosRob > 0)
                        {
                            sTyp = MySubstring(sTekst, iPosRob + 3);
                            sTyp = sTyp.Replace(">33", "");
                            iPosRob = sTyp.ToUpper().IndexOf(">34");
                            if (iPosRob >= 0)
                            {
                                sTyp = sTyp.Substring(0, iPosRob);
                            }

                            sTyp = sTyp.Replace(">34", "");
                            sTyp = sTyp.Replace(">35", "");
                            sTyp = sTyp.Replace(">36", "");
                            sTyp = sTyp.Replace(">62", "");
                            sTyp = sTyp.Replace(">", "");

                            // Only a text with >32 looks for >31. sKIDKnt is then the text from
                            // >31 to >32.
                            iPosRob = sTekst.ToUpper().IndexOf(">31");
                            if (iPosRob >= 0)
                            {
                                int iPosCR = sTekst.ToUpper().IndexOf(">32");
                                if (iPosCR > iPosRob)
                                {
                                    sKIDKnt = MySubstring(sTekst, iPosRob + 3, iPosCR - iPosRob - 3);
                                }
                                else
                                    sKIDKnt = MySubstring(sTekst, iPosRob + 3);
                            }
                        }
                        else
                        {
                            // Without >32, a >34 starts the type, which runs to the end of the
                            // text.
                            iPosRob = sTekst.ToUpper().IndexOf(">34");
                            if (iPosRob > 0)
                            {
                                sTyp = MySubstring(sTekst, iPosRob + 3);
                                sTyp = sTyp.Replace(">34", "");
                                sTyp = sTyp.Replace(">35", "");
                                sTyp = sTyp.Replace(">36", "");
                                sTyp = sTyp.Replace(">62", "");
                                sTyp = sTyp.Replace(">", "");

                            }
                        }

                        iPosRob = sTekst.ToUpper().IndexOf("<32");
                        if (iPosRob > 0)
                        {
                            sTyp = MySubstring(sTekst, iPosRob + 3);
                            iPosRob = sTyp.ToUpper().IndexOf("<38");
                            if (iPosRob >= 0)
                            {
                                sTyp = sTyp.Substring(0, iPosRob);
                            }
                            sTyp = sTyp.Replace("<33", "");
                            sTyp = sTyp.Replace("<34", "");
                            sTyp = sTyp.Replace("<35", "");
                            sTyp = sTyp.Replace("<36", "");
                            sTyp = sTyp.Replace("<62", "");
                            // <60 becomes a space so that the two pieces it separated stay apart.
                            sTyp = sTyp.Replace("<60", " ");
                            sTyp = sTyp.Replace("<38", " ");

                            iPosRob = sTyp.IndexOf("<61");
                            if (iPosRob > 0)
                            {
                                int iAdd = 0;
                                iAdd = sTyp.IndexOf("<63");
                                if (iAdd == -1)
                                {
                                    iAdd = 0;
                                }
                                else
                                {
                                    // The length 26 + iAdd works out to the distance from the end
                                    // of <61 to the start of <63: 26 + (p63 − p61 − 29) = p63 −
                                    // p61 − 3. With <61 at 10 and <63 at 40, that is 27 characters
                                    // from 13. Without <63 exactly 26 characters are taken. A <63
                                    // before <61 gives a negative length and an empty result.
                                    iAdd = iAdd - iPosRob - 29;
                                }

                                sKIDKnt = MySubstring(sTyp, iPosRob + 3, 26 + iAdd);
                                // Keeps the text before <61 and drops the one character just in
                                // front of the marker.
                                sTyp = MySubstring(sTyp, 0, iPosRob - 1);
                            }
                            else
                            {

                                // Without <61, the type is cut before <63 in the same way, and
                                // sKIDKnt comes from <38 up to <60 or <63.
                                iPosRob = sTyp.IndexOf("<63");

                                if (iPosRob > 0)
                                {
                                    sTyp = MySubstring(sTyp, 0, iPosRob - 1);
                                }

                                iPosRob = sTekst.ToUpper().IndexOf("<38");
                                if (iPosRob >= 0)
                                {
                                    int iPosCR = sTekst.ToUpper().IndexOf("<60");
                                    if (iPosCR == -1) iPosCR = sTekst.ToUpper().IndexOf("<63");
                                    if (iPosCR > iPosRob)
                                    {
                                        sKIDKnt = MySubstring(sTekst, iPosRob + 3, iPosCR - iPosRob - 3);
                                    }
                                    else
                                        sKIDKnt = MySubstring(sTekst, iPosRob + 3);
                                }
                            }
                            sTyp = sTyp.Replace("<", "");
                        }

                        // Applies the <61 rule again to the whole text, so a <61 anywhere
                        // overrides every sKIDKnt set above, including the one taken from the cut
                        // type.
                        iPosRob = sTekst.IndexOf("<61");
                        if (iPosRob > 0)
                        {
                            int iAdd = 0;
                            iAdd = sTekst.IndexOf("<63");
                            if (iAdd == -1)
                            {
                                iAdd = 0;
                            }
                            else
                            {
                                iAdd = iAdd - iPosRob - 29;
                            }

                            sKIDKnt = MySubstring(sTekst, iPosRob + 3, 26 + iAdd);
                        }

                        // In the + family, the type runs from +30 to the end, with +31 to +34 and
                        // every remaining + removed.
                        iPosRob = sTekst.ToUpper().IndexOf("+30");
                        if (iPosRob == -1) iPosRob = sTekst.ToUpper().IndexOf("+30");
                        if (iPosRob > 0)
                        {
                            sTyp = MySubstring(sTekst, iPosRob + 3);
                            sTyp = sTyp.Replace("+31", "");
                            sTyp = sTyp.Replace("+32", "");
                            sTyp = sTyp.Replace("+33", "");
                            sTyp = sTyp.Replace("+34", "");
                            sTyp = sTyp.Replace("+", "");
                        }

                        sTyp = sTyp.Trim();
                        sTyp = sTyp.Replace("  ", " ");

                        iCount = 0;
                        // Cuts sOpis just before the first 'xxx' found after position 0; for
                        // example, 'ABCxxx12xxx' gives 'ABC'.
                        if (sOpis.IndexOf("xxx") > 0)
                        {

                            int iStartPos = sOpis.IndexOf("xxx") + 3;
                            int iNextAdd = sOpis.IndexOf("xxx", iStartPos);

                            if (iNextAdd >= 0)
                            {
                                string sCount = MySubstring(sOpis, iStartPos, iNextAdd - iStartPos);

                                try
                                {
                                    iCount = Convert.ToInt32(sCount.Replace(" ", ""));
                                }
                                catch
                                {
                                    iCount = 0;
                                }

                            }

                            sOpis = MySubstring(sOpis, 0, iStartPos - 3);

                        }

                        
                        // sKIDKnt is passed as KontoKH, the :25: account as both Konto and
                        // KontoEx, sTyp as Wplacajacy, and sOpis as both Typ and Opis. sTyp and
                        // sOpis are cut to 250 characters, and Proces is stored as 2.
                        PrzygotujWstawienieTemp(sqlComm, sKIDKnt, (sNumer == "" ? "0" : sNumer), sKontoPrzeciwstawne, sKontoPrzeciwstawne, MySubstring(sTyp, 0, 250), data, kwota.Replace(",", "."), MySubstring(sOpis, 0, 250), MySubstring(sOpis, 0, 250), 2, sOperacja);

                        // Skipped when bSimCart is set, either by a :64: line or by a zero amount.
                        if (!bSimCart) sqlComm.ExecuteNonQuery();
                        if (waluta == "PLN") iPLN++;
                        else
                            iEURO++;

                    }
                }


                // After the last line, a transaction whose :86: never came is written here, still
                // subject to bSimCart.
                if (bKwLocked)
                {
                    PrzygotujWstawienieTemp(sqlComm, sKIDKnt, (sNumer == "" ? "0" : sNumer), sKontoPrzeciwstawne, sKontoPrzeciwstawne, MySubstring(sTyp, 0, 250), data, kwota.Replace(",", "."), MySubstring(sOpis, 0, 250), MySubstring(sOpis, 0, 250), 2, sOperacja);

                    if (!bSimCart) { sqlComm.ExecuteNonQuery(); }
                    if (waluta == "PLN") iPLN++;
                    else
                        iEURO++;
                }
            }
            catch (Exception e)
            {
                // Any exception ends the rest of the file. Rows already inserted are not rolled
                // back, since no transaction is used.
                MessageBox.Show("Podczas przetwarzania pliku " + f.Name + " (MT940) napotkano błąd: " + e.Message, "Uwaga...", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            finally
            {
                plik.Close();
                sqlComm.Dispose();
                scn.Close();
                scn.Dispose();
            }

        }

        /// <summary>
        /// Parses a file whose records start with 111. Each such line is split on quotes and
        /// semicolons, and its first field is split again on commas to get the date and an amount
        /// in hundredths, which are inserted with Proces 3. Other lines, and lines of three
        /// characters or fewer after trimming, are ignored.
        /// </summary>
        private void PrzetworzPlikProces3(FileInfo f, string sOperacja, string sConString)
        {
            TextReader read = null;
            SqlConnection scn = null;
            string sSQLTemp = "";
            string sLine = "";

            try
            {

                scn = new SqlConnection(sConString);

                scn.Open();

                SqlCommand sqlComm = new SqlCommand("", scn);

                sqlComm.CommandType = CommandType.Text;

                read = new StreamReader(f.FullName, Encoding.Default);

                // There is no comma here, unlike in PrzetworzPlikProces1, so commas stay inside
                // fields and result[0] is split separately below.
                string[] delimiterNone = { "\";\"", "\";", ";\"", ";", "\"" };

                string[] delimiterNone2 = { "," };


                while ((sLine = read.ReadLine()) != null)
                {
                    sLine = sLine.Replace("'", "");

                    if (sLine.Trim().Length > 3)
                    {

                        // The test trims the line but the split uses it untrimmed, so leading
                        // spaces stay in result[0].
                        if (sLine.Trim().Substring(0, 3) == "111")
                        {
                            string[] result = sLine.Split(delimiterNone, StringSplitOptions.None);
                            // Lines with six or more parts pass this test, but result[9] is read
                            // below, so a line with fewer than ten parts throws and ends the file.
                            if (result.Length > 5)
                            {
                                string[] result2 = result[0].Split(delimiterNone2, StringSplitOptions.None);
                                // KontoEx is characters 3 to 14 of field 3, which must be at least
                                // 14 characters long.
                                string sKontoEx3 = result[3].Substring(2, 12);
                                // The second comma-separated part of field 0 must begin with
                                // YYYYMMDD, which is rebuilt as YYYY-MM-DD.
                                string sData3 = result2[1].Substring(0, 4) + "-" + result2[1].Substring(4, 2) + "-" + result2[1].Substring(6, 2);
                                // The server divides the amount by 100, so '12345' is stored as
                                // 123.45, and the third comma part must be a number the server can
                                // cast to float. Typ is the literal 'Typ', Numer is empty, and
                                // sOperacja is spliced into the text.
                                sSQLTemp = "insert into tbl_TempEvvania (KontoKH, Numer, Konto, KontoEx, Wplacajacy, Data, Kwota, Typ, Opis, Proces, OperacjaDomyslna, Akt) values (@KontoKH,'',@Konto,@KontoEx,@Wplacajacy,@Data,CAST(@Kwota AS float)/100.0,'Typ',@Opis,3," + sOperacja + ",1)";
                                sqlComm.CommandText = sSQLTemp;
                                sqlComm.Parameters.Clear();
                                sqlComm.Parameters.AddWithValue("@KontoKH", result[1]);
                                sqlComm.Parameters.AddWithValue("@Konto", result[3]);
                                sqlComm.Parameters.AddWithValue("@KontoEx", sKontoEx3);
                                sqlComm.Parameters.AddWithValue("@Wplacajacy", result[5]);
                                sqlComm.Parameters.AddWithValue("@Data", sData3);
                                sqlComm.Parameters.AddWithValue("@Opis", result[9].ToString());
                                sqlComm.Parameters.AddWithValue("@Kwota", result2[2].Replace(",", "."));
                                sqlComm.ExecuteNonQuery();
                            }

                        }

                    }
                }

            }
            catch (Exception e)
            {
                MessageBox.Show("Podczas przetwarzania pliku napotkano będy: " + e.Message, "Przetwarzanie pliku: " + f.Name, MessageBoxButtons.OK, MessageBoxIcon.Error);

            }
            finally
            {
                if (scn != null) scn.Close();
                read.Close();

            }
        }

        /// <summary>
        /// Parses a pipe-separated file with one record per line, Proces 4. Every line with more
        /// than five fields is inserted. Field 0 must already be a date the server can convert, and
        /// field 2 is the amount with commas turned into dots. A line with fewer than eleven fields
        /// throws at result[10], which ends the file.
        /// </summary>
        private void PrzetworzPlikProces4(FileInfo f, string sOperacja, string sConString)
        {
            TextReader read = null;
            SqlConnection scn = null;
            string sSQLTemp = "";
            string sLine = "";

            try
            {

                scn = new SqlConnection(sConString);

                scn.Open();

                SqlCommand sqlComm = new SqlCommand("", scn);

                sqlComm.CommandType = CommandType.Text;

                read = new StreamReader(f.FullName, Encoding.Default);

                string[] delimiterNone = { "|" };

                while ((sLine = read.ReadLine()) != null)
                {
                    // Apostrophes are removed from the whole line before splitting, so they never
                    // reach any field.
                    sLine = sLine.Replace("'", "");

                    string[] result = sLine.Split(delimiterNone, StringSplitOptions.None);
                    if (result.Length > 5)
                    {

                        string sKontoEX = result[1];
                        string sKonto = result[1];
                        // When field 10, trimmed, is longer than 20 characters, it replaces field
                        // 1 as the account: KontoEx becomes characters 3 to 14 of the trimmed
                        // value, and Konto the untrimmed field. Otherwise field 1 serves as both.
                        if (result[10].Trim().Length > 20)
                        {
                            sKontoEX = result[10].Trim().Substring(2, 12);
                            sKonto = result[10];
                        }

                        // Field 5 is KontoKH, 6 is Wplacajacy, 8 is Typ and 4 is Opis; Numer is
                        // empty.
                        PrzygotujWstawienieTemp(sqlComm, result[5], "", sKonto, sKontoEX, result[6], result[0], result[2].Replace(",", "."), result[8], result[4], 4, sOperacja);
                        sqlComm.ExecuteNonQuery();

                    }
                }
            }
            catch (Exception e)
            {
                MessageBox.Show("Podczas przetwarzania pliku napotkano będy: " + e.Message, "Przetwarzanie pliku: " + f.Name, MessageBoxButtons.OK, MessageBoxIcon.Error);

            }
            finally
            {
                if (scn != null) scn.Close();
                read.Close();

            }
        }

        /// <summary>
        /// Parses MT940 like PrzetworzPlikProces2, with two differences. Each :61: line also yields
        /// sOperNum, which is stored as Typ in place of the description. There is no SZCZEGÓŁY
        /// PŁAT.: block. The stored Proces value is still 2.
        /// </summary>
        private void PrzetworzPlikProces5(FileInfo f, string sOperacja, string sConString)
        {


            int iCount = 0;
            int iPLN = 0;
            int iEURO = 0;
            bool bSimCart = false;
            bool bSpace = false;
            bool bKwLocked = false;
            TextReader plik = new StreamReader(f.FullName, Encoding.Default);

            SqlConnection scn = new SqlConnection(sConString);
            scn.Open();
            SqlCommand sqlComm = new SqlCommand("", scn);
            sqlComm.CommandType = CommandType.Text;


            string odczyt = "";
            string waluta = "PLN";
            string sNumer = "";
            string sKontoPrzeciwstawne = "";
            string kwota = "";
            string data = "";
            string sOpis = "";
            string sTyp = "";
            string sKIDCode = "";
            string sKIDKnt = "";
            bool bSaldoP = false;
            string sSQLTemp = "";
            string sOperNum = "";
            string sTekstAll = "";

            try
            {

                while ((odczyt = plik.ReadLine()) != null)
                {
                    odczyt = odczyt.Replace("'", "");
                    sTekstAll = sTekstAll + "\n" + odczyt;
                }

                if (sTekstAll.Length > 2)
                {
                    sTekstAll = MySubstring(sTekstAll, 1);
                    sTekstAll = sTekstAll.Replace("\x01", "");
                    sTekstAll = sTekstAll.Replace("\r", "");
                }

                string[] sSplit = sTekstAll.Split("\n".ToCharArray());

                // The tag loop matches PrzetworzPlikProces2 step for step: the statement tags, the
                // date, sign and amount rules for :61:, and the marker families for :86: all work
                // the same way.
                for (int i = 1; i < sSplit.Length; i++)
                {

                    if (sSplit[i].Length < 5)
                        sSplit[i] = sSplit[i] + "     ";

                    if (MySubstring(sSplit[i], 0, 4) == ":25:")
                    {
                        sKontoPrzeciwstawne = sSplit[i].Replace(":25:", "");
                        sKontoPrzeciwstawne = sKontoPrzeciwstawne.Replace("/", "");
                        sKontoPrzeciwstawne = sKontoPrzeciwstawne.Replace("'", "");
                    }

                    if (MySubstring(sSplit[i], 0, 4) == ":28:")
                    {
                        sNumer = sSplit[i].Replace(":28:", "");
                        string[] sSplitPath28 = sNumer.Split("/".ToCharArray());
                        sNumer = sSplitPath28[0].TrimStart("0".ToCharArray());
                    }

                    if (MySubstring(sSplit[i], 0, 5) == ":28C:")
                    {
                        sNumer = sSplit[i].Replace(":28C:", "");
                        string[] sSplitPath28 = sNumer.Split("/".ToCharArray());
                        sNumer = sSplitPath28[0].TrimStart("0".ToCharArray());
                    }

                    if (MySubstring(sSplit[i], 0, 4) == ":63:")
                    {
                        sKIDCode = MySubstring(sSplit[i], 4);
                    }

                    if (MySubstring(sSplit[i], 0, 4) == ":60:")
                    {
                        bSaldoP = true;
                        if (!CzyDataRRRRMMDD(sSplit[i], 5))
                        {
                            data = "20" + MySubstring(sSplit[i], 5, 2) + "-" + MySubstring(sSplit[i], 7, 2) + "-" + MySubstring(sSplit[i], 9, 2);
                        }
                        else
                        {
                            data = MySubstring(sSplit[i], 5, 4) + "-" + MySubstring(sSplit[i], 9, 2) + "-" + MySubstring(sSplit[i], 11, 2);
                                                      
                        }       

                        waluta = MySubstring(sSplit[i], 11, 3);
                    }

                    if (MySubstring(sSplit[i], 0, 5) == ":60F:")
                    {
                        bSaldoP = true;

                        if (sSplit[i].Replace("'", "").IndexOf("-", 5, 7) > 0)
                        {
                            data = MySubstring(sSplit[i].Replace("'", ""), 6, 10);
                            waluta = MySubstring(sSplit[i].Replace("'", ""), 16, 3);
                        }
                        else
                        {
                            if (!CzyDataRRRRMMDD(sSplit[i].Replace("'", ""), 6))
                            {
                                data = "20" + MySubstring(sSplit[i].Replace("'", ""), 6, 2) + "-" + MySubstring(sSplit[i].Replace("'", ""), 8, 2) + "-" + MySubstring(sSplit[i].Replace("'", ""), 10, 2);
                            }
                            else
                            {
                                data = MySubstring(sSplit[i].Replace("'", ""), 6, 4) + "-" + MySubstring(sSplit[i].Replace("'", ""), 10, 2) + "-" + MySubstring(sSplit[i].Replace("'", ""), 12, 2);
                            }
                            waluta = MySubstring(sSplit[i].Replace("'", ""), 12, 3);
                        }

                        
                        
                    }

                    if (MySubstring(sSplit[i], 0, 5) == ":62F:")
                    {
                        if (!CzyDataRRRRMMDD(sSplit[i], 6))
                        {
                            data = "20" + MySubstring(sSplit[i], 6, 2) + "-" + MySubstring(sSplit[i], 8, 2) + "-" + MySubstring(sSplit[i], 10, 2);
                        }
                        else
                        {
                            data = MySubstring(sSplit[i], 6, 4) + "-" + MySubstring(sSplit[i], 10, 2) + "-" + MySubstring(sSplit[i], 12, 2);
                        }
                    }

                    if (MySubstring(sSplit[i], 0, 4) == ":64:")
                    {
                        bSimCart = true;
                    }

                    while (MySubstring(sSplit[i], 0, 4) == ":61:")
                    {

                        if (bKwLocked)
                        {
                            // The pending record gets the sOperNum of its own :61:, because
                            // sOperNum is replaced only after this write.
                            PrzygotujWstawienieTemp(sqlComm, sKIDKnt, (sNumer == "" ? "0" : sNumer), sKontoPrzeciwstawne, sKontoPrzeciwstawne, MySubstring(sTyp, 0, 250), data, kwota.Replace(",", "."), sOperNum, MySubstring(sOpis, 0, 250), 2, sOperacja);

                            if (!bSimCart) { sqlComm.ExecuteNonQuery(); }
                            if (waluta == "PLN") iPLN++;
                            else
                                iEURO++;
                        }

                        sOperNum = sSplit[i];
                        // sOperNum is the four characters that start ten before the end of the
                        // :61: line, so a line ending in 'ABCD123456' gives 'ABCD'. On a line
                        // shorter than ten characters the start is negative and MySubstring
                        // returns an empty string.
                        sOperNum = MySubstring(sOperNum, sOperNum.Length - 10, 4);

                        if (!bSaldoP)
                        {
                            if (MySubstring(sSplit[i], 4, 3) != "201")
                            {
                                data = "20" + MySubstring(sSplit[i], 4, 2) + "-" + MySubstring(sSplit[i], 6, 2) + "-" + MySubstring(sSplit[i], 8, 2);
                            }
                            else
                            {
                                data = MySubstring(sSplit[i], 4, 4) + "-" + MySubstring(sSplit[i], 8, 2) + "-" + MySubstring(sSplit[i], 10, 2);
                            }
                        }

                        string sAkt = MySubstring(sSplit[i], 14, 2).Replace("N", MySubstring(sSplit[i], 14, 1));
                        sTyp = "";
                        sKIDKnt = "";
                        sOpis = sSplit[i + 1];
                        iCount = 0;
                        bKwLocked = true;
                        bSimCart = false;

                        bool bwyk = false;
                        string swork = "";

                        if (MySubstring(sAkt, 0, 1) == "D")
                            swork = "1";
                        else
                            swork = "B";


                        if (swork != "B")
                        {

                            if (MySubstring(sAkt, 1, 1) == "D")
                            {
                                kwota = MySubstring(sSplit[i], 16, sSplit[i].IndexOf(",", 16) - 13);
                                kwota = kwota.Replace("-", "");
                                kwota = kwota.Replace(".", "");
                            }
                            else
                            {
                                kwota = MySubstring(sSplit[i], 15, sSplit[i].IndexOf(",", 15) - 12);
                                kwota = kwota.Replace("R", "");
                                kwota = kwota.Replace("P", "");
                                kwota = kwota.Replace("F", "");
                                kwota = kwota.Replace("Y", "");
                                kwota = kwota.Replace("K", "");
                                kwota = kwota.Replace(" ", "");
                            }
                            bwyk = true;
                        }

                        if (bwyk == false)
                        {
                            if (MySubstring(sAkt, 0, 1) == "C")
                                swork = "0";
                            else
                                swork = "B";

                            if (swork != "B")
                            {

                                if (MySubstring(sAkt, 1, 1) == "C")
                                {
                                    kwota = MySubstring(sSplit[i], 16, sSplit[i].IndexOf(",", 16) - 13);
                                    kwota = kwota.Replace(".", "");
                                }
                                else
                                {
                                    kwota = MySubstring(sSplit[i], 15, sSplit[i].IndexOf(",", 15) - 12);
                                    kwota = kwota.Replace("R", "");
                                    kwota = kwota.Replace("P", "");
                                    kwota = kwota.Replace("D", "");
                                    kwota = kwota.Replace(" ", "");
                                }
                                bwyk = true;
                            }

                        }

                        if (bwyk == false)
                        {
                            sAkt = MySubstring(sSplit[i], 14, 2).Replace("N", MySubstring(sSplit[i], 15, 1));


                            if (MySubstring(sAkt, 0, 1) == "D")
                                swork = "1";
                            else
                                swork = "B";

                            if (swork != "B")
                            {

                                if (MySubstring(sAkt, 1, 1) == "D")
                                    kwota = MySubstring(sSplit[i], 16, sSplit[i].IndexOf(",", 16) - 13);
                                else
                                {
                                    kwota = MySubstring(sSplit[i], 15, sSplit[i].IndexOf(",", 15) - 12);
                                    kwota = kwota.Replace("R", "");
                                }

                                bwyk = true;

                            }
                        }

                        if (bwyk == false)
                        {
                            if (MySubstring(sAkt, 0, 1) == "C")
                                swork = "0";
                            else
                                swork = "B";

                            if (swork != "B")
                            {

                                if (MySubstring(sAkt, 1, 1) == "C")
                                    kwota = MySubstring(sSplit[i], 16, sSplit[i].IndexOf(",", 16) - 13);
                                else
                                {
                                    kwota = MySubstring(sSplit[i], 15, sSplit[i].IndexOf(",", 15) - 12);
                                    kwota = kwota.Replace("R", "");
                                }

                                bwyk = true;
                            }
                        }

                        if (bwyk == false)
                        {
                            swork = "B";
                            string stest = MySubstring(sSplit[i], 10, 2);

                            if (stest.IndexOf("N") >= 0)
                            {
                                sAkt = MySubstring(sSplit[i], 10, 2).Replace("N", MySubstring(sSplit[i], 10, 1));

                                if (MySubstring(sAkt, 0, 1) == "D")
                                    swork = "1";

                                if (MySubstring(sAkt, 0, 1) == "C")
                                    swork = "0";

                                if (swork != "B")
                                {
                                    kwota = MySubstring(sSplit[i], 12, sSplit[i].IndexOf(",", 12) - 9);
                                    bwyk = true;
                                }
                            }
                        }


                        if (bwyk == false)
                        {
                            swork = "B";
                            sAkt = MySubstring(sSplit[i], 10, 1);

                            if (MySubstring(sAkt, 0, 1) == "D")
                                swork = "1";

                            if (MySubstring(sAkt, 0, 1) == "C")
                                swork = "0";

                            if (swork != "B")
                            {

                                kwota = MySubstring(sSplit[i], 11, sSplit[i].IndexOf(",", 12) - 8);
                                kwota = kwota.Replace("R", "");

                                if (kwota == "")
                                {
                                    kwota = KwotaDoZnaku(MySubstring(sSplit[i], 11));
                                }

                                kwota = kwota.Replace(" ", "");

                                bwyk = true;

                            }
                        }


                        if (bwyk == false)
                        {
                            swork = "B";
                            sAkt = MySubstring(sSplit[i], 14, 2);

                            if (MySubstring(sAkt, 1, 1) == "-")
                                swork = "1";
                            else
                                swork = "0";

                            if (MySubstring(sSplit[i], 4, 3) != "201")
                            {
                                data = "20" + MySubstring(sSplit[i], 4, 2) + "-" + MySubstring(sSplit[i], 6, 2) + "-" + MySubstring(sSplit[i], 8, 2);
                            }
                            else
                            {
                                data = MySubstring(sSplit[i], 4, 4) + "-" + MySubstring(sSplit[i], 8, 2) + "-" + MySubstring(sSplit[i], 10, 2);
                            }

                            if (swork != "B")
                            {
                                kwota = MySubstring(sSplit[i], 16, sSplit[i].IndexOf(",", 12) - 13);
                                kwota = kwota.Replace(" ", "");
                                kwota = kwota.Replace(".", "");

                                bwyk = true;
                            }
                        }

                        if (MySubstring(kwota, 0, 1) == "D")
                        {
                            kwota = MySubstring(kwota, 1);
                            swork = "1";
                        }

                        if (MySubstring(kwota, 0, 1) == "C")
                        {
                            kwota = MySubstring(kwota, 1);
                            swork = "0";
                        }

                        kwota = KwotaDoZnaku(kwota);

                        if (swork == "1")
                            kwota = "-" + kwota;


                        kwota = kwota.Replace(",", ".");
                        kwota = kwota.TrimStart("0".ToCharArray());
                        if (kwota == "")
                        {
                            kwota = "0";
                            bSimCart = true;
                        }

                        i++;

                        while (MySubstring(sSplit[i], 0, 1) != ":")
                            i++;
                    }

                    if (MySubstring(sSplit[i], 0, 4) == ":86:")
                    {
                        bKwLocked = false;


                        if (sSplit[i] == ":86:020")
                            sSplit[i] = "xxxx";

                        string sTekst = MySubstring(sSplit[i], 4);

                        i++;

                        while (i < sSplit.Length && MySubstring(sSplit[i].Replace(":86:", ""), 0, 1) != ":")
                        {
                            sSplit[i] = sSplit[i].Replace(":86:", "");

                            if (bSpace)
                            {
                                sTekst = sTekst + "<ENTER>" + sSplit[i];
                            }
                            else
                            {
                                sTekst = sTekst + sSplit[i];
                            }

                            i++;
                        }

                        sTekst = sTekst.Replace("'", "");
                        sTekst = sTekst.Replace("\"", "");
                        sTekst = sTekst.Replace("ŕ", "Ó");
                        sTekst = sTekst.Replace("¡", "Ą");
                        sTekst = sTekst.Replace("¤", "Ą");
                        sTekst = sTekst.Replace("¦", "Ś");
                        sTekst = sTekst.Replace("¨", "Ę");
                        sTekst = sTekst.Replace("©", "ę");
                        sTekst = sTekst.Replace("ť", "Ł");
                        sTekst = sTekst.Replace("\u0088", "ł");
                        sTekst = sTekst.Replace("\u0098", "ś");
                        sTekst = sTekst.Replace("ă", "Ń");

                        char[] cTest = sTekst.ToCharArray();

                        i--;
                        sOpis = sTekst;
                        sTyp = sTekst;

                        int iPosRob = sTekst.ToUpper().IndexOf("TYYYT.:");

                        if (iPosRob > 0)
                        {
                            int iPosCR = sTekst.ToUpper().IndexOf("TNR:");
                            if (iPosCR > iPosRob)
                            {
                                sOpis = MySubstring(sTekst, iPosRob, iPosCR - iPosRob);
                            }
                            else
                                sOpis = MySubstring(sTekst, iPosRob);

                            sOpis = sOpis.Replace("TYYYT.:", "");
                            sOpis = sOpis.Replace(";", "").Trim();
                        }

                        iPosRob = sTekst.ToUpper().IndexOf("TYTUŁEM.:");
                        if (iPosRob > 0)
                            sOpis = MySubstring(sTekst, iPosRob);

                        iPosRob = sTekst.ToUpper().IndexOf("^63");
                        if (iPosRob > 0)
                        {
                            sKIDCode = MySubstring(sTekst, iPosRob + 3);
                        }

                        iPosRob = sTekst.ToUpper().IndexOf("^20");
                        if (iPosRob > 0)
                        {
                            int iPosCR = sTekst.ToUpper().IndexOf("^20");
                            int iPosCR2 = sTekst.ToUpper().IndexOf("^32");
                            if (iPosCR2 > iPosCR)
                            {
                                sOpis = MySubstring(sTekst, iPosCR + 3, iPosCR2 - iPosCR - 3);
                            }
                            else
                                sOpis = MySubstring(sTekst, iPosCR + 3);

                            sOpis = sOpis.Replace("^20", "");
                            sOpis = sOpis.Replace("^21", "");
                            sOpis = sOpis.Replace("^22", "");
                            sOpis = sOpis.Replace("^23", "");
                            sOpis = sOpis.Replace("^24", "");
                            sOpis = sOpis.Replace("^25", "");
                            sOpis = sOpis.Replace("^", "");
                        }

                        iPosRob = sTekst.ToUpper().IndexOf("~63");
                        if (iPosRob > 0)
                        {
                            sKIDCode = MySubstring(sTekst, iPosRob + 3);
                        }

                        iPosRob = sTekst.ToUpper().IndexOf("~20");
                        if (iPosRob > 0)
                        {
                            int iPosCR = sTekst.ToUpper().IndexOf("~20");
                            int iPosCR2 = sTekst.ToUpper().IndexOf("~28");
                            if (iPosCR2 == -1) iPosCR2 = sTekst.ToUpper().IndexOf("~29");
                            if (iPosCR2 == -1) iPosCR2 = sTekst.ToUpper().IndexOf("~30");
                            if (iPosCR2 == -1) iPosCR2 = sTekst.ToUpper().IndexOf("~31");
                            if (iPosCR2 == -1) iPosCR2 = sTekst.ToUpper().IndexOf("~32");

                            if (iPosCR2 > iPosCR)
                            {
                                sOpis = MySubstring(sTekst, iPosCR + 3, iPosCR2 - iPosCR - 3);
                            }
                            else
                                sOpis = MySubstring(sTekst, iPosCR + 3);

                            sOpis = sOpis.Replace("~20", "");
                            sOpis = sOpis.Replace("~21", "");
                            sOpis = sOpis.Replace("~22", "");
                            sOpis = sOpis.Replace("~23", "");
                            sOpis = sOpis.Replace("~24", "");
                            sOpis = sOpis.Replace("~25", "");
                            sOpis = sOpis.Replace("~", "");
                        }

                        iPosRob = sTekst.ToUpper().IndexOf("?63");
                        if (iPosRob > 0)
                        {
                            sKIDCode = MySubstring(sTekst, iPosRob + 3);
                        }

                        iPosRob = sTekst.ToUpper().IndexOf("?26");
                        if (iPosRob > 0)
                        {
                            int iPosCR = sTekst.ToUpper().IndexOf("?26");
                            int iPosCR2 = sTekst.ToUpper().IndexOf("?29");
                            if (iPosCR2 > iPosCR)
                            {
                                sOpis = MySubstring(sTekst, iPosCR + 3, iPosCR2 - iPosCR - 3);
                            }
                            else
                                sOpis = MySubstring(sTekst, iPosCR + 3);

                            sOpis = sOpis.Replace("?26", "");
                            sOpis = sOpis.Replace("?27", "");
                            sOpis = sOpis.Replace("?28", "");
                            sOpis = sOpis.Replace("?29", "");
                            sOpis = sOpis.Replace("?", "");
                        }

                        iPosRob = sTekst.ToUpper().IndexOf(">63");
                        if (iPosRob > 0)
                        {
                            sKIDCode = MySubstring(sTekst, iPosRob + 3);
                        }

                        iPosRob = sTekst.ToUpper().IndexOf(">20");
                        if (iPosRob >= 0)
                        {
                            int iPosCR = sTekst.ToUpper().IndexOf(">20");
                            int iPosCR2 = sTekst.ToUpper().IndexOf(">30");
                            if (iPosCR2 < 1) iPosCR2 = sTekst.ToUpper().IndexOf(">31");
                            if (iPosCR2 > iPosCR)
                            {
                                sOpis = MySubstring(sTekst, iPosCR + 3, iPosCR2 - iPosCR - 3);
                            }
                            else
                                sOpis = MySubstring(sTekst, iPosCR + 3);

                            sOpis = sOpis.Replace(">20", "");
                            sOpis = sOpis.Replace(">21", "");
                            sOpis = sOpis.Replace(">22", "");
                            sOpis = sOpis.Replace(">23", "");
                            sOpis = sOpis.Replace(">24", "");
                            sOpis = sOpis.Replace(">25", "");
                            sOpis = sOpis.Replace(">", "");
                        }

                        iPosRob = sTekst.ToUpper().IndexOf("<63");
                        if (iPosRob > 0)
                        {
                            sKIDCode = MySubstring(sTekst, iPosRob + 3);
                        }

                        iPosRob = sTekst.ToUpper().IndexOf("<20");


                        if (iPosRob > 0)
                        {
                            int iPosCR = sTekst.ToUpper().IndexOf("<20");
                            int iPosCR2 = sTekst.ToUpper().IndexOf("<27");
                            if (iPosCR2 > iPosCR)
                            {
                                sOpis = MySubstring(sTekst, iPosCR + 3, iPosCR2 - iPosCR - 3);
                            }
                            else
                            {
                                iPosCR2 = sTekst.ToUpper().IndexOf("<30");
                                if (iPosCR2 > iPosCR)
                                {
                                    sOpis = MySubstring(sTekst, iPosCR + 3, iPosCR2 - iPosCR - 3);
                                }
                                else
                                    sOpis = MySubstring(sTekst, iPosCR + 3);
                            }
                            sOpis = sOpis.Replace("<20", "");
                            sOpis = sOpis.Replace("<21", "");
                            sOpis = sOpis.Replace("<22", "");
                            sOpis = sOpis.Replace("<23", "");
                            sOpis = sOpis.Replace("<24", "");
                            sOpis = sOpis.Replace("<25", "");
                            sOpis = sOpis.Replace("<26", "");
                            sOpis = sOpis.Replace("<", "");
                        }

                        iPosRob = sTekst.ToUpper().IndexOf("+63");
                        if (iPosRob > 0)
                        {
                            sKIDCode = MySubstring(sTekst, iPosRob + 3);
                        }

                        iPosRob = sTekst.ToUpper().IndexOf("+20");
                        if (iPosRob > 0)
                        {
                            int iPosCR = sTekst.ToUpper().IndexOf("+20");
                            int iPosCR2 = sTekst.ToUpper().IndexOf("+30");
                            if (iPosCR2 == -1) iPosCR2 = sTekst.ToUpper().IndexOf("+30");
                            if (iPosCR2 > iPosCR)
                            {
                                sOpis = MySubstring(sTekst, iPosCR + 3, iPosCR2 - iPosCR - 3);
                            }
                            else
                                sOpis = MySubstring(sTekst, iPosCR + 3);

                            sOpis = sOpis.Replace("+20", "");
                            sOpis = sOpis.Replace("+21", "");
                            sOpis = sOpis.Replace("+22", "");
                            sOpis = sOpis.Replace("+23", "");
                            sOpis = sOpis.Replace("+24", "");
                            sOpis = sOpis.Replace("+25", "");
                            sOpis = sOpis.Replace("+", "");
                        }


                        // With no SZCZEGÓŁY PŁAT.: block, the description comes only from the
                        // marker families above.
                        sOpis = sOpis.Trim();
                        sOpis = sOpis.Replace("  ", " ");

                        iPosRob = sTekst.ToUpper().IndexOf("OD:");
                        if (iPosRob > 0)
                        {
                            int iPosCR = sTekst.ToUpper().IndexOf("TYYYT.:");
                            if (iPosCR > iPosRob)
                            {
                                sTyp = MySubstring(sTekst, iPosRob, iPosCR - iPosRob);
                            }
                            else
                                sTyp = MySubstring(sTekst, iPosRob);

                            sTyp = sTyp.Replace("OD:", "");
                            sTyp = sTyp.Replace(";", "").Trim();
                        }

                        iPosRob = sTekst.ToUpper().IndexOf("DLA:");
                        if (iPosRob > 0)
                        {
                            int iPosCR = sTekst.ToUpper().IndexOf("TYYYT.:");
                            if (iPosCR > iPosRob)
                            {
                                sTyp = MySubstring(sTekst, iPosRob, iPosCR - iPosRob);
                            }
                            else
                                sTyp = MySubstring(sTekst, iPosRob);

                            sTyp = sTyp.Replace("DLA:", "");
                            sTyp = sTyp.Replace(";", "").Trim();
                        }

                        iPosRob = sTekst.ToUpper().IndexOf("^32");
                        if (iPosRob > 0)
                        {
                            sTyp = MySubstring(sTekst, iPosRob + 3);
                            iPosRob = sTyp.ToUpper().IndexOf("^38");
                            if (iPosRob >= 0)
                            {
                                sTyp = sTyp.Substring(0, iPosRob);
                            }
                            sTyp = sTyp.Replace("^33", "");
                            sTyp = sTyp.Replace("^34", "");
                            sTyp = sTyp.Replace("^35", "");
                            sTyp = sTyp.Replace("^36", "");
                            sTyp = sTyp.Replace("^62", "");
                            sTyp = sTyp.Replace("^", "");
                        }

                        iPosRob = sTekst.ToUpper().IndexOf("~38");
                        if (iPosRob >= 0)
                        {
                            int iPosCR = sTekst.ToUpper().IndexOf("~60");
                            if (iPosCR == -1) iPosCR = sTekst.ToUpper().IndexOf("~63");

                            if (iPosCR > iPosRob)
                            {
                                sKIDKnt = MySubstring(sTekst, iPosRob + 3, iPosCR - iPosRob - 3);
                            }
                            else
                                sKIDKnt = MySubstring(sTekst, iPosRob + 3);
                        }

                        iPosRob = sTekst.ToUpper().IndexOf("~32");
                        if (iPosRob > 0)
                        {
                            int iPosCR = sTekst.ToUpper().IndexOf("~32");
                            int iPosCR2 = sTekst.ToUpper().IndexOf("~38");
                            if (iPosCR2 == -1) iPosCR2 = sTekst.ToUpper().IndexOf("~37");
                            if (iPosCR2 == -1) iPosCR2 = sTekst.ToUpper().IndexOf("~36");
                            if (iPosCR2 == -1) iPosCR2 = sTekst.ToUpper().IndexOf("~35");
                            if (iPosCR2 == -1) iPosCR2 = sTekst.ToUpper().IndexOf("~34");
                            if (iPosCR2 > iPosCR)
                            {
                                sTyp = MySubstring(sTekst, iPosCR + 3, iPosCR2 - iPosCR - 3);
                            }
                            else
                                sTyp = MySubstring(sTekst, iPosCR + 3);

                            sTyp = sTyp.Replace("~33", "");
                            sTyp = sTyp.Replace("~34", "");
                            sTyp = sTyp.Replace("~35", "");
                            sTyp = sTyp.Replace("~36", "");
                            sTyp = sTyp.Replace("~62", "");
                            sTyp = sTyp.Replace("~", "");
                        }

                        iPosRob = sTekst.ToUpper().IndexOf("?32");
                        if (iPosRob > 0)
                        {
                            sTyp = MySubstring(sTekst, iPosRob + 3);
                            sTyp = sTyp.Replace("?33", "");
                            iPosRob = sTyp.ToUpper().IndexOf("?30");
                            if (iPosRob >= 0)
                            {
                                sTyp = sTyp.Substring(0, iPosRob);
                            }

                            sTyp = sTyp.Replace("?32", "");
                            sTyp = sTyp.Replace("?33", "");
                            sTyp = sTyp.Replace("?34", "");
                            sTyp = sTyp.Replace("?", "");
                        }

                        iPosRob = sTekst.ToUpper().IndexOf(">32");
                        if (iPosRob > 0)
                        {
                            sTyp = MySubstring(sTekst, iPosRob + 3);
                            sTyp = sTyp.Replace(">33", "");
                            iPosRob = sTyp.ToUpper().IndexOf(">34");
                            if (iPosRob >= 0)
                            {
                                sTyp = sTyp.Substring(0, iPosRob);
                            }

                            sTyp = sTyp.Replace(">34", "");
                            sTyp = sTyp.Replace(">35", "");
                            sTyp = sTyp.Replace(">36", "");
                            sTyp = sTyp.Replace(">62", "");
                            sTyp = sTyp.Replace(">", "");

                            iPosRob = sTekst.ToUpper().IndexOf(">31");
                            if (iPosRob >= 0)
                            {
                                int iPosCR = sTekst.ToUpper().IndexOf(">32");
                                if (iPosCR > iPosRob)
                                {
                                    sKIDKnt = MySubstring(sTekst, iPosRob + 3, iPosCR - iPosRob - 3);
                                }
                                else
                                    sKIDKnt = MySubstring(sTekst, iPosRob + 3);
                            }
                        }
                        else
                        {
                            iPosRob = sTekst.ToUpper().IndexOf(">34");
                            if (iPosRob > 0)
                            {
                                sTyp = MySubstring(sTekst, iPosRob + 3);
                                sTyp = sTyp.Replace(">34", "");
                                sTyp = sTyp.Replace(">35", "");
                                sTyp = sTyp.Replace(">36", "");
                                sTyp = sTyp.Replace(">62", "");
                                sTyp = sTyp.Replace(">", "");

                            }
                        }

                        iPosRob = sTekst.ToUpper().IndexOf("<32");
                        if (iPosRob > 0)
                        {
                            sTyp = MySubstring(sTekst, iPosRob + 3);
                            iPosRob = sTyp.ToUpper().IndexOf("<38");
                            if (iPosRob >= 0)
                            {
                                sTyp = sTyp.Substring(0, iPosRob);
                            }
                            sTyp = sTyp.Replace("<33", "");
                            sTyp = sTyp.Replace("<34", "");
                            sTyp = sTyp.Replace("<35", "");
                            sTyp = sTyp.Replace("<36", "");
                            sTyp = sTyp.Replace("<62", "");
                            sTyp = sTyp.Replace("<60", " ");
                            sTyp = sTyp.Replace("<38", " ");

                            iPosRob = sTyp.IndexOf("<61");
                            if (iPosRob > 0)
                            {
                                int iAdd = 0;
                                iAdd = sTyp.IndexOf("<63");
                                if (iAdd == -1)
                                {
                                    iAdd = 0;
                                }
                                else
                                {
                                    iAdd = iAdd - iPosRob - 29;
                                }

                                sKIDKnt = MySubstring(sTyp, iPosRob + 3, 26 + iAdd);
                                sTyp = MySubstring(sTyp, 0, iPosRob - 1);
                            }
                            else
                            {

                                iPosRob = sTyp.IndexOf("<63");

                                if (iPosRob > 0)
                                {
                                    sTyp = MySubstring(sTyp, 0, iPosRob - 1);
                                }

                                iPosRob = sTekst.ToUpper().IndexOf("<38");
                                if (iPosRob >= 0)
                                {
                                    int iPosCR = sTekst.ToUpper().IndexOf("<60");
                                    if (iPosCR == -1) iPosCR = sTekst.ToUpper().IndexOf("<63");
                                    if (iPosCR > iPosRob)
                                    {
                                        sKIDKnt = MySubstring(sTekst, iPosRob + 3, iPosCR - iPosRob - 3);
                                    }
                                    else
                                        sKIDKnt = MySubstring(sTekst, iPosRob + 3);
                                }
                            }
                            sTyp = sTyp.Replace("<", "");
                        }

                        iPosRob = sTekst.IndexOf("<61");
                        if (iPosRob > 0)
                        {
                            int iAdd = 0;
                            iAdd = sTekst.IndexOf("<63");
                            if (iAdd == -1)
                            {
                                iAdd = 0;
                            }
                            else
                            {
                                iAdd = iAdd - iPosRob - 29;
                            }

                            sKIDKnt = MySubstring(sTekst, iPosRob + 3, 26 + iAdd);
                        }

                        iPosRob = sTekst.ToUpper().IndexOf("+30");
                        if (iPosRob == -1) iPosRob = sTekst.ToUpper().IndexOf("+30");
                        if (iPosRob > 0)
                        {
                            sTyp = MySubstring(sTekst, iPosRob + 3);
                            sTyp = sTyp.Replace("+31", "");
                            sTyp = sTyp.Replace("+32", "");
                            sTyp = sTyp.Replace("+33", "");
                            sTyp = sTyp.Replace("+34", "");
                            sTyp = sTyp.Replace("+", "");
                        }

                        sTyp = sTyp.Trim();
                        sTyp = sTyp.Replace("  ", " ");

                        iCount = 0;
                        if (sOpis.IndexOf("xxx") > 0)
                        {

                            int iStartPos = sOpis.IndexOf("xxx") + 3;
                            int iNextAdd = sOpis.IndexOf("xxx", iStartPos);

                            if (iNextAdd >= 0)
                            {
                                string sCount = MySubstring(sOpis, iStartPos, iNextAdd - iStartPos);

                                try
                                {
                                    iCount = Convert.ToInt32(sCount.Replace(" ", ""));
                                }
                                catch
                                {
                                    iCount = 0;
                                }

                            }

                            sOpis = MySubstring(sOpis, 0, iStartPos - 3);

                        }

                        // Unlike in PrzetworzPlikProces2, Typ receives sOperNum while Opis
                        // receives the description; Wplacajacy still receives sTyp.
                        PrzygotujWstawienieTemp(sqlComm, sKIDKnt, (sNumer == "" ? "0" : sNumer), sKontoPrzeciwstawne, sKontoPrzeciwstawne, MySubstring(sTyp, 0, 250), data, kwota.Replace(",", "."), sOperNum, MySubstring(sOpis, 0, 250), 2, sOperacja);

                        if (!bSimCart) sqlComm.ExecuteNonQuery();
                        if (waluta == "PLN") iPLN++;
                        else
                            iEURO++;

                    }
                }


                if (bKwLocked)
                {
                    PrzygotujWstawienieTemp(sqlComm, sKIDKnt, (sNumer == "" ? "0" : sNumer), sKontoPrzeciwstawne, sKontoPrzeciwstawne, MySubstring(sTyp, 0, 250), data, kwota.Replace(",", "."), sOperNum, MySubstring(sOpis, 0, 250), 2, sOperacja);

                    if (!bSimCart) { sqlComm.ExecuteNonQuery(); }
                    if (waluta == "PLN") iPLN++;
                    else
                        iEURO++;
                }
            }
            catch (Exception e)
            {
                MessageBox.Show("Podczas przetwarzania pliku " + f.Name + " (MT940) napotkano błąd: " + e.Message, "Uwaga...", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            finally
            {
                plik.Close();
                sqlComm.Dispose();
                scn.Close();
                scn.Dispose();
            }

        }

        /// <summary>
        /// Same layout as PrzetworzPlikProces4 and stored with Proces 6; only the choice of KontoEx
        /// differs.
        /// </summary>
        void PrzetworzPlikProces6(FileInfo f, string sOperacja, string sConString)
        {
            TextReader read = null;
            SqlConnection scn = null;
            string sSQLTemp = "";
            string sLine = "";

            try
            {

                scn = new SqlConnection(sConString);

                scn.Open();

                SqlCommand sqlComm = new SqlCommand("", scn);

                sqlComm.CommandType = CommandType.Text;

                read = new StreamReader(f.FullName, Encoding.Default);

                string[] delimiterNone = { "|" };

                while ((sLine = read.ReadLine()) != null)
                {
                    sLine = sLine.Replace("'", "");

                    string[] result = sLine.Split(delimiterNone, StringSplitOptions.None);

                    if (result.Length > 5)
                    {
                        string sKontoEX = result[1];
                        string sKonto = result[1];
                        if (result[10].Trim().Length > 20)
                        {
                            // Here the whole untrimmed field 10 becomes both Konto and KontoEx,
                            // with no 12-character cut. PrzepiszDoBazyFirmy therefore copies such
                            // rows only when an active mapping's Konto equals that full value.
                            sKontoEX = result[10];
                            sKonto = result[10];
                        }

                        PrzygotujWstawienieTemp(sqlComm, result[5], "", sKonto, sKontoEX, result[6], result[0], result[2].Replace(",", "."), result[8], result[4], 6, sOperacja);
                        sqlComm.ExecuteNonQuery();

                    }
                }
            }
            catch (Exception e)
            {
                MessageBox.Show("Podczas przetwarzania pliku napotkano będy: " + e.Message, "Przetwarzanie pliku: " + f.Name, MessageBoxButtons.OK, MessageBoxIcon.Error);

            }
            finally
            {
                if (scn != null) scn.Close();
                read.Close();

            }
        }

        /// <summary>
        /// Parses MT940 like PrzetworzPlikProces2, except that the :86: lines are kept apart with
        /// &lt;ENTER&gt; and then rebuilt into ~ markers, so the ~ rules pick the description, the
        /// type and sKIDKnt by line position. It has no SZCZEGÓŁY PŁAT.: block and stores Proces 2.
        /// </summary>
        private void PrzetworzPlikProces7(FileInfo f, string sOperacja, string sConString)
        {

            int iCount = 0;
            int iPLN = 0;
            int iEURO = 0;
            bool bSimCart = false;
            // bSpace is true here, so :86: continuation lines are joined with '<ENTER>' instead of
            // directly.
            bool bSpace = true;
            bool bKwLocked = false;
            TextReader plik = new StreamReader(f.FullName, Encoding.Default);

            SqlConnection scn = new SqlConnection(sConString);
            scn.Open();
            SqlCommand sqlComm = new SqlCommand("", scn);
            sqlComm.CommandType = CommandType.Text;


            string odczyt = "";
            string waluta = "PLN";
            string sNumer = "";
            string sKontoPrzeciwstawne = "";
            string kwota = "";
            string data = "";
            string sOpis = "";
            string sTyp = "";
            string sKIDCode = "";
            string sKIDKnt = "";
            bool bSaldoP = false;
            string sSQLTemp = "";
            string sTekstAll = "";

            try
            {

                while ((odczyt = plik.ReadLine()) != null)
                {
                    odczyt = odczyt.Replace("'", "");
                    sTekstAll = sTekstAll + "\n" + odczyt;
                }

                if (sTekstAll.Length > 2)
                {
                    sTekstAll = MySubstring(sTekstAll, 1);
                    sTekstAll = sTekstAll.Replace("\x01", "");
                    sTekstAll = sTekstAll.Replace("\r", "");
                }

                string[] sSplit = sTekstAll.Split("\n".ToCharArray());

                for (int i = 1; i < sSplit.Length; i++)
                {

                    if (sSplit[i].Length < 5)
                        sSplit[i] = sSplit[i] + "     ";

                    if (MySubstring(sSplit[i], 0, 4) == ":25:")
                    {
                        sKontoPrzeciwstawne = sSplit[i].Replace(":25:", "");
                        sKontoPrzeciwstawne = sKontoPrzeciwstawne.Replace("/", "");
                        sKontoPrzeciwstawne = sKontoPrzeciwstawne.Replace("'", "");
                    }

                    if (MySubstring(sSplit[i], 0, 4) == ":28:")
                    {
                        sNumer = sSplit[i].Replace(":28:", "");
                        string[] sSplitPath28 = sNumer.Split("/".ToCharArray());
                        sNumer = sSplitPath28[0].TrimStart("0".ToCharArray());
                    }

                    if (MySubstring(sSplit[i], 0, 5) == ":28C:")
                    {
                        sNumer = sSplit[i].Replace(":28C:", "");
                        string[] sSplitPath28 = sNumer.Split("/".ToCharArray());
                        sNumer = sSplitPath28[0].TrimStart("0".ToCharArray());
                    }

                    if (MySubstring(sSplit[i], 0, 4) == ":63:")
                    {
                        sKIDCode = MySubstring(sSplit[i], 4);
                    }

                    if (MySubstring(sSplit[i], 0, 4) == ":60:")
                    {
                        bSaldoP = true;
                        if (!CzyDataRRRRMMDD(sSplit[i], 5))
                        {
                            data = "20" + MySubstring(sSplit[i], 5, 2) + "-" + MySubstring(sSplit[i], 7, 2) + "-" + MySubstring(sSplit[i], 9, 2);
                        }
                        else
                        {
                            data = MySubstring(sSplit[i], 5, 4) + "-" + MySubstring(sSplit[i], 9, 2) + "-" + MySubstring(sSplit[i], 11, 2);
                                                      
                        }       

                        waluta = MySubstring(sSplit[i], 11, 3);
                    }

                    if (MySubstring(sSplit[i], 0, 5) == ":60F:")
                    {
                        bSaldoP = true;

                        if (sSplit[i].Replace("'", "").IndexOf("-", 5, 7) > 0)
                        {
                            data = MySubstring(sSplit[i].Replace("'", ""), 6, 10);
                            waluta = MySubstring(sSplit[i].Replace("'", ""), 16, 3);
                        }
                        else
                        {
                            if (!CzyDataRRRRMMDD(sSplit[i].Replace("'", ""), 6))
                            {
                                data = "20" + MySubstring(sSplit[i].Replace("'", ""), 6, 2) + "-" + MySubstring(sSplit[i].Replace("'", ""), 8, 2) + "-" + MySubstring(sSplit[i].Replace("'", ""), 10, 2);
                            }
                            else
                            {
                                data = MySubstring(sSplit[i].Replace("'", ""), 6, 4) + "-" + MySubstring(sSplit[i].Replace("'", ""), 10, 2) + "-" + MySubstring(sSplit[i].Replace("'", ""), 12, 2);
                            }
                            waluta = MySubstring(sSplit[i].Replace("'", ""), 12, 3);
                        }

                        
                        
                    }

                    if (MySubstring(sSplit[i], 0, 5) == ":62F:")
                    {
                        if (!CzyDataRRRRMMDD(sSplit[i], 6))
                        {
                            data = "20" + MySubstring(sSplit[i], 6, 2) + "-" + MySubstring(sSplit[i], 8, 2) + "-" + MySubstring(sSplit[i], 10, 2);
                        }
                        else
                        {
                            data = MySubstring(sSplit[i], 6, 4) + "-" + MySubstring(sSplit[i], 10, 2) + "-" + MySubstring(sSplit[i], 12, 2);
                        }
                    }

                    if (MySubstring(sSplit[i], 0, 4) == ":64:")
                    {
                        bSimCart = true;
                    }

                    while (MySubstring(sSplit[i], 0, 4) == ":61:")
                    {

                        if (bKwLocked)
                        {
                            PrzygotujWstawienieTemp(sqlComm, sKIDKnt, (sNumer == "" ? "0" : sNumer), sKontoPrzeciwstawne, sKontoPrzeciwstawne, MySubstring(sTyp, 0, 250), data, kwota.Replace(",", "."), MySubstring(sOpis, 0, 250), MySubstring(sOpis, 0, 250), 2, sOperacja);

                            if (!bSimCart) { sqlComm.ExecuteNonQuery(); }
                            if (waluta == "PLN") iPLN++;
                            else
                                iEURO++;
                        }



                        if (!bSaldoP)
                        {
                            if (MySubstring(sSplit[i], 4, 3) != "201")
                            {
                                data = "20" + MySubstring(sSplit[i], 4, 2) + "-" + MySubstring(sSplit[i], 6, 2) + "-" + MySubstring(sSplit[i], 8, 2);
                            }
                            else
                            {
                                data = MySubstring(sSplit[i], 4, 4) + "-" + MySubstring(sSplit[i], 8, 2) + "-" + MySubstring(sSplit[i], 10, 2);                                
                            }
                                
                            
                        }

                        string sAkt = MySubstring(sSplit[i], 14, 2).Replace("N", MySubstring(sSplit[i], 14, 1));
                        sTyp = "";
                        sKIDKnt = "";
                        sOpis = sSplit[i + 1];
                        iCount = 0;
                        bKwLocked = true;
                        bSimCart = false;

                        bool bwyk = false;
                        string swork = "";

                        if (MySubstring(sAkt, 0, 1) == "D")
                            swork = "1";
                        else
                            swork = "B";


                        if (swork != "B")
                        {

                            if (MySubstring(sAkt, 1, 1) == "D")
                            {
                                kwota = MySubstring(sSplit[i], 16, sSplit[i].IndexOf(",", 16) - 13);
                                kwota = kwota.Replace("-", "");
                                kwota = kwota.Replace(".", "");
                            }
                            else
                            {
                                kwota = MySubstring(sSplit[i], 15, sSplit[i].IndexOf(",", 15) - 12);
                                kwota = kwota.Replace("R", "");
                                kwota = kwota.Replace("P", "");
                                kwota = kwota.Replace("F", "");
                                kwota = kwota.Replace("Y", "");
                                kwota = kwota.Replace("K", "");
                                kwota = kwota.Replace(" ", "");
                            }
                            bwyk = true;
                        }

                        if (bwyk == false)
                        {
                            if (MySubstring(sAkt, 0, 1) == "C")
                                swork = "0";
                            else
                                swork = "B";

                            if (swork != "B")
                            {

                                if (MySubstring(sAkt, 1, 1) == "C")
                                {
                                    kwota = MySubstring(sSplit[i], 16, sSplit[i].IndexOf(",", 16) - 13);
                                    kwota = kwota.Replace(".", "");
                                }
                                else
                                {
                                    kwota = MySubstring(sSplit[i], 15, sSplit[i].IndexOf(",", 15) - 12);
                                    kwota = kwota.Replace("R", "");
                                    kwota = kwota.Replace("P", "");
                                    kwota = kwota.Replace("D", "");
                                    kwota = kwota.Replace(" ", "");
                                }
                                bwyk = true;
                            }

                        }

                        if (bwyk == false)
                        {
                            sAkt = MySubstring(sSplit[i], 14, 2).Replace("N", MySubstring(sSplit[i], 15, 1));


                            if (MySubstring(sAkt, 0, 1) == "D")
                                swork = "1";
                            else
                                swork = "B";

                            if (swork != "B")
                            {

                                if (MySubstring(sAkt, 1, 1) == "D")
                                    kwota = MySubstring(sSplit[i], 16, sSplit[i].IndexOf(",", 16) - 13);
                                else
                                {
                                    kwota = MySubstring(sSplit[i], 15, sSplit[i].IndexOf(",", 15) - 12);
                                    kwota = kwota.Replace("R", "");
                                }

                                bwyk = true;

                            }
                        }

                        if (bwyk == false)
                        {
                            if (MySubstring(sAkt, 0, 1) == "C")
                                swork = "0";
                            else
                                swork = "B";

                            if (swork != "B")
                            {

                                if (MySubstring(sAkt, 1, 1) == "C")
                                    kwota = MySubstring(sSplit[i], 16, sSplit[i].IndexOf(",", 16) - 13);
                                else
                                {
                                    kwota = MySubstring(sSplit[i], 15, sSplit[i].IndexOf(",", 15) - 12);
                                    kwota = kwota.Replace("R", "");
                                }

                                bwyk = true;
                            }
                        }

                        if (bwyk == false)
                        {
                            swork = "B";
                            string stest = MySubstring(sSplit[i], 10, 2);

                            if (stest.IndexOf("N") >= 0)
                            {
                                sAkt = MySubstring(sSplit[i], 10, 2).Replace("N", MySubstring(sSplit[i], 10, 1));

                                if (MySubstring(sAkt, 0, 1) == "D")
                                    swork = "1";

                                if (MySubstring(sAkt, 0, 1) == "C")
                                    swork = "0";

                                if (swork != "B")
                                {
                                    kwota = MySubstring(sSplit[i], 12, sSplit[i].IndexOf(",", 12) - 9);
                                    bwyk = true;
                                }
                            }
                        }


                        if (bwyk == false)
                        {
                            swork = "B";
                            sAkt = MySubstring(sSplit[i], 10, 1);

                            if (MySubstring(sAkt, 0, 1) == "D")
                                swork = "1";

                            if (MySubstring(sAkt, 0, 1) == "C")
                                swork = "0";

                            if (swork != "B")
                            {

                                kwota = MySubstring(sSplit[i], 11, sSplit[i].IndexOf(",", 12) - 8);
                                kwota = kwota.Replace("R", "");

                                if (kwota == "")
                                {
                                    kwota = KwotaDoZnaku(MySubstring(sSplit[i], 11));
                                }

                                kwota = kwota.Replace(" ", "");

                                bwyk = true;

                            }
                        }


                        if (bwyk == false)
                        {
                            swork = "B";
                            sAkt = MySubstring(sSplit[i], 14, 2);

                            if (MySubstring(sAkt, 1, 1) == "-")
                                swork = "1";
                            else
                                swork = "0";

                            if (MySubstring(sSplit[i], 4, 3) != "201")
                            {
                                data = "20" + MySubstring(sSplit[i], 4, 2) + "-" + MySubstring(sSplit[i], 6, 2) + "-" + MySubstring(sSplit[i], 8, 2);
                            }
                            else
                            {
                                data = MySubstring(sSplit[i], 4, 4) + "-" + MySubstring(sSplit[i], 8, 2) + "-" + MySubstring(sSplit[i], 10, 2);
                            }

                            if (swork != "B")
                            {
                                kwota = MySubstring(sSplit[i], 16, sSplit[i].IndexOf(",", 12) - 13);
                                kwota = kwota.Replace(" ", "");
                                kwota = kwota.Replace(".", "");

                                bwyk = true;
                            }
                        }

                        if (MySubstring(kwota, 0, 1) == "D")
                        {
                            kwota = MySubstring(kwota, 1);
                            swork = "1";
                        }

                        if (MySubstring(kwota, 0, 1) == "C")
                        {
                            kwota = MySubstring(kwota, 1);
                            swork = "0";
                        }

                        kwota = KwotaDoZnaku(kwota);

                        if (swork == "1")
                            kwota = "-" + kwota;


                        kwota = kwota.Replace(",", ".");
                        kwota = kwota.TrimStart("0".ToCharArray());
                        if (kwota == "")
                        {
                            kwota = "0";
                            bSimCart = true;
                        }
                        i++;

                        while (MySubstring(sSplit[i], 0, 1) != ":")
                            i++;

                    }

                    if (MySubstring(sSplit[i], 0, 4) == ":86:")
                    {
                        bKwLocked = false;


                        if (sSplit[i] == ":86:020")
                            sSplit[i] = "xxxx";

                        string sTekst = MySubstring(sSplit[i], 4);

                        i++;

                        // Each continuation line is added after an '<ENTER>' separator, which the
                        // split below relies on.
                        while (i < sSplit.Length && MySubstring(sSplit[i].Replace(":86:", ""), 0, 1) != ":")
                        {
                            sSplit[i] = sSplit[i].Replace(":86:", "");

                            if (bSpace)
                            {
                                sTekst = sTekst + "<ENTER>" + sSplit[i];
                            }
                            else
                            {
                                sTekst = sTekst + sSplit[i];
                            }

                            i++;
                        }

                        // Splits the collected text back into its lines: the :86: line's own text
                        // is part 0, and each continuation line follows in order.
                        string[] strArray = { "<ENTER>" };
                        String[] strTest = sTekst.Split(strArray, StringSplitOptions.None);
                        // With four or more parts, part 0 becomes the ~38 text, part 1 the ~32
                        // text, and parts 2 and 3 the ~20 text; parts after 3 are dropped. When
                        // parts 1 and 2 together end with 'Warszawa', both go to ~32 and only part
                        // 3 goes to ~20.
                        if (strTest.Length > 3)
                        {
                            if ((strTest[1] + strTest[2]).EndsWith("Warszawa"))
                            {
                                sTekst = "~32" + strTest[1] + strTest[2] + "~38" + strTest[0] + "~60~20" + strTest[3] + "~28";
                            }
                            else
                            {
                                sTekst = "~32" + strTest[1] + "~38" + strTest[0] + "~60~20" + strTest[2] + strTest[3] + "~28";
                            }
                        }
                        else
                        {
                            // With exactly three parts 'A', 'B' and 'C', the text becomes
                            // '~32B~38A~60~20C~28', from which the ~ rules give sOpis 'C', sKIDKnt
                            // 'A' and sTyp 'B'. With one or two parts, the text keeps its <ENTER>
                            // separators.
                            if (strTest.Length == 3)
                                sTekst = "~32" + strTest[1] + "~38" + strTest[0] + "~60~20" + strTest[2] + "~28";
                        }

                        sTekst = sTekst=sTekst.Replace("'", "");
                        sTekst = sTekst.Replace("\"", "");
                        sTekst = sTekst.Replace("ŕ", "Ó");
                        sTekst = sTekst.Replace("¡", "Ą");
                        sTekst = sTekst.Replace("¤", "Ą");
                        sTekst = sTekst.Replace("¦", "Ś");
                        sTekst = sTekst.Replace("¨", "Ę");
                        sTekst = sTekst.Replace("©", "ę");
                        sTekst = sTekst.Replace("ť", "Ł");
                        sTekst = sTekst.Replace("\u0088", "ł");
                        sTekst = sTekst.Replace("\u0098", "ś");
                        sTekst = sTekst.Replace("ă", "Ń");

                        char[] cTest = sTekst.ToCharArray();

                        i--;
                        sOpis = sTekst;
                        sTyp = sTekst;

                        int iPosRob = sTekst.ToUpper().IndexOf("TYYYT.:");

                        if (iPosRob > 0)
                        {
                            int iPosCR = sTekst.ToUpper().IndexOf("TNR:");
                            if (iPosCR > iPosRob)
                            {
                                sOpis = MySubstring(sTekst, iPosRob, iPosCR - iPosRob);
                            }
                            else
                                sOpis = MySubstring(sTekst, iPosRob);

                            sOpis = sOpis.Replace("TYYYT.:", "");
                            sOpis = sOpis.Replace(";", "").Trim();
                        }

                        iPosRob = sTekst.ToUpper().IndexOf("TYTUŁEM.:");
                        if (iPosRob > 0)
                            sOpis = MySubstring(sTekst, iPosRob);

                        iPosRob = sTekst.ToUpper().IndexOf("^63");
                        if (iPosRob > 0)
                        {
                            sKIDCode = MySubstring(sTekst, iPosRob + 3);
                        }

                        iPosRob = sTekst.ToUpper().IndexOf("^20");
                        if (iPosRob > 0)
                        {
                            int iPosCR = sTekst.ToUpper().IndexOf("^20");
                            int iPosCR2 = sTekst.ToUpper().IndexOf("^32");
                            if (iPosCR2 > iPosCR)
                            {
                                sOpis = MySubstring(sTekst, iPosCR + 3, iPosCR2 - iPosCR - 3);
                            }
                            else
                                sOpis = MySubstring(sTekst, iPosCR + 3);

                            sOpis = sOpis.Replace("^20", "");
                            sOpis = sOpis.Replace("^21", "");
                            sOpis = sOpis.Replace("^22", "");
                            sOpis = sOpis.Replace("^23", "");
                            sOpis = sOpis.Replace("^24", "");
                            sOpis = sOpis.Replace("^25", "");
                            sOpis = sOpis.Replace("^", "");
                        }

                        iPosRob = sTekst.ToUpper().IndexOf("~63");
                        if (iPosRob > 0)
                        {
                            sKIDCode = MySubstring(sTekst, iPosRob + 3);
                        }

                        iPosRob = sTekst.ToUpper().IndexOf("~20");
                        if (iPosRob > 0)
                        {
                            int iPosCR = sTekst.ToUpper().IndexOf("~20");
                            int iPosCR2 = sTekst.ToUpper().IndexOf("~28");
                            if (iPosCR2 == -1) iPosCR2 = sTekst.ToUpper().IndexOf("~29");
                            if (iPosCR2 == -1) iPosCR2 = sTekst.ToUpper().IndexOf("~30");
                            if (iPosCR2 == -1) iPosCR2 = sTekst.ToUpper().IndexOf("~31");
                            if (iPosCR2 == -1) iPosCR2 = sTekst.ToUpper().IndexOf("~32");

                            if (iPosCR2 > iPosCR)
                            {
                                sOpis = MySubstring(sTekst, iPosCR + 3, iPosCR2 - iPosCR - 3);
                            }
                            else
                                sOpis = MySubstring(sTekst, iPosCR + 3);

                            sOpis = sOpis.Replace("~20", "");
                            sOpis = sOpis.Replace("~21", "");
                            sOpis = sOpis.Replace("~22", "");
                            sOpis = sOpis.Replace("~23", "");
                            sOpis = sOpis.Replace("~24", "");
                            sOpis = sOpis.Replace("~25", "");
                            sOpis = sOpis.Replace("~", "");
                        }

                        iPosRob = sTekst.ToUpper().IndexOf("?63");
                        if (iPosRob > 0)
                        {
                            sKIDCode = MySubstring(sTekst, iPosRob + 3);
                        }

                        iPosRob = sTekst.ToUpper().IndexOf("?26");
                        if (iPosRob > 0)
                        {
                            int iPosCR = sTekst.ToUpper().IndexOf("?26");
                            int iPosCR2 = sTekst.ToUpper().IndexOf("?29");
                            if (iPosCR2 > iPosCR)
                            {
                                sOpis = MySubstring(sTekst, iPosCR + 3, iPosCR2 - iPosCR - 3);
                            }
                            else
                                sOpis = MySubstring(sTekst, iPosCR + 3);

                            sOpis = sOpis.Replace("?26", "");
                            sOpis = sOpis.Replace("?27", "");
                            sOpis = sOpis.Replace("?28", "");
                            sOpis = sOpis.Replace("?29", "");
                            sOpis = sOpis.Replace("?", "");
                        }

                        iPosRob = sTekst.ToUpper().IndexOf(">63");
                        if (iPosRob > 0)
                        {
                            sKIDCode = MySubstring(sTekst, iPosRob + 3);
                        }

                        iPosRob = sTekst.ToUpper().IndexOf(">20");
                        if (iPosRob >= 0)
                        {
                            int iPosCR = sTekst.ToUpper().IndexOf(">20");
                            int iPosCR2 = sTekst.ToUpper().IndexOf(">30");
                            if (iPosCR2 < 1) iPosCR2 = sTekst.ToUpper().IndexOf(">31");
                            if (iPosCR2 > iPosCR)
                            {
                                sOpis = MySubstring(sTekst, iPosCR + 3, iPosCR2 - iPosCR - 3);
                            }
                            else
                                sOpis = MySubstring(sTekst, iPosCR + 3);

                            sOpis = sOpis.Replace(">20", "");
                            sOpis = sOpis.Replace(">21", "");
                            sOpis = sOpis.Replace(">22", "");
                            sOpis = sOpis.Replace(">23", "");
                            sOpis = sOpis.Replace(">24", "");
                            sOpis = sOpis.Replace(">25", "");
                            sOpis = sOpis.Replace(">", "");
                        }

                        iPosRob = sTekst.ToUpper().IndexOf("<63");
                        if (iPosRob > 0)
                        {
                            sKIDCode = MySubstring(sTekst, iPosRob + 3);
                        }

                        iPosRob = sTekst.ToUpper().IndexOf("<20");


                        if (iPosRob > 0)
                        {
                            int iPosCR = sTekst.ToUpper().IndexOf("<20");
                            int iPosCR2 = sTekst.ToUpper().IndexOf("<27");
                            if (iPosCR2 > iPosCR)
                            {
                                sOpis = MySubstring(sTekst, iPosCR + 3, iPosCR2 - iPosCR - 3);
                            }
                            else
                            {
                                iPosCR2 = sTekst.ToUpper().IndexOf("<30");
                                if (iPosCR2 > iPosCR)
                                {
                                    sOpis = MySubstring(sTekst, iPosCR + 3, iPosCR2 - iPosCR - 3);
                                }
                                else
                                    sOpis = MySubstring(sTekst, iPosCR + 3);
                            }
                            sOpis = sOpis.Replace("<20", "");
                            sOpis = sOpis.Replace("<21", "");
                            sOpis = sOpis.Replace("<22", "");
                            sOpis = sOpis.Replace("<23", "");
                            sOpis = sOpis.Replace("<24", "");
                            sOpis = sOpis.Replace("<25", "");
                            sOpis = sOpis.Replace("<26", "");
                            sOpis = sOpis.Replace("<", "");
                        }

                        iPosRob = sTekst.ToUpper().IndexOf("+63");
                        if (iPosRob > 0)
                        {
                            sKIDCode = MySubstring(sTekst, iPosRob + 3);
                        }

                        iPosRob = sTekst.ToUpper().IndexOf("+20");
                        if (iPosRob > 0)
                        {
                            int iPosCR = sTekst.ToUpper().IndexOf("+20");
                            int iPosCR2 = sTekst.ToUpper().IndexOf("+30");
                            if (iPosCR2 == -1) iPosCR2 = sTekst.ToUpper().IndexOf("+30");
                            if (iPosCR2 > iPosCR)
                            {
                                sOpis = MySubstring(sTekst, iPosCR + 3, iPosCR2 - iPosCR - 3);
                            }
                            else
                                sOpis = MySubstring(sTekst, iPosCR + 3);

                            sOpis = sOpis.Replace("+20", "");
                            sOpis = sOpis.Replace("+21", "");
                            sOpis = sOpis.Replace("+22", "");
                            sOpis = sOpis.Replace("+23", "");
                            sOpis = sOpis.Replace("+24", "");
                            sOpis = sOpis.Replace("+25", "");
                            sOpis = sOpis.Replace("+", "");
                        }


                        sOpis = sOpis.Trim();
                        sOpis = sOpis.Replace("  ", " ");

                        iPosRob = sTekst.ToUpper().IndexOf("OD:");
                        if (iPosRob > 0)
                        {
                            int iPosCR = sTekst.ToUpper().IndexOf("TYYYT.:");
                            if (iPosCR > iPosRob)
                            {
                                sTyp = MySubstring(sTekst, iPosRob, iPosCR - iPosRob);
                            }
                            else
                                sTyp = MySubstring(sTekst, iPosRob);

                            sTyp = sTyp.Replace("OD:", "");
                            sTyp = sTyp.Replace(";", "").Trim();
                        }

                        iPosRob = sTekst.ToUpper().IndexOf("DLA:");
                        if (iPosRob > 0)
                        {
                            int iPosCR = sTekst.ToUpper().IndexOf("TYYYT.:");
                            if (iPosCR > iPosRob)
                            {
                                sTyp = MySubstring(sTekst, iPosRob, iPosCR - iPosRob);
                            }
                            else
                                sTyp = MySubstring(sTekst, iPosRob);

                            sTyp = sTyp.Replace("DLA:", "");
                            sTyp = sTyp.Replace(";", "").Trim();
                        }

                        iPosRob = sTekst.ToUpper().IndexOf("^32");
                        if (iPosRob > 0)
                        {
                            sTyp = MySubstring(sTekst, iPosRob + 3);
                            iPosRob = sTyp.ToUpper().IndexOf("^38");
                            if (iPosRob >= 0)
                            {
                                sTyp = sTyp.Substring(0, iPosRob);
                            }
                            sTyp = sTyp.Replace("^33", "");
                            sTyp = sTyp.Replace("^34", "");
                            sTyp = sTyp.Replace("^35", "");
                            sTyp = sTyp.Replace("^36", "");
                            sTyp = sTyp.Replace("^62", "");
                            sTyp = sTyp.Replace("^", "");
                        }

                        iPosRob = sTekst.ToUpper().IndexOf("~38");
                        if (iPosRob >= 0)
                        {
                            int iPosCR = sTekst.ToUpper().IndexOf("~60");
                            if (iPosCR == -1) iPosCR = sTekst.ToUpper().IndexOf("~63");

                            if (iPosCR > iPosRob)
                            {
                                sKIDKnt = MySubstring(sTekst, iPosRob + 3, iPosCR - iPosRob - 3);
                            }
                            else
                                sKIDKnt = MySubstring(sTekst, iPosRob + 3);
                        }

                        iPosRob = sTekst.ToUpper().IndexOf("~32");
                        // Accepts ~32 at position 0, where the rebuilt text starts;
                        // PrzetworzPlikProces2 and PrzetworzPlikProces5 require a position above
                        // 0.
                        if (iPosRob > -1)
                        {
                            int iPosCR = sTekst.ToUpper().IndexOf("~32");
                            int iPosCR2 = sTekst.ToUpper().IndexOf("~38");
                            if (iPosCR2 == -1) iPosCR2 = sTekst.ToUpper().IndexOf("~37");
                            if (iPosCR2 == -1) iPosCR2 = sTekst.ToUpper().IndexOf("~36");
                            if (iPosCR2 == -1) iPosCR2 = sTekst.ToUpper().IndexOf("~35");
                            if (iPosCR2 == -1) iPosCR2 = sTekst.ToUpper().IndexOf("~34");
                            if (iPosCR2 > iPosCR)
                            {
                                sTyp = MySubstring(sTekst, iPosCR + 3, iPosCR2 - iPosCR - 3);
                            }
                            else
                                sTyp = MySubstring(sTekst, iPosCR + 3);

                            sTyp = sTyp.Replace("~33", "");
                            sTyp = sTyp.Replace("~34", "");
                            sTyp = sTyp.Replace("~35", "");
                            sTyp = sTyp.Replace("~36", "");
                            sTyp = sTyp.Replace("~62", "");
                            sTyp = sTyp.Replace("~", "");
                        }

                        iPosRob = sTekst.ToUpper().IndexOf("?32");
                        if (iPosRob > 0)
                        {
                            sTyp = MySubstring(sTekst, iPosRob + 3);
                            sTyp = sTyp.Replace("?33", "");
                            iPosRob = sTyp.ToUpper().IndexOf("?30");
                            if (iPosRob >= 0)
                            {
                                sTyp = sTyp.Substring(0, iPosRob);
                            }

                            sTyp = sTyp.Replace("?32", "");
                            sTyp = sTyp.Replace("?33", "");
                            sTyp = sTyp.Replace("?34", "");
                            sTyp = sTyp.Replace("?", "");
                        }

                        iPosRob = sTekst.ToUpper().IndexOf(">32");
                        if (iPosRob > 0)
                        {
                            sTyp = MySubstring(sTekst, iPosRob + 3);
                            sTyp = sTyp.Replace(">33", "");
                            iPosRob = sTyp.ToUpper().IndexOf(">34");
                            if (iPosRob >= 0)
                            {
                                sTyp = sTyp.Substring(0, iPosRob);
                            }

                            sTyp = sTyp.Replace(">34", "");
                            sTyp = sTyp.Replace(">35", "");
                            sTyp = sTyp.Replace(">36", "");
                            sTyp = sTyp.Replace(">62", "");
                            sTyp = sTyp.Replace(">", "");

                            iPosRob = sTekst.ToUpper().IndexOf(">31");
                            if (iPosRob >= 0)
                            {
                                int iPosCR = sTekst.ToUpper().IndexOf(">32");
                                if (iPosCR > iPosRob)
                                {
                                    sKIDKnt = MySubstring(sTekst, iPosRob + 3, iPosCR - iPosRob - 3);
                                }
                                else
                                    sKIDKnt = MySubstring(sTekst, iPosRob + 3);
                            }
                        }
                        else
                        {
                            iPosRob = sTekst.ToUpper().IndexOf(">34");
                            if (iPosRob > 0)
                            {
                                sTyp = MySubstring(sTekst, iPosRob + 3);
                                sTyp = sTyp.Replace(">34", "");
                                sTyp = sTyp.Replace(">35", "");
                                sTyp = sTyp.Replace(">36", "");
                                sTyp = sTyp.Replace(">62", "");
                                sTyp = sTyp.Replace(">", "");

                            }
                        }

                        iPosRob = sTekst.ToUpper().IndexOf("<32");
                        if (iPosRob > 0)
                        {
                            sTyp = MySubstring(sTekst, iPosRob + 3);
                            iPosRob = sTyp.ToUpper().IndexOf("<38");
                            if (iPosRob >= 0)
                            {
                                sTyp = sTyp.Substring(0, iPosRob);
                            }
                            sTyp = sTyp.Replace("<33", "");
                            sTyp = sTyp.Replace("<34", "");
                            sTyp = sTyp.Replace("<35", "");
                            sTyp = sTyp.Replace("<36", "");
                            sTyp = sTyp.Replace("<62", "");
                            sTyp = sTyp.Replace("<60", " ");
                            sTyp = sTyp.Replace("<38", " ");

                            iPosRob = sTyp.IndexOf("<61");
                            if (iPosRob > 0)
                            {
                                int iAdd = 0;
                                iAdd = sTyp.IndexOf("<63");
                                if (iAdd == -1)
                                {
                                    iAdd = 0;
                                }
                                else
                                {
                                    iAdd = iAdd - iPosRob - 29;
                                }

                                sKIDKnt = MySubstring(sTyp, iPosRob + 3, 26 + iAdd);
                                sTyp = MySubstring(sTyp, 0, iPosRob - 1);
                            }
                            else
                            {

                                iPosRob = sTyp.IndexOf("<63");

                                if (iPosRob > 0)
                                {
                                    sTyp = MySubstring(sTyp, 0, iPosRob - 1);
                                }

                                iPosRob = sTekst.ToUpper().IndexOf("<38");
                                if (iPosRob >= 0)
                                {
                                    int iPosCR = sTekst.ToUpper().IndexOf("<60");
                                    if (iPosCR == -1) iPosCR = sTekst.ToUpper().IndexOf("<63");
                                    if (iPosCR > iPosRob)
                                    {
                                        sKIDKnt = MySubstring(sTekst, iPosRob + 3, iPosCR - iPosRob - 3);
                                    }
                                    else
                                        sKIDKnt = MySubstring(sTekst, iPosRob + 3);
                                }
                            }
                            sTyp = sTyp.Replace("<", "");
                        }

                        iPosRob = sTekst.IndexOf("<61");
                        if (iPosRob > 0)
                        {
                            int iAdd = 0;
                            iAdd = sTekst.IndexOf("<63");
                            if (iAdd == -1)
                            {
                                iAdd = 0;
                            }
                            else
                            {
                                iAdd = iAdd - iPosRob - 29;
                            }

                            sKIDKnt = MySubstring(sTekst, iPosRob + 3, 26 + iAdd);
                        }

                        iPosRob = sTekst.ToUpper().IndexOf("+30");
                        if (iPosRob == -1) iPosRob = sTekst.ToUpper().IndexOf("+30");
                        if (iPosRob > 0)
                        {
                            sTyp = MySubstring(sTekst, iPosRob + 3);
                            sTyp = sTyp.Replace("+31", "");
                            sTyp = sTyp.Replace("+32", "");
                            sTyp = sTyp.Replace("+33", "");
                            sTyp = sTyp.Replace("+34", "");
                            sTyp = sTyp.Replace("+", "");
                        }

                        sTyp = sTyp.Trim();
                        sTyp = sTyp.Replace("  ", " ");

                        iCount = 0;
                        if (sOpis.IndexOf("xxx") > 0)
                        {

                            int iStartPos = sOpis.IndexOf("xxx") + 3;
                            int iNextAdd = sOpis.IndexOf("xxx", iStartPos);

                            if (iNextAdd >= 0)
                            {
                                string sCount = MySubstring(sOpis, iStartPos, iNextAdd - iStartPos);

                                try
                                {
                                    iCount = Convert.ToInt32(sCount.Replace(" ", ""));
                                }
                                catch
                                {
                                    iCount = 0;
                                }

                            }

                            sOpis = MySubstring(sOpis, 0, iStartPos - 3);

                        }

                        

                        // Same column mapping as PrzetworzPlikProces2: sTyp goes to Wplacajacy,
                        // and sOpis to both Typ and Opis.
                        PrzygotujWstawienieTemp(sqlComm, sKIDKnt, (sNumer == "" ? "0" : sNumer), sKontoPrzeciwstawne, sKontoPrzeciwstawne, MySubstring(sTyp, 0, 250), data, kwota.Replace(",", "."), MySubstring(sOpis, 0, 250), MySubstring(sOpis, 0, 250), 2, sOperacja);

                        if (!bSimCart) sqlComm.ExecuteNonQuery();
                        if (waluta == "PLN") iPLN++;
                        else
                            iEURO++;

                    }
                }


                if (bKwLocked)
                {
                    PrzygotujWstawienieTemp(sqlComm, sKIDKnt, (sNumer == "" ? "0" : sNumer), sKontoPrzeciwstawne, sKontoPrzeciwstawne, MySubstring(sTyp, 0, 250), data, kwota.Replace(",", "."), MySubstring(sOpis, 0, 250), MySubstring(sOpis, 0, 250), 2, sOperacja);

                    if (!bSimCart) { sqlComm.ExecuteNonQuery(); }
                    if (waluta == "PLN") iPLN++;
                    else
                        iEURO++;
                }
            }
            catch (Exception e)
            {
                MessageBox.Show("Podczas przetwarzania pliku " + f.Name + " (MT940) napotkano błąd: " + e.Message, "Uwaga...", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            finally
            {
                plik.Close();
                sqlComm.Dispose();
                scn.Close();
                scn.Dispose();
            }

        }

        /// <summary>
        /// Pipe-separated like PrzetworzPlikProces4 and stored with Proces 8. The difference is
        /// that KontoKH is taken from the start of field 4 when that is made only of digits, with
        /// field 5 as the fallback.
        /// </summary>
        void PrzetworzPlikProces8(FileInfo f, string sOperacja, string sConString)
        {
            TextReader read = null;
            SqlConnection scn = null;
            string sSQLTemp = "";
            string sLine = "";

            try
            {

                scn = new SqlConnection(sConString);

                scn.Open();

                SqlCommand sqlComm = new SqlCommand("", scn);

                sqlComm.CommandType = CommandType.Text;

                read = new StreamReader(f.FullName, Encoding.Default);

                string[] delimiterNone = { "|" };

                while ((sLine = read.ReadLine()) != null)
                {
                    sLine = sLine.Replace("'", "");

                    string[] result = sLine.Split(delimiterNone, StringSplitOptions.None);

                    if (result.Length > 5)
                    {
                        string sKontoEX = result[1];
                        string sKonto = result[1];
                        string sNRRach = "";
                        // Only a field 4 longer than 25 characters is examined; otherwise KontoKH
                        // stays empty.
                        if (result[4].Length > 25)
                        {
                            sNRRach = result[4].Substring(0, 26);
                            sNRRach = sNRRach.Trim();
                            // The first 26 characters are trimmed, and a result of exactly 25
                            // characters gets a leading 0 to make 26.
                            if (sNRRach.Length == 25) sNRRach = "0" + sNRRach;

                            for (int i = 0; i < sNRRach.Length; i++)
                            {
                                string sx = sNRRach.Substring(i, 1);
                                if (sx != "0" && sx != "1" && sx != "2" && sx != "3" && sx != "4" && sx != "5" && sx != "6" && sx != "7" && sx != "8" && sx != "9")
                                {
                                    // At the first non-digit, the whole candidate is replaced by
                                    // field 5, which is not checked. Setting i to the new length
                                    // ends the loop, because the loop condition compares against
                                    // that same variable.
                                    sNRRach = result[5];
                                    i = sNRRach.Length;
                                }

                            }
                        }

                        // The account rule matches PrzetworzPlikProces4: a trimmed field 10 longer
                        // than 20 characters gives Konto, and its characters 3 to 14 give KontoEx.
                        if (result[10].Trim().Length > 20)
                        {
                            sKontoEX = result[10].Trim().Substring(2, 12);
                            sKonto = result[10];
                        }

                        // Field 4 goes to Opis whole, field 8 to Typ, field 6 to Wplacajacy and
                        // field 0 to Data.
                        PrzygotujWstawienieTemp(sqlComm, sNRRach, "", sKonto, sKontoEX, result[6], result[0], result[2].Replace(",", "."), result[8], result[4], 8, sOperacja);
                        sqlComm.ExecuteNonQuery();

                    }
                }
            }
            catch (Exception e)
            {
                MessageBox.Show("Podczas przetwarzania pliku napotkano będy: " + e.Message, "Przetwarzanie pliku: " + f.Name, MessageBoxButtons.OK, MessageBoxIcon.Error);

            }
            finally
            {
                if (scn != null) scn.Close();
                read.Close();

            }
        }
        
    }
    
}
