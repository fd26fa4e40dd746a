namespace Zenrolia.Robotics.Language.Values
{
    /// <summary>
    /// Names of the changes raised by values beside their property changes.
    /// </summary>
    public static class ChangedEventArgs
    {
        /// <summary>
        /// Raised when a child's father changes; it is the name of <see cref="Child.Father"/>, which
        /// the geometric collections compare with.
        /// </summary>
        public const string FatherChanged = nameof(Child.Father);
    }
}
