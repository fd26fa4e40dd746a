using System;
using System.Linq;
using System.Xml.Linq;

namespace Zenrolia.Robotics.Language.Values
{
    using ComponentModel;
    using Serialization;
    using Types;

    /// <summary>
    /// Boolean value.
    /// </summary>
    [Serializable]
    public sealed class Bool : Value, IConvertible
    {
        #region Value

        private bool m_value;
        /// <summary>
        /// Value accessor.
        /// </summary>
        public bool Value { get { return m_value; } set { if (m_value != value) { m_value = value; this.RaisePropertyChanged(() => Value); } } }

        #endregion

        internal Bool() : base(BooleanType.Instance) { }
        /// <summary>
        /// The copy takes only the boolean; the type is always the boolean type.
        /// </summary>
        internal Bool(Bool value) : base(BooleanType.Instance) { m_value = value.Value; }

        #region IRuntimeObject

        protected override void Load(DataDeserializationContext context)
        {
            if (context == null) throw new ArgumentNullException("context");

            // Load writes the field directly, so no property change is raised while loading.
            switch (context.format)
            {
                case DataFormat.DATA_V0:
                    {
                        var context_v0 = (DataDeserializationContextV0)context;
                        // A missing "value" reads as false, which matches V2 leaving out the
                        // default.
                        m_value = context_v0.current.GetBool("value", false);
                    }
                    break;
                case DataFormat.DATA_V2:
                    {
                        var context_v2 = (DataDeserializationContextV2)context;
                        m_value = context_v2.current.GetBool("value", false);
                    }
                    break;
                default:
                    throw new RoboticsException("Unsupported data format");
            }
        }
        public override void Save(DataSerializationContext context)
        {
            if (context == null) throw new ArgumentNullException("context");

            // Only editing and transfer are saved; other reasons throw before base.Save runs.
            switch (context.reason)
            {
                case DataSerializationReason.EDITION:
                case DataSerializationReason.TRANSFER:
                    switch (context.format)
                    {
                        case DataFormat.DATA_V0:
                            var context_v0 = (DataSerializationContextV0)context;
                            // The existing attributes are removed and added back after "value", so
                            // "value" becomes the first attribute of the element.
                            var attributes = context_v0.current.Attributes().ToList();
                            context_v0.current.RemoveAttributes();
                            context_v0.current.SetBool("value", Value);
                            context_v0.current.Add(attributes);
                            break;
                        case DataFormat.DATA_V2:
                            {
                                var context_v2 = (DataSerializationContextV2)context;
                                // false is passed as the default, which pairs with Load reading a
                                // missing entry as false.
                                context_v2.current.SetOptionalBool("value", Value, false);
                            }
                            break;
                        default:
                            throw new RoboticsException("Unsupported data format");
                    }
                    break;
                default:
                    throw new RoboticsException("Unsupported data serialization reason");
            }
            // The base save runs after "value" is written, so any attributes it adds come after
            // it.
            base.Save(context);
        }

        #endregion

        #region IConvertible

        public TypeCode GetTypeCode()
        {
            // Reports Boolean, so IConvertible callers treat this object as a plain bool.
            return m_value.GetTypeCode();
        }
        bool IConvertible.ToBoolean(IFormatProvider provider)
        {
            return m_value;
        }
        byte IConvertible.ToByte(IFormatProvider provider)
        {
            // Numeric conversions delegate to bool, giving 1 for true and 0 for false. The char
            // and DateTime conversions throw InvalidCastException, as they do for bool.
            return ((IConvertible)m_value).ToByte(provider);
        }
        char IConvertible.ToChar(IFormatProvider provider)
        {
            return ((IConvertible)m_value).ToChar(provider);
        }
        DateTime IConvertible.ToDateTime(IFormatProvider provider)
        {
            return ((IConvertible)m_value).ToDateTime(provider);
        }
        decimal IConvertible.ToDecimal(IFormatProvider provider)
        {
            return ((IConvertible)m_value).ToDecimal(provider);
        }
        double IConvertible.ToDouble(IFormatProvider provider)
        {
            return ((IConvertible)m_value).ToDouble(provider);
        }
        short IConvertible.ToInt16(IFormatProvider provider)
        {
            return ((IConvertible)m_value).ToInt16(provider);
        }
        int IConvertible.ToInt32(IFormatProvider provider)
        {
            return ((IConvertible)m_value).ToInt32(provider);
        }
        long IConvertible.ToInt64(IFormatProvider provider)
        {
            return ((IConvertible)m_value).ToInt64(provider);
        }
        sbyte IConvertible.ToSByte(IFormatProvider provider)
        {
            return ((IConvertible)m_value).ToSByte(provider);
        }
        float IConvertible.ToSingle(IFormatProvider provider)
        {
            return ((IConvertible)m_value).ToSingle(provider);
        }
        string IConvertible.ToString(IFormatProvider provider)
        {
            return m_value.ToString(provider);
        }
        object IConvertible.ToType(Type conversionType, IFormatProvider provider)
        {
            // Asking for Bool or Value returns this same instance, not a copy; other types go
            // through the bool conversion.
            if (conversionType == typeof(Bool)) return this;
            else if (conversionType == typeof(Value)) return this;
            else return ((IConvertible)m_value).ToType(conversionType, provider);
        }
        ushort IConvertible.ToUInt16(IFormatProvider provider)
        {
            return ((IConvertible)m_value).ToUInt16(provider);
        }
        uint IConvertible.ToUInt32(IFormatProvider provider)
        {
            return ((IConvertible)m_value).ToUInt32(provider);
        }
        ulong IConvertible.ToUInt64(IFormatProvider provider)
        {
            return ((IConvertible)m_value).ToUInt64(provider);
        }

        #endregion

        #region object

        public override string ToString()
        {
            // Gives the bool text, "True" or "False", not a type name.
            return m_value.ToString();
        }
        public string ToString(IFormatProvider provider)
        {
            return m_value.ToString(provider);
        }

        #endregion

        #region ICloneable

        public override Value Clone()
        {
            // The clone copies only the boolean value.
            return new Bool(this);
        }

        #endregion

        #region IValue

        public override void Accept(IValueVisitor visitor)
        {
            visitor.Visit(this);
        }

        #endregion
    }
}
