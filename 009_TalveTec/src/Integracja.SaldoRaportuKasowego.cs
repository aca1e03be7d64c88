/*
 * Looks up a document by its short code, walks its payment positions in order, and returns the
 * SaldoPoczRK plus SaldoZapRK sum of the last position that loads.
 */
using System;
using System.Windows.Forms;
using System.Data.OleDb;

using Interop.MXDokFK;

using System.IO.Compression;

using System.Xml.Serialization;

using System.Net.Http;


using System.Net.Http.Headers;


using System.ServiceModel;

using Janus.Windows.GridEX;
using System.Net.NetworkInformation;
using System.Security.Cryptography;
using DocumentRepositoryConnectors;


namespace TalveTec
{
    public partial class Integracja
    {
        private double SaldoRaportuKasowegoFK(string sSkrotDok, ref Interop.MXDokFK.PDokument FK_Dok) 
        {
            double dSaldoRaportuKasowego = 0; 
            try
            {
                int iPozycjaPlatnosci = 1;
                int iwynikDok = FK_Dok.GetByNR(sSkrotDok, iPozycjaPlatnosci);
               
                // The loop runs while GetByNR returns a positive result, overwriting the sum on
                // each pass; if position 1 does not load, the result stays 0.
                while (iwynikDok > 0)
                {
                    dSaldoRaportuKasowego = Convert.ToDouble(FK_Dok["SaldoPoczRK"]) + Convert.ToDouble(FK_Dok["SaldoZapRK"]);

                    ++iPozycjaPlatnosci;
                    iwynikDok = FK_Dok.GetByNR(sSkrotDok, iPozycjaPlatnosci);
                }

            }
            catch
            {

            }
            // Any exception is swallowed, so this returns 0 or the sum from the last position that
            // loaded.
            return dSaldoRaportuKasowego;
        }
    }
}
