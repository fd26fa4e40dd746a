using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;

namespace Zenrolia.Robotics.Arms
{
	/// <summary>
	/// Common part of the arm instances: the description comes from the model, while the axes, the
	/// DH offsets and the flange offset belong to the arm. Each arm owns a lifetime, which the
	/// controller terminates when the arm is replaced.
	/// </summary>
	public abstract class ArmBase : IArm
	{
		private readonly IModel m_model;

		private readonly ReadOnlyCollection<Axis> m_axes;

		private readonly ReadOnlyCollection<DhParameters> m_dhOffsets;

		private readonly LifetimeDefinition m_lifetimeDefinition;

		/// <summary>
		/// The DH offsets are copied, so a clone never shares a mutable set with its source.
		/// </summary>
		protected ArmBase(IModel x_model, IEnumerable<Axis> x_axes, IEnumerable<DhParameters> x_dhOffsets, double x_flangeOffset)
		{
			if (x_model == null)
				throw new ArgumentNullException("x_model");
			if (x_axes == null)
				throw new ArgumentNullException("x_axes");
			if (x_dhOffsets == null)
				throw new ArgumentNullException("x_dhOffsets");

			m_model = x_model;
			m_axes = new ReadOnlyCollection<Axis>(x_axes.ToArray());
			m_dhOffsets = new ReadOnlyCollection<DhParameters>(x_dhOffsets
				.Select(x_dh => new DhParameters(x_dh.theta, x_dh.d, x_dh.a, x_dh.alpha, x_dh.beta)).ToArray());
			FlangeOffset = x_flangeOffset;
			m_lifetimeDefinition = Lifetime.Define("Arm " + x_model.Name, null);
		}

		public IModel Model
		{
			get { return m_model; }
		}

		/// <summary>
		/// Handle that ends the arm's lifetime.
		/// </summary>
		public LifetimeDefinition LifetimeDefinition
		{
			get { return m_lifetimeDefinition; }
		}

		public Lifetime Lifetime
		{
			get { return m_lifetimeDefinition.Lifetime; }
		}

		public string Name
		{
			get { return m_model.Name; }
		}

		public Kinematic Kinematic
		{
			get { return m_model.Kinematic; }
		}

		public ControllerType ControllerType
		{
			get { return m_model.ControllerType; }
		}

		public string FamilyName
		{
			get { return m_model.FamilyName; }
		}

		public string Revision
		{
			get { return m_model.Revision; }
		}

		public string Tuning
		{
			get { return m_model.Tuning; }
		}

		public IGeometry Geometry
		{
			get { return m_model.Geometry; }
		}

		public MountType Mount
		{
			get { return m_model.Mounting; }
		}

		public ReadOnlyCollection<Axis> Axes
		{
			get { return m_axes; }
		}

		/// <summary>
		/// True once every joint has its DH offsets defined.
		/// </summary>
		public bool IsCalibrated
		{
			get { return m_dhOffsets.Count > 0 && m_dhOffsets.All(x_dh => x_dh.isDefined); }
		}

		public ReadOnlyCollection<DhParameters> DhOffsets
		{
			get { return m_dhOffsets; }
		}

		public double FlangeOffset
		{
			get;
			set;
		}

		public abstract object Clone();
	}
}
