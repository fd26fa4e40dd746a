using system = System;
using System.Xml.Linq;
using System.Diagnostics;

using PT = Zenrolia.Robotics.Language.Types.PointType;

namespace Zenrolia.Robotics.Language.Values
{
	/// <summary>A V+ joint-type motion descriptor.</summary>
	/// <pdf lang="FR" page="78">liste des champs de la structure mdesc</pdf>
	[System.Serializable]
	[DebuggerDisplay("Accel = {accel}, Vel = {vel}, Decel = {decel}, TVel = {tvel}, RVel = {rvel}, Blend = {blend.Value}, Leave = {leave}, Reach = {reach}")]
	public sealed class MDescV0 : MDesc
	{
		/// <pdf lang="FR" page="237" section="11.30.2">gestion des lissage entre point</pdf>
		public BlendingV0 blend { get { return (BlendingV0) fields["blend"].value; } set { var a = (BlendingV0) fields["blend"].value; if (a.Value != value.Value) a.Value = value.Value; } }

		/// <summary>Default constructor.</summary>
		internal MDescV0() : base(Types.MDescV0Type.Instance) { }
		/// <summary>Copy constructor.</summary>
		/// <param name="a">A motion descriptor to process.</param>
		internal MDescV0(MDescV0 a) : base(a) { }

		/// <summary>Writes the given context.</summary>
		/// <param name="context">The context.</param>
		/// <exception cref="T:System.ArgumentNullException">Thrown when one or more required arguments are null.</exception>
		/// <exception cref="T:Zenrolia.Robotics.RoboticsException">Thrown when a Robotics error condition occurs.</exception>
		public override void Save(Serialization.DataSerializationContext context)
		{
			// The reason is checked before the format, so an unsupported reason fails even when
			// the format is valid.
			if (context == null) throw new system.ArgumentNullException("context");
			switch (context.reason)
			{
				case Serialization.DataSerializationReason.EXPLORER:
				case Serialization.DataSerializationReason.FILE:
					break;

				default:
					throw new RoboticsException("EXCEPTION_DATA_FORMAT_SERIALIZATION_REASON");
			}
			// Only the V0 and V2 formats are written; any other format value throws.
			switch (context.format)
			{
				case Serialization.DataFormat.DATA_V0:
					// V0 writes into a new child element named mdescv0 under the current element;
					// the base fields and the fields below all go into that child.
					var ctxv0 = new Serialization.DataSerializationContextV0((Serialization.DataSerializationContextV0) context, new XElement(Serialization.DataContextV0.DATA_NAMESPACE + "mdescv0"), true);

					base.Save(ctxv0);
					ctxv0.current.AddWriteEnum<BlendingV0Value>("blend", blend.Value);
					ctxv0.current.AddWriteDouble("leave", leave);
					ctxv0.current.AddWriteDouble("reach", reach);
					break;

				case Serialization.DataFormat.DATA_V2:
					var ctxv2 = (Serialization.DataSerializationContextV2) context;
					// This initial value is always overwritten by the switch below or the switch
					// throws, so it never reaches the file.
					var value = BlendingV1Value.JOINT;

					base.Save(ctxv2);
					// Only OFF and JOINT have a V1 counterpart; any other V0 mode stops the save
					// with an exception instead of being written.
					switch (blend.Value)
					{
						case BlendingV0Value.OFF:
							value = BlendingV1Value.OFF;
							break;

						case BlendingV0Value.JOINT:
							value = BlendingV1Value.JOINT;
							break;

						default:
							throw new RoboticsException(string.Format(system.Globalization.CultureInfo.InvariantCulture, "EXCEPTION_MDESV0_SERIALIZE_BLEND_VALUE", blend.Value));
					}
					// JOINT is passed as the default for the V2 blend attribute, which is the same
					// fallback the V1 loader uses when the attribute is absent.
					ctxv2.current.AddWriteEnum<BlendingV1Value>("blend", value, BlendingV1Value.JOINT);
					break;

				default:
					throw new RoboticsException("EXCEPTION_DATA_FORMAT_SERIALIZATION_FORMAT");
			}
		}

		/// <inheritdoc/>
		protected override void Load(Serialization.DataDeserializationContext context)
		{
			if (context == null) throw new system.ArgumentNullException("context");
			// Base fields are loaded first for every format, so base.Load runs even when the V2
			// case then throws.
			base.Load(context);
			switch (context.format)
			{
				case Serialization.DataFormat.DATA_V0:
					var ctxv0 = (Serialization.DataDeserializationContextV0) context;
					// V0 data is read from the mdescv0 child element written by Save; if that
					// element is absent, elemv0 is null.
					var elemv0 = ctxv0.current.Element(Serialization.DataContextV0.DATA_NAMESPACE + "mdescv0");

					// A missing blend attribute loads as JOINT, while a new MDescV0 starts with
					// OFF.
					blend.Value = elemv0.ReadEnum<BlendingV0Value>("blend", BlendingV0Value.JOINT);

					break;

				case Serialization.DataFormat.DATA_V2:
					// A V0 descriptor cannot be read from V2 data, because Save writes V2 blend
					// values as BlendingV1Value.
					throw new RoboticsException("EXCEPTION_MDESCV0_DESERIALIZATION_DATA_V2");

				default:
					throw new RoboticsException("EXCEPTION_DATA_FORMAT_DESERIALIZATION_FORMAT");
			}
		}
		/// <summary>clone this <see cref="T:Zenrolia.Robotics.Values.Value"/>.</summary>
		/// <returns>the clone of this Value.</returns>
		public override Value Clone()
		{
			return new MDescV0(this);
		}
	}
}
