// Part of the working replacement of the editor library (text model), written from 002's calls.
using System;

namespace ActiproSoftware.Text.Implementation
{
    /// <summary>An <see cref="ITextBufferReader"/> over a string.</summary>
    public class StringTextBufferReader : ITextBufferReader
    {
        private readonly string m_text;
        private int m_offset;

        public StringTextBufferReader(string text)
        {
            m_text = text ?? string.Empty;
        }

        public int Offset
        {
            get => m_offset;
            set => m_offset = Math.Max(0, Math.Min(value, m_text.Length));
        }

        public int Length => m_text.Length;
        public bool IsAtEnd => m_offset >= m_text.Length;
        public char Peek() => Peek(0);

        public char Peek(int delta)
        {
            int i = m_offset + delta;
            return i >= 0 && i < m_text.Length ? m_text[i] : '\0';
        }

        public char Read() => IsAtEnd ? '\0' : m_text[m_offset++];

        public string GetSubstring(int offset, int length)
        {
            offset = Math.Max(0, Math.Min(offset, m_text.Length));
            return m_text.Substring(offset, Math.Max(0, Math.Min(length, m_text.Length - offset)));
        }

        public override string ToString() => m_text;
    }
}
