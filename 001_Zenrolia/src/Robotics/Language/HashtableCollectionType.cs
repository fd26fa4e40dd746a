using System;

namespace Zenrolia.Robotics.Language
{
	/// <summary>
	/// Collections whose values are keyed by strings.
	/// </summary>
	[Serializable]
	public sealed class HashtableCollectionType : CollectionType
	{
		public override void accept(ICollectionTypeVisitor x_visitor)
		{
			if (x_visitor == null)
				throw new ArgumentNullException(nameof(x_visitor));
			x_visitor.visit(this);
		}
	}
}
