using System.Xml.Schema;
using System.ComponentModel;

using Zenrolia.Robotics.Language.Types;
using Zenrolia.Robotics.Collections;
using Zenrolia.Robotics.Language.Values;

namespace Zenrolia.Robotics.Language 
{
    /// <summary>
    /// Named language symbol that belongs to an application.
    /// </summary>
    public interface IIdentifier : INotifyPropertyChanged
    {
        string Name { get; }
        VALApplication Application { get; }

        /// <summary>
        /// Double dispatch through IIdentifierVisitor.
        /// </summary>
        void Accept(IIdentifierVisitor visitor);
    }
}
