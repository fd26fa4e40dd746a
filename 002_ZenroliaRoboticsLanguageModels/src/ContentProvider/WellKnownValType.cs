namespace Zenrolia.Robotics.Language.Models.ContentProvider
{
    /// <summary>
    /// Describes the well known Val type
    /// </summary>
    public enum WellKnownValType
    {
        Num, // Any numerical type
        Boolean,
        String
    }
}
