using System;
using System.Collections.Generic;
using Zenrolia.Robotics.Language.Values;
using System.Collections.ObjectModel;
using System.Linq;
using System.ComponentModel;

namespace Zenrolia.Robotics.Language.Types
{
    /// <summary>
    /// Base for enum types whose constants are taken from a .NET enum type.
    /// </summary>
    [System.Serializable]
    public abstract class EnumType : SimpleType
    {
        #region Fields

        private readonly ReadOnlyCollection<string> m_constants;

        private IList<BinaryOperator> m_binaryOperators;

        #endregion

        #region Properties

        public ReadOnlyCollection<string> Constants => m_constants;

        /// <summary>
        /// Built on first use and cached, so every call returns the same list.
        /// </summary>
        public override IList<BinaryOperator> BinaryOperators => m_binaryOperators ?? (m_binaryOperators = new BinaryOperator[]
        {
            new BinaryOperator("#eq", BooleanType.Instance, this, this),
            new BinaryOperator("#ne", BooleanType.Instance, this, this),
            new BinaryOperator("#lt", BooleanType.Instance, this, this)
        });

        #endregion

        #region Constructors

        protected EnumType(string name, Type type, bool isInternal) : base(name, type, isInternal)
        {
            // Names come from the type's TypeConverter rather than the plain enum names, so a
            // custom converter can rename the constants.
            var converter = TypeDescriptor.GetConverter(type);
            // Kept in Enum.GetValues order, which sorts by underlying value.
            var constants = Enum.GetValues(type).OfType<object>().Select(o => converter.ConvertToString(o)).ToArray();
            m_constants = new ReadOnlyCollection<string>(constants);
        }

        #endregion

        #region Methods

        public override void Accept(ITypeVisitor visitor)
        {
            visitor.Visit(this);
        }

        /// <summary>
        /// Creates a default value of the enum type, then reads the stored constant into it.
        /// </summary>
        public override Value CreateValue(Serialization.DataDeserializationContext context)
        {
            var value = CreateValue();
            value.Deserialize(context);
            return value;
        }

        #endregion
    }
}
