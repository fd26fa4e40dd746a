/*
 * Mirrors AioV0Type on the IoV1Type base: one lazily created shared instance named "aio" whose
 * values are AioV1 objects carrying a physical link.
 */
namespace Zenrolia.Robotics.Language.Types
{
	[System.Serializable]
	public sealed class AioV1Type : IoV1Type
	{
		/// <summary>
		/// Holds the same text as AioV0Type.TypeName.
		/// </summary>
		public const string TypeName = "aio";

		private static AioV1Type _instance;

		public static AioV1Type Instance
		{
			get { return _instance ?? (_instance = new AioV1Type()); }
		}

		private AioV1Type() : base(TypeName)
		{
		}

		public override Values.Value CreateValue()
		{
			return new Values.AioV1();
		}

		public override Values.Value CreateValue(Serialization.DataDeserializationContext context)
		{
			var io = new Values.AioV1();
			io.Deserialize(context);
			return io;
		}
	}
}
