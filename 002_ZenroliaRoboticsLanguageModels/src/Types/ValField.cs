namespace Zenrolia.Robotics.Language.Models.Types
{
    /// <summary>
    /// A field of a valType which is either an <see cref="IValData"/> or an <see cref="IValFunction"/>.
    /// </summary>
    /// <example>
    /// <item name="RSDATA_NODE" const="true" type="num" comment="ID for node objects" />
    /// RSDATA_NODE is a data field in the valType RSMFILE.
    /// </example>
    public sealed class ValField : IValField
    {
        public string Name { get; }

        public IValType Type { get; }

        public ValField(string name, IValType type)
        {
            Name = name;
            Type = type;
        }

        public override string ToString()
        {
            return Name;
        }
    }
}
