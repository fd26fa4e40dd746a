/*
 * The symbols the syntax-tree nodes stand for, which quick info describes (ValQuickInfoItemVisitor): names, member
 * accesses and invocations are looked up through the resolver, constants among the language's constants.
 */
using System.Linq;
using Zenrolia.Robotics.Language.Models.ContentProvider;
using Zenrolia.Robotics.Language.Models.Language.Extended;
using Zenrolia.Robotics.Language.Models.RichEditorFeatures.Resolution;
using Zenrolia.Robotics.Language.Models.RichEditorFeatures.Resolution.Implementation;
using Zenrolia.Robotics.Language.Models.Types;

namespace Zenrolia.Robotics.Language.Models.Language
{
    public partial class SimpleName : ISymbolProvider
    {
        ISymbol ISymbolProvider.GetSymbol(IProgramContext programContext) => SymbolProviders.Resolve(this, programContext);
    }

    public partial class ExpressionInvocation : ISymbolProvider
    {
        ISymbol ISymbolProvider.GetSymbol(IProgramContext programContext) => SymbolProviders.Resolve(this, programContext);
    }

    public partial class MemberAccess : ISymbolProvider
    {
        /// <summary>
        /// A field for "x.field" (of the type of what x resolves to), else what the resolver finds ("lib:name").
        /// </summary>
        ISymbol ISymbolProvider.GetSymbol(IProgramContext programContext)
        {
            if (Operator != MemberAccessOperator.Dot)
            {
                return SymbolProviders.Resolve(this, programContext);
            }

            var target = new ValResolver().Resolve(new ResolverRequest(programContext, Target)).Results.OfType<IVariableResolverResult>().FirstOrDefault();
            return target?.Variable.Type?.Fields.FirstOrDefault(o => o.Name == Member);
        }
    }

    public partial class ConstantLiteral : ISymbolProvider
    {
        ISymbol ISymbolProvider.GetSymbol(IProgramContext programContext) => programContext.Constants.FirstOrDefault(o => o.Name == Value);
    }

    internal static class SymbolProviders
    {
        /// <summary>
        /// The symbol of the first result the resolver finds for <paramref name="expression"/>, or null.
        /// </summary>
        public static ISymbol Resolve(Expression expression, IProgramContext programContext)
        {
            return new ValResolver().Resolve(new ResolverRequest(programContext, expression)).Results
                .Select(o => (o as IVariableResolverResult)?.Variable
                             ?? (ISymbol)(o as IProgramResolverResult)?.Program
                             ?? (ISymbol)(o as IFunctionResolverResult)?.Function
                             ?? (o as ILibraryResolverResult)?.Library)
                .FirstOrDefault(o => o != null);
        }
    }
}
