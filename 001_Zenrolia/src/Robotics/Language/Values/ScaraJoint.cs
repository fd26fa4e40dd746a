using System;
using System.Diagnostics;
using System.Xml.Linq;

using Zenrolia.Robotics.Language.Serialization;
using Zenrolia.Robotics.Language.Types;

namespace Zenrolia.Robotics.Language.Values
{
    /// <summary>
    /// Scara joint.
    /// </summary>
    [Serializable]
    [DebuggerDisplay("J1 = {j1}, J2 = {j2}, j3 = {j3}, J4 = {j4}")]
    public sealed class ScaraJoint : Joint
    {
        /// <summary>
        /// Position of the J1 axis.
        /// </summary>
        public Double j1
        {
            // Index 0 of the underlying joint holds J1; j2 to j4 map to indexes 1 to 3 in the same
            // order.
            get { return this[0]; }
            set
            {
                // The value is written only when it differs, so assigning the same number leaves
                // the underlying axis untouched.
                if (this[0] != value) this[0] = value;
            }
        }

        /// <summary>
        /// Position of the J2 axis.
        /// </summary>
        public Double j2
        {
            get { return this[1]; }
            set
            {
                if (this[1] != value) this[1] = value;
            }
        }

        /// <summary>
        /// Position of the J3 axis.
        /// </summary>
        public Double j3
        {
            get { return this[2]; }
            set
            {
                if (this[2] != value) this[2] = value;
            }
        }

        /// <summary>
        /// Position of the J4 axis.
        /// </summary>
        public Double j4
        {
            get { return this[3]; }
            set
            {
                if (this[3] != value) this[3] = value;
            }
        }

        /// <summary>
        /// Initializes a new instance of type ScaraJoint.
        /// </summary>
        public ScaraJoint()
            : base(ScaraJointType.Instance)
        {
        }
        
        /// <summary>
        /// Initializes a new instance of type ScaraJoint.
        /// </summary>
        /// <param name="values">An array of double precision floating points numbers.</param>
        public ScaraJoint(params Double[] values)
            : base(ScaraJointType.Instance, values)
        {
        }
        
        /// <summary>
        /// Initializes a new instance of type ScaraJoint.
        /// </summary>
        /// <param name="value">A ScaraJoint to copy.</param>
        public ScaraJoint(ScaraJoint value)
            : base(value)
        {
        }

        /// <summary>
        /// Reads the four axes from either data format; an attribute that is absent loads as 0.0.
        /// </summary>
        protected override void Load(DataDeserializationContext x_context)
        {
            if (x_context == null)
                throw new ArgumentNullException("x_context");

            switch (x_context.format)
            {
                case DataFormat.DATA_V0:
                    // DATA_V0 nests the axes in a child struct element, while DATA_V2 keeps them
                    // as attributes of the current element.
                    XElement elem = ((DataDeserializationContextV0)x_context).current.Element(DataContextV0.DATA_NAMESPACE + DataContextV0.STRUCT_NAME);
                    j1 = elem.GetValueAttribute("j1", 0.0);
                    j2 = elem.GetValueAttribute("j2", 0.0);
                    j3 = elem.GetValueAttribute("j3", 0.0);
                    j4 = elem.GetValueAttribute("j4", 0.0);
                    break;

                case DataFormat.DATA_V2:
                    DataDeserializationContextV2 contextV2 = (DataDeserializationContextV2)x_context;
                    j1 = contextV2.current.GetValueAttribute("j1", 0.0);
                    j2 = contextV2.current.GetValueAttribute("j2", 0.0);
                    j3 = contextV2.current.GetValueAttribute("j3", 0.0);
                    j4 = contextV2.current.GetValueAttribute("j4", 0.0);
                    break;

                default:
                    // Any format other than DATA_V0 or DATA_V2 is rejected rather than leaving the
                    // axes unchanged.
                    throw new RoboticsException("Unsupported data serialization format");
            }
        }

        /// <summary>
        /// Only FILE and PACKET reasons are written; every other reason throws before the base
        /// class saves anything.
        /// </summary>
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
                            // The new V0 context wraps a fresh struct element, mirroring the
                            // element that Load looks for.
                            var contextV0 = new DataSerializationContextV0((DataSerializationContextV0)context, new XElement(DataContextV0.DATA_NAMESPACE + DataContextV0.STRUCT_NAME), true);
                            contextV0.current.AddNamedValueAttributeV0("j1", j1);
                            contextV0.current.AddNamedValueAttributeV0("j2", j2);
                            contextV0.current.AddNamedValueAttributeV0("j3", j3);
                            contextV0.current.AddNamedValueAttributeV0("j4", j4);
                            break;

                        case DataFormat.DATA_V2:
                            var contextV2 = (DataSerializationContextV2)context;
                            // The 0d argument is passed as the default value for each V2
                            // attribute, matching the 0.0 default used by Load.
                            contextV2.current.AddValueAttributeV2("j1", j1, 0d);
                            contextV2.current.AddValueAttributeV2("j2", j2, 0d);
                            contextV2.current.AddValueAttributeV2("j3", j3, 0d);
                            contextV2.current.AddValueAttributeV2("j4", j4, 0d);
                            break;

                        default:
                            throw new RoboticsException("Unsupported data serialization format");
                    }
                    break;

                default:
                    throw new RoboticsException("Unsupported data serialization reason");
            }
            // The base save runs after the axes have been written, and only when the reason and
            // format were accepted.
            base.Save(context);
        }

        public override Value Clone()
        {
            return new ScaraJoint(this);
        }
    }
}
