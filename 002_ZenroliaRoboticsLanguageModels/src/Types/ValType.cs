/*
 * Describes a language data type that does not change once built: its id, display name, fields,
 * base type, abstractness, kinematics and operators. All constructors chain down to one full
 * constructor that fills in defaults. Each With method builds a new type through that same
 * constructor, changing one property. Conversion checks rely on equality by id and on the
 * inheritance chain.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Zenrolia.Robotics.Language.Models.ContentProvider;
using Zenrolia.Robotics.Language.Services;

namespace Zenrolia.Robotics.Language.Models.Types
{
    public class ValType : IValType, IEquatable<ValType>
    {
        /// <summary>
        /// These backing fields exist so the property setters can replace null with an empty
        /// sequence, so readers never see null.
        /// </summary>
        private IEnumerable<ValBinaryOperator> m_binaryOperators;
        private IEnumerable<ValUnaryOperator> m_unaryOperators;

        public string Name { get; }
        public string Id { get; }

        public IValType BaseType { get; }
        public IEnumerable<IValField> Fields { get; }
        public IEnumerable<ValBinaryOperator> BinaryOperators
        {
            get { return m_binaryOperators; }
            private set
            {
                m_binaryOperators = value ?? Enumerable.Empty<ValBinaryOperator>();
            }
        }

        public IEnumerable<ValUnaryOperator> UnaryOperators
        {
            get { return m_unaryOperators; }
            private set
            {
                m_unaryOperators = value ?? Enumerable.Empty<ValUnaryOperator>();
            }
        }

        /// <summary>
        /// Types built here never expose methods, and this sequence is always empty.
        /// </summary>
        public IEnumerable<IValFunction> Methods => Enumerable.Empty<IValFunction>();
        public bool IsAbstract { get; }
        public IList<Kinematic> Kinematics { get; }

        /// <summary>
        /// When no base type is given, constructors fall back to a new ValAnyType as the base.
        /// </summary>
        public ValType(string name)
            : this(name, new ValAnyType())
        { }

        public ValType(string name, IValType baseType)
            : this(name, Enumerable.Empty<IValField>(), baseType)
        { }

        public ValType(string name, IEnumerable<IValField> fields)
            : this(name, fields, new ValAnyType())
        { }

        /// <summary>
        /// The name doubles as the id, so a type built from a name alone equals any other type with
        /// that same name.
        /// </summary>
        public ValType(string name, IEnumerable<IValField> fields, IValType baseType)
            : this(name, name, fields, baseType, false)
        { }

        /// <summary>
        /// Two string arguments select this overload over the name-and-base-type one, so the first
        /// string is the id and the second is the display name.
        /// </summary>
        public ValType(string id, string name)
            : this(id, name, Enumerable.Empty<IValField>(), new ValAnyType())
        { }

        public ValType(string id, string name, IEnumerable<IValField> fields, IValType baseType, bool isAbstract = false, IList<Kinematic> kinematics = null, IEnumerable<ValBinaryOperator> binaryOperators = null, IEnumerable<ValUnaryOperator> unaryOperators = null)
        {
            Name = name;
            Id = id;
            Fields = fields;
            BaseType = baseType;
            IsAbstract = isAbstract;
            BinaryOperators = binaryOperators;
            UnaryOperators = unaryOperators;
            // A null list becomes an empty array, so the list is never null but is fixed-size, and
            // adding to it throws NotSupportedException.
            Kinematics = kinematics ?? new Kinematic[0];
        }

        public bool Equals(ValType other)
        {
            // Identity rests only on the ordinal Id, so two types with the same id but different
            // names or fields count as equal.
            return other != null && StringComparer.Ordinal.Equals(Id, other.Id);
        }

        public override bool Equals(object obj)
        {
            return Equals(obj as ValType);
        }

        public override int GetHashCode()
        {
            return StringComparer.Ordinal.GetHashCode(Id);
        }

        public override string ToString()
        {
            return Name;
        }

        #region IValType Members
        public bool CanConvertTo(IProgramContext programContext, IValType type)
        {
            // This is true when the target equals this type by id or when InheritsFrom reports it
            // as an ancestor. For example, a type with id A whose base is B converts to A and to
            // B, but not to an unrelated C.
            return object.Equals(type, this) || this.InheritsFrom(type);
        }

        /// <summary>
        /// Each With method passes along the current values of the other properties, sharing the
        /// same collection instances, and keeps the Id, so the copy still equals the original.
        /// </summary>
        public IValType WithBaseType(IValType baseType)
        {
            return new ValType(Id, Name, Fields, baseType, IsAbstract, Kinematics, BinaryOperators, UnaryOperators);
        }

        public IValType WithFields(IEnumerable<IValField> fields)
        {
            return new ValType(Id, Name, fields, BaseType, IsAbstract, Kinematics, BinaryOperators, UnaryOperators);
        }

        public IValType WithIsAbstract(bool isAbstract)
        {
            return new ValType(Id, Name, Fields, BaseType, isAbstract, Kinematics, BinaryOperators, UnaryOperators);
        }

        public IValType WithBinaryOperators(IEnumerable<ValBinaryOperator> binaryOperators)
        {
            return new ValType(Id, Name, Fields, BaseType, IsAbstract, Kinematics, binaryOperators, UnaryOperators);
        }

        public IValType WithUnaryOperators(IEnumerable<ValUnaryOperator> unaryOperators)
        {
            return new ValType(Id, Name, Fields, BaseType, IsAbstract, Kinematics, BinaryOperators, unaryOperators);
        }

        public IValType WithKinematics(IList<Kinematic> kinematics)
        {
            return new ValType(Id, Name, Fields, BaseType, IsAbstract, kinematics, BinaryOperators, UnaryOperators);
        }
        #endregion
    }
}
