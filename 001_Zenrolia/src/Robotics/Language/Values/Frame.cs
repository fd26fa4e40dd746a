namespace Zenrolia.Robotics.Language.Values
{
    using System;
    using System.Diagnostics;
    using System.Xml.Linq;

    using Zenrolia.Robotics.Language.Serialization;
    using Zenrolia.Robotics.Language.Types;

    /// <summary>
    ///     Represents a frame.
    /// </summary>
    [Serializable]
    [DebuggerDisplay ("Name = {Identifier.Name}, X = {trsf.x}, Y = {trsf.y}, Z = {trsf.z}, RX = {trsf.rx}, RY = {trsf.ry}, RZ = {trsf.rz}, Father = {Father.Identifier.Name}")]
    public class Frame : Father
    {
        /// <summary>
        ///     Gets or sets the transformation.
        /// </summary>
        /// <value>
        ///     The transformation.
        /// </value>
        public Trsf trsf
        {
            // The returned Trsf is the stored field value itself, so writing its members changes
            // this frame directly.
            get => (Trsf)this.fields["trsf"].value;
            // Copies member by member into the stored Trsf instead of replacing it, so the field
            // keeps the same object and anything holding it sees the new numbers. A null value
            // throws here.
            set
            {
                this.trsf.x = value.x;
                this.trsf.y = value.y;
                this.trsf.z = value.z;
                this.trsf.rx = value.rx;
                this.trsf.ry = value.ry;
                this.trsf.rz = value.rz;
            }
        }

        /// <summary>
        ///     Initializes a new instance of the <see cref="T:Frame" /> class.
        /// </summary>
        internal Frame (Father father)
            : base (father, FrameType.Instance)
        {
        }

        /// <summary>
        ///     Initializes a new instance of the <see cref="T:Frame" /> class.
        /// </summary>
        /// <param name="frame">The frame.</param>
        private Frame (Frame frame)
            : base (frame)
        {
        }

        /// <summary>
        /// Reads the six transformation components for the given format, then lets the base class
        /// load the rest. Any format other than V0 and V2 throws.
        /// </summary>
        protected override void Load (DataDeserializationContext context)
        {
            if (context == null)
                throw new ArgumentNullException (nameof (context));

            switch (context.format)
            {
                case DataFormat.DATA_V0:
                    {
                        // V0 keeps the components in a child "trsf" element under the current
                        // node. If that element is absent, element is null and the reads below are
                        // made on it.
                        XElement element = ((DataDeserializationContextV0)context).current.Element (DataContextV0.DATA_NAMESPACE + "trsf");

                        // A missing attribute reads as 0.0, so an absent component loads as zero
                        // rather than failing.
                        this.trsf.x = element.GetAttributeDoubleOrDefault ("x", 0.0);
                        this.trsf.y = element.GetAttributeDoubleOrDefault ("y", 0.0);
                        this.trsf.z = element.GetAttributeDoubleOrDefault ("z", 0.0);
                        this.trsf.rx = element.GetAttributeDoubleOrDefault ("rx", 0.0);
                        this.trsf.ry = element.GetAttributeDoubleOrDefault ("ry", 0.0);
                        this.trsf.rz = element.GetAttributeDoubleOrDefault ("rz", 0.0);
                        break;
                    }
                case DataFormat.DATA_V2:
                    {
                        // V2 stores the components as attributes directly on the current node,
                        // with no child element.
                        DataDeserializationContextV2 context_v2 = (DataDeserializationContextV2)context;

                        this.trsf.x = context_v2.current.GetAttributeDoubleOrDefault ("x", 0.0);
                        this.trsf.y = context_v2.current.GetAttributeDoubleOrDefault ("y", 0.0);
                        this.trsf.z = context_v2.current.GetAttributeDoubleOrDefault ("z", 0.0);
                        this.trsf.rx = context_v2.current.GetAttributeDoubleOrDefault ("rx", 0.0);
                        this.trsf.ry = context_v2.current.GetAttributeDoubleOrDefault ("ry", 0.0);
                        this.trsf.rz = context_v2.current.GetAttributeDoubleOrDefault ("rz", 0.0);
                        break;
                    }
                default: throw new RoboticsException (context.format + "is not a supported format");
            }

            // Runs after the switch, so the base data is read only once the format has been
            // accepted.
            base.Load (context);
        }

        /// <summary>
        /// Only SAVE and COPY are handled. Any other reason throws before anything is written, and
        /// so does any format other than V0 or V2.
        /// </summary>
        public override void Save (DataSerializationContext context)
        {
            if (context == null)
                throw new ArgumentNullException (nameof (context));

            switch (context.reason)
            {
                case DataSerializationReason.SAVE:
                case DataSerializationReason.COPY:
                    {
                        switch (context.format)
                        {
                            case DataFormat.DATA_V0:
                                {
                                    // V0 writes into a new "trsf" child element, mirroring the
                                    // element that Load reads back.
                                    DataSerializationContextV0 context_v0 = new DataSerializationContextV0 ((DataSerializationContextV0)context, new XElement (DataContextV0.DATA_NAMESPACE + "trsf"), true);

                                    context_v0.current.AddAttribute ("x", this.trsf.x);
                                    context_v0.current.AddAttribute ("y", this.trsf.y);
                                    context_v0.current.AddAttribute ("z", this.trsf.z);
                                    context_v0.current.AddAttribute ("rx", this.trsf.rx);
                                    context_v0.current.AddAttribute ("ry", this.trsf.ry);
                                    context_v0.current.AddAttribute ("rz", this.trsf.rz);
                                    break;
                                }
                            case DataFormat.DATA_V2:
                                {
                                    DataSerializationContextV2 context_v2 = (DataSerializationContextV2)context;

                                    // The third argument matches the 0.0 default that Load uses,
                                    // so these calls are given the value that a missing attribute
                                    // stands for.
                                    context_v2.current.AddAttribute ("x", this.trsf.x, 0.0);
                                    context_v2.current.AddAttribute ("y", this.trsf.y, 0.0);
                                    context_v2.current.AddAttribute ("z", this.trsf.z, 0.0);
                                    context_v2.current.AddAttribute ("rx", this.trsf.rx, 0.0);
                                    context_v2.current.AddAttribute ("ry", this.trsf.ry, 0.0);
                                    context_v2.current.AddAttribute ("rz", this.trsf.rz, 0.0);
                                    break;
                                }
                            default: throw new RoboticsException (context.format + "is not a supported format");
                        }
                        break;
                    }
                default: throw new RoboticsException (context.reason + "is not a supported reason");
            }

            // The base data is written after the transformation attributes.
            base.Save (context);
        }

        public override Value Clone () => new Frame (this);

        public override void accept (IFatherVisitor visitor) => visitor.Visit (this);
    }
}
