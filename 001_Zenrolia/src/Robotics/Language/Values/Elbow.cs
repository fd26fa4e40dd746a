using System;
using System.Diagnostics;
using Zenrolia.Robotics.Language.Serialization;
using Zenrolia.Robotics.Language.Types;

namespace Zenrolia.Robotics.Language.Values
{
	/// <summary>
	/// Elbow value.
	/// </summary>
	[Serializable]
	[DebuggerDisplay(@"Value = {value}")]
	public sealed class Elbow: EnumValue
	{
		/// <summary>
		/// Gets or sets the elbow value.
		/// </summary>
		/// <value>The elbow value.</value>
		public ElbowValue Value
		{
			get
			{
				return (ElbowValue)base.Value;
			}

			set
			{
				// Validated before assigning. An undefined number cast to ElbowValue throws
				// RoboticsException and leaves the current value unchanged.
				AcceptValue(value);
				base.Value = value;
			}
		}

		/// <summary>
		/// A new elbow starts at ESAME, which is also its DefaultValue.
		/// </summary>
		internal Elbow()
			: base(ElbowType.Instance, ElbowValue.ESAME)
		{
		}

		internal Elbow(Elbow value)
			: base(value)
		{
		}

		/// <summary>
		/// Clones this object. This object should be disposed using <see cref="SystemObject.Destroy"/>.
		/// </summary>
		/// <returns>The clone object.</returns>
		public override Value Clone()
		{
			return new Elbow(this);
		}

		/// <summary>
		/// Accepts the specified visitor.
		/// </summary>
		/// <param name="visitor">The visitor.</param>
		/// <exception cref="ArgumentNullException"><paramref name="visitor"/> is <see langword="null"/>.</exception>
		public override void Accept(IValueVisitor visitor)
		{
			visitor.Visit(this);
		}
	}
}
