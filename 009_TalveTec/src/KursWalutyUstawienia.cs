/*
 * Fetches one exchange rate from the NBP web API using the rate type stored in the database
 * settings table. UstawWartosciObiektuZBazy loads the stored date kind, rate type and day shift
 * into the shared static fields. DajKursZNBP refreshes those fields first, then builds the
 * request, parses the XML reply and returns a Kurs_NBP_RET holding the rate and table number. Both
 * values are returned as strings with a decimal comma.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using System.Net;
using System.Xml;
using System.IO;
using System.Globalization;

namespace TalveTec
{
    public static class KursWalutyUstawienia
    {
        /// <summary>
        /// Rodzaj daty, według której pobierany jest kurs
        /// </summary>
        public static String Data;

        /// <summary>
        /// Rodzaj pobieranego kursu
        /// </summary>
        public static String Kurs;

        /// <summary>
        /// Liczba dni przesunięcia daty kursu
        /// </summary>
        public static int Dni;

        public static void UstawWartosciObiektuZBazy()
        {
            Data = WelvaNex.DajWartosc("Select Data from tbl_KursyWalutUstawienia");
            Kurs = WelvaNex.DajWartosc("Select Kurs from tbl_KursyWalutUstawienia");

            String AA = WelvaNex.DajWartosc("Select dni from tbl_KursyWalutUstawienia");
            int Dni;
            // If the text does not parse, for example "NULL" or empty, TryParse sets the local to
            // 0, so Dni becomes 0.
            Int32.TryParse(AA, out Dni);
            KursWalutyUstawienia.Dni = Dni;
        }

        public static Kurs_NBP_RET DajKursZNBP(String waluta,DateTime data)
        {
            Kurs_NBP_RET kurs_NBP = new Kurs_NBP_RET();
            kurs_NBP.Waluta = waluta;
            kurs_NBP.Data = data;

            // The settings are re-read on every call, so Kurs holds the latest saved choice before
            // it picks the table and the XML node.
            UstawWartosciObiektuZBazy();

            String RetKurs = "0";
            String URL = "";

            try
            {
                String TabelaNBP = "C";
                // Only the mid rate uses table A. Buy and sell rates come from table C, whose
                // rates carry Bid and Ask instead of Mid.
                if (Kurs == "kurs sredni")
                {
                    TabelaNBP = "A";
                }

                // The date is formatted as year-month-day with dashes, whatever the current
                // culture.
                URL = "https://api.nbp.pl/api/exchangerates/rates/" + TabelaNBP + "/" + waluta + "/" + data.ToString("yyyy-MM-dd", CultureInfo.InvariantCulture) + "/?format=xml";

                log.Log(URL, "", "", "DajKursZNBP", 451);

                XmlDocument xmlKursy = new XmlDocument();

                HttpWebRequest objRequest = (HttpWebRequest)WebRequest.Create(URL);
                objRequest.Timeout = 60000;
                HttpWebResponse objResponse = objRequest.GetResponse() as HttpWebResponse;
                XmlNodeList KursyPobrane = null;

                using (Stream ObjectStream = objResponse.GetResponseStream())
                {
                    xmlKursy.Load(URL);

                    String XMLWyszukanie = "";
                    if (Kurs == "kurs sprzedazy")
                    {
                        XMLWyszukanie = "Ask";
                    }
                    if (Kurs == "kurs sredni")
                    {
                        XMLWyszukanie = "Mid";
                    }
                    if (Kurs == "kurs zakupu")
                    {
                        XMLWyszukanie = "Bid";
                    }

                    KursyPobrane = xmlKursy.DocumentElement.SelectNodes("/ExchangeRatesSeries/Rates/Rate/" + XMLWyszukanie);
                    XmlNodeList NrWalut = xmlKursy.DocumentElement.SelectNodes("/ExchangeRatesSeries/Rates/Rate/No");
                    // Only the first Rate is read. "4.3215" becomes "4,3215". An empty reply
                    // throws here and is handled by the catch.
                    String NumerTabeli = NrWalut[0].ChildNodes.Item(0).Value.ToString().Replace(".", ",");
                    RetKurs = KursyPobrane[0].ChildNodes.Item(0).Value.ToString().Replace(".", ",");
                    kurs_NBP.TypKursu = Kurs;
                    kurs_NBP.Tabela = NumerTabeli;
                    kurs_NBP.Kurs = RetKurs;
                    log.Log(Kurs, "", "", "DajKursZNBP", 486);
                }

                log.Log(RetKurs, "", "", "DajKursZNBP", 490);
            }
            catch (Exception ex)
            {
                // Any network, XML or lookup failure ends here. The user sees the date and the
                // URL, and the caller gets null instead of a result.
                MessageBox.Show("Podczas pobierania kursu waluty z dnia " + data.ToShortDateString() + " wystąpiły błędy, ustaw kurs ręcznie lub sprawdź połaczenie z internetem. \nAdres wywołania: \n" + URL + "\n" + ex.Message);
                return null;
            }

            return kurs_NBP;
        }
    }
}
