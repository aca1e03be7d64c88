/*
 * Writes diagnostic entries to tbl_Log when a connection string is set and the LOG value in the
 * INI file is "1". Each entry records the time, two texts, the calling methods, the line and the
 * user. StatusBar appends each message to temp_LOG, shows it in the main window's status panel and
 * then passes it to Log. MySubstring trims texts to fit the 5000-character columns.
 */
using System;
using System.Data.SqlClient;
using System.Diagnostics;
using System.Runtime.CompilerServices;

namespace TalveTec
{
    public static class log
    {
        /// <summary>
        /// NoInlining keeps Log as frame 0 of the stack trace below, so frame 2 is the caller's
        /// caller; if Save calls Helper and Helper calls Log, Metoda becomes "Save()-&gt;Helper()".
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void Log(string text, string text2 = "", string Klasa = "", [CallerMemberName] string caller = "", [CallerLineNumber] int lineNumber = 0)
        {
            // Without a connection string nothing is logged.
            if (WelvaNex.CurrCnnStr == null)
                return;

            // The INI value is read on every call, and only the exact text "1" enables logging.
            string Log = IniOperator.CzytajIni(WelvaNex.GlbalIni, "Podstawowe", "LOG");
            if (Log == "1")
            {


                string SQL = @"INSERT INTO [dbo].[tbl_Log]
                                       ([Data],[Text],[Text2],[Metoda],[Linia],[User])
                                 VALUES
                                       (@Data,@Text,@Text2,@Metoda,@Linia,@User)";


                // Trimmed to at most 4999 characters so the text fits the 5000-character
                // parameters.
                text = MySubstring(text, 0, 4999);
                text2 = MySubstring(text2, 0, 4999);
                string nazwaMeody = "";
                StackTrace st = new StackTrace();
                // Frame 2 is the method that called the direct caller, whose name comes from
                // CallerMemberName.
                nazwaMeody = new System.Diagnostics.StackTrace().GetFrame(2).GetMethod().Name;
                try
                {
                    using (SqlConnection connection = new SqlConnection(WelvaNex.CurrCnnStr))
                    {
                        using (SqlCommand command = new SqlCommand(SQL, connection))
                        {
                            command.Parameters.Add("@Data", System.Data.SqlDbType.DateTime, 50).Value = DateTime.Now;
                            command.Parameters.Add("@Text", System.Data.SqlDbType.VarChar, 5000).Value = text;
                            command.Parameters.Add("@Text2", System.Data.SqlDbType.VarChar, 5000).Value = text2;
                            command.Parameters.Add("@Metoda", System.Data.SqlDbType.VarChar, 5000).Value = nazwaMeody + "()->" + caller + "()";
                            command.Parameters.Add("@Linia", System.Data.SqlDbType.VarChar, 5000).Value = lineNumber;
                            command.Parameters.Add("@User", System.Data.SqlDbType.VarChar, 5000).Value = WelvaNex.ZalogowanyUzytkownik;
                            connection.Open();
                            command.ExecuteNonQuery();
                            connection.Close();

                        }
                    }


                }
                catch (Exception ex)
                {
                    // A second insert records why the first failed; if this one also throws, the
                    // exception is ignored so logging never breaks the caller.
                    try
                    {
                    using (SqlConnection connection = new SqlConnection(WelvaNex.CurrCnnStr))
                    {
                        using (SqlCommand command = new SqlCommand(SQL, connection))
                        {
                            command.Parameters.Add("@Data", System.Data.SqlDbType.DateTime, 50).Value = DateTime.Now;
                            // The second insert keeps text2 and the caller data but replaces the
                            // text with the reason the first insert failed.
                            command.Parameters.Add("@Text", System.Data.SqlDbType.VarChar, 5000).Value = "Błąd podczas tworzenia logu :" + ex.Message;
                            command.Parameters.Add("@Text2", System.Data.SqlDbType.VarChar, 5000).Value = text2;
                            command.Parameters.Add("@Metoda", System.Data.SqlDbType.VarChar, 5000).Value = nazwaMeody + "()->" + caller + "()";
                            command.Parameters.Add("@Linia", System.Data.SqlDbType.VarChar, 5000).Value = lineNumber;
                            command.Parameters.Add("@User", System.Data.SqlDbType.VarChar, 5000).Value = WelvaNex.ZalogowanyUzytkownik;
                            connection.Open();
                            command.ExecuteNonQuery();
                            connection.Close();

                        }
                    }
                    }
                    catch
                    {
                    }
                }
            }
        }

        /// <summary>
        /// Grows with every StatusBar call.
        /// </summary>
        public static string temp_LOG = "";


        public static void StatusBar(string text, [CallerLineNumber] int lineNumber = 0, [CallerMemberName] string caller = "")
        {

            try
            {
                // Appended before the window lookup, so the message is kept even when the status
                // panel update fails.
                temp_LOG = temp_LOG + DateTime.Now.ToString() + "       " + text + "\n Linia: " + lineNumber.ToString() + "Metoda: " + caller;
                // If the cast or the panel update throws, the catch also skips log.Log, so the
                // message then goes only into temp_LOG.
                frm_MainWindow status = ((frm_MainWindow)WelvaNex.DajOkno(WelvaNex.E_Okna.PanelSterownia));

                status.UstawPanelStatusu = DateTime.Now.ToString() + "       " + text + "\n Linia: " + lineNumber.ToString() + "Metoda: " + caller;
                log.Log(text);
            }
            catch
            {
               
            }
        }

        /// <summary>
        /// Returns at most iLength characters starting at iStart, e.g. ("abcdef", 0, 4) gives
        /// "abcd" and ("abc", 0, 4999) gives "abc" via the shorter branch. A start at or past the
        /// end gives "", and so does any exception, such as a null text or a negative argument.
        /// </summary>
        public static string MySubstring(string sTekst, int iStart, int iLength)
        {
            try
            {
                if (sTekst.Length > iStart)
                {
                    if(sTekst.Length> (iStart+iLength))
                    { 
                    return sTekst.Substring(iStart, iLength);
                    }else 
                    { 
                        return sTekst.Substring(iStart);
                    }
            
                }
                return "";
            }
            catch (Exception)
            {
                return "";
                
            }

        }
    }
}
