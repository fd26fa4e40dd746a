/*
 * A type named "Library" that exposes a library's data as fields and its programs as methods. It
 * is flagged abstract, has no base type, kinematics or operators, and never converts to anything.
 */
using System.Collections.Generic;
using System.Linq;
using Zenrolia.Robotics.Language.Models.ContentProvider;
using Zenrolia.Robotics.Language.Services;

namespace Zenrolia.Robotics.Language.Models.Types
{
    public sealed class ValLibraryType : IValType
    {
        public string Name => "Library";

        public IList<Kinematic> Kinematics => new Kinematic[0];

        public IValType BaseType => null;

        public bool IsAbstract => true;

        /// <summary>
        /// Fields is rebuilt on each enumeration, with one ValField per data item carrying that
        /// item's name and type.
        /// </summary>
        public IEnumerable<IValField> Fields => Datas.Select(data => new ValField(data.Name, data.Type));

        /// <summary>
        /// A library implements all functions of its programs.
        /// </summary>
        public IEnumerable<IValFunction> Methods => Programs;

        public IEnumerable<ValUnaryOperator> UnaryOperators => Enumerable.Empty<ValUnaryOperator>();

        public IEnumerable<ValBinaryOperator> BinaryOperators => Enumerable.Empty<ValBinaryOperator>();

        private IEnumerable<ValData> Datas { get; }
        private IEnumerable<ValProgram> Programs { get; }

        public ValLibraryType(IEnumerable<ValData> datas, IEnumerable<ValProgram> programs)
        {
            Datas = datas;
            Programs = programs;
        }

        public bool CanConvertTo(IProgramContext programContext, IValType type)
        {
            // Conversion always fails, whatever the target and context.
            return false;
        }
    }
}
