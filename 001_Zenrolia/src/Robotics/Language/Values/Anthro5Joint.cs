using System;
using System.Diagnostics;
using System.Xml.Linq;

namespace Zenrolia.Robotics.Language.Values
{
    using Types;

    /// <summary>
    /// Joint value holding the position of each joint of a five axis anthropomorphic arm.
    /// </summary>
    [Serializable]
    [DebuggerDisplay("J1 = {j1}, J2 = {j2}, j3 = {j3}, J4 = {j4}, J5 = {j5}")]
    public sealed class Anthro5Joint : Joint
    {
        /// <summary>
        /// Each accessor maps to a fixed slot of the base joint, j1 to index 0 through j5 to index 4.
        /// </summary>
        public double j1 { get { return this[0]; } set { if (this[0] != value) this[0] = value; } }
        public double j2 { get { return this[1]; } set { if (this[1] != value) this[1] = value; } }
        public double j3 { get { return this[2]; } set { if (this[2] != value) this[2] = value; } }
        public double j4 { get { return this[3]; } set { if (this[3] != value) this[3] = value; } }
        public double j5 { get { return this[4]; } set { if (this[4] != value) this[4] = value; } }

        /// <summary>
        /// Constructor matching <see cref="Anthro5JointType"/> instance.
        /// </summary>
        public Anthro5Joint() : base(Anthro5JointType.Instance) { }
        /// <summary>
        /// Constructor from several values.
        /// </summary>
        /// <param name="values">Array of values to initialize the joint.</param>
        public Anthro5Joint(params double[] values) : base(Anthro5JointType.Instance, values) { }
        /// <summary>
        /// Duplicate constructor.
        /// </summary>
        /// <param name="joint">joint to duplicate.</param>
        public Anthro5Joint(Anthro5Joint joint) : base(joint) { }

        /// <summary>
        /// Load this instance from serialization context.
        /// </summary>
        /// <param name="context">Serialization context to load data from.</param>
        protected override void Load(Serialization.DataDeserializationContext context)
        {
            if (context == null) throw new ArgumentNullException("context");

            XElement current;
            switch (context.format)
            {
                case Serialization.DataFormat.DATA_V0:
                    // As for the six axis joint, V0 nests the values inside an "anthro" element.
                    current = ((Serialization.DataDeserializationContextV0)context).current.Element(Serialization.DataContextV0.DATA_NAMESPACE + "anthro");
                    break;
                case Serialization.DataFormat.DATA_V2:
                    current = ((Serialization.DataDeserializationContextV2)context).current;
                    break;
                default:
                    throw new RoboticsException("Unsupported data format");
            }
            j1 = current.GetDouble("j1");
            j2 = current.GetDouble("j2");
            j3 = current.GetDouble("j3");
            j4 = current.GetDouble("j4");
            j5 = current.GetDouble("j5");
        }

        /// <summary>
        /// Save this instance to serialization context.
        /// </summary>
        /// <param name="context">Serialization context to save data to.</param>
        public override void Save(Serialization.DataSerializationContext context)
        {
            if (context == null) throw new ArgumentNullException("context");

            switch (context.reason)
            {
                case Serialization.DataSerializationReason.SAVE:
                case Serialization.DataSerializationReason.SAVE_AS:
                    switch (context.format)
                    {
                        case Serialization.DataFormat.DATA_V0:
                            {
                                var current = new Serialization.DataSerializationContextV0((Serialization.DataSerializationContextV0)context, new XElement(Serialization.DataContextV0.DATA_NAMESPACE + "anthro"), true);
                                current.current.SetDouble("j1", j1);
                                current.current.SetDouble("j2", j2);
                                current.current.SetDouble("j3", j3);
                                current.current.SetDouble("j4", j4);
                                current.current.SetDouble("j5", j5);
                            }
                            break;
                        case Serialization.DataFormat.DATA_V2:
                            {
                                var context_v2 = (Serialization.DataSerializationContextV2)context;
                                context_v2.current.SetOptionalDouble("j1", j1);
                                context_v2.current.SetOptionalDouble("j2", j2);
                                context_v2.current.SetOptionalDouble("j3", j3);
                                context_v2.current.SetOptionalDouble("j4", j4);
                                context_v2.current.SetOptionalDouble("j5", j5);
                            }
                            break;
                        default:
                            throw new RoboticsException("Unsupported data format");
                    }
                    break;
                default:
                    throw new RoboticsException("Unsupported data serialization reason");
            }
            base.Save(context);
        }

        /// <summary>
        /// Clone operation.
        /// </summary>
        public override Value Clone()
        {
            return new Anthro5Joint(this);
        }
    }
}
