using System;
using System.Collections.Generic;

namespace Zenrolia
{
    /// <summary>
    /// Orders strings by a trailing version number when the parts before it match, and by plain
    /// text otherwise, so "v1.10" sorts after "v1.9".
    /// </summary>
    public class StringVersionComparer : IComparer<string>
    {
        /// <summary>
        ///   Extract a version from a string and returns the remainder
        /// </summary>
        public static Version ExtractVersion(string a, out string reminder)
        {
            List<uint> ver = new List<uint>();
            Version ret = null;
            reminder = null;

            if (!string.IsNullOrEmpty(a))
            {
                int endOfVersion = a.Length;
                int valStartPos;
                int curPos;
                string valstr;
                bool foundSeparator;

                foundSeparator = false;
                valstr = string.Empty;
                valStartPos = curPos = endOfVersion;

                // Scans right to left and gathers at most four numeric parts of at most nine
                // digits, as a version part holds. It stops at the first character that is
                // neither a digit nor a dot, or at a tenth digit in a row.
                while (!foundSeparator && ver.Count < 4 && (curPos-- > 0))
                {
                    if (char.IsNumber(a, (int)curPos) && valstr.Length < 9)
                    {
                        valstr = valstr.Insert(0, a[(int)curPos].ToString());
                    }
                    else
                    {
                        if (!string.IsNullOrEmpty(valstr))
                        {
                            ver.Insert(0, uint.Parse(valstr));
                            valstr = string.Empty;
                            // Marks where the leftmost parsed part begins, so the remainder can
                            // later be cut just before it.
                            valStartPos = curPos + 1;
                        }

                        if (char.Equals((char)a[(int)curPos], (char)'.') == false)
                        {
                            foundSeparator = true;
                        }
                    }
                } // while (!foundSeparator && ver.Count < 4 && (curPos -= 1) >= 0)

                if (!string.IsNullOrEmpty(valstr))
                {
                    ver.Insert(0, uint.Parse(valstr));
                    // The loop ends with curPos at -1 when the digits reach the start of the
                    // string, so valStartPos is -1 in that case.
                    valStartPos = curPos;
                }

                if (ver.Count > 0)
                {
                    valstr = $"{ver[0]}.{(ver.Count > 1 ? ver[1] : 0)}.{(ver.Count > 2 ? ver[2] : 0)}.{(ver.Count > 3 ? ver[3] : 0)}";
                    ret = new Version(valstr);

                    if (curPos >= 0)
                    {
                        reminder = a.Substring(0, (int)valStartPos);
                    }
                }
                else
                    reminder = a;
            }

            return ret;
        }

        public static int CompareVersion(string a, string b, StringComparison compType)
        {
            int ret = 0;

            if (a == null || b == null)
            {
                if (a == b)
                    ret = 0;
                else if (a == null)
                    ret = -1;
                else
                    ret = 1;
            }
            else
            {
                string aReminder, bReminder;
                Version verA = ExtractVersion(a, out aReminder);
                Version verB = ExtractVersion(b, out bReminder);

                // When neither string has a version, or both versions are equal, the whole strings
                // are compared as text.
                if (verA != null && verB != null && !verA.Equals(verB))
                {
                    // Versions are compared only when the prefixes match. Otherwise the prefix
                    // text decides the order.
                    if (string.Compare(aReminder, bReminder, compType) == 0)
                        ret = verA.CompareTo(verB);
                    else
                        ret = string.Compare(aReminder, bReminder, compType);
                }
                else
                    ret = string.Compare(a, b, compType);
            }

            return ret;
        }

        public int Compare(string x, string y)
        {
            return CompareVersion(x, y, StringComparison.InvariantCultureIgnoreCase);
        }
    }
}
