/*
 * WebClient that gives each request it creates a 1500 millisecond timeout.
 */
using System.Net;

namespace TalveTec
{
    public class WebClientWithTimeout : WebClient
    {
        protected override WebRequest GetWebRequest(System.Uri address)
        {
            var request = base.GetWebRequest(address);
            request.Timeout = 1500;
            return request;
        }
    }
}
