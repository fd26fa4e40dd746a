/*
 * Holds one routine parameter's type name, kind, by-reference flag and rank as a mutable value,
 * and defines value equality over those four fields. Equals compares the fields, GetHashCode
 * combines them so that equal values hash alike, and the == and != operators pass on to Equals.
 */
using System;
using System.Diagnostics.CodeAnalysis;

namespace Zenrolia.Robotics.Language
{
	/// <summary>
	/// Struct to hold a VAL prototype parameter.
	/// </summary>
	public struct VALPrototypeParameter

	{
		/// <summary>
		/// Gets or sets the type of this parameter.
		/// </summary>
		public string type
		{
			// A default-constructed parameter has a null type, which both Equals and GetHashCode
			// accept.
			get;
			set;
		}

		/// <summary>
		/// Gets or sets the kind of this parameter.
		/// </summary>
		public VALPrototypeParameterKind kind
		{
			get;
			set;
		}

		/// <summary>
		/// Gets or sets whether this parameter is a reference to something.
		/// eg. reference to string `ref_str`
		/// </summary>
		public bool byReference
		{
			get;
			set;
		}

		/// <summary>
		/// Gets or sets the rank of this parameter.
		/// eg. 3 for `int param_name[3]`
		/// </summary>
		public int rank
		{
			get;
			set;
		}

		/// <summary>
		/// Implement Equals as specified in https://msdn.microsoft.com/en-us/library/ms182358.aspx.
		/// </summary>
		/// <param name="x_obj">The x object.</param>
		/// <returns><c>true</c> if the specified object is equal to this instance; otherwise, <c>false</c>.</returns>
		public override bool Equals(object x_obj)
		{
			// Any other runtime type, such as a boxed int, counts as unequal here instead of
			// causing an invalid cast on the next line.
			if (x_obj == null || GetType() != x_obj.GetType())
			{
				return false;
			}

			VALPrototypeParameter lr_param = (VALPrototypeParameter)x_obj;
			// The static String.Equals treats two null type names as equal, and the ordinal
			// comparison is case-sensitive, so "int" and "INT" differ.
			return String.Equals(lr_param.type, type, StringComparison.Ordinal) &&
				lr_param.kind == kind &&
				lr_param.byReference == byReference &&
				lr_param.rank == rank;
		}

		/// <summary>
		/// Implement GetHashCode as specified in https://msdn.microsoft.com/en-us/library/ms182358.aspx.
		/// </summary>
		/// <returns>A <see cref="T:System.Int32" /> containing the hash code for this instance.</returns>
		public override int GetHashCode()
		{
			// XOR of the field hashes, with a null type contributing 0 and rank used as is. For
			// example, a null type, kind hash k, byReference false (0) and rank 3 give k ^ 3.
			return (type == null ? 0 : type.GetHashCode()) ^ kind.GetHashCode() ^ byReference.GetHashCode() ^ rank;
		}

		/// <summary>
		/// Implements the == (equality) operator. See https://msdn.microsoft.com/en-us/library/ms131187.aspx.
		/// </summary>
		/// <param name="x_param1">The first param.</param>
		/// <param name="x_param2">The second param.</param>
		/// <returns>
		/// The result of the operator.
		/// </returns>
		public static bool operator ==(VALPrototypeParameter x_param1, VALPrototypeParameter x_param2)
		{
			if (((Object)x_param1) == ((Object)x_param2))
			{
				return true;
			}
			if (((Object)x_param1) == null || ((Object)x_param2) == null)
			{
				return false;
			}
			return x_param1.Equals(x_param2);
		}

		/// <summary>
		/// Implements the != (inequality) operator. See https://msdn.microsoft.com/en-us/library/2c8y11ha.aspx.
		/// </summary>
		/// <param name="x_param1">The first param.</param>
		/// <param name="x_param2">The second param.</param>
		/// <returns>
		/// The result of the operator.
		/// </returns>
		public static bool operator !=(VALPrototypeParameter x_param1, VALPrototypeParameter x_param2)
		{
			// Defined as the negation of ==, so the two operators always give opposite results.
			return !(x_param1 == x_param2);
		}
	}
}
