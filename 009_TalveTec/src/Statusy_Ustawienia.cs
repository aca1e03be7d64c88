using System;
using System.Data.SqlClient;

namespace TalveTec
{
    /// <summary>
    /// On/off program settings kept one row per setting name in tbl_StatusyUstawien
    /// (Ustawienie varchar, Status bit), apart from tbl_ustawienia and tbl_KonfiguracjaNB.
    /// </summary>
    public static class Statusy_Ustawienia
    {
        public enum e_Ustawienia
        {
            Email_z_Wymiaru,
            Zobowiazania_W_Windykacji
        }

        /// <summary>
        /// True only when the setting's row exists and is set.
        /// </summary>
        public static bool SprawdzStatus(e_Ustawienia u)
        {
            using (SqlConnection cnn = new SqlConnection(WelvaNex.CurrCnnStr))
            using (SqlCommand cmd = new SqlCommand("select top 1 Status from tbl_StatusyUstawien where Ustawienie = @Ustawienie", cnn))
            {
                cmd.Parameters.AddWithValue("@Ustawienie", u.ToString());
                cnn.Open();
                object o = cmd.ExecuteScalar();
                return o != null && o != DBNull.Value && Convert.ToBoolean(o);
            }
        }

        /// <summary>
        /// Updates the setting's row, inserting it when the update touched none.
        /// </summary>
        public static void UstawStatus(e_Ustawienia u, bool status)
        {
            using (SqlConnection cnn = new SqlConnection(WelvaNex.CurrCnnStr))
            using (SqlCommand cmd = new SqlCommand("update tbl_StatusyUstawien set Status = @Status where Ustawienie = @Ustawienie\n" +
                "if @@ROWCOUNT = 0 insert into tbl_StatusyUstawien(Ustawienie, Status) values(@Ustawienie, @Status)", cnn))
            {
                cmd.Parameters.AddWithValue("@Ustawienie", u.ToString());
                cmd.Parameters.AddWithValue("@Status", status);
                cnn.Open();
                cmd.ExecuteNonQuery();
            }
        }
    }
}
