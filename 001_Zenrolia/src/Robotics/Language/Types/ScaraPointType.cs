/*
 * Describes the SCARA point type as one lazily created shared instance, built on the SCARA
 * configuration type, that makes empty points or restores them from stored data.
 */
namespace Zenrolia.Robotics.Language.Types
{
	[System.Serializable]
	public sealed class ScaraPointType : PointType
	{
		public const string TypeName = "pointRs";

		private static ScaraPointType _instance;

		public static ScaraPointType Instance
		{
			get { return _instance ?? (_instance = new ScaraPointType()); }
		}

		private ScaraPointType() : base(lx.com(19576), ScaraConfigType.Instance)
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
			return new Values.ScaraPoint(father as Values.Frame);
		}

        public override Values.Value CreateValue(Serialization.DataDeserializationContext context)
        {
            var point = new Values.ScaraPoint();
            point.Deserialize(context);
            return point;
        }
    }
}
