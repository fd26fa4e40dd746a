// Plain stand-in for the editor library's UI part (view taggers), written from 002's calls.
using System;
using System.Runtime.CompilerServices;

namespace ActiproSoftware.Windows.Controls.SyntaxEditor
{
    /// <summary>Language service that gives each view its tagger of type <typeparamref name="T"/>, made once per view.</summary>
    public class TextViewTaggerProvider<T> where T : class
    {
        private readonly Type m_taggerType;
        private readonly ConditionalWeakTable<IEditorView, T> m_taggers = new ConditionalWeakTable<IEditorView, T>();

        /// <param name="taggerType">The tagger's type; it has a constructor taking the <see cref="IEditorView"/>.</param>
        public TextViewTaggerProvider(Type taggerType)
        {
            m_taggerType = taggerType;
        }

        /// <summary>Returns the view's tagger, making it on first use.</summary>
        public T GetTagger(IEditorView view)
        {
            return m_taggers.GetValue(view, v => (T)Activator.CreateInstance(m_taggerType, v));
        }
    }
}
