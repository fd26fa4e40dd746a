
namespace Zenrolia.Robotics.Language.Values
{
	using Zenrolia.Robotics.Language.Types;

	/// <inheritdoc cref="T:Zenrolia.Robotics.Values.tool"/>
	public sealed class RootToolV0 : ToolV0, IRoot
	{
		/// <inheritdoc cref="P:Zenrolia.Robotics.Values.RootFrame.Name"/>
		public string Name { get { return Identifier.Name; } }

		/// <inheritdoc cref="P:Zenrolia.Robotics.Values.RootFrame.Controller"/>
		public IController Controller { get { return m_controller; } }
		private readonly IController m_controller = null;

		/// <inheritdoc cref="M:Zenrolia.Robotics.Values.RootFrame.#ctor(Zenrolia.Robotics.IController)"/>
		internal RootToolV0(IController controller) : base(null)
		{
			m_controller = controller;
			// Root tools of both versions get the same identifier, tRoot.
			Identifier = new RootIdentifier("tRoot");
		}
		/// <summary>clone this <see cref="T:Zenrolia.Robotics.Values.Value"/>.</summary>
		/// <returns>the clone of this Value.</returns>
		public override Value Clone()
		{
			// The clone is a new root tool for the same controller; other state of this tool is
			// not copied.
			return new RootToolV0(Controller);
		}
	}
}
