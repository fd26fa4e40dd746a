/*
 * Base for all quick-info items: each subclass passes a ready HTML description to the constructor
 * and supplies an icon, and the base turns both into view content on demand through one
 * QuickInfoView per item.
 */
using Zenrolia.Robotics.Language.Models.RichEditorFeatures.Completion.Items;
using Zenrolia.Robotics.Language.Models.RichEditorFeatures.Completion.Items.Formatters;
using Zenrolia.Robotics.Language.Views;
using System.Windows.Media;
using ActiproSoftware.Windows.Controls.SyntaxEditor.IntelliPrompt;
using ActiproSoftware.Windows.Controls.SyntaxEditor.IntelliPrompt.Implementation;

namespace Zenrolia.Robotics.Language.Models.RichEditorFeatures.QuickInfo.Items
{
  internal abstract class ValQuickInfoItem
  {
    /// <summary>
    /// A single formatter instance is shared by all items; because it is static, the subclasses'
    /// static description builders can use it before the base constructor runs.
    /// </summary>
    protected static readonly HtmlFormatter HtmlFormatter = new HtmlFormatter();
    private QuickInfoView m_quickInfoView;
    private string m_description;

    public abstract IValImageSourceProvider ImageSourceProvider { get; }
    public IContentProvider ValHtmlContentProvider
    {
      get
      {
        // Each read refreshes the same view's icon and content from the current description, then
        // wraps that view in a new DirectContentProvider.
        m_quickInfoView.ImageSource = ImageSourceProvider.GetImageSource();
        m_quickInfoView.Content = new HtmlContentProvider(m_description).GetContent();

        return new DirectContentProvider(m_quickInfoView);
      }
    }

    public virtual string Description
    {
      get { return m_description; }
      set
      {
        m_description = value;

        // A null description is stored but leaves the view's current content untouched.
        if (value != null)
        {
          m_quickInfoView.Content = new HtmlContentProvider(value).GetContent();
        }
      }
    }

    protected ValQuickInfoItem(string description)
    {
      m_description = description;
      m_quickInfoView = new QuickInfoView();
    }

  }
}
