using System;
using System.Collections.Generic;

namespace Zenrolia.Robotics.Arms
{
    /// <summary>
    /// Mutable holder filled before building an immutable ScaraModel; it has no checks of its own.
    /// </summary>
    public sealed class ScaraModelBuildInfo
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
        /// Arm geometry <seealso cref="ScaraGeometry"/>
        /// </summary>
        public IGeometry Geometry { get; set; }
        
        /// <summary>
        /// Controller type.
        /// </summary>
        public ControllerType ControllerType { get; set; }
        
        /// <summary>
        /// Diameter of third arm
        /// </summary>
        public Axis3Diameter Diameter { get; set; }
        
        /// <summary>
        /// Length of the base.
        /// </summary>
        public Axis3Length Length { get; set; }
        
        /// <summary>
        /// Model revision.
        /// </summary>
        public string Revision { get; set; }
        
        /// <summary>
        /// Model Tuning.
        /// </summary>
        public string Tuning { get; set; }
        
        /// <summary>
        /// Is element a default element? <seealso cref="IGallery.IsDefault"/>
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
    /// Immutable apart from AdditionalConnectors, and its kinematic is always SCARA whatever the
    /// geometry says.
    /// </summary>
    public sealed class ScaraModel : IModel
    {
        private readonly string m_name;

        private readonly string m_family;

        private readonly MountType m_mounting;

        private readonly IGeometry m_geometry;

        private readonly Kinematic m_kinematic;

        private readonly ControllerType m_controllerType;

        private readonly Axis3Diameter m_diameter;

        private readonly Axis3Length m_length;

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
        
        public Axis3Diameter Diameter
        {
            get
            {
                return m_diameter;
            }
        }
        
        public Axis3Length Length
        {
            get
            {
                return m_length;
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
        /// Constructor for a ScaraModel
        /// </summary>
        /// <param name="info">All the information required to create a scara model. <seealso cref="ScaraModelBuildInfo"/></param>
        /// <exception cref="ArgumentException"></exception>
        public ScaraModel(ScaraModelBuildInfo info)
        {
            // Name, revision and tuning are required, but an empty string is accepted; only null
            // throws. The parameter name in the exception does not match "info".
            m_name = info.Name ?? throw new ArgumentException("Name is mandatory.", "x_info");
            m_revision = info.Revision ?? throw new ArgumentException("Revision is mandatory.", "x_info");
            m_tuning = info.Tuning ?? throw new ArgumentException("Tuning is mandatory.", "x_info"); ;
            // A missing family becomes an empty string, so FamilyName is never null.
            m_family = info.FamilyName ?? string.Empty;
            m_controllerType = info.ControllerType;
            m_kinematic = Kinematic.SCARA;
            m_mounting = info.Mounting;
            // The geometry is not checked for null or for being a ScaraGeometry, although ScaraArm
            // builds its axes from it.
            m_geometry = info.Geometry;
            m_diameter = info.Diameter;
            m_length = info.Length;
            m_defaultElement = info.IsDefault;
            // The list is shared with the build info, not copied, so adding connectors to the
            // build info after construction changes this model as well.
            m_additionalConnectors = info.AdditionalConnectors;
        }

        /// <summary>
        /// Return a string reprensentation of the model
        /// </summary>
        /// <returns>The string representing the model</returns>
        public override string ToString()
        {
            // The doubled braces print literal braces around the field list.
            return string.Format(
                "Model{{name={0}, mounting={1}, controllerType={2}, diameter={3}, length={4}, revision={5}, tuning={6}}}",
                Name, Mounting, ControllerType, Diameter, Length, Revision, Tuning);
        }
    }
}
