using System;

namespace Zenrolia.Robotics.Language
{
	/// <summary>
	/// Arrays, with at most a given number of dimensions.
	/// </summary>
	[Serializable]
	public sealed class ArrayCollectionType : CollectionType
	{
		/// <summary>
		/// Gets the greatest number of dimensions of an array.
		/// </summary>
		public int maxDimensions { get; }

		/// <exception cref="ArgumentOutOfRangeException">Fewer than one dimension.</exception>
		public ArrayCollectionType(int x_maxDimensions)
		{
			if (x_maxDimensions < 1)
				throw new ArgumentOutOfRangeException(nameof(x_maxDimensions));
			maxDimensions = x_maxDimensions;
		}

		public override void accept(ICollectionTypeVisitor x_visitor)
		{
			if (x_visitor == null)
				throw new ArgumentNullException(nameof(x_visitor));
			x_visitor.visit(this);
		}
	}
}
