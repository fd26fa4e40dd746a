/*
 * Wraps an HTML string in Actipro's HtmlContentProvider, so it can serve both as the program's
 * item description and as an Actipro content provider. GetContent forwards to the wrapped
 * provider.
 */
using ActiproSoftware.Windows.Controls.SyntaxEditor.IntelliPrompt;
using ActiproSoftware.Windows.Controls.SyntaxEditor.IntelliPrompt.Implementation;

namespace Zenrolia.Robotics.Language.Models.RichEditorFeatures.Completion.Items
{
	internal sealed class ValHtmlDescription : IValItemDescription, IContentProvider
	{
		private readonly HtmlContentProvider m_htmlContent;

		public ValHtmlDescription(string description)
		{
			m_htmlContent = new HtmlContentProvider(description);
		}

		public object GetContent()
		{
			return m_htmlContent.GetContent();
		}
	}
}
