// Part of the working replacement of the editor library (text model), written from 002's calls.
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text;
using ActiproSoftware.Text.Lexing;
using ActiproSoftware.Text.Lexing.Implementation;
using ActiproSoftware.Windows.Controls.SyntaxEditor.Highlighting;

namespace ActiproSoftware.Text.Exporters
{
    /// <summary>Makes exporters that draw tokens in the styles of a highlighting style registry.</summary>
    public class TextExporterFactory
    {
        private readonly IHighlightingStyleRegistry m_registry;

        public TextExporterFactory(IHighlightingStyleRegistry registry)
        {
            m_registry = registry;
        }

        public IRtfTextExporter CreateRtf() => new RtfTextExporter(m_registry);

        /// <summary>
        /// Writes RTF: one colour table entry per foreground colour used; each token takes the foreground of the style
        /// registered for the classification type of the lexer pattern group that read it.
        /// </summary>
        private sealed class RtfTextExporter : IRtfTextExporter
        {
            private readonly IHighlightingStyleRegistry m_registry;

            public RtfTextExporter(IHighlightingStyleRegistry registry)
            {
                m_registry = registry;
            }

            public string Export(TextSnapshotRange snapshotRange)
            {
                var colors = new List<string>();
                var body = new StringBuilder();
                if (!snapshotRange.IsDeleted)
                {
                    ITextSnapshot snapshot = snapshotRange.Snapshot;
                    int start = snapshotRange.TextRange.FirstOffset, end = snapshotRange.TextRange.LastOffset;
                    ISyntaxLanguage language = (snapshot.Document as ICodeDocument)?.Language;
                    int position = start;
                    ITextSnapshotReader reader = snapshot.GetReader(start);
                    while (position < end)
                    {
                        IToken token = reader.Token;
                        int tokenEnd = token != null && token.EndOffset > position ? System.Math.Min(token.EndOffset, end) : end;
                        if (token != null && token.StartOffset > position)
                        {
                            tokenEnd = System.Math.Min(token.StartOffset, end);
                            token = null;
                        }

                        int color = token == null ? 0 : ColorIndex(colors, Foreground(language, token));
                        body.Append(@"\cf").Append(color).Append(' ');
                        Escape(body, snapshot.GetSubstring(position, tokenEnd - position));
                        position = tokenEnd;
                        reader.Offset = position;
                        if (reader.IsAtSnapshotEnd)
                        {
                            break;
                        }
                    }
                }

                var rtf = new StringBuilder(@"{\rtf1\ansi\deff0{\fonttbl{\f0\fmodern Consolas;}}{\colortbl ;");
                foreach (string color in colors)
                {
                    rtf.Append(color);
                }

                return rtf.Append(@"}\f0\fs20 ").Append(body).Append('}').ToString();
            }

            /// <summary>The foreground of the token's style as "#AARRGGBB" (a solid brush's text form), or null.</summary>
            private string Foreground(ISyntaxLanguage language, IToken token)
            {
                if (m_registry == null || !(language?.GetService<ILexer>() is DynamicLexer lexer))
                {
                    return null;
                }

                DynamicLexicalState state = lexer.LexicalStates.FirstOrDefault(s => s.Id == token.LexicalStateId);
                IClassificationType type = state?.LexicalPatternGroups.FirstOrDefault(g => g.TokenKey == token.Key)?.ClassificationType
                                           ?? state?.DefaultClassificationType;
                // This stub writes only the foreground colour of each token's style, while the
                // library's RTF exporter also carries other style attributes such as bold and
                // italic.
                object brush = type == null ? null : m_registry[type]?.Foreground;
                return brush?.ToString();
            }

            /// <summary>The colour table index (1-based; 0 is the default colour) of a "#AARRGGBB" colour.</summary>
            private static int ColorIndex(List<string> colors, string argb)
            {
                if (argb == null || argb.Length != 9 || argb[0] != '#'
                    || !uint.TryParse(argb.Substring(1), NumberStyles.HexNumber, CultureInfo.InvariantCulture, out uint value))
                {
                    return 0;
                }

                string entry = $@"\red{(value >> 16) & 0xFF}\green{(value >> 8) & 0xFF}\blue{value & 0xFF};";
                int index = colors.IndexOf(entry);
                if (index < 0)
                {
                    colors.Add(entry);
                    index = colors.Count - 1;
                }

                return index + 1;
            }

            private static void Escape(StringBuilder builder, string text)
            {
                foreach (char c in text)
                {
                    switch (c)
                    {
                        case '\\':
                        case '{':
                        case '}':
                            builder.Append('\\').Append(c);
                            break;
                        case '\n':
                            builder.Append("\\par\n");
                            break;
                        case '\t':
                            builder.Append("\\tab ");
                            break;
                        default:
                            if (c > 127)
                            {
                                builder.Append("\\u").Append((short)c).Append('?');
                            }
                            else
                            {
                                builder.Append(c);
                            }

                            break;
                    }
                }
            }
        }
    }
}
