using System.Collections.Generic;

namespace Zenrolia.Robotics.Language.Models.Types
{
    /// <summary>
    /// Represents an application which is defined by a *.dt file.
    /// </summary>
    public sealed class ValApplication : Zenrolia.Robotics.Language.Models.ContentProvider.IApplicationContentProvider
    {
        /// <summary>
        /// The full path to this application.
        /// </summary>
        public ValApplicationId Id { get; }

        /// <summary>
        /// Types (&lt;val types&gt;) of the application.
        /// </summary>
        public IEnumerable<IValType> ValTypes { get; }

        /// <summary>
        /// Datas (&lt;data&gt;) of the application.
        /// </summary>
        public IEnumerable<ValData> Data { get; }

        /// <summary>
        /// Libraries (&lt;library&gt;) of the application.
        /// </summary>
        public IEnumerable<ValLibrary> Libraries { get; }

        /// <summary>
        /// Programs (&lt;programme&gt;) of the application.
        /// </summary>
        public IEnumerable<ValProgram> Programs { get; }

        public ValApplication(
            ValApplicationId id, 
            IEnumerable<IValType> valTypes,
            IEnumerable<ValData> data,
            IEnumerable<ValLibrary> libraries,
            IEnumerable<ValProgram> programs)
        {
            Id = id;
            Programs = programs;
            Libraries = libraries;
            Data = data;
            ValTypes = valTypes;
        }
    }
}
