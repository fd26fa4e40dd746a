// Part of the working replacement of the editor library (text model), written from 002's calls.
namespace ActiproSoftware.Text
{
    /// <summary>Reads the characters of a text, one at a time, from <see cref="Offset"/> on.</summary>
    public interface ITextBufferReader
    {
        /// <summary>The offset of the next character to read.</summary>
        int Offset { get; set; }

        /// <summary>The number of characters in the text.</summary>
        int Length { get; }

        bool IsAtEnd { get; }

        /// <summary>The character at <see cref="Offset"/> ('\0' at the end), without advancing.</summary>
        char Peek();

        /// <summary>The character <paramref name="delta"/> places from <see cref="Offset"/> ('\0' outside the text).</summary>
        char Peek(int delta);

        /// <summary>Returns the character at <see cref="Offset"/> and advances past it ('\0' at the end).</summary>
        char Read();

        /// <summary>The text of <paramref name="length"/> characters from <paramref name="offset"/>.</summary>
        string GetSubstring(int offset, int length);
    }
}
