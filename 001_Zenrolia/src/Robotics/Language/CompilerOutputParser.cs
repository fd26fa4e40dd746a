using Zenrolia.Logger;
using System;
using System.Globalization;
using System.Text.RegularExpressions;

namespace Zenrolia.Robotics.Language
{
	/// <summary>
	/// Parser of compiler output messages
	/// </summary>
	[Serializable]
	internal static class CompilerOutputParser
	{
		/// <summary>
		/// Matches "-escape" or "-I" followed by '-', '/' or '\', the command lines make echoes;
		/// they stay plain MESSAGEs.
		/// </summary>
		private static readonly Regex m_regExMessage = new Regex(@"-(escape|I(-|/|\\))");
		/// <summary>
		/// Example: "ERROR in file a.pgx line 12 : bad" gives Severity "ERROR", FileName "a.pgx",
		/// LineNumber "12" and ErrorMessage "bad". French keywords are accepted too. The item in
		/// error may follow the line number in brackets, "[ErrorType ItemType ItemInvolved]":
		/// "ERROR in file a.pgx line 12 [start local i] : bad" names the local i of the program start.
		/// </summary>
		private static readonly Regex m_regExError = new Regex(@"^(?<Severity>(ERROR|Warning|Erreur|Avertissement)) (in|dans) (file |fichier )?(?<FileName>.*) line (?<LineNumber>\d+)( \[(?<ErrorType>[^ \]]+) (?<ItemType>\w+) (?<ItemInvolved>[^\]]*)\])? : (?<ErrorMessage>.*)$");

		/// <summary>
		/// Translate a raw string into a Log Message Object depending on the kind of raw info (PDL2 , VAL3, make, etc...)
		/// </summary>
		/// <param name="x_rawText"> string containing the raw info comming from the VAL3 compiler</param>
		public static LogMessage parseRawText(string x_rawText)
		{
			LogMessage val3LogMessage;

			// An error or warning line of the compiler is classified; any other line is a message.
			var match = !m_regExMessage.IsMatch(x_rawText) && m_regExError.IsMatch(x_rawText);
			if (match)
			{
				val3LogMessage = parseMatch(x_rawText);
			}
			else
			{
				val3LogMessage = new LogMessage(SeverityType.MESSAGE, x_rawText);
			}

			return val3LogMessage;
		}

		/// <summary>
		/// "warning" and "avertissement" map to WARNING, "error" and "erreur" to ERROR, compared
		/// case-insensitively. Anything else, or an empty string, stays MESSAGE.
		/// </summary>
		private static SeverityType parseSeverity(string x_rawSeverity)
		{
			var severity = SeverityType.MESSAGE;

			if (!string.IsNullOrEmpty(x_rawSeverity))
			{
				if (StringComparer.InvariantCultureIgnoreCase.Compare(x_rawSeverity, "warning") == 0 || StringComparer.InvariantCultureIgnoreCase.Compare(x_rawSeverity, "avertissement") == 0)
				{
					severity = SeverityType.WARNING;
				}
				else if (StringComparer.InvariantCultureIgnoreCase.Compare(x_rawSeverity, "error") == 0 || StringComparer.InvariantCultureIgnoreCase.Compare(x_rawSeverity, "erreur") == 0)
				{
					severity = SeverityType.ERROR;
				}
			}

			return severity;
		}

		private static LogMessage parseMatch(string x_rawText)
		{
			var mcollection = m_regExError.Match(x_rawText);
			string value = null;

			string rawSeverity = mcollection.Groups["Severity"].Value;

			var val3Match = mcollection;

			if (val3Match.Success)
			{
				string rawSeverity2 = val3Match.Groups["Severity"].Value;
				string rawErrorType = val3Match.Groups["ErrorType"].Value;
				string rawItemType = val3Match.Groups["ItemType"].Value;
				string name = val3Match.Groups["ItemInvolved"].Value;

				var severity = parseSeverity(rawSeverity2);
				var lineNumber = Convert.ToInt32(mcollection.Groups["LineNumber"].Value, CultureInfo.InvariantCulture);

				// The item type chooses the log message class. Local, parameter and global entries
				// also carry the involved item's name.
				switch (rawItemType)
				{
					case "line":
						// Under "line", the name "program" produces a code error and every other
						// name produces a program error.
						switch (name)
						{
							case "program":
								return new LogCompileCodeError(severity, mcollection.Groups["ErrorMessage"].Value, mcollection.Groups["FileName"].Value, lineNumber, rawErrorType);

							default:
								return new LogCompileProgramError(severity, mcollection.Groups["ErrorMessage"].Value, mcollection.Groups["FileName"].Value, lineNumber, rawErrorType);
						}
					case "local":
						return new LogCompileLocalError(severity, mcollection.Groups["ErrorMessage"].Value, mcollection.Groups["FileName"].Value, lineNumber, rawErrorType, name);
					case "parameter":
						return new LogCompileParameterError(severity, mcollection.Groups["ErrorMessage"].Value, mcollection.Groups["FileName"].Value, lineNumber, rawErrorType, name);
					case "library":
						return new LogCompileLibraryError(severity, mcollection.Groups["ErrorMessage"].Value, mcollection.Groups["FileName"].Value, lineNumber, rawErrorType);
					case "global":
						return new LogCompileGlobalDataError(severity, mcollection.Groups["ErrorMessage"].Value, mcollection.Groups["FileName"].Value, lineNumber, rawErrorType, name);
					default:
						return new LogCompileFileError(severity, mcollection.Groups["ErrorMessage"].Value, mcollection.Groups["FileName"].Value, lineNumber);
				}
			}
			else
			{
				var severity = parseSeverity(rawSeverity);
				value = mcollection.Groups["FileName"].Value;
				return new LogCompileFileError(severity, mcollection.Groups["ErrorMessage"].Value, value, Convert.ToInt32(mcollection.Groups["LineNumber"].Value, CultureInfo.InvariantCulture));
			}
		}
	}
}
