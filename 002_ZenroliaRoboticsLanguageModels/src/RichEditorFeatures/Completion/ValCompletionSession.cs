/*
 * Builds the list of completion items once, at construction, and exposes it as CompletionItems. A
 * ValCompletionItemsFactory is created from the program context and the reader's language. It
 * receives text information for the caret position along with the AST node, and the item holders
 * it returns are converted to completion items.
 */
using System.Collections.Generic;
using Zenrolia.Robotics.Language.Models.ContentProvider;
using Zenrolia.Robotics.Language.Models.Language;
using Zenrolia.Robotics.Language.Models.Language.Grammars;
using Zenrolia.Robotics.Language.Models.RichEditorFeatures.Completion.Items;
using Zenrolia.Robotics.Language.Models.RichEditorFeatures.Completion.ItemsFactories;

namespace Zenrolia.Robotics.Language.Models.RichEditorFeatures.Completion
{
    internal sealed class ValCompletionSession
    {
		public IEnumerable<IValCompletionItem> CompletionItems { get; }

		public ValCompletionSession(ActiproSoftware.Text.ITextSnapshotReader reader, IValAstNode astNode, int caretPosition, IProgramContext programContext)
		{
			CompletionItems = GetCompletionList(reader, astNode, caretPosition, programContext);
		}

		private IEnumerable<IValCompletionItem> GetCompletionList(ActiproSoftware.Text.ITextSnapshotReader reader, IValAstNode astNode, int caretPosition, IProgramContext programContext)
		{
			// The cast throws InvalidCastException if the reader's language does not implement
			// IZenroliaSyntaxLanguage.
			var valCompletionItemsFactory = new ValCompletionItemsFactory(programContext, (IZenroliaSyntaxLanguage) reader.Language);
			var itemHolders = valCompletionItemsFactory.Create(new TextInformation(reader, caretPosition), astNode);
			var completionItems = itemHolders.ToCompletionItemEnumerable();
			return completionItems;
		}
	}
}
