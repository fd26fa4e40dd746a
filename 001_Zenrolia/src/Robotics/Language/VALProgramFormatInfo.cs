/*
 * Holds the brackets, separator and parameter settings used to write a program signature as text,
 * and builds that text from a format string. getInstance resolves a provider the same way
 * VALParameterFormatInfo does. formatToString writes the name for n, a bracketed parameter list
 * for p and the description for d, and copies other characters. Each parameter is formatted
 * through its own ToString with parameterFormat and parameterFormatInfo. With the defaults, a
 * program move that has two parameters gives "move(" plus the two parameter texts joined by ", "
 * plus ")".
 */
using System;
using System.Runtime.InteropServices;
using System.Text;

namespace Zenrolia.Robotics.Language
{
    [Serializable()]
    [ComVisible(false)]
    public class VALProgramFormatInfo : IFormatProvider
    {
        private const string DEFAULT_OPEN_BRACKET = "(";
        private const string DEFAULT_CLOSE_BRACKET = ")";
        private const string DEFAULT_PARAMETERS_SEPARATOR = ", ";
        /// <summary>
        /// Name followed by the bracketed list, so a program init with no parameters gives
        /// "init()".
        /// </summary>
        private const string DEFAULT_PROGRAM_FORMAT = "np";
        private string m_openBracket;
        public string openBracket
        {
            get => m_openBracket;
            set => m_openBracket = value;
        }
        private string m_closeBracket;
        public string closeBracket
        {
            get => m_closeBracket;
            set => m_closeBracket = value;
        }
        private string m_parametersSeparator;
        public string parametersSeparator
        {
            get => m_parametersSeparator;
            set => m_parametersSeparator = value;
        }
        /// <summary>
        /// The constructor leaves this and parameterFormat null, and those values are passed
        /// unchanged to each parameter's ToString.
        /// </summary>
        private VALParameterFormatInfo m_parameterFormatInfo;
        public VALParameterFormatInfo parameterFormatInfo
        {
            get => m_parameterFormatInfo;
            set => m_parameterFormatInfo = value;
        }
        private string m_parameterFormat;
        public string parameterFormat
        {
            get => m_parameterFormat;
            set => m_parameterFormat = value;
        }
        /// <summary>
        /// Only the brackets and the separator get defaults here.
        /// </summary>
        public VALProgramFormatInfo()
        {
            m_openBracket = DEFAULT_OPEN_BRACKET;
            m_closeBracket = DEFAULT_CLOSE_BRACKET;
            m_parametersSeparator = DEFAULT_PARAMETERS_SEPARATOR;
        }
        /// <summary>
        /// Returns itself only for this exact type, which lets getInstance detect a provider that
        /// cannot supply one.
        /// </summary>
        public object GetFormat(Type x_formatType) => x_formatType == typeof(VALProgramFormatInfo) ? this : null;

        /// <summary>
        /// Never returns null: a null or unrelated provider gets a new instance with the default
        /// brackets and separator.
        /// </summary>
        public static VALProgramFormatInfo getInstance(IFormatProvider x_provider)
        {
            var format = x_provider as VALProgramFormatInfo;

            if (null == format && null != x_provider)
                format = x_provider.GetFormat(typeof(VALProgramFormatInfo)) as VALProgramFormatInfo;

            if (null == format)
                format = new VALProgramFormatInfo();

            return format;
        }

        internal static string formatToString(VALProgram p, string format, VALProgramFormatInfo formatInfo)
        {
            if (null == format)
                format = DEFAULT_PROGRAM_FORMAT;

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
                    case 'p':
                        {
                            formattedOutput.Append(formatInfo.openBracket);

                            // Parameters are formatted by position, so the output keeps their
                            // order. An empty list leaves just the brackets.
                            var parameters = new string[p.Parameters.Count];
                            for (var parameterIndex = 0; parameterIndex < parameters.Length; parameterIndex++)
                                parameters[parameterIndex] = p.Parameters[parameterIndex].ToString(
                                    formatInfo.parameterFormat,
                                    formatInfo.parameterFormatInfo);

                            // string.Join treats a null separator as empty, so the parameter texts
                            // would then run together.
                            formattedOutput.Append(string.Join(formatInfo.parametersSeparator, parameters));
                            formattedOutput.Append(formatInfo.closeBracket);

                            break;
                        }
                    case 'd':
                        {
                            // The description is appended as is, without escaping or trimming.
                            formattedOutput.Append(p.Description);

                            break;
                        }
                    // There is no escape character, so a literal n, p or d in the format is always
                    // replaced.
                    default:
                        formattedOutput.Append(character);
                        break;
                }
            }

            return formattedOutput.ToString();
        }
    }
}
