namespace Zenrolia.Robotics.Language.Types
{
    /// <summary>
    /// Double dispatch over simple types.
    /// </summary>
    public interface ISimpleTypeVisitor
    {
		void Visit(NumType type);
		void Visit(StringType type);
		void Visit(BooleanType type);
		void Visit(EnumType type);
    }
}
