// Part of the working replacement of the editor library (text model), written from 002's calls.
using System;

namespace ActiproSoftware.Text
{
    /// <summary>A range of offsets in a text, from <see cref="StartOffset"/> up to (not including) <see cref="EndOffset"/>.</summary>
    public struct TextRange : IEquatable<TextRange>
    {
        public TextRange(int offset) : this(offset, offset) { }

        public TextRange(int startOffset, int endOffset)
        {
            StartOffset = startOffset;
            EndOffset = endOffset;
        }

        public static TextRange Deleted => new TextRange(-1, -1);

        public int StartOffset { get; }
        public int EndOffset { get; }
        public int Length => EndOffset - StartOffset;
        public bool IsDeleted => StartOffset < 0 || EndOffset < 0;
        public bool IsZeroLength => StartOffset == EndOffset;
        public int FirstOffset => Math.Min(StartOffset, EndOffset);
        public int LastOffset => Math.Max(StartOffset, EndOffset);

        public bool Contains(int offset) => offset >= FirstOffset && offset < LastOffset;

        public bool Equals(TextRange other) => StartOffset == other.StartOffset && EndOffset == other.EndOffset;
        public override bool Equals(object obj) => obj is TextRange other && Equals(other);
        public override int GetHashCode() => StartOffset * 397 ^ EndOffset;
        public static bool operator ==(TextRange a, TextRange b) => a.Equals(b);
        public static bool operator !=(TextRange a, TextRange b) => !a.Equals(b);
        public override string ToString() => IsDeleted ? "(deleted)" : $"{StartOffset}-{EndOffset}";
    }
}
