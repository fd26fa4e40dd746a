// Plain stand-in for the editor library's UI part (IntelliPrompt content), written from 002's calls.
namespace ActiproSoftware.Windows.Controls.SyntaxEditor.IntelliPrompt.Implementation
{
    /// <summary>Content given as is.</summary>
    public class DirectContentProvider : IContentProvider
    {
        private readonly object m_content;

        public DirectContentProvider(object content)
        {
            m_content = content;
        }

        /// <inheritdoc />
        public object GetContent() => m_content;
    }

    /// <summary>Content that is plain text.</summary>
    public class PlainTextContentProvider : IContentProvider
    {
        private readonly string m_text;

        public PlainTextContentProvider(string text)
        {
            m_text = text;
        }

        /// <inheritdoc />
        public object GetContent() => m_text;
    }
}
