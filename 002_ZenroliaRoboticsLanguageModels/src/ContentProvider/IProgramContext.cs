using System.Collections.Generic;

namespace Zenrolia.Robotics.Language.Models.ContentProvider
{
    /// <summary>
    /// The content of the program for the editor
    /// </summary>
    public interface IProgramContext : ILanguageContentProvider, IApplicationContentProvider, IProgramContentProvider
    {
        /// <summary>
        /// Gets all the type that use the given type.
        /// Example: For <see cref="WellKnownValType.Num"/> it returns int, real and num
        /// For a user defined type it simply returns the type.
        /// </summary>
        /// <param name="type">The type to search</param>
        /// <returns></returns>
        IEnumerable<Types.IValType> GetConcreteTypes(Types.IValType type);
    }
}
