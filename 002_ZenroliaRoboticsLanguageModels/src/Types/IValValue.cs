namespace Zenrolia.Robotics.Language.Models.Types
{
    /// <summary>A value of the VAL language (a number, a string, an element of a collection).</summary>
    public interface IValValue
    {
    }
}
