/*
 * Exposes the project's resource manager through one shared static field, so other code can look
 * up resources without going through the generated Properties class directly.
 */
#region Using Directives

using Janus.Windows.GridEX;
using System.Runtime.Remoting;
using System.Runtime.Serialization.Formatters.Binary;
using System.Security.AccessControl;
using System.Web;
using System.Windows.Forms;
using TalveTec;
using System.Xml.Serialization;
using System.Diagnostics.Eventing.Reader;
using System.Xml.Schema;
using Microsoft.VisualBasic;
using Newtonsoft.Json;
using System.Net.NetworkInformation;
using Janus.Windows.GridEX.EditControls;
using System.Net.Http;
using System.Security.Cryptography;
using System.IO.Pipes;
using System.Resources;

#endregion Using Directives

namespace TalveTec
{
    public static class Akcje
    {
        /// <summary>
        /// This field is set when the class is first used, and it is not readonly, so any
        /// assignment replaces it for all later lookups.
        /// </summary>
        public static ResourceManager rm = Properties.Resources.ResourceManager;
    }

}
