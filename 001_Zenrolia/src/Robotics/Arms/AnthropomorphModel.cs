using System;
using System.Collections.Generic;

namespace Zenrolia.Robotics.Arms
{
    /// <summary>
    /// Mutable holder filled before building an immutable AnthropomorphModel; it has no checks of
    /// its own.
    /// </summary>
    public sealed class AnthropomorphModelBuildInfo
    {
        /// <summary>
        /// Model Name.
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        /// Family Name.
        /// </summary>
        public string FamilyName { get; set; }

        /// <summary>
        /// Arm mounting type <seealso cref="MountType"/>.
        /// </summary>
        public MountType Mounting { get; set; }

        /// <summary>
        /// Arm geometry; its kinematic is the model's kinematic.
        /// </summary>
        public IGeometry Geometry { get; set; }

        /// <summary>
        /// Controller type.
        /// </summary>
        public ControllerType ControllerType { get; set; }

        /// <summary>
        /// Model revision.
        /// </summary>
        public string Revision { get; set; }

        /// <summary>
        /// Model Tuning.
        /// </summary>
        public string Tuning { get; set; }

        /// <summary>
        /// Is element a default element?
        /// </summary>
        public bool IsDefault { get; set; }

        /// <summary>
        /// Read-only reference to a list that is created once; callers add connectors to it
        /// directly.
        /// </summary>
        public List<AdditionalConnector> AdditionalConnectors
        {
            get { return m_additionalConnectors; }
        }

        private readonly List<AdditionalConnector> m_additionalConnectors = new List<AdditionalConnector>();
    }

    /// <summary>
    /// Model of a jointed arm, immutable apart from AdditionalConnectors. The kinematic follows the
    /// geometry, six axes when no geometry is given.
    /// </summary>
    public sealed class AnthropomorphModel : IModel
    {
        private readonly string m_name;

        private readonly string m_family;

        private readonly MountType m_mounting;

        private readonly IGeometry m_geometry;

        private readonly Kinematic m_kinematic;

        private readonly ControllerType m_controllerType;

        private readonly string m_revision;

        private readonly string m_tuning;

        private readonly bool m_defaultElement;

        private readonly List<AdditionalConnector> m_additionalConnectors;

        public string Name
        {
            get
            {
                return m_name;
            }
        }

        public string FamilyName
        {
            get
            {
                return m_family;
            }
        }

        public MountType Mounting
        {
            get
            {
                return m_mounting;
            }
        }

        public IGeometry Geometry
        {
            get
            {
                return m_geometry;
            }
        }

        public Kinematic Kinematic
        {
            get
            {
                return m_kinematic;
            }
        }

        public ControllerType ControllerType
        {
            get
            {
                return m_controllerType;
            }
        }

        public string Revision
        {
            get
            {
                return m_revision;
            }
        }

        public string Tuning
        {
            get
            {
                return m_tuning;
            }
        }

        public bool IsDefault
        {
            get
            {
                return m_defaultElement;
            }
        }

        public List<AdditionalConnector> AdditionalConnectors
        {
            get
            {
                return m_additionalConnectors;
            }
        }

        /// <summary>
        /// Constructor for an AnthropomorphModel
        /// </summary>
        /// <param name="info">All the information required to create the model.</param>
        /// <exception cref="ArgumentException">Name, Revision or Tuning is null.</exception>
        public AnthropomorphModel(AnthropomorphModelBuildInfo info)
        {
            if (info == null) throw new ArgumentNullException("info");
            m_name = info.Name ?? throw new ArgumentException("Name is mandatory.", "info");
            m_revision = info.Revision ?? throw new ArgumentException("Revision is mandatory.", "info");
            m_tuning = info.Tuning ?? throw new ArgumentException("Tuning is mandatory.", "info");
            m_family = info.FamilyName ?? string.Empty;
            m_controllerType = info.ControllerType;
            m_geometry = info.Geometry;
            m_kinematic = info.Geometry != null ? info.Geometry.Kinematic : Kinematic.ANTHROPOMORPH6;
            m_mounting = info.Mounting;
            m_defaultElement = info.IsDefault;
            m_additionalConnectors = info.AdditionalConnectors;
        }

        /// <summary>
        /// Return a string reprensentation of the model
        /// </summary>
        /// <returns>The string representing the model</returns>
        public override string ToString()
        {
            return string.Format(
                "Model{{name={0}, mounting={1}, controllerType={2}, kinematic={3}, revision={4}, tuning={5}}}",
                Name, Mounting, ControllerType, Kinematic, Revision, Tuning);
        }
    }
}
