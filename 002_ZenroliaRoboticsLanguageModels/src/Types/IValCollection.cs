namespace Zenrolia.Robotics.Language.Models.Types
{
    /// <summary>A collection of VAL values (an array or a hashtable).</summary>
    public interface IValCollection
    {
    }
}
