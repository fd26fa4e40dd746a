// Part of the working replacement of the editor library (text model), written from 002's calls.
using System;

namespace ActiproSoftware.Text
{
    /// <summary>A zero-based line and character in a text; the display values are one-based.</summary>
    public struct TextPosition : IEquatable<TextPosition>, IComparable<TextPosition>
    {
        public TextPosition(int line, int character)
        {
            Line = line;
            Character = character;
        }

        public static TextPosition Empty => new TextPosition(-1, -1);

        public int Line { get; }
        public int Character { get; }
        public int DisplayLine => Line + 1;
        public int DisplayCharacter => Character + 1;
        public bool IsEmpty => Line < 0 || Character < 0;

        public int CompareTo(TextPosition other) => Line != other.Line ? Line.CompareTo(other.Line) : Character.CompareTo(other.Character);
        public bool Equals(TextPosition other) => Line == other.Line && Character == other.Character;
        public override bool Equals(object obj) => obj is TextPosition other && Equals(other);
        public override int GetHashCode() => Line * 397 ^ Character;
        public static bool operator ==(TextPosition a, TextPosition b) => a.Equals(b);
        public static bool operator !=(TextPosition a, TextPosition b) => !a.Equals(b);
        public override string ToString() => $"({Line},{Character})";
    }

    /// <summary>A range between two <see cref="TextPosition"/>s.</summary>
    public struct TextPositionRange : IEquatable<TextPositionRange>
    {
        public TextPositionRange(TextPosition position) : this(position, position) { }

        public TextPositionRange(TextPosition startPosition, TextPosition endPosition)
        {
            StartPosition = startPosition;
            EndPosition = endPosition;
        }

        public TextPositionRange(int startLine, int startCharacter, int endLine, int endCharacter)
            : this(new TextPosition(startLine, startCharacter), new TextPosition(endLine, endCharacter)) { }

        public TextPosition StartPosition { get; }
        public TextPosition EndPosition { get; }
        public bool IsZeroLength => StartPosition == EndPosition;

        public bool Equals(TextPositionRange other) => StartPosition == other.StartPosition && EndPosition == other.EndPosition;
        public override bool Equals(object obj) => obj is TextPositionRange other && Equals(other);
        public override int GetHashCode() => StartPosition.GetHashCode() * 397 ^ EndPosition.GetHashCode();
        public override string ToString() => $"{StartPosition}-{EndPosition}";
    }
}
