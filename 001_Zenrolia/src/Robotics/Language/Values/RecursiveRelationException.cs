using System;
using System.Runtime.Serialization;
using System.Security.Permissions;

namespace Zenrolia.Robotics.Language.Values
{
	/// <summary>
	/// Exception that is thrown if an <see cref="IAcceptVisitor"/> node may not
	/// be visited by the <see cref="ChildManagementVisitor"/> due to relations
	/// references to this node from its children.
	/// </summary>
	[Serializable]
	public class RecursiveRelationException : RoboticsException
	{
		/// <inheritdoc />
		public RecursiveRelationException()
		{ }

		/// <inheritdoc />
		public RecursiveRelationException(string x_message)
			: base(x_message)
		{ }

		/// <inheritdoc />
		public RecursiveRelationException(string x_message, Exception x_inner)
			: base(x_message, x_inner)
		{ }

		/// <inheritdoc />
		protected RecursiveRelationException(SerializationInfo x_info, StreamingContext x_context)
			: base(x_info, x_context)
		{ }

		/// <inheritdoc />
		[SecurityPermission(SecurityAction.LinkDemand, Flags = SecurityPermissionFlag.SerializationFormatter)]
		public override void GetObjectData(SerializationInfo x_info, StreamingContext x_context)
		{ base.GetObjectData(x_info, x_context); }
	}
}
