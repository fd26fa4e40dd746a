// Part of the working replacement of the editor library (parser framework), written from 002's calls.
namespace ActiproSoftware.Text.Parsing.Implementation
{
    /// <summary>An error a parser found.</summary>
    public class ParseError : IParseError
    {
        public ParseError(ParseErrorLevel level, string description, TextPositionRange positionRange)
        {
            Level = level;
            Description = description;
            PositionRange = positionRange;
        }

        public ParseErrorLevel Level { get; }
        public string Description { get; }
        public TextPositionRange PositionRange { get; }

        public override string ToString() => $"{PositionRange}: {Description}";
    }
}
