/*
 * Defines the screen type as one lazily created shared instance. It makes empty screens, restores
 * screens from stored data, and offers one binary operator whose three type slots all hold the
 * screen type.
 */
using System.Collections.Generic;

namespace Zenrolia.Robotics.Language.Types
{
	[System.Serializable]
	public sealed class ScreenType : RoboticsType
	{
		public override int Weight
		{
			get { return 1; }
		}

		public override IList<BinaryOperator> BinaryOperators
		{
			get
			{
                // The array is built on first read and kept in m_binaryOperators, so every later
                // read returns the same list object.
                return m_binaryOperators ?? (m_binaryOperators = new[]
				{
					new BinaryOperator(lx.com(19568), this, this, this),
				});
			}
		}
		
		public const string TypeName = "screen";

		private static ScreenType _instance;

		public static ScreenType Instance
		{
			get { return _instance ?? (_instance = new ScreenType()); }
		}

		private ScreenType() : base(lx.com(19570), false)
		{
		}

		public override Values.Value CreateValue()
		{
			return new Values.Screen();
		}

        public override Values.Value CreateValue(Serialization.DataDeserializationContext context)
        {
            var screen = new Values.Screen();
            screen.Deserialize(context);
            return screen;
        }

        private IList<BinaryOperator> m_binaryOperators;
    }
}
