/*
 * Holds the SEPA file name base, its txt extensions and the export state fields; the one-argument
 * constructor records the statement file path.
 */
using System.Windows.Forms;
using System.Data.SqlClient;

namespace TalveTec
{
    partial class BankOperator
    {
        #region SEPA
        internal partial class SEPA
        {
            private const string sFileName = "SEPA";
            /// <summary>
            /// PLN and foreign-currency files share the same txt extension.
            /// </summary>
            private const string sFileExtPLN = "txt";
            private const string sFileExtWAL = "txt";

            private string sKatalog = "";
            private string sWaluta = "";
            private long lIdPaczki = 0;
            private string sPlik = "";

            // Konktruktory
            public SEPA(string splik)
            {
                sPlik = splik;
            }
        }
        #endregion SEPA
    }
}
