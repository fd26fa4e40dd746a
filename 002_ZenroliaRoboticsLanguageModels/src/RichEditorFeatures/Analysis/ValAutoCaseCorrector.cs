/*
 * Supplies case corrections for identifiers in the editor. An identifier token goes on only when
 * it is a call (the next token opens a parenthesis), has no dot before it and is not in a program
 * invocation. Its text is then matched case-insensitively against the program context's functions,
 * or against the library functions when a colon comes before it. The function's declared spelling
 * is returned. One text reader per snapshot version is cached and moved to each token.
 */
using System;
using System.Linq;

using ActiproSoftware.Text;
using ITextSnapshot = ActiproSoftware.Text.ITextSnapshot;
using ActiproSoftware.Text.Analysis.Implementation;
using ActiproSoftware.Text.Lexing;

using Zenrolia.Robotics.Language.Models.ContentProvider;
using Zenrolia.Robotics.Language.Models.Documents;
using Zenrolia.Robotics.Language.Models.Language;
using Zenrolia.Robotics.Language.Models.Types;
using Zenrolia.Robotics.Language.Services;

namespace Zenrolia.Robotics.Language.Models.RichEditorFeatures.Analysis
{
    internal class ValAutoCaseCorrector : AutoCaseCorrector
    {
        /// <summary>
        /// Guards the cached reader and its version, so the two are always replaced together.
        /// </summary>
        private readonly object m_gate = new object();

        private ITextSnapshotReader m_reader;
        private ITextVersion m_version;

        /// <summary>
        /// Only tokens classified as identifiers go on; null means no correction is offered.
        /// </summary>
        protected override string GetCaseCorrectText(ITextSnapshot snapshot, IToken token)
        {
            if (ValTokenId.IsIdentifierClassificationType(token.Id))
            {
                return FixIdentifier(snapshot, token);
            }
            return null;
        }

        /// <summary>
        /// Returns null unless a differently cased spelling is found. Example: typing foo( where
        /// the context lists Foo gives Foo, while typing Foo( gives null because the texts already
        /// match exactly.
        /// </summary>
        private string FixIdentifier(ITextSnapshot snapshot, IToken token)
        {
            if (token.Id != ValTokenId.Identifier) return null;

            var programDocument = snapshot.Document as IProgramDocument;
            if (programDocument == null) return null;

            var text = snapshot.GetSubstring(token.TextRange);

            var context = programDocument.SyntaxLanguage.GetService<IProgramContextFactory>().CreateContext(programDocument);

            var reader = GetReader(snapshot, token);

            // IsInvocation puts the reader back at its starting offset, so the later checks still
            // start from the identifier.
            if (reader.IsPrefixedByADot() || !IsInvocation(reader))
            {
                return null;
            }

            if (reader.IsInAProgramInvocation())
            {
                return null;
            }

            ValFunction valFunction;

            // This moves the reader back one token and doesn't restore it, which is fine because
            // it is the reader's last use here.
            if (IsPrefixedByLibrary(reader))
            {
                valFunction = context.FunctionsForLibrary.FirstOrDefault(f => StringComparer.OrdinalIgnoreCase.Equals(text, f.Name));
            }
            else
            {
                valFunction = context.Functions.FirstOrDefault(f => StringComparer.OrdinalIgnoreCase.Equals(text, f.Name));
            }

            // When several functions differ only in case, the first one in the list wins.
            if (valFunction == null) return null;
            if (text == valFunction.Name) return null;

            return valFunction.Name;
        }

        private static bool IsInvocation(ITextSnapshotReader reader)
        {
            var offset = reader.Offset;
            bool isAnInvocation = reader.GoToNextToken() && reader.Token?.Id == ValTokenId.BraceLeft;
            reader.Offset = offset;
            return isAnInvocation;
        }

        /// <summary>
        /// On the first call m_version is null, so a reader is created. Later calls for the same
        /// snapshot version reuse that reader and only move its offset to the token.
        /// </summary>
        private ITextSnapshotReader GetReader(ITextSnapshot snapshot, IToken token)
        {
            lock(m_gate)
            {
                if (Equals(m_version, snapshot.Version))
                {
                    m_reader.Offset = token.StartOffset;
                    return m_reader;
                }

                m_version = snapshot.Version;
                m_reader = snapshot.GetReader(token.StartOffset);
                return m_reader;
            }
        }

        private static bool IsPrefixedByLibrary(ITextSnapshotReader reader)
        {
            return reader.GoToPreviousToken() && reader.Token != null && reader.Token.Id == ValTokenId.Colon;
        }
    }
}
