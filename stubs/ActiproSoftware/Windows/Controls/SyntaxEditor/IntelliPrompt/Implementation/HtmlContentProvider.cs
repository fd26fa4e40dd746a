// Plain stand-in for the editor library's UI part (IntelliPrompt content), written from 002's calls.
using System.Collections.Generic;
using System.Net;
using System.Text.RegularExpressions;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Media;

namespace ActiproSoftware.Windows.Controls.SyntaxEditor.IntelliPrompt.Implementation
{
    /// <summary>
    /// Content made from a small subset of HTML: text, &lt;p&gt;, &lt;br/&gt;, &lt;img src&gt; (through <see cref="GetImage"/>)
    /// and &lt;span style&gt; with "color" and "font-weight". The content is a text block of those inlines.
    /// </summary>
    public class HtmlContentProvider : IContentProvider
    {
        private static readonly Regex TagPattern = new Regex(@"<(/?)(\w+)([^>]*?)(/?)>", RegexOptions.Compiled);
        private static readonly Regex AttributePattern = new Regex(@"(\w+)\s*=\s*""([^""]*)""", RegexOptions.Compiled);

        private readonly string m_htmlSnippet;

        public HtmlContentProvider(string htmlSnippet)
        {
            m_htmlSnippet = htmlSnippet ?? string.Empty;
        }

        /// <summary>Escapes text so that it shows as is inside HTML.</summary>
        public static string Escape(string text)
        {
            return text == null ? null : WebUtility.HtmlEncode(text);
        }

        /// <inheritdoc />
        public object GetContent()
        {
            var block = new TextBlock { TextWrapping = TextWrapping.Wrap };
            var spans = new Stack<InlineCollection>();
            spans.Push(block.Inlines);
            var position = 0;
            foreach (Match tag in TagPattern.Matches(m_htmlSnippet))
            {
                AddText(spans.Peek(), m_htmlSnippet.Substring(position, tag.Index - position));
                position = tag.Index + tag.Length;
                var name = tag.Groups[2].Value.ToLowerInvariant();
                var attributes = new Dictionary<string, string>();
                foreach (Match attribute in AttributePattern.Matches(tag.Groups[3].Value))
                {
                    attributes[attribute.Groups[1].Value.ToLowerInvariant()] = attribute.Groups[2].Value;
                }

                // Only p, br, img and span tags take effect here; any other tag, such as b or i,
                // is dropped and its inner text stays plain, whereas the library's
                // HtmlContentProvider renders those tags as formatting.
                if (tag.Groups[1].Value == "/")
                {
                    if (name == "span" && spans.Count > 1)
                    {
                        spans.Pop();
                    }
                    else if (name == "p")
                    {
                        spans.Peek().Add(new LineBreak());
                    }
                }
                else if (name == "br")
                {
                    spans.Peek().Add(new LineBreak());
                }
                else if (name == "img" && attributes.TryGetValue("src", out var source))
                {
                    var image = GetImage(source);
                    if (image != null)
                    {
                        spans.Peek().Add(new InlineUIContainer(image));
                    }
                }
                else if (name == "span" && tag.Groups[4].Value != "/")
                {
                    var span = new Span();
                    attributes.TryGetValue("style", out var style);
                    ApplyStyle(span, style);
                    spans.Peek().Add(span);
                    spans.Push(span.Inlines);
                }
            }

            AddText(spans.Peek(), m_htmlSnippet.Substring(position));
            return block;
        }

        /// <summary>Returns the image of an &lt;img&gt; tag's source, or null to leave it out.</summary>
        protected virtual Image GetImage(string source)
        {
            return null;
        }

        private static void AddText(InlineCollection inlines, string text)
        {
            if (text.Length > 0)
            {
                inlines.Add(new Run(WebUtility.HtmlDecode(text)));
            }
        }

        private static void ApplyStyle(Span span, string style)
        {
            foreach (var declaration in (style ?? string.Empty).Split(';'))
            {
                var parts = declaration.Split(':');
                if (parts.Length != 2)
                {
                    continue;
                }

                var value = parts[1].Trim();
                switch (parts[0].Trim().ToLowerInvariant())
                {
                    case "color":
                        if (ColorConverter.ConvertFromString(value) is Color color)
                        {
                            span.Foreground = new SolidColorBrush(color);
                        }
                        break;
                    case "font-weight":
                        span.FontWeight = value == "bold" ? FontWeights.Bold : FontWeights.Normal;
                        break;
                }
            }
        }
    }
}
