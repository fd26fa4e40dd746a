using System;
using ActiproSoftware.Text;
using ActiproSoftware.Text.Lexing;
using Zenrolia.Robotics.Language.Models.ContentProvider;

namespace Zenrolia.Robotics.Language.Models.Documents
{
    /// <summary>
    /// Classe statique qui fournit l'accès a methodes qui étendent une fonctionnalité dans un document
    /// </summary>
    public static class ProgramDocumentExtensions
    {
        /// <summary>
        /// Obtient la position dans le texte
        /// </summary>
        /// <param name="document">Le document source</param>
        /// <param name="displayLine">La ligne dans le texte</param>
        /// <returns>La position précise dans le document</returns>
        public static TextSnapshotRange GetLineRange(this IProgramDocument document, int displayLine)
        {
            ActiproSoftware.Text.ITextSnapshot currentSnapshot = ((IEditorDocument)document).CurrentSnapshot;
            if (displayLine > currentSnapshot.Lines.Count)
            {
                return TextSnapshotRange.Deleted;
            }

            return GetStatementRange(new TextSnapshotOffset(new ActiproTextSnapshot(currentSnapshot),  currentSnapshot.Lines[displayLine-1].StartOffset));
        }

        /// <summary>
        /// Extrait la plage d'un statement complet
        /// </summary>
        /// <param name="snapshotOffset">La position de départ</param>
        /// <returns>La plage du statement satisfaisante</returns>
        public static TextSnapshotRange GetStatementRange(this TextSnapshotOffset snapshotOffset)
        {
            TextSnapshotRange snapshotRange = TextSnapshotRange.Deleted;
            if (snapshotOffset.Snapshot.Document is IEditorDocument document)
            {
                ITextSnapshotReader reader = snapshotOffset.Snapshot.ToActipro().GetReader(snapshotOffset.Offset);
                int snapshotIndex = reader.SnapshotLine.Index;
                reader.GoToCurrentSnapshotLineStart();

                if (reader.IsCharacterWhitespace)
                {
                    reader.GoToNextToken();
                }

                if (reader.Token != null && reader.SnapshotLine.Index == snapshotIndex)
                {
                    var startOffset = reader.Offset;
                    var endOffset = reader.SnapshotLine.EndOffset;
                    snapshotRange = new TextSnapshotRange(reader.Snapshot ?? reader.Snapshot, startOffset, endOffset);
                }
            }

            return snapshotRange;
        }

        /// <summary>
        /// Obtient l'application a laquelle le programe appartient 
        /// </summary>
        /// <param name="document">Le programme</param>
        /// <returns>L'application auquelle il appartient</returns>
        public static IApplicationContentProvider GetApplication(this IProgramDocument document)
        {
            ((ICodeDocument)document).Properties.TryGetValue(typeof(IApplicationContentProvider), out IApplicationContentProvider mainDocument);
            return mainDocument;
        }

        public static void SetApplication(this IProgramDocument document, IApplicationContentProvider application)
        {
            ((ICodeDocument)document).Properties[typeof(IApplicationContentProvider)] = application;
        }
    }
}
