/*
 * Gives each code document a single token tagger and classifies its tokens for highlighting. The
 * provider stores the tagger in the document's properties; the tagger walks the tokens that
 * overlap each requested range, turns each token id into a classification type through the
 * ValTokenId range methods, and tags the token's full text range with it.
 */
using System.Collections.Generic;
using ActiproSoftware.Text;
using ActiproSoftware.Text.Tagging;
using ActiproSoftware.Text.Tagging.Implementation;

namespace Zenrolia.Robotics.Language.Models.Language
{
    /// <summary>Gives each document of the language its <see cref="ValTokenTagger"/>.</summary>
    public class ValTokenTaggerProvider
    {
        private readonly IValClassificationTypeProvider m_classificationTypeProvider;

        public ValTokenTaggerProvider(IValClassificationTypeProvider classificationTypeProvider)
        {
            m_classificationTypeProvider = classificationTypeProvider;
        }

        /// <summary>Returns the document's token tagger, making it on first use.</summary>
        public ValTokenTagger GetTagger(ICodeDocument document)
        {
            // The singleton is keyed by the tagger type alone, so the factory runs only on first
            // request, and later calls with another provider still get the first tagger.
            return document.Properties.GetOrCreateSingleton(typeof(ValTokenTagger), () => new ValTokenTagger(document, m_classificationTypeProvider));
        }
    }

    /// <summary>Tags the tokens of a document with the classification type of their token id.</summary>
    public class ValTokenTagger : TaggerBase<IClassificationTag>
    {
        private readonly IValClassificationTypeProvider m_classificationTypeProvider;

        public ValTokenTagger(ICodeDocument document, IValClassificationTypeProvider classificationTypeProvider)
            : base("Token", null, document, true)
        {
            m_classificationTypeProvider = classificationTypeProvider;
        }

        public override IEnumerable<TagSnapshotRange<IClassificationTag>> GetTags(NormalizedTextSnapshotRangeCollection snapshotRanges, object parameter)
        {
            foreach (var range in snapshotRanges)
            {
                // The reader starts at the token under the range start, which may begin earlier,
                // so a tag can reach before the range; for a range 10 to 20 with tokens at 8, 15
                // and 20, tokens 8 and 15 are tagged.
                var reader = range.Snapshot.GetReader(range.StartOffset);
                var token = reader.Token;
                while (token != null && token.StartOffset < range.EndOffset)
                {
                    // Ids in no range, such as whitespace and line terminators, give null and
                    // produce no tag.
                    var type = GetClassificationType(token.Id);
                    if (type != null)
                        yield return new TagSnapshotRange<IClassificationTag>(new TextSnapshotRange(range.Snapshot, token.TextRange), new ClassificationTag(type));
                    // Stops when there is no following token at the end of the snapshot.
                    if (!reader.GoToNextToken())
                        break;
                    token = reader.Token;
                }
            }
        }

        /// <summary>
        /// The id ranges do not overlap, so the order of these checks does not change the result.
        /// </summary>
        private IClassificationType GetClassificationType(int id)
        {
            if (id.IsKeywordClassificationType()) return m_classificationTypeProvider.Keyword;
            if (id.IsNumberClassificationType()) return m_classificationTypeProvider.Number;
            if (id.IsConstantClassificationType()) return m_classificationTypeProvider.Constant;
            if (id.IsDelimiterClassificationType()) return m_classificationTypeProvider.Delimiter;
            if (id.IsOperatorClassificationType()) return m_classificationTypeProvider.Operator;
            if (id.IsIdentifierClassificationType()) return m_classificationTypeProvider.Identifier;
            if (id.IsStringClassificationType()) return m_classificationTypeProvider.String;
            if (id.IsCommentClassificationType()) return m_classificationTypeProvider.Comment;
            return null;
        }
    }
}
