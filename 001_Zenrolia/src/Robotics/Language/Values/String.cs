using System;
using System.Linq;
using System.Linq.Expressions;
using System.Xml;

using Zenrolia.ComponentModel;
using Zenrolia.Robotics.Language.Serialization;
using Zenrolia.Robotics.Language.Types;

namespace Zenrolia.Robotics.Language.Values
{
    /// <summary>
    /// A string value.
    /// </summary>
    [Serializable]
    public sealed class String : Value, IConvertible
    {
        /// <summary>
        /// Never null: every constructor and the setter replace null with an empty string.
        /// </summary>
        private string m_value;

        /// <summary>
        /// Value.
        /// </summary>
        public string Value
        {
            get { return m_value; }
            set
            {
                // A null assignment is stored as an empty string, so ToString and the conversions
                // always have a string to work on.
                if (value == null)
                    value = string.Empty;

                // The change notification is raised only when the text actually changes.
                if (m_value != value)
                {
                    m_value = value;
                    this.RaisePropertyChanged(() => Value);
                }
            }
        }

        /// <summary>
        /// Initializes a new instance of type String.
        /// </summary>
        internal String()
            : base(StringType.Instance)
        {
            m_value = string.Empty;
        }

        /// <summary>
        /// Initializes a new instance of type String.
        /// </summary>
        /// <param name="value">A System.String.</param>
        internal String(string value)
            : base(StringType.Instance)
        {
            m_value = value ?? string.Empty;
        }

        /// <summary>
        /// Initializes a new instance of type String.
        /// </summary>
        /// <param name="value">A String to copy.</param>
        internal String(String value)
            : base(value.Type)
        {
            m_value = value.Value;
        }

        #region Value members

        protected override void Load(DataDeserializationContext x_context)
        {
            if (x_context == null)
                throw new ArgumentNullException("x_context");

            switch (x_context.format)
            {
                case DataFormat.DATA_V0:
                    // Load assigns the field directly, so no change notification is raised, and a
                    // missing attribute yields an empty string.
                    m_value = ((DataDeserializationContextV0)x_context).current.GetBase64Attribute("value", string.Empty);
                    break;

                case DataFormat.DATA_V2:
                    m_value = ((DataDeserializationContextV2)x_context).current.GetBase64Attribute("value", string.Empty);
                    break;

                default: 
                    throw new RoboticsException("Unsupported data serialization format");
            }
        }

        public override void Save(DataSerializationContext context)
        {
            if (context == null)
                throw new ArgumentNullException("context");

            switch (context.reason)
            {
                case DataSerializationReason.FILE:
                case DataSerializationReason.PACKET:
                    switch (context.format)
                    {
                        case DataFormat.DATA_V0:
                            var contextV0 = (DataSerializationContextV0)context;
                            // The existing attributes are taken off and put back after "value", so
                            // "value" ends up as the first attribute.
                            var attrs = contextV0.current.Attributes().ToList();
                            contextV0.current.RemoveAttributes();
                            contextV0.current.AddBase64AttributeV2("value", Value, false);
                            contextV0.current.Add(attrs);
                            break;

                        case DataFormat.DATA_V2:
                            // Base64 keeps any character valid in the attribute, and Load decodes
                            // it back as it was.
                            ((DataSerializationContextV2)context).current.AddBase64AttributeV2("value", Value, true);
                            break;

                        default:
                            throw new RoboticsException("Unsupported data serialization format");
                    }
                    break;

                default:
                    throw new RoboticsException("Unsupported data serialization reason");
            }

            // The base save runs only after an accepted reason and format.
            base.Save(context);
        }
        #endregion

        #region IConvertible members

        public TypeCode GetTypeCode()
        {
            // Reports the type code of the inner text, so conversion code treats this value as
            // text.
            return m_value.GetTypeCode();
        }

        bool IConvertible.ToBoolean(IFormatProvider x_provider)
        {
            return ((IConvertible)m_value).ToBoolean(x_provider);
        }

        byte IConvertible.ToByte(IFormatProvider x_provider)
        {
            return ((IConvertible)m_value).ToByte(x_provider);
        }

        char IConvertible.ToChar(IFormatProvider x_provider)
        {
            return ((IConvertible)m_value).ToChar(x_provider);
        }

        DateTime IConvertible.ToDateTime(IFormatProvider x_provider)
        {
            return ((IConvertible)m_value).ToDateTime(x_provider);
        }

        Decimal IConvertible.ToDecimal(IFormatProvider x_provider)
        {
            return ((IConvertible)m_value).ToDecimal(x_provider);
        }

        Double IConvertible.ToDouble(IFormatProvider x_provider)
        {
            return ((IConvertible)m_value).ToDouble(x_provider);
        }

        System.Int16 IConvertible.ToInt16(IFormatProvider x_provider)
        {
            return ((IConvertible)m_value).ToInt16(x_provider);
        }

        System.Int32 IConvertible.ToInt32(IFormatProvider x_provider)
        {
            return ((IConvertible)m_value).ToInt32(x_provider);
        }

        System.Int64 IConvertible.ToInt64(IFormatProvider x_provider)
        {
            return ((IConvertible)m_value).ToInt64(x_provider);
        }

        SByte IConvertible.ToSByte(IFormatProvider x_provider)
        {
            return ((IConvertible)m_value).ToSByte(x_provider);
        }

        Single IConvertible.ToSingle(IFormatProvider x_provider)
        {
            return ((IConvertible)m_value).ToSingle(x_provider);
        }

        string IConvertible.ToString(IFormatProvider x_provider)
        {
            return m_value.ToString(x_provider);
        }

        Object IConvertible.ToType(Type x_conversionType, IFormatProvider x_provider)
        {
            // Asking for this String type or the base Value type returns the instance itself
            // instead of converting the text.
            if (x_conversionType == typeof(String))
                return this;
            if (x_conversionType == typeof(Value))
                return this;
            // Every other target type is converted from the inner text.
            return ((IConvertible)m_value).ToType(x_conversionType, x_provider);
        }

        UInt16 IConvertible.ToUInt16(IFormatProvider x_provider)
        {
            return ((IConvertible)m_value).ToUInt16(x_provider);
        }

        UInt32 IConvertible.ToUInt32(IFormatProvider x_provider)
        {
            return ((IConvertible)m_value).ToUInt32(x_provider);
        }

        UInt64 IConvertible.ToUInt64(IFormatProvider x_provider)
        {
            return ((IConvertible)m_value).ToUInt64(x_provider);
        }
        #endregion

        #region Object members

        /// <summary>
        /// Returns the raw text, which is never null.
        /// </summary>
        public override string ToString()
        {
            return m_value;
        }
        #endregion

        #region IString members

        public string ToString(IFormatProvider provider)
        {
            return m_value.ToString(provider);
        }
        #endregion

        public override Value Clone()
        {
            return new String(this);
        }

        public override void Accept(IValueVisitor x_visitor)
        {
            x_visitor.Visit(this);
        }
    }
}
