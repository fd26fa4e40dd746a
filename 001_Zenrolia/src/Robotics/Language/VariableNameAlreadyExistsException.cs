/*
 * Defines the error raised when a variable is given a name already used by another. The exception
 * can carry the clashing name, and it writes that name into serialization data and reads it back
 * under the key "name", so the name survives when the exception is serialized.
 */
using System;
using System.Security.Permissions;
using System.Text;
using System.Runtime.Serialization;

namespace Zenrolia.Robotics.Language
{
    /// <summary>
    /// Exception thrown when a variable is assigned a name that is already used by another.
    /// </summary>
    [Serializable]
    public class VariableNameAlreadyExistsException : RoboticsException
    {
        // Properties
        private string m_name;
        /// <summary>
        /// This is null unless the instance was built with the name-and-message constructor or
        /// restored from serialized data.
        /// </summary>
        public string name => m_name;

        /// <summary>
        /// Constructor.
        /// </summary>
        public VariableNameAlreadyExistsException() : base("Variable name already exists")
        {
        }

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="x_message"></param>
        public VariableNameAlreadyExistsException(string x_message) : base(x_message)
        {

        }

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="x_message"></param>
        /// <param name="x_inner"></param>
        public VariableNameAlreadyExistsException(string x_message, Exception x_inner) : 
            base(x_message, x_inner)
        {

        }
        /// <summary>
        /// The name comes first and the message second, so calls with two strings must keep that
        /// order.
        /// </summary>
        public VariableNameAlreadyExistsException(string x_name, string x_message) : base(x_message)
        {
            m_name = x_name;
        }

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="x_info"></param>
        /// <param name="x_context"></param>
        protected VariableNameAlreadyExistsException(SerializationInfo x_info, StreamingContext x_context) : base(x_info, x_context)
        {
            // The key "name" must match the one written in GetObjectData, or deserialization
            // cannot find the value.
            m_name = x_info.GetString("name");
        }

        /// <summary>
        /// Only callers granted the serialization formatter permission may link to this override.
        /// </summary>
        [SecurityPermissionAttribute(SecurityAction.LinkDemand, Flags = SecurityPermissionFlag.SerializationFormatter)]
        public override void GetObjectData(SerializationInfo x_info, StreamingContext x_context)
        {
            // The base data is written first, and the clashing name is then added next to it.
            base.GetObjectData(x_info, x_context);
            // A null name is stored as it is and read back as null by the serialization
            // constructor.
            x_info.AddValue("name", m_name);
        }
    }
}
