using Zenrolia.Robotics.Collections;

namespace Zenrolia.Robotics.Language
{
	/// <summary>
	/// Exposes the collection behind a value.
	/// </summary>
	public interface ICollectionProvider
	{
		Collection collection { get; }
	}
}
