using System;
using Zenrolia.Robotics.Language.Serialization;
using Zenrolia.Robotics.Language.Types;

namespace Zenrolia.Robotics.Language.Values
{
	/// <summary>
	/// Describes a dio value.
	/// </summary>
	[Serializable]
	public sealed class DioV0: IoV0Value
	{
		/// <summary>
		/// Internal construction; DioV0 values are created only inside this assembly.
		/// </summary>
		internal DioV0()
			: base(DioV0Type.Instance)
		{
		}

		internal DioV0(DioV0 value)
			: base(value)
		{
		}

		/// <summary>
		/// Loads the object data.
		/// </summary>
		/// <param name="context">The context to load.</param>
		protected override void Load(DataDeserializationContext context)
		{
			// Nothing to load
		}

		/// <summary>
		/// Clones this object. This object should be disposed using <see cref="SystemObject.Destroy"/> on <see cref="ISystemStruct.Fields"/>.
		/// </summary>
		/// <returns>The clone object.</returns>
		public override Value Clone()
		{
			return new DioV0(this);
		}
	}
}
