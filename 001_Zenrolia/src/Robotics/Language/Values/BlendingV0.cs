namespace Zenrolia.Robotics.Language.Values
{
	/// <summary>Define the mode for a blending.</summary>
	/// <pdf lang="FR" page="234" section="11.30.2">definition du mode de gestion du lissage</pdf>
	[System.Serializable]
	public sealed class BlendingV0 : EnumValue
	{
		/// <summary>gets or sets the value.</summary>
		/// <value>The value.</value>
		/// <exception cref="T:System.ArgumentOutOfRangeException">Thrown when one or more arguments have unsupported or
		///  illegal values.</exception>
		public new BlendingV0Value Value { get { return ((BlendingV0Value)base.Value); } set { AcceptValue(value); base.Value = value; } }
		/// <summary>Default constructor.</summary>
		internal BlendingV0() : base(Types.BlendingV0Type.Instance, BlendingV0Value.OFF) { }

		/// <summary>Copy constructor.</summary>
		/// <param name="a">A Precision to process.</param>
		internal BlendingV0(BlendingV0 a) : base(a) { }

		/// <summary>clone this <see cref="T:Zenrolia.Robotics.Values.Value"/>.</summary>
		/// <returns>the clone of this Value.</returns>
		public override Value Clone()
		{
			// The copy constructor hands the source to the base, so the clone starts with the same
			// blending mode and type as this value.
			return new BlendingV0(this);
		}
		/// <pdf lang="EN" page="168" section="10.10">visitor description</pdf>
		public override void Accept(IValueVisitor visitor)
		{
			// Double dispatch: the visitor's overload for BlendingV0 is picked at compile time
			// here, so each subclass must keep its own Accept.
			visitor.Visit(this);
		}
	}
}
