namespace Zenrolia.Robotics.Language.Values
{
    /// <summary>
    /// Double dispatch over father kinds.
    /// </summary>
    public interface IFatherVisitor
    {
		void Visit(Tool value);
		void Visit(Frame value);
		void Visit(ExternFather value);
    }
}
