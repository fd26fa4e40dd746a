using System;

namespace Zenrolia.Robotics.Language
{
	/// <summary>
	/// A kind of collection a controller's language offers for its variables.
	/// </summary>
	[Serializable]
	public abstract class CollectionType
	{
		/// <summary>
		/// Double dispatch over collection types.
		/// </summary>
		public abstract void accept(ICollectionTypeVisitor x_visitor);
	}
}
