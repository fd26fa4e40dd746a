/*
 * Names of the grammar's nonterminals, each held as a camel-case string constant. The entries run
 * from the compilation unit and routine body, through each kind of statement, down to expression
 * levels and literals. Each constant's string differs from every other one here, so no name stands
 * for two entries. The string values are separate from the keyword spellings in the Content
 * classes.
 */
namespace Zenrolia.Robotics.Language.Models.Language.Grammars {
  internal static class ValNonTerminal {
    /// <summary>
    /// Comment, task creation, call, print and return statements each have their own entry.
    /// </summary>
    public const string CommentStatement = "commentStatement";
    public const string Expression = "expression";
    public const string TaskCreateStatement = "taskCreateStatement";
    public const string TaskCreateStatementSync = "taskCreateSyncStatement";
    public const string RoutineBody = "routineBody";
    public const string Statement = "statement";
    public const string ExpressionStatement = "expressionStatement";
    public const string ReturnStatement = "returnStatement";
    public const string AssignmentExpression = "assignmentExpression";
    public const string SimpleName = "simpleName";
    public const string ExpressionInvocation = "expressionInvocation";
    public const string CallExpressionInvocation = "callExpressionInvocation";
    public const string PrimaryExpression = "primaryExpression";
    public const string ParenthesizedExpression = "parenthesizedExpression";
    public const string ArgumentList = "argumentList";
    /// <summary>
    /// Equality, additive, multiplicative, boolean, unary and suffix expressions each have a
    /// separate entry.
    /// </summary>
    public const string EqualityExpression = "equalityExpression";
    public const string AdditiveExpression = "additiveExpression";
    public const string MultiplicativeExpression = "multiplicativeExpression";
    public const string BooleanExpression = "booleanExpression";
    public const string UnaryExpression = "unaryExpression";
    /// <summary>
    /// Literal, with its numeric, string, struct and constant kinds listed separately.
    /// </summary>
    public const string Literal = "literal";
    public const string Qualifiedname = "qualifiedname";
    public const string NumericLiteral = "numericLiteral";
    public const string StringLiteral = "stringLiteral";
    public const string StructLiteral = "structLiteral";
    public const string DoStatement = "doStatement";
    public const string WhileStatement = "whileStatement";
    public const string ForStatement = "forStatement";
    /// <summary>
    /// Names for the loop forms whose keywords are spelled in IterationKeyword.
    /// </summary>
    public const string IterationStatement = "iterationStatement";
    /// <summary>
    /// Names for the if and switch forms, including their branches, whose keywords are spelled in
    /// SelectionKeyword.
    /// </summary>
    public const string SelectionStatement = "selectionStatement";
    public const string IfStatement = "ifStatement";
    public const string SwitchStatement = "switchStatement";
    public const string CaseStatement = "caseStatement";
    public const string DefaultCaseStatement = "defaultCaseStatement";
    public const string CallStatement = "callStatement";

    public const string ElseIfStatement = "elseIfStatement";
    public const string SuffixExpression = "suffixExpression";
    public const string PrintStatement = "printStatement";


    public const string ConstantLiteral = "constantLiteral";
    public const string CompilationUnit = "completionUnit";
  }
}
