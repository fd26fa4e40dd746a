/*
 * A parameter info session that exposes the signature entries it offers.
 */
using System.Collections.Generic;
using Zenrolia.Robotics.Language.Models.RichEditorFeatures.ParameterInfo.Items;

namespace Zenrolia.Robotics.Language.Models.RichEditorFeatures.ParameterInfo {
	internal interface IValParameterInfoSession {

		#region Properties

		IEnumerable<IValSignatureItem> Signatures { get; }

		#endregion
	}
}
