using System;
using System.Diagnostics;
using System.IO;
using System.Text;
using Zenrolia.Robotics.Controller;

namespace Zenrolia.Robotics.Language
{
	/// <summary>
	/// How to start the VAL3 compiler of a controller version: the program, found at the root of
	/// the version's tree, and its arguments for the chosen options. The syntax checker appends
	/// the application directories.
	/// </summary>
	public abstract class VALCompilerProcessInfo
	{
		private readonly ControllerFile m_controller;

		/// <summary>
		/// Gets or sets the compiler options.
		/// </summary>
		public CompilerOption options { get; set; }

		/// <summary>
		/// Gets whether the compiler's exit code tells if errors were found.
		/// </summary>
		public abstract bool returnCodeEnabled { get; }

		/// <summary>
		/// Gets the exit code of a run without error.
		/// </summary>
		public virtual int noErrorReturnCode => 0;

		protected VALCompilerProcessInfo(ControllerFile x_controller)
		{
			m_controller = x_controller ?? throw new ArgumentNullException(nameof(x_controller));
		}

		/// <summary>
		/// Gets the options this compiler version understands.
		/// </summary>
		protected virtual CompilerOption supportedOptions => CompilerOption.VERBOSE | CompilerOption.CHECK_IO_LINK;

		/// <summary>
		/// Builds the start information of the compiler for the current options.
		/// </summary>
		public ProcessStartInfo getProcessInfo()
		{
			var arguments = new StringBuilder();
			CompilerOption used = options & supportedOptions;

			if ((used & CompilerOption.VERBOSE) != 0)
				arguments.Append(" -verbose");
			if ((used & CompilerOption.CHECK_IO_LINK) != 0)
				arguments.Append(" -checkIoLink");

			return new ProcessStartInfo(Path.Combine(m_controller.Version.partitions.root, Controllers.V0V1.ControllerCompatibility.VAL3CompilerFileName), arguments.ToString().TrimStart());
		}
	}

	/// <summary>
	/// Compiler of the first controller versions: no I/O link check, and no meaningful exit code.
	/// </summary>
	public sealed class VALCompilerProcessInfoV0 : VALCompilerProcessInfo
	{
		public VALCompilerProcessInfoV0(ControllerFile x_controller) : base(x_controller)
		{
		}

		public override bool returnCodeEnabled => false;

		protected override CompilerOption supportedOptions => CompilerOption.VERBOSE;
	}

	/// <summary>
	/// Compiler that checks I/O links, with no meaningful exit code.
	/// </summary>
	public sealed class VALCompilerProcessInfoV1 : VALCompilerProcessInfo
	{
		public VALCompilerProcessInfoV1(ControllerFile x_controller) : base(x_controller)
		{
		}

		public override bool returnCodeEnabled => false;
	}

	/// <summary>
	/// Compiler whose exit code is 0 when no error was found.
	/// </summary>
	public sealed class VALCompilerProcessInfoV5 : VALCompilerProcessInfo
	{
		public VALCompilerProcessInfoV5(ControllerFile x_controller) : base(x_controller)
		{
		}

		public override bool returnCodeEnabled => true;
	}

	/// <summary>
	/// Compiler of the latest versions; its exit code is 0 when no error was found.
	/// </summary>
	public sealed class VALCompilerProcessInfoV6 : VALCompilerProcessInfo
	{
		public VALCompilerProcessInfoV6(ControllerFile x_controller) : base(x_controller)
		{
		}

		public override bool returnCodeEnabled => true;
	}
}
