using System;
using System.Collections.Generic;

namespace Zenrolia.Robotics.Controller
{
    /// <summary>Properties of a controller, by type</summary>
    public class ControllerProperties : Dictionary<Type, object>
    {
    }
}
