using System;

namespace Zenrolia.Robotics.Language
{
	/// <summary>
	/// Shape of a parameter.
	/// </summary>
	public enum ParameterKind
	{
		Array,
		Hashtable,
		Element,
	}
}
