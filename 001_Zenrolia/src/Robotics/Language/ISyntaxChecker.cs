using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;

namespace Zenrolia.Robotics.Language
{
	/// <summary>
	/// Checks the syntax of the given applications.
	/// </summary>
	public interface ISyntaxChecker
	{
	    /// <summary>
	    /// Honor cancellationToken, since a check may cover many applications.
	    /// </summary>
	    Task CheckSyntaxAsync(IEnumerable<VALApplication> applications, CancellationToken cancellationToken);
	}
}
