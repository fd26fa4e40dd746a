// Plain stand-in for the editor library's UI part (tagging), written from 002's calls.
using System;

namespace ActiproSoftware.Text.Tagging.Implementation
{
    /// <summary>
    /// Language service that gives each document its tagger of type <typeparamref name="T"/>, made once per document and
    /// kept in the document's properties under the tagger's type.
    /// </summary>
    public class CodeDocumentTaggerProvider<T> where T : class
    {
        private readonly Type m_taggerType;

        /// <param name="taggerType">The tagger's type; it has a constructor taking the <see cref="ICodeDocument"/>.</param>
        public CodeDocumentTaggerProvider(Type taggerType)
        {
            m_taggerType = taggerType;
        }

        /// <summary>Returns the document's tagger, making it on first use.</summary>
        public T GetTagger(ICodeDocument document)
        {
            return document.Properties.GetOrCreateSingleton(typeof(T), () => (T)Activator.CreateInstance(m_taggerType, document));
        }
    }
}
