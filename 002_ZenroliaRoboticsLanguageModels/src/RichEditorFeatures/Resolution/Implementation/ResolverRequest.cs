namespace Zenrolia.Robotics.Language.Models.RichEditorFeatures.Resolution.Implementation
{
    /// <summary>
    /// The <see cref="ResolverRequest"/> reference implementation of the <see cref="IResolverRequest"/> interface.
    /// </summary>
    public class ResolverRequest : IResolverRequest
    {
        public ResolverRequest(ContentProvider.IProgramContext context, Language.Expression expression)
        {
            Context = context;
            Expression = expression;
        }

        public ContentProvider.IProgramContext Context { get; }

        public Language.Expression Expression { get; }
    }
}
