using ActiproSoftware.Text;

namespace Zenrolia.Robotics.Language.Models.Documents
{
    /// <summary>
    /// Position dans le texte
    /// </summary>
    public struct TextPosition
    {
        /// <summary>
        /// Crée une nouvelle instance de la classe <see cref="TextPosition"/>
        /// </summary>
        /// <param name="line">La ligne dans le texte</param>
        /// <param name="character">Le caractère dans la ligne</param>
        public TextPosition(int line, int character)
        {
            this = default(TextPosition);
            this.Line = line;
            this.Character = character;
        }

        /// <summary>
        /// La ligne de la position
        /// </summary>
        public int Line { get; }

        /// <summary>
        /// Le caractère dans la ligne pour atteindre la position
        /// </summary>
        public int Character { get; }
    }
}
