using Zenrolia.Robotics.Language.Values;

namespace Zenrolia.Robotics.Language
{
    /// <summary>
    /// Double dispatch over identifier kinds; a new kind needs a Visit overload here.
    /// </summary>
    public interface IIdentifierVisitor
    {
        void Visit(RootIdentifier id);
        void Visit(SystemFieldIdentifier id);
        void Visit(ValueIdentifier id);
        void Visit(DataIdentifier id);
        /// <summary>
        /// Called for proxy identifiers.
        /// </summary>
        void Visit(ProxyBaseIdentifier id);
        void Visit(ExternIdentifier id);
        void Visit(FieldIdentifier id);
    }
}
