namespace Zenrolia.Robotics.Language
{
    /// <summary>
    /// Double dispatch over library kinds.
    /// </summary>
    public interface IVALLibraryVisitor
    {
        void visit(VALLibrary x_library);
        void visit(VALLibrary2 x_local);
    }
}
