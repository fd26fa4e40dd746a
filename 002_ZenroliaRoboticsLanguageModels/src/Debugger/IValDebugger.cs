using Zenrolia.Robotics.Language.Models.Documents;
using Zenrolia.Robotics.Language.Models.Types;
using System;
using System.Collections.Generic;
using System.Reactive;

namespace Zenrolia.Robotics.Language.Models.Debugger
{
    /// <summary>
    /// It represents the debugger of a Val program
    /// </summary>
    public interface IValDebugger
    {
        bool IsDebugging(Documents.IProgramDocument document);

        event EventHandler IsDebuggingChanged;

        CurrentStatementInfo? CurrentStatementInfo { get; }
        event EventHandler<CurrentStatementChangedEventArgs> CurrentStatementChanged;

        /// <summary>
        /// This method must always return the execution context before executing the command.
        /// The return will contain a Unit when the command has completed.
        /// If there is an error, implementors must call via the eventAggregator the event "ShowDebugErrorMessageEvent".
        /// </summary>
        /// <remarks>
        /// The reason is for this observable is as follow:
        /// To move the current statement we need to first stop the api for controller,
        /// pause the run and only move the current statement and call again
        /// the last command. We need to know when this command is completed.
        /// </remarks>
        IObservable<Unit> RequestMoveCurrentStatementAsync(int displayLine);

        IEnumerable<Breakpoint> Breakpoints { get; }
        event EventHandler BreakpointsChanged;

        /// <summary>
        /// Suspend the BreakpointsChanged public event. This is useful to allow a client to change the breakpoints without
        /// raising events for each change.
        /// By using this we can also set new breakpoint positions.
        /// </summary>
        IDisposable SuspendBreakpointsChanged();

        void AddBreakpoints(IEnumerable<Breakpoint> breakpoints);

        void RemoveBreakpoints(IEnumerable<Breakpoint> breakpoints);

        bool EditLine(ValProgramLine line, string text);

        /// <summary>
        /// Process the context in order to get the different debug panels automatically updated after the exit code is received
        /// </summary>
        void RequestDebugQuickInfo(IValDebugContext debugContext);

        string GetLogicalPathFromSystemPath(string applicationPath);

        IObservable<IValDebugContext> ValDebugContext { get; }
    }
}
