/*
 * Describes a concrete hashtable value's collection part as a translated key-count message. For
 * example, NbKeys of 3 gives "(3 keys)" when the translation keeps the format unchanged.
 */
using Zenrolia.Robotics.Language.Models.Types;
using Zenrolia.Robotics.Language.Services;

namespace Zenrolia.Robotics.Language.Models.RichEditorFeatures.Completion.Items.Formatters
{
   internal class ValHashtableWithKeysTypeFormatter : ValCollectionTypeFormatter
   {
      private readonly IValHashtable m_hashtable;
      private readonly ITranslationService m_translationService;

      /// <summary>
      /// The hashtable's Type is cast to ValCollectionType for the base constructor, so a Type of
      /// any other kind throws InvalidCastException here.
      /// </summary>
      public ValHashtableWithKeysTypeFormatter(IValHashtable hashtable, ITranslationService translationService) : base((ValCollectionType)hashtable.Type)
      {
         m_hashtable = hashtable;
         m_translationService = translationService;
      }

      public override string GetCollectionDescription()
      {
         return m_translationService.Translate( "({0} keys)", m_hashtable.NbKeys);
      }
   }
}
