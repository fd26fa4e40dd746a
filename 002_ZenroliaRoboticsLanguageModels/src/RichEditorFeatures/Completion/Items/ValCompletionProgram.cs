/*
 * Completion entry for a program. The displayed name comes from program.Id.Name, and the icon
 * depends on the program's accessibility. Commit logic matches the function entry but uses
 * Program.Name and the program's own parameters. An existing "(" after the word means only the
 * text is inserted. Parameters mean "Name(" and ")" with the caret between them. Otherwise
 * "Name()" is inserted. After commit, a parameter-info session opens only when there are
 * parameters.
 */
using System.Linq;
using ActiproSoftware.Text;
using ActiproSoftware.Windows.Controls.SyntaxEditor.IntelliPrompt;
using Zenrolia.Robotics.Language.Models.Language;
using Zenrolia.Robotics.Language.Models.RichEditorFeatures.QuickInfo.Items.DescriptionGenerators;
using Zenrolia.Robotics.Language.Models.Types;

namespace Zenrolia.Robotics.Language.Models.RichEditorFeatures.Completion.Items
{
	internal sealed class ValCompletionProgram : ValCompletionItem, ICompletionCommit
	{
		public ValProgram Program { get; }

		public ValCompletionProgram(ValProgram program) 
			: base(program.Id.Name, new ValProgramImageSourceProvider(program.Accessibility), GenerateHtmlDescription(program))
		{
			Program = program;
		}

		private static string GenerateHtmlDescription(ValProgram program)
		{
			var htmlDescription = DescriptionGeneratorValProgram.Generate(program, HtmlFormatter);
			return htmlDescription;
		}

		void ICompletionCommit.OnCommitting(ICompletionSession session)
		{
			// Reads the token just after the completed range, to see whether a "(" is already
			// present.
			var completionReader = session.View.CurrentSnapshot.GetReader(session.SnapshotRange.EndOffset);

			if (completionReader.Token != null && completionReader.Token.Id == ValTokenId.OpenParenthesis)
			{
				AutoCompletePreText = Text;
				AutoCompletePostText = string.Empty;
			}
			else if (Program.Parameters.Any())
			{
				// For a program "init" with parameters, "init(" goes before the caret and ")"
				// after it.
				AutoCompletePreText = Program.Name + "(";
				AutoCompletePostText = ")";
			}
			else
			{
				AutoCompletePreText = Program.Name + "()";
			}
		}

		void ICompletionCommit.OnCommitted(ICompletionSession session)
		{
			// Opens the signature tip only when there is something to fill in.
			if (Program.Parameters.Any())
			{
				session.View.IntelliPrompt.RequestParameterInfoSession();
			}
		}
	}
}
