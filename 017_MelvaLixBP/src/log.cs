/*
 * Inserts one row per call into the tbl_Log table of the SQL Server database named by the
 * connection string. Each row is stamped with the local time and with the calling member and line
 * that the compiler fills in. If that insert throws, a second insert stores the exception message
 * in place of the text, and any failure of that second insert is swallowed. Each attempt opens and
 * disposes its own connection.
 */
using System;
using System.Data.SqlClient;
using System.Runtime.CompilerServices;
using System.Data;

namespace MelvaLixBP
{
    public static class log
    {
        public static string temp_LOG = "";
        /// <summary>
        /// When omitted, caller and lineNumber default to the calling member's name and source
        /// line, so callers usually pass only the texts, the connection string cnnn and Bank.
        /// </summary>
        public static void Log(string text = "", string text2 = "", string Klasa = "", string cnnn = "", string Bank = "", [CallerMemberName] string caller = "", [CallerLineNumber] int lineNumber = 0)
        {
            // Text and text2 are normalised; a null would make its parameter value null, which the
            // command rejects.
            if (text == null) text = "";
            if (text2 == null) text2 = "";
            string myInsert = @"INSERT INTO [dbo].[tbl_Log]
                                       ([Data],[Text],[Text2],[Metoda],[Linia],[User])
                                 VALUES
                                       (@Data,@Text,@Text2,@Metoda,@Linia,@User)";
            try
            {
                using (SqlConnection con = new SqlConnection(cnnn))
                {
                    using (SqlCommand cmd = new SqlCommand(myInsert, con))
                    {
                        cmd.Parameters.Add("@Data", SqlDbType.DateTime, 50).Value = DateTime.Now;
                        cmd.Parameters.Add("@Text", SqlDbType.VarChar, 5000).Value = text;
                        cmd.Parameters.Add("@Text2", SqlDbType.VarChar, 5000).Value = text2;
                        cmd.Parameters.Add("@Metoda", SqlDbType.VarChar, 5000).Value = caller;
                        cmd.Parameters.Add("@Linia", SqlDbType.VarChar, 5000).Value = lineNumber;
                        cmd.Parameters.Add("@User", SqlDbType.VarChar, 5000).Value = "";
                        // If Open or ExecuteNonQuery throws, the using blocks dispose the command
                        // and connection before control reaches the catch.
                        con.Open();
                        cmd.ExecuteNonQuery();
                        con.Close();
                    }
                }
            }
            catch (Exception e1)
            {
                // A failure of this fallback too, such as an unreachable database, is ignored so
                // logging never breaks the caller.
                try
                {
                using (SqlConnection con = new SqlConnection(cnnn))
                {
                    using (SqlCommand cmd = new SqlCommand(myInsert, con))
                    {
                        cmd.Parameters.Add("@Data", SqlDbType.DateTime, 50).Value = DateTime.Now;
                        // This row keeps text2, caller and line but replaces text with a fixed
                        // prefix and the exception message, so the original text is not stored.
                        cmd.Parameters.Add("@Text", SqlDbType.VarChar, 5000).Value = "Błąd podczas tworzenia logu :" + e1.Message;
                        cmd.Parameters.Add("@Text2", SqlDbType.VarChar, 5000).Value = text2;
                        cmd.Parameters.Add("@Metoda", SqlDbType.VarChar, 5000).Value = caller;
                        cmd.Parameters.Add("@Linia", SqlDbType.VarChar, 5000).Value = lineNumber;
                        // Bank reaches the User column only in this fallback row, while the first
                        // insert writes an empty string there.
                        cmd.Parameters.Add("@User", SqlDbType.VarChar, 5000).Value = Bank;
                        con.Open();
                        cmd.ExecuteNonQuery();
                        con.Close();
                    }
                }
                }
                catch
                {
                }
            }
        }
    }
}
