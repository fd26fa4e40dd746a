/*
 * Describes the anthropomorphic point type as one lazily created shared instance, built on the
 * anthropomorphic configuration type, that makes empty points or restores them from stored data.
 */
namespace Zenrolia.Robotics.Language.Types
{
	[System.Serializable]
	public sealed class AnthroPointType : PointType
	{
		public const string TypeName = "pointRx";

		private static AnthroPointType _instance;

		public static AnthroPointType Instance
		{
			get { return _instance ?? (_instance = new AnthroPointType()); }
		}

		private AnthroPointType() : base(TypeName, AnthroConfigType.Instance)
		{
		}

        public override Values.Value CreateValue()
        {
            return CreateValue(null);
        }

		public override Values.Child CreateValue(Values.Father father)
		{
			// A father that is not a Values.Frame, or a null father, is passed on as null, so the
			// new point is not tied to any frame.
			return new Values.AnthroPoint(father as Values.Frame);
		}

        public override Values.Value CreateValue(Serialization.DataDeserializationContext context)
        {
            var point = new Values.AnthroPoint((Values.Frame)null);
            point.Deserialize(context);
            return point;
        }
    }
}
