// Part of the working replacement of the editor library (parser framework), written from 002's calls.
namespace ActiproSoftware.Text.Parsing
{
    /// <summary>How serious a parse error is.</summary>
    public enum ParseErrorLevel
    {
        Error
    }
}
