using System.Collections.Generic;
using System.Linq;

namespace Zenrolia.Robotics.Language.Models.Types
{
    /// <summary>
    /// A repository of types which can be used in a language (not application).
    /// In addition to the given types, it contains the any type (*) and the void type.
    /// </summary>
    public sealed class ValTypeLanguageRepository : ValTypeRepository
    {
        private const string VoidTypeName = "void";

        public ValTypeLanguageRepository(IEnumerable<IValType> valTypes) : base(valTypes)
        {
            var l_valTypes = ValTypes.ToList();
            l_valTypes.Add(new ValAnyType());
            l_valTypes.Add(new ValType(VoidTypeName));
            ValTypes = l_valTypes;
        }
    }
}
