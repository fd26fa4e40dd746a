using System.Collections.Generic;

namespace Zenrolia.Robotics.Language.Models.RichEditorFeatures.Resolution.Implementation
{
    /// <summary>
    /// The <see cref="ResolverResultCollection"/> reference implementation of the <see cref="IResolverResultCollection"/>
    /// interface.
    /// </summary>
    internal class ResolverResultCollection : List<IResolverResult>, IResolverResultCollection
    {
        public ResolverResultCollection(IEnumerable<IResolverResult> results) : base(results)
        {
        }
    }
}
