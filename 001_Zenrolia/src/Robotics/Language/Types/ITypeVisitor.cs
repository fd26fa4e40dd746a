namespace Zenrolia.Robotics.Language.Types
{
    /// <summary>
    /// Double dispatch over type kinds.
    /// </summary>
    public interface ITypeVisitor
    {
		void Visit(RoboticsType type);
		void Visit(SystemStructType type);
		void Visit(StructType type);
	    void Visit(GeometricType type);
		void Visit(IoType type);
		void Visit(SimpleType type);
		void Visit(EnumType type);
		/// <summary>
		/// Called for types that could not be resolved.
		/// </summary>
		void Visit(UnresolvedType type);
    }
}
