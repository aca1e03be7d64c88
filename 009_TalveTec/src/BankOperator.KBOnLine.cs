/*
 * Exports the payment rows of one package as semicolon-separated lines for the KB bank format. The
 * constructor stores the folder, the currency and the package id. ZnajdzPlik returns a free dated
 * file path, and DajDanePliku reads the package through BankOperator.UstawZapytanieDa on the
 * caller's connection. It returns all lines joined by CRLF as the only element of a one-item
 * array.
 */
using System;

namespace TalveTec
{
    internal partial class BankOperator
    {

        internal class KBOnLine
        {

        const string sFileName = "KB";
        const string sFileExtPLN= "txt";
        const string sFileExtWAL=  "txt";


       string sKatalog ="";
       string sWaluta = "";
       long lIdPaczki = 0;

        /// <summary>
        /// KBonline
        /// </summary>
        public KBOnLine(string Katalog, string Waluta, long IdPaczki)
        {
            sKatalog = Katalog;
            sWaluta = Waluta;
            lIdPaczki = IdPaczki;
        }

        /// <summary>
        /// Both branches build the same dated "KB" base with the "txt" extension, so the currency
        /// has no effect on the name.
        /// </summary>
        public string ZnajdzPlik(string sWaluta)
        {
            string sRet = "";

            string sfilename = sFileName + DateTime.Now.ToString("yyyy_MM_dd_");
            if (sWaluta == "PLN")
                sRet = FileOperator.FindFirstFreeFile(sKatalog + "\\" + sfilename, sFileExtPLN);
            else
                sRet = FileOperator.FindFirstFreeFile(sKatalog + "\\" + sfilename, sFileExtWAL);

            return sRet;
        }

        /// <summary>
        /// Each line holds six fields: the company account, the details, the amount, the currency,
        /// the counterparty name and its continuation, and the counterparty account.
        /// </summary>
        public string[] DajDanePliku(ref System.Data.SqlClient.SqlConnection cnn) {
            string srec = "";

            System.Data.SqlClient.SqlDataAdapter da = new System.Data.SqlClient.SqlDataAdapter();
            BankOperator.UstawZapytanieDa(ref da, this.lIdPaczki);
            da.SelectCommand.Connection = cnn;
            System.Data.DataSet ds = new System.Data.DataSet();
            da.Fill(ds);
            foreach (System.Data.DataRow r in ds.Tables[0].Rows) {
                // Replace removes every "PL" in the company account, not only a leading country
                // code.
                srec = srec + Convert.ToString(r["KontoFirma"]).Replace("PL", "");                            
                // The four details lines are joined with no separator into one field.
                srec = srec + ";" + Convert.ToString(r["Szczegol1"]);
                srec = srec + Convert.ToString(r["Szczegol2"]);
                srec = srec + Convert.ToString(r["Szczegol3"]);
                // For xxx = "0" the row Id is wrapped in "xxx" markers after the details, as in
                // the other exporters.
                if (Convert.ToString(r["xxx"]) == "0")
                    srec = srec + Convert.ToString(r["Szczegol4"]) + "xxx" + Convert.ToString(r["Id"]) + "xxx";
                else
                    srec = srec + Convert.ToString(r["Szczegol4"]);
                double w = Convert.ToDouble(r["Kwota"]);                    
                // Two decimals are written, and a comma decimal separator becomes a point: 1234.5
                // gives "1234,50" under a comma culture and then "1234.50".
                srec = srec + ";" + (w).ToString("#########0.00").Replace(",", ".");
                srec = srec + ";" + Convert.ToString(r["Waluta"]);
                srec = srec + ";" + Convert.ToString(r["Kontrahent1"]);
                // The second to fourth name lines are joined with single spaces into one field.
                srec = srec + ";" + Convert.ToString(r["Kontrahent2"]) + " " + Convert.ToString(r["Kontrahent3"]) + " " + Convert.ToString(r["Kontrahent4"]);



               

                string sKonto = Convert.ToString(r["KontoKontrahent"]).Replace(" ", "");
                srec = srec + ";" + sKonto;


                srec = srec + "\r\n";// newline
            }

            ds.Dispose();
            da.Dispose();

            // This strips the trailing CRLF. An empty package leaves the string empty.
            if (srec.Length >= 2)
                srec = srec.Substring(0, srec.Length - 2);// remove last newline

            return new string[1] { srec };
        }
        }
    }
}
