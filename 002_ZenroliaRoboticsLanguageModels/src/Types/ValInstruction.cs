/*
 * Names special language instructions that are not modelled as callable methods. The constructor
 * is private, so the two factory methods are the only source of instances. Each call builds a new
 * object, and equality and hashing use only the name string, so separately created instances of
 * the same instruction compare equal.
 */
namespace Zenrolia.Robotics.Language.Models.Types
{
    using System;

    /// <summary>
    ///     Represent instructions not handled by methods such as dowhile
    /// </summary>
    public sealed class ValInstruction : IEquatable<ValInstruction>
    {
        public string Name { get; }

        ValInstruction(string name)
        {
            Name = name;
        }

        public static ValInstruction TaskCreate()
        {
            return new ValInstruction("taskCreate");
        }

        public static ValInstruction TaskCreateSync()
        {
            return new ValInstruction("taskCreateSync");
        }

        #region Equality members

        public bool Equals(ValInstruction other)
        {
            return Name.Equals(other.Name);
        }

        public override bool Equals(object obj)
        {
            return obj is ValInstruction l_other && Equals(l_other);
        }

        public override int GetHashCode()
        {
            return Name.GetHashCode();
        }
        
        #endregion
    }
}
