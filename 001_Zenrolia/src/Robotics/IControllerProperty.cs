using System.Xml.Linq;

using Zenrolia.IO;
using Zenrolia.IO.Path;
using Zenrolia.Robotics.IO;


namespace Zenrolia.Robotics
{
    /// <summary>
    /// Controller setting that round-trips through XML.
    /// </summary>
    public interface IControllerProperty
    {
		bool IsModified { get; set; }
        void Load(XElement elt);
        XElement Save();
        /// <summary>
        /// Copies the state of value into this instance.
        /// </summary>
        void Clone(IControllerProperty value);
	}
}
