/*
 * Holds resolver results. Every constructor copies its input into a new ResolverResultCollection,
 * and the parameterless one gives an empty set. The Results reference itself is fixed once the
 * object is constructed.
 */
using System.Linq;
using System.Collections.Generic;

namespace Zenrolia.Robotics.Language.Models.RichEditorFeatures.Resolution.Implementation
{
    /// <summary>
    /// The <see cref="ResolverResultSet"/> reference implementation of the <see cref="IResolverResultSet"/> interface.
    /// </summary>
    public class ResolverResultSet : IResolverResultSet
    {
        public ResolverResultSet() : this(Enumerable.Empty<IResolverResult>())
        {
        }

        public ResolverResultSet(params IResolverResult[] results)
        {
            Results = new ResolverResultCollection(results);
        }

        public ResolverResultSet(IEnumerable<IResolverResult> results)
        {
            Results = new ResolverResultCollection(results);
        }

        public IResolverResultCollection Results { get; }
    }
}
