namespace Zenrolia.Robotics.Language.Types
{
    /// <summary>
    /// I/O type routed to the IoV0 overload of the I/O visitor.
    /// </summary>
    [System.Serializable]
    public abstract class IoV0Type : IoType
    {
        #region Constructors

        protected IoV0Type(string name) : base(name)
        {
        }

        #endregion

        #region Methods

        public override void Accept(IIoTypeVisitor visitor)
        {
            visitor.Visit(this);
        }

        #endregion
    }
}
