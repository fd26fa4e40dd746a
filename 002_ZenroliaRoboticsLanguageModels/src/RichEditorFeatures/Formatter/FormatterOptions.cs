/*
 * Carries formatter settings: one flag telling whether whitespace should be cleaned.
 */
namespace Zenrolia.Robotics.Language.Models.RichEditorFeatures.Formatter
{
    public class FormatterOptions : IFormatterOptions
    {
        public bool CleanWhitespaces { get; set; }
    }
}
