// Stand-in for NB.auth, the outside licence library (serial numbers, activation codes, database
// activation data), which can't be had here. It always refuses: every command returns -1 and leaves
// its arguments as they were.
namespace NB
{
    public class auth
    {
        private readonly string wersja;

        public auth() : this("")
        {
        }

        public auth(string wersja)
        {
            this.wersja = wersja;
        }

        /// <summary>Returns -1 (refused) for every command.</summary>
        public int fnCmd(string cmd, ref string p1, ref string p2, ref string p3, ref string p4, ref string p5,
            ref string p6, ref string p7, ref string p8, ref string p9, ref string p10)
        {
            return -1;
        }
    }
}
