using System.Collections.Generic;
using System.Text;
using System.Xml.Schema;

using Zenrolia.Robotics.Language.Types;
using Zenrolia.Robotics.Language.Values;
using Zenrolia.Robotics.Collections;
using Zenrolia.Robotics.Arms;

namespace Zenrolia.Robotics.Language.Serialization
{
    /// <summary>
    /// Program file reader and writer for version 1.
    /// </summary>
    public interface IPgxSerializerV1
    {
        /// <summary>
        /// types are needed to resolve the names of declared types.
        /// </summary>
        VALProgramContainer Load(string fullPath, IList<Types.RoboticsType> types);
        /// <summary>
        /// Writes the file with the given encoding.
        /// </summary>
        void Save(VALProgramContainer container, string fullPath, System.Text.Encoding encoding);
    }
}
