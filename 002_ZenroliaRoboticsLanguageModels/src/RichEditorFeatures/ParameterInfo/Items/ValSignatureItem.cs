/*
 * Base class for parameter info signature items. Each item owns a content provider that reads the
 * item's Description only when content is requested, so subclasses can compute it late and reflect
 * the current IndexParameter. The item also sets itself as its own Tag.
 */
using System.Collections.Generic;

using ActiproSoftware.Windows.Controls.SyntaxEditor.IntelliPrompt;
using ActiproSoftware.Windows.Controls.SyntaxEditor.IntelliPrompt.Implementation;

using Zenrolia.Robotics.Language.Models.RichEditorFeatures.Completion.Items.Formatters;
using Zenrolia.Robotics.Language.Models.Types;

namespace Zenrolia.Robotics.Language.Models.RichEditorFeatures.ParameterInfo.Items
{
    internal abstract class ValSignatureItem : SignatureItem, IValSignatureItem
    {
        private class SignatureItemContentProvider : IContentProvider
        {
            internal ValSignatureItem Item { get; set; }

            public object GetContent() => new ValHtmlContentProvider(Item.Description).GetContent();
        }

        public string Name { get; }
        public int? IndexParameter { get; set; }
        public abstract string Description { get; }
        public abstract IEnumerable<ValParameter> Parameters { get; }

        protected static readonly HtmlFormatter HtmlFormatter = new HtmlFormatter();

        protected ValSignatureItem(string name)
          : base(new SignatureItemContentProvider())
        {
            Name = name;
            // The provider is created in the base constructor call, before this instance can be
            // handed to it, so the next line links it back here. GetContent would throw while Item
            // is still null.
            Tag = this;
            ((SignatureItemContentProvider) ContentProvider).Item = this;
        }
    }
}
