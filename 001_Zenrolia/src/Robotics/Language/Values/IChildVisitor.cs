namespace Zenrolia.Robotics.Language.Values
{
    /// <summary>
    /// Double dispatch over child kinds.
    /// </summary>
    public interface IChildVisitor
    {
		void Visit(Father value);
		void Visit(PointBase value);
		void Visit(ExternChild value);
    }
}
