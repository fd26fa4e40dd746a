/*
 * Maps the program's ItemImage values onto the CommonImage icons of Actipro's SyntaxEditor, one to
 * one by name. Any value not listed falls back to CommonImage.None.
 */
using ActiproSoftware.Windows.Controls.SyntaxEditor.IntelliPrompt.Implementation;

namespace Zenrolia.Robotics.Language.Models.RichEditorFeatures.Completion.Items.Images
{
	internal sealed class ItemImageConverter
	{
		public CommonImage ConvertToActiproEnum(ItemImage image)
		{
			switch (image)
			{
				case ItemImage.MethodPublic: return CommonImage.MethodPublic;
				case ItemImage.Keyword: return CommonImage.Keyword;
				case ItemImage.FieldPublic: return CommonImage.FieldPublic;
				case ItemImage.MethodProtected: return CommonImage.MethodProtected;
				case ItemImage.MethodInternal: return CommonImage.MethodInternal;
				case ItemImage.Operator: return CommonImage.Operator;
				case ItemImage.ConstantPublic: return CommonImage.ConstantPublic;
				default: return CommonImage.None;
			}
		}
	}
}
