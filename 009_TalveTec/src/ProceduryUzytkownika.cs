/*
 * Runs the stored procedure sp_Przed_Wczytaniem_Wyciagu with a 2000-second timeout and returns its
 * first scalar as text, showing a wait cursor meanwhile.
 */
using System.Data.SqlClient;
using TalveTec;
using System.Windows.Forms; 

namespace TalveTec {
public static class ProceduryUzytkownika
{
	public static string WywolanieProcedury_PrzedWczytaniem_WB()
	{
		Cursor.Current = Cursors.WaitCursor;
		object retval = null;
		SqlConnection cnn = new SqlConnection(WelvaNex.CurrCnnStr);
		SqlCommand cmd = null;
		try
		{
			cnn.Open();
			cmd = new SqlCommand("exec " +  "[dbo].[sp_Przed_Wczytaniem_Wyciagu]", cnn);
			cmd.CommandTimeout = 2000;
  
			retval = cmd.ExecuteScalar();
			if(retval==null)
			{
				// Error results, from a null scalar or from any exception, begin with "^", so
				// callers can tell them apart from normal results.
				retval = "^Wystąpił błąd - procedura użytkownika nie zwróciła żadnej wartości";
			}
		}
		catch
		{
			retval = "^Podczas wywoływania procedury użytkownika wystąpiły błędy";
		}
		finally
		{
			if (cmd != null)
				cmd.Dispose();
			cnn.Close();
			cnn.Dispose();
			Cursor.Current = Cursors.Default;
		}
		return retval.ToString();
	}

}
}
