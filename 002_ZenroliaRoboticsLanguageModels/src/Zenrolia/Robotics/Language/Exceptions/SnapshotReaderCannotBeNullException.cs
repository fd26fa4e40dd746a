using System;

namespace Zenrolia.Robotics.Language.Exceptions
{
    /// <summary>
    /// Thrown when a snapshot reader is needed and none is given.
    /// </summary>
    public class SnapshotReaderCannotBeNullException : Exception
    {
        public SnapshotReaderCannotBeNullException(string message) : base(message)
        {
        }

        public SnapshotReaderCannotBeNullException(string message, Exception innerException) : base(message, innerException)
        {
        }
    }
}
