namespace Zenrolia.Robotics.Arms.Serialization
{
    /// <summary>
    /// Names of the SCARA entries of the arm file, shared by the writer and the loaders.
    /// </summary>
    public static class XmlConstant
    {
        public const string Cable = "cable";
        public const string Length = "length";
        public const string Diameter = "diameter";
    }
}
