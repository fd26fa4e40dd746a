/*
 * Defines the SioV1 port type, built on IoV1Type, as one lazily created shared instance. It
 * mirrors SioV0Type: it creates empty or restored SioV1 values and lists operators pairing the
 * port with strings and numbers.
 */
using System.Collections.Generic;

namespace Zenrolia.Robotics.Language.Types
{
	[System.Serializable]
	public sealed class SioV1Type : IoV1Type
	{
		/// <summary>
		/// Holds the same text as SioV0Type.TypeName.
		/// </summary>
		public const string TypeName = "sio";

		private static SioV1Type _instance;

		public static SioV1Type Instance
		{
			get { return _instance ?? (_instance = new SioV1Type()); }
		}

		private SioV1Type() : base(lx.com(19546))
		{
		}

		public override IList<BinaryOperator> BinaryOperators
		{
			get
            {
                // The array is cached on first read. Four entries share one symbol, and string and
                // number each sit once beside the port type in the last slot and once in the
                // middle slot, covering both operand orders.
                return m_binaryOperators ?? (m_binaryOperators = new[]
				{
					new BinaryOperator(lx.com(19544), StringType.Instance, StringType.Instance, Instance),
					new BinaryOperator(lx.com(19544), NumType.Instance, NumType.Instance, Instance),
					new BinaryOperator(lx.com(19544), StringType.Instance, Instance, StringType.Instance),
					new BinaryOperator(lx.com(19544), NumType.Instance, Instance, NumType.Instance),
				});
			}
		}

        public override Values.Value CreateValue()
        {
            return new Values.SioV1();
        }

        public override Values.Value CreateValue(Serialization.DataDeserializationContext context)
        {
            var io = new Values.SioV1();
            io.Deserialize(context);
            return io;
        }

        private IList<BinaryOperator> m_binaryOperators;
	}
}
