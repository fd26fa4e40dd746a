/*
 * Type formatters for collection types. The shared base reports the element type's name, and each
 * subclass supplies the bracket suffix. The array formatter shows only the rank as commas. The
 * variable-array formatter shows the sizes recorded on a variable's array, but only when the first
 * size exceeds 1.
 */
using System.Linq;
using Zenrolia.Robotics.Language.Models.Types;

namespace Zenrolia.Robotics.Language.Models.RichEditorFeatures.Completion.Items.Formatters
{
    internal abstract class ValCollectionTypeFormatter : IValTypeFormatter
    {
        private readonly ValCollectionType m_valCollectionType;
        public abstract string GetCollectionDescription();

		protected ValCollectionTypeFormatter(ValCollectionType valCollectionType)
        {
            m_valCollectionType = valCollectionType;
        }

        /// <summary>
        /// Only the element type's name is returned; the brackets come from
        /// GetCollectionDescription, so a num array gives "num" here.
        /// </summary>
        public string GetTypeDescription()
        {
            return m_valCollectionType.ItemType.Name;
        }
    }

    internal class ValArrayTypeFormatter : ValCollectionTypeFormatter
    {
        private readonly IValArrayType m_valArrayType;

		public ValArrayTypeFormatter(IValArrayType valArrayType)
			: base((ValCollectionType) valArrayType)
        {
            m_valArrayType = valArrayType;
        }

        public override string GetCollectionDescription()
        {
            var text = "[";

            // for x dimension: [,,,,,,,]
            for (var i = 0; i < m_valArrayType.Dimension - 1; i ++)
            {
                text += ",";
            }

            return text + "]";
        }
    }

    internal class ValVariableArrayTypeFormatter : ValCollectionTypeFormatter
    {
        private readonly IValVariableArray m_valVariableArray;

        public ValVariableArrayTypeFormatter(IValVariableArray valVariableArray)
			: base((ValCollectionType) valVariableArray.Type)
		{
            m_valVariableArray = valVariableArray;
        }

        public override string GetCollectionDescription()
        {
            // Starts as null; += on a null string yields just the appended text. When sizes are
            // not shown, null itself is returned.
            string valueToDisplay = null;
            if (DimensionsShouldBeDisplay())
            {
                valueToDisplay += "[";
                // The loop writes every size but the last, each followed by a comma. Dimension 2
                // with Sizes [3, 4] gives "[3," and then "[3,4]". Sizes must hold at least
                // Dimension - 1 entries.
                for (var i = 0; i < ((IValArrayType) m_valVariableArray.Type).Dimension - 1; i++)
                {
                    valueToDisplay += m_valVariableArray.Sizes[i] + ",";
                }
                valueToDisplay += m_valVariableArray.Sizes.Last() + "]";
            }

            return valueToDisplay;
        }

		private bool DimensionsShouldBeDisplay()
		{
			// Sizes [1] or an empty list show nothing, while [5] shows "[5]".
			return m_valVariableArray.Sizes.Any() && m_valVariableArray.Sizes.First() > 1;
		}
	}
}
