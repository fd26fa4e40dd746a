/*
 * Resolves an expression to the symbols it may refer to, drawing on the program context's locals,
 * parameters, constants, data, functions, libraries and programs. Resolve hands the expression to
 * a recursive ExpressionVisitor. Composite expressions first resolve their target with a fresh
 * visitor, then narrow that result or look inside it. Only simple names, member access, element
 * access and invocation are understood; anything else, like a null expression, yields an empty
 * set.
 */
using System;
using System.Linq;
using Zenrolia.Robotics.Language.Models.ContentProvider;
using Zenrolia.Robotics.Language.Models.Language;
using Zenrolia.Robotics.Language.Models.Language.Grammars;
using Zenrolia.Robotics.Language.Models.Types;

namespace Zenrolia.Robotics.Language.Models.RichEditorFeatures.Resolution.Implementation
{
    internal class ValResolver : IResolver
    {
        /// <summary>
        /// The visitor holds only the context, and each visit returns a new result set, so nested
        /// visitors share nothing else.
        /// </summary>
        private class ExpressionVisitor : ValSyntaxVisitor<IResolverResultSet>
        {
            private readonly IProgramContext m_context;

            public ExpressionVisitor(IProgramContext context)
            {
                m_context = context;
            }
            
            /// <summary>
            /// Matching is by exact, case-sensitive name; string.Equals and == behave the same for
            /// strings here. All kinds that match the name are returned, concatenated in this
            /// order: locals, parameters, constants, data, functions, libraries, programs.
            /// </summary>
            public override IResolverResultSet Visit(SimpleName node)
            {
                var local = m_context.Locals.Where(o => string.Equals(o.Name, node.Identifier)).Select(o => new VariableResolverResult(o));
                var param = m_context.Parameters.Where(o => string.Equals(o.Name, node.Identifier)).Select(o => new VariableResolverResult(o));
                var data = m_context.Data.Where(o => o.Name == node.Identifier).Select(o => new VariableResolverResult(o));
                var program = m_context.Programs.Where(o => string.Equals(o.Name, node.Identifier)).Select(o => new ProgramResolverResult(o));
                var constant = m_context.Constants.Where(o => string.Equals(o.Name, node.Identifier)).Select(o => new VariableResolverResult(o));
                var function = m_context.Functions.Where(o => string.Equals(o.Name, node.Identifier)).Select(o => new FunctionResolverResult(o));
                var library = m_context.Libraries.Where(o => o.Name == node.Identifier).Select(o => new LibraryResolverResult(o));

                return new ResolverResultSet(local.Cast<IResolverResult>().Concat(param).Concat(constant).Concat(data).Concat(function).Concat(library).Concat(program));
            }

            public override IResolverResultSet Visit(MemberAccess node)
            {
                switch (node.Operator)
                {
                    // Dot access resolves the target, takes its first variable result, and looks
                    // for a field of that variable's type with the member's name. If a is a local
                    // whose type has field x, then a.x yields one public ValData named x with that
                    // field's type.
                    case MemberAccessOperator.Dot:
                    {
                        var target = node.Target;
                        if (target == null)
                        {
                            return new ResolverResultSet();
                        }

                        var visitor = new ExpressionVisitor(m_context);
                        // A target that resolves only to a program, function or library gives an
                        // empty set, because only a variable's type has fields.
                        var resolver = target.Accept(visitor).Results.OfType<IVariableResolverResult>().FirstOrDefault();
                        if (resolver == null)
                        {
                            return new ResolverResultSet();
                        }

                        var field = resolver.Variable.Type.Fields.Where(o => string.Equals(o.Name, node.Member)).Select(o => new VariableResolverResult(new ValData(o.Name, o.Type, Accessibility.Public))).FirstOrDefault();
                        if (field == null)
                        {
                            return new ResolverResultSet();
                        }

                        return new ResolverResultSet(field);
                    }

                    // Colon access treats the target as a library. If the target does not resolve
                    // to one, only the context's FunctionsForLibrary are searched by member name.
                    // Otherwise the library's data, those same context functions and the library's
                    // programs are searched.
                    case MemberAccessOperator.Colon:
                    {
                        var target = node.Target;
                        if (target == null)
                        {
                            return new ResolverResultSet();
                        }

                        var visitor = new ExpressionVisitor(m_context);
                        var resolver = target.Accept(visitor).Results.OfType<ILibraryResolverResult>().FirstOrDefault();

                        var functions = m_context.FunctionsForLibrary.Select(o => new FunctionResolverResult(o));

                        if (resolver?.Library == null)
                        {
                            return new ResolverResultSet(functions.Where(o => o.Name == node.Member));
                        }

                        var library = resolver.Library;

                        var datas = library.Datas.Select(o => new VariableResolverResult(o));
                        var programs = library.Programs.Select(o => new ProgramResolverResult(o));

                        return new ResolverResultSet(datas.Cast<IResolverResult>().Concat(functions).Concat(programs).Where(o => o.Name == node.Member));
                    }

                    default:
                        throw new ArgumentOutOfRangeException();
                }
            }

            /// <summary>
            /// Element access yields a new result for the indexed variable itself, so a[i] resolves
            /// to the variable a. No element type is derived.
            /// </summary>
            public override IResolverResultSet Visit(ElementAccess node)
            {
                var target = node.Target;
                if (target == null)
                {
                    return new ResolverResultSet();
                }

                var visitor = new ExpressionVisitor(m_context);
                var resolver = target.Accept(visitor).Results.OfType<IVariableResolverResult>().FirstOrDefault();
                if (resolver == null)
                {
                    return new ResolverResultSet();
                }

                return new ResolverResultSet(new VariableResolverResult(resolver.Variable));
            }

            /// <summary>
            /// Invocation keeps only the program and function results of its target. If a name is
            /// both a local and a function, calling it yields just the function.
            /// </summary>
            public override IResolverResultSet Visit(ExpressionInvocation node)
            {
                var target = node.Target;
                if (target == null)
                {
                    return new ResolverResultSet();
                }

                var visitor = new ExpressionVisitor(m_context);
                return new ResolverResultSet(target.Accept(visitor).Results.Where(o => o is IProgramResolverResult || o is IFunctionResolverResult));
            }

            protected override IResolverResultSet DefaultVisit(IValAstNode node)
            {
                return new ResolverResultSet();
            }
        }

        /// <summary>
        /// A null expression, or a visit that returns null, gives an empty result set instead of
        /// null.
        /// </summary>
        public IResolverResultSet Resolve(IResolverRequest request)
        {
            var visitor = new ExpressionVisitor(request.Context);
            var enumerable = request.Expression?.Accept(visitor);
            return enumerable ?? new ResolverResultSet();
        }
    }
}
