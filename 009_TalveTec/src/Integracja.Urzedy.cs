/*
 * Reads company, accounting-year, Urzedy and employee data from the financial-accounting database
 * configured in WelvaNex. It uses direct SQL through SqlDataAdapter when WelvaNex.FKForte is set,
 * and late-bound COM objects otherwise. The COM loaders all follow one order of calls: get a
 * connection object, call Open with database, user and password, and require isOpen to return more
 * than zero. They then open a SyncroSubject, chosen by ProgID, over that connection at a numeric
 * level, walk it with GetFirstRec and GetNext while these return 0, and read each field through
 * the indexed Value property. Version numbers in ItgWersja and iItgWersja choose the table
 * prefixes, the queries, and whether records are keyed by Pozycja or by Id. Errors are mostly
 * shown in a MessageBox instead of being thrown.
 */
using System;
using System.Runtime.InteropServices ;
using System.Windows.Forms ;
using System.Reflection ;
using System.Data.OleDb ;
using System.Data.SqlClient ;
using System.Data ;

namespace TalveTec
{
    public partial class Integracja
    {
		/// <summary>
		/// sData must be a date string in year-month-day order. The SQL branch sets dateformat ymd
		/// and appends a midnight time before converting with style 120, while the COM branch
		/// parses the string with Convert.ToDateTime under the current culture.
		/// </summary>
		public int IndexRokuFKByDate( string sData)
        {
			// Without a configured database name neither branch can connect, so both null and
			// empty return -1 before any message is shown.
			if ( WelvaNex.BazaFK == null )
                return -1;
			if ( WelvaNex.BazaFK == "" )
				return -1;

			int iIndex = -1;
			try 
			{
				if ( WelvaNex.FKForte )
				{
					string sFk = "";
					// From version 770 on the table name carries the FK. prefix, so ItgWersja 770
					// queries FK.FROK while 769 queries plain FROK.
					if ( ItgWersja >= 770 )
						sFk = "FK.";

					// Returns the year id of the accounting year containing sData, or -1 when none
					// matches or the database is not configured, and -2 when an unexpected error
					// escapes; as a side effect it sets WelvaNex.AktKsFK to that year's ksAutomat,
					// or to 0 when no year matches.
					SqlDataAdapter sdaxx = new SqlDataAdapter(""
						+ "set dateformat ymd "
						+ "select rokId, ksAutomat from " + sFk + "FROK where "
						+ "convert(smalldatetime,@sData + ' 00:00:00',120) between poczatek and koniec"
						,WelvaNex.BazaFKCnnStr );
					// The date is sent as a parameter, so its text reaches convert() as data. A
					// value such as yyyy-mm-dd becomes yyyy-mm-dd 00:00:00 and matches a year
					// whose poczatek..koniec range covers that day.
					sdaxx.SelectCommand.Parameters.AddWithValue( "@sData", sData );
					DataSet ds=new DataSet();
					try
					{
						// The one-second timeout makes a slow or unreachable server fail quickly
						// into the catch below, which reports the problem and gives -1 rather than
						// -2.
						sdaxx.SelectCommand.CommandTimeout = 1 ;
						sdaxx.Fill(ds,"frok");
						// If several year ranges cover the date, only the first returned row is
						// used, and the query has no order by.
						DataRow [] drr = ds.Tables[ "frok" ].Select();
						if ( drr.Length == 0 ) 
						{
							iIndex = -1 ; 
							WelvaNex.AktKsFK = 0 ;
						}
						else 
						{
							iIndex = System.Convert.ToInt32 ( drr[0]["rokId"] );
							WelvaNex.AktKsFK = System.Convert.ToInt32 ( drr[0]["ksAutomat"] );
						}
					}
					catch
					{
						iIndex = -1;
						MessageBox.Show("Wystąpił problem z dostępem do danych Finanse i Księgowość ERP"
							+ "\n\tProszę sprawdzić poprawność połączenia z bazą ew. ponownie dokonać dołączenia w panelu ustawień."
							, "Pobieranie indeksu roku..."
							, MessageBoxButtons.OK
							, MessageBoxIcon.Error);
					}
					finally
					{
						// Runs whether Fill succeeded or not, so the adapter and DataSet are
						// disposed on both paths.
						ds.Dispose();
						sdaxx.Dispose();
					}
				}
				else
				{
					// The non-Forte path asks the COM database object for the year instead of
					// querying SQL.
					Interop.MXDokFK.BtDatabase bt = new Interop.MXDokFK.BtDatabase();
					try
					{
						bt.Open ( WelvaNex.BazaFK, WelvaNex.UserFK, WelvaNex.HasloFK );
						// A failed Open is detected through IsOpen returning 0 and not only
						// through an exception. The method returns -1 directly, and the finally
						// below still clears bt.
						if ( bt.IsOpen () == 0 )
						{
							MessageBox.Show("Otwarcie bazy danych nie powiodło się"
								,"Integracja..."
								,MessageBoxButtons.OK
								,MessageBoxIcon.Error);
							return -1;
						}
						DateTime dTmp = System.Convert.ToDateTime ( sData );
						iIndex = bt.FirmaInfo  .GetRokByDate( dTmp ) ;
					}
					catch ( Exception exc )
					{
						iIndex = -1;
						// The rethrow hands the error to the outer catch, which shows its message
						// and overwrites the -1 set just before with -2.
						throw exc;
					}
					finally
					{
						// Only the reference is dropped here; the COM object is not released
						// explicitly.
						bt = null ;
					}
				}
			}
			catch ( Exception exc )
			{
				MessageBox.Show("Napotkano problemy podczas dostępu do bazy danych programu finansowo-księgowego ("
					+ exc.Message + ")"
					,"Uwaga..."
					,MessageBoxButtons.OK
					,MessageBoxIcon.Error);
				// -2 separates an unexpected failure, such as an unparseable sData or a COM error,
				// from the -1 meaning no matching year or a handled access problem.
				iIndex = -2 ;
			}
            
            return iIndex;
		}//end IndexRokuFKByDate
		public string[] SynchronizacjaDanychFirmy( )
		{
			if ( WelvaNex.BazaFK == null )
            {
                MessageBox.Show("Brak definicji danych integracji");
                return new string[1];
            }
			if ( WelvaNex.BazaFK == "" )
            {
                MessageBox.Show("Brak definicji danych integracji");
                return new string[1];
            }

			// Slots stay null for any field that could not be read, so most failures still return
			// a five-element array.
			string [] sDtmp = new string [ 5 ];

			try 
			{
				if ( WelvaNex.FKForte )
				{

					string sFk = "";
					if ( ItgWersja >= 770 )
						sFk = "FK.";

					string zapytanie = "";
					// From version 820 the query reads the first company row of
					// SSCommon.STCompanydata, which has no address columns, so both address slots
					// come back empty. Older versions join the config name with the FDANEADR row
					// that has the highest id. For example, ItgWersja 800 runs the second query
					// with the FK. prefix, and 700 runs it without.
					if ( ItgWersja >= 820 )
					{
						zapytanie = "select top 1 ShortName as NazwaSkrocona, Name as Nazwa, NIP, '' as Adres1, '' as Adres2  " +
						"from  [SSCommon].[STCompanydata] order by id asc ";
					}
					else
					{
						zapytanie = "select t.nazwa as NazwaSkrocona, a.* from " +
							"(select top 1 nazwa from " + sFk + "config) t, " +
							"(select nazwaPelna as Nazwa, kod + ' ' + miejscowosc as adres1, ulica  + ' ' + dom  as adres2, nip " +
							"from " + sFk + "FDANEADR WHERE\tid = (select max(id) from " + sFk + "FDANEADR))a";
					}

					SqlDataAdapter sdaxx = new SqlDataAdapter(zapytanie
						,WelvaNex.BazaFKCnnStr );
					DataSet ds=new DataSet();
					try
					{
						sdaxx.Fill(ds,"DaneFirmy");
						// Tables[0] is the DaneFirmy table just filled. With no returned row,
						// drr[0] throws and the empty catch swallows the error, leaving all five
						// slots null without any message; a failed connection ends the same way.
						DataRow [] drr = ds.Tables[ 0 ].Select();
						sDtmp[0] = System.Convert.ToString ( drr[0]["NazwaSkrocona"] );
						sDtmp[1] = System.Convert.ToString ( drr[0]["Nazwa"] );
						// DataRow lookup by column name falls back to a case-insensitive match, so
						// the older query's adres1 and adres2 are found as Adres1 and Adres2.
						sDtmp[2] = System.Convert.ToString ( drr[0]["Adres1"] );
						sDtmp[3] = System.Convert.ToString ( drr[0]["Adres2"] );
						sDtmp[4] = System.Convert.ToString ( drr[0]["NIP"] );
					}
					catch
					{
					}
					finally
					{
						ds.Dispose();
						sdaxx.Dispose();
					}
				}
				else
				{
					Interop.MXDokFK.BtDatabase bt = new Interop.MXDokFK.BtDatabase();
					try
					{
						bt.Open ( WelvaNex.BazaFK, WelvaNex.UserFK, WelvaNex.HasloFK );
						if ( bt.IsOpen () == 0 )
						{
							MessageBox.Show("Otwarcie bazy danych nie powiodło się"
								,"Integracja..."
								,MessageBoxButtons.OK
								,MessageBoxIcon.Error);
							// A failed open returns the array with all slots still null.
							return sDtmp;
						}
						sDtmp[0] = bt.FirmaInfo.NazwaSkrocona;
						sDtmp[1] = bt.FirmaInfo.Nazwa ;
						// Concatenation treats a null part as empty text, so a missing postcode
						// gives a town preceded by a space.
						sDtmp[2] = bt.FirmaInfo.KodPocztowy + " " + bt.FirmaInfo.Miejscowosc ;
						sDtmp[3] = bt.FirmaInfo.Ulica + " " + bt.FirmaInfo.Dom ;
						sDtmp[4] = bt.FirmaInfo.NIP ;
					}
					catch ( Exception exc )
					{
						// The rethrow reaches the outer catch, which shows a generic message;
						// sDtmp is still returned with whatever slots were filled before the
						// failure.
						throw exc;
					}
					finally
					{
						bt = null ;
					}
				}
			}
			catch
			{
				MessageBox.Show("Napotkano problemy podczas dostępu do bazy danych programu finansowo-księgowego");
			}
            
            return sDtmp;
        }//end SynchronizacjaDanychFirmy
		/// <summary>
		/// Adds at most one row to ds.Tables["UrzedySzczegol"], the record with the given key, and
		/// fills more fields than the list loaders. It reuses the object from CreateDisp rather
		/// than opening its own connection, and isOpen must report it open. The key is cast to int
		/// in an unchecked context, so a long outside the int range is truncated to its low 32
		/// bits.
		/// </summary>
		public void ZaladujUrzedyPoId( ref DataSet ds, long id)
		{
			object Obj = null , iteDisp = null;
			System.Type Typ = null , t=null;
			try
			{
                object[] Parametry;
                Typ = GetIntegracjaType();

				if ( Typ == null )
				{
					return ;
                }

                iteDisp = CreateDisp();
				if ( iteDisp == null ) return;
					 
				// If isOpen is not greater than zero, nothing is loaded and no message is shown.
				int iRet = ( int ) Typ.InvokeMember ( "isOpen", 
					BindingFlags.InvokeMethod, null, 
					iteDisp, null );
				if ( iRet > 0 )
				{
					string [] sLevels = new string [ 10 ];
					// Sage50c changes the ProgID only when FKForte is also set; without FKForte
					// the MXDokFK subject is always used.
					if ( WelvaNex.FKForte )
                    {
                        if (WelvaNex.Sage50c)
                            t = System.Type.GetTypeFromProgID("ITGSage50.SyncroSubject");
                        else
                            t = System.Type.GetTypeFromProgID("MXDokFKForte.SyncroSubject");
                    }
                    else
                    {
                        t = System.Type.GetTypeFromProgID("MXDokFK.SyncroSubject");
                    }

					Obj = System.Activator.CreateInstance ( t  );
					Parametry = new object[2];
					Parametry[0] = iteDisp ;
					// The second Open argument selects the level. All Urzedy loaders here pass 4,
					// and the employee COM loader passes 1.
					Parametry[1] = 4;

					t.InvokeMember ( "Open", BindingFlags.InvokeMethod , null, Obj , Parametry);

					// From iItgWersja 600 on, records are looked up by position with GetRecByPoz
					// and keyed by the Pozycja field; earlier versions use GetRecById and Id. A
					// result of 0 means the record was found.
					if ( iItgWersja >= 600 )
						iRet = Convert.ToInt32( t.InvokeMember ( "GetRecByPoz", BindingFlags.InvokeMethod , null, Obj , new object[1] { ( int ) id } ) );
					else
						iRet = Convert.ToInt32( t.InvokeMember ( "GetRecById", BindingFlags.InvokeMethod , null, Obj , new object[1] { ( int ) id } ) );

					// Any nonzero result leaves the table unchanged.
					if ( iRet == 0 ) 
					{
						DataRow dr = ds.Tables["UrzedySzczegol"].NewRow() ;
						if ( iItgWersja >= 600 )
							dr["Id"] = Convert.ToInt32( t.InvokeMember ( "Value", BindingFlags.GetProperty , null, Obj , new object[1] { "Pozycja" } ) );
						else
							dr["Id"] = Convert.ToInt32( t.InvokeMember ( "Value", BindingFlags.GetProperty , null, Obj , new object[1] { "Id" } ) );
						// The string casts need Value to return a string or null; any other type
						// throws into the catch, which shows the message and adds no row.
						dr["Nazwa"] = ( string ) t.InvokeMember ( "Value", BindingFlags.GetProperty , null, Obj , new object[1] { "Nazwa" } );
						dr["Miasto"] = ( string ) t.InvokeMember ( "Value", BindingFlags.GetProperty , null, Obj , new object[1] { "Miejscowosc" } );
						dr["ulica"] = ( string ) t.InvokeMember ( "Value", BindingFlags.GetProperty , null, Obj , new object[1] { "ulica" } );
						dr["nrDomu"] = ( string ) t.InvokeMember ( "Value", BindingFlags.GetProperty , null, Obj , new object[1] { "nrDomu" } );
						dr["kodPocztowy"] = ( string ) t.InvokeMember ( "Value", BindingFlags.GetProperty , null, Obj , new object[1] { "kodPocztowy" } );
						dr["Bank"] = ( string ) t.InvokeMember ( "Value", BindingFlags.GetProperty , null, Obj , new object[1] { "Bank" } );
						dr["Konto"] = ( string ) t.InvokeMember ( "Value", BindingFlags.GetProperty , null, Obj , new object[1] { "nrRachunku" } );

						ds.Tables["UrzedySzczegol"].Rows.Add ( dr ) ;
					}					
					// Reached only on this path. An exception skips the release, and the finally
					// only drops references.
					System.Runtime.InteropServices.Marshal.ReleaseComObject( Obj );
				}
			}
			catch ( Exception exc )
			{
				MessageBox.Show ( exc.Message );
			}
			finally
			{
				iteDisp = null ;
				Obj = null ;
				t = null ;
				Typ = null ;
			}
		}
		/// <summary>
		/// Fills ds.Tables["Urzedy"], which must already exist with these columns, with every
		/// record of the level-4 subject, opening its own connection with the WelvaNex credentials.
		/// PD is invoked by reflection with three arguments (a count, a position and a flag): (RC,
		/// 0, true) before the loop, (RC, record, true) per record, and (0, 0, false) after the
		/// walk.
		/// </summary>
		public void ZaladujUrzedy( ref DataSet ds , System.Delegate PD)
		{
			int levelID = 4;

			object oC = null , Obj = null;
			System.Type Typ = null , t=null;
			try
			{
                object [] Parametry ;
                Typ = GetIntegracjaType();

				if ( Typ == null )
				{
					return ;
                }

				Parametry = new object[3];
				Parametry[0] = WelvaNex.BazaFK ;
				Parametry[1] = WelvaNex.UserFK ;
				Parametry[2] = WelvaNex.HasloFK ;
				oC = System.Activator.CreateInstance ( Typ );
				try
				{
					Typ.InvokeMember ( "Open", BindingFlags.InvokeMethod, null, oC , Parametry );
				}
				catch ( System.Exception exc )
				{
					// Open reached through InvokeMember wraps the callee's failure in a
					// TargetInvocationException, so the inner message is shown when present.
					if ( exc.InnerException == null ) 
						MessageBox.Show ( exc.Message );
					else
						MessageBox.Show ( exc.InnerException.Message );
					// Released here because the outer finally only drops references and returning
					// now would leave the object unreleased.
					System.Runtime.InteropServices.Marshal.ReleaseComObject(oC);
					Typ = null ;
					return ;
				}
				Parametry = null ;
    	
				int iRet = ( int ) Typ.InvokeMember ( "isOpen", BindingFlags.InvokeMethod, null, 
					oC, null );
				if ( iRet > 0 )
				{
					string [] sLevels = new string [ 10 ];
					if ( WelvaNex.FKForte ) 
					{
						if ( WelvaNex.Sage50c)
							t = System.Type.GetTypeFromProgID("ITGSage50.SyncroSubject");
						else
							t = System.Type.GetTypeFromProgID("MXDokFKForte.SyncroSubject");
					}
					else
					{
						t = System.Type.GetTypeFromProgID("MXDokFK.SyncroSubject");
					}

					Obj = System.Activator.CreateInstance ( t );
					Parametry = new object[2];
					Parametry[0] = oC ;
					Parametry[1] = levelID;

					t.InvokeMember ( "Open", BindingFlags.InvokeMethod , null, Obj , Parametry);
			
					// GetFirstRec and GetNext return 0 while a record is current, and any other
					// value ends the loop. An empty subject therefore adds no rows but still gets
					// the opening and closing PD calls.
					iRet = Convert.ToInt32( t.InvokeMember ( "GetFirstRec", BindingFlags.InvokeMethod , null, Obj , null ) );

					long RC = Convert.ToInt64( t.InvokeMember ( "RecordCount", BindingFlags.GetProperty , null, Obj , null ) );
					long record = 0;

					Parametry = new object[3];
					Parametry[0] = RC;
					Parametry[1] = 0;
					Parametry[2] = true;

					PD.Method.Invoke(PD.Target,Parametry);

					while ( iRet == 0 ) 
					{
						record ++ ;

						// Positions beyond RecordCount are not reported. With RC 3, a fourth
						// record is still added as a row but causes no PD call.
						if ( RC >= record) 
							PD.Method.Invoke(PD.Target,new object[3] { RC,record,true });

						DataRow dr = ds.Tables["Urzedy"].NewRow() ;
						if ( iItgWersja >= 600 )
							dr["Id"] = Convert.ToInt32( t.InvokeMember ( "Value", BindingFlags.GetProperty , null, Obj , new object[1] { "Pozycja" } ) );
						else
							dr["Id"] = Convert.ToInt32( t.InvokeMember ( "Value", BindingFlags.GetProperty , null, Obj , new object[1] { "Id" } ) );
						dr["Nazwa"] = ( string ) t.InvokeMember ( "Value", BindingFlags.GetProperty , null, Obj , new object[1] { "Nazwa" } );
						dr["Miasto"] = ( string ) t.InvokeMember ( "Value", BindingFlags.GetProperty , null, Obj , new object[1] { "Miejscowosc" } );
						dr["Ulica"] = ( string ) t.InvokeMember ( "Value", BindingFlags.GetProperty , null, Obj , new object[1] { "Ulica" } );
						ds.Tables["Urzedy"].Rows.Add ( dr ) ;
						
						iRet = Convert.ToInt32( t.InvokeMember ( "GetNext", BindingFlags.InvokeMethod , null, Obj , null ) );
					}
					// Both releases and the closing PD call happen only after a full walk; an
					// exception goes straight to the catch and skips them.
					System.Runtime.InteropServices.Marshal.ReleaseComObject( oC );
					System.Runtime.InteropServices.Marshal.ReleaseComObject( Obj );

					PD.Method.Invoke(PD.Target,new object[3]{0,0,false});
				}
			}
			catch ( Exception exc )
			{
				MessageBox.Show ( exc.Message );
			}
			finally
			{
				oC = null ;
				Obj = null ;
				t = null ;
			}
		}
		/// <summary>
		/// Walks every record as ZaladujUrzedy does, but keeps only rows whose sPole column starts
		/// with sWartosc, ignoring case, so the whole subject is read even when few rows match.
		/// sPole must name a column of the Urzedy table; another name makes dr[sPole] throw into
		/// the catch. For example, sPole "Miasto" with sWartosc "kra" keeps "Kraków" but not "Nowy
		/// Kraków".
		/// </summary>
		public void ZaladujUrzedyFind(ref DataSet ds, System.Delegate PD, string sPole, string sWartosc)
		{
			int levelID = 4;

			object oC = null , Obj = null;
			System.Type Typ = null , t = null;
			try
			{
                object [] Parametry;
                Typ = GetIntegracjaType();

				if ( Typ == null )
				{
					return ;
                }

				Parametry = new object[3];
				Parametry[0] = WelvaNex.BazaFK ;
				Parametry[1] = WelvaNex.UserFK ;
				Parametry[2] = WelvaNex.HasloFK ;
				oC = System.Activator.CreateInstance ( Typ );
				try
				{
					Typ.InvokeMember ( "Open", BindingFlags.InvokeMethod, null, oC , Parametry );
				}
				catch ( System.Exception exc )
				{
					if ( exc.InnerException == null ) 
						MessageBox.Show ( exc.Message );
					else
						MessageBox.Show ( exc.InnerException.Message );
					System.Runtime.InteropServices.Marshal.ReleaseComObject(oC);
					Typ = null ;
					return ;
				}
				Parametry = null ;
    	
				int iRet = ( int ) Typ.InvokeMember ( "isOpen", BindingFlags.InvokeMethod, null, 
					oC, null );
				if ( iRet > 0 )
				{
					string [] sLevels = new string [ 10 ];
					if ( WelvaNex.FKForte )
					{
						if ( WelvaNex.Sage50c)
							t = System.Type.GetTypeFromProgID("ITGSage50.SyncroSubject");
						else
							t = System.Type.GetTypeFromProgID("MXDokFKForte.SyncroSubject");
					}
					else
					{
						t = System.Type.GetTypeFromProgID("MXDokFK.SyncroSubject");
					}


					Obj = System.Activator.CreateInstance ( t );
					Parametry = new object[2];
					Parametry[0] = oC ;
					Parametry[1] = levelID;

					t.InvokeMember ( "Open", BindingFlags.InvokeMethod , null, Obj , Parametry);
			
					iRet = Convert.ToInt32( t.InvokeMember ( "GetFirstRec", BindingFlags.InvokeMethod , null, Obj , null ) );

					long RC = Convert.ToInt64( t.InvokeMember ( "RecordCount", BindingFlags.GetProperty , null, Obj , null ) );
					long record = 0;

					Parametry = new object[3];
					Parametry[0] = RC;
					Parametry[1] = 0;
					Parametry[2] = true;
					PD.Method.Invoke(PD.Target,Parametry);

					while ( iRet == 0 ) 
					{
						record ++ ;

						if ( RC >= record) 
							PD.Method.Invoke(PD.Target,new object[3] { RC,record,true });

						DataRow dr = ds.Tables["Urzedy"].NewRow() ;
						if ( iItgWersja >= 600 )
							dr["Id"] = Convert.ToInt32( t.InvokeMember ( "Value", BindingFlags.GetProperty , null, Obj , new object[1] { "Pozycja" } ) );
						else
							dr["Id"] = Convert.ToInt32( t.InvokeMember ( "Value", BindingFlags.GetProperty , null, Obj , new object[1] { "Id" } ) );
						dr["Nazwa"] = ( string ) t.InvokeMember ( "Value", BindingFlags.GetProperty , null, Obj , new object[1] { "Nazwa" } );
						dr["Miasto"] = ( string ) t.InvokeMember ( "Value", BindingFlags.GetProperty , null, Obj , new object[1] { "Miejscowosc" } );
						dr["Ulica"] = ( string ) t.InvokeMember ( "Value", BindingFlags.GetProperty , null, Obj , new object[1] { "Ulica" } );

						// The length check keeps Substring in range, so a value shorter than
						// sWartosc is skipped. An empty sWartosc matches every row, and a null one
						// throws into the catch. Rows that fail the test are never added.
						if ( dr[sPole].ToString().Length >= sWartosc.Length )
							if ( dr[sPole].ToString().Substring(0,sWartosc.Length).ToUpper() == sWartosc.ToUpper() )
								ds.Tables["Urzedy"].Rows.Add ( dr ) ;
						
						iRet = Convert.ToInt32( t.InvokeMember ( "GetNext", BindingFlags.InvokeMethod , null, Obj , null ) );
					}
					System.Runtime.InteropServices.Marshal.ReleaseComObject( oC );
					System.Runtime.InteropServices.Marshal.ReleaseComObject( Obj );

					PD.Method.Invoke(PD.Target,new object[3]{0,0,false});
				}
			}
			catch ( Exception exc )
			{
				MessageBox.Show ( exc.Message );
			}
			finally
			{
				oC = null ;
				Obj = null ;
				t = null ;
			}
		}
		/// <summary>
		/// Leaves the search to the COM subject. After ClearRecord, sPole is written into the
		/// record through Value, and CheckIfExists returns the number of matches. Each match is
		/// then fetched by its index and added to ds.Tables["Urzedy"]. Unlike ZaladujUrzedyFind,
		/// sPole here is a field name of the COM record, and matching follows the subject's own
		/// rules.
		/// </summary>
		public void ZaladujUrzedyFindExact(ref DataSet ds,System.Delegate PD, string sPole, string sWartosc)
		{
			string test = "";
			int levelID = 4;
			int param;
			object oC = null , Obj = null;
			System.Type Typ = null , t=null;
			try
			{
                object [] Parametry;
                Typ = GetIntegracjaType();

				if ( Typ == null )
				{
					return ;
                }

				Parametry = new object[3];
				Parametry[0] = WelvaNex.BazaFK ;
				Parametry[1] = WelvaNex.UserFK ;
				Parametry[2] = WelvaNex.HasloFK ;
				oC = System.Activator.CreateInstance ( Typ );
				try
				{
					Typ.InvokeMember ( "Open", BindingFlags.InvokeMethod, null, oC , Parametry );
				}
				catch ( System.Exception exc )
				{
					if ( exc.InnerException == null ) 
						MessageBox.Show ( exc.Message );
					else
						MessageBox.Show ( exc.InnerException.Message );
					System.Runtime.InteropServices.Marshal.ReleaseComObject(oC);
					Typ = null ;
					return ;
				}
				Parametry = null ;

				int iRet = ( int ) Typ.InvokeMember ( "isOpen", BindingFlags.InvokeMethod, null, 
					oC, null );
				if ( iRet > 0 )
				{
					string [] sLevels = new string [ 10 ];
					if ( WelvaNex.FKForte )
					{
						if ( WelvaNex.Sage50c)
							t = System.Type.GetTypeFromProgID("ITGSage50.SyncroSubject");
						else
							t = System.Type.GetTypeFromProgID("MXDokFKForte.SyncroSubject");
					}
					else
					{
						t = System.Type.GetTypeFromProgID("MXDokFK.SyncroSubject");
					}

					Obj = System.Activator.CreateInstance ( t );
					Parametry = new object[2];
					Parametry[0] = oC ;
					Parametry[1] = levelID;

					t.InvokeMember ( "Open", BindingFlags.InvokeMethod , null, Obj , Parametry);

					// ClearRecord runs before the Value assignment, so the search record starts
					// cleared with only sPole set.
					t.InvokeMember ( "ClearRecord", BindingFlags.InvokeMethod , null, Obj , null );
					t.InvokeMember ( "Value", BindingFlags.SetProperty , null, Obj , new object[2] { sPole, sWartosc });
					object ogxx = t.InvokeMember ( "CheckIfExists", BindingFlags.InvokeMethod , null, Obj , null );
					// A count of 0 skips the loop, leaving only the opening and closing PD calls.
					param = Convert.ToInt32( ogxx );

					int iTmp = 0;

					Parametry = new object[3];
					Parametry[0] = param;
					Parametry[1] = 0;
					Parametry[2] = true;

					PD.Method.Invoke(PD.Target,Parametry);

					while ( iTmp < param ) 
					{
						// The position passed is iTmp before its increment, so it runs from 0 to
						// param-1 instead of the 1-based counters of the other loaders; with 3
						// matches the calls carry 0, 1 and 2.
						PD.Method.Invoke(PD.Target,new object[3]{param, iTmp,true});
						long iPoz=0;
						DataRow dr = ds.Tables["Urzedy"].NewRow() ;
						if ( iItgWersja >= 600 )
						{
							// iTmp++ passes the current index and then advances it, and this is
							// the only step that moves the loop forward. The returned position is
							// loaded with GetRecByPoz before the fields are read.
							iPoz=Convert.ToInt64( t.InvokeMember ( "GetExistingPoz", BindingFlags.InvokeMethod, null, Obj, new object[1] { iTmp ++  } ) ) ;
							t.InvokeMember("GetRecByPoz",  BindingFlags.InvokeMethod,null,Obj, new object[1]  { iPoz });
							dr["Id"] = Convert.ToInt32( t.InvokeMember ( "Value", BindingFlags.GetProperty , null, Obj , new object[1] { "Pozycja" } ) );
						}
						else 
						{
							// Before version 600 the index resolves to an Id, which GetRecById
							// loads.
							iPoz=Convert.ToInt64( t.InvokeMember ( "GetExistingId", BindingFlags.InvokeMethod, null, Obj, new object[1] { iTmp ++  } ) ) ;
							t.InvokeMember("GetRecById",  BindingFlags.InvokeMethod,null,Obj, new object[1]  { iPoz });
							dr["Id"] = Convert.ToInt32( t.InvokeMember ( "Value", BindingFlags.GetProperty , null, Obj , new object[1] { "Id" } ) );
						}
						dr["Nazwa"] = ( string ) t.InvokeMember ( "Value", BindingFlags.GetProperty , null, Obj , new object[1] { "Nazwa" } );
						dr["Miasto"] = ( string ) t.InvokeMember ( "Value", BindingFlags.GetProperty , null, Obj , new object[1] { "Miejscowosc" } );
						dr["Ulica"] = ( string ) t.InvokeMember ( "Value", BindingFlags.GetProperty , null, Obj , new object[1] { "Ulica" } );

						ds.Tables["Urzedy"].Rows.Add ( dr ) ;
					}

					// Here the closing PD call comes before the releases. An exception earlier in
					// the loop skips both the call and the releases.
					PD.Method.Invoke(PD.Target,new object[3]{0,0,false});

					System.Runtime.InteropServices.Marshal.ReleaseComObject( oC );
					System.Runtime.InteropServices.Marshal.ReleaseComObject( Obj );
				}
			}
			catch ( Exception exc )
			{
				MessageBox.Show ( test + "\n" + exc.Message,"Integracja - wyszukiwanie dokładne" );
			}
			finally
			{
				oC = null ;
				Obj = null ;
				t = null ;
			}
		}
		/// <summary>
		/// Chooses the loader by WelvaNex.FKForte: a direct SQL query for Forte, the COM
		/// SyncroSubject at level 1 otherwise.
		/// </summary>
		public void ZaladujPracownikow( ref DataSet ds , System.Delegate PD )
		{
			if ( WelvaNex.FKForte )
				ZaladujPracownikowForte( ref ds, PD  );
			else
				ZaladujPracownikowBT( ref ds, PD );
		}
		/// <summary>
		/// Fill creates Pracownicy in ds if it is missing, or appends to it if it exists, using the
		/// query aliases as column names. PD gets fixed values, (100, 50, true) before Fill and
		/// (100, 100, true) after it. The finally then makes the closing (0, 0, false) call even
		/// when the query fails.
		/// </summary>
		public void ZaladujPracownikowForte( ref DataSet ds , System.Delegate PD )
		{
			try 
			{
				// Fill opens and closes the connection itself, since the connection is not open
				// beforehand.
				SqlDataAdapter sdaxx = new SqlDataAdapter("",WelvaNex.BazaFKCnnStr );
				string sPrefFk = "";
				// FK. is added from version 770 on, and fk_pracownicy keyed by pozycja is used
				// from 600. For example, iItgWersja 700 reads fk_pracownicy without the prefix,
				// and 500 reads pracownicy by id.
				if ( iItgWersja >= 770 )
					sPrefFk = "FK.";

				if ( iItgWersja >= 600 )
				{
					// In SQL, a NULL imie2 is treated as empty, so Imie matches the COM loader,
					// which concatenates the two strings.
					sdaxx.SelectCommand.CommandText = "select pozycja as  id, imie1 + ' ' + isnull(imie2, '') as Imie, Nazwisko, " +
						"NIP, st_ulica as Ulica, st_miejscowosc as Miasto from " + sPrefFk + "fk_pracownicy";
				}
				else
				{
				    sdaxx.SelectCommand.CommandText = "select id, imie1 + ' ' + isnull(imie2, '') as Imie, Nazwisko, " +
					    "NIP, st_ulica as Ulica, st_miejscowosc as Miasto from pracownicy";
				}
				PD.Method.Invoke(PD.Target,new object[3]{ 100, 50, true});
				sdaxx.Fill(ds,"Pracownicy");
				PD.Method.Invoke(PD.Target,new object[3]{ 100, 100, true});
			}
			catch ( Exception exc )
			{
				MessageBox.Show ( exc.Message );
			}
			finally
			{
				PD.Method.Invoke(PD.Target,new object[3]{ 0,0,false});
			}
		}
		/// <summary>
		/// Uses the same connect-and-walk sequence and PD calls as ZaladujUrzedy, but opens the
		/// subject at level 1 and fills ds.Tables["Pracownicy"], which must already exist with the
		/// columns set here.
		/// </summary>
		public void ZaladujPracownikowBT( ref DataSet ds , System.Delegate PD )
		{
			object oC = null , Obj = null;
			System.Type Typ = null , t=null;
			try
			{
                object [] Parametry ;
                Typ = GetIntegracjaType();

				if ( Typ == null )
				{
					return ;
                }

				Parametry = new object[3];
				Parametry[0] = WelvaNex.BazaFK ;
				Parametry[1] = WelvaNex.UserFK ;
				Parametry[2] = WelvaNex.HasloFK ;
				oC = System.Activator.CreateInstance ( Typ );
				try
				{
					Typ.InvokeMember ( "Open", BindingFlags.InvokeMethod, null, oC , Parametry );
				}
				catch ( System.Exception exc )
				{
					if ( exc.InnerException == null ) 
						MessageBox.Show ( exc.Message );
					else
						MessageBox.Show ( exc.InnerException.Message );
					System.Runtime.InteropServices.Marshal.ReleaseComObject(oC);
					Typ = null ;
					return ;
				}
				Parametry = null ;
    	
				int iRet = ( int ) Typ.InvokeMember ( "isOpen", BindingFlags.InvokeMethod, null, 
					oC, null );
				if ( iRet > 0 )
				{
					string [] sLevels = new string [ 10 ];
					// Through ZaladujPracownikow this method runs only when FKForte is false, so
					// the first two ProgIDs apply only when it is called directly.
					if ( WelvaNex.FKForte )
					{
						if ( WelvaNex.Sage50c)
							t = System.Type.GetTypeFromProgID("ITGSage50.SyncroSubject");
						else
							t = System.Type.GetTypeFromProgID("MXDokFKForte.SyncroSubject");
					}
					else
					{
						t = System.Type.GetTypeFromProgID("MXDokFK.SyncroSubject");
					}

					Obj = System.Activator.CreateInstance ( t );
					Parametry = new object[2];
					Parametry[0] = oC ;
					Parametry[1] = 1;

					t.InvokeMember ( "Open", BindingFlags.InvokeMethod , null, Obj , Parametry);
			
					iRet = Convert.ToInt32( t.InvokeMember ( "GetFirstRec", BindingFlags.InvokeMethod , null, Obj , null ) );

					long RC = Convert.ToInt64( t.InvokeMember ( "RecordCount", BindingFlags.GetProperty , null, Obj , null ) );
					long record = 0;

					Parametry = new object[3];
					Parametry[0] = RC;
					Parametry[1] = 0;
					Parametry[2] = true;

					PD.Method.Invoke(PD.Target,Parametry);

					while ( iRet == 0 ) 
					{
						record ++ ;

						if ( RC >= record) 
							PD.Method.Invoke(PD.Target,new object[3] { RC,record,true });

						DataRow dr = ds.Tables["Pracownicy"].NewRow() ;
						if ( iItgWersja >= 600 )
							dr["Id"] = Convert.ToInt32( t.InvokeMember ( "Value", BindingFlags.GetProperty , null, Obj , new object[1] { "Pozycja" } ) );
						else
							dr["Id"] = Convert.ToInt32( t.InvokeMember ( "Value", BindingFlags.GetProperty , null, Obj , new object[1] { "Id" } ) );
						// Imie joins Imie1, a space and Imie2, so a missing second name leaves a
						// trailing space; Imie1 "A" gives "A ", the same shape the SQL loader
						// builds with isnull.
						dr["Imie"] = ( string ) t.InvokeMember ( "Value", BindingFlags.GetProperty , null, Obj , new object[1] { "Imie1" } ) + " " + 
							( string ) t.InvokeMember ( "Value", BindingFlags.GetProperty , null, Obj , new object[1] { "Imie2" } );
						dr["Nazwisko"] = ( string ) t.InvokeMember ( "Value", BindingFlags.GetProperty , null, Obj , new object[1] { "Nazwisko" } );
						dr["NIP"] = ( string ) t.InvokeMember ( "Value", BindingFlags.GetProperty , null, Obj , new object[1] { "NIP" } );
						dr["Ulica"] = ( string ) t.InvokeMember ( "Value", BindingFlags.GetProperty , null, Obj , new object[1] { "ulica" } );
						dr["Miasto"] = ( string ) t.InvokeMember ( "Value", BindingFlags.GetProperty , null, Obj , new object[1] { "Miejscowosc" } );
						ds.Tables["Pracownicy"].Rows.Add ( dr ) ;
						
						iRet = Convert.ToInt32( t.InvokeMember ( "GetNext", BindingFlags.InvokeMethod , null, Obj , null ) );
					}
					// Releases and the closing PD call happen only after the walk ends normally;
					// an exception skips them and the finally only drops references.
					System.Runtime.InteropServices.Marshal.ReleaseComObject( oC );
					System.Runtime.InteropServices.Marshal.ReleaseComObject( Obj );

					PD.Method.Invoke(PD.Target,new object[3]{0,0,false});
				}
			}
			catch ( Exception exc )
			{
				MessageBox.Show ( exc.Message );
			}
			finally
			{
				oC = null ;

				Obj = null ;
				t = null ;
			}
		}
	}
}
