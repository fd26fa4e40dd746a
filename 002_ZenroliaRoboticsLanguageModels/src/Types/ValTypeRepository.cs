using System.Collections.Generic;
using System.Linq;

namespace Zenrolia.Robotics.Language.Models.Types
{
    public class ValTypeRepository : IValTypeRepository
    {
        protected IEnumerable<IValType> ValTypes;

        public ValTypeRepository(IEnumerable<IValType> valTypes)
        {
            ValTypes = valTypes;
        }

        /// <summary>
        /// Gets an <see cref="IValType"/> by its name.
        /// If the type is already contained inside this repository it will be returned. 
        /// Otherwise a new type with this name is created, added to the repository and returned.
        /// </summary>
        public IValType Get(string valTypeName)
        {
            var l_valType = ValTypes.FirstOrDefault(o => o.Name.Equals(valTypeName));
            if (l_valType == null)
            {
                l_valType = new ValType(valTypeName);
                ValTypes = ValTypes.Concat(new [] { l_valType});
            }
            return l_valType;
        }

        /// <summary>
        /// Gets an <see cref="ValArrayType"/> by its name and dimension.
        /// </summary>
        public IValType GetArray(string itemTypeName, int dimension)
        {
            return new ValArrayType(Get(itemTypeName), dimension);
        }

        /// <summary>
        /// Gets an <see cref="ValHashtableType"/> by its name.
        /// </summary>
        public IValType GetHashtable(string itemTypeName)
        {
            return new ValHashtableType(Get(itemTypeName));
        }
    }
}
