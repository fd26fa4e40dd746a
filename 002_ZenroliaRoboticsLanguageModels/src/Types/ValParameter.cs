using System;

namespace Zenrolia.Robotics.Language.Models.Types
{
    /// <summary>
    /// Argument de la routine
    /// </summary>
    public sealed class ValParameter : ValVariable, IEquatable<ValParameter>
    {
        /// <summary>
        /// Le modify de l'argument
        /// </summary>
        public Modifier Modifier { get; }

        /// <summary>
        /// Crée une nouvelle instance de la classe <see cref="ValParameter"/>
        /// </summary>
        /// <param name="name">Nom de l'argument</param>
        /// <param name="type">Type de l'argument</param>
        /// <param name="modifier">Modifier associé à l'argument</param>
        public ValParameter(string name, IValType type, Modifier modifier)
            :base(name, type)
        {
            this.Modifier = modifier;
        }

        public bool Equals(ValParameter other)
        {
            return (this.Name.Equals(other.Name) && this.Type.Equals(other.Type) && this.Modifier.Equals(other.Modifier));
        }

        public override bool Equals(object obj)
        {
            return obj is ValParameter l_other && this.Equals(l_other);
        }

        public override int GetHashCode()
        {
            unchecked
            {
                return this.Name.GetHashCode() + this.Type.GetHashCode() + this.Modifier.GetHashCode();
            }
        }
    }
}
