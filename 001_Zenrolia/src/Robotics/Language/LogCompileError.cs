using Zenrolia.Logger;
using Zenrolia.Robotics.Controller;

namespace Zenrolia.Robotics.Language
{
	/// <summary>
	/// Base for compile messages; ControllerName is filled in after parsing so the listener can
	/// tell which controller reported it.
	/// </summary>
	public class LogCompileError : LogFileMessage, IControllerFileProvider
	{
		public LogCompileError(SeverityType severity, string message, string filePath) : base(severity, message, filePath)
		{
		}

		public LogCompileError(SeverityType severity, string message, string filePath, int fileLineNumber) : base(severity, message, filePath, fileLineNumber)
		{
		}

		public LogCompileError(SeverityType severity, string message, string filePath, int fileLineNumber, int fileColumnNumber) : base(severity, message, filePath, fileLineNumber, fileColumnNumber)
		{
		}

		/// <summary>
		/// Left unset by the constructors; LocalSyntaxChecker sets it for each parsed compiler
		/// message.
		/// </summary>
		public string ControllerName { get; set; }
	}

	public class LogCompileLocalError : LogCompileError, ICompileLocalVariable
	{
		private readonly string m_localName;
		private readonly string m_programName;

		public string ProgramName => m_programName;

		public string LocalName => m_localName;

		/// <summary>
		/// Column is passed as -1 because these messages give a line but no column; the same holds
		/// for the other element-specific errors below.
		/// </summary>
		public LogCompileLocalError(SeverityType severity, string message, string filePath, int line, string programName, string localName) : base(severity, message, filePath, line, -1)
		{
			m_programName = programName;
			m_localName = localName;
		}
	}

	public class LogCompileParameterError : LogCompileError, ICompileParameter
	{
		private readonly string m_parameterName;
		private readonly string m_programName;
		public string ProgramName => m_programName;

		public string ParameterName => m_parameterName;

		public LogCompileParameterError(SeverityType severity, string message, string filePath, int line, string programName, string parameterName) : base(severity, message, filePath, line, -1)
		{
			m_programName = programName;
			m_parameterName = parameterName;
		}
	}

	public class LogCompileLibraryError : LogCompileError, ICompileLibrary
	{
		private readonly string m_alias;

		public string Alias => m_alias;

		/// <summary>
		/// The alias names the library entry the error refers to.
		/// </summary>
		public LogCompileLibraryError(SeverityType severity, string message, string filePath, int line, string alias) : base(severity, message, filePath, line, -1) => this.m_alias = alias;
	}

	public class LogCompileGlobalDataError : LogCompileError, ICompileGlobalData
	{
		private readonly string m_type;
		private readonly string m_name;

		public string TypeName => m_type;

		public string DataName => m_name;

		/// <summary>
		/// Keeps the declared type and name of the global data item in error.
		/// </summary>
		public LogCompileGlobalDataError(SeverityType severity, string message, string filePath, int line, string type, string name) : base(severity, message, filePath, line, -1)
		{
			m_type = type;
			m_name = name;
		}
	}

	public class LogCompileProgramError : LogCompileError, ICompileProgram
	{
		private readonly string m_name;

		public string ProgramName => m_name;

		public LogCompileProgramError(SeverityType severity, string message, string filePath, int line, string name) : base(severity, message, filePath, line, -1) => this.m_name = name;
	}

	public class LogCompileCodeError : LogCompileError, ICompileCode
	{
		private readonly string m_name;

		public string ProgramName => m_name;

		public LogCompileCodeError(SeverityType severity, string message, string filePath, int line, string name) : base(severity, message, filePath, line, -1) => this.m_name = name;
	}

	/// <summary>
	/// For errors tied only to a file position, with no program element.
	/// </summary>
	public class LogCompileFileError : LogCompileError
	{
		public LogCompileFileError(SeverityType severity, string message, string filePath, int fileLineNumber) : base(severity, message, filePath, fileLineNumber)
		{
		}

		public LogCompileFileError(SeverityType severity, string message, string filePath, int fileLineNumber, int fileColumnNumber) : base(severity, message, filePath, fileLineNumber, fileColumnNumber)
		{
		}
	}
}
