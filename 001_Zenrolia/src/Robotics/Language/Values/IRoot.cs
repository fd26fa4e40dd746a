using Zenrolia.Robotics.Arms;
using System.Xml.Schema;

namespace Zenrolia.Robotics.Language.Values
{
    /// <summary>
    /// Interface for the classes representing the robot base and flange.
    /// </summary>
    public interface IRoot
    {
        /// <summary>
        /// Name of the base or the flange.
        /// </summary>
        string Name { get; }
        /// <summary>
        /// Controller that owns this root.
        /// </summary>
        IController Controller { get; }
    }

}
