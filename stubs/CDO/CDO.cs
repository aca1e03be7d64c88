// Stand-in for the CDO COM library's Message (Windows-only, not served by any registry), as far as
// the program uses it: CreateMHTMLBody turns a saved HTML page into a MIME HTML (.mht) message,
// with nothing but the page itself (the program always suppresses images, sounds, frames, objects
// and style sheets), and GetStream hands the message on as an ADODB.Stream.
using System;
using System.IO;
using System.Text;
using System.Text.RegularExpressions;

namespace CDO
{
    public enum CdoMHTMLFlags
    {
        cdoSuppressAll = 31
    }

    public class Configuration
    {
    }

    public class Message
    {
        private string mime = "";

        public Configuration Configuration { get; set; }

        /// <summary>
        /// Reads the page at url (a file path or file: URL) and builds a one-part
        /// multipart/related message of it, base64-encoded.
        /// </summary>
        public void CreateMHTMLBody(string url, CdoMHTMLFlags flags = CdoMHTMLFlags.cdoSuppressAll, string userName = null, string password = null)
        {
            Uri uri;
            string sciezka = Uri.TryCreate(url, UriKind.Absolute, out uri) && uri.IsFile ? uri.LocalPath : url;
            byte[] dane = File.ReadAllBytes(sciezka);
            Match m = Regex.Match(Encoding.ASCII.GetString(dane, 0, Math.Min(dane.Length, 2048)), "charset=[\"']?([\\w-]+)", RegexOptions.IgnoreCase);
            string charset = m.Success ? m.Groups[1].Value : "utf-8";
            string granica = "----=_NextPart_" + Guid.NewGuid().ToString("N");
            var sb = new StringBuilder();
            sb.Append("MIME-Version: 1.0\r\n");
            sb.Append("Content-Type: multipart/related;\r\n\ttype=\"text/html\";\r\n\tboundary=\"" + granica + "\"\r\n\r\n");
            sb.Append("This is a multi-part message in MIME format.\r\n\r\n");
            sb.Append("--" + granica + "\r\n");
            sb.Append("Content-Type: text/html;\r\n\tcharset=\"" + charset + "\"\r\n");
            sb.Append("Content-Transfer-Encoding: base64\r\n");
            sb.Append("Content-Location: " + new Uri(Path.GetFullPath(sciezka)).AbsoluteUri + "\r\n\r\n");
            sb.Append(Convert.ToBase64String(dane, Base64FormattingOptions.InsertLineBreaks) + "\r\n\r\n");
            sb.Append("--" + granica + "--\r\n");
            mime = sb.ToString();
        }

        public ADODB.Stream GetStream()
        {
            var s = new ADODB.Stream();
            s.WriteText(mime);
            return s;
        }
    }
}
