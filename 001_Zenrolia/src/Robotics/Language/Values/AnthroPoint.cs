using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Globalization;
using System.Linq;
using System.Xml.Linq;

namespace Zenrolia.Robotics.Language.Values
{
    using Zenrolia.Robotics.Language.Serialization;
    using Types;

    /// <summary>
    /// Anthropomorphic point specific to vector robot kinematics.
    /// </summary>
    [Serializable]
    [DebuggerDisplay("X = {trsf.x}, Y = {trsf.y}, Z = {trsf.z}, RX = {trsf.rx}, RY = {trsf.ry}, RZ = {trsf.rz}, Shoulder = {config.shoulder.value}, Elbow = {config.elbow.value}, Wrist = {config.wrist.value}")]
    public sealed class AnthroPoint : Point<AnthroConfig>
    {
        /// <summary>
        /// Construction is internal, so points are created only inside this assembly. The point
        /// type is always fixed to the anthro point type.
        /// </summary>
        internal AnthroPoint(Frame transform) : base(transform, AnthroPointType.Instance) { }
        internal AnthroPoint(AnthroPoint point) : base(point) { }

        #region IRuntimeObject

        /// <summary>
        /// Load this instance from serialization context.
        /// </summary>
        /// <param name="context">Serialization context to load data from.</param>
        protected override void Load(DataDeserializationContext context)
        {
            if (context == null) throw new ArgumentNullException("context");

            // Loading accepts only the two known formats; any other format throws before base.Load
            // is reached.
            switch (context.format)
            {
                case DataFormat.DATA_V0:
                    {
                        var context_v0 = (DataDeserializationContextV0)context;
                        // V0 keeps the arm configuration in a "config" child element and the
                        // transform in a "trsf" child element. Each must be present or the reads
                        // fail on a null element.
                        var current = context_v0.current.Element(DataContextV0.DATA_NAMESPACE + "config");
                        // A missing shoulder, elbow or wrist value falls back to its SAME member,
                        // so older data without configuration still loads.
                        config.shoulder.Value = current.GetEnum("shoulder", ShoulderValue.SSAME);
                        config.elbow.Value = current.GetEnum("elbow", ElbowValue.ESAME);
                        config.wrist.Value = current.GetEnum("wrist", WristValue.WSAME);
                        current = context_v0.current.Element(DataContextV0.DATA_NAMESPACE + "trsf");
                        trsf.x = current.GetDouble("x");
                        trsf.y = current.GetDouble("y");
                        trsf.z = current.GetDouble("z");
                        trsf.rx = current.GetDouble("rx");
                        trsf.ry = current.GetDouble("ry");
                        trsf.rz = current.GetDouble("rz");
                    }
                    break;
                case DataFormat.DATA_V2:
                    {
                        // V2 holds configuration and transform flat on one element. The variable
                        // name covers the transform fields too.
                        var configuration = (DataDeserializationContextV2)context;
                        config.shoulder.Value = configuration.current.GetEnum("shoulder", ShoulderValue.SSAME);
                        config.elbow.Value = configuration.current.GetEnum("elbow", ElbowValue.ESAME);
                        config.wrist.Value = configuration.current.GetEnum("wrist", WristValue.WSAME);
                        // Transform components have no default, unlike the configuration enums.
                        trsf.x = configuration.current.GetDouble("x");
                        trsf.y = configuration.current.GetDouble("y");
                        trsf.z = configuration.current.GetDouble("z");
                        trsf.rx = configuration.current.GetDouble("rx");
                        trsf.ry = configuration.current.GetDouble("ry");
                        trsf.rz = configuration.current.GetDouble("rz");
                    }
                    break;
                default:
                    throw new RoboticsException("Unsupported data format");
            }
            // The base load runs after the point's own fields are set, so any base logic sees the
            // loaded transform and configuration.
            base.Load(context);
        }
        /// <summary>
        /// Save this instance to serialization context.
        /// </summary>
        /// <param name="context">Serialization context to save data to.</param>
        public override void Save(DataSerializationContext context)
        {
            if (context == null) throw new ArgumentNullException("context");

            // Only editing and transfer are saved; any other reason throws before base.Save.
            switch (context.reason)
            {
                case DataSerializationReason.EDITION:
                case DataSerializationReason.TRANSFER:
                    switch (context.format)
                    {
                        case DataFormat.DATA_V0:
                            {
                                var context_v0 = (DataSerializationContextV0)context;
                                // In V0 the transform is written before the configuration, each
                                // into its own new child element built from the same parent
                                // context.
                                var current = new DataSerializationContextV0(context_v0, new XElement(DataContextV0.DATA_NAMESPACE + "trsf"), true);
                                current.current.SetDouble("x", trsf.x);
                                current.current.SetDouble("y", trsf.y);
                                current.current.SetDouble("z", trsf.z);
                                current.current.SetDouble("rx", trsf.rx);
                                current.current.SetDouble("ry", trsf.ry);
                                current.current.SetDouble("rz", trsf.rz);
                                // This second context is built from the parent context, not from
                                // the "trsf" one, so "config" sits beside "trsf" rather than
                                // inside it.
                                current = new DataSerializationContextV0(context_v0, new XElement(DataContextV0.DATA_NAMESPACE + "config"), true);
                                current.current.SetEnum("shoulder", config.shoulder.Value);
                                current.current.SetEnum("elbow", config.elbow.Value);
                                current.current.SetEnum("wrist", config.wrist.Value);
                            }
                            break;
                        case DataFormat.DATA_V2:
                            {
                                var configuration = (DataSerializationContextV2)context;
                                configuration.current.SetOptionalDouble("x", trsf.x);
                                configuration.current.SetOptionalDouble("y", trsf.y);
                                configuration.current.SetOptionalDouble("z", trsf.z);
                                configuration.current.SetOptionalDouble("rx", trsf.rx);
                                configuration.current.SetOptionalDouble("ry", trsf.ry);
                                configuration.current.SetOptionalDouble("rz", trsf.rz);
                                // In V2 each configuration enum is passed its SAME member as a
                                // default, the same value Load falls back to when the entry is
                                // missing.
                                configuration.current.SetOptionalEnum("shoulder", config.shoulder.Value, ShoulderValue.SSAME);
                                configuration.current.SetOptionalEnum("elbow", config.elbow.Value, ElbowValue.ESAME);
                                configuration.current.SetOptionalEnum("wrist", config.wrist.Value, WristValue.WSAME);
                            }
                            break;
                        default:
                            throw new RoboticsException("Unsupported data format");
                    }
                    break;
                default:
                    throw new RoboticsException("Unsupported data serialization reason");
            }
            // The base save runs last, after the point's own data is written.
            base.Save(context);
        }

        #endregion

        #region ICloneable

        /// <summary>
        /// Clone operation.
        /// </summary>
        public override Value Clone()
        {
            // Cloning goes through the copy constructor, so the clone keeps the same transform and
            // configuration.
            return new AnthroPoint(this);
        }

        #endregion
    }
    #region BlendingValueConverter

    /// <summary>
    /// Value type converter to convert from string.
    /// </summary>
    public class BlendingV0ValueConverter : StringConverter
    {
        #region string candidates

        private const string OffString = "off";
        private const string JointString = "joint";

        #endregion

        /// <summary>
        /// Conversion method.
        /// </summary>
        /// <param name="context">Conversion context.</param>
        /// <param name="culture">Culture options.</param>
        /// <param name="value">Value to convert.</param>
        public override object ConvertFrom(ITypeDescriptorContext context, CultureInfo culture, object value)
        {
            // Only strings are parsed here; other source types go to the base converter.
            if (value is string)
            {
                var s = value as string;
                // Matching ignores case, so "OFF", "Off" and "off" all give OFF.
                if (StringComparer.OrdinalIgnoreCase.Equals(s, OffString)) return BlendingV0Value.OFF;
                else if (StringComparer.OrdinalIgnoreCase.Equals(s, JointString)) return BlendingV0Value.JOINT;
                // A string matching neither name throws, including the empty string.
                throw new FormatException(string.Format("Unable to convert value '{0}' to type 'BlendingV0Value'.", s));
            }
            return base.ConvertFrom(context, culture, value);
        }

        /// <summary>
        /// Conversion method.
        /// </summary>
        /// <param name="context">Conversion context.</param>
        /// <param name="culture">Culture options.</param>
        /// <param name="value">Value to convert to.</param>
        /// <param name="destinationType">Type of value to convert from.</param>
        public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value,
          Type destinationType)
        {
            // The value is cast before the switch, so a value of another type throws an invalid
            // cast instead of a format error.
            if (destinationType == typeof(string)) switch ((BlendingV0Value)value)
                {
                    // Output always uses the lower-case constants, so converting to text and back
                    // gives the same member.
                    case BlendingV0Value.OFF: return OffString;
                    case BlendingV0Value.JOINT: return JointString;
                    default: throw new FormatException(string.Format("Unable to convert value '{0}' to type 'BlendingV0Value'.", value));
                }
            return base.ConvertTo(context, culture, value, destinationType);
        }
    }

    #endregion
}
