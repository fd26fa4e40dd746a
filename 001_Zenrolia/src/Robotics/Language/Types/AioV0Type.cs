/*
 * Defines the analog I/O type of the first I/O version, built on IoV0Type, as one lazily created
 * shared instance that creates empty AioV0 values or restores them from stored data.
 */
namespace Zenrolia.Robotics.Language.Types
{
	[System.Serializable]
	public sealed class AioV0Type : IoV0Type
	{
		public const string TypeName = "aio";

		private static AioV0Type _instance;

		public static AioV0Type Instance
		{
			get { return _instance ?? (_instance = new AioV0Type()); }
		}

		private AioV0Type() : base(TypeName)
		{
		}

		public override Values.Value CreateValue()
		{
			return new Values.AioV0();
		}

		public override Values.Value CreateValue(Serialization.DataDeserializationContext context)
		{
			var io = new Values.AioV0();
			io.Deserialize(context);
			return io;
		}
	}
}
