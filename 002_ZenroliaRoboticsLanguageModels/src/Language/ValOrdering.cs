namespace Zenrolia.Robotics.Language.Models.Language
{
    /// <summary>Places an <see cref="IValOrderable"/> before or after the object whose key it names.</summary>
    public class ValOrdering
    {
        public ValOrdering(string key, ValOrderPlacement placement)
        {
            Key = key;
            Placement = placement;
        }

        public string Key { get; }

        public ValOrderPlacement Placement { get; }
    }
}
