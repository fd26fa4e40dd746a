// Part of the working replacement of the editor library (dynamic lexer), written from 002's calls.
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;

namespace ActiproSoftware.Text.Lexing.Implementation
{
    /// <summary>
    /// Patterns that make one kind of token. A group matches at an offset when one of its patterns does (tried in
    /// order), with <see cref="LookBehindPattern"/> matching the text before and <see cref="LookAheadPattern"/> the
    /// text after. Patterns added after the lexer was first used take effect at its next run.
    /// </summary>
    public class DynamicLexicalPatternGroup
    {
        private static readonly Regex MacroPattern = new Regex(@"(?<!\\)\{(?<name>[A-Za-z]+)\}", RegexOptions.CultureInvariant);

        /// <summary>The macros that regular-expression patterns may use, by name.</summary>
        private static readonly Dictionary<string, string> Macros = new Dictionary<string, string>
        {
            { "Word", @"[\p{L}\p{Nd}_]" },
            { "NonWord", @"[^\p{L}\p{Nd}_]" },
            { "Whitespace", @"[^\S\r\n\u2028\u2029]" },
            { "LineTerminator", @"(?:\r\n|[\n\r\u2028\u2029])" },
        };

        private readonly object m_gate = new object();
        private CaseSensitivity m_caseSensitivity;
        private string m_lookAheadPattern;
        private string m_lookBehindPattern;
        private int m_version;
        private int m_builtVersion = -1;
        private Regex m_regex;
        private HashSet<char> m_firstCharacters;

        public DynamicLexicalPatternGroup(DynamicLexicalPatternType type, string tokenKey, IClassificationType classificationType)
        {
            Type = type;
            TokenKey = tokenKey;
            ClassificationType = classificationType;
            Patterns = new PatternCollection(this);
        }

        public DynamicLexicalPatternType Type { get; }

        public string TokenKey { get; }

        public int TokenId { get; set; }

        public IClassificationType ClassificationType { get; }

        public CaseSensitivity CaseSensitivity
        {
            get => m_caseSensitivity;
            set { m_caseSensitivity = value; Changed(); }
        }

        /// <summary>A regular expression that the text after a match must match (not part of the token).</summary>
        public string LookAheadPattern
        {
            get => m_lookAheadPattern;
            set { m_lookAheadPattern = value; Changed(); }
        }

        /// <summary>A regular expression that the text before a match must match (not part of the token).</summary>
        public string LookBehindPattern
        {
            get => m_lookBehindPattern;
            set { m_lookBehindPattern = value; Changed(); }
        }

        public IList<DynamicLexicalPattern> Patterns { get; }

        /// <summary>The length of the group's match at <paramref name="offset"/> of <paramref name="text"/>; 0 if none.</summary>
        internal int Match(string text, int offset)
        {
            Regex regex = GetRegex(out HashSet<char> firstCharacters);
            if (regex == null || (firstCharacters != null && !firstCharacters.Contains(text[offset])))
            {
                return 0;
            }

            Match match = regex.Match(text, offset);
            return match.Success ? match.Length : 0;
        }

        private void Changed()
        {
            lock (m_gate)
            {
                m_version++;
            }
        }

        private Regex GetRegex(out HashSet<char> firstCharacters)
        {
            lock (m_gate)
            {
                if (m_builtVersion != m_version)
                {
                    m_regex = BuildRegex();
                    m_firstCharacters = Type == DynamicLexicalPatternType.Explicit ? FirstCharacters() : null;
                    m_builtVersion = m_version;
                }

                firstCharacters = m_firstCharacters;
                return m_regex;
            }
        }

        /// <summary>The characters an explicit pattern can start with (a quick test before the regular expression).</summary>
        private HashSet<char> FirstCharacters()
        {
            var characters = new HashSet<char>();
            foreach (DynamicLexicalPattern pattern in Patterns.Where(pattern => pattern != null && pattern.Pattern.Length > 0))
            {
                char first = pattern.Pattern[0];
                characters.Add(first);
                if (CaseSensitivity != CaseSensitivity.Sensitive)
                {
                    characters.Add(char.ToUpperInvariant(first));
                    characters.Add(char.ToLowerInvariant(first));
                }
            }

            return characters;
        }

        private Regex BuildRegex()
        {
            List<string> alternatives = Patterns
                .Where(pattern => pattern != null && pattern.Pattern.Length > 0)
                .Select(pattern => Type == DynamicLexicalPatternType.Explicit ? Regex.Escape(pattern.Pattern) : ToRegex(pattern.Pattern))
                .ToList();
            if (alternatives.Count == 0)
            {
                return null;
            }

            var builder = new StringBuilder(@"\G");
            if (!string.IsNullOrEmpty(LookBehindPattern))
            {
                builder.Append("(?<=").Append(ToRegex(LookBehindPattern)).Append(')');
            }

            builder.Append("(?:").Append(string.Join("|", alternatives)).Append(')');
            if (!string.IsNullOrEmpty(LookAheadPattern))
            {
                builder.Append("(?=").Append(ToRegex(LookAheadPattern)).Append(')');
            }

            RegexOptions options = RegexOptions.CultureInvariant | RegexOptions.ExplicitCapture;
            if (CaseSensitivity != CaseSensitivity.Sensitive)
            {
                options |= RegexOptions.IgnoreCase;
            }

            return new Regex(builder.ToString(), options);
        }

        /// <summary>
        /// A lexer pattern as a .NET regular expression: macros such as {NonWord} expanded, and whitespace dropped
        /// outside character classes unless escaped (whitespace in a pattern only spaces it out).
        /// </summary>
        private static string ToRegex(string pattern)
        {
            string expanded = MacroPattern.Replace(pattern, match =>
                Macros.TryGetValue(match.Groups["name"].Value, out string macro) ? macro : match.Value);

            var builder = new StringBuilder(expanded.Length);
            bool inClass = false;
            for (int i = 0; i < expanded.Length; i++)
            {
                char c = expanded[i];
                if (c == '\\' && i + 1 < expanded.Length)
                {
                    builder.Append(c).Append(expanded[++i]);
                    continue;
                }

                if (inClass)
                {
                    inClass = c != ']';
                }
                else if (c == '[')
                {
                    inClass = true;
                    if (i + 1 < expanded.Length && expanded[i + 1] == ']')
                    {
                        builder.Append(c).Append(expanded[++i]);
                        continue;
                    }
                }
                else if (char.IsWhiteSpace(c))
                {
                    continue;
                }

                builder.Append(c);
            }

            return builder.ToString();
        }

        /// <summary>The group's patterns; a change takes effect at the lexer's next run.</summary>
        private sealed class PatternCollection : Collection<DynamicLexicalPattern>
        {
            private readonly DynamicLexicalPatternGroup m_owner;

            public PatternCollection(DynamicLexicalPatternGroup owner)
            {
                m_owner = owner;
            }

            protected override void InsertItem(int index, DynamicLexicalPattern item)
            {
                base.InsertItem(index, item);
                m_owner.Changed();
            }

            protected override void SetItem(int index, DynamicLexicalPattern item)
            {
                base.SetItem(index, item);
                m_owner.Changed();
            }

            protected override void RemoveItem(int index)
            {
                base.RemoveItem(index);
                m_owner.Changed();
            }

            protected override void ClearItems()
            {
                base.ClearItems();
                m_owner.Changed();
            }
        }
    }
}
