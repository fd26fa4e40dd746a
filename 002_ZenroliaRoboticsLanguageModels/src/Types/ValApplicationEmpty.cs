/*
 * A null-object application with a default id and empty collections. ProgramContext uses it when
 * it is given no application provider, so callers can enumerate without null checks.
 */
using System.Collections.Generic;
using System.Linq;
using Zenrolia.Robotics.Language.Models.ContentProvider;

namespace Zenrolia.Robotics.Language.Models.Types
{
    internal class ValApplicationEmpty : IApplicationContentProvider
    {
        public ValApplicationId Id => new ValApplicationId();

        public IEnumerable<IValType> ValTypes => Enumerable.Empty<IValType>();

        public IEnumerable<ValData> Data => Enumerable.Empty<ValData>();

        public IEnumerable<ValLibrary> Libraries => Enumerable.Empty<ValLibrary>();

        public IEnumerable<ValProgram> Programs => Enumerable.Empty<ValProgram>();
    }
}
