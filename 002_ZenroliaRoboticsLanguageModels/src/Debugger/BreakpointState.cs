namespace Zenrolia.Robotics.Language.Models.Debugger
{
    /// <summary>
    /// State of a breakpoint
    /// </summary>
    public enum BreakpointState
    {
        /// <summary>
        /// Not being used
        /// </summary>
        Disabled,

        Enabled,

        /// <summary>
        /// Breakpoint is set but not enabled because comments or a new line were set.
        /// </summary>
        Error,
    }
}
