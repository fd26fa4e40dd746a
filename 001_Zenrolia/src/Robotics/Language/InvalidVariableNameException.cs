/*
 * Defines an exception for disallowed variable names; it can hold the offending name, exposes it
 * read-only, and carries it through serialization along with the base state.
 */
using System;
using System.Runtime.Serialization;
using System.Security.Permissions;

namespace Zenrolia.Robotics.Language
{
	[Serializable]
	public class InvalidVariableNameException : RoboticsException
	{
		private string m_name;

		public string name => m_name;

		public InvalidVariableNameException()
			: base(lx.com(4913))
		{
		}

		public InvalidVariableNameException(string x_message)
			: base(x_message)
		{
		}

		public InvalidVariableNameException(string x_message, Exception x_inner)
			: base(x_message, x_inner)
		{
		}

		/// <summary>
		/// Only this constructor sets the name; the others leave it null.
		/// </summary>
		public InvalidVariableNameException(string x_name, string x_message)
			: base(x_message)
		{
			m_name = x_name;
		}

		/// <summary>
		/// Restores the base state, then reads the name from the serialized data.
		/// </summary>
		protected InvalidVariableNameException(SerializationInfo x_info, StreamingContext x_context)
			: base(x_info, x_context)
		{
			m_name = x_info.GetString(lx.com(4895));
		}

		[SecurityPermission(SecurityAction.LinkDemand, Flags = SecurityPermissionFlag.SerializationFormatter)]
		public override void GetObjectData(SerializationInfo x_info, StreamingContext x_context)
		{
			// Writes the inherited state first, then adds the name, which may be null.
			base.GetObjectData(x_info, x_context);
			x_info.AddValue(lx.com(4890), m_name);
		}
	}
}
