// Part of the working replacement of the editor library (parser framework), written from 002's calls.
using System.Collections.Generic;

namespace ActiproSoftware.Text.Parsing.LLParser.Implementation
{
    /// <summary>
    /// What may come after the term being matched: the rest of the enclosing sequences (or another round of the
    /// enclosing repetitions), out to the end of the text. A term with an error policy may be missing (its error is
    /// handled), so what comes after it may come next as well.
    /// </summary>
    internal sealed class Follow
    {
        /// <summary>Only the end of the text follows.</summary>
        public static readonly Follow End = new Follow(null, 0, false, null);

        private readonly IReadOnlyList<EbnfTerm> m_items;
        private readonly int m_index;
        private readonly bool m_optional;
        private readonly Follow m_outer;

        public Follow(IReadOnlyList<EbnfTerm> items, int index, bool optional, Follow outer)
        {
            m_items = items;
            m_index = index;
            m_optional = optional;
            m_outer = outer;
        }

        /// <summary>Whether the look-ahead token can come next.</summary>
        public bool CanMatch(LLParserContext context)
        {
            for (Follow follow = this; follow != null; follow = follow.m_outer)
            {
                if (follow.m_items == null)
                {
                    return context.IsAtEnd;
                }

                for (int i = follow.m_index; i < follow.m_items.Count; i++)
                {
                    EbnfTerm item = follow.m_items[i];
                    if (context.CanMatch(item))
                    {
                        return true;
                    }

                    if (!follow.m_optional && !item.IsNullable && item.ErrorPolicy == ErrorPolicy.None)
                    {
                        return false;
                    }
                }
            }

            return context.IsAtEnd;
        }
    }
}
