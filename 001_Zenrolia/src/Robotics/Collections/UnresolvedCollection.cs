using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;

using Zenrolia.Robotics.Language.Serialization;
using Zenrolia.Robotics.Language.Types;
using Zenrolia.Robotics.Language.Values;

namespace Zenrolia.Robotics.Collections
{
    /// <summary>
    /// Collection read from a data file whose type could not be resolved. It holds no value: the
    /// XML it was read from is kept as it was, so saving writes it back unchanged.
    /// </summary>
    [Serializable]
    public sealed class UnresolvedCollection : Collection
    {
        private readonly XElement m_element;

        internal UnresolvedCollection(RoboticsType x_type, XElement x_element)
            : base(x_type)
        {
            if (x_element == null) throw new ArgumentNullException("x_element");
            // A copy, so later changes to the loaded document do not reach what is written back.
            m_element = new XElement(x_element);
        }

        /// <summary>
        /// The XML the collection was read from.
        /// </summary>
        public XElement element
        {
            get { return new XElement(m_element); }
        }

        public override IEnumerator<Value> GetEnumerator()
        {
            return Enumerable.Empty<Value>().GetEnumerator();
        }

        public override int Count
        {
            get { return 0; }
        }

        protected override void Add(Value x_item)
        {
            throw new NotSupportedException("An unresolved collection cannot hold values");
        }

        protected override void Clear()
        {
            // Holds no value, so there is nothing to clear.
        }

        public override bool Contains(Value x_item)
        {
            return false;
        }

        protected override void CopyTo(Value[] x_array, int x_arrayIndex)
        {
            // Holds no value, so nothing is copied.
        }

        public override bool Remove(Value x_item)
        {
            return false;
        }

        public override void RemoveRange(Value[] x_values)
        {
            // Holds no value, so none of x_values can be removed.
        }

        public override void accept(ICollectionVisitor x_visitor)
        {
            if (x_visitor == null) throw new ArgumentNullException("x_visitor");
            x_visitor.Visit(this);
        }

        public override Collection Clone()
        {
            return new UnresolvedCollection(type, m_element);
        }

        /// <summary>
        /// Writes the kept attributes that the current element does not have yet, then the kept
        /// content.
        /// </summary>
        public override void save(DataSerializationContext x_context)
        {
            if (x_context == null) throw new ArgumentNullException("x_context");
            XElement current;
            switch (x_context.format)
            {
                case DataFormat.DATA_V0: current = ((DataSerializationContextV0)x_context).current; break;
                case DataFormat.DATA_V2: current = ((DataSerializationContextV2)x_context).current; break;
                default: throw new NotSupportedException(string.Format("Data format={0} is not supported", x_context.format));
            }
            current.Add(m_element.Attributes().Where(a => current.Attribute(a.Name) == null).Select(a => new XAttribute(a)));
            current.Add(m_element.Nodes().Select(n => n is XElement e ? new XElement(e) : (object)n));
            base.save(x_context);
        }
    }
}
