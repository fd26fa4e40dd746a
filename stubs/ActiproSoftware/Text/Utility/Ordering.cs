// Part of the working replacement of the editor library (utilities), written from 002's calls.
namespace ActiproSoftware.Text.Utility
{
    /// <summary>Whether an object goes before or after the one an <see cref="Ordering"/> names.</summary>
    public enum OrderPlacement
    {
        Before,
        After,
    }

    /// <summary>Places an <see cref="IOrderable"/> before or after the keyed object named by <see cref="Key"/>.</summary>
    public class Ordering
    {
        public Ordering(string key, OrderPlacement placement)
        {
            Key = key;
            Placement = placement;
        }

        public string Key { get; }
        public OrderPlacement Placement { get; }
        public override string ToString() => $"{Placement} {Key}";
    }

    /// <summary>An object with a key that others name in their orderings.</summary>
    public interface IKeyedObject
    {
        string Key { get; }
    }

    /// <summary>A keyed object that says where it goes among others.</summary>
    public interface IOrderable : IKeyedObject
    {
        System.Collections.Generic.IEnumerable<Ordering> Orderings { get; }
    }
}
