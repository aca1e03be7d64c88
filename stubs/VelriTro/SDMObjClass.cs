// Stand-in for the VelriTro activation component's coclass SDMObj (COM server, not available here).
// It is a licence check: it keeps the values the Set* verbs hand it and always answers "not activated".
// No verb, value, setting or date makes it pass; it holds no key algorithm.
using System;
using System.Collections.Generic;

namespace VelriTro
{
    /// <summary>
    /// Coclass interface of SDMObjClass (default interface ISDMObj, declared in 003).
    /// </summary>
    public interface SDMObj : ISDMObj
    {
    }

    public class SDMObjClass : SDMObj
    {
        /// <summary>Answer to every check, decode and card verb: the component is not activated.</summary>
        public const int NotActivated = -1;

        /// <summary>What the Set* verbs handed over, by verb name without "Set".</summary>
        public readonly Dictionary<string, object> Values = new Dictionary<string, object>(StringComparer.OrdinalIgnoreCase);

        public virtual object Cmd4(object Index, ref object Par1, ref object Par2, ref object Par3, ref object Par4, ref object Par5, ref object Par6, ref object Par7, ref object Par8)
        {
            string verb = Convert.ToString(Index);
            if (verb.StartsWith("Set", StringComparison.OrdinalIgnoreCase))
            {
                Values[verb.Substring(3)] = Par1;
                return 0;
            }
            switch (verb)
            {
                case "GetActState": Par1 = 0; return 0;              // 0: no key
                case "IsEduk":
                case "GetFlag1":
                case "GetFlag2":
                case "GetFlag3": Par1 = false; return 0;
                default: return NotActivated;                        // CheckHK, InitHK, DeCode, Karta ...
            }
        }

        public virtual object Cmd1(object Index, ref object Par1, ref object Par2, ref object Par3, ref object Par4, ref object Par5, ref object Par6, ref object Par7, ref object Par8) => NotActivated;
        public virtual object Cmd2(object Index, ref object Par1, ref object Par2, ref object Par3, ref object Par4, ref object Par5, ref object Par6, ref object Par7, ref object Par8) => NotActivated;
        public virtual object Cmd3(object Index, ref object Par1, ref object Par2, ref object Par3, ref object Par4, ref object Par5, ref object Par6, ref object Par7, ref object Par8) => NotActivated;
        public virtual object Cmd5(object Index, ref object Par1, ref object Par2, ref object Par3, ref object Par4, ref object Par5, ref object Par6, ref object Par7, ref object Par8) => NotActivated;
        public virtual object Cmd6(object Index, ref object Par1, ref object Par2, ref object Par3, ref object Par4, ref object Par5, ref object Par6, ref object Par7, ref object Par8) => NotActivated;
    }
}
