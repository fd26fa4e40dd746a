using sl=System.Linq;
using System.Xml.Linq;
using System.Diagnostics;

namespace Zenrolia.Robotics.Language.Values
{
	/// <summary>
  /// The scara configuration.
  /// </summary>
  [System.Serializable]
  [DebuggerDisplay("Shoulder = {shoulder.value}")]
	public sealed class ScaraConfig : SystemStruct
	{
		/// <summary>Gets the shoulder value.</summary>
		/// <value>The shoulder value.</value>
    public Shoulder shoulder { get { return m_shoulder; } }
		private Shoulder m_shoulder;

		/// <summary>Default constructor.</summary>
    internal ScaraConfig() : base(Types.ScaraConfigType.Instance)
		{
			// The shoulder value is cached once; the Value setter on it writes through to the
			// field.
			m_shoulder = (Shoulder) this.fields["shoulder"].value;
		}

		/// <summary>Copy constructor.</summary>
		/// <param name="a">A Scara configuration to process.</param>
		internal ScaraConfig(ScaraConfig a) : base(a)
		{
			m_shoulder = (Shoulder) this.fields["shoulder"].value;
		}

		/// <returns>Deserializes the given context.</returns>
		/// <param name="context">The context.</param>
		/// <exception cref="T:System.ArgumentNullException">Thrown when one or more required arguments are null.</exception>
		/// <exception cref="T:Zenrolia.Robotics.RoboticsException">Thrown when a Robotics error condition occurs.</exception>
		protected override void Load(Serialization.DataDeserializationContext context)
		{
			if(context == null) throw new System.ArgumentNullException("context");
			switch(context.format)
			{
				case Serialization.DataFormat.DATA_V0:
					var ctxv0 = (Serialization.DataDeserializationContextV0) context;
					// V0 reads from the scaraV0 child element written by Save; if it is absent,
					// valuev0 is null.
					var valuev0 = ctxv0.current.Element(Serialization.DataContextV0.DATA_NAMESPACE + "scaraV0");

					// A missing shoulder attribute loads as SSAME in both formats.
					shoulder.Value = valuev0.ReadEnum<ShoulderValue>("shoulder", ShoulderValue.SSAME);
					break;

				case Serialization.DataFormat.DATA_V2:
					var ctxv2 = (Serialization.DataDeserializationContextV2) context;

					shoulder.Value = ctxv2.current.ReadEnum<ShoulderValue>("shoulder", ShoulderValue.SSAME);
					break;

				default:
					throw new RoboticsException("EXCEPTION_DATA_FORMAT_DESERIALIZATION_FORMAT");
			}
		}
		/// <summary>Serializes the given context.</summary>
		/// <param name="context">The context.</param>
		/// <exception cref="T:System.ArgumentNullException">Thrown when one or more required arguments are null.</exception>
		/// <exception cref="T:Zenrolia.Robotics.RoboticsException">Thrown when a Robotics error condition occurs.</exception>
		public override void Save(Serialization.DataSerializationContext context)
		{
			if(context == null) throw new System.ArgumentNullException("context");
			switch (context.reason)
			{
				case Serialization.DataSerializationReason.EXPLORER:
				case Serialization.DataSerializationReason.FILE:
					break;

				default:
					throw new RoboticsException("EXCEPTION_DATA_FORMAT_SERIALIZATION_REASON");
			}
			switch (context.format)
			{
				case Serialization.DataFormat.DATA_V0:
					// V0 writes the shoulder into a new scaraV0 child element, and Load reads it
					// from there.
					var ctxv0 = new Serialization.DataSerializationContextV0((Serialization.DataSerializationContextV0) context, new XElement(Serialization.DataContextV0.DATA_NAMESPACE + "scaraV0"), true);

					ctxv0.current.AddWriteEnum<ShoulderValue>("shoulder", shoulder.Value);
					break;

				case Serialization.DataFormat.DATA_V2:
					var ctxv2 = (Serialization.DataSerializationContextV2) context;

					// SSAME is passed as the default for the V2 shoulder attribute, the same
					// fallback Load uses.
					ctxv2.current.AddWriteEnum<ShoulderValue>("shoulder", shoulder.Value, ShoulderValue.SSAME);
					break;

				default:
					throw new RoboticsException("EXCEPTION_DATA_FORMAT_SERIALIZATION_FORMAT");
			}
			// Base data is saved after the shoulder, and the original context is passed, not the
			// scaraV0 child context.
			base.Save(context);
		}
		/// <returns>a copy of this ScaraConfig.</returns>
		public override Value Clone()
		{
			return new ScaraConfig(this);
		}
		/// <pdf lang="EN" page="167" section="10.9">ISysVisitor</pdf>
		public override void Accept(ISystemStructVisitor visitor)
		{
			visitor.Visit(this);
		}
	}
}
