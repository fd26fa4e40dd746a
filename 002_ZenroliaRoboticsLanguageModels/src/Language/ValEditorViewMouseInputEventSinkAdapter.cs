/*
 * Adapts an IValEditorViewMouseInputEventSink to the editor's IEditorViewMouseInputEventSink and
 * IOrderable contracts. Each mouse notification wraps the incoming IEditorView in a private
 * ValEditorView and passes it on with the same event arguments. ValEditorView forwards every
 * member to the wrapped view, so the sink sees an IValEditorView that can still be cast back to
 * IEditorView. The key and orderings the editor uses to sort its sinks come from the sink when it
 * is an IValOrderable.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Input;
using ActiproSoftware.Text;
using ActiproSoftware.Text.Utility;
using ActiproSoftware.Windows.Controls.SyntaxEditor;
using ActiproSoftware.Windows.Controls.SyntaxEditor.IntelliPrompt;

namespace Zenrolia.Robotics.Language.Models.Language
{
    /// <summary>
    /// The editor's mouse input sink that hands the input of its views on to an <see cref="IValEditorViewMouseInputEventSink"/>,
    /// in the order that sink asks for when it is an <see cref="IValOrderable"/>.
    /// </summary>
    public class ValEditorViewMouseInputEventSinkAdapter : IEditorViewMouseInputEventSink, IOrderable
    {
        private readonly IValEditorViewMouseInputEventSink m_sink;

        public ValEditorViewMouseInputEventSinkAdapter(IValEditorViewMouseInputEventSink sink)
        {
            m_sink = sink;
        }

        /// <summary>
        /// A sink that is not an IValOrderable, or gives a null key, is keyed by its runtime class
        /// name, so two such adapters over sinks of the same class get the same key.
        /// </summary>
        public string Key => (m_sink as IValOrderable)?.Key ?? m_sink.GetType().Name;

        /// <summary>
        /// Before maps to Before and any other placement maps to After; a sink that is not
        /// orderable, or whose Orderings is null, gives an empty sequence.
        /// </summary>
        public IEnumerable<Ordering> Orderings =>
            (m_sink as IValOrderable)?.Orderings?.Select(o => new Ordering(o.Key, o.Placement == ValOrderPlacement.Before ? OrderPlacement.Before : OrderPlacement.After))
            ?? Enumerable.Empty<Ordering>();

        /// <summary>
        /// A new wrapper is made on every notification, so two calls from the same view hand the
        /// sink two different objects.
        /// </summary>
        public void NotifyMouseDown(IEditorView view, MouseButtonEventArgs e) => m_sink.NotifyMouseDown(new ValEditorView(view), e);

        public void NotifyMouseEnter(IEditorView view, MouseEventArgs e) => m_sink.NotifyMouseEnter(new ValEditorView(view), e);

        public void NotifyMouseHover(IEditorView view, MouseEventArgs e) => m_sink.NotifyMouseHover(new ValEditorView(view), e);

        public void NotifyMouseLeave(IEditorView view, MouseEventArgs e) => m_sink.NotifyMouseLeave(new ValEditorView(view), e);

        public void NotifyMouseMove(IEditorView view, MouseEventArgs e) => m_sink.NotifyMouseMove(new ValEditorView(view), e);

        public void NotifyMouseUp(IEditorView view, MouseButtonEventArgs e) => m_sink.NotifyMouseUp(new ValEditorView(view), e);

        public void NotifyMouseWheel(IEditorView view, MouseWheelEventArgs e) => m_sink.NotifyMouseWheel(new ValEditorView(view), e);

        /// <summary>An editor view seen as an <see cref="IValEditorView"/>.</summary>
        private sealed class ValEditorView : IValEditorView, IEditorView
        {
            /// <summary>
            /// The wrapped view; the wrapper holds no state of its own.
            /// </summary>
            private readonly IEditorView m_view;

            public ValEditorView(IEditorView view)
            {
                m_view = view;
            }

            public SyntaxEditor SyntaxEditor => m_view.SyntaxEditor;

            public IInputElement VisualElement => m_view.VisualElement;

            public ITextSnapshot CurrentSnapshot => m_view.CurrentSnapshot;

            public ITextViewSelection Selection => m_view.Selection;

            public EditorViewIntelliPrompt IntelliPrompt => m_view.IntelliPrompt;

            public ITextSnapshotReader GetReader() => m_view.GetReader();
        }
    }
}
