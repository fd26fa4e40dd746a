using System.Collections.Generic;

namespace Zenrolia.Robotics.Language.Models.ContentProvider
{
    /// <summary>
    /// A content provider that know about the global variables
    /// </summary>
    public interface IProgramContentProvider
    {
        IEnumerable<Types.ValParameter> Parameters { get; }
        IEnumerable<Types.ValLocal> Locals { get; }
    }
}
