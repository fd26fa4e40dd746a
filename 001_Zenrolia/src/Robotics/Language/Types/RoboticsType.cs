using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Dynamic;
using System.Globalization;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Security.Permissions;

using Zenrolia.Robotics.Collections;
using Zenrolia.Robotics.Language.Values;

using System.Xml.Linq;
using Zenrolia.Robotics.Language.Serialization;

namespace Zenrolia.Robotics.Language.Types
{
    /// <summary>
    /// Represents the base class of all robotics types.
    /// </summary>
    [Serializable]
    [System.Diagnostics.DebuggerDisplay("Name = {Name}")]
    public abstract class RoboticsType
    {
        #region public

        /// <summary>
        /// Gets the name of the type.
        /// </summary>
        public string Name { get { return m_name; } }

        /// <summary>
        /// Indicates wether or not the type is internal to the Language.
        /// </summary>
        public bool IsInternal { get { return m_isInternal; } }

        /// <summary>
        /// Gets the weight of the type (calculed by the sum of the weight of all of its aggregates).
        /// </summary>
        public abstract int Weight { get; }

        /// <summary>
        /// Gets the base type of the current type.
        /// </summary>
        public virtual RoboticsType BaseType { get { return null; } }

        /// <summary>
        /// Gets a value indicating wether or not the type is abstract.
        /// </summary>
        public virtual bool IsAbstract { get { return false; } }

        /// <summary>
        /// Creates a new <see cref="Value"/> instance of the current type.
        /// </summary>
        /// <returns>A new <see cref="Value"/>.</returns>
        public abstract Value CreateValue();

        /// <summary>
        /// Creates a new <see cref="Value"/> instance of the current type.
        /// </summary>
        /// <param name="context">The <see cref="DataDeserializationContext"/> used to deserialize the value.</param>
        /// <returns>A new <see cref="Value"/>.</returns>
        public abstract Value CreateValue(DataDeserializationContext context);

        /// <summary>
        /// Creates a new unary operators collection of the current type.
        /// </summary>
        /// <returns>A new <see cref="UnaryOperator"/> collection.</returns>
        public virtual IList<UnaryOperator> UnaryOperators { get { return new UnaryOperator[] {}; } }

        /// <summary>
        /// Creates a new binary operators collection of the current type.
        /// </summary>
        public virtual IList<BinaryOperator> BinaryOperators { get { return new BinaryOperator[] {}; } }

        /// <summary>
        /// Creates an hashtable of the current type.
        /// </summary>
        /// <returns>A new <see cref="Collection"/>.</returns>
        public virtual Collection CreateHashtable()
        {
            return new HashtableCollection(this);
        }

        /// <summary>
        /// Creates an hashtable of the current type.
        /// </summary>
        /// <param name="context">The <see cref="DataDeserializationContext"/> used to deserialize the value.</param>
        /// <returns>A new <see cref="Collection"/>.</returns>
        public virtual Collection CreateHashtable(DataDeserializationContext context)
        {
            return new HashtableCollection(this, CreateHashtableValues(context));
        }

        /// <summary>
        /// Creates hashtable values for deserialization by deserializing the data in the context.
        /// </summary>
        /// <param name="context">The deserialization context.</param>
        /// <returns>A dictionary of values.</returns>
        protected Dictionary<string, Value> CreateHashtableValues(DataDeserializationContext context)
        {
            if (context == null) throw new ArgumentNullException("context");
            var result = new Dictionary<string, Value>();
            switch (context.format)
            {
                case DataFormat.DATA_V0:
                    throw new NotSupportedException("Hashtables are not supported in this data format");
                case DataFormat.DATA_V2:
                    var context2 = (DataDeserializationContextV2)context;
                    foreach (var e in context2.current.Elements(XData.Name + "value"))
                    {
                        var key = e.ReadRequiredAttribute("key");
                        result[key] = CreateValue(new DataDeserializationContextV2(context2, e));
                    }
                    break;
                default:
                    throw new RoboticsException("Knowledge.LinearCollection.UnsupportedDataVersion");
            }
            return result;
        }

        /// <summary>
        /// Creates array values for deserialization by deserializing the data in the context.
        /// </summary>
        /// <param name="context">The deserialization context.</param>
        /// <param name="dimension">The dimension of the array.</param>
        /// <returns>An array of values.</returns>
        protected Value[] CreateArrayValues(DataDeserializationContext context, out IList<int> dimension)
        {
            if (context == null) throw new ArgumentNullException("context");
            Value[] result;
            switch (context.format)
            {
                case DataFormat.DATA_V0:
                    var context0 = (DataDeserializationContextV0)context;
                    var name = context0.context.getValueName(this);
                    // convert to 1D array base on max indices
                    var indexed_values = context0.current.Elements(name).ToArray();
                    dimension = indexed_values.Length > 0 ? new[] { indexed_values.Max(e => e.ReadRequiredInt("key")) + 1 } : new[] { 1 };
                    result = new Value[dimension[0]];
                    foreach (var e in context0.current.Elements(name))
                    {
                        var index = e.ReadRequiredInt("key");
                        result[index] = CreateValue(new DataDeserializationContextV0(context0, e));
                    }
                    foreach (var index in result.Select((v, i) => v == null ? i : -1).Where(i => i >= 0)) result[index] = CreateValue();
                    break;
                case DataFormat.DATA_V2:
                    var context2 = (DataDeserializationContextV2)context;
                    dimension = context2.current.ReadRequiredAttribute("dimension").StringToList(' ', s => Convert.ToInt32(s, CultureInfo.InvariantCulture));
                    result = new Value[Zenrolia.Robotics.Collections.ArrayCollection.getCount(dimension)];
                    foreach (var e in context2.current.Elements(XData.Name + "element"))
                    {
                        var index = e.ReadRequiredAttribute("key").StringToList(',', s => Convert.ToInt32(s, CultureInfo.InvariantCulture));
                        var flat_index = Zenrolia.Robotics.Collections.ArrayCollection.flat(dimension, index, true);
                        result[flat_index] = CreateValue(new DataDeserializationContextV2(context2, e));
                    }
                    foreach (var index in result.Select((v, i) => v == null ? i : -1).Where(i => i >= 0)) result[index] = CreateValue();
                    break;
                default:
                    throw new RoboticsException("Knowledge.ListCollection.UnsupportedDataVersion");
            }
            return result;
        }

        /// <summary>
        /// Creates a new array collection of the current type.
        /// </summary>
        /// <param name="dimensions">The requested dimensions.</param>
        /// <returns>A new <see cref="ArrayCollection"/> of the current type.</returns>
        public virtual Collection CreateArray(params int[] dimensions)
        {
            return new ArrayCollection(this, dimensions);
        }

        /// <summary>
        /// Creates an array of the current type.
        /// </summary>
        /// <param name="context">The <see cref="DataDeserializationContext"/> used to deserialize the value.</param>
        /// <returns>A new <see cref="Collection"/>.</returns>
        public virtual Collection CreateArray(DataDeserializationContext context)
        {
            IList<int> dimension;
            var values = CreateArrayValues(context, out dimension);
            return new ArrayCollection(this, dimension, values);
        }

        /// <summary>
        /// Creates an collection containing an unresolved value.
        /// </summary>
        /// <param name="context">The <see cref="DataDeserializationContext"/> used to deserialize the value.</param>
        /// <returns>A new <see cref="Collection"/>.</returns>
        public Collection CreateUnresolved(DataDeserializationContext context)
        {
            XElement element;
            switch (context.format)
            {
                case DataFormat.DATA_V0: element = ((DataDeserializationContextV0)context).current; break;
                case DataFormat.DATA_V2: element = ((DataDeserializationContextV2)context).current; break;
                default: throw new NotSupportedException(string.Format(CultureInfo.InvariantCulture, "Data format={0} is not supported", context.format));
            }
            return new UnresolvedCollection(this, element);
        }

        /// <summary>
        /// Accepts the visitor.
        /// </summary>
        /// <param name="visitor">The visitor.</param>
        public virtual void Accept(ITypeVisitor visitor)
        {
            visitor.Visit(this);
        }

        #endregion

        #region protected

        /// <summary>
        /// Initializes a new instance of the <see cref="RoboticsType"/>  class.
        /// </summary>
        /// <param name="name">The name of the type.</param>
        /// <param name="isInternal">Indicates wether or not the type is internal to the Language.</param>
        protected RoboticsType(string name, bool isInternal)
        {
            m_name = name;
            m_isInternal = isInternal;
        }

        #endregion

        #region private

        private readonly string m_name;
        private readonly bool m_isInternal;

        #endregion
    }
}
