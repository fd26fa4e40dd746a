/*
 * Event data for a current-statement change, carrying an optional CurrentStatementInfo.
 */
using System;

namespace Zenrolia.Robotics.Language.Models.Debugger
{
    /// <summary>
    /// Represents event data for the CurrentStatementChanged event.
    /// </summary>
    public class CurrentStatementChangedEventArgs : EventArgs
    {
        /// <summary>
        /// Leaves Info null, which differs from an info whose two lines are both null.
        /// </summary>
        public CurrentStatementChangedEventArgs()
        {
        }

        public CurrentStatementChangedEventArgs(CurrentStatementInfo? info)
        {
            Info = info;
        }

        /// <summary>
        /// Gets the current statement info.
        /// </summary>
        public CurrentStatementInfo? Info { get; }
    }
}
