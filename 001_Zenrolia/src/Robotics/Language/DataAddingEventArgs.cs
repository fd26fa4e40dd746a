using System;
using Zenrolia.Robotics.Language.Types;

namespace Zenrolia.Robotics.Language
{
    /// <summary>
    /// Carries the name and type of a data item about to be added, and both are fixed at
    /// construction.
    /// </summary>
    public class DataAddingEventArgs : EventArgs
    {
        private readonly string m_name;
        private readonly RoboticsType m_type;

        public string name
        {
            get => m_name;
        }

        public RoboticsType type
        {
            get => m_type;
        }

        public DataAddingEventArgs(string x_name, RoboticsType x_type)
        {
            m_name = x_name;
            m_type = x_type;
        }
    }
}
