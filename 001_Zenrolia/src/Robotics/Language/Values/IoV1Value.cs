namespace Zenrolia.Robotics.Language.Values
{
    using System;
    using System.Diagnostics;

    using Zenrolia.ComponentModel;
    using Zenrolia.Robotics.Language.Serialization;
    using Zenrolia.Robotics.Language.Types;

    /// <summary>
    ///     Represents the base class for all V1 input-output values.
    /// </summary>
    [Serializable]
    [DebuggerDisplay ("Id = {PhysicalLink}")]
    public abstract class IoV1Value : Value
    {
        /// <summary>
        ///     Specifies the phyisical link.
        /// </summary>
        private string m_physicalLink;

        /// <summary>
        ///     Gets or sets the physical link.
        /// </summary>
        public string PhysicalLink
        {
            get => this.m_physicalLink;

            set
            {
                // Compares with ordinal string equality, so assigning the same text raises no
                // notification. Null and empty are treated as different values.
                if (!string.Equals (value, this.m_physicalLink))
                {
                    this.m_physicalLink = value;
                    PropertyHelper.RaisePropertyChanged (this, () => this.PhysicalLink);
                }
            }
        }

        /// <summary>
        ///     Initializes a new instance of the <see cref="T:IoV1Value" /> class.
        /// </summary>
        /// <param name="type">The type.</param>
        protected IoV1Value (IoV1Type type)
            : base (type) => this.m_physicalLink = null;

        /// <summary>
        ///     Initializes a new instance of the <see cref="T:IoV1Value" /> class.
        /// </summary>
        /// <param name="value">The value.</param>
        protected IoV1Value (IoV1Value value)
            : base (value.Type) => this.m_physicalLink = value.PhysicalLink;

        /// <summary>
        /// Unlike Save, this never calls base.Load, so only the physical link is read at this
        /// level.
        /// </summary>
        protected override void Load (DataDeserializationContext context)
        {
            if (context == null)
                throw new ArgumentNullException (nameof (context));

            switch (context.format)
            {
                case DataFormat.DATA_V0:
                    // V0 data has no physical link. The field keeps its current value: null after
                    // construction, or the copied value after cloning.
                    break;
                case DataFormat.DATA_V2:
                    {
                        DataDeserializationContextV2 context_v2 = (DataDeserializationContextV2)context;

                        // Assigns the field directly, so loading raises no PhysicalLink change
                        // notification. A missing attribute loads as empty, not null.
                        this.m_physicalLink = context_v2.current.GetAttributeStringOrDefault ("physicalLink", string.Empty);
                        break;
                    }
                default:
                    throw new RoboticsException (context.format + "is not a supported format");
            }
        }

        public override void Save (DataSerializationContext context)
        {
            if (context == null)
                throw new ArgumentNullException (nameof (context));

            // Only SAVE and COPY are accepted. Any other reason throws before base.Save runs.
            switch (context.reason)
            {
                case DataSerializationReason.SAVE:
                case DataSerializationReason.COPY:
                    {
                        switch (context.format)
                        {
                            case DataFormat.DATA_V0:
                                // V0 has nowhere to store the physical link, so it is dropped when
                                // saving in that format.
                                break;
                            case DataFormat.DATA_V2:
                                {
                                    ((DataSerializationContextV2)context).current.AddAttribute ("physicalLink", this.PhysicalLink, true);
                                    break;
                                }
                            default:
                                throw new RoboticsException (context.format + "is not a supported format");
                        }
                        break;
                    }
                default:
                    throw new RoboticsException (context.reason + "is not a supported reason");
            }

            base.Save (context);
        }

        /// <summary>
        ///     Called when a visitor must visit this object.
        /// </summary>
        /// <param name="visitor">The visitor.</param>
        public override void Accept (IValueVisitor visitor) => visitor.Visit (this);

        /// <summary>
        ///     Called when a visitor must visit this object.
        /// </summary>
        /// <param name="visitor">The visitor.</param>
        public abstract void Accept (IIoV1ValueVisitor visitor);
    }
}
