/*
 * Defines the SioV0 port type, built on IoV0Type, as one lazily created shared instance. It
 * creates empty SioV0 values or restores them from stored data, and lists the operators that
 * combine the port with strings and numbers.
 */
using System;
using System.Collections.Generic;

namespace Zenrolia.Robotics.Language.Types
{
	[System.Serializable]
	public sealed class SioV0Type : IoV0Type
	{
		public const string TypeName = "sio";

		private static SioV0Type _instance;

		public static SioV0Type Instance
		{
			get { return _instance ?? (_instance = new SioV0Type()); }
		}

		private SioV0Type() : base(lx.com(19548))
		{
		}

		public override IList<BinaryOperator> BinaryOperators
		{
			get
            {
                // The array is cached on first read. All four entries use one symbol. String and
                // number each appear once with the port type in the last slot and once with it in
                // the middle slot, so both operand orders are covered.
                return m_binaryOperators ?? (m_binaryOperators = new[]
				{
					new BinaryOperator(lx.com(19554), StringType.Instance, StringType.Instance, Instance),
					new BinaryOperator(lx.com(19554), NumType.Instance, NumType.Instance, Instance),
					new BinaryOperator(lx.com(19554), StringType.Instance, Instance, StringType.Instance),
					new BinaryOperator(lx.com(19554), NumType.Instance, Instance, NumType.Instance),
				});
			}
		}

		public override Values.Value CreateValue()
		{
			return new Values.SioV0();
		}

        public override Values.Value CreateValue(Serialization.DataDeserializationContext context)
        {
            var io = new Values.SioV0();
            io.Deserialize(context);
            return io;
        }

        private IList<BinaryOperator> m_binaryOperators;
	}
}
