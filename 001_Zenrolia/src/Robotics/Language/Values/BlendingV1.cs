using System;
using System.ComponentModel;
using System.Globalization;
using System.Linq;

namespace Zenrolia.Robotics.Language.Values
{
    using Serialization;
    using Types;

    /// <summary>
    /// Value type to specify motion blending.
    /// </summary>
    [Serializable]
    public sealed class BlendingV1 : EnumValue
    {
        /// <summary>
        /// Preset property accessor.
        /// </summary>
        /// <value>Preset value.</value>
        public BlendingV1Value Value { get { return (BlendingV1Value)base.Value; } set { AcceptValue(value); base.Value = value; } }

        /// <summary>
        /// A new blending value starts at JOINT.
        /// </summary>
        internal BlendingV1() : base(BlendingV1Type.Instance, BlendingV1Value.JOINT) { }
        internal BlendingV1(BlendingV1 blending) : base(blending) { }

        #region IRuntimeObject

        /// <summary>
        /// Save this instance to serialization context.
        /// </summary>
        /// <param name="x_context">Serialization context to save data to.</param>
        public override void Save(DataSerializationContext x_context)
        {
            base.Save(x_context);
        }

        #endregion

        #region ICloneable

        /// <summary>
        /// The copy constructor keeps the current preset, so the clone starts with the same
        /// blending mode.
        /// </summary>
        public override Value Clone()
        {
            return new BlendingV1(this);
        }

        #endregion

        #region IValue

        /// <summary>
        /// Double dispatch: the visitor's overload for BlendingV1 is the one called.
        /// </summary>
        public override void Accept(IValueVisitor x_visitor)
        {
            x_visitor.Visit(this);
        }

        #endregion
    }
    #region BlendingValueConverter

    /// <summary>
    /// Value type converter to convert from string.
    /// </summary>
    public class BlendingV1ValueConverter : StringConverter
    {
        #region string candidates

        private const string OffString = "off";
        private const string JointString = "joint";
        /// <summary>
        /// Unlike the other names this one is capitalised. Parsing ignores case, but ConvertTo
        /// writes "Cartesian" exactly.
        /// </summary>
        private const string CartesianString = "Cartesian";

        #endregion

        /// <summary>
        /// Conversion method.
        /// </summary>
        /// <param name="context">Conversion context.</param>
        /// <param name="culture">Culture options.</param>
        /// <param name="value">Value to convert.</param>
        public override object ConvertFrom(ITypeDescriptorContext context, CultureInfo culture, object value)
        {
            if (value is string)
            {
                var s = value as string;
                // Matching ignores case against all three names; any other string, empty included,
                // throws below.
                if (StringComparer.OrdinalIgnoreCase.Equals(s, OffString)) return BlendingV1Value.OFF;
                else if (StringComparer.OrdinalIgnoreCase.Equals(s, JointString)) return BlendingV1Value.JOINT;
                else if (StringComparer.OrdinalIgnoreCase.Equals(s, CartesianString)) return BlendingV1Value.CARTESIAN;
                throw new FormatException(string.Format("Unable to convert value '{0}' to type 'BlendingV1Value'.", s));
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
            // A value that is not a BlendingV1Value throws an invalid cast. An undefined numeric
            // member reaches the default case and throws a format error.
            if (destinationType == typeof(string)) switch ((BlendingV1Value)value)
                {
                    case BlendingV1Value.OFF: return OffString;
                    case BlendingV1Value.JOINT: return JointString;
                    case BlendingV1Value.CARTESIAN: return CartesianString;
                    default: throw new FormatException(string.Format("Unable to convert value '{0}' to type 'BlendingV1Value'.", value));
                }
            return base.ConvertTo(context, culture, value, destinationType);
        }
    }

    #endregion
}
