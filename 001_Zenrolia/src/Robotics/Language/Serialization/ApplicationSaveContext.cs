using System;

namespace Zenrolia.Robotics.Language.Serialization
{
    /// <summary>
    /// Settings used for application saving
    /// </summary>
    [Serializable]
    public class ApplicationSaveContext
    {
        /// <summary>
        /// Get the application format
        /// </summary>
        public ApplicationFormat Format { get; private set; }

        /// <summary>
        /// Get the text encoding
        /// </summary>
        public System.Text.Encoding Encoding { get; private set; }

        /// <summary>
        /// Get the controller version
        /// </summary>
        public SrcVersion Version { get; private set; }

        /// <summary>
        /// Initialize a new instance of ApplicationSaveContext
        /// </summary>
        /// <param name="format">Application format</param>
        /// <param name="encoding">Text encoding</param>
        /// <param name="controllerVersion">Controller version</param>
        public ApplicationSaveContext(ApplicationFormat format, System.Text.Encoding encoding, SrcVersion controllerVersion)
        {
            // Encoding is not checked for null here.
            Format = format;
            Encoding = encoding;
            Version = controllerVersion;
        }

        /// <summary>
        /// Initialize a new instance of ApplicationSaveContext
        /// </summary>
        /// <param name="format">Application format</param>
        /// <param name="encoding">Text encoding</param>
        public ApplicationSaveContext(ApplicationFormat format, System.Text.Encoding encoding)
        {
            // Version is left at the default of SrcVersion when this overload is used, so callers
            // must not rely on a controller version being set.
            Format = format;
            Encoding = encoding;
        }
    }
}
