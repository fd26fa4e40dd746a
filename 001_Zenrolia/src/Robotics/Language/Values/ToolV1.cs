/*
 * A tool value whose gripper is a DioV1 field: copying from a tool type gives the gripper that
 * type's default link, and in the second data format it writes the gripper link plus opening and
 * closing times, which Tool.Load reads back. Both directions reject the first data format and any
 * unknown format, and saving also rejects reasons other than save or save-as.
 */
namespace Zenrolia.Robotics.Language.Values
{
	using Zenrolia.Robotics.Language.Serialization;
	using Zenrolia.Robotics.Language.Types;
	using System;

	public class ToolV1 : Tool
	{
		/// <summary>
		/// Looked up by key in the inherited fields on every access; the cast throws
		/// InvalidCastException if that field holds another value type.
		/// </summary>
		public DioV1 Gripper => (DioV1)fields["dio"].value;

		internal ToolV1(ToolV1 original, ToolV1Type type)
			: base(original, (ToolType)type)
		{
			// StopModified is set around the assignment so property changes raised meanwhile do
			// not set IsModified on this value.
			StopModified = true;
			Gripper.PhysicalLink = type.DefaultGripperLink;
			StopModified = false;
		}

		private ToolV1(ToolV1 source, ToolV1 clone)
			: base(source, clone)
		{
		}

		protected override void Load(DataDeserializationContext context)
		{
			base.Load(context);
			if (context == null)
			{
				throw new ArgumentNullException(Strings.Get(17314));
			}
			DataFormat format = context.format;
			if (format == DataFormat.DATA_V1)
			{
				throw new NotSupportedException(Strings.Get(17306));
			}
			if (format == DataFormat.DATA_V2)
			{
				// A missing entry yields an empty link.
				string text = XmlExtensions.ReadString(((DataDeserializationContextV2)context).current, Strings.Get(17099), string.Empty);
				Gripper.PhysicalLink = text;
				return;
			}
			throw new RoboticsException(Strings.Get(17224));
		}

		public override void Save(DataSerializationContext context)
		{
			if (context == null)
			{
				throw new ArgumentNullException(Strings.Get(17174));
			}
			base.Save(context);
			DataSerializationReason reason = context.reason;
			if (reason != DataSerializationReason.EXPORT && reason != DataSerializationReason.SAVE_AS)
			{
				throw new RoboticsException(Strings.Get(17023));
			}
			DataFormat format = context.format;
			if (format == DataFormat.DATA_V1)
			{
				throw new NotSupportedException(Strings.Get(17166));
			}
			if (format == DataFormat.DATA_V2)
			{
				DataSerializationContextV2 dataSerializationContextV = (DataSerializationContextV2)context;
				XmlExtensions.WriteString(dataSerializationContextV.current, Strings.Get(17099), Gripper.PhysicalLink, true);
				XmlExtensions.WriteDouble(dataSerializationContextV.current, ToolType.OpenIoFieldName, otime, 0.0);
				XmlExtensions.WriteDouble(dataSerializationContextV.current, ToolType.CloseIoFieldName, ctime, 0.0);
				return;
			}
			throw new RoboticsException(Strings.Get(17073));
		}

		public override Value Clone()
		{
			// Uses the private constructor with no source and this value as the one to copy.
			return new ToolV1(null, this);
		}

		public override void accept(IFatherVisitor visitor)
		{
			visitor.Visit((Tool)this);
		}
	}
}
