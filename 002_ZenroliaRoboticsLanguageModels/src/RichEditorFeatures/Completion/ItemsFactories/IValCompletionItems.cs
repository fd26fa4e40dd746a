/*
 * A source of completion entries that turns what it holds into an enumerable of completion items.
 */
using System.Collections.Generic;
using Zenrolia.Robotics.Language.Models.RichEditorFeatures.Completion.Items;

namespace Zenrolia.Robotics.Language.Models.RichEditorFeatures.Completion.ItemsFactories {
  public interface IValCompletionItems {

    #region Methods

    IEnumerable<IValCompletionItem> ToCompletionItemEnumerable();

    #endregion
  }
}
