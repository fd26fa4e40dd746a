/*
 * A source of signature entries that converts what it holds into an enumerable of signature items.
 */
using System.Collections.Generic;

namespace Zenrolia.Robotics.Language.Models.RichEditorFeatures.ParameterInfo.Items {
	internal interface IValSignaturesItems {

		#region Methods

		IEnumerable<IValSignatureItem> ToEnumerableSignatureItem();

		#endregion
	}
}
