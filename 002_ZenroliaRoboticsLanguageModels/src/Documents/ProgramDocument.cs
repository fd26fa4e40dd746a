/*
 * Editor document that holds a program and loads its code as text with tabs turned into two
 * spaces. It exposes the language and parse data through the project's own interfaces and can
 * export the current text as RTF.
 */
using ActiproSoftware.Text;
using ActiproSoftware.Text.Exporters;
using ActiproSoftware.Text.Implementation;
using ActiproSoftware.Windows.Controls.SyntaxEditor.Highlighting;
using Zenrolia.Robotics.Language.Models.Language;
using Zenrolia.Robotics.Language.Models.Language.Grammars;
using Zenrolia.Robotics.Language.Models.Types;

namespace Zenrolia.Robotics.Language.Models.Documents
{
    internal class ProgramDocument : EditorDocument, IProgramDocument
    {
        private ValProgram m_currentProgram;

        /// <summary>
        /// Assigned only in the constructor, so it keeps the program the document was built from
        /// even after the text is edited.
        /// </summary>
        public ValProgram CurrentProgram
        {
            get { return m_currentProgram; }
            private set { this.m_currentProgram = value; }
        }

        /// <inheritdoc />
        public IZenroliaSyntaxLanguage SyntaxLanguage => this.Language as IZenroliaSyntaxLanguage;

        /// <inheritdoc />
        public string CurrentCode => this.Text;

        /// <inheritdoc />
        public IValParseData ValParseData => this.ParseData as IValParseData;

        public ProgramDocument(IZenroliaSyntaxLanguage language, ValProgram valProgram)
        {
            this.AutoConvertTabsToSpaces = true;
            this.TabSize = 2;
            this.CurrentProgram = valProgram;
            this.SetText(valProgram.Code);
            // The as cast yields null when the language is not an ActiproSyntaxLanguage, which
            // leaves the document without a language.
            this.Language = language as ActiproSyntaxLanguage;
        }

        public string ExportToRtf()
        {
            // Builds the exporter from the shared ambient highlighting style registry.
            IRtfTextExporter exporter = new TextExporterFactory(AmbientHighlightingStyleRegistry.Instance).CreateRtf();
            return this.CurrentSnapshot.Export(exporter);
        }
    }
}
