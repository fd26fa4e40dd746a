using System.Collections.ObjectModel;
using System.Numerics;

namespace Zenrolia.Robotics.Arms
{
	/// <summary>
	/// Kinematics that are available.
	/// </summary>
	public interface IKinematicProvider
	{
		ReadOnlyCollection<Kinematic> kinematics { get; }
	}
}
