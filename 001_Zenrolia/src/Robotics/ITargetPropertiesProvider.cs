
namespace Zenrolia.Robotics
{
	/// <summary>
	/// Supplies target properties.
	/// </summary>
	public interface ITargetPropertiesProvider
	{
		TargetProperties TargetProperties { get; }
	}
}
