/*
 * Defines the string type as one lazily created shared instance. It creates empty or restored
 * string values, lists its binary operators, and dispatches itself to simple-type visitors.
 */
using System;
using System.Collections.Generic;

namespace Zenrolia.Robotics.Language.Types
{
	[System.Serializable]
	public sealed class StringType : SimpleType
	{
		public const string TypeName = "string";

		private static StringType _instance;

		/// <summary>
		/// The new modifier hides an inherited Instance member, so reading StringType.Instance
		/// yields this class's own shared object.
		/// </summary>
		public static new StringType Instance
		{
			get { return _instance ?? (_instance = new StringType()); }
		}

		public override IList<BinaryOperator> BinaryOperators
		{
			get
			{
				// Cached on first read. Two entries put the string type in all three slots, while
				// the other two put the boolean type first with two strings after it.
				return m_binaryOperators ?? (m_binaryOperators = new[]
				{
					new BinaryOperator(lx.com(19542), Instance, Instance, Instance),
					new BinaryOperator(lx.com(19536), Instance, Instance, Instance),
					new BinaryOperator(lx.com(19538), BooleanType.Instance, Instance, Instance),
					new BinaryOperator(lx.com(19535), BooleanType.Instance, Instance, Instance),
				});
			}
		}

		private StringType() : base(lx.com(19528), typeof (string), false)
		{
		}

		public override Values.Value CreateValue()
		{
			return new Values.String();
		}

        public override Values.Value CreateValue(Serialization.DataDeserializationContext context)
        {
            var toto = new Values.String();
            toto.Deserialize(context);
            return toto;
        }

        /// <summary>
        /// Calls the visitor's Visit overload for StringType, letting a visitor act on the string
        /// type without a type test.
        /// </summary>
        public override void Accept(ISimpleTypeVisitor visitor)
		{
			visitor.Visit(this);
		}

		private IList<BinaryOperator> m_binaryOperators;
	}
}
