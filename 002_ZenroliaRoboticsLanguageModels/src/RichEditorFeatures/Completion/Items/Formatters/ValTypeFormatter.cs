/*
 * Gives the plain type description: the type's Name, with an empty collection description, so no
 * collection suffix is added.
 */
using Zenrolia.Robotics.Language.Models.Types;

namespace Zenrolia.Robotics.Language.Models.RichEditorFeatures.Completion.Items.Formatters
{
   internal class ValTypeFormatter : IValTypeFormatter
   {
      private readonly IValType m_valType;

      public ValTypeFormatter(IValType valType)
      {
         m_valType = valType;
      }

      public string GetTypeDescription()
      {
         return m_valType.Name;
      }

      /// <summary>
      /// Always empty, unlike the hashtable formatters, which return a bracket or key-count suffix.
      /// </summary>
      public string GetCollectionDescription()
      {
         return string.Empty;
      }
   }
}
