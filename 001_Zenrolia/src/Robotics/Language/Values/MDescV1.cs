using system = System;
using System.Xml.Linq;
using Zenrolia.Logger;

using PT = Zenrolia.Robotics.Language.Types.PointType;

using BV0 = Zenrolia.Robotics.Language.Types.BlendingV0Type;
using BV1 = Zenrolia.Robotics.Language.Types.BlendingV1Type;
using System.Diagnostics;

namespace Zenrolia.Robotics.Language.Values
{
	/// <summary>A V+ joint-type motion descriptor.</summary>
	/// <pdf lang="FR" page="78">liste des champs de la structure mdesc</pdf>
	[System.Serializable]
	[DebuggerDisplay("Accel = {accel}, Vel = {vel}, Decel = {decel}, TVel = {tvel}, RVel = {rvel}, Blend = {blend.Value}, Leave = {leave}, Reach = {reach}")]
	public sealed class MDescV1 : MDesc
	{
		/// <pdf lang="FR" page="237" section="11.30.2">gestion des lissage entre point</pdf>
		public BlendingV1 blend { get { return (BlendingV1) fields["blend"].value; } set { var a = (BlendingV1) fields["blend"].value; if (a.Value != value.Value) a.Value = value.Value; } }

		/// <summary>Default constructor.</summary>
		internal MDescV1() : base(Types.MDescV1Type.Instance) { }
		/// <summary>Copy constructor.</summary>
		/// <param name="a">A motion descriptor to process.</param>
		internal MDescV1(MDescV1 a) : base(a) { }

		/// <returns>Deserializes the given context.</returns>
		/// <param name="context">The context.</param>
		/// <exception cref="T:System.ArgumentNullException">Thrown when one or more required arguments are null.</exception>
		/// <exception cref="T:Zenrolia.Robotics.RoboticsException">Thrown when a Robotics error condition occurs.</exception>
		protected override void Load(Serialization.DataDeserializationContext context)
		{
			if (context == null) throw new system.ArgumentNullException("context");
			// Base fields are loaded before the format check, so loading V0 data runs base.Load
			// before the exception is thrown.
			base.Load(context);
			switch (context.format)
			{
				case Serialization.DataFormat.DATA_V0:
					throw new RoboticsException("EXCEPTION_MDESCV1_DESERIALIZATION_DATA_V0");

				case Serialization.DataFormat.DATA_V2:
					var ctxv2 = (Serialization.DataDeserializationContextV2) context;

					// A missing blend attribute loads as JOINT, the same default Save passes when
					// writing V2.
					blend.Value = ctxv2.current.ReadEnum<BlendingV1Value>("blend", BlendingV1Value.JOINT);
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
			if (context == null) throw new system.ArgumentNullException("context");
			switch (context.reason)
			{
				case Serialization.DataSerializationReason.EXPLORER:
				case Serialization.DataSerializationReason.FILE:
					break;

				default:
					// Unlike MDescV0, which throws RoboticsException, this class throws
					// NotSupportedException for an unsupported reason or format, so callers
					// catching only RoboticsException will miss these.
					throw new system.NotSupportedException("EXCEPTION_DATA_FORMAT_SERIALIZATION_REASON");
			}
			switch (context.format)
			{
				case Serialization.DataFormat.DATA_V0:
					var ctxv0 = (Serialization.DataSerializationContextV0) context;
					// The cast just above is discarded; V0 writes into a new mdescv0 child
					// element, the same element that MDescV0 reads.
					ctxv0 = new Serialization.DataSerializationContextV0((Serialization.DataSerializationContextV0) context, new XElement(Serialization.DataContextV0.DATA_NAMESPACE + "mdescv0"), true);

					base.Save(ctxv0);
					// V0 has no cartesian mode, so CARTESIAN is written as OFF and a warning is
					// logged; reading that file back gives OFF, not CARTESIAN.
					switch (blend.Value)
					{
						case BlendingV1Value.OFF:
							ctxv0.current.AddWriteEnum<BlendingV0Value>( "blend", BlendingV0Value.OFF);
							break;

						case BlendingV1Value.JOINT:
							ctxv0.current.AddWriteEnum<BlendingV0Value>("blend", BlendingV0Value.JOINT);
							break;

						case BlendingV1Value.CARTESIAN:
							ctxv0.current.AddWriteEnum<BlendingV0Value>("blend", BlendingV0Value.OFF);
							LoggerHelper.log(SeverityType.WARNING, TranslationManager.Translate("MESSAGE_CONVERSION_BLEND_CARTESIAN_TO_PREVIOUS"));
							break;

						default:
							throw new system.NotSupportedException("EXCEPTION_NOT_SUPPORTED_CONVERSION_BLENDING_V1_VALUE");
					}
					ctxv0.current.AddWriteDouble("leave", leave);
					ctxv0.current.AddWriteDouble("reach", reach);
					break;

				case Serialization.DataFormat.DATA_V2:
					var ctxv2 = (Serialization.DataSerializationContextV2) context;

					base.Save(ctxv2);
					// V1 blend values are written to V2 unchanged; JOINT is the default passed for
					// the attribute, matching the loader's fallback.
					ctxv2.current.AddWriteEnum<BlendingV1Value>("blend", blend.Value, BlendingV1Value.JOINT);
					break;

				default:
					throw new system.NotSupportedException("EXCEPTION_DATA_FORMAT_SERIALIZATION_FORMAT");
			}
		}
		/// <summary>clone this <see cref="T:Zenrolia.Robotics.Values.Value"/>.</summary>
		/// <returns>the clone of this Value.</returns>
		public override Value Clone()
		{
			return new MDescV1(this);
		}
	}
}
