/*
 * Models an unnamed, tuple-like type named "?" that holds only a positional list of field types
 * and has no methods or operators. Conversion to a concrete target succeeds when the target has
 * the same number of fields and each field type converts to the target's field type at the same
 * position. For an abstract target, conversion succeeds when any concrete type that the program
 * context derives from it accepts the conversion.
 */
using System.Collections.Generic;
using System.Linq;
using Zenrolia.Robotics.Language.Models.ContentProvider;
using Zenrolia.Robotics.Language.Services;

namespace Zenrolia.Robotics.Language.Models.Types
{
    public sealed class ValAnonymousType : IValType
    {
        private const string AnonymousName = "?";

        public string Name { get; }

        public IList<Kinematic> Kinematics => new Kinematic[0];

        public IValType BaseType { get; }

        public IEnumerable<IValField> Fields { get; }

        public IEnumerable<ValUnaryOperator> UnaryOperators { get; }

        public IEnumerable<ValBinaryOperator> BinaryOperators { get; }

        public IEnumerable<IValFunction> Methods => Enumerable.Empty<IValFunction>();

        public bool IsAbstract => false;

        internal ValAnonymousType(IEnumerable<IValType> fieldTypes)
        {
            Name = AnonymousName;
            BaseType = new ValAnyType();
            // Fields is a deferred Select, so new ValField objects are created on each
            // enumeration, and every field is also named "?".
            Fields = fieldTypes.Select(type => new ValField(AnonymousName, type));
            
            UnaryOperators = Enumerable.Empty<ValUnaryOperator>();
            BinaryOperators = Enumerable.Empty<ValBinaryOperator>();
        }

        public bool CanConvertTo(IProgramContext programContext, IValType type)
        {
            var l_canConvert = false;
            if (type != null)
            {
                // Anonymous targets are always rejected, so two anonymous types never convert to
                // each other. Example: fields (num, bool) convert to a concrete type with fields
                // (num, bool) only if num converts to num and bool converts to bool.
                l_canConvert = type.IsAbstract ? 
                    programContext.GetConcreteTypes(type).Any(t => CanConvertTo(programContext, t)) : 
                    !(type is ValAnonymousType) && CanConvertFieldsTypeTo(programContext, type.Fields.Select(field => field.Type).ToList());
            }
            return l_canConvert;
        }

        private bool CanConvertFieldsTypeTo(IProgramContext programContext, IReadOnlyList<IValType> types)
        {
            var l_fieldTypes = Fields.Select(field => field.Type).ToList();
            var l_result = l_fieldTypes.Count == types.Count;
            if (l_result)
            {
                for (var l_index = 0; l_index < l_fieldTypes.Count && l_result; l_index++)
                {
                    l_result &= l_fieldTypes[l_index].CanConvertTo(programContext, types[l_index]);
                }
            }
            return l_result;
        }

        public override string ToString()
        {
            return Name;
        }
    }
}
