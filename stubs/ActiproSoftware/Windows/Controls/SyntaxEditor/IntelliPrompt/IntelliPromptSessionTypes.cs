// Plain stand-in for the editor library's UI part (IntelliPrompt), written from 002's calls.
using System;

namespace ActiproSoftware.Windows.Controls.SyntaxEditor.IntelliPrompt
{
    /// <summary>The kinds of IntelliPrompt sessions, to look sessions up in an editor's session collection.</summary>
    public static class IntelliPromptSessionTypes
    {
        public static readonly Type Completion = typeof(ICompletionSession);

        public static readonly Type ParameterInfo = typeof(IParameterInfoSession);

        public static readonly Type QuickInfo = typeof(IQuickInfoSession);
    }
}
