/*
 * Builds the per-request Context header sent with every service call, filling fixed client and
 * version strings and stamping each request with the current time. CreateContext combines the
 * caller's login, context id and session token with one truncated local timestamp, used for both
 * timestamp fields, and a request id taken from the UTC clock.
 */
using System;
using WebServices.MidevanBp.Common;

namespace WebServices.MidevanBp
{
   public class MidevanBpContext
   {
      private const string I_MIDEVAN_BIZNES_CONTEXT_CLIENT_INFO = "iMIDEVAN biznes Integra";
      private const string I_MIDEVAN_BIZNES_CONTEXT_CLIENT_VERSION = "1.0.1-SNAPSHOT";
      private const string I_MIDEVAN_BIZNES_CONTEXT_LANGUAGE = "pl";
      private const string I_MIDEVAN_BIZNES_CONTEXT_VERSION = "1.0.6";

      /// <summary>
      /// Metoda dokonująca obcięcia dokładności daty i czasu do sekund
      /// </summary>
      public static DateTime Truncate(DateTime dateTime)
      {
         // Subtracting the remainder of Ticks divided by TicksPerSecond drops the fraction of a
         // second, so 12:00:05.7 becomes 12:00:05.0, and AddTicks keeps the DateTime Kind.
         return dateTime.AddTicks(-(dateTime.Ticks % TimeSpan.TicksPerSecond));
      }

      public static Context CreateContext (String user_id, String context_id ,string session)
      {
         DateTime aDateTime = Truncate(DateTime.Now);         
         Context aContext = new Context() {
            authenticationToken = session,
            userLogin = user_id,
            contextId = context_id,
            clientInfo = I_MIDEVAN_BIZNES_CONTEXT_CLIENT_INFO,
            clientVersion = I_MIDEVAN_BIZNES_CONTEXT_CLIENT_VERSION,
            language = I_MIDEVAN_BIZNES_CONTEXT_LANGUAGE,
            requestId = GetRequestId (),
            version = I_MIDEVAN_BIZNES_CONTEXT_VERSION,
            operationStartTimestamp = aDateTime,
            requestTimestamp = aDateTime
         };
         return aContext;
      }

      /// <summary>
      /// The id is the UTC time's digits: four for the year, two each for month, day, hour, minute
      /// and second, then three for the millisecond. A time ending 14:07:09.123 gives an id ending
      /// 140709123, and two calls in the same millisecond get the same id.
      /// </summary>
      private static long GetRequestId()
      {
         long RequestID = 0;
         DateTime DVal= DateTime.UtcNow;
         RequestID += DVal.Year;
         RequestID *= 100;
         RequestID += DVal.Month;
         RequestID *= 100;
         RequestID += DVal.Day;
         RequestID *= 100;
         RequestID += DVal.Hour;
         RequestID *= 100;
         RequestID += DVal.Minute;
         RequestID *= 100;
         RequestID += DVal.Second;
         RequestID *= 1000;
         RequestID += DVal.Millisecond;
         return RequestID;
      }
   }
}
