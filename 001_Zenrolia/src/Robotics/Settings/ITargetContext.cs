using System.Collections.Generic;

namespace Zenrolia.Robotics.Settings 
{
    /// <summary>
    /// Remote-access context: its port and the users it knows.
    /// </summary>
    public interface ITargetContext
    {
        TargetContextType ContextType { get; }
        /// <summary>
        /// Port is settable so a user may override it.
        /// </summary>
        int Port { get; set; }
        IEnumerable<ITargetUser> Users { get; }
        ITargetUser LastUsed { get; set; }
    }
}
