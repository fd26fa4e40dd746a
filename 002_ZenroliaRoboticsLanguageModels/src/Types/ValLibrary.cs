using System;
using System.Collections.Generic;

namespace Zenrolia.Robotics.Language.Models.Types
{
    /// <summary>
    /// Bibliothèque spécifique à un langage Val3
    /// </summary>
    public sealed class ValLibrary: ValVariable, IEquatable<ValLibrary>
    {
        /// <summary>
        /// La liste des données accessibles par cette bibliothèque. Cette liste peut être vide.
        /// </summary>
        public IEnumerable<ValData> Datas { get; }

        /// <summary>
        /// La liste des programmes accessible par cette bibliothèque. Cette liste peut être vide.
        /// </summary>
        public IEnumerable<ValProgram> Programs { get; }

        /// <summary>
        /// Le dossier relatif où se trouve cette bibliothèque
        /// </summary>
        public string Path { get; }

        /// <summary>
        /// Créé une nouvelle instance de la classe <see cref="ValLibrary"/>
        /// </summary>
        /// <param name="name">Le nom de la bibliothèque</param>
        /// <param name="datas">La liste des données de cette bibliothèque</param>
        /// <param name="programs">La liste des programmes de cette bibliothèque</param>
        /// <param name="path">Le chemin relatif de la bibliothèque</param>
        public ValLibrary(string name, IEnumerable<ValData> datas, IEnumerable<ValProgram> programs, string path)
            :base(name, new ValLibraryType(datas, programs))
        {
            if (datas == null)
            {
                throw new ArgumentNullException(nameof(datas));
            }

            if (programs == null)
            {
                throw new ArgumentNullException(nameof(programs));
            }

            this.Datas = datas;
            this.Programs = programs;
            this.Path = path;
        }

        public bool Equals(ValLibrary other)
        {
            return this.Name.Equals(other.Name) &&
                this.Datas.Equals(other.Datas) &&
                this.Programs.Equals(other.Programs) &&
                this.Path.Equals(other.Path);
        }

        public override bool Equals(object obj)
        {
            return obj is ValLibrary l_other && this.Equals(l_other);
        }

        public override int GetHashCode() => this.Name.GetHashCode() ^ this.Path.GetHashCode();
    }
}
