using System;
using System.Globalization;
using System.Linq;
using System.Text;

namespace Zenrolia.Robotics.Language
{
    [Serializable]
    [System.Runtime.InteropServices.ComVisible(false)]
    public class VALLocalVariableFormatInfo : IFormatProvider
    {
        const string DEFAULT_OPEN_BRACKET = "[";
        const string DEFAULT_CLOSE_BRACKET = "]";
        const string DEFAULT_SIZE_SEPARATOR = ", ";
        const string DEFAULT_HASHTABLE_SYMBOL = "\"\"";

        public string openBracket { get; set; }
        public string closeBracket { get; set; }
        public string hashtableSymbol { get; set; }
        public string sizeSeparator { get; set; }

        public VALLocalVariableFormatInfo()
        {
            openBracket = DEFAULT_OPEN_BRACKET;
            closeBracket = DEFAULT_CLOSE_BRACKET;
            sizeSeparator = DEFAULT_SIZE_SEPARATOR;
            hashtableSymbol = DEFAULT_HASHTABLE_SYMBOL;
        }

        public object GetFormat(Type x_formatType)
        {
            return x_formatType == typeof(VALLocalVariableFormatInfo) ? this : null;
        }

        /// <summary>
        /// Resolution order: the provider itself, then its GetFormat, then a fresh default
        /// instance. This never returns null.
        /// </summary>
        public static VALLocalVariableFormatInfo getInstance(IFormatProvider x_provider)
        {
            VALLocalVariableFormatInfo z_instance = x_provider as VALLocalVariableFormatInfo;

            if (z_instance == null && x_provider != null)
                z_instance = x_provider.GetFormat(typeof(VALLocalVariableFormatInfo)) as VALLocalVariableFormatInfo;

            if (z_instance == null)
                z_instance = new VALLocalVariableFormatInfo();

            return z_instance;
        }

        internal static string Format(VALLocalVariable var, string format, VALLocalVariableFormatInfo info)
        {
            if (format == null)
            {
                format = "n, s, t";
            }
            var chars = format;
            StringBuilder buffer = new StringBuilder();

            for (int i = 0; i < chars.Length; ++i)
            {
                char current = chars[i];

                // Format letters are case-sensitive. Any character other than n, t or s is copied
                // as-is, so separators can be written directly into the format.
                switch (current)
                {
                    case 'n':
                        buffer.Append(var.Name);
                        break;

                    case 't':
                        buffer.Append(var.Type.Name);
                        break;

                    case 's':
                        if (var.Kind == LocalVariableKind.ARRAY)
                        {
                            ArrayLocalVariableInfo arrayInfo = (ArrayLocalVariableInfo)var.Info;

                            // A plain scalar (one dimension of size 1) prints no brackets. Sizes 3
                            // give "[3]", and sizes 2, 4 give "[2, 4]".
                            if (arrayInfo.sizes.Length > 1 || arrayInfo.sizes[0] > 1)
                            {
                                buffer.Append(info.openBracket);
                                buffer.Append(string.Join(info.sizeSeparator,
                                    arrayInfo.sizes.Select(s => s.ToString(CultureInfo.InvariantCulture)).ToArray()));
                                buffer.Append(info.closeBracket);
                            }
                        }
                        else
                        {
                            // Tables always print their marker, which by default is [""].
                            buffer.Append(info.openBracket);
                            buffer.Append(info.hashtableSymbol);
                            buffer.Append(info.closeBracket);
                        }
                        break;

                    default:
                        buffer.Append(current);
                        break;
                }
            }

            return buffer.ToString();
        }
    }
}
