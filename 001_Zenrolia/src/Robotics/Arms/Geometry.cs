using System;
using System.Collections.Generic;
using System.Linq;

namespace Zenrolia.Robotics.Arms
{
	/// <summary>
	/// Common geometry of an arm: per-axis directions and dimensions, base position, mount and
	/// identification, checked once at construction.
	/// </summary>
	public abstract class Geometry : IGeometry
	{
		public Kinematic Kinematic
		{
			get;
			private set;
		}

		public Axis[] Axes
		{
			get;
			private set;
		}

		public AxisPosition[] ArticulationDirections
		{
			get;
			private set;
		}

		public AxisPosition[] ArticulationDimensions
		{
			get;
			private set;
		}

		public AxisPosition Base
		{
			get;
			private set;
		}

		public MountType Mount
		{
			get;
			private set;
		}

		public string Revision
		{
			get;
			private set;
		}

		public string Version
		{
			get;
			private set;
		}

		protected Geometry(Kinematic kinematic, MountType mount, string rev, string version, AxisPosition modelBase,
			List<Axis> axes, List<AxisPosition> artDirs, List<AxisPosition> artDims)
		{
			// The axis count must match the kinematic: 4 for SCARA, 5 or 6 for the jointed arms;
			// other kinematics are not checked here.
			if (kinematic == Kinematic.SCARA && axes.Count != 4)
			{
				throw new ArgumentException(lx.com(41573));
			}

			if (kinematic == Kinematic.ANTHROPOMORPH5 && axes.Count != 5)
			{
				throw new ArgumentException(lx.com(41557));
			}

			if (kinematic == Kinematic.ANTHROPOMORPH6 && axes.Count != 6)
			{
				throw new ArgumentException(lx.com(41541));
			}

			// Directions and dimensions are parallel to axes, one entry per axis by index.
			if (artDirs.Count != axes.Count)
			{
				throw new ArgumentException(lx.com(41525));
			}

			if (artDims.Count != axes.Count)
			{
				throw new ArgumentException(lx.com(41515));
			}

			// Empty strings are rejected as well as null, although the exception type is the null
			// one.
			if (string.IsNullOrEmpty(rev))
			{
				throw new ArgumentNullException(lx.com(41497));
			}

			if (string.IsNullOrEmpty(version))
			{
				throw new ArgumentNullException(lx.com(41493));
			}

			Kinematic = kinematic;
			// The lists are copied into arrays, so later changes to the caller's lists do not
			// reach the geometry.
			Axes = axes.ToArray();
			ArticulationDirections = artDirs.ToArray();
			ArticulationDimensions = artDims.ToArray();
			Base = modelBase;
			Mount = mount;
			Revision = rev;
			Version = version;
		}
	}
}
