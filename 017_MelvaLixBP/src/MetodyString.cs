/*
 * Removes every backslash, slash, colon, asterisk, question mark, double quote, angle bracket,
 * pipe and hyphen from a string, so "a/b:c-d" becomes "abcd".
 */
using System;

namespace MelvaLixBP
{
    public static class MetodyString
    {
        public static string ZamienNieDozwoloneZnaki( this string s)
        {
            string s1 = s;
            // Each Replace returns a new string, and a null s throws at this first call.
            s1 = s1.Replace("\\", "");
            s1 = s1.Replace("/", "");
            s1 = s1.Replace(":", "");
            s1 = s1.Replace("*", "");
            s1 = s1.Replace("?", "");
            s1 = s1.Replace(@"""", "");
            s1 = s1.Replace("<", "");
            s1 = s1.Replace(">", "");
            s1 = s1.Replace("|", "");
            s1 = s1.Replace("-", "");
            return s1;
        }
    }
}
