using Zenrolia.IO;
using System.Collections.Generic;
using System.IO;

namespace Zenrolia.Robotics.Arms
{
    /// <summary>
    /// Reads and writes arm files for one controller version.
    /// </summary>
    public interface IArmLoader
    {
        /// <summary>
        /// Uses x_models to resolve the model named in the stream.
        /// </summary>
        IArm load(IEnumerable<IModel> x_models, Stream x_stream);
        void save(IArm x_arm, IFileManager x_mgr, string x_fileName);
    }
}
