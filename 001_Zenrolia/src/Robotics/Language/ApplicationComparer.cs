/*
 * Treats two VAL3 applications as equal when they share a controller and their logical full paths
 * match ignoring case. Hashing uses only that path, so any two applications that compare equal
 * here also hash alike.
 */
using System;
using System.Collections.Generic;

namespace Zenrolia.Robotics.Language
{
	/// <summary>	Comparer for VAL3 applications. </summary>
	public class ApplicationComparer : EqualityComparer<VALApplication>
	{
		public override bool Equals(VALApplication x_app1, VALApplication x_app2)
		{
			bool sameController = object.Equals(x_app1.applicationFactory.Controller, x_app2.applicationFactory.Controller);
			bool result;
			if (sameController)
			{
				// Special case to handle VAL3 applications path.
				result = StringComparer.OrdinalIgnoreCase.Equals(x_app1.path.logicalFullPath, x_app2.path.logicalFullPath);
			}
			else
			{
				// Here sameController is false, so different controllers never compare equal.
				result = sameController;
			}
			return result;
		}

		public override int GetHashCode(VALApplication x_application)
		{
			return StringComparer.OrdinalIgnoreCase.GetHashCode(x_application.path.logicalFullPath);
		}
	}
}
