using System;
using System.Data;
using System.Data.SqlClient;
using System.IO;

namespace TalveTec
{
    /// <summary>
    /// Files kept in the database beside a collection action: the letters generated for an
    /// action are stored in tbl_WindykacjaPliki (Id identity, IdDzialania, NazwaPliku, Opis,
    /// Plik varbinary(max), IdOsoby, DataDodania).
    /// </summary>
    public class SQL4Files
    {
        /// <summary>
        /// Stores the file's bytes against action idDzialania and returns the new row's id.
        /// </summary>
        public long UploadFile(string sciezka, string opis, int idOsoby, int idDzialania)
        {
            byte[] dane = File.ReadAllBytes(sciezka);
            using (SqlConnection cnn = new SqlConnection(WelvaNex.CurrCnnStr))
            using (SqlCommand cmd = new SqlCommand("insert into tbl_WindykacjaPliki(IdDzialania, NazwaPliku, Opis, Plik, IdOsoby, DataDodania) " +
                "values(@IdDzialania, @NazwaPliku, @Opis, @Plik, @IdOsoby, getdate()) select cast(scope_identity() as bigint)", cnn))
            {
                cmd.Parameters.AddWithValue("@IdDzialania", idDzialania);
                cmd.Parameters.AddWithValue("@NazwaPliku", Path.GetFileName(sciezka));
                cmd.Parameters.AddWithValue("@Opis", opis ?? "");
                cmd.Parameters.Add("@Plik", SqlDbType.VarBinary, -1).Value = dane;
                cmd.Parameters.AddWithValue("@IdOsoby", idOsoby);
                cnn.Open();
                return Convert.ToInt64(cmd.ExecuteScalar());
            }
        }
    }
}
