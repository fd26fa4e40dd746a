using Zenrolia.Robotics.Language.Serialization;
using Zenrolia.Robotics.Language.Types;

namespace Zenrolia.Robotics.Language.Values
{
	/// <pdf lang="EN" page="300" section="14.7.9">Trsf visualisation</pdf>
	/// <pdf lang="EN" page="119" section="7.3.1">Transformations</pdf>
	/// <pdf lang="EN" page="142" section="9.2.3">Transformations and framing</pdf>
	/// <pdf lang="EN" page="143" section="9.2.3">Managing transformations associated with robotic components</pdf>
	[System.Serializable]
	public abstract class PointBase : Child
	{
		/// <summary>Gets the position.</summary>
		/// <pdf lang="EN" page="143" section="9.2.3">Managing transformations associated with robotic components</pdf>
		/// <value>The position.</value>
		public Trsf trsf { get { return m_trsf; } set { m_trsf.x = value.x; m_trsf.y = value.y; m_trsf.z = value.z; m_trsf.rx = value.rx; m_trsf.ry = value.ry; m_trsf.rz = value.rz; } }
		/// <summary>
		/// The setter copies the six components into the existing Trsf instead of replacing it, so
		/// the trsf field value and m_trsf stay the same object.
		/// </summary>
		private Trsf m_trsf;

		/// <summary>Initializes a new instance of the <see cref="T:PointBase"/> class.</summary>
		/// <param name="x_father">The x_father instance.</param>
		/// <param name="x_type">The x_type.</param>
		protected PointBase(Frame x_father, PointType x_type) : base(x_father, x_type)
		{
			// The cast takes the Trsf object held in the trsf field, so changes made through trsf
			// are seen by that field.
			m_trsf = (Trsf) fields["trsf"].value;
		}

		/// <summary>Copy constructor.</summary>
		/// <param name="x_point">The x_point instance.</param>
		protected PointBase(PointBase x_point):base(x_point)
		{
			m_trsf = (Trsf) fields["trsf"].value;
		}

		/// <pdf lang="EN" page="158" section="10.7">point and joint visitor</pdf>
		/// <param name="x_visitor">The x_visitor.</param>
		public override void Accept(IChildVisitor x_visitor)
		{
			// The visitor gets PointBase, not the concrete point type.
			x_visitor.Visit(this);
		}
	}
}
