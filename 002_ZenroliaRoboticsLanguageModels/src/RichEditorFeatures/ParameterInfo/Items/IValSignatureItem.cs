/*
 * A signature entry for parameter info. It is a completion item that also carries its parameters
 * and a settable parameter index, which can be null.
 */
using System.Collections.Generic;
using Zenrolia.Robotics.Language.Models.RichEditorFeatures.Completion.Items;
using Zenrolia.Robotics.Language.Models.Types;

namespace Zenrolia.Robotics.Language.Models.RichEditorFeatures.ParameterInfo.Items {
	internal interface IValSignatureItem : IValCompletionItem {

		#region Properties

		int? IndexParameter { get; set; }

		IEnumerable<ValParameter> Parameters { get; }

		#endregion
	}
}
