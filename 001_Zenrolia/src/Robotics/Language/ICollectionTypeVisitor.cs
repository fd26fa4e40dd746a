namespace Zenrolia.Robotics.Language
{
	/// <summary>
	/// Double dispatch over collection types.
	/// </summary>
	public interface ICollectionTypeVisitor
	{
		void visit(ArrayCollectionType x_array);
		void visit(HashtableCollectionType x_array);
	}
}
