/*
 * Provides two base visitors over the VAL syntax tree. The first runs for side effects and returns
 * nothing; the generic form returns a value of T from every Visit method. Each node kind has its
 * own Visit overload, and C# picks the overload at compile time from the argument's static type.
 * Every overload only forwards to DefaultVisit, so a derived visitor overrides the kinds it cares
 * about and lets DefaultVisit cover the rest. Neither class walks into child nodes, so any
 * traversal has to be written in the overrides, and any state a pass collects lives in the derived
 * class.
 */
namespace Zenrolia.Robotics.Language.Models.Language.Grammars
{
    /// <summary>
    /// Abstract class for a language visitor
    /// </summary>
    public abstract class ValSyntaxVisitor
    {
        /// <summary>
        /// Default behavior for language visitor
        /// </summary>
        /// <param name="node">Ast node to visit</param>
        protected virtual void DefaultVisit(IValAstNode node)
        {
        }

        /// <summary>
        /// Visit function for BinaryExpression node
        /// </summary>
        /// <param name="node">Node to visit</param>
        public virtual void Visit(BinaryExpression node)
        {
            // The base version does nothing beyond DefaultVisit, so the operands of this
            // expression are reached only if an override visits them itself.
            DefaultVisit(node);
        }

        /// <summary>
        /// Visit function for CallStatement node
        /// </summary>
        /// <param name="node">Node to visit</param>
        public virtual void Visit(CallStatement node)
        {
            // Every overload routes through the one protected hook, so a derived visitor can give
            // all the node kinds it does not override the same handling in a single place.
            DefaultVisit(node);
        }

        /// <summary>
        /// Visit function for CaseSection node
        /// </summary>
        /// <param name="node">Node to visit</param>
        public virtual void Visit(CaseSection node)
        {
            // An override of this method replaces the call to DefaultVisit. It keeps the default
            // handling only if it also calls base.Visit.
            DefaultVisit(node);
        }

        /// <summary>
        /// Visit function for CommentStatement node
        /// </summary>
        /// <param name="node">Node to visit</param>
        public virtual void Visit(CommentStatement node)
        {
            // DefaultVisit receives the node as IValAstNode, so a shared override there has to
            // test the runtime type if it needs to treat kinds differently.
            DefaultVisit(node);
        }

        /// <summary>
        /// Visit function for DefaultCaseSection node
        /// </summary>
        /// <param name="node">Node to visit</param>
        public virtual void Visit(DefaultCaseSection node)
        {
            // For an argument typed as DefaultCaseSection, this overload is chosen rather than the
            // CaseSection one, so overriding CaseSection alone leaves these nodes on the default
            // path.
            DefaultVisit(node);
        }

        /// <summary>
        /// Visit function for DoStatement node
        /// </summary>
        /// <param name="node">Node to visit</param>
        public virtual void Visit(DoStatement node)
        {
            // No Visit overload takes IValAstNode, so a node held only through that interface has
            // to be cast to its concrete type before Visit can be called.
            DefaultVisit(node);
        }

        /// <summary>
        /// Visit function for ElementAccess node
        /// </summary>
        /// <param name="node">Node to visit</param>
        public virtual void Visit(ElementAccess node)
        {
            // With this class's empty DefaultVisit, visiting this node has no effect at all until
            // a derived class adds one.
            DefaultVisit(node);
        }

        /// <summary>
        /// Visit function for ElseIfSection node
        /// </summary>
        /// <param name="node">Node to visit</param>
        public virtual void Visit(ElseIfSection node)
        {
            // ElseIfSection has its own overload, so whatever a visitor does for IfStatement does
            // not apply to these nodes unless an override passes them here.
            DefaultVisit(node);
        }

        /// <summary>
        /// Visit function for ExpressionStatement node
        /// </summary>
        /// <param name="node">Node to visit</param>
        public virtual void Visit(ExpressionStatement node)
        {
            // Nothing is returned, so a pass built on this class has to store what it finds in
            // fields of the derived visitor.
            DefaultVisit(node);
        }

        /// <summary>
        /// Visit function for ForStatement node
        /// </summary>
        /// <param name="node">Node to visit</param>
        public virtual void Visit(ForStatement node)
        {
            DefaultVisit(node);
        }

        /// <summary>
        /// Visit function for ExpressionInvocation node
        /// </summary>
        /// <param name="node">Node to visit</param>
        public virtual void Visit(ExpressionInvocation node)
        {
            // ExpressionInvocation and CallStatement are separate overloads. A pass interested in
            // both must override both or handle them together in DefaultVisit.
            DefaultVisit(node);
        }

        /// <summary>
        /// Visit function for IfStatement node
        /// </summary>
        /// <param name="node">Node to visit</param>
        public virtual void Visit(IfStatement node)
        {
            DefaultVisit(node);
        }

        /// <summary>
        /// Visit function for MemberAccess node
        /// </summary>
        /// <param name="node">Node to visit</param>
        public virtual void Visit(MemberAccess node)
        {
            // MemberAccess and ElementAccess each fall back here on their own, so a derived
            // visitor may override one and leave the other to DefaultVisit.
            DefaultVisit(node);
        }

        /// <summary>
        /// Visit function for NumericLiteral node
        /// </summary>
        /// <param name="node">Node to visit</param>
        public virtual void Visit(NumericLiteral node)
        {
            // NumericLiteral, StringLiteral, StructLiteral, ConstantLiteral and EmptyLiteral all
            // reach DefaultVisit unless each one is overridden separately.
            DefaultVisit(node);
        }

        /// <summary>
        /// Visit function for ParenthesisExpression node
        /// </summary>
        /// <param name="node">Node to visit</param>
        public virtual void Visit(ParenthesisExpression node)
        {
            // The inner expression of the parentheses is not visited by this default, so an
            // override that needs it has to visit it explicitly.
            DefaultVisit(node);
        }

        /// <summary>
        /// Visit function for SimpleName node
        /// </summary>
        /// <param name="node">Node to visit</param>
        public virtual void Visit(SimpleName node)
        {
            DefaultVisit(node);
        }
        /// <summary>
        /// Visit function for ReturnStatement node
        /// </summary>
        /// <param name="node">Node to visit</param>
        public virtual void Visit(ReturnStatement node)
        {
            DefaultVisit(node);
        }

        /// <summary>
        /// Visit function for PrintStatement node
        /// </summary>
        /// <param name="node">Node to visit</param>
        public virtual void Visit(PrintStatement node)
        {
            DefaultVisit(node);
        }

        /// <summary>
        /// Visit function for RoutineBody node
        /// </summary>
        /// <param name="node">Node to visit</param>
        public virtual void Visit(RoutineBody node)
        {
            // An override here sees the routine body as one node. The statements it holds get
            // their own handling only if the override visits them.
            DefaultVisit(node);
        }

        /// <summary>
        /// Visit function for StringLiteral node
        /// </summary>
        /// <param name="node">Node to visit</param>
        public virtual void Visit(StringLiteral node)
        {
            DefaultVisit(node);
        }

        /// <summary>
        /// Visit function for StructLiteral node
        /// </summary>
        /// <param name="node">Node to visit</param>
        public virtual void Visit(StructLiteral node)
        {
            DefaultVisit(node);
        }

        /// <summary>
        /// Visit function for TaskCreateStatement node
        /// </summary>
        /// <param name="node">Node to visit</param>
        public virtual void Visit(TaskCreateStatement node)
        {
            // TaskCreateStatement and TaskCreateSyncStatement have separate overloads, so
            // overriding one leaves the other on the default path.
            DefaultVisit(node);
        }

        /// <summary>
        /// Visit function for UnaryExpression node
        /// </summary>
        /// <param name="node">Node to visit</param>
        public virtual void Visit(UnaryExpression node)
        {
            DefaultVisit(node);
        }

        /// <summary>
        /// Visit function for SwitchStatement node
        /// </summary>
        /// <param name="node">Node to visit</param>
        public virtual void Visit(SwitchStatement node)
        {
            // Nothing under the switch is visited by this default. A pass over its sections must
            // call Visit on each one from its override.
            DefaultVisit(node);
        }

        /// <summary>
        /// Visit function for WhileStatement node
        /// </summary>
        /// <param name="node">Node to visit</param>
        public virtual void Visit(WhileStatement node)
        {
            DefaultVisit(node);
        }

        /// <summary>
        /// Visit function for TaskCreateSyncStatement node
        /// </summary>
        /// <param name="node">Node to visit</param>
        public virtual void Visit(TaskCreateSyncStatement node)
        {
            DefaultVisit(node);
        }

        /// <summary>
        /// Visit function for ConstantLiteral node
        /// </summary>
        /// <param name="node">Node to visit</param>
        public virtual void Visit(ConstantLiteral node)
        {
            DefaultVisit(node);
        }

        /// <summary>
        /// Visit function for EmptyLiteral node
        /// </summary>
        /// <param name="node">Node to visit</param>
        public virtual void Visit(EmptyLiteral node)
        {
            // EmptyLiteral is handled like every other literal kind: one empty call unless a
            // derived visitor supplies its own behaviour.
            DefaultVisit(node);
        }

        /// <summary>
        /// Visit function for CompilationUnit node
        /// </summary>
        /// <param name="node">Node to visit</param>
        public virtual void Visit(CompilationUnit node)
        {
            // Like the other overloads, the root falls back to DefaultVisit unless a derived
            // visitor overrides this method.
            DefaultVisit(node);
        }
    }

    /// <summary>
    /// Abstract class for a language visitor returning a built object
    /// </summary>
    public abstract class ValSyntaxVisitor<T>
    {
        /// <summary>
        /// Default behavior for language visitor
        /// </summary>
        /// <param name="node">Node to visit</param>
        /// <returns>Built object</returns>
        protected virtual T DefaultVisit(IValAstNode node)
        {
            // default(T) is null for reference types and zero or false for value types, for
            // example 0 when T is int, so that is what every unhandled node yields.
            return default(T);
        }

        /// <summary>
        /// Visit function for BinaryExpression node
        /// </summary>
        /// <param name="node">Node to visit</param>
        /// <returns>Built object</returns>
        public virtual T Visit(BinaryExpression node)
        {
            // The result of DefaultVisit is passed straight back, so overriding DefaultVisit
            // changes the result for every node kind not overridden on its own.
            return DefaultVisit(node);
        }

        /// <summary>
        /// Visit function for CallStatement node
        /// </summary>
        /// <param name="node">Node to visit</param>
        /// <returns>Built object</returns>
        public virtual T Visit(CallStatement node)
        {
            // A caller cannot tell from the result whether a node kind was handled or fell back to
            // default(T), for example null when T is a class.
            return DefaultVisit(node);
        }

        /// <summary>
        /// Visit function for CaseSection node
        /// </summary>
        /// <param name="node">Node to visit</param>
        /// <returns>Built object</returns>
        public virtual T Visit(CaseSection node)
        {
            // An override that returns its own value replaces DefaultVisit's result entirely. To
            // combine the two, it has to call base.Visit and merge the results itself.
            return DefaultVisit(node);
        }

        /// <summary>
        /// Visit function for CommentStatement node
        /// </summary>
        /// <param name="node">Node to visit</param>
        /// <returns>Built object</returns>
        public virtual T Visit(CommentStatement node)
        {
            return DefaultVisit(node);
        }

        /// <summary>
        /// Visit function for DefaultCaseSection node
        /// </summary>
        /// <param name="node">Node to visit</param>
        /// <returns>Built object</returns>
        public virtual T Visit(DefaultCaseSection node)
        {
            // When the argument's static type is DefaultCaseSection, this overload's result is
            // returned, not the CaseSection one's.
            return DefaultVisit(node);
        }

        /// <summary>
        /// Visit function for DoStatement node
        /// </summary>
        /// <param name="node">Node to visit</param>
        /// <returns>Built object</returns>
        public virtual T Visit(DoStatement node)
        {
            return DefaultVisit(node);
        }

        /// <summary>
        /// Visit function for ElementAccess node
        /// </summary>
        /// <param name="node">Node to visit</param>
        /// <returns>Built object</returns>
        public virtual T Visit(ElementAccess node)
        {
            // Child nodes are not visited, so a visitor that builds a tree or list of T has to
            // visit the children itself and assemble their results.
            return DefaultVisit(node);
        }

        /// <summary>
        /// Visit function for ElseIfSection node
        /// </summary>
        /// <param name="node">Node to visit</param>
        /// <returns>Built object</returns>
        public virtual T Visit(ElseIfSection node)
        {
            return DefaultVisit(node);
        }

        /// <summary>
        /// Visit function for ExpressionStatement node
        /// </summary>
        /// <param name="node">Node to visit</param>
        /// <returns>Built object</returns>
        public virtual T Visit(ExpressionStatement node)
        {
            return DefaultVisit(node);
        }

        /// <summary>
        /// Visit function for ForStatement node
        /// </summary>
        /// <param name="node">Node to visit</param>
        /// <returns>Built object</returns>
        public virtual T Visit(ForStatement node)
        {
            // An unhandled loop yields a single default(T); no values for its parts are produced
            // or combined.
            return DefaultVisit(node);
        }

        /// <summary>
        /// Visit function for ExpressionInvocation node
        /// </summary>
        /// <param name="node">Node to visit</param>
        /// <returns>Built object</returns>
        public virtual T Visit(ExpressionInvocation node)
        {
            // As with the void visitor, the overload is fixed at compile time by the argument's
            // static type, not by the node's runtime type.
            return DefaultVisit(node);
        }

        /// <summary>
        /// Visit function for IfStatement node
        /// </summary>
        /// <param name="node">Node to visit</param>
        /// <returns>Built object</returns>
        public virtual T Visit(IfStatement node)
        {
            return DefaultVisit(node);
        }

        /// <summary>
        /// Visit function for MemberAccess node
        /// </summary>
        /// <param name="node">Node to visit</param>
        /// <returns>Built object</returns>
        public virtual T Visit(MemberAccess node)
        {
            return DefaultVisit(node);
        }

        /// <summary>
        /// Visit function for NumericLiteral node
        /// </summary>
        /// <param name="node">Node to visit</param>
        /// <returns>Built object</returns>
        public virtual T Visit(NumericLiteral node)
        {
            // When T is a value type such as int, an unhandled NumericLiteral gives 0 rather than
            // any error.
            return DefaultVisit(node);
        }

        /// <summary>
        /// Visit function for ParenthesisExpression node
        /// </summary>
        /// <param name="node">Node to visit</param>
        /// <returns>Built object</returns>
        public virtual T Visit(ParenthesisExpression node)
        {
            return DefaultVisit(node);
        }

        /// <summary>
        /// Visit function for SimpleName node
        /// </summary>
        /// <param name="node">Node to visit</param>
        /// <returns>Built object</returns>
        public virtual T Visit(SimpleName node)
        {
            // Overriding this overload alone does not change the result for MemberAccess or
            // ElementAccess nodes; each still returns DefaultVisit's value.
            return DefaultVisit(node);
        }
        /// <summary>
        /// Visit function for ReturnStatement node
        /// </summary>
        /// <param name="node">Node to visit</param>
        /// <returns>Built object</returns>
        public virtual T Visit(ReturnStatement node)
        {
            return DefaultVisit(node);
        }

        /// <summary>
        /// Visit function for PrintStatement node
        /// </summary>
        /// <param name="node">Node to visit</param>
        /// <returns>Built object</returns>
        public virtual T Visit(PrintStatement node)
        {
            return DefaultVisit(node);
        }

        /// <summary>
        /// Visit function for RoutineBody node
        /// </summary>
        /// <param name="node">Node to visit</param>
        /// <returns>Built object</returns>
        public virtual T Visit(RoutineBody node)
        {
            // A derived visitor can return its own result for RoutineBody while every kind it does
            // not override still returns default(T).
            return DefaultVisit(node);
        }

        /// <summary>
        /// Visit function for StringLiteral node
        /// </summary>
        /// <param name="node">Node to visit</param>
        /// <returns>Built object</returns>
        public virtual T Visit(StringLiteral node)
        {
            return DefaultVisit(node);
        }

        /// <summary>
        /// Visit function for StructLiteral node
        /// </summary>
        /// <param name="node">Node to visit</param>
        /// <returns>Built object</returns>
        public virtual T Visit(StructLiteral node)
        {
            return DefaultVisit(node);
        }

        /// <summary>
        /// Visit function for TaskCreateStatement node
        /// </summary>
        /// <param name="node">Node to visit</param>
        /// <returns>Built object</returns>
        public virtual T Visit(TaskCreateStatement node)
        {
            // TaskCreateStatement and TaskCreateSyncStatement return independent results, so a
            // visitor needing both must override both or rely on DefaultVisit.
            return DefaultVisit(node);
        }

        /// <summary>
        /// Visit function for UnaryExpression node
        /// </summary>
        /// <param name="node">Node to visit</param>
        /// <returns>Built object</returns>
        public virtual T Visit(UnaryExpression node)
        {
            return DefaultVisit(node);
        }

        /// <summary>
        /// Visit function for SwitchStatement node
        /// </summary>
        /// <param name="node">Node to visit</param>
        /// <returns>Built object</returns>
        public virtual T Visit(SwitchStatement node)
        {
            return DefaultVisit(node);
        }

        /// <summary>
        /// Visit function for WhileStatement node
        /// </summary>
        /// <param name="node">Node to visit</param>
        /// <returns>Built object</returns>
        public virtual T Visit(WhileStatement node)
        {
            // The loop condition and body are not visited here; a result built from them must come
            // from an override that visits them.
            return DefaultVisit(node);
        }

        /// <summary>
        /// Visit function for TaskCreateSyncStatement node
        /// </summary>
        /// <param name="node">Node to visit</param>
        /// <returns>Built object</returns>
        public virtual T Visit(TaskCreateSyncStatement node)
        {
            return DefaultVisit(node);
        }

        /// <summary>
        /// Visit function for ConstantLiteral node
        /// </summary>
        /// <param name="node">Node to visit</param>
        /// <returns>Built object</returns>
        public virtual T Visit(ConstantLiteral node)
        {
            return DefaultVisit(node);
        }

        /// <summary>
        /// Visit function for EmptyLiteral node
        /// </summary>
        /// <param name="node">Node to visit</param>
        /// <returns>Built object</returns>
        public virtual T Visit(EmptyLiteral node)
        {
            // Like the other literal kinds, EmptyLiteral returns DefaultVisit's value unless it is
            // overridden.
            return DefaultVisit(node);
        }

        /// <summary>
       /// Visit function for CompilationUnit node
       /// </summary>
       /// <param name="node">Node to visit</param>
       /// <returns>Built object</returns>
        public virtual T Visit(CompilationUnit node)
        {
            // The value for the root node comes from DefaultVisit unless a derived class
            // overrides this method.
            return DefaultVisit(node);
        }
    }
}
