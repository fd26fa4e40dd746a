using System;

namespace Zenrolia.Robotics.Language
{
    /// <summary>
    /// A library of the application formats 1 and 2, which name the version they use.
    /// </summary>
    [Serializable]
    public class VALLibrary2 : VALLibrary
    {
        public VALLibrary2(string name, ILibraryNodePath path, bool readOnly, string version)
            : base(name, path, readOnly)
        {
            this.version = version;
        }

        public override void accept(IVALLibraryVisitor x_visitor)
        {
            if (x_visitor == null)
                throw new ArgumentNullException(nameof(x_visitor));
            x_visitor.visit(this);
        }
    }
}
