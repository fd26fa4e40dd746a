/*
 * Builds the grammar's terminal set: one Actipro Terminal per Val token. Each terminal ties a
 * ValTokenId value to a key name and, for most tokens, an ErrorAlias that stands for the terminal
 * in parse error messages. In this file ValTokenId is aliased as ValTokenType, which is not the
 * nested enum of ValParser. Operator terminals take their alias from the description of the
 * matching Operator member, so changing those descriptions changes the error text. Every terminal
 * is built in the constructor and exposed through get-only properties, so an instance's set never
 * changes after construction.
 */
using System;
using ActiproSoftware.Text.Parsing.LLParser.Implementation;
using Zenrolia.Robotics.Language.Models.Language.Content;
using ValTokenType = Zenrolia.Robotics.Language.Models.Language.ValTokenId;

namespace Zenrolia.Robotics.Language.Models.Language.Grammars
{
    internal sealed class ValTerminals
    {
        #region Public properties

        /// <summary>
        /// Opens a line comment; shown as "//" in errors.
        /// </summary>
        public Terminal SingleLineCommentStartDelimiter { get; }

        public Terminal Begin { get; }

        public Terminal End { get; }

        public Terminal Return { get; }

        public Terminal Colon { get; }

        /// <summary>
        /// Its key is the newline character itself rather than a name, and it carries no
        /// ErrorAlias.
        /// </summary>
        public Terminal LineTerminator { get; }

        public Terminal Assignment { get; }

        public Terminal OpenSquareBrace { get; }
        public Terminal CloseSquareBrace { get; }

        public Terminal CloseParenthesis { get; }

        public Terminal OpenParenthesis { get; }

        /// <summary>
        /// Backed by the Dot token id under key "Dot"; only the property is named Point.
        /// </summary>
        public Terminal Point { get; }

        public Terminal InferiorStrictly { get; }

        public Terminal InferiorEqual { get; }

        public Terminal SuperiorEqual { get; }

        public Terminal SuperiorStrictly { get; }

        /// <summary>
        /// Key is lower-case "identifier" and no ErrorAlias is set, unlike most terminals.
        /// </summary>
        public Terminal Identifier { get; }

        public Terminal Comma { get; }

        public Terminal Equality { get; }

        public Terminal Inequality { get; }

        public Terminal And { get; }

        public Terminal Or { get; }

        public Terminal Xor { get; }

        public Terminal Not { get; }

        public Terminal Division { get; }

        public Terminal Addition { get; }

        public Terminal Subtraction { get; }

        public Terminal Multiplication { get; }

        /// <summary>
        /// Built from the Modulus token id under key "Modulus", with Operator.Modulus's description
        /// as alias.
        /// </summary>
        public Terminal Modulo { get; }

        /// <summary>
        /// Whole-string token, separate from the start and end delimiter terminals; shown as
        /// "string".
        /// </summary>
        public Terminal String { get; }

        public Terminal Number { get; }

        public Terminal CloseCurlyBrace { get; }

        public Terminal OpenCurlyBrace { get; }

        public Terminal StringStartDelimiter { get; }

        /// <summary>
        /// Uses the PrimaryStringEndDelimiter token id and shows as a double quote, the same as
        /// StringStartDelimiter.
        /// </summary>
        public Terminal StringEndDelimiter { get; }

        public Terminal Do { get; }

        public Terminal Until { get; }

        public Terminal While { get; }

        public Terminal EndWhile { get; }

        public Terminal For { get; }

        public Terminal To { get; }

        public Terminal Step { get; }

        public Terminal EndFor { get; }

        public Terminal If { get; }

        public Terminal ElseIf { get; }

        public Terminal EndIf { get; }

        public Terminal Else { get; }

        public Terminal Switch { get; }

        public Terminal EndSwitch { get; }

        public Terminal Case { get; }

        /// <summary>
        /// Token id and key are both Default, and the alias is "default"; only the property says
        /// DefaultCase.
        /// </summary>
        public Terminal DefaultCase { get; }

        public Terminal Break { get; }

        public Terminal Call { get; }

        public Terminal TaskCreate { get; }

        /// <summary>
        /// Wraps the TaskCreateSynchronize token id under the shorter key "TaskCreateSync".
        /// </summary>
        public Terminal TaskCreateSync { get; }

        public Terminal QuestionMark { get; }

        /// <summary>
        /// Backed by the Constant token id with key "Constant" and alias "constant".
        /// </summary>
        public Terminal ConstantLiteral { get; }

        /// <summary>
        /// Text between the comment delimiters; like Identifier, it has no ErrorAlias.
        /// </summary>
        public Terminal SingleLineCommentText { get; }
        
        /// <summary>
        /// Its alias "\n" is the same text as the LineTerminator key, so both read alike in errors.
        /// </summary>
        public Terminal SingleLineCommentEndDelimiter { get; }

        #endregion

        #region Constructor

        /// <summary>
        /// Assigns every property exactly once. Each Terminal gets an int id cast from
        /// ValTokenType, a key string and, where set, an ErrorAlias.
        /// </summary>
        public ValTerminals()
        {
            // Keyword terminals capitalise the key ("Begin") while the alias keeps the source
            // spelling ("begin").
            Begin = new Terminal((int) ValTokenType.Begin, "Begin") {ErrorAlias = "begin"};
            End = new Terminal((int)ValTokenType.End, "End") { ErrorAlias = "end" };

            Return = new Terminal((int)ValTokenType.Return, "Return") { ErrorAlias = "return" };

            LineTerminator = new Terminal((int) ValTokenType.LineTerminator, "\n");

            // The token id is Assignation, while the key and property say Assignment; the alias
            // comes from Operator.Assignment.
            Assignment = new Terminal((int)ValTokenType.Assignation, "Assignment") { ErrorAlias = Operator.Assignment.GetDescription() };

            Colon = new Terminal((int) ValTokenType.Colon, "Colon") {ErrorAlias = ":"};
            OpenParenthesis = new Terminal((int)ValTokenType.OpenParenthesis, "OpenParenthesis") { ErrorAlias = "(" };
            CloseParenthesis = new Terminal((int)ValTokenType.CloseParenthesis, "CloseParenthesis") { ErrorAlias = ")" };
            OpenSquareBrace = new Terminal((int) ValTokenType.OpenSquareBrace, "OpenSquareBrace") { ErrorAlias = "[" };
            CloseSquareBrace = new Terminal((int) ValTokenType.CloseSquareBrace, "CloseSquareBrace") { ErrorAlias = "]" };
            Point = new Terminal((int)ValTokenType.Dot, "Dot") { ErrorAlias = "." };

            // The Inferior/Superior terminals map onto Operator.Lower, LowerOrEquals,
            // GreaterOrEquals and Greater. For example, InferiorEqual shows whatever
            // Operator.LowerOrEquals.GetDescription() returns.
            InferiorStrictly = new Terminal((int)ValTokenType.InferiorStrictly, "InferiorStrictly") { ErrorAlias = Operator.Lower.GetDescription() };
            InferiorEqual = new Terminal((int)ValTokenType.InferiorEqual, "InferiorEqual") { ErrorAlias = Operator.LowerOrEquals.GetDescription() };
            SuperiorEqual = new Terminal((int)ValTokenType.SuperiorEqual, "SuperiorEqual") { ErrorAlias = Operator.GreaterOrEquals.GetDescription() };
            SuperiorStrictly = new Terminal((int)ValTokenType.SuperiorStrictly, "SuperiorStrictly") { ErrorAlias = Operator.Greater.GetDescription() };

            // Equality and Inequality draw their aliases from Operator.IsEqual and
            // Operator.Inequals, so their error text follows those descriptions.
            Equality = new Terminal((int)ValTokenType.Equality, "Equality") { ErrorAlias = Operator.IsEqual.GetDescription() };
            Addition = new Terminal((int)ValTokenType.Addition, "Addition") { ErrorAlias = Operator.Addition.GetDescription() };
            Subtraction = new Terminal((int) ValTokenType.Subtraction, "Subtraction") { ErrorAlias = Operator.Subtraction.GetDescription() };
            Inequality = new Terminal((int)ValTokenType.Inequality, "Inequality") { ErrorAlias = Operator.Inequals.GetDescription() };
            Division = new Terminal((int)ValTokenType.Division, "Division") { ErrorAlias = Operator.Division.GetDescription() };
            Modulo = new Terminal((int)ValTokenType.Modulus, "Modulus") { ErrorAlias = Operator.Modulus.GetDescription() };
            Multiplication = new Terminal((int)ValTokenType.Multiplication, "Multiplication") { ErrorAlias = Operator.Multiplication.GetDescription() };

            Comma = new Terminal((int)ValTokenType.Comma, "Comma") {ErrorAlias = ","};

            Identifier = new Terminal((int) ValTokenType.Identifier, "identifier");

            // The logical operators follow the same Operator-description rule; XOr keeps that
            // exact casing for its token id and key.
            And = new Terminal((int)ValTokenType.And, "And") { ErrorAlias = Operator.And.GetDescription() };
            Or = new Terminal((int)ValTokenType.Or, "Or") { ErrorAlias = Operator.Or.GetDescription() };
            Xor = new Terminal((int)ValTokenType.XOr, "XOr") { ErrorAlias = Operator.XOr.GetDescription() };
            Not = new Terminal((int)ValTokenType.Not, "Not") { ErrorAlias = Operator.Not.GetDescription() };

            OpenCurlyBrace = new Terminal((int) ValTokenType.OpenCurlyBrace, "OpenCurlyBrace") {ErrorAlias = "{"};
            CloseCurlyBrace = new Terminal((int) ValTokenType.CloseCurlyBrace, "CloseCurlyBrace") {ErrorAlias = "}"};

            // Number and Constant show category words rather than symbols in errors.
            Number = new Terminal((int) ValTokenType.Number, "Number") {ErrorAlias = "number"};
            ConstantLiteral = new Terminal((int)ValTokenType.Constant, "Constant") { ErrorAlias = "constant"};

            String = new Terminal((int) ValTokenType.String, "String") {ErrorAlias = "string"};

            StringStartDelimiter =
                new Terminal((int) ValTokenType.StringStartDelimiter, "StringStartDelimiter") {ErrorAlias = "\""};
            StringEndDelimiter = new Terminal((int) ValTokenType.PrimaryStringEndDelimiter, "PrimaryStringEndDelimiter")
                { ErrorAlias = "\"" };

            // Block-closing keywords use camel-case aliases, e.g. EndWhile shows as "endWhile" and
            // EndFor as "endFor".
            Do = new Terminal((int) ValTokenType.Do, "Do") { ErrorAlias = "do" };
            Until = new Terminal((int) ValTokenType.Until, "Until") { ErrorAlias = "until" };

            While = new Terminal((int) ValTokenType.While, "While") { ErrorAlias = "while" };
            EndWhile = new Terminal((int) ValTokenType.EndWhile, "EndWhile") { ErrorAlias = "endWhile" };

            For = new Terminal((int) ValTokenType.For, "For") { ErrorAlias = "for" };
            To = new Terminal((int)ValTokenType.To, "To") { ErrorAlias = "to" };
            Step = new Terminal((int) ValTokenType.Step, "Step") { ErrorAlias = "step" };
            EndFor = new Terminal((int) ValTokenType.EndFor, "EndFor") { ErrorAlias = "endFor" };

            If = new Terminal((int) ValTokenType.If, "If") { ErrorAlias = "if" };
            ElseIf = new Terminal((int) ValTokenType.ElseIf, "ElseIf") { ErrorAlias = "elseIf" };
            EndIf = new Terminal((int) ValTokenType.EndIf, "EndIf") { ErrorAlias = "endIf" };
            Else = new Terminal((int) ValTokenType.Else, "Else") { ErrorAlias = "else" };

            // Switch, EndSwitch, Case, Default and Break each pair a capitalised key with a
            // lower-case or camel-case alias.
            Switch = new Terminal((int) ValTokenType.Switch, "Switch") { ErrorAlias = "switch" };
            EndSwitch = new Terminal((int) ValTokenType.EndSwitch, "EndSwitch") { ErrorAlias = "endSwitch" };
            Case = new Terminal((int) ValTokenType.Case, "Case") { ErrorAlias = "case" };
            DefaultCase = new Terminal((int) ValTokenType.Default, "Default") { ErrorAlias = "default" };
            Break = new Terminal((int) ValTokenType.Break, "Break") { ErrorAlias = "break" };

            // Call, TaskCreate and TaskCreateSync are the terminals for the tokens that start a
            // program-invoking line.
            Call = new Terminal((int) ValTokenType.Call, "Call") { ErrorAlias = "call" };

            TaskCreate = new Terminal((int) ValTokenType.TaskCreate, "TaskCreate") { ErrorAlias = "taskCreate" };
            TaskCreateSync = new Terminal((int) ValTokenType.TaskCreateSynchronize, "TaskCreateSync") { ErrorAlias = "taskCreateSync" };

            // QuestionMark shows as "?" in errors.
            QuestionMark = new Terminal((int) ValTokenType.QuestionMark, "QuestionMark") { ErrorAlias = "?" };

            // Of the three comment terminals, only the text terminal has no alias.
            SingleLineCommentText = new Terminal((int)ValTokenType.SingleLineCommentText, "SingleLineCommentText");
            SingleLineCommentStartDelimiter = new Terminal((int)ValTokenType.SingleLineCommentStartDelimiter, "SingleLineCommentStartDelimiter") { ErrorAlias = "//" };
            SingleLineCommentEndDelimiter = new Terminal((int)ValTokenType.SingleLineCommentEndDelimiter, "SingleLineCommentEndDelimiter") { ErrorAlias = "\n" };// This is a NewLine
        }

        #endregion
    }
}
