namespace Zenrolia.Robotics.Language.Values
{
    /// <summary>
    /// Double dispatch over system structures.
    /// </summary>
    public interface ISystemStructVisitor
    {
        void Visit(Trsf value);
        void Visit(MDesc value);
        void Visit(Joint value);
		void Visit(Child value);
		void Visit(AnthroConfig value);
		void Visit(ScaraConfig value);
    }
}
