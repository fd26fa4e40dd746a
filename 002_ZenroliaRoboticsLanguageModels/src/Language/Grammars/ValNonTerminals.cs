/*
 * Holds one grammar's set of named non-terminal symbols for the Actipro LL parser, and exposes
 * each through a read-only property. Each symbol is a bare named object with no production
 * attached, so code that builds rules can refer to any of them, including the rule being defined,
 * before any rule exists. Each instance creates its own NonTerminal objects, and two instances
 * share none of them.
 */
using ActiproSoftware.Text.Parsing.LLParser.Implementation;

namespace Zenrolia.Robotics.Language.Models.Language.Grammars
{
    /// <summary>
    /// The properties have only getters, so each symbol is fixed once construction ends. The string
    /// passed to each NonTerminal is the symbol's key, not the property name; for example,
    /// CaseSection is created as "caseStatement".
    /// </summary>
    internal sealed class ValNonTerminals
    {
        public NonTerminal ElseIfStatement
        {
            get;
        }

        /// <summary>
        /// Unlike the others, this symbol is set by a property initializer, which runs before the
        /// constructor body. Its key "ElseStatement" also starts with a capital letter, while the
        /// other keys are camelCase.
        /// </summary>
        public NonTerminal ElseStatement
        {
            get;
        } = new NonTerminal("ElseStatement");

        public NonTerminal Statement
        {
            get;
        }

        // Espressions
        public NonTerminal ExpressionStatement
        {
            get;
        }

        public NonTerminal ExpressionInvocation
        {
            get;
        }

        public NonTerminal CallExpressionInvocation
        {
            get;
        }

        public NonTerminal SimpleName
        {
            get;
        }

        public NonTerminal AssignmentExpression
        {
            get;
        }

        public NonTerminal ReturnStatement
        {
            get;
        }

        public NonTerminal Expression
        {
            get;
        }

        public NonTerminal PrimaryExpression
        {
            get;
        }

        public NonTerminal ParenthesizedExpression
        {
            get;
        }

        public NonTerminal ArgumentList
        {
            get;
        }

        public NonTerminal EqualityExpression
        {
            get;
        }

        public NonTerminal AdditiveExpression
        {
            get;
        }

        public NonTerminal MultiplicativeExpression
        {
            get;
        }

        public NonTerminal BooleanExpression
        {
            get;
        }

        public NonTerminal UnaryExpression
        {
            get;
        }


        // Literals
        public NonTerminal Literal
        {
            get;
        }

        public NonTerminal QualifiedName

        {
            get;
        }

        public NonTerminal NumericLiteral
        {
            get;
        }

        public NonTerminal StringLiteral
        {
            get;
        }
        public NonTerminal StructLiteral
        {
            get;
        }


        // Iteration Statements
        public NonTerminal IterationStatement
        {
            get;
        }

        public NonTerminal DoStatement
        {
            get;
        }

        public NonTerminal WhileStatement
        {
            get;
        }

        public NonTerminal ForStatement
        {
            get;
        }


        // Selection Statements
        public NonTerminal SelectionStatement
        {
            get;
        }

        public NonTerminal IfStatement
        {
            get;
        }

        public NonTerminal SwitchStatement
        {
            get;
        }

        public NonTerminal CaseSection
        {
            get;
        }

        public NonTerminal DefaultCaseSection
        {
            get;
        }


        // Call Statements
        public NonTerminal CallStatement
        {
            get;
        }


        public NonTerminal SuffixExpression
        {
            get;
        }


        // Print Statement
        public NonTerminal PrintStatement
        {
            get;
        }

        public NonTerminal TaskCreateStatement
        {
            get;
        }

        public NonTerminal TaskCreateSyncStatement
        {
            get;
        }

        public NonTerminal ConstLiteral
        {
            get;
        }

        // Comment Statement

        public NonTerminal CommentStatement
        {
            get;
        }

        public NonTerminal RoutineBody
        {
            get;
        }

        public ValNonTerminals()
        {
            // ErrorAlias gives the text the parser uses for this symbol in error messages. Only
            // Statement and Expression set one in this class.
            Statement = new NonTerminal("statement")
            {
                ErrorAlias = "statement"
            };

            CommentStatement = new NonTerminal("commentStatement");

            // Return Statement
            ReturnStatement = new NonTerminal("returnStatement");

            // Espressions
            ExpressionStatement = new NonTerminal("expressionStatement");
            AssignmentExpression = new NonTerminal("assignmentExpression");
            ExpressionInvocation = new NonTerminal("expressionInvocation");
            CallExpressionInvocation = new NonTerminal("callExpressionInvocation");
            SimpleName = new NonTerminal("simpleName");
            PrimaryExpression = new NonTerminal("primaryExpression");

            // As with Statement, the alias is the same word as the key, giving error messages the
            // plain word "expression".
            Expression = new NonTerminal("expression")
            {
                ErrorAlias = "expression"
            };
            ParenthesizedExpression = new NonTerminal("parenthesizedExpression");
            ArgumentList = new NonTerminal("argumentList");
            EqualityExpression = new NonTerminal("equalityExpression");
            AdditiveExpression = new NonTerminal("additiveExpression");
            MultiplicativeExpression = new NonTerminal("multiplicativeExpression");
            BooleanExpression = new NonTerminal("booleanExpression");
            UnaryExpression = new NonTerminal("unaryExpression");


            // Literals
            Literal = new NonTerminal("literal");
            // The key is spelled "qualifiedname" with a lowercase n, so it differs in case from
            // the property name.
            QualifiedName = new NonTerminal("qualifiedname");
            NumericLiteral = new NonTerminal("numericLiteral");
            StringLiteral = new NonTerminal("stringLiteral");
            StructLiteral = new NonTerminal("structLiteral");


            // Iteration Statements
            IterationStatement = new NonTerminal("iterationStatement");
            DoStatement = new NonTerminal("doStatement");
            WhileStatement = new NonTerminal("whileStatement");
            ForStatement = new NonTerminal("forStatement");


            // Selection Statements
            SelectionStatement = new NonTerminal("selectionStatement");
            IfStatement = new NonTerminal("ifStatement");
            SwitchStatement = new NonTerminal("switchStatement");
            // These keys end in "Statement" while the properties end in "Section"; the key string
            // is what the NonTerminal carries.
            CaseSection = new NonTerminal("caseStatement");
            DefaultCaseSection = new NonTerminal("defaultCaseStatement");

            // Call Statements
            CallStatement = new NonTerminal("callStatement");

            // TaskCreateStatement and TaskCreateSyncStatement are two distinct symbols with
            // distinct keys, so rules can tell the two forms apart.
            TaskCreateStatement = new NonTerminal("taskCreateStatement");

            TaskCreateSyncStatement = new NonTerminal("taskCreateSyncStatement");

            // ElseIfStatement is assigned here rather than beside IfStatement. The order of
            // assignments does not matter, because no constructor call here reads another symbol.
            ElseIfStatement = new NonTerminal("elseIfStatement");

            SuffixExpression = new NonTerminal("suffixExpression");

            // Print Statement
            PrintStatement = new NonTerminal("printStatement");

            // ConstLiteral's key is the longer "constantLiteral".
            ConstLiteral = new NonTerminal("constantLiteral");

            // RoutineBody is the last symbol created. Once the constructor returns, every
            // getter-only property holds a non-null NonTerminal, since each one is assigned
            // exactly once here or in its initializer.
            RoutineBody = new NonTerminal("routineBody");
        }
    }
}
