using System.Collections.Generic;


namespace Zenrolia.Robotics.Language.Serialization
{
	/// <summary>
	/// Program file reader and writer for version 0.
	/// </summary>
	public interface IPgxSerializerV0
	{
        VALProgramContainer Load(string path, IList<Types.RoboticsType> types);

        /// <summary>
        /// The encoding is supplied by the caller, usually from the controller compatibility.
        /// </summary>
        void Save(VALProgramContainer programContainer, string fullPath, System.Text.Encoding encoding);
	}
}
