using System;
using System.Text;
using System.Security.Permissions;
using System.Globalization;

namespace Zenrolia.Robotics.Language
{
    [Serializable]
    [System.Runtime.InteropServices.ComVisible(false)]
    public class VALPrototypeFormatInfo : IFormatProvider, ICustomFormatter
    {
        #region DEFAULT DEFINITIONS
        /// <summary>
        /// Default prototype layout: each of 'r', 'l', 'n', 'p' is replaced by a field; every other
        /// character, including spaces and parentheses, is copied as is.
        /// </summary>
        private const String DEFAULT_PROTOTYPE_FORMAT = "r ln (p)";
        private const String DEFAULT_PARAMETERS_SEPARATOR = ", ";
        private const String DEFAULT_PARAMETER_FORMAT = "{0}";
        private const String DEFAULT_LIBRARY_SYMBOL = "lib:";

        #endregion

        #region FIELDS

        private String m_parametersSeparator;
        private String m_librarySymbol;
        private Func<String,String> m_filter;

        #endregion

        #region PUBLIC PROPERTIES

        public String parametersSeparator
        {
            get { return m_parametersSeparator; }
            set { m_parametersSeparator = value; }
        }

        public VALPrototypeParameterFormatInfo parameterInfo { get; set; }

        public String librarySymbol
        {
            get { return m_librarySymbol; }
            set { m_librarySymbol = value; }
        }

        public String parameterFormat { get; set; }

        #endregion

        #region METHODS

        public VALPrototypeFormatInfo()
        {
            Init(null);
        }

        public VALPrototypeFormatInfo(Func<String,String> x_filter)
        {
            Init(x_filter);
        }

        private void Init(Func<String,String> x_filter)
        {
            m_parametersSeparator = DEFAULT_PARAMETERS_SEPARATOR;
            m_librarySymbol = DEFAULT_LIBRARY_SYMBOL;
            // A null filter becomes the identity, so outputFilter never calls through a null
            // delegate.
            m_filter = x_filter ?? (x => x);
            // The parameter formatter shares this filter, so type names in parameters are filtered
            // the same way as the name and return type.
            parameterInfo = new VALPrototypeParameterFormatInfo(m_filter);
        }

        /// <inheritdoc />
        public Object GetFormat(Type x_formatType)
        {
            return x_formatType == typeof(ICustomFormatter)? this : null;
        }
         /// <summary>
         /// This method extracts a VALPrototypeFormatInfo instance from an IFormatProvider instance.
         /// If x_provider does not contain a VALPrototypeFormatInfo instance then a new instance is created.
         /// </summary>
         /// <param name="x_provider"></param>
         /// <returns>A VALPrototypeFormatInfo instance (If x_provider does not contain a VALPrototypeFormatInfo instance then a default instance is created).</returns>
        public static VALPrototypeFormatInfo getInstance(IFormatProvider x_provider)
        {
            // Tries the provider itself first, then asks it through GetFormat; a null provider
            // falls through to a new default instance.
            VALPrototypeFormatInfo l_prototypeInfo = x_provider as VALPrototypeFormatInfo ?? (x_provider?.GetFormat(typeof(VALPrototypeFormatInfo)) as VALPrototypeFormatInfo);
            if (l_prototypeInfo == null)
            {
                l_prototypeInfo = new VALPrototypeFormatInfo();
            }
            return l_prototypeInfo;
        }

        internal static string FormatPrototype(VALPrototype x_proto, string x_format, VALPrototypeFormatInfo x_formatInfo)
        {

            // A null format uses the default layout, e.g. a library routine "f" returning "num"
            // with params "a" and "b&" gives "num lib:f (a, b&)".
            string l_format = x_format ?? DEFAULT_PROTOTYPE_FORMAT;

            var l_protoString = new StringBuilder();
            for (int l_count = 0; l_count < l_format.Length; l_count++)
            {
                char l_char = l_format[l_count];
                switch (l_char)
                {
                    case 'n':
                        // 'n' emits the function name, passed through the output filter like the
                        // return type.
                        l_protoString.Append(x_formatInfo.outputFilter(x_proto.function.name));
                        break;
                    case 'r':
                        l_protoString.Append(x_formatInfo.outputFilter(x_proto.returnType));
                        break;
                    case 'l':
                        // 'l' writes the library symbol only for library routines and nothing
                        // otherwise, so "r ln" stays "r n" for ordinary ones.
                        if (x_proto.library) l_protoString.Append(x_formatInfo.librarySymbol);
                        break;
                    case 'p':
                        // With no parameters nothing is written, leaving "()" empty in the default
                        // layout.
                        if (x_proto.parameters.Count > 0)
                        {
                            var l_parametersString = new String[x_proto.parameters.Count];
                            for (int l_pCount = 0; l_pCount < l_parametersString.Length; l_pCount++)
                            {
                                // Each parameter goes through String.Format with parameterInfo as
                                // provider, so the "{0}" placeholder reaches the parameter
                                // formatter's Format.
                                l_parametersString[l_pCount] = String.Format((IFormatProvider)x_formatInfo.parameterInfo, x_formatInfo.parameterFormat ?? DEFAULT_PARAMETER_FORMAT , x_proto.parameters[l_pCount]);
                            }
                            l_protoString.Append(String.Join(x_formatInfo.parametersSeparator, l_parametersString));
                        }
                        break;
                    default:
                        l_protoString.Append(l_char);
                        break;
                }
            }
            return l_protoString.ToString();
        }

        internal String outputFilter(String x_name)
        {
            return m_filter(x_name);
        }
        
        public String Format(String x_format, Object x_arg, IFormatProvider x_formatProvider)
        {
            String l_result;

            // Format strings here are interpreted per character, never as standard .NET format
            // specifiers; other arguments fall back to IFormattable or ToString.
            if (x_arg is VALPrototype)
                l_result = FormatPrototype(x_arg as VALPrototype, x_format, x_formatProvider as VALPrototypeFormatInfo);
            else
            {
                try
                {
                    l_result = CustomFormat(x_format, x_arg);
                }
                catch (FormatException e)
                {
                    // Keeps the original exception as inner while reporting the offending format
                    // string.
                    throw new FormatException(String.Format(CultureInfo.InvariantCulture, Builder.Message.Language_E_FormatException, x_format), e);
                }
            }

            return l_result;
        }

        private string CustomFormat(string x_format, object x_arg)
        {
            if (x_arg is IFormattable)
                return ((IFormattable)x_arg).ToString(x_format, CultureInfo.CurrentCulture);
            if (x_arg != null)
                return x_arg.ToString();
            return String.Empty;
        }

        #endregion
    }
}
