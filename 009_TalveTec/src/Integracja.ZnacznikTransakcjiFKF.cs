/*
 * Sets the znacznik column on the unsettled fk.rozrachunki rows of one document in the FK database
 * by reading the matching row ids and then updating them in one statement, with any exception
 * ignored.
 */
using System.Data.SqlClient;
using System.Data.Common;
using System.Linq;
using System.Windows.Forms;
using LanteDex;
using System.ServiceModel;
using Janus.Windows.GridEX;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using MXDokFKForte;
using System.Dynamic;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Drawing.Imaging;
using System.Security.Cryptography;


namespace TalveTec
{
  public partial class Integracja
  {

    void UstawZnacznikTransakcjiFKF(int IdDok, int RokId, int IdDlaRozliczen, int Znacznik)
    {
      SqlConnection KonnFK = new SqlConnection(WelvaNex.BazaFKCnnStr);
      SqlCommand cmdF = new SqlCommand("", KonnFK);

      try
      {
        KonnFK.Open();

        string Ids = "";


        cmdF.CommandText = "select id from fk.rozrachunki where czyrozliczenie = 0 and  dokrok = @RokId and dokid = @IdDok and IdDlaRozliczen=@IdDlaRozliczen";
        cmdF.Parameters.AddWithValue("@RokId", RokId);
        cmdF.Parameters.AddWithValue("@IdDok", IdDok);
        cmdF.Parameters.AddWithValue("@IdDlaRozliczen", IdDlaRozliczen);

        System.Data.SqlClient.SqlDataReader DR = cmdF.ExecuteReader();
        while (DR.Read())
        {
          int Id = DR.GetInt32(0);

          // Each id gets a leading comma, so ids 5 and 9 give ",5,9".
          Ids = Ids + "," + Id.ToString();

        }
        DR.Close();
        DR.Dispose();


        // An empty string means no row matched, so no update runs.
        if (Ids.Length > 0)
        {
          // Drops the leading comma, turning ",5,9" into "5,9" for the IN list.
          Ids = Ids.Substring(1);

          cmdF.CommandText = "update fk.rozrachunki set znacznik = @Znacznik where id in (" + Ids + ")";
          // The select's parameters stay on the command, so only @Znacznik is added here.
          cmdF.Parameters.AddWithValue("@Znacznik", Znacznik);
          cmdF.ExecuteNonQuery();


        }


      }
      catch
      {


      }
      finally
      {

        // Runs both on success and after a swallowed exception.
        KonnFK.Close();
        KonnFK.Dispose();
        cmdF.Dispose();

      };

    }
  }
}
