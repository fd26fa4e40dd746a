/*
 * Declares a CustomSoapException subtype that adds no state or behaviour.
 */
namespace Zenrolia.Robotics.Soap.Exceptions {
    public class SchedulingModeException : CustomSoapException {
        /// <summary>
        /// The base class's parameterless constructor runs implicitly.
        /// </summary>
        public SchedulingModeException() {  }
    }
}
