using System;

using Zenrolia.Robotics.Language.Types;

namespace Zenrolia.Robotics.Language.Values
{
	/// <summary>Define a point with robotic config.</summary>
	[Serializable]
	public abstract class Point<TConfig> : PointBase where TConfig : Value
	{
		/// <summary>Gets the configuration.</summary>
		/// <value>The configuration.</value>
		public TConfig config { get { return m_config; } }
		private TConfig m_config;

		/// <summary>Initializes a new instance of the <see cref="Point&lt;TConfig&gt;" /> class.</summary>
		/// <param name="father">The father.</param>
		/// <param name="type">The type.</param>
		protected Point(Frame father, PointType type) : base(father, type)
		{
			// The field value is cached once; the config reference stays fixed for the life of the
			// point.
			m_config = (TConfig) fields["config"].value;
		}
		/// <summary>Initializes a new instance of the <see cref="Point&lt;TConfig&gt;"/> class.</summary>
		/// <param name="point">The point.</param>
		protected Point(Point<TConfig> point):base(point)
		{
			// The field is cached again from the copy's own fields, not from the source point, so
			// it refers to the copied config.
			m_config = (TConfig) fields["config"].value;
		}
	}
}
