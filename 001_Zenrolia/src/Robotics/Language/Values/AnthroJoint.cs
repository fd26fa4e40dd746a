using System;
using System.Diagnostics;
using System.Linq;
using System.Xml.Linq;

namespace Zenrolia.Robotics.Language.Values
{
    using Types;

    /// <summary>
    /// Joint value holding the position of each joint.
    /// </summary>
    [Serializable]
    [DebuggerDisplay("J1 = {j1}, J2 = {j2}, j3 = {j3}, J4 = {j4}, J5 = {j5}, J6 = {j6}")]
    public sealed class AnthroJoint : Joint
    {
        /// <summary>
        /// Each accessor maps to a fixed slot of the base joint, j1 to index 0 through j6 to index
        /// 5, so the type must provide at least six slots. The setter writes only when the value
        /// differs, so assigning the same number leaves the slot untouched.
        /// </summary>
        public double j1 { get { return this[0]; } set { if (this[0] != value) this[0] = value; } }
        public double j2 { get { return this[1]; } set { if (this[1] != value) this[1] = value; } }
        public double j3 { get { return this[2]; } set { if (this[2] != value) this[2] = value; } }
        public double j4 { get { return this[3]; } set { if (this[3] != value) this[3] = value; } }
        public double j5 { get { return this[4]; } set { if (this[4] != value) this[4] = value; } }
        public double j6 { get { return this[5]; } set { if (this[5] != value) this[5] = value; } }

        /// <summary>
        /// Constructor matching <see cref="AnthroJointType"/> instance.
        /// </summary>
        public AnthroJoint() : base(AnthroJointType.Instance) { }
        /// <summary>
        /// Constructor from several values no cast required.
        /// </summary>
        /// <param name="values">Array of values to initialize the joint.</param>
        public AnthroJoint(params double[] values) : base(AnthroJointType.Instance, values) { }
        /// <summary>
        /// Duplicate constructor.
        /// </summary>
        /// <param name="joint">joint to duplicate.</param>
        public AnthroJoint(AnthroJoint joint) : base(joint) { }

        #region IRuntimeObject

        /// <summary>
        /// Load this instance from serialization context.
        /// </summary>
        /// <param name="context">Serialization context to load data from.</param>
        protected override void Load(Serialization.DataDeserializationContext context)
        {
            if (context == null) throw new ArgumentNullException("context");

            // Loading supports only the two known formats; any other format throws rather than
            // leaving the joint partly filled.
            switch (context.format)
            {
                case Serialization.DataFormat.DATA_V0:
                    {
                        // The V0 layout nests the six values inside an "anthro" child element,
                        // matching what Save writes for V0. If that element is absent, current is
                        // null and the reads below fail.
                        var current = ((Serialization.DataDeserializationContextV0)context).current.Element(Serialization.DataContextV0.DATA_NAMESPACE + "anthro");
                        // Values are read in j1 to j6 order and each assignment goes through the
                        // change-checking setter.
                        j1 = current.GetDouble("j1");
                        j2 = current.GetDouble("j2");
                        j3 = current.GetDouble("j3");
                        j4 = current.GetDouble("j4");
                        j5 = current.GetDouble("j5");
                        j6 = current.GetDouble("j6");
                    }
                    break;
                case Serialization.DataFormat.DATA_V2:
                    {
                        // The V2 layout stores the six values directly on the current element with
                        // no wrapper, unlike V0.
                        var context_v2 = ((Serialization.DataDeserializationContextV2)context);
                        j1 = context_v2.current.GetDouble("j1");
                        j2 = context_v2.current.GetDouble("j2");
                        j3 = context_v2.current.GetDouble("j3");
                        j4 = context_v2.current.GetDouble("j4");
                        j5 = context_v2.current.GetDouble("j5");
                        j6 = context_v2.current.GetDouble("j6");
                    }
                    break;
                default:
                    throw new RoboticsException("Unsupported data format");
            }
        }
        /// <summary>
        /// Save this instance to serialization context.
        /// </summary>
        /// <param name="context">Serialization context to save data to.</param>
        public override void Save(Serialization.DataSerializationContext context)
        {
            if (context == null) throw new ArgumentNullException("context");

            // Only editing and transfer are saved; any other reason throws before the base class
            // writes anything.
            switch (context.reason)
            {
                case Serialization.DataSerializationReason.EDITION:
                case Serialization.DataSerializationReason.TRANSFER:
                    switch (context.format)
                    {
                        case Serialization.DataFormat.DATA_V0:
                            {
                                // A new V0 context wraps a fresh "anthro" element built from the
                                // parent context, and Load reads the same element name back.
                                var current = new Serialization.DataSerializationContextV0((Serialization.DataSerializationContextV0)context, new XElement(Serialization.DataContextV0.DATA_NAMESPACE + "anthro"), true);
                                current.current.SetDouble("j1", j1);
                                current.current.SetDouble("j2", j2);
                                current.current.SetDouble("j3", j3);
                                current.current.SetDouble("j4", j4);
                                current.current.SetDouble("j5", j5);
                                current.current.SetDouble("j6", j6);
                            }
                            break;
                        case Serialization.DataFormat.DATA_V2:
                            {
                                var context_v2 = (Serialization.DataSerializationContextV2)context;
                                // V2 uses the optional setter, so the written form can differ from
                                // the V0 form even though Load reads each value with the same
                                // plain getter.
                                context_v2.current.SetOptionalDouble("j1", j1);
                                context_v2.current.SetOptionalDouble("j2", j2);
                                context_v2.current.SetOptionalDouble("j3", j3);
                                context_v2.current.SetOptionalDouble("j4", j4);
                                context_v2.current.SetOptionalDouble("j5", j5);
                                context_v2.current.SetOptionalDouble("j6", j6);
                            }
                            break;
                        default:
                            throw new RoboticsException("Unsupported data format");
                    }
                    break;
                default:
                    throw new RoboticsException("Unsupported data serialization reason");
            }
            // The base save runs only after the joint values are written, and only when the reason
            // and format were accepted.
            base.Save(context);
        }

        #endregion

        #region ICloneable

        /// <summary>
        /// Clone operation.
        /// </summary>
        public override Value Clone()
        {
            // The copy constructor duplicates the joint values, so the clone keeps the same six
            // positions.
            return new AnthroJoint(this);
        }

        #endregion
    }
}
