using sl=System.Linq;
using System.Xml.Linq;
using System.Diagnostics;

namespace Zenrolia.Robotics.Language.Values
{
	/// <summary>
  /// The anthropomorphic configuration.
  /// </summary>
  [System.Serializable]
  [DebuggerDisplay("Shoulder = {shoulder.Value}, Elbow = {elbow.Value}, Wrist = {wrist.Value}")]
	public sealed class AnthroConfig : SystemStruct
	{
		/// <summary>Gets the shoulder value.</summary>
    public Shoulder shoulder { get { return m_shoulder; } }
		private Shoulder m_shoulder;

		/// <summary>Gets the elbow value.</summary>
    public Elbow elbow { get { return m_elbow; } }
		private Elbow m_elbow;

		/// <summary>Gets the wrist value.</summary>
    public Wrist wrist { get { return m_wrist; } }
		private Wrist m_wrist;

		/// <summary>Default constructor.</summary>
    internal AnthroConfig() : base(Types.AnthroConfigType.Instance)
		{
			CacheFields();
		}

		/// <summary>Copy constructor.</summary>
		/// <param name="a">An anthropomorphic configuration to copy.</param>
		internal AnthroConfig(AnthroConfig a) : base(a)
		{
			CacheFields();
		}

		/// <summary>
		/// The enum values are cached once; their Value setters write through to the fields.
		/// </summary>
		private void CacheFields()
		{
			m_shoulder = (Shoulder) this.fields[Types.AnthroConfigType.ShoulderFieldName].value;
			m_elbow = (Elbow) this.fields[Types.AnthroConfigType.ElbowFieldName].value;
			m_wrist = (Wrist) this.fields[Types.AnthroConfigType.WristFieldName].value;
		}

		/// <returns>Deserializes the given context.</returns>
		/// <param name="context">The context.</param>
		protected override void Load(Serialization.DataDeserializationContext context)
		{
			if(context == null) throw new System.ArgumentNullException("context");
			XElement current;
			switch(context.format)
			{
				case Serialization.DataFormat.DATA_V0:
					// V0 reads from the config child element written by Save.
					current = ((Serialization.DataDeserializationContextV0) context).current.Element(Serialization.DataContextV0.DATA_NAMESPACE + "config");
					break;

				case Serialization.DataFormat.DATA_V2:
					current = ((Serialization.DataDeserializationContextV2) context).current;
					break;

				default:
					throw new RoboticsException("EXCEPTION_DATA_FORMAT_DESERIALIZATION_FORMAT");
			}
			// A missing value loads as its SAME member in both formats.
			shoulder.Value = current.ReadEnum<ShoulderValue>("shoulder", ShoulderValue.SSAME);
			elbow.Value = current.ReadEnum<ElbowValue>("elbow", ElbowValue.ESAME);
			wrist.Value = current.ReadEnum<WristValue>("wrist", WristValue.WSAME);
		}

		/// <summary>Serializes the given context.</summary>
		/// <param name="context">The context.</param>
		public override void Save(Serialization.DataSerializationContext context)
		{
			if(context == null) throw new System.ArgumentNullException("context");
			switch (context.reason)
			{
				case Serialization.DataSerializationReason.SAVE:
				case Serialization.DataSerializationReason.SAVE_AS:
					break;

				default:
					throw new RoboticsException("EXCEPTION_DATA_FORMAT_SERIALIZATION_REASON");
			}
			switch (context.format)
			{
				case Serialization.DataFormat.DATA_V0:
					var ctxv0 = new Serialization.DataSerializationContextV0((Serialization.DataSerializationContextV0) context, new XElement(Serialization.DataContextV0.DATA_NAMESPACE + "config"), true);
					ctxv0.current.AddWriteEnum<ShoulderValue>("shoulder", shoulder.Value);
					ctxv0.current.AddWriteEnum<ElbowValue>("elbow", elbow.Value);
					ctxv0.current.AddWriteEnum<WristValue>("wrist", wrist.Value);
					break;

				case Serialization.DataFormat.DATA_V2:
					var ctxv2 = (Serialization.DataSerializationContextV2) context;
					ctxv2.current.AddWriteEnum<ShoulderValue>("shoulder", shoulder.Value, ShoulderValue.SSAME);
					ctxv2.current.AddWriteEnum<ElbowValue>("elbow", elbow.Value, ElbowValue.ESAME);
					ctxv2.current.AddWriteEnum<WristValue>("wrist", wrist.Value, WristValue.WSAME);
					break;

				default:
					throw new RoboticsException("EXCEPTION_DATA_FORMAT_SERIALIZATION_FORMAT");
			}
			base.Save(context);
		}

		/// <returns>a copy of this AnthroConfig.</returns>
		public override Value Clone()
		{
			return new AnthroConfig(this);
		}

		public override void Accept(ISystemStructVisitor visitor)
		{
			visitor.Visit(this);
		}
	}
}
