using ActiproSoftware.Text;
using ActiproSoftware.Text.Lexing;
using ActiproSoftware.Text.Lexing.Implementation;
using ActiproSoftware.Text.Parsing;
using ActiproSoftware.Text.Utility;
using System;
using System.CodeDom.Compiler;
using TokenId = Zenrolia.Robotics.Language.Models.Language.ValTokenId;

namespace Zenrolia.Robotics.Language.Models.Language
{
	/// <summary>
	/// Represents a lexer that tokenizes Val source code.
	/// </summary>
	[GeneratedCode("LanguageDesigner", "17.2.661.0")]
	public class ValLexer : DynamicLexer
	{
		
		/// <summary>
		/// Initializes a new instance of the <see cref="ValLexer"/> class.
		/// </summary>
		/// <param name="classificationTypeProvider">An <see cref="IValClassificationTypeProvider"/> instance that provides semantic classification types for lexer-tokenized regions.</param>
		public ValLexer(IValClassificationTypeProvider classificationTypeProvider)
		{
			// Ensure parameters are valid
			if (classificationTypeProvider == null)
				throw new ArgumentNullException("classificationTypeProvider");
			
			// Setup lexical states
			IKeyedObservableCollection<DynamicLexicalState> lexicalStates = this.LexicalStates;
			this.DefaultLexicalState.Id = 1;
			lexicalStates.Add(new DynamicLexicalState(2, "PrimaryString"));
			lexicalStates.Add(new DynamicLexicalState(3, "SingleLineComment"));
			DynamicLexicalScope lexicalScope = null;
			DynamicLexicalPatternGroup lexicalPatternGroup = null;
			
			#region Default Lexical State

			DynamicLexicalState lexicalState = lexicalStates["Default"];
			lexicalState.ChildLexicalStates.Add(lexicalStates["PrimaryString"]);
			lexicalState.ChildLexicalStates.Add(lexicalStates["SingleLineComment"]);
			
			#region QuestionMark

			lexicalPatternGroup = new DynamicLexicalPatternGroup(DynamicLexicalPatternType.Explicit, "QuestionMark", classificationTypeProvider.Keyword);
			lexicalPatternGroup.TokenId = (int)TokenId.QuestionMark;
			lexicalPatternGroup.CaseSensitivity = CaseSensitivity.Sensitive;
			lexicalPatternGroup.LookAheadPattern = @"{NonWord}|\z";
			lexicalPatternGroup.Patterns.Add(new DynamicLexicalPattern(@"?"));
			lexicalState.LexicalPatternGroups.Add(lexicalPatternGroup);
			
			#endregion
			
			#region TaskCreate

			lexicalPatternGroup = new DynamicLexicalPatternGroup(DynamicLexicalPatternType.Explicit, "TaskCreate", classificationTypeProvider.Keyword);
			lexicalPatternGroup.TokenId = (int)TokenId.TaskCreate;
			lexicalPatternGroup.CaseSensitivity = CaseSensitivity.Sensitive;
			lexicalPatternGroup.LookAheadPattern = @"{NonWord}|\z";
			lexicalPatternGroup.Patterns.Add(new DynamicLexicalPattern(@"taskCreate"));
			lexicalState.LexicalPatternGroups.Add(lexicalPatternGroup);
			
			#endregion
			
			#region TaskCreateSync

			lexicalPatternGroup = new DynamicLexicalPatternGroup(DynamicLexicalPatternType.Explicit, "TaskCreateSync", classificationTypeProvider.Keyword);
			lexicalPatternGroup.TokenId = (int)TokenId.TaskCreateSync;
			lexicalPatternGroup.CaseSensitivity = CaseSensitivity.Sensitive;
			lexicalPatternGroup.LookAheadPattern = @"{NonWord}|\z";
			lexicalPatternGroup.Patterns.Add(new DynamicLexicalPattern(@"taskCreateSync"));
			lexicalState.LexicalPatternGroups.Add(lexicalPatternGroup);
			
			#endregion
			
			#region Call

			lexicalPatternGroup = new DynamicLexicalPatternGroup(DynamicLexicalPatternType.Explicit, "Call", classificationTypeProvider.Keyword);
			lexicalPatternGroup.TokenId = (int)TokenId.Call;
			lexicalPatternGroup.CaseSensitivity = CaseSensitivity.Sensitive;
			lexicalPatternGroup.LookAheadPattern = @"{NonWord}|\z";
			lexicalPatternGroup.Patterns.Add(new DynamicLexicalPattern(@"call"));
			lexicalState.LexicalPatternGroups.Add(lexicalPatternGroup);
			
			#endregion
			
			#region If

			lexicalPatternGroup = new DynamicLexicalPatternGroup(DynamicLexicalPatternType.Explicit, "If", classificationTypeProvider.Keyword);
			lexicalPatternGroup.TokenId = (int)TokenId.If;
			lexicalPatternGroup.CaseSensitivity = CaseSensitivity.Sensitive;
			lexicalPatternGroup.LookAheadPattern = @"{NonWord}|\z";
			lexicalPatternGroup.Patterns.Add(new DynamicLexicalPattern(@"if"));
			lexicalState.LexicalPatternGroups.Add(lexicalPatternGroup);
			
			#endregion
			
			#region ElseIf

			lexicalPatternGroup = new DynamicLexicalPatternGroup(DynamicLexicalPatternType.Explicit, "ElseIf", classificationTypeProvider.Keyword);
			lexicalPatternGroup.TokenId = (int)TokenId.ElseIf;
			lexicalPatternGroup.CaseSensitivity = CaseSensitivity.Sensitive;
			lexicalPatternGroup.LookAheadPattern = @"{NonWord}|\z";
			lexicalPatternGroup.Patterns.Add(new DynamicLexicalPattern(@"elseIf"));
			lexicalState.LexicalPatternGroups.Add(lexicalPatternGroup);
			
			#endregion
			
			#region EndIf

			lexicalPatternGroup = new DynamicLexicalPatternGroup(DynamicLexicalPatternType.Explicit, "EndIf", classificationTypeProvider.Keyword);
			lexicalPatternGroup.TokenId = (int)TokenId.EndIf;
			lexicalPatternGroup.CaseSensitivity = CaseSensitivity.Sensitive;
			lexicalPatternGroup.LookAheadPattern = @"{NonWord}|\z";
			lexicalPatternGroup.Patterns.Add(new DynamicLexicalPattern(@"endIf"));
			lexicalState.LexicalPatternGroups.Add(lexicalPatternGroup);
			
			#endregion
			
			#region Else

			lexicalPatternGroup = new DynamicLexicalPatternGroup(DynamicLexicalPatternType.Explicit, "Else", classificationTypeProvider.Keyword);
			lexicalPatternGroup.TokenId = (int)TokenId.Else;
			lexicalPatternGroup.CaseSensitivity = CaseSensitivity.Sensitive;
			lexicalPatternGroup.LookAheadPattern = @"{NonWord}|\z";
			lexicalPatternGroup.Patterns.Add(new DynamicLexicalPattern(@"else"));
			lexicalState.LexicalPatternGroups.Add(lexicalPatternGroup);
			
			#endregion
			
			#region Switch

			lexicalPatternGroup = new DynamicLexicalPatternGroup(DynamicLexicalPatternType.Explicit, "Switch", classificationTypeProvider.Keyword);
			lexicalPatternGroup.TokenId = (int)TokenId.Switch;
			lexicalPatternGroup.CaseSensitivity = CaseSensitivity.Sensitive;
			lexicalPatternGroup.LookAheadPattern = @"{NonWord}|\z";
			lexicalPatternGroup.Patterns.Add(new DynamicLexicalPattern(@"switch"));
			lexicalState.LexicalPatternGroups.Add(lexicalPatternGroup);
			
			#endregion
			
			#region EndSwitch

			lexicalPatternGroup = new DynamicLexicalPatternGroup(DynamicLexicalPatternType.Explicit, "EndSwitch", classificationTypeProvider.Keyword);
			lexicalPatternGroup.TokenId = (int)TokenId.EndSwitch;
			lexicalPatternGroup.CaseSensitivity = CaseSensitivity.Sensitive;
			lexicalPatternGroup.LookAheadPattern = @"{NonWord}|\z";
			lexicalPatternGroup.Patterns.Add(new DynamicLexicalPattern(@"endSwitch"));
			lexicalState.LexicalPatternGroups.Add(lexicalPatternGroup);
			
			#endregion
			
			#region Case

			lexicalPatternGroup = new DynamicLexicalPatternGroup(DynamicLexicalPatternType.Explicit, "Case", classificationTypeProvider.Keyword);
			lexicalPatternGroup.TokenId = (int)TokenId.Case;
			lexicalPatternGroup.CaseSensitivity = CaseSensitivity.Sensitive;
			lexicalPatternGroup.LookAheadPattern = @"{NonWord}|\z";
			lexicalPatternGroup.Patterns.Add(new DynamicLexicalPattern(@"case"));
			lexicalState.LexicalPatternGroups.Add(lexicalPatternGroup);
			
			#endregion
			
			#region Default

			lexicalPatternGroup = new DynamicLexicalPatternGroup(DynamicLexicalPatternType.Explicit, "Default", classificationTypeProvider.Keyword);
			lexicalPatternGroup.TokenId = (int)TokenId.Default;
			lexicalPatternGroup.CaseSensitivity = CaseSensitivity.Sensitive;
			lexicalPatternGroup.LookAheadPattern = @"{NonWord}|\z";
			lexicalPatternGroup.Patterns.Add(new DynamicLexicalPattern(@"default"));
			lexicalState.LexicalPatternGroups.Add(lexicalPatternGroup);
			
			#endregion
			
			#region Break

			lexicalPatternGroup = new DynamicLexicalPatternGroup(DynamicLexicalPatternType.Explicit, "Break", classificationTypeProvider.Keyword);
			lexicalPatternGroup.TokenId = (int)TokenId.Break;
			lexicalPatternGroup.CaseSensitivity = CaseSensitivity.Sensitive;
			lexicalPatternGroup.LookAheadPattern = @"{NonWord}|\z";
			lexicalPatternGroup.Patterns.Add(new DynamicLexicalPattern(@"break"));
			lexicalState.LexicalPatternGroups.Add(lexicalPatternGroup);
			
			#endregion
			
			#region While

			lexicalPatternGroup = new DynamicLexicalPatternGroup(DynamicLexicalPatternType.Explicit, "While", classificationTypeProvider.Keyword);
			lexicalPatternGroup.TokenId = (int)TokenId.While;
			lexicalPatternGroup.CaseSensitivity = CaseSensitivity.Sensitive;
			lexicalPatternGroup.LookAheadPattern = @"{NonWord}|\z";
			lexicalPatternGroup.Patterns.Add(new DynamicLexicalPattern(@"while"));
			lexicalState.LexicalPatternGroups.Add(lexicalPatternGroup);
			
			#endregion
			
			#region EndWhile

			lexicalPatternGroup = new DynamicLexicalPatternGroup(DynamicLexicalPatternType.Explicit, "EndWhile", classificationTypeProvider.Keyword);
			lexicalPatternGroup.TokenId = (int)TokenId.EndWhile;
			lexicalPatternGroup.CaseSensitivity = CaseSensitivity.Sensitive;
			lexicalPatternGroup.LookAheadPattern = @"{NonWord}|\z";
			lexicalPatternGroup.Patterns.Add(new DynamicLexicalPattern(@"endWhile"));
			lexicalState.LexicalPatternGroups.Add(lexicalPatternGroup);
			
			#endregion
			
			#region Do

			lexicalPatternGroup = new DynamicLexicalPatternGroup(DynamicLexicalPatternType.Explicit, "Do", classificationTypeProvider.Keyword);
			lexicalPatternGroup.TokenId = (int)TokenId.Do;
			lexicalPatternGroup.CaseSensitivity = CaseSensitivity.Sensitive;
			lexicalPatternGroup.LookAheadPattern = @"{NonWord}|\z";
			lexicalPatternGroup.Patterns.Add(new DynamicLexicalPattern(@"do"));
			lexicalState.LexicalPatternGroups.Add(lexicalPatternGroup);
			
			#endregion
			
			#region Until

			lexicalPatternGroup = new DynamicLexicalPatternGroup(DynamicLexicalPatternType.Explicit, "Until", classificationTypeProvider.Keyword);
			lexicalPatternGroup.TokenId = (int)TokenId.Until;
			lexicalPatternGroup.CaseSensitivity = CaseSensitivity.Sensitive;
			lexicalPatternGroup.LookAheadPattern = @"{NonWord}|\z";
			lexicalPatternGroup.Patterns.Add(new DynamicLexicalPattern(@"until"));
			lexicalState.LexicalPatternGroups.Add(lexicalPatternGroup);
			
			#endregion
			
			#region For

			lexicalPatternGroup = new DynamicLexicalPatternGroup(DynamicLexicalPatternType.Explicit, "For", classificationTypeProvider.Keyword);
			lexicalPatternGroup.TokenId = (int)TokenId.For;
			lexicalPatternGroup.CaseSensitivity = CaseSensitivity.Sensitive;
			lexicalPatternGroup.LookAheadPattern = @"{NonWord}|\z";
			lexicalPatternGroup.Patterns.Add(new DynamicLexicalPattern(@"for"));
			lexicalState.LexicalPatternGroups.Add(lexicalPatternGroup);
			
			#endregion
			
			#region To

			lexicalPatternGroup = new DynamicLexicalPatternGroup(DynamicLexicalPatternType.Explicit, "To", classificationTypeProvider.Keyword);
			lexicalPatternGroup.TokenId = (int)TokenId.To;
			lexicalPatternGroup.CaseSensitivity = CaseSensitivity.Sensitive;
			lexicalPatternGroup.LookAheadPattern = @"{NonWord}|\z";
			lexicalPatternGroup.Patterns.Add(new DynamicLexicalPattern(@"to"));
			lexicalState.LexicalPatternGroups.Add(lexicalPatternGroup);
			
			#endregion
			
			#region Step

			lexicalPatternGroup = new DynamicLexicalPatternGroup(DynamicLexicalPatternType.Explicit, "Step", classificationTypeProvider.Keyword);
			lexicalPatternGroup.TokenId = (int)TokenId.Step;
			lexicalPatternGroup.CaseSensitivity = CaseSensitivity.Sensitive;
			lexicalPatternGroup.LookAheadPattern = @"{NonWord}|\z";
			lexicalPatternGroup.Patterns.Add(new DynamicLexicalPattern(@"step"));
			lexicalState.LexicalPatternGroups.Add(lexicalPatternGroup);
			
			#endregion
			
			#region EndFor

			lexicalPatternGroup = new DynamicLexicalPatternGroup(DynamicLexicalPatternType.Explicit, "EndFor", classificationTypeProvider.Keyword);
			lexicalPatternGroup.TokenId = (int)TokenId.EndFor;
			lexicalPatternGroup.CaseSensitivity = CaseSensitivity.Sensitive;
			lexicalPatternGroup.LookAheadPattern = @"{NonWord}|\z";
			lexicalPatternGroup.Patterns.Add(new DynamicLexicalPattern(@"endFor"));
			lexicalState.LexicalPatternGroups.Add(lexicalPatternGroup);
			
			#endregion
			
			#region Number

			lexicalPatternGroup = new DynamicLexicalPatternGroup(DynamicLexicalPatternType.Regex, "Number", classificationTypeProvider.Number);
			lexicalPatternGroup.TokenId = (int)TokenId.Number;
			lexicalPatternGroup.LookAheadPattern = @"{NonWord}|\z";
			lexicalPatternGroup.Patterns.Add(new DynamicLexicalPattern(@"[0-9]* \. [0-9]+ ([Ee] [\+\-]? [0-9]+)?"));
			lexicalPatternGroup.Patterns.Add(new DynamicLexicalPattern(@"[0-9]+ [Ee] [\+\-]? [0-9]+"));
			lexicalPatternGroup.Patterns.Add(new DynamicLexicalPattern(@"[0-9]+"));
			lexicalState.LexicalPatternGroups.Add(lexicalPatternGroup);
			
			#endregion
			
			#region Begin

			lexicalPatternGroup = new DynamicLexicalPatternGroup(DynamicLexicalPatternType.Explicit, "Begin", classificationTypeProvider.Keyword);
			lexicalPatternGroup.TokenId = (int)TokenId.Begin;
			lexicalPatternGroup.CaseSensitivity = CaseSensitivity.Sensitive;
			lexicalPatternGroup.LookAheadPattern = @"{NonWord}|\z";
			lexicalPatternGroup.Patterns.Add(new DynamicLexicalPattern(@"begin"));
			lexicalState.LexicalPatternGroups.Add(lexicalPatternGroup);
			
			#endregion
			
			#region End

			lexicalPatternGroup = new DynamicLexicalPatternGroup(DynamicLexicalPatternType.Explicit, "End", classificationTypeProvider.Keyword);
			lexicalPatternGroup.TokenId = (int)TokenId.End;
			lexicalPatternGroup.CaseSensitivity = CaseSensitivity.Sensitive;
			lexicalPatternGroup.LookAheadPattern = @"{NonWord}|\z";
			lexicalPatternGroup.Patterns.Add(new DynamicLexicalPattern(@"end"));
			lexicalState.LexicalPatternGroups.Add(lexicalPatternGroup);
			
			#endregion

			#region Return

			lexicalPatternGroup = new DynamicLexicalPatternGroup(DynamicLexicalPatternType.Explicit, "Return", classificationTypeProvider.Keyword);
			lexicalPatternGroup.TokenId = (int)TokenId.Return;
			lexicalPatternGroup.CaseSensitivity = CaseSensitivity.Sensitive;
			lexicalPatternGroup.LookAheadPattern = @"{NonWord}|\z";
			lexicalPatternGroup.Patterns.Add(new DynamicLexicalPattern(@"return"));
			lexicalState.LexicalPatternGroups.Add(lexicalPatternGroup);

			#endregion

			#region Whitespace

			lexicalPatternGroup = new DynamicLexicalPatternGroup(DynamicLexicalPatternType.Regex, "Whitespace", null);
			lexicalPatternGroup.TokenId = (int)TokenId.Whitespace;
			lexicalPatternGroup.Patterns.Add(new DynamicLexicalPattern(@"{Whitespace}+"));
			lexicalState.LexicalPatternGroups.Add(lexicalPatternGroup);

			#endregion
			
			#region Constant

			lexicalPatternGroup = new DynamicLexicalPatternGroup(DynamicLexicalPatternType.Explicit, "Constant", classificationTypeProvider.Constant);
			lexicalPatternGroup.TokenId = (int)TokenId.Constant;
			lexicalPatternGroup.CaseSensitivity = CaseSensitivity.Sensitive;
			lexicalPatternGroup.LookBehindPattern = @"[^.]|\A";
			lexicalPatternGroup.LookAheadPattern = @"{NonWord}|\z";
			lexicalPatternGroup.Patterns.Add(new DynamicLexicalPattern(@"true"));
			lexicalPatternGroup.Patterns.Add(new DynamicLexicalPattern(@"false"));
			lexicalState.LexicalPatternGroups.Add(lexicalPatternGroup);
			
			#endregion
			
			#region LineTerminator

			lexicalPatternGroup = new DynamicLexicalPatternGroup(DynamicLexicalPatternType.Regex, "LineTerminator", null);
			lexicalPatternGroup.TokenId = (int)TokenId.LineTerminator;
			lexicalPatternGroup.Patterns.Add(new DynamicLexicalPattern(@"{LineTerminator}"));
			lexicalState.LexicalPatternGroups.Add(lexicalPatternGroup);
			
			#endregion
			
			#region Comma

			lexicalPatternGroup = new DynamicLexicalPatternGroup(DynamicLexicalPatternType.Explicit, "Comma", classificationTypeProvider.Delimiter);
			lexicalPatternGroup.TokenId = (int)TokenId.Comma;
			lexicalPatternGroup.Patterns.Add(new DynamicLexicalPattern(@","));
			lexicalState.LexicalPatternGroups.Add(lexicalPatternGroup);
			
			#endregion
			
			#region Colon

			lexicalPatternGroup = new DynamicLexicalPatternGroup(DynamicLexicalPatternType.Explicit, "Colon", classificationTypeProvider.Delimiter);
			lexicalPatternGroup.TokenId = (int)TokenId.Colon;
			lexicalPatternGroup.Patterns.Add(new DynamicLexicalPattern(@":"));
			lexicalState.LexicalPatternGroups.Add(lexicalPatternGroup);
			
			#endregion
			
			#region Dot

			lexicalPatternGroup = new DynamicLexicalPatternGroup(DynamicLexicalPatternType.Explicit, "Dot", classificationTypeProvider.Delimiter);
			lexicalPatternGroup.TokenId = (int)TokenId.Dot;
			lexicalPatternGroup.Patterns.Add(new DynamicLexicalPattern(@"."));
			lexicalState.LexicalPatternGroups.Add(lexicalPatternGroup);
			
			#endregion
			
			#region OpenParenthesis

			lexicalPatternGroup = new DynamicLexicalPatternGroup(DynamicLexicalPatternType.Explicit, "OpenParenthesis", classificationTypeProvider.Delimiter);
			lexicalPatternGroup.TokenId = (int)TokenId.OpenParenthesis;
			lexicalPatternGroup.Patterns.Add(new DynamicLexicalPattern(@"("));
			lexicalState.LexicalPatternGroups.Add(lexicalPatternGroup);
			
			#endregion
			
			#region CloseParenthesis

			lexicalPatternGroup = new DynamicLexicalPatternGroup(DynamicLexicalPatternType.Explicit, "CloseParenthesis", classificationTypeProvider.Delimiter);
			lexicalPatternGroup.TokenId = (int)TokenId.CloseParenthesis;
			lexicalPatternGroup.Patterns.Add(new DynamicLexicalPattern(@")"));
			lexicalState.LexicalPatternGroups.Add(lexicalPatternGroup);
			
			#endregion
			
			#region OpenSquareBrace

			lexicalPatternGroup = new DynamicLexicalPatternGroup(DynamicLexicalPatternType.Explicit, "OpenSquareBrace", classificationTypeProvider.Delimiter);
			lexicalPatternGroup.TokenId = (int)TokenId.OpenSquareBrace;
			lexicalPatternGroup.Patterns.Add(new DynamicLexicalPattern(@"["));
			lexicalState.LexicalPatternGroups.Add(lexicalPatternGroup);
			
			#endregion
			
			#region CloseSquareBrace

			lexicalPatternGroup = new DynamicLexicalPatternGroup(DynamicLexicalPatternType.Explicit, "CloseSquareBrace", classificationTypeProvider.Delimiter);
			lexicalPatternGroup.TokenId = (int)TokenId.CloseSquareBrace;
			lexicalPatternGroup.Patterns.Add(new DynamicLexicalPattern(@"]"));
			lexicalState.LexicalPatternGroups.Add(lexicalPatternGroup);
			
			#endregion
			
			#region OpenCurlyBrace

			lexicalPatternGroup = new DynamicLexicalPatternGroup(DynamicLexicalPatternType.Explicit, "OpenCurlyBrace", classificationTypeProvider.Delimiter);
			lexicalPatternGroup.TokenId = (int)TokenId.OpenCurlyBrace;
			lexicalPatternGroup.Patterns.Add(new DynamicLexicalPattern(@"{"));
			lexicalState.LexicalPatternGroups.Add(lexicalPatternGroup);
			
			#endregion
			
			#region CloseCurlyBrace

			lexicalPatternGroup = new DynamicLexicalPatternGroup(DynamicLexicalPatternType.Explicit, "CloseCurlyBrace", classificationTypeProvider.Delimiter);
			lexicalPatternGroup.TokenId = (int)TokenId.CloseCurlyBrace;
			lexicalPatternGroup.Patterns.Add(new DynamicLexicalPattern(@"}"));
			lexicalState.LexicalPatternGroups.Add(lexicalPatternGroup);
			
			#endregion
			
			#region LowerEqual

			lexicalPatternGroup = new DynamicLexicalPatternGroup(DynamicLexicalPatternType.Explicit, "LowerEqual", classificationTypeProvider.Operator);
			lexicalPatternGroup.TokenId = (int)TokenId.LowerEqual;
			lexicalPatternGroup.Patterns.Add(new DynamicLexicalPattern(@"<="));
			lexicalState.LexicalPatternGroups.Add(lexicalPatternGroup);
			
			#endregion
			
			#region Lower

			lexicalPatternGroup = new DynamicLexicalPatternGroup(DynamicLexicalPatternType.Explicit, "Lower", classificationTypeProvider.Operator);
			lexicalPatternGroup.TokenId = (int)TokenId.Lower;
			lexicalPatternGroup.Patterns.Add(new DynamicLexicalPattern(@"<"));
			lexicalState.LexicalPatternGroups.Add(lexicalPatternGroup);
			
			#endregion
			
			#region GreaterEqual

			lexicalPatternGroup = new DynamicLexicalPatternGroup(DynamicLexicalPatternType.Explicit, "GreaterEqual", classificationTypeProvider.Operator);
			lexicalPatternGroup.TokenId = (int)TokenId.GreaterEqual;
			lexicalPatternGroup.Patterns.Add(new DynamicLexicalPattern(@">="));
			lexicalState.LexicalPatternGroups.Add(lexicalPatternGroup);
			
			#endregion
			
			#region Greater

			lexicalPatternGroup = new DynamicLexicalPatternGroup(DynamicLexicalPatternType.Explicit, "Greater", classificationTypeProvider.Operator);
			lexicalPatternGroup.TokenId = (int)TokenId.Greater;
			lexicalPatternGroup.Patterns.Add(new DynamicLexicalPattern(@">"));
			lexicalState.LexicalPatternGroups.Add(lexicalPatternGroup);
			
			#endregion
			
			#region Subtraction

			lexicalPatternGroup = new DynamicLexicalPatternGroup(DynamicLexicalPatternType.Explicit, "Subtraction", classificationTypeProvider.Operator);
			lexicalPatternGroup.TokenId = (int)TokenId.Subtraction;
			lexicalPatternGroup.Patterns.Add(new DynamicLexicalPattern(@"-"));
			lexicalState.LexicalPatternGroups.Add(lexicalPatternGroup);
			
			#endregion
			
			#region Division

			lexicalPatternGroup = new DynamicLexicalPatternGroup(DynamicLexicalPatternType.Explicit, "Division", classificationTypeProvider.Operator);
			lexicalPatternGroup.TokenId = (int)TokenId.Division;
			lexicalPatternGroup.Patterns.Add(new DynamicLexicalPattern(@"/"));
			lexicalState.LexicalPatternGroups.Add(lexicalPatternGroup);
			
			#endregion
			
			#region Equality

			lexicalPatternGroup = new DynamicLexicalPatternGroup(DynamicLexicalPatternType.Explicit, "Equality", classificationTypeProvider.Operator);
			lexicalPatternGroup.TokenId = (int)TokenId.Equality;
			lexicalPatternGroup.Patterns.Add(new DynamicLexicalPattern(@"=="));
			lexicalState.LexicalPatternGroups.Add(lexicalPatternGroup);
			
			#endregion
			
			#region Addition

			lexicalPatternGroup = new DynamicLexicalPatternGroup(DynamicLexicalPatternType.Explicit, "Addition", classificationTypeProvider.Operator);
			lexicalPatternGroup.TokenId = (int)TokenId.Addition;
			lexicalPatternGroup.Patterns.Add(new DynamicLexicalPattern(@"+"));
			lexicalState.LexicalPatternGroups.Add(lexicalPatternGroup);
			
			#endregion
			
			#region Inequality

			lexicalPatternGroup = new DynamicLexicalPatternGroup(DynamicLexicalPatternType.Explicit, "Inequality", classificationTypeProvider.Operator);
			lexicalPatternGroup.TokenId = (int)TokenId.Inequality;
			lexicalPatternGroup.Patterns.Add(new DynamicLexicalPattern(@"!="));
			lexicalState.LexicalPatternGroups.Add(lexicalPatternGroup);
			
			#endregion
			
			#region Multiplication

			lexicalPatternGroup = new DynamicLexicalPatternGroup(DynamicLexicalPatternType.Explicit, "Multiplication", classificationTypeProvider.Operator);
			lexicalPatternGroup.TokenId = (int)TokenId.Multiplication;
			lexicalPatternGroup.Patterns.Add(new DynamicLexicalPattern(@"*"));
			lexicalState.LexicalPatternGroups.Add(lexicalPatternGroup);
			
			#endregion
			
			#region Assignment

			lexicalPatternGroup = new DynamicLexicalPatternGroup(DynamicLexicalPatternType.Explicit, "Assignment", classificationTypeProvider.Operator);
			lexicalPatternGroup.TokenId = (int)TokenId.Assignment;
			lexicalPatternGroup.Patterns.Add(new DynamicLexicalPattern(@"="));
			lexicalState.LexicalPatternGroups.Add(lexicalPatternGroup);
			
			#endregion
			
			#region And

			lexicalPatternGroup = new DynamicLexicalPatternGroup(DynamicLexicalPatternType.Explicit, "And", classificationTypeProvider.Operator);
			lexicalPatternGroup.TokenId = (int)TokenId.And;
			lexicalPatternGroup.LookAheadPattern = @"{NonWord}|\z";
			lexicalPatternGroup.Patterns.Add(new DynamicLexicalPattern(@"and"));
			lexicalState.LexicalPatternGroups.Add(lexicalPatternGroup);
			
			#endregion
			
			#region Or

			lexicalPatternGroup = new DynamicLexicalPatternGroup(DynamicLexicalPatternType.Explicit, "Or", classificationTypeProvider.Operator);
			lexicalPatternGroup.TokenId = (int)TokenId.Or;
			lexicalPatternGroup.LookAheadPattern = @"{NonWord}|\z";
			lexicalPatternGroup.Patterns.Add(new DynamicLexicalPattern(@"or"));
			lexicalState.LexicalPatternGroups.Add(lexicalPatternGroup);
			
			#endregion
			
			#region XOr

			lexicalPatternGroup = new DynamicLexicalPatternGroup(DynamicLexicalPatternType.Explicit, "XOr", classificationTypeProvider.Operator);
			lexicalPatternGroup.TokenId = (int)TokenId.XOr;
			lexicalPatternGroup.LookAheadPattern = @"{NonWord}|\z";
			lexicalPatternGroup.Patterns.Add(new DynamicLexicalPattern(@"xor"));
			lexicalState.LexicalPatternGroups.Add(lexicalPatternGroup);
			
			#endregion
			
			#region Not

			lexicalPatternGroup = new DynamicLexicalPatternGroup(DynamicLexicalPatternType.Explicit, "Not", classificationTypeProvider.Operator);
			lexicalPatternGroup.TokenId = (int)TokenId.Not;
			lexicalPatternGroup.Patterns.Add(new DynamicLexicalPattern(@"!"));
			lexicalState.LexicalPatternGroups.Add(lexicalPatternGroup);
			
			#endregion
			
			#region Modulus

			lexicalPatternGroup = new DynamicLexicalPatternGroup(DynamicLexicalPatternType.Explicit, "Modulus", classificationTypeProvider.Operator);
			lexicalPatternGroup.TokenId = (int)TokenId.Modulus;
			lexicalPatternGroup.Patterns.Add(new DynamicLexicalPattern(@"%"));
			lexicalState.LexicalPatternGroups.Add(lexicalPatternGroup);
			
			#endregion
			
			#region Identifier

			lexicalPatternGroup = new DynamicLexicalPatternGroup(DynamicLexicalPatternType.Regex, "Identifier", classificationTypeProvider.Identifier);
			lexicalPatternGroup.TokenId = (int)TokenId.Identifier;
			lexicalPatternGroup.LookAheadPattern = @"{NonWord}|\z";
			lexicalPatternGroup.Patterns.Add(new DynamicLexicalPattern(@"(\?|\$|#|_|[a-zA-Z])([a-zA-Z0-9_])*"));
			lexicalState.LexicalPatternGroups.Add(lexicalPatternGroup);
			
			#endregion

			#endregion

			#region PrimaryString Lexical State

			lexicalState = lexicalStates["PrimaryString"];
			lexicalState.DefaultClassificationType = classificationTypeProvider.String;
			lexicalState.DefaultTokenId = (int)TokenId.PrimaryStringText;
			lexicalState.DefaultTokenKey = "PrimaryStringText";

			// LexicalScope - PrimaryString
			// Start:	\"
			// End:		[\"\n]
			lexicalScope = new DynamicLexicalScope();
			lexicalState.LexicalScopes.Add(lexicalScope);
			lexicalPatternGroup = new DynamicLexicalPatternGroup(DynamicLexicalPatternType.Explicit, "PrimaryStringStartDelimiter", null);
			lexicalPatternGroup.TokenId = (int)TokenId.PrimaryStringStartDelimiter;
			lexicalPatternGroup.Patterns.Add(new DynamicLexicalPattern(@""""));
			lexicalScope.StartLexicalPatternGroup = lexicalPatternGroup;
			lexicalPatternGroup = new DynamicLexicalPatternGroup(DynamicLexicalPatternType.Regex, "PrimaryStringEndDelimiter", null);
			lexicalPatternGroup.TokenId = (int)TokenId.PrimaryStringEndDelimiter;
			lexicalPatternGroup.Patterns.Add(new DynamicLexicalPattern(@"[\""\n]"));
			lexicalScope.EndLexicalPatternGroup = lexicalPatternGroup;

			// LexicalPatternGroup - PrimaryStringText
			lexicalPatternGroup = new DynamicLexicalPatternGroup(DynamicLexicalPatternType.Regex, "PrimaryStringText", null);
			lexicalPatternGroup.TokenId = (int)TokenId.PrimaryStringText;
			lexicalPatternGroup.Patterns.Add(new DynamicLexicalPattern(@"[^\""\n]+"));
			lexicalState.LexicalPatternGroups.Add(lexicalPatternGroup);


			#endregion

			#region SingleLineComment Lexical State

			lexicalState = lexicalStates["SingleLineComment"];
			lexicalState.DefaultClassificationType = classificationTypeProvider.Comment;
			lexicalState.DefaultTokenId = (int)TokenId.SingleLineCommentText;
			lexicalState.DefaultTokenKey = "SingleLineCommentText";

			// LexicalScope - SingleLineComment
			// Start:	// or ;
			// End:		\n
			lexicalScope = new DynamicLexicalScope();
			lexicalState.LexicalScopes.Add(lexicalScope);
			lexicalPatternGroup = new DynamicLexicalPatternGroup(DynamicLexicalPatternType.Explicit, "SingleLineCommentStartDelimiter", null);
			lexicalPatternGroup.TokenId = (int)TokenId.SingleLineCommentStartDelimiter;
			lexicalPatternGroup.Patterns.Add(new DynamicLexicalPattern(@"//"));
			lexicalPatternGroup.Patterns.Add(new DynamicLexicalPattern(@";"));
			lexicalScope.StartLexicalPatternGroup = lexicalPatternGroup;
			lexicalPatternGroup = new DynamicLexicalPatternGroup(DynamicLexicalPatternType.Regex, "SingleLineCommentEndDelimiter", null);
			lexicalPatternGroup.TokenId = (int)TokenId.SingleLineCommentEndDelimiter;
			lexicalPatternGroup.Patterns.Add(new DynamicLexicalPattern(@"\n"));
			lexicalScope.EndLexicalPatternGroup = lexicalPatternGroup;
			
			// LexicalPatternGroup - SingleLineCommentText
			lexicalPatternGroup = new DynamicLexicalPatternGroup(DynamicLexicalPatternType.Regex, "SingleLineCommentText", null);
			lexicalPatternGroup.TokenId = (int)TokenId.SingleLineCommentText;
			lexicalPatternGroup.Patterns.Add(new DynamicLexicalPattern(@"[^\n]+"));
			lexicalState.LexicalPatternGroups.Add(lexicalPatternGroup);

			#endregion
		}
	}
}
