/*
 * Colours function names in the editor with one shared Function classification tag. The
 * constructor takes the language's context factory and classification provider, then loads the
 * program's plain and library function lists through Reset. The language's FunctionsUpdated event
 * reloads those lists and asks the editor to re-tag the whole document. GetTags walks the tokens
 * of each requested range and tags an invocation name found in the matching list. It gives each
 * range its own snapshot reader, and OnClosed detaches the event
 * handler.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ActiproSoftware.Text;
using ITextSnapshot = ActiproSoftware.Text.ITextSnapshot;
using ActiproSoftware.Text.Implementation;
using ActiproSoftware.Text.Lexing;
using ActiproSoftware.Text.Tagging;
using ActiproSoftware.Text.Tagging.Implementation;
using ActiproSoftware.Text.Utility;
using Zenrolia.Robotics.Language.Models.ContentProvider;
using Zenrolia.Robotics.Language.Models.Documents;
using Zenrolia.Robotics.Language.Models.Language;
using Zenrolia.Robotics.Language.Models.Types;

namespace Zenrolia.Robotics.Language.Services
{
    internal class FunctionTagger : TaggerBase<IClassificationTag>
    {
        readonly IProgramContextFactory m_contextFactory;
        /// <summary>
        /// Guards m_version, which GetReader reads and replaces.
        /// </summary>
        readonly object m_gate = new object();
        /// <summary>
        /// Built once and returned for every match, so all function names share this tag.
        /// </summary>
        readonly ClassificationTag m_tag;
        /// <summary>
        /// Filled by Reset; GetTags only reads these lists, so a refresh swaps in whole new lists
        /// rather than editing them.
        /// </summary>
        List<ValFunction> m_funcs;
        List<ValLibraryFunction> m_funcLibs;
        object m_version;

        public FunctionTagger(ICodeDocument document) :
            base(
                typeof (FunctionTagger).Name,
                new[] { new Ordering("Token", OrderPlacement.After) },
                document,
                true)
        {
            ((IZenroliaSyntaxLanguage)Document.Language).FunctionsUpdated += OnFunctionsUpdated;

            var provider = document.Language.GetService<IValClassificationTypeProvider>();
            m_contextFactory = document.Language.GetService<IProgramContextFactory>();
            m_tag = new ClassificationTag(provider.Function);

            // Must run after m_contextFactory is assigned and before any GetTags call, since both
            // lists start out null.
            Reset();
        }

        private void OnFunctionsUpdated(object sender, System.EventArgs e)
        {
            Reset();
            // The whole snapshot range is reported because a name anywhere in the document may
            // have gained or lost its tag.
            OnTagsChanged(new TagsChangedEventArgs(Document.CurrentSnapshot.SnapshotRange));
        }

        private void Reset()
        {
            IProgramContext context = m_contextFactory.CreateContext((IProgramDocument)Document);
            m_funcs = context.Functions.ToList();
            m_funcLibs = context.FunctionsForLibrary.ToList();
        }

        public override IEnumerable<TagSnapshotRange<IClassificationTag>> GetTags(
            NormalizedTextSnapshotRangeCollection snapshotRanges, object parameter)
        {
            // loop through each snapshot range of text
            foreach (TextSnapshotRange l_snapshotRange in snapshotRanges)
            {
                // get the reader starting at the beginning of the snapshot range
                ITextSnapshotReader l_reader = GetReader(l_snapshotRange.Snapshot, l_snapshotRange.StartOffset);

                // loop until we have hit the end of the snapshot range
                while (l_reader.Offset < l_snapshotRange.EndOffset)
                {
                    IToken l_token = l_reader.Token;
                    if (l_token != null && l_token.LexicalStateId == (int)ValLexicalState.Default)
                    {
                        string l_text = l_reader.Snapshot.GetSubstring(l_token.TextRange);
                        if (l_reader.IsInExpressionInvocation() && !l_reader.IsInAProgramInvocation())
                        {
                            ValFunction l_func = null;
                            // Library-prefixed names are searched in the library list and
                            // unprefixed ones in the plain list. A name after any other dot
                            // matches neither, so it is never tagged. Matching ignores case, so a
                            // token "abs" matches a function named "ABS".
                            if (l_reader.IsPrefixedByLibrary())
                            {
                                l_func = m_funcLibs.FirstOrDefault(f => StringComparer.OrdinalIgnoreCase.Equals(l_text, f.Name));
                            }
                            else if(!l_reader.IsPrefixedByADot())
                            {
                                l_func = m_funcs.FirstOrDefault(f => StringComparer.OrdinalIgnoreCase.Equals(l_text, f.Name));
                            }
                            if (l_func != null)
                            {
                                // return the tag and text range
                                yield return new TagSnapshotRange<IClassificationTag>(
                                    new TextSnapshotRange(l_reader.Snapshot, l_token.TextRange),
                                    m_tag);
                            }
                        }
                    }

                    // jump to the next token
                    if (!l_reader.GoToNextToken())
                    {
                        // GoToNextToken returns false at the end of the snapshot; without this
                        // break the loop could keep revisiting the last token.
                        break;
                    }
                }
            }
        }

        private ITextSnapshotReader GetReader(ITextSnapshot snapshot, int offset)
        {
            lock (m_gate)
            {
                // The static Equals copes with a null m_version on the first call, which falls
                // through and creates the reader.
                if (Equals(m_version, snapshot.Version))
                {
                    // each caller gets its own reader, as enumerations may overlap
                    return snapshot.GetReader(offset);
                }

                // create a new reader for this version
                m_version = snapshot.Version;
                return snapshot.GetReader(offset);
            }
        }

        protected override void OnClosed()
        {
            ((IZenroliaSyntaxLanguage)Document.Language).FunctionsUpdated -= OnFunctionsUpdated;
            base.OnClosed();
        }
    }
}
