/*
 * Builds and sends one HTML email over SMTP. Callers set recipients, subject, body, server and
 * credentials through the write-only properties or the four-argument constructor. They may add
 * attachments with DodajZalacznik, then call Wyslij, which reads the port and SSL settings from
 * the "Email" section of an INI file, sends, and disposes the message. DodajZalacznik and Wyslij
 * both return 0 on success and 1 on failure, keeping the exception text in OpisBleduZalacznika or
 * OpisBledu.
 */
using System;
using System.Text;
using System.Net;
using System.Net.Mail;
using System.Data.SqlClient;

namespace TalveTec
{
    public class cEmail
    {
        /// <summary>
        /// Holds the recipients, body and attachments until Wyslij, which disposes it after the
        /// first send attempt, so each instance sends only once.
        /// </summary>
        private MailMessage msg;
        private SmtpClient smtp;
        private string sAdresat;
        private string sDoWiadomosci;
        private string sTemat;
        private string sTresc;
        private string sSMTP;
        private string sLogin;
        private string sHaslo;
        private string sNadawcaNazwa;
        private string sNadawcaEmail;
        private string sOpisBledu;
        private string sOpisBleduZalacznika;


        /// <summary>
        /// Stores the values as given, without the semicolon-to-comma conversion that the Adresat
        /// and DoWiadomosci setters perform.
        /// </summary>
        public cEmail(string sAdresat, string sDoWiadomosci, string sTemat, string sTresc)
        {
            this.sAdresat = sAdresat;
            this.sDoWiadomosci = sDoWiadomosci;
            this.sTemat = sTemat;
            this.sTresc = sTresc;
            msg = new MailMessage();
            smtp = new SmtpClient();
        }

        public cEmail()
        {
            msg = new MailMessage();
            smtp = new SmtpClient();
        }

        public string Adresat
        {
            set {
                sAdresat = value.Replace(';', ',');
            }

        }

        public string DoWiadomosci
        {

            set
            {
                sDoWiadomosci = value.Replace(';', ',');
            }
        }

        public string Temat
        {
            set
            {
                sTemat = value;
            }
        }

        public string Tresc
        {
            set
            {
                sTresc = value;
            }
        }


        public string SMTP
        {
            set
            {
                sSMTP = value;
            }
        }

        public string Login
        {
            set
            {
                sLogin = value;
            }
        }

        public string Haslo
        {
            set
            {
                sHaslo = value;
            }
        }

        public string NadawcaEmail
        {
            set
            {
                sNadawcaEmail = value;
            }
        }
        public string NadawcaNazwa
        {
            set
            {
                sNadawcaNazwa = value;
            }
        }




        /// <summary>
        /// Needs a non-empty sAdresat and a set sNadawcaEmail. An empty recipient makes Substring
        /// throw before the try, so that error never reaches OpisBledu.
        /// </summary>
        public int Wyslij()
        {
            //Usuwanie zakończenia ciągu adresata przecinek (może wystąpić błąd)

           string d  = sAdresat.Substring(sAdresat.Length-1, 1);

            if (d == ",")
            {
                sAdresat = sAdresat.Substring(0, sAdresat.Length - 1);
            }



                /*   Uwaga, system operacyjny może blokować wyjście na port 25. Jeśli port 25 jest zablokowany, należy użyć innego portu, z reguły 587 */
                //Ustawiamy właściwości wiadomości
                msg.To.Add(sAdresat); //Adresat. Moższliwość wprowadzenia kilku rozdzielonych przecinkami

            if (!string.IsNullOrEmpty(sDoWiadomosci))
                msg.CC.Add(sDoWiadomosci); //Komu wysłać kopie wiadomości
            msg.Subject = sTemat; //Temat wiadomości
            msg.IsBodyHtml = true;
            // The body is encoded with code page 28592 rather than the default encoding.
            msg.BodyEncoding = Encoding.GetEncoding(28592);
            msg.Body = sTresc; //Tresć wiadomości
            msg.From = new MailAddress(sNadawcaEmail, sNadawcaNazwa); //Od kogo (adres, nazwa wyświetlana)
            //Ustawiamy konfigurację SMTP 
            smtp.Host = sSMTP;
            smtp.Credentials = new NetworkCredential(sLogin, sHaslo);


            string sPort;
            sPort = IniOperator.CzytajIni(WelvaNex.GlbalIni,"Email","Port");

            string sEnableSsl;

            sEnableSsl = IniOperator.CzytajIni(WelvaNex.GlbalIni, "Email", "EnableSsl");

            // An empty Port entry falls back to 25. A non-numeric entry throws FormatException
            // here, outside the try.
            smtp.Port = Convert.ToInt32( sPort=="" ? "25" : sPort);

            // SSL is on for "1", for "true" in any letter case, or for an empty entry. Any other
            // value turns it off.
            if (sEnableSsl =="1"|| sEnableSsl.ToLower() == "true" || sEnableSsl.ToLower() == "" )
                smtp.EnableSsl = true;
            else
                smtp.EnableSsl = false;


            //Wysyłamy wiadomość
            try
            {
                smtp.Send(msg);
                log.Log("Wyslany", "", "", "Wyslij", 130);
                return (0);
            }
            catch (Exception e)
            {
                log.Log("Błąd wysyłki" + e.Message, "", "", "Wyslij", 135);
                // Appends the inner exception after the message, which adds nothing when there is
                // no inner exception.
                sOpisBledu = e.Message + e.InnerException;
                return (1);
            }
            finally
            {
                //Zwalniamy zasoby
                msg.Dispose();

            }
        }

        /// <summary>
        /// Must be called before Wyslij. Each failure message is appended to the earlier ones with
        /// no separator, so OpisBleduZalacznika may hold several errors run together.
        /// </summary>
        public int DodajZalacznik(string sSciezka)
        {
            try
            {
                msg.Attachments.Add(new Attachment(sSciezka));
                return (0);
            }
            catch (Exception e)
            {
                sOpisBleduZalacznika += e.Message;
                return (1);
            }
        }

        public string OpisBleduZalacznika
        {
            get
            {
                return sOpisBleduZalacznika;
            }
        }

        public string OpisBledu
        {
            get
            {
                return sOpisBledu;
            }
        }



    }
  
}
