/*
 * Exports the payment rows of one package as a text file in a quoted, comma-separated layout. The
 * constructor stores the target folder, the currency and the package id. ZnajdzPlik uses the
 * folder to pick a free output path. DajDanePlikuPLN uses the package id through
 * BankOperator.UstawZapytanieDa on the caller's connection and builds one CRLF-terminated record
 * per row. The whole text comes back as the only element of a one-item array.
 */
using System;

namespace TalveTec
{
    internal partial class BankOperator
    {

        internal class DanskeBank
        {

        /// <summary>
        /// Base of the output file name; for PLN, ZnajdzPlik appends the current date.
        /// </summary>
        const string sFileName = "DsB";
        const string sFileExtPLN= "txt";
        const string sFileExtWAL=  "txt";


       string sKatalog ="";
       string sWaluta = "";
       long lIdPaczki = 0;

        public DanskeBank(string Katalog, string Waluta, long IdPaczki)
        {
            sKatalog = Katalog;
            sWaluta = Waluta;
            lIdPaczki = IdPaczki;
        }

        /// <summary>
        /// The sWaluta parameter, not the field of the same name, chooses the branch. For PLN the
        /// base is "DsB" followed by the date in yyyy_MM_dd_ form; any other currency uses the bare
        /// "DsB". Both branches use the "txt" extension. FileOperator.FindFirstFreeFile then picks
        /// the actual path from that base.
        /// </summary>
        public string ZnajdzPlik(string sWaluta)
        {
            string sRet = "";

            string sfilename = sFileName + DateTime.Now.ToString("yyyy_MM_dd_");
            if (sWaluta == "PLN")
                sRet = FileOperator.FindFirstFreeFile(sKatalog + "\\" + sfilename, sFileExtPLN);
            else
                sRet = FileOperator.FindFirstFreeFile(sKatalog + "\\" + sFileName, sFileExtWAL);

            return sRet;
        }



        /// <summary>
        /// Writes 36 quoted fields per row in a fixed order, with blank fields kept as empty quotes
        /// so that every later column keeps its position. The connection is only attached to the
        /// adapter's select command; this method neither opens nor closes it.
        /// </summary>
        public string[] DajDanePlikuPLN(ref System.Data.SqlClient.SqlConnection cnn)
        {
            string srec = "";

            string c = "\"";

            System.Data.SqlClient.SqlDataAdapter da = new System.Data.SqlClient.SqlDataAdapter();
            BankOperator.UstawZapytanieDa(ref da, this.lIdPaczki);
            da.SelectCommand.Connection = cnn;
            System.Data.DataSet ds = new System.Data.DataSet();
            da.Fill(ds);
            foreach (System.Data.DataRow r in ds.Tables[0].Rows)
            {


                srec = srec + c + "CMOO" + c + ",";
                srec = srec + c + Convert.ToString(r["KontoFirma"]) + c + ",";

                // Spaces are removed from the counterparty account, so an account typed in groups
                // is written as one unbroken string.
                string sKonto = Convert.ToString(r["KontoKontrahent"]).Replace(" ", "");
                srec = srec + c + sKonto + c + ",";


                srec = srec + c + Convert.ToString(r["Waluta"]).ToUpper() + c + ",";
                // The amount is written with two decimals and the point is then turned into a
                // comma: 1234.5 becomes "1234.50" and then "1234,50".
                srec = srec + c + (Convert.ToDouble(r["Kwota"])).ToString("############0.00").Replace(".", ",") + c + ",";


                // The first date field is always today, in ddMMyyyy form.
                DateTime d =DateTime.Now;
                srec = srec + c + d.ToString("ddMMyyyy") + c + ",";


                // A due date that is already past is moved up to now, so the execution date
                // written is never earlier than the export time.
                d = Convert.ToDateTime(r["Termin"]);
                if (d < DateTime.Now)
                {
                    d = DateTime.Now;
                }
                srec = srec + c + d.ToString("ddMMyyyy") + c + ",";


                srec = srec + c + "7" + c + ",";
                srec = srec + c + "2" + c + ",";
                srec = srec + c + c + ",";
                // The row Id is written with a "Ref: " prefix in this field, whether or not it is
                // also added to the details below.
                srec = srec + c + "Ref: "+Convert.ToString(r["Id"]) +c+ ",";


                srec = srec + c + Convert.ToString(r["Kontrahent1"]) + c + ",";
                srec = srec + c + Convert.ToString(r["Kontrahent2"]) + c + ",";
                srec = srec + c + Convert.ToString(r["Kontrahent3"]) + c + ",";
                srec = srec + c + Convert.ToString(r["Kontrahent4"]) + c + ",";


                srec = srec + c + Convert.ToString(r["Szczegol1"]) + c + ",";
                srec = srec + c + Convert.ToString(r["Szczegol2"]) + c + ",";
                srec = srec + c + Convert.ToString(r["Szczegol3"]) + c + ",";


                // When column xxx is "0", the row Id is appended to the fourth details line
                // between "xxx" markers. SoloCorporate.PobierzDaneWyciagu looks for a number
                // between such markers when it reads statement text back in.
                if (Convert.ToString(r["xxx"]) == "0")
                    srec = srec + c + Convert.ToString(r["Szczegol4"]) + "xxx" + Convert.ToString(r["Id"]) + "xxx" + c + ",";
                else
                    srec = srec + c + Convert.ToString(r["Szczegol4"]) + c + ",";

                srec = srec + c + Convert.ToString(r["SWIFTKontrahent"]) + c + ",";
                srec = srec + c + c + ",";
                srec = srec + c + c + ",";
                srec = srec + c + Convert.ToString(r["BankKontrahent"]) + c + ",";
                srec = srec + c + c + ",";
                srec = srec + c + c + ",";
                srec = srec + c + c + ",";
                srec = srec + c + c + ",";
                srec = srec + c + c + ",";
                srec = srec + c + c + ",";
                srec = srec + c + c + ",";
                srec = srec + c + "Przelew pieniężny" + c + ",";
                srec = srec + c + c + ",";

                // The last field ends with CRLF instead of a comma, so every row, including the
                // last, ends with a line break, which is removed below.
                srec = srec + c + "PL" + c + "\r\n";
            }





            ds.Dispose();
            da.Dispose();

            // This strips the trailing CRLF. If there are no rows, srec stays empty.
            if (srec.Length >= 2) srec = srec.Substring(0, srec.Length - 2);// remove last newline

            return new string[1] { srec };
        }
        }
    }
}
