using System;
using System.Text;
using System.Security.Permissions;
using System.Globalization;

namespace Zenrolia.Robotics.Language
{
    [Serializable]
    [System.Runtime.InteropServices.ComVisible(false)]
    public class VALPrototypeParameterFormatInfo : IFormatProvider, ICustomFormatter
    {
        #region DEFAULT DEFINITIONS
        /// <summary>
        /// Default parameter layout: type, then kind marker, then by-reference mark, e.g.
        /// "num&amp;" for a by-reference scalar.
        /// </summary>
        private const String DEFAULT_PROTOTYPE_FORMAT = "tsr";
        private const String DEFAULT_PARAMETER_FORMAT = "{0}";
        /// <summary>
        /// Marker appended after the type for hash-table parameters.
        /// </summary>
        private const String DEFAULT_COLLECTION_SYMBOL = "[\"\"]";
        private const String DEFAULT_BYREFERENCE_SYMBOL = "&";

        #endregion

        #region FIELDS

        private String m_parameterFormat;
        private String m_librarySymbol;
        private Func<String,String> m_filter;

        #endregion

        #region PUBLIC PROPERTIES

        public String parameterFormat
        {
            get { return m_parameterFormat; }
            set { m_parameterFormat = value; }
        }

        public String librarySymbol
        {
            get { return m_librarySymbol; }
            set { m_librarySymbol = value; }
        }
        
        public String collectionSymbol { get; set; }

        public String byRefSymbol { get; set; }

        #endregion

        #region METHODS

        public VALPrototypeParameterFormatInfo()
        {
            Init(null);
        }

        public VALPrototypeParameterFormatInfo(Func<String,String> x_filter)
        {
            Init(x_filter);
        }

        private void Init(Func<String,String> x_filter)
        {
            m_parameterFormat = DEFAULT_PARAMETER_FORMAT;
            collectionSymbol = DEFAULT_COLLECTION_SYMBOL;
            byRefSymbol = DEFAULT_BYREFERENCE_SYMBOL;
            // A null filter becomes the identity so outputFilter can always call m_filter.
            m_filter = x_filter ?? (x => x);
        }

        /// <inheritdoc />
        public Object GetFormat(Type x_formatType)
        {
            return x_formatType == typeof(ICustomFormatter)? this : null;
        }
         /// <summary>
         /// This method extracts a VALPrototypeParameterFormatInfo instance from an IFormatProvider instance.
         /// If x_provider does not contain a VALPrototypeParameterFormatInfo instance then a new instance is created.
         /// </summary>
         /// <param name="x_provider"></param>
         /// <returns>A VALPrototypeParameterFormatInfo instance (If x_provider does not contain a VALPrototypeParameterFormatInfo instance then a default instance is created).</returns>
        public static VALPrototypeParameterFormatInfo getInstance(IFormatProvider x_provider)
        {
            VALPrototypeParameterFormatInfo l_prototypeInfo = x_provider as VALPrototypeParameterFormatInfo ?? (x_provider?.GetFormat(typeof(VALPrototypeParameterFormatInfo)) as VALPrototypeParameterFormatInfo);
            if (l_prototypeInfo == null)
            {
                l_prototypeInfo = new VALPrototypeParameterFormatInfo();
            }
            return l_prototypeInfo;
        }

        internal static string FormatParameter(VALPrototypeParameter x_param, string x_format, VALPrototypeParameterFormatInfo x_formatInfo)
        {
            // A null format uses "tsr".
            string l_format = x_format ?? DEFAULT_PROTOTYPE_FORMAT;

            var l_paramString = new StringBuilder();
            for (int l_count = 0; l_count < l_format.Length; l_count++)
            {
                char l_char = l_format[l_count];
                // Unlike the prototype formatter, any character other than 't', 's', 'r' is
                // rejected, so even spaces or brackets in the parameter format throw
                // FormatException.
                switch (l_char)
                {
                    case 't':
                        l_paramString.Append(x_formatInfo.outputFilter(x_param.type));
                        break;
                    case 's':
                        switch (x_param.kind)
                        {
                            case VALPrototypeParameterKind.ARRAY:
                                // Arrays are marked by a rank-based pattern from ArrayParameter,
                                // formatted with the invariant culture so the digits do not vary
                                // by locale.
                                l_paramString.Append(String.Format(CultureInfo.InvariantCulture, ArrayParameter.DEFAULT_PARAMETER_FORMAT, x_param.rank));
                                break;
                            case VALPrototypeParameterKind.HASHTABLE:
                                l_paramString.Append(x_formatInfo.collectionSymbol);
                                break;
                                // ANY and unknown kinds add no marker.
                                case VALPrototypeParameterKind.ANY:
                                default:
                                l_paramString.Append(string.Empty);
                                break;
                        }
                        break;
                    case 'r':
                        // The mark is written only for by-reference parameters; 'r' adds nothing
                        // otherwise.
                        if (x_param.byReference)
                            l_paramString.Append(x_formatInfo.byRefSymbol);
                        break;
                    default:
                        throw new FormatException(string.Format(CultureInfo.InvariantCulture, Builder.Message.Language_E_MissingLibraryName, x_format));
                }
            }
            return l_paramString.ToString();
        }

        internal String outputFilter(String x_name)
        {
            return m_filter(x_name);
        }
        
        public String Format(String x_format, Object x_arg, IFormatProvider x_formatProvider)
        {
            String l_result;

            // When the argument is a VALPrototypeParameter, the provider passed in is used as the
            // settings source; String.Format passes this instance, so its symbols and filter
            // apply.
            if (x_arg is VALPrototypeParameter)
                l_result = FormatParameter((VALPrototypeParameter)(x_arg), x_format, getInstance(x_formatProvider));
            else
            {
                try
                {
                    // Other argument types use the current culture, so numbers and dates may
                    // differ by locale.
                    l_result = CustomFormat(x_format, x_arg);
                }
                catch (FormatException e)
                {
                    throw new FormatException(String.Format(CultureInfo.InvariantCulture, Builder.Message.Language_E_FormatException, x_format), e);
                }
            }

            return l_result;
        }

        private string CustomFormat(string x_format, object x_arg)
        {
            string l_result;
            if (x_arg is IFormattable)
                l_result = ((IFormattable)x_arg).ToString(x_format, CultureInfo.CurrentCulture);
            else if (x_arg != null)
                l_result = x_arg.ToString();
            else
                l_result = String.Empty;
            return l_result;
        }

        #endregion
    }
}
