/*
 * Editor quick-info provider for the language. A mouse hover becomes a QuickInfoContext that holds
 * the AST node at the offset and a popup location. RequestSession then either hands the context to
 * the debugger while the document is being debugged, or builds a ValQuickInfoItem through
 * ValQuickInfoItemVisitor and opens an editor session showing its content.
 */
using ActiproSoftware.Text;
using ActiproSoftware.Text.Parsing.LLParser;
using ActiproSoftware.Windows.Controls.SyntaxEditor;
using ActiproSoftware.Windows.Controls.SyntaxEditor.IntelliPrompt;
using ActiproSoftware.Windows.Controls.SyntaxEditor.IntelliPrompt.Implementation;
using Zenrolia.Robotics.Language.Models.ContentProvider;
using Zenrolia.Robotics.Language.Models.Debugger;
using Zenrolia.Robotics.Language.Models.Documents;
using Zenrolia.Robotics.Language.Models.Language.Grammars;
using Zenrolia.Robotics.Language.Models.RichEditorFeatures.QuickInfo.Items;
using Zenrolia.Robotics.Language.Services;
using System;
using System.Collections.Generic;
using System.Windows;

namespace Zenrolia.Robotics.Language.Models.RichEditorFeatures.QuickInfo
{
  internal sealed class ValQuickInfoProvider : QuickInfoProviderBase
  {
    public override object GetContext(IHitTestResult hitTestResult)
    {
      if (hitTestResult?.View == null)
        return null;

      var parseData = hitTestResult.GetReader();

      // Hovering over whitespace or a line end closes any open quick-info popup instead of leaving
      // stale content on screen.
      if (parseData != null && (parseData.IsCharacterLineTerminator || parseData.IsCharacterWhitespace))
      {
        CloseSessionIfOpen(hitTestResult);

        return null;
      }

      // X follows the pointer while Y is the bottom of the hovered line, which places the popup
      // just under the text.
      var location = new Point(hitTestResult.Location.X, hitTestResult.ViewLine.Bounds.Bottom);

      // The offset-based overload does the node lookup; the location is attached afterwards and is
      // not part of context equality.
      var context = GetContext(hitTestResult.View, hitTestResult.Offset) as QuickInfoContext;
      if (context != null)
        context.Location = location;

      return context;
    }

    static void CloseSessionIfOpen(IHitTestResult hitTestResult)
    {
      IQuickInfoSession openSession = hitTestResult.View.SyntaxEditor.IntelliPrompt.Sessions[IntelliPromptSessionTypes.QuickInfo] as IQuickInfoSession;
      openSession?.Close(true);
    }

    public override object GetContext(IEditorView view, int offset)
    {
      var parseData = view.SyntaxEditor.Document.ParseData as IValParseData;

      // Quick info needs a parsed AST, so no context is produced when there is none or when the
      // parse data is of another type.
      if (parseData?.Ast == null)
        return null;

      return GetQuickInfoContext((ILLParseData)parseData, offset);
    }

    internal static QuickInfoContext GetQuickInfoContext(ILLParseData parseData, int cursorOffset)
    {
      var ast = ((IValAstNode)parseData.Ast).FindDescendantNode(cursorOffset);

      var quickInfoContext = new QuickInfoContext(ast, parseData, cursorOffset);

      return quickInfoContext;
    }

    protected override bool RequestSession(IEditorView view, object context)
    {
      if (view == null)
        return false;

      QuickInfoContext quickInfoContext = context as QuickInfoContext;

      if (quickInfoContext == null)
        return false;

      var translationService = view.SyntaxEditor.Document.Language.GetService<ITranslationService>();
      var programContext = view.SyntaxEditor.Document.Language.GetService<IProgramContextFactory>().CreateContext((IProgramDocument)view.SyntaxEditor.Document);

      var documentDebugger = view.SyntaxEditor.Document.Language.GetService<IValDocumentDebugger>();
      var debugger = view.SyntaxEditor.Document.Language.GetService<IValDebugger>();

      // While this document is being debugged and is not in edit mode, quick info goes to the
      // debugger instead of showing the static description.
      if (debugger != null && debugger.IsDebugging((IProgramDocument)view.SyntaxEditor.Document) && !documentDebugger.IsInEditMode((IProgramDocument)view.SyntaxEditor.Document))
      {
        // The debugger is asked only when the main window has keyboard focus.
        if (Application.Current.MainWindow.IsKeyboardFocusWithin)
        {
          var debugContext = new ValDebugContext(((IProgramDocument)view.SyntaxEditor.Document)?.CurrentProgram.Id, programContext, quickInfoContext.Node, quickInfoContext.ParseData, quickInfoContext.Location);

          debugger.RequestDebugQuickInfo(debugContext);
        }

        // Both debug branches return false, so no editor session opens over the debugger's
        // display.
        return false;
      }

      var session = RequestSession(quickInfoContext, programContext, translationService);
      // A symbol the visitor does not recognise gives no item, and so no popup.
      if (session == null)
        return false;

      var actiproQuickInfoSession = ConvertValSessionToActiproSession(session);

      actiproQuickInfoSession.Open(view, new TextRange(quickInfoContext.CursorOffset));

      return true;
    }

    public static ValQuickInfoItem RequestSession(QuickInfoContext quickInfoContext, IProgramContext programContext, ITranslationService translationService)
    {
      var quickInfoItemVisitor = new ValQuickInfoItemVisitor(programContext, translationService);
      quickInfoContext.Node?.Accept(quickInfoItemVisitor);

      return quickInfoItemVisitor.ValQuickInfoItem;
    }

    private static IQuickInfoSession ConvertValSessionToActiproSession(ValQuickInfoItem quickInfoItem)
    {
      var actiproSession = new QuickInfoSession();
      // A null item leaves the session empty. Otherwise, reading ValHtmlContentProvider refreshes
      // the item's view with its icon and HTML before the content is taken.
      if (quickInfoItem != null)
        actiproSession.Content = quickInfoItem.ValHtmlContentProvider.GetContent();

      return actiproSession;
    }

    /// <summary>
    /// Declares QuickInfoContext as the context type this provider works with.
    /// </summary>
    protected override IEnumerable<Type> ContextTypes => new List<Type> { typeof(QuickInfoContext) };
  }
}
