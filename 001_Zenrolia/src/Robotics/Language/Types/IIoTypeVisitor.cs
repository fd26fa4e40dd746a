namespace Zenrolia.Robotics.Language.Types
{
    /// <summary>
    /// Double dispatch over the I/O type versions.
    /// </summary>
    public interface IIoTypeVisitor
    {
		void Visit(IoV0Type type);
		void Visit(IoV1Type type);
    }
}
