using System;
using System.Text;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Collections.Generic;
using System.Security.Permissions;
using System.Threading;
using System.Threading.Tasks;

using Zenrolia.Logger;
using Zenrolia.Robotics.Controller;

namespace Zenrolia.Robotics.Language
{
	public class LocalSyntaxCheckerOptions
    {
		private bool m_isVerboseAdded;
		public bool IsVerboseActivated
		{
			get => this.m_isVerboseAdded;
			set { this.m_isVerboseAdded = value; }
		}

		private bool m_isCheckIOLinkAdded;
		public bool IsCheckIOLinkActivated
		{
			get => this.m_isCheckIOLinkAdded;
			set { this.m_isCheckIOLinkAdded = value; }
		}
	}


	public sealed class LocalSyntaxChecker : ISyntaxChecker
	{
		private readonly LocalSyntaxCheckerOptions m_options;
		private readonly ControllerFile m_controller;
		private readonly ISyntaxCheckerListener m_listener;

		public LocalSyntaxChecker(ControllerFile controller, LocalSyntaxCheckerOptions options, ISyntaxCheckerListener listener)
		{
			if (controller == null)
				throw new ArgumentNullException(nameof(controller));
			if (options == null)
				throw new ArgumentNullException(nameof(options));
			if (listener == null)
				throw new ArgumentNullException(nameof(listener));

			m_controller = controller;
			m_options = options;
			m_listener = listener;
		}

		/// <summary>
		/// Runs the whole check on the default pool so the caller is not blocked while the compiler
		/// runs; a token cancelled before start stops the task from running.
		/// </summary>
		public Task CheckSyntaxAsync(IEnumerable<VALApplication> applications, CancellationToken cancellationToken) => Task.Factory.StartNew(() => { m_listener.OnSyntaxChecking(); try { CheckSyntax(applications, cancellationToken); } finally { m_listener.OnSyntaxChecked(); } }, cancellationToken, TaskCreationOptions.None, TaskScheduler.Default);

		private void CheckSyntax(IEnumerable<VALApplication> applications, CancellationToken cancellationToken)
		{
			StringBuilder arguments = new StringBuilder();

			// Adds one -p1 argument per application directory, quoted so paths with spaces
			// survive.
			foreach (VALApplication application in applications)
				arguments.AppendFormat(CultureInfo.InvariantCulture, " -p1 \"{0}\"", application.path.directoryName);

			// The compiler is chosen from the first application's controller, so an empty sequence
			// throws here.
			ControllerFile controller = applications.First().applicationFactory.Controller as ControllerFile;
			VALCompilerProcessInfo compiler = controller.Version.compatibility.getVALCompilerProcessInfo(controller);

			// Options must be set before getProcessInfo so they appear in the built command line.
			SetOptions(compiler);

			ProcessStartInfo info = compiler.getProcessInfo();
			FileInfo file = new FileInfo(info.FileName);

			if (file.Exists)
			{
				// Appended after the compiler's own arguments.
				info.Arguments += arguments.ToString();
				// Output and error are both redirected and read asynchronously; UseShellExecute
				// must be false for redirection.
				info.RedirectStandardOutput = true;
				info.RedirectStandardError = true;
				info.UseShellExecute = false;
				info.StandardOutputEncoding = Encoding.UTF8;
				info.StandardErrorEncoding = Encoding.UTF8;
				info.WorkingDirectory = controller.Version.partitions.root;

				using (Process process = new Process { StartInfo = info })
				{
					process.OutputDataReceived += OnCompilerOutputReceived;
					process.ErrorDataReceived += OnCompilerOutputReceived;
					process.EnableRaisingEvents = true;

					if (m_options.IsVerboseActivated)
						NotifyMessage(string.Format(CultureInfo.InvariantCulture, "Starting '{0}' compiler with arguments '{1}'", file.FullName, info.Arguments));

					try
					{
						process.Start();
						process.BeginOutputReadLine();
						process.BeginErrorReadLine();
						// Cancelling only stops reading output; the compiler process keeps running
						// and WaitForExit still waits for it to end.
						using (cancellationToken.Register(() =>
						{
							try
							{
								process.CancelErrorRead();
								process.CancelOutputRead();
							}
							catch (InvalidOperationException)
							{
							}
						}))
							process.WaitForExit();

						// Exit codes are checked only when the compiler declares one, since some
						// compilers report failure only in their output.
						if (compiler.returnCodeEnabled && compiler.noErrorReturnCode != process.ExitCode)
							NotifyError(TranslationManager.Translate("VALCompilerReturnCodeFail", process.ExitCode));
					}
					catch (InvalidOperationException e)
					{
						NotifyCompileExecutableException(e);
					}
					catch (System.ComponentModel.Win32Exception e)
					{
						NotifyCompileExecutableException(e);
					}

					// Detached before disposal so late events do not reach the listener.
					process.OutputDataReceived -= OnCompilerOutputReceived;
					process.ErrorDataReceived -= OnCompilerOutputReceived;
				}
			}
			else
				NotifyError(TranslationManager.Translate("PreComplileFileToMissing", file.FullName));
		}

		private void SetOptions(VALCompilerProcessInfo x_compiler)
		{
			// Reset first so flags from an earlier run on the same compiler info do not carry
			// over.
			x_compiler.options = 0;

			if (m_options.IsCheckIOLinkActivated)
				x_compiler.options |= CompilerOption.CHECK_IO_LINK;

			if (m_options.IsVerboseActivated)
				x_compiler.options |= CompilerOption.VERBOSE;
		}

		private void NotifyError(string message) => NotifyMessage(new LogMessage(SeverityType.ERROR, message));

		private void NotifyMessage(string message) => NotifyMessage(new LogMessage(SeverityType.MESSAGE, message));

		private void NotifyMessage(LogMessage logMessage) => m_listener.OnMessage(logMessage, m_controller?.Name);

		private void NotifyCompileExecutableException(Exception e) => NotifyError("An unexpected exception occurred : '" + e.Message + "'.\r\nCheck that executable is present and not blocked by OS");

		private void OnCompilerOutputReceived(object sender, DataReceivedEventArgs e)
		{
			// A null line marks the end of a stream and is skipped.
			if (e.Data != null)
			{
				LogMessage message = CompilerOutputParser.parseRawText(e.Data);

				// Only messages that refer to a controller file get this checker's controller
				// name.
				if (message is IControllerFileProvider controllerFile)
					controllerFile.ControllerName = m_controller.Name;

				NotifyMessage(message);
			}
		}
	}
}
