// Part of the working replacement of the editor library (utilities), written from 002's calls.
using System.Collections.Generic;

namespace ActiproSoftware.Text.RegularExpressions
{
    /// <summary>A set of characters, given as the characters themselves.</summary>
    public class CharClass
    {
        private readonly HashSet<char> m_chars;

        public CharClass(string chars)
        {
            Characters = chars ?? string.Empty;
            m_chars = new HashSet<char>(Characters);
        }

        public string Characters { get; }

        public bool Contains(char c) => m_chars.Contains(c);

        public override string ToString() => Characters;
    }
}
