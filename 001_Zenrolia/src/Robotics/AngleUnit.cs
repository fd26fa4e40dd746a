namespace Zenrolia.Robotics
{
    /// <summary>
    /// Unit in which angles are expressed.
    /// </summary>
    public enum AngleUnit
    {
        Degree,
        Radian,
    }
}
