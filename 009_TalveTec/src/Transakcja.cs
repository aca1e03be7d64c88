using System;
using TalveTec;

namespace TalveTec
{  
    /// <summary>
    /// Every link is an Int32, so a link never set reads as 0; no separate value marks it as
    /// absent.
    /// </summary>
    public class Transakcja
    {
        /// <summary>
        /// Identyfikator
        /// </summary>
        public Int32 id {
            get; set;
        }

        /// <summary>
        /// Id dokumentu na którego trzeba zaksięgować
        /// </summary>
        public Int32 dokrok
        {
            get; set;
        }

        /// <summary>
        /// Id dokumentu w którym zaksięgowano
        /// </summary>
        public Int32 iddok
        {
            get; set;
        }

        public Int32 iddlarozliczen
        {
            get; set;
        }

        public Int32 byl
        {
            get; set;
        }

    }
}
