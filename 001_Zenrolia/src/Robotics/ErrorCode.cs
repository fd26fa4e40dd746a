namespace Zenrolia.Language
{
    /// <summary>
    /// Error codes of <see cref="Zenrolia.Robotics.RoboticsException"/>.
    /// </summary>
    public enum ErrorCode
    {
        INVALID_PARAMETER,
        NOT_YET_IMPLEMENTED,
        NEGATIVE_VALUE
    }
}
