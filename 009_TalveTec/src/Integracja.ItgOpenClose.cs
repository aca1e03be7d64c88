/*
 * Opens, reuses and releases a shared accounting-database COM connection, and looks up
 * exchange-rate rows by date and currency. ITG_OPEN picks one of two BtDatabase implementations by
 * WelvaNex.Sage50c and caches the open connection in WelvaNex.o_FKF_Database, so later calls reuse
 * it. ITG_CLOSE releases that cached object and clears the cache and the IntegrationObjects slots.
 * DajTabeleKursow opens its own SqlConnection from WelvaNex.BazaFKCnnStr rather than using the COM
 * connection.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using os = System.Diagnostics;
using System.Data.SqlClient;
using MXGRIDLib;
using System.Data;

namespace TalveTec
{
    public partial class Integracja
    {
        /// <summary>
        /// Returns true on success and false on any exception, without reporting the error.
        /// </summary>
        public bool ITG_OPEN()
        {
            try
            {
                // The same flag picks both the class here and the ErrorMode enum below, so the two
                // checks must stay in step.
                if (WelvaNex.Sage50c)
                {
                    FKF_Database = new ITGSage50.BtDatabase();
                }
                else
                {
                    FKF_Database = new MXDokFKForte.BtDatabase();
                }


                if (WelvaNex.Sage50c)
                {
                    FKF_Database.ErrorMode = ITGSage50.ErrorModeType.showErrorrsMode;

                }
                else
                {
                    FKF_Database.ErrorMode = MXDokFKForte.ErrorModeType.showErrorrsMode;
                }

                // The connection is shared through WelvaNex; the instance created above is used
                // only when nothing is cached yet, otherwise the cached one replaces it.
                if (WelvaNex.o_FKF_Database == null)
                {
                    FKF_Database.Open(WelvaNex.BazaFK, WelvaNex.UserFK, WelvaNex.HasloFK);
                    WelvaNex.o_FKF_Database = FKF_Database;
                }
                else
                {
                    if (WelvaNex.Sage50c) { FKF_Database = (ITGSage50.BtDatabase)WelvaNex.o_FKF_Database; }
                    else { FKF_Database = (MXDokFKForte.BtDatabase)WelvaNex.o_FKF_Database; }
                    // An IsOpen value that prints as "0" is taken as closed, so the cached object
                    // is reopened with the same credentials.
                    if(FKF_Database.IsOpen().ToString() == "0")
                    {
                        FKF_Database.Open(WelvaNex.BazaFK, WelvaNex.UserFK, WelvaNex.HasloFK);
                        WelvaNex.o_FKF_Database = FKF_Database;
                    }
                }

                return true;
            }
            catch (Exception ex)
            {
                return false;
            }
        }
        
        public void ITG_CLOSE()
        {
            log.Log("Zwolnienie Integracji","","", "ITG_CLOSE", 7178);
            // Collection and pending finalizers are run before the COM objects are released.
            GC.Collect();
            GC.WaitForPendingFinalizers();
            if(WelvaNex.o_FKF_Database != null) System.Runtime.InteropServices.Marshal.ReleaseComObject(WelvaNex.o_FKF_Database);
            if (FKF_Dok != null) { System.Runtime.InteropServices.Marshal.ReleaseComObject(FKF_Dok); }
            // Clearing the cache makes the next ITG_OPEN create and open a new connection.
            WelvaNex.o_FKF_Database = null;
            // Clears all ten cached IntegrationObjects slots, indexes 0 to 9, so nothing points at the released
            // connection.
            for (int i = 0; i <= 9; i++)
            {
                WelvaNex.IntegrationObjects[i] = null;
            }


        }

        /// <summary>
        /// Returns the id of the row whose buy/sell midpoint equals kurs exactly, or 0 if there is
        /// no row, the midpoint differs, or an error occurs.
        /// </summary>
        public int DajTabeleKursow(string data, string waluta, double kurs)
        {
            try
            {
                int id = 0;
                double kurs_zakup;
                double kurs_sprz;
                decimal srednik;
                
                using (SqlConnection cnn = new SqlConnection(WelvaNex.BazaFKCnnStr))
                {
                    // Both sides are cast to date, so any time part of the stored value or the
                    // argument is ignored.
                    string s = "select id,zakup,sprz,data from [FK].[kursy] where cast(data as date) = cast(@data as date) and waluta = @waluta";
                    
                    SqlDataAdapter a = new SqlDataAdapter(s, cnn);
                    a.SelectCommand.Parameters.AddWithValue("@data", data ?? "");
                    a.SelectCommand.Parameters.AddWithValue("@waluta", waluta ?? "");
                    DataSet ds = new DataSet();
                    a.Fill(ds, "Dane");
                    var res = ds.Tables["Dane"].Select();
                    // Each row overwrites id, so with several matching rows only the last one
                    // decides the result.
                    foreach (var r in res)
                    {
                        id = Convert.ToInt32(r["id"]);
                        kurs_zakup = Convert.ToDouble(r["zakup"]);
                        kurs_sprz = Convert.ToDouble(r["sprz"]);
                        // For example, zakup 4.30 and sprz 4.40 give 4.35, so kurs 4.35 keeps the
                        // id and kurs 4.3501 gives 0.
                        srednik = (Convert.ToDecimal(kurs_zakup) + Convert.ToDecimal(kurs_sprz)) / 2;
                        if (srednik != Convert.ToDecimal(kurs)) { id = 0; }
                    }
                    
                }
                    return id;
               

            }
            catch(Exception ex)
            {
                // Errors also return 0, which looks the same to callers as no matching rate.
                System.Windows.Forms.MessageBox.Show("DajTabeleKursow: " + ex.Message);
                return 0;
            }
            
        }
    }
}
