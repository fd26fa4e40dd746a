/*
 * Exception for a missing application: the constructor taking a name feeds it into a translated
 * message and stores it, while the protected constructor and GetObjectData move that name through
 * serialization.
 */
using System;
using System.Runtime.Serialization;
using System.Security.Permissions;
namespace Zenrolia.Robotics {
	[Serializable]
	public class ApplicationNotFoundException : RoboticsException {
		private string _applicationName;
		/// <summary>
		/// Leaves _applicationName null, so applicationName returns null.
		/// </summary>
		public ApplicationNotFoundException() {
		}
		/// <summary>
		/// The name stays null here as well; only the message and inner exception are set.
		/// </summary>
		public ApplicationNotFoundException(string x_message, Exception x_innerException) : base(x_message, x_innerException) {
		}
		public ApplicationNotFoundException(string applicationName) : base(TranslationManager.Translate(lx.com(12975), new object[] {
				applicationName
			})) {
			this._applicationName = applicationName;
		}
		/// <summary>
		/// Called during deserialization; the base restores the message first, then the name is
		/// read.
		/// </summary>
		protected ApplicationNotFoundException(SerializationInfo x_info, StreamingContext x_context) : base(x_info, x_context) {
			this._applicationName = x_info.GetString(lx.com(12941));
		}
		public string applicationName {
			get {
				return this._applicationName;
			}
		}
		[SecurityPermission(SecurityAction.Demand, SerializationFormatter=true)]
		public override void GetObjectData(SerializationInfo x_info, StreamingContext x_context) {
			// Base data goes in first so the base constructor can restore it.
			base.GetObjectData(x_info, x_context);
			x_info.AddValue(lx.com(12925), this._applicationName);
		}
	}
}
