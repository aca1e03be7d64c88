/*
 * Builds a fixed-width text export with one line per row, from a query that
 * BankOperator.UstawZapytanieDa sets up for lIdPaczki and that runs on the caller's connection.
 * Each record holds an account, the amount in hundredths, the currency, four contractor lines, the
 * contractor's account, bank and SWIFT, a date, four detail lines and a fixed tail, with most
 * fields passed through DodajSpacje with a set width. All records are joined into one string and
 * returned as a one-element array. BGZ holds constants for the file name and extension, plus
 * per-instance folder, currency, package id and file values; its constructor sets only the file
 * value.
 */
using System;
using System.Data.SqlClient;
using System.Windows.Forms;
using System.Data;

namespace TalveTec
{
   
    partial class BankOperator
        {
            internal partial class Credit
            {
            public string[] DajDanePlikuWAL(ref System.Data.SqlClient.SqlConnection cnn)
                {
                string sRetVal = "";
                int LP = 0;
                

                SqlDataAdapter SqlDataAdapter1 = new SqlDataAdapter();
                BankOperator.UstawZapytanieDa(ref SqlDataAdapter1, lIdPaczki);
                // The adapter only gets the caller's open connection after its query is set, so
                // Fill runs on that connection.
                SqlDataAdapter1.SelectCommand.Connection = cnn;

                DataSet SqlDataSet1 = new DataSet();
  
                SqlDataAdapter1.Fill(SqlDataSet1);
                                                                
                foreach (DataRow dr in SqlDataSet1.Tables[0].Rows)
                    {
                    LP++;
                    
                    // Every record starts with two 16-space blocks before the account field.
                    sRetVal +=  "                ";
                    sRetVal +=  "                ";
                    sRetVal +=  DodajSpacje(MySubstring( Convert.ToString(dr["KontoFirma"]), 9),16, "L");
                   

                    // The amount is held in hundredths with no decimal point. For example, 12.5
                    // becomes 1250, which is written as "00000000001250" (14 digits, zero-padded).
                    double amt = Convert.ToDouble(dr["Kwota"]) * 100;
                    sRetVal +=  amt.ToString("00000000000000");
                   sRetVal += DodajSpacje(Convert.ToString(dr["Waluta"]),3,"L").ToUpper(); // 3
                   
                    sRetVal +=  DodajSpacje(Convert.ToString(dr["Kontrahent1"]), 35, "L");
                    sRetVal +=  DodajSpacje(Convert.ToString(dr["Kontrahent2"]), 35, "L");
                    sRetVal +=  DodajSpacje(Convert.ToString(dr["Kontrahent3"]), 35, "L");
                    sRetVal +=  DodajSpacje(Convert.ToString(dr["Kontrahent4"]), 35, "L");

                    sRetVal +=  DodajSpacje(Convert.ToString(dr["KontoKontrahent"]), 34, "L");
                    sRetVal +=  DodajSpacje(Convert.ToString(dr["BankKontrahent"]), 35, "L");
                    sRetVal +=  DodajSpacje(Convert.ToString(dr["SWIFTKontrahent"]), 35, "L");
                    // Two blank fields, each 35 wide, keep the date at a fixed offset.
                    sRetVal +=  DodajSpacje(" ", 35, "L");
                    sRetVal +=  DodajSpacje(" ", 35, "L");

                    
                    
                    DateTime t1=Convert.ToDateTime(dr["Termin"]);
                    sRetVal +=  t1.ToString("yyyyMMdd");

                    sRetVal += DodajSpacje(Convert.ToString(dr["Szczegol1"]), 35, "L");
                    sRetVal += DodajSpacje(Convert.ToString(dr["Szczegol2"]), 35, "L");
                    sRetVal += DodajSpacje(Convert.ToString(dr["Szczegol3"]), 35, "L");
                    
                    // When column xxx is "0", the marker "xxx"+Id+"xxx" is added to the last
                    // detail line. For Id 123 the marker is 9 characters long, so MySubstring gets
                    // length 26 and the field stays within 35.
                    if (Convert.ToString(dr["xxx"]) == "0")
                        sRetVal += DodajSpacje(MySubstring(Convert.ToString(dr["Szczegol4"]), 0, 35 - ("xxx" + Convert.ToString(dr["Id"]) + "xxx").Length) + "xxx" 
                            + Convert.ToString(dr["Id"]) + "xxx", 35, "L");
                    else
                        sRetVal += DodajSpacje(Convert.ToString(dr["Szczegol4"]), 35, "L");
                    // Fixed tail of "000" and eight spaces, then CRLF, which ends the record.
                    sRetVal +=  "000        \r\n";
                    }//end foreach(DataRow dr in SqlDataSet1.Tables[0].Rows)

                SqlDataSet1.Dispose();
                SqlDataAdapter1.Dispose();

                // Drops the trailing CRLF of the last record. With no rows the string stays empty.
                if (sRetVal.Length > 2)
                    {
                    sRetVal = MySubstring(sRetVal, 0, sRetVal.Length - 2); //usuwanie ostatnich znaków Environment.NewLine
                    }

                string[] varArray = new string[] { sRetVal };

                return varArray;
                }
            }
        }
    }

namespace TalveTec
    {
    partial class BankOperator
        {
        internal partial class BGZ
            {
            
            private const string sFileName = "BG";
            private const string sFileExtPLN = "imp";
            private const string sFileExtWAL = "imp";
            private string sKatalog = "";
            private string sWaluta = "";
            private long lIdPaczki = 0L;

            private string sPlik = "";

            /// <summary>
            /// Sets only sPlik; the folder, currency and package id keep their empty or zero
            /// starting values.
            /// </summary>
            public BGZ(string splik)
                {
                
                sPlik = splik;
                }
                       
            }
        }
    }
