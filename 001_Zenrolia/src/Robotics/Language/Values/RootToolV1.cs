
namespace Zenrolia.Robotics.Language.Values
{
	using Zenrolia.Robotics.Language.Types;

	/// <inheritdoc cref="T:Zenrolia.Robotics.Values.Tool"/>
	internal sealed class RootToolV1 : ToolV1, IRoot
	{
		/// <inheritdoc cref="P:Zenrolia.Robotics.Values.RootFrame.Name"/>
		public string Name { get { return Identifier.Name; } }

		/// <inheritdoc cref="P:Zenrolia.Robotics.Values.RootFrame.Controller"/>
		public IController Controller { get { return m_controller; } }
		private readonly IController m_controller = null;

		/// <inheritdoc cref="M:Zenrolia.Robotics.Values.RootFrame.#ctor(Zenrolia.Robotics.IController)"/>
		internal RootToolV1(IController controller, ToolV1Type type) : base(null, type)
		{
			m_controller = controller;
			// The type is passed on explicitly, unlike RootToolV0, so the clone can keep the same
			// ToolV1Type.
			Identifier = new RootIdentifier("tRoot");
		}
		/// <inheritdoc cref="M:Zenrolia.Robotics.Values.RootFrame.Clone"/>
		/// <summary>clone this <see cref="T:Zenrolia.Robotics.Values.Value"/>.</summary>
		/// <returns>the clone of this Value.</returns>
		public override Value Clone()
		{
			// Type is cast back to ToolV1Type so the clone is built with this tool's type; the
			// tool's other state is rebuilt rather than copied.
			return new RootToolV1(Controller, (ToolV1Type) Type);
		}
	}
}
