namespace Zenrolia
{
    /// <summary>
    /// Defines an attribute to provide information about product version.
    /// </summary>
    [System.AttributeUsage(System.AttributeTargets.Assembly)]
    public sealed class SrsProductAttribute : System.Attribute
    {
        #region Properties

        /// <summary>
        /// Gets the name of the API.
        /// </summary>
        public string Name { get; private set; }

        /// <summary>
        /// Gets the version of the API.
        /// </summary>
        public string Version { get; private set; }

        /// <summary>
        /// Gets the major version of the API.
        /// </summary>
        public int MajorVersion { get; private set; }

        #endregion

        /// <summary>
        /// Initializes a new instance of the <see cref="SrsProductAttribute"/> class.
        /// </summary>
        /// <param name="name">The name of the product.</param>
        /// <param name="version">The version of the product.</param>
        public SrsProductAttribute(string name, string version)
        {
            this.Name = name;
            this.Version = version;
            this.MajorVersion = 0;

            // A version with no dot makes IndexOf return -1, and Substring then throws
            // ArgumentOutOfRangeException. "3.1.0" gives 3, and a non-numeric prefix leaves
            // MajorVersion at 0.
            if (int.TryParse(version.Substring(0, version.IndexOf('.')), out int majorVersion))
            {
                this.MajorVersion = majorVersion;
            }
        }
    }
}
