/*
 * Declares what an application exposes: its identifier and sequences of its types, data, libraries
 * and programs, all through getters only.
 */
namespace Zenrolia.Robotics.Language.Models.ContentProvider
{
    public interface IApplicationContentProvider
    {
        Types.ValApplicationId Id { get; }
        System.Collections.Generic.IEnumerable<Types.IValType> ValTypes { get; }
        System.Collections.Generic.IEnumerable<Types.ValData> Data { get; }
        System.Collections.Generic.IEnumerable<Types.ValLibrary> Libraries { get; }
        System.Collections.Generic.IEnumerable<Types.ValProgram> Programs { get; }
    }
}
