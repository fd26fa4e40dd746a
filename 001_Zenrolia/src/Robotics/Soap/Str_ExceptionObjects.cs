namespace Zenrolia.Robotics.Soap
{
	using System;
	using System.Globalization;
	
	/// <summary>
	/// Exception thrown on MALIBU if a given application cannot be found on the current uSer PLUS.
	/// </summary>
	[Serializable]
	public class ApplicationNotFoundException : CustomSoapException
	{
		/// <summary>
		/// Also appended in parentheses to the translated message, so the message reads
		/// "&lt;text&gt; (name)".
		/// </summary>
		private string m_applicationName;

		/// <summary>
		/// Create a Application not found exception.
		/// </summary>
		/// <param name="applicationName">The name of the application.</param>
		public ApplicationNotFoundException(string applicationName)
			: base(TranslationManager.Translate("Zenrolia.Robotics.CS.SOAP.ApplicationNotFoundException")
			+ " (" + applicationName + ")")
		{
			m_applicationName = applicationName;
		}

		/// <summary>
		/// Gets the name of the application.
		/// </summary>
		public string applicationName
		{
			get { return m_applicationName; }
		}


	}

	/// <summary>
	/// Exception thrown on MALIBU when the session has expired and authentication is required. 
	/// </summary>
	[Serializable]
	public class SessionHasExpiredException : CustomSoapException
	{
		/// <summary>
		/// The default constructor.
		/// </summary>
		public SessionHasExpiredException()
			: base(TranslationManager.Translate("Zenrolia.Robotics.CS.SOAP2.SessionHasExpiredException"))
		{
		}

		/// <summary>
		/// Call the base with an inner exception notification.
		/// </summary>
		public SessionHasExpiredException(Exception innerException) 
			: base(TranslationManager.Translate("Zenrolia.Robotics.CS.SOAP2.SessionHasExpiredException"), innerException)
		{
		}
	}

	/// <summary>
	/// Keeps the location of a code mismatch. ExtraInformation turns it into translated text.
	/// </summary>
	[Serializable]
	public class MismatchedCodeException : CustomSoapException
	{
		private readonly string _applicationName = null;

		private readonly string _programName = null;

		/// <summary>
		/// -1 means unknown. ExtraInformation shows any value at or below zero as "\"\"".
		/// </summary>
		private readonly int _programLine = -1;

		private readonly string _lineContent = null;

		private readonly string _extraInformation = null;

		public MismatchedCodeException(string applicationName, string programName, int programLine, string lineContent, string message)
			: base(message)
		{
			_applicationName = applicationName;
			_programName = programName;
			_programLine = programLine;
			_lineContent = lineContent;
			// Null here means the extra description block is left out of ExtraInformation.
			_extraInformation = null;
		}

		public MismatchedCodeException(string applicationName, string programName, int programLine, string lineContent, string message, string description)
			: this(applicationName, programName, programLine, lineContent, message)
		{
			_extraInformation = description;
		}

		public string ApplicationName
		{
			get { return _applicationName; }
		}

		public string ProgramName
		{
			get { return _programName; }
		}

		public int ProgramLine
		{
			get { return _programLine; }
		}

		public string LineContent
		{
			get { return _lineContent; }
		}

		public string ExtraInformation
		{
			get
			{
				// The translated template takes seven arguments. Indexes 1, 3 and 5 are line
				// breaks between application, program, line and content.
				string s = TranslationManager.Translate(
						"Zenrolia.Robotics.CS.SOAP.MismatchedCodeException",
						this.ApplicationName,
						System.Environment.NewLine,
						this.ProgramName,
						System.Environment.NewLine,
						this.ProgramLine > 0 ? this.ProgramLine.ToString(CultureInfo.InvariantCulture) : "\"\"",
						System.Environment.NewLine,
						this.LineContent
						);

				// The description is added after a blank line only when it is not empty.
				if (!String.IsNullOrEmpty(_extraInformation))
				{
					s = String.Format("{0}{1}{2}{3}", s, System.Environment.NewLine, System.Environment.NewLine, this._extraInformation);
				}

				return s;
			}
		}
	}

	/// <summary>
	/// Exception thrown on MALIBU when the given program line cannot be found in the given program.
	/// </summary>
	[Serializable]
	public class ProgramLineNotFoundException : CustomSoapException
	{
		private string m_applicationName;

		private string m_programName;

		private int m_programLine;

		/// <summary>
		/// Create a program lien not found exception.
		/// </summary>
		/// <param name="x_applicationName">The name of the application.</param>
		/// <param name="x_programName">The name of the program.</param>
		/// <param name="x_programLine">The program line.</param>
		public ProgramLineNotFoundException(string x_applicationName, string x_programName, int x_programLine)
			: base (TranslationManager.Translate("Zenrolia.Robotics.CS.SOAP.ProgramLineNotFoundException"))
		{
			// The stored values do not appear in Message. They are shown only through
			// extraInformation.
			m_applicationName = x_applicationName;
			m_programName = x_programName;
			m_programLine = x_programLine;
		}
		
		public string applicationName
		{
			get{return m_applicationName;}
		}

		public string programName
		{
			get{return m_programName;}
		}

		public int programLine
		{
			get{return m_programLine;}
		}

		public string extraInformation
		{
			get
			{
				// Unlike MismatchedCodeException, the line number is passed as it is, even when it
				// is zero or negative, and the last argument is always empty.
				return TranslationManager.Translate("Zenrolia.Robotics.CS.SOAP.extraInformation",
						this.applicationName,
						System.Environment.NewLine,
						this.programName,
						System.Environment.NewLine,
						this.programLine, 
						System.Environment.NewLine, 
						"");
			}
		}
	}

	/// <summary>
	/// Exception thrown on MALIBU when the stackframe with the given id cannot be found.
	/// </summary>
	[Serializable]
	public class StackFrameNotFoundException : CustomSoapException
	{
		/// <summary>
		/// Create a stack frame not found exception.
		/// </summary>
		/// <param name="description">The description.</param>
		public StackFrameNotFoundException(string description)
			: base(TranslationManager.Translate("Zenrolia.Robotics.CS.SOAP.StackFrameNotFoundException", description))
		{
		}
	}

	/// <summary>
	/// Exception thrown on MALIBU when the given task cannot be found.
	/// </summary>
	[Serializable]
	public class TaskNotFoundException : CustomSoapException
	{
		/// <summary>
		/// Creates a task not found exception.
		/// </summary>
		/// <param name="x_description">The description.</param>
		public TaskNotFoundException(string x_description)
			: base(TranslationManager.Translate("Zenrolia.Robotics.CS.SOAP.TaskNotFoundException", x_description))
		{
		}
	}
}
