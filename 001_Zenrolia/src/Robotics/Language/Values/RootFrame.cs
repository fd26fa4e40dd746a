using sl=System.Linq;

namespace Zenrolia.Robotics.Language.Values
{
	/// <summary>This class define the field and method of a frame.</summary>
	public sealed class RootFrame : Frame, IRoot
	{
		/// <summary>Return the name of the frame.</summary>
		/// <value>The name.</value>
		public string Name { get { return Identifier.Name; } }

		/// <summary>Gets the controller.</summary>
		/// <value>The controller.</value>
		public IController Controller { get { return m_controller; } }
		/// <summary>
		/// The controller is fixed at construction and copied by reference into clones.
		/// </summary>
		private readonly IController m_controller = null;

		/// <summary>The default constructor.</summary>
		internal RootFrame(IController controller) : base(null)
		{
			m_controller = controller;
			// Every root frame gets the same identifier, pRoot, whatever its controller.
			Identifier = new RootIdentifier("pRoot");
		}
		/// <summary>clone this <see cref="T:Zenrolia.Robotics.Values.Value"/>.</summary>
		/// <returns>the clone of this Value.</returns>
		public override Value Clone()
		{
			// The clone is a fresh root built from the controller alone; other state of this frame
			// is not copied.
			return new RootFrame(Controller);
		}
	}
}
