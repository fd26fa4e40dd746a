namespace Zenrolia.Robotics.Language.Values
{
    /// <summary>
    /// Double dispatch over V1 I/O values.
    /// </summary>
    public interface IIoV1ValueVisitor
    {
		void Visit(AioV1 value);
		void Visit(DioV1 value);
		void Visit(SioV1 value);
    }
}
