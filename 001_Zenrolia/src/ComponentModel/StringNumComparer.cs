/*
 * Orders strings so that names ending in a number sort by its value, e.g. "Axis2" before "Axis10".
 * Compare splits each string at GetSplitIndex into a prefix and a numeric suffix, compares
 * prefixes without case and then suffixes as numbers, and falls back to GetComparison when either
 * string has no suffix. Compare returns zero only for ordinally equal strings, which matches
 * Equals and GetHashCode.
 */
namespace Zenrolia.ComponentModel
{
    using System;

    public class StringNumComparer : StringComparer
    {
        public override int Compare(string x_x, string x_y)
        {
            var x = x_x;
            var y = x_y;

            int result = 0;

            // Equal strings, two nulls included, return zero at once.
            if (x != y)
            {
                int splitIndex = GetSplitIndex(x_x);

                // A split index of -1 on either side sends both whole strings to GetComparison.
                if (splitIndex != -1)
                {
                    int splitIndex2 = GetSplitIndex(x_y);

                    if (splitIndex2 != -1)
                    {
                        var strings = x_x.Substring(0, splitIndex);
                        var strings2 = x_y.Substring(0, splitIndex2);
                        result = StringComparer.OrdinalIgnoreCase.Compare(strings, strings2);
                        // Example: "Axis2" against "axis10" gives prefixes "Axis" and "axis",
                        // equal without case, so 2 is compared with 10 and the result is negative.
                        if (result == 0)
                        {
                            long num;
                            bool flag = long.TryParse(x_x.Substring(splitIndex), out num);
                            long num2;
                            bool flag2 = long.TryParse(x_y.Substring(splitIndex2), out num2);
                            // Parsing can fail, for example when a suffix is too large for a long,
                            // and then the digit texts are compared instead.
                            if (flag && flag2)
                            {
                                result = num.CompareTo(num2);
                            }
                            else
                            {
                                result = StringComparer.OrdinalIgnoreCase.Compare(x_x.Substring(splitIndex), x_y.Substring(splitIndex2));
                            }

                            // Same prefix ignoring case and same number: the case-sensitive prefix
                            // order breaks the tie, so "Axis2" sorts before "axis2" because 'A' is
                            // below 'a'.
                            if (result == 0)
                            {
                                result = StringComparer.Ordinal.Compare(strings, strings2);
                            }
                        }
                    }
                    else
                    {
                        result = StringNumComparer.GetComparison(x_x, x_y);
                    }
                }
                else
                {
                    result = StringNumComparer.GetComparison(x_x, x_y);
                }
            }
            return result;
        }

        private static int GetComparison(string x_x, string x_y)
        {
            int result;
            // Case-insensitive order first, with case-sensitive order as the tiebreak, so only
            // identical strings give zero.
            result = StringComparer.OrdinalIgnoreCase.Compare(x_x, x_y);
            if (result == 0)
            {
                result = StringComparer.Ordinal.Compare(x_x, x_y);
            }
            return result;
        }

        /// <summary>
        /// Returns where the trailing number starts, past its leading zeros, or -1. "abc12" gives
        /// 3; "abc007" gives 5, so the zeros stay in the prefix "abc00"; "abc" and "abc00" give -1
        /// because no non-zero digit follows the last non-digit; an all-digit "123" gives 0,
        /// so the whole string is the number; null or empty gives -1.
        /// </summary>
        private static int GetSplitIndex(string x_obj)
        {
            var result = -1;

            if (!string.IsNullOrEmpty(x_obj))
            {
                result = Array.FindLastIndex(x_obj.ToCharArray(),
                                             a => !char.IsDigit(a));

                if (result == -1)
                {
                    result = Array.FindIndex(x_obj.ToCharArray(), a => a != '0');
                }
                else
                {
                    result = Array.FindIndex(x_obj.ToCharArray(),
                                             result + 1,
                                             a => a != '0');

                }
            }

            return result;
        }

        /// <inheritdoc />
        public override bool Equals(string x_x, string x_y)
        {
            return StringComparer.Ordinal.Equals(x_x, x_y);
        }

        /// <inheritdoc />
        public override int GetHashCode(string x_obj)
        {
            return x_obj.GetHashCode();
        }
    }
}
