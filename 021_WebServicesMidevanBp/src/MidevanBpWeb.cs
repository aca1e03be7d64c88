/*
 * Wraps a WCF client for a remote B2B service: a two-step login, session refresh, logout,
 * payment-file upload, result and configuration queries, and statement-report download. The
 * session token lives in SessionValue. StartLogin clears it and stores the server's init value,
 * FinishLogin replaces it with the session token, and RefreshSession swaps in a new one. Every
 * call sends it through MidevanBpContext.CreateContext. Each operation builds a fresh client in
 * PrepareClient, which attaches one client certificate loaded once from PrivateKeyStorePath.
 */
using System;
using System.IO;
using System.Reflection;
using System.ServiceModel;
using System.Threading;
using WebServices.MidevanBp.Common;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;

namespace WebServices.MidevanBp
{
    public class MidevanBpWeb  
   {
      /// <summary>
      /// Filled by GetCertificate on first use, so later changes to PrivateKeyStorePath or
      /// PrivateKeyStorePassword have no effect on this instance.
      /// </summary>
      private X509Certificate2 Certificate = null;

      public MidevanBpWeb ()
      {
         Url = "https://integra.ipkobiznes.pl/ws/services/B2BService_v1_0"; // produkcja
         PrivateKeyStorePath = string.Empty;
         PrivateKeyStorePassword = string.Empty;
      }

      public String ContextId { get; set; }

      public String UserId { get; set; }

      public String Url { get; set; }

      public String PrivateKeyStorePath { get; set; }

      public String PrivateKeyStorePassword { get; set; }

      public String SessionValue { get; set; }
      
      /// <summary>
      /// Appends the line to a fixed text file in the directory of the executing assembly and
      /// echoes it to the console. Every exception is swallowed, so a logging failure never
      /// interrupts the caller.
      /// </summary>
      public void LOG_MAP(String s)
        {
            try
            {
                string Name_File = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);
                string Complete_name = Path.Combine(Name_File, "Dane_PKOBP.txt");

                if (!System.IO.File.Exists(Complete_name)) System.IO.File.Create(Complete_name).Dispose();
               
                using (StreamWriter SW = System.IO.File.AppendText(Complete_name))
                {                  
                    SW.WriteLine(s);
                }

                Console.WriteLine("LOG_MAP:" + s );
            }
            catch { }
        }

        public String StartLogin()
      {
            LOG_MAP("START___LOGIN111");
            try
            {
                // Cleared first so the init request carries a null authenticationToken, which the
                // Context contract omits because of EmitDefaultValue = false.
                SessionValue = null;
                LOG_MAP("1");
                Context aContext = MidevanBpContext.CreateContext(UserId, ContextId, SessionValue);
                LOG_MAP("CONTEXT:" + aContext);
                LOG_MAP(UserId + "");
                LOG_MAP(ContextId + "");
                LOG_MAP(SessionValue + "");
                LOG_MAP("2");
                B2BService_v1_0PortTypeClient aClient = PrepareClient();
                LOG_MAP("3");
                InitLoginMessage aInitLoginMessage = aClient.initLoginWithSignature(aContext);
                LOG_MAP("4");
                // The init value is kept as SessionValue, so the context that FinishLogin builds
                // carries it, and it is also returned to the caller.
                SessionValue = aInitLoginMessage.init;
                LOG_MAP("5");
                return aInitLoginMessage.init;
            }
            catch (Exception ex)
            {
                LOG_MAP("START___LOGIN1111" + ex.Message);
                LOG_MAP("START___LOGIN1111" + ex.InnerException?.Message);
                // Rethrows as a plain Exception carrying only the message, so callers lose the
                // original type, stack and inner exception; both messages are logged first.
                throw new Exception(ex.Message);
            }

      }

      /// <summary>
      /// Must follow StartLogin, whose init value travels in this context; the session token in the
      /// response then replaces SessionValue.
      /// </summary>
      public void FinishLogin(byte[] auth)
      {
         B2BService_v1_0PortTypeClient aClient = PrepareClient();
         Context aContext = MidevanBpContext.CreateContext(UserId, ContextId, SessionValue);
         LoginMessage aLoginMessage = aClient.loginWithSignature(aContext, auth);
         SessionValue = aLoginMessage.sessionToken.Value;
      }

      public void RefreshSession ()
      {
         B2BService_v1_0PortTypeClient aClient = PrepareClient();
         Context aContext = MidevanBpContext.CreateContext(UserId, ContextId, SessionValue);
         string echo = "echo";
         // hello takes echo by ref; the returned token replaces SessionValue for all later calls.
         SessionToken newSession = aClient.hello(aContext, ref echo, true);
         SessionValue = newSession.Value;
      }

      public void Logout()
      {
         B2BService_v1_0PortTypeClient aClientV10 = PrepareClient();
         Context aContext = MidevanBpContext.CreateContext(UserId, ContextId, SessionValue);
         aClientV10.logout(aContext);
      }

      
      public String SendElixir(byte[] danePrzelewu, String nazwaPliku, String orderGroupID)
      {
         Context context = MidevanBpContext.CreateContext(UserId, ContextId, SessionValue);
         DateTime someDate = WebServices.MidevanBp.MidevanBpContext.Truncate(DateTime.Now);
         // The SHA-1 of the exact bytes uploaded goes into metadata.sha1, so danePrzelewu must not
         // change between hashing and paymentSend.
         var SHA1 = System.Security.Cryptography.SHA1.Create();
         var hashed = SHA1.ComputeHash(danePrzelewu);

         OrderMetadata metadata = new OrderMetadata()
         {
            orderGroupId = orderGroupID,
            editable = true,
            fileName = nazwaPliku,
            format = "ELIXIR-CSV",
            aggregatedPayment = false,
            modificationDate = WebServices.MidevanBp.MidevanBpContext.Truncate (DateTime.Now.AddHours (-1)),
            orderAwaitingFunds = false,
            paymentType = OrderMetadataPaymentType.KRAJOWE,
            sha1 = hashed
         };

         string result;

         B2BService_v1_0PortTypeClient aClientV10 = PrepareClient();

         try
         {
            // Sent with an empty attachment array; the result string is returned unchanged, and
            // the client is closed whether or not the call throws.
            result = aClientV10.paymentSend(context, metadata, danePrzelewu, new byte[0][]);
            return result;
         }
         finally
         {
            aClientV10.Close();
         }
      }

      /// <summary>
      /// Requests statement reports for the accounts in NRB over the date range, then polls the
      /// task every 15 seconds with the same context until finished is true. Any exception,
      /// including a rejected report file name, is written to the console and the method returns an
      /// empty string.
      /// </summary>
      public String GetStatmentReports(DateTime data_od, DateTime data_do, string[] NRB , String directory )
        {
            LOG_MAP("GetStatmentReports");
            
            Context context = MidevanBpContext.CreateContext(UserId, ContextId, SessionValue);

            B2BService_v1_0PortTypeClient aClientV10 = PrepareClient();

            ReportTaskResult Response = new ReportTaskResult();
            try
            {
                string taskID = aClientV10.getStatementReport(context, data_od, data_do, "STATEMENT_REPORT", "ELIXIR", NRB , true, false);

                LOG_MAP(taskID);

                bool notFinished = true;

                do
                {
                    Thread.Sleep(TimeSpan.FromSeconds(15));

                    Response = aClientV10.checkGetStatementReportResult(context, taskID);

                    if (Response.finished) { notFinished = false; }

                } while (notFinished);
                
                // If reports is null the loop throws and the catch leads to an empty result; if it
                // is empty, nothing is written. directory is joined by plain concatenation, so it
                // must end with a path separator.
                foreach (WebServices.MidevanBp.Common.Report report in Response.reports)
                {
                   using (FileStream Fs = new FileStream(directory + GetReportFileName(report.metadata.fileName), FileMode.Create, FileAccess.Write))
                   {
                      Fs.Write (report.content, 0 , report.content.Length );
                  }

                  return report.metadata.fileName;
              }
            }
            catch (Exception se)
            {
            Console.WriteLine(se.Message);
            }
            finally
            {
               aClientV10.Close();
            }

            return "";
        }

      /// <summary>
      /// Accepts only a bare file name: Path.GetFileName must return the input unchanged, so
      /// "a/b.txt" is rejected, as are empty names, "." and "..", each with InvalidDataException.
      /// </summary>
      private static string GetReportFileName(string fileName)
      {
         string name = Path.GetFileName(fileName);
         if (string.IsNullOrEmpty(name) || name != fileName || name == "." || name == "..")
         {
            throw new InvalidDataException("Nieprawidłowa nazwa pliku raportu: " + fileName);
         }
         return name;
      }

      public Parameters GetConfig()
      {
         Context context = MidevanBpContext.CreateContext(UserId, ContextId, SessionValue);

         B2BService_v1_0PortTypeClient aClientV10 = PrepareClient();

         try
         {
            return aClientV10.getConf(context);
         }
         finally
         {
            aClientV10.Close();
         }
      }

      public OrderGroupTaskResult GetPaymentSendResult(string id, string orderGroupID)
      {
         Context context = MidevanBpContext.CreateContext(UserId, ContextId, SessionValue);

         B2BService_v1_0PortTypeClient aClientV10 = PrepareClient();
         try
         {
            return aClientV10.checkPaymentSendResult(context, id, orderGroupID);
         }
         finally
         {
            aClientV10.Close();
         }

      }

      public B2BService_v1_0PortTypeClient PrepareClient()
      {
         // Transport mode with certificate credentials means HTTPS with the client identified by
         // the certificate from GetCertificate, so Url must be an https address.
         BasicHttpBinding aBinding = new BasicHttpBinding(BasicHttpSecurityMode.Transport);
         EndpointAddress aEndpointAddress = new EndpointAddress(new Uri(Url));
         aBinding.Security.Transport.ClientCredentialType = HttpClientCredentialType.Certificate;
         B2BService_v1_0PortTypeClient aReturnClient = new B2BService_v1_0PortTypeClient(aBinding, aEndpointAddress);
         aReturnClient.ClientCredentials.ClientCertificate.Certificate = GetCertificate();
         return aReturnClient;
      }

      private X509Certificate2 GetCertificate()
      {
         // Loaded from the key store file only when still null. If the constructor throws, for
         // example on an empty path or a wrong password, Certificate stays null and the next call
         // tries again.
         if (Certificate == null)
         {
            Certificate = new X509Certificate2(PrivateKeyStorePath, PrivateKeyStorePassword);
         }
         return Certificate;
      }
   }
}
