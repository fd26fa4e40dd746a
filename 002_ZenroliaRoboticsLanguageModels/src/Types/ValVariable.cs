namespace Zenrolia.Robotics.Language.Models.Types
{
    /// <summary>
    /// Variable Val3
    /// </summary>
    public abstract class ValVariable : IValVariable
    {
        /// <inheritdoc />
        public string Name { get; }

        /// <inheritdoc />
        public IValType Type { get; }

        /// <summary>
        /// Crée une nouvelle instance de la classe <see cref="ValVariable"/>
        /// </summary>
        /// <param name="name">Nom de la variable</param>
        /// <param name="type">Type de la variable</param>
        protected ValVariable(string name, IValType type)
        {
            this.Name = name;
            this.Type = type;
        }
    }
}
