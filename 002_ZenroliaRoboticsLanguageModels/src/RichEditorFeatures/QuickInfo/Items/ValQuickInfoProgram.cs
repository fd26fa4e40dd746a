/*
 * Quick-info item for a program; DescriptionGeneratorValProgram describes it, and the icon is
 * picked from the program's accessibility.
 */
using Zenrolia.Robotics.Language.Models.RichEditorFeatures.Completion.Items;
using Zenrolia.Robotics.Language.Models.RichEditorFeatures.QuickInfo.Items.DescriptionGenerators;
using Zenrolia.Robotics.Language.Models.Types;

namespace Zenrolia.Robotics.Language.Models.RichEditorFeatures.QuickInfo.Items
{
  internal class ValQuickInfoProgram : ValQuickInfoItem
  {
    private readonly ValProgram m_program;
    public ValQuickInfoProgram(ValProgram program)
      : base(GenerateHtmlDescription(program))
    {
      // The program is retained only so that ImageSourceProvider can read its Accessibility
      // whenever the icon is requested.
      m_program = program;
    }

    private static string GenerateHtmlDescription(ValProgram program)
    {
      return DescriptionGeneratorValProgram.Generate(program, HtmlFormatter);
    }

    /// <summary>
    /// A new provider is built on each access, so the icon follows the program's current
    /// Accessibility.
    /// </summary>
    public override IValImageSourceProvider ImageSourceProvider => new ValProgramImageSourceProvider(m_program.Accessibility);
  }
}
