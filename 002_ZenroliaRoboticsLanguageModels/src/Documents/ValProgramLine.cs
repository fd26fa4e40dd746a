namespace Zenrolia.Robotics.Language.Models.Documents
{
    using Types;
    /// <summary>
    /// La position dans le texte
    /// </summary>
    public struct ValProgramLine
    {
        /// <summary>
        /// Crée une nouvelle instance de la classe <see cref="ValProgramLine"/>
        /// </summary>
        /// <param name="programId">L'identifiant relatif du programme</param>
        /// <param name="displayLine">La ligne dans le texte</param>
        public ValProgramLine(ValProgramId programId, int displayLine)
            : this()
        {
            this.ProgramId = programId;
            this.DisplayLine = displayLine;
        }

        /// <summary>
        /// L'identifiant unique du programme
        /// </summary>
        public ValProgramId ProgramId { get; }

        /// <summary>
        /// L'index de la ligne dans le texte
        /// </summary>
        public int DisplayLine { get; }
    }
}
