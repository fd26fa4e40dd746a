using System;

namespace Zenrolia.Robotics
{
    /// <summary>
    /// Flags so that a single range can cover several controller types; All is 0x07.
    /// </summary>
    [Flags]
    public enum RangeControllerType
    {
        Cs8     = 0x01,
        Cs8C    = 0x02,
        Cs9     = 0x04,
        AllCs8  = Cs8 | Cs8C,
        All     = Cs8 | Cs8C | Cs9,
    }
}
