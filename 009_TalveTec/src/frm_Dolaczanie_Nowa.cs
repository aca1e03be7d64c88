using System;
using System.Data.SqlClient;
using System.Text.RegularExpressions;

namespace TalveTec
{
    /// <summary>
    /// Creates a new company database on the server, builds it with the program's creation script
    /// (ProceduraTworzeniaBazy.ProceduraSQL) and adds it to the settings file.
    /// </summary>
    public class frm_Dolaczanie_Nowa : frm_Dolaczanie_Dodaj
    {
        public frm_Dolaczanie_Nowa() : base(WelvaNex.E_Okna.Nowa_Firma, "Nowa firma...", "&Utwórz")
        {
        }

        protected frm_Dolaczanie_Nowa(WelvaNex.E_Okna okno, string tytul) : base(okno, tytul, "&Utwórz")
        {
        }

        protected virtual string SkryptBazy()
        {
            return ProceduraTworzeniaBazy.ProceduraSQL;
        }

        protected override void Przygotuj()
        {
            SqlConnectionStringBuilder csb = new SqlConnectionStringBuilder(CNNSTR());
            csb.InitialCatalog = "master";
            using (SqlConnection cnn = new SqlConnection(csb.ConnectionString))
            using (SqlCommand cmd = new SqlCommand("declare @sql nvarchar(400) = 'create database ' + quotename(@baza); exec (@sql)", cnn))
            {
                cmd.Parameters.AddWithValue("@baza", cmb_bazy.Text);
                cnn.Open();
                cmd.ExecuteNonQuery();
            }
            using (SqlConnection cnn = new SqlConnection(CNNSTR()))
            {
                cnn.Open();
                foreach (string partia in Regex.Split(SkryptBazy() ?? "", @"^\s*GO\s*$", RegexOptions.Multiline | RegexOptions.IgnoreCase))
                    if (partia.Trim() != "")
                        using (SqlCommand cmd = new SqlCommand(partia, cnn) { CommandTimeout = 0 })
                            cmd.ExecuteNonQuery();
            }
        }
    }
}
