/*
 * Holds the reference marker used when a parameter is written as text, and turns a parameter into
 * a string by walking a format string one character at a time. getInstance resolves any provider
 * to an instance of this class: a direct cast first, then the provider's GetFormat, then a new
 * default instance. formatToString, given that instance, replaces the letters n, t, d and r with
 * the name, type name, dimension suffix and reference marker, and copies every other character
 * unchanged.
 */
using System;
using System.Runtime.InteropServices;
using System.Text;

namespace Zenrolia.Robotics.Language
{
    [Serializable]
    [ComVisible(false)]
    public class VALParameterFormatInfo : IFormatProvider
    {
        private const string DEFAULT_REFERENCE_SYMBOL = "&";


        /// <summary>
        /// Starts as "&amp;" from the constructor; it can be set to null or empty, in which case
        /// by-reference parameters get no visible marker.
        /// </summary>
        private string m_referenceSymbol;
        public string referenceSymbol
        {
            get => m_referenceSymbol;
            set => m_referenceSymbol = value;
        }
        public VALParameterFormatInfo()
            => m_referenceSymbol = DEFAULT_REFERENCE_SYMBOL;
        /// <summary>
        /// Returns itself only for this exact type and null for any other, which is how getInstance
        /// tells a provider that cannot supply one.
        /// </summary>
        public virtual Object GetFormat(Type x_formatType) => x_formatType == typeof(VALParameterFormatInfo) ? this : null;

        /// <summary>
        /// Never returns null: a null or unrelated provider gets a new instance whose reference
        /// symbol is "&amp;".
        /// </summary>
        public static VALParameterFormatInfo getInstance(IFormatProvider x_provider)
        {
            var format = x_provider as VALParameterFormatInfo;

            if (null == format && null != x_provider)
                format = x_provider.GetFormat(typeof(VALParameterFormatInfo)) as VALParameterFormatInfo;

            if (null == format)
                format = new VALParameterFormatInfo();

            return format;
        }

        internal static string formatToString(VALParameter p, string format, VALParameterFormatInfo formatInfo)
        {
            // A null format falls back to the parameter default, while an empty format yields an
            // empty string.
            if (null == format)
                format = VALParameter.DEFAULT_PARAMETER_FORMAT;

            var formatSource = format;
            var formattedOutput = new StringBuilder();
            for (var i = 0; i < formatSource.Length; i++)
            {
                var character = formatSource[i];

                switch (character)
                {
                    case 'n':
                        {
                            formattedOutput.Append(p.Name);
                            break;
                        }
                    case 't':
                        {
                            formattedOutput.Append(p.Type.Name);
                            break;
                        }
                    case 'd':
                        {
                            // Arrays append their dimension in brackets, so a dimension of 3 gives
                            // "[3]". Hashtables append "{}" and other kinds append nothing. The
                            // cast expects an array parameter's Info to be ArrayParameterInfo.
                            var appendDimension = p.Kind == ParameterKind.Array;
                            if (appendDimension)
                                formattedOutput
                                    .Append('[')
                                    .Append(((ArrayParameterInfo)p.Info).dimension)
                                    .Append(']');
                            else if (p.Kind == ParameterKind.Hashtable)
                                formattedOutput.Append("{}");

                            break;
                        }
                    case 'r':
                        {
                            // Only by-reference parameters get the marker, so with format "rn" a
                            // by-reference parameter x gives "&x" and a by-value one gives "x".
                            if (!p.ByValue)
                                formattedOutput.Append(formatInfo.referenceSymbol);

                            break;
                        }
                    // There is no escape character, so a literal n, t, d or r in the format is
                    // always replaced.
                    default:
                        formattedOutput.Append(character);
                        break;
                }
            }

            return formattedOutput.ToString();
        }
    }
}
