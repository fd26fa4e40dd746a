namespace Zenrolia.Robotics.Language.Types
{
    /// <summary>
    /// Double dispatch over geometric types.
    /// </summary>
    public interface IGeometricTypeVisitor
    {
		void Visit(PointType type);
		void Visit(FrameType type);
		void Visit(ToolType type);
    }
}
