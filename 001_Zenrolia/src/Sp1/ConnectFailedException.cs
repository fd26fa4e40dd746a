/*
 * Signals a failed connection to a remote host, building on the robotics library's base exception
 * and optionally holding a ConnectFailedCode. Constructors follow the standard exception patterns,
 * and the serialization pair adds the code to the base exception state.
 */
using System;
using System.Security.Permissions;
using System.Runtime.Serialization;

namespace Zenrolia.Sp1
{
    /// <summary>
    ///     
    ///Exception for a Connection object connection failure when
    ///attempting to connect to the remote host.
    /// </summary>
    [Serializable]
    public class ConnectFailedException : Robotics.RoboticsException, ISerializable
    {
        /// <summary>
        /// Keeps the enum's default value unless a code-taking constructor sets it.
        /// </summary>
        private ConnectFailedCode failedCode;

        /// <summary>
        /// Without a message, the text comes from a resource lookup instead of null.
        /// </summary>
        public ConnectFailedException() : base(resources.GetString("serror_connect_err", 8636, "generic communication failure"))
        {
        }

        public ConnectFailedException(String x_msg) : base(x_msg)
        {
        }

        public ConnectFailedException(ConnectFailedCode x_code, String x_msg) : base(x_msg)
        {
            this.failedCode = x_code;
        }

        public ConnectFailedException(String x_message, Exception x_inner) : base(x_message, x_inner)
        {
        }

        public ConnectFailedException(ConnectFailedCode x_code, String x_message, Exception x_inner) : base(x_message, x_inner)
        {
            this.failedCode = x_code;
        }

        /// <summary>
        /// The formatter calls this on deserialization, and the base restores message and inner
        /// exception before the code is read.
        /// </summary>
        protected ConnectFailedException(SerializationInfo x_info, StreamingContext x_context) : base(x_info, x_context)
        {
            if (x_info == null)
                throw new ArgumentNullException("info");
            this.failedCode = (ConnectFailedCode) x_info.GetValue("code", typeof(ConnectFailedCode));
        }

        [SecurityPermission(SecurityAction.LinkDemand, Flags=SecurityPermissionFlag.SerializationFormatter)]
        public override void GetObjectData(SerializationInfo x_info, StreamingContext x_context)
        {
            base.GetObjectData(x_info, x_context);
            // Base data goes in first so the standard exception fields travel with the code.
            x_info.AddValue("code", this.failedCode);
        }

        /// <summary>
        ///         The internal error code of the connection failure.
        /// </summary>
        public ConnectFailedCode code
        {
            get
            {
                return this.failedCode;
            }
        }
    }
}
