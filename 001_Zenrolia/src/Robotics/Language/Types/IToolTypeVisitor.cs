namespace Zenrolia.Robotics.Language.Types
{
    /// <summary>
    /// Double dispatch over the tool type versions.
    /// </summary>
    public interface IToolTypeVisitor
    {
		void Visit(ToolV0Type type);
		void Visit(ToolV1Type type);
    }
}
