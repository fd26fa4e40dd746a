/*
 * Serializable exception derived from CustomSoapException, adding no state of its own.
 */
using System.Runtime.Serialization;

namespace Zenrolia.Robotics.Soap.Proxies
{
    /// <summary>
    /// The exception that is thrown when the controller software version isn't managed by the soap server
    /// </summary>
    [System.Serializable]
    public class SoapVersionNotManagedException : CustomSoapException
    {
        /// <summary>
        /// Hands the message directly to the base class.
        /// </summary>
        public SoapVersionNotManagedException(string message) : base(message)
        {
        }

        /// <summary>
        /// Deserialization constructor that lets the serializer rebuild the exception, with the
        /// base class reading the stored data.
        /// </summary>
        protected SoapVersionNotManagedException(SerializationInfo info, StreamingContext context) : base(info, context)
        {

        }
    }
}
