using System;
using System.Xml.Linq;
using System.Xml.Schema;
using Zenrolia.Robotics.Language.Serialization;
using Zenrolia.Robotics.Language.Types;
using Zenrolia.Robotics.Language.Values;

namespace Zenrolia.Robotics.Language.Serialization
{
    /// <summary>
    /// Data application serialization context
    /// </summary>
    public sealed class DataSerializationContextV2 : DataSerializationContext
    {
        /// <summary>
        /// Prefix declared for the namespace of the collection elements.
        /// </summary>
        public const string RPDATA = "rpdata";

        /// <summary>
        /// Namespace of the collection elements.
        /// </summary>
        public static readonly XNamespace RPREF = "http://www.zenrolia.com/robotics/RPDATA/2011";

        /// <summary>
        /// Data getter
        /// </summary>
        private readonly DataContextV2 m_jobSerializationContext;

        /// <summary>
        /// Data getter
        /// </summary>
        private XElement m_current;

        /// <summary>
        /// Root constructor
        /// </summary>
        /// <param name="x_encoding">Text encoding</param>
        /// <param name="x_types">Type collection</param>
        /// <param name="x_application">Application</param>
        public DataSerializationContextV2(System.Text.Encoding x_encoding, Zenrolia.Robotics.Language.Types.TypeCollection x_types, VALApplication x_application)
            : base(DataFormat.DATA_V2, x_encoding, x_application)
        {
            // Only the root context checks the types collection; child contexts reuse the job
            // context built here.
            if (x_types == null) throw new ArgumentNullException("x_types");

            m_jobSerializationContext = new DataContextV2(x_types);
        }

        /// <summary>
        /// Private constructor for children
        /// </summary>
        /// <param name="x_parent">Parent</param>
        /// <param name="x_current">Current element for write</param>
        /// <param name="x_insert">Tell if the x_current element need to be included in the parent</param>
        internal DataSerializationContextV2(DataSerializationContextV2 x_parent, XElement x_current, Boolean x_insert)
            : base(x_parent)
        {
            // Children always write into an element, whereas the root starts with no current
            // element.
            if (x_current == null) throw new ArgumentNullException("x_current");
            
            // The job context is shared with the parent, so all contexts in a tree use the same
            // types collection.
            this.m_jobSerializationContext = x_parent.m_jobSerializationContext;
            m_current = x_current;

            // The element is attached only when the parent has an element of its own and insertion
            // was asked for. A child of the root, or one built with x_insert false, stays detached
            // until its caller adds it.
            if( x_parent.current != null && x_insert )
                x_parent.current.Add(m_current);
        }

        /// <summary>
        /// Get the current xml element
        /// </summary>
        public XElement current { get { return m_current; } }
        /// <summary>
        /// Get the types collection
        /// </summary>
        public override TypeCollection types { get { return m_jobSerializationContext.types; } }
    }
}
