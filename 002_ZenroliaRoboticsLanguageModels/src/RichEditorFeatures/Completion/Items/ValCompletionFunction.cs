/*
 * Completion entry for one function name that may cover several overloads. The name is taken from
 * the first function, while the description is generated from all of them. On commit it decides
 * what to insert. If an open parenthesis already follows, it inserts only the name. If any
 * overload takes parameters, it inserts "Name(" before the caret and ")" after it. Otherwise it
 * inserts "Name()". After commit, when any overload has parameters, it asks the view for a
 * parameter-info session so a signature tip opens.
 */
using System.Collections.Generic;
using System.Linq;
using ActiproSoftware.Text;
using ActiproSoftware.Windows.Controls.SyntaxEditor.IntelliPrompt;
using Zenrolia.Robotics.Language.Models.RichEditorFeatures.Completion.Items.Images;
using Zenrolia.Robotics.Language.Models.Language;
using Zenrolia.Robotics.Language.Models.RichEditorFeatures.QuickInfo.Items.DescriptionGenerators;
using Zenrolia.Robotics.Language.Models.Types;
using Zenrolia.Robotics.Language.Services;

namespace Zenrolia.Robotics.Language.Models.RichEditorFeatures.Completion.Items
{
	internal sealed class ValCompletionFunction : ValCompletionItem, ICompletionCommit
	{
		private readonly IList<IValFunction> m_functions;

		/// <summary>
		/// functions[0] requires a non-empty list, or the constructor throws before the base is
		/// built.
		/// </summary>
		public ValCompletionFunction(IList<IValFunction> functions, ITranslationService translationService) : base(functions[0].Name, ItemImage.MethodPublic, GenerateHtmlDescription(functions, translationService))
		{
			m_functions = functions;
		}

		private static string GenerateHtmlDescription(IList<IValFunction> functions, ITranslationService translationService)
		{
			var htmlDescription = DescriptionGeneratorValFunction.Generate(functions, translationService, HtmlFormatter);
			return htmlDescription;
		}

		void ICompletionCommit.OnCommitting(ActiproSoftware.Windows.Controls.SyntaxEditor.IntelliPrompt.ICompletionSession session)
		{
			// The reader is placed at the end of the range being replaced, so its token is the one
			// right after the completed word.
			var completionReader = session.View.CurrentSnapshot.GetReader(session.SnapshotRange.EndOffset);
			if (completionReader.Token != null && completionReader.Token.Id == ValTokenId.OpenParenthesis)
			{
				// With "(" already in the text, inserting only the item text avoids a second
				// parenthesis, giving "move(" rather than "move((".
				AutoCompletePreText = Text;
				AutoCompletePostText = string.Empty;
			}
			else if (m_functions.Any(p => p.Parameters.Any()))
			{
				// The pre-text goes before the caret and the post-text after, so the caret lands
				// inside "move()" ready for arguments.
				AutoCompletePreText = m_functions[0].Name + "(";
				AutoCompletePostText = ")";
			}
			else
			{
				AutoCompletePreText = m_functions[0].Name + "()";
			}
		}

		/// <summary>
		/// Runs after the text is inserted; the parameter-info request applies only when some
		/// overload takes parameters.
		/// </summary>
		void ICompletionCommit.OnCommitted(ActiproSoftware.Windows.Controls.SyntaxEditor.IntelliPrompt.ICompletionSession session)
		{
			if (m_functions.Any(p => p.Parameters.Any()))
			{
				session.View.IntelliPrompt.RequestParameterInfoSession();
			}
		}
	}
}
