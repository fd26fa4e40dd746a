using System;

namespace Zenrolia.Robotics.Language.Values
{
    /// <summary>
    /// Plain copy of the six components of a <see cref="Trsf"/>, with no change notification.
    /// </summary>
    [Serializable]
    public struct TrsfValue
    {
        /// <summary>Translation along x.</summary>
        public double x;
        /// <summary>Translation along y.</summary>
        public double y;
        /// <summary>Translation along z.</summary>
        public double z;
        /// <summary>Rotation around x.</summary>
        public double rx;
        /// <summary>Rotation around y.</summary>
        public double ry;
        /// <summary>Rotation around z.</summary>
        public double rz;
    }
}
