using System;
using Zenrolia.Robotics.Language.Types;
using Zenrolia.Robotics.IO;

namespace Zenrolia.Robotics.Language.Values
{
	/// <summary>
	/// Describes a dio value.
	/// </summary>
	[Serializable]
	public sealed class DioV1: IoV1Value
	{
		/// <summary>
		/// Initializes a new instance of the <see cref="DioV1"/> class.
		/// </summary>
		public DioV1()
			: base(DioV1Type.Instance)
		{
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="DioV1"/> class.
		/// </summary>
		/// <param name="value">The value.</param>
		internal DioV1(DioV1 value)
			: base(value)
		{
		}

		/// <summary>
		/// Clones this object. This object should be disposed.
		/// </summary>
		/// <returns>The clone object.</returns>
		public override Value Clone()
		{
			return new DioV1(this);
		}

		/// <summary>
		/// Doubles to dio state.
		/// </summary>
		/// <param name="value">The value.</param>
		/// <returns>The converted value.</returns>
		public static DioState DoubleToDioState(double value)
		{
			// Tolerant comparisons via MathHelper. For example 0.0 gives ZERO, 1.0 gives ONE, and
			// 0.5, 2.0 or -1.0 give UNDEFINED.
			if (MathHelper.IsZero(value))
			{
				return DioState.ZERO;
			}
			else if (MathHelper.AreEquals(value, 1.0))
			{
				return DioState.ONE;
			}
			else
			{
				return DioState.UNDEFINED;
			}
		}

		/// <summary>
		/// Accepts the specified visitor.
		/// </summary>
		/// <param name="visitor">The visitor.</param>
		/// <exception cref="ArgumentNullException"><paramref name="visitor" /> is <see langword="null" />.</exception>
		public override void Accept(IIoV1ValueVisitor visitor)
		{
			visitor.Visit(this);
		}
	}
}
