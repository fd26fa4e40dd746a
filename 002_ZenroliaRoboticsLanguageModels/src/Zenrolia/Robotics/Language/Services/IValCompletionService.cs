/*
 * Produces the completion items for an editor document from a program context and a source syntax
 * node. The items are returned as Actipro IntelliPrompt completion items.
 */
using System.Collections.Generic;
using ActiproSoftware.Text;
using ActiproSoftware.Windows.Controls.SyntaxEditor.IntelliPrompt;
using Zenrolia.Robotics.Language.Models.ContentProvider;
using Zenrolia.Robotics.Language.Models.Language.Grammars;

namespace Zenrolia.Robotics.Language.Services {
	public interface IValCompletionService {

		#region Methods

		IList<ICompletionItem> GetCompletionItemsFor(IProgramContext programContext, IEditorDocument document, IValAstNode sourceNode);

		#endregion
	}
}
