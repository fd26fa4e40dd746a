/*
 * Describes a hashtable type's collection part with the fixed text [""], whatever the hashtable
 * holds. Everything else is inherited from the collection formatter.
 */
using Zenrolia.Robotics.Language.Models.Types;
using Zenrolia.Robotics.Language.Services;

namespace Zenrolia.Robotics.Language.Models.RichEditorFeatures.Completion.Items.Formatters
{
   internal class ValHashtableTypeFormatter : ValCollectionTypeFormatter
   {
      public ValHashtableTypeFormatter(ValHashtableType hashtableType) : base(hashtableType) { }

      public override string GetCollectionDescription()
      {
         return "[\"\"]";
      }
   }
}
