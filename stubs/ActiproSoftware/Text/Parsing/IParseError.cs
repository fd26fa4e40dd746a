// Part of the working replacement of the editor library (parser framework), written from 002's calls.
namespace ActiproSoftware.Text.Parsing
{
    /// <summary>An error a parser found: where it is and what it says.</summary>
    public interface IParseError
    {
        ParseErrorLevel Level { get; }

        /// <summary>The lines and characters of the text the error is about.</summary>
        TextPositionRange PositionRange { get; }

        string Description { get; }
    }
}
