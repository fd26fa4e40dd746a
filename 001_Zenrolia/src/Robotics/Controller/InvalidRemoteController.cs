using System;
using Zenrolia.Robotics.Language;
using System.IO;
using Zenrolia.Robotics.Language.Types;
using Zenrolia.Robotics.Language.Values;
using Zenrolia.Robotics.Arms;
using Zenrolia.IO.Path;

namespace Zenrolia.Robotics.Controller
{
    /// <summary>
    /// Placeholder for a remote controller that failed to load; it carries the error and a name,
    /// and every controller member that needs a loaded controller returns null.
    /// </summary>
    public sealed class InvalidRemoteController : IController
    {
        #region Constructors
        public InvalidRemoteController(string path, string errorMessage)
        {
            this.path = path ?? throw new ArgumentNullException("path");
            // Name drops the directory and the extension of the path.
            name = System.IO.Path.GetFileNameWithoutExtension(path);

            this.errorMessage = errorMessage ?? throw new ArgumentNullException("errorMessage");

            properties = new ControllerProperties();
        }
        #endregion

        /// <summary>Path of the remote controller</summary>
        public string Path { get { return path; } }

        /// <summary>Name of the remote controller</summary>
        public string Name { get { return name; } }

        /// <summary>Error message</summary>
        public string ErrorMessage { get { return errorMessage; } }

        /// <summary>DisplayName of the controller</summary>
        public string DisplayName
        {
            get
            {
                // Reads TargetProperties, which creates an empty default on first use, so this
                // never sees a null value.
                return this.Name + " [" + TargetProperties.HostName + "]";
            }
        }

        public string Description
        {
            get;
            set;
        }

        /// <summary>
        /// Target properties 
        /// </summary>
        public TargetProperties TargetProperties
        {
            // Created lazily with empty values when nothing was assigned; setting null brings the
            // default back on the next read.
            get { return targetProperties ?? (targetProperties = Zenrolia.Robotics.TargetProperties.Create(string.Empty, string.Empty)); }
            set { this.targetProperties = value; }
        }

        /// <summary>Controller properties</summary>
        public ControllerProperties Properties { get { return properties; } }

        #region Fields

        /// <summary>Target properties</summary>
        private TargetProperties targetProperties = null;

        /// <summary>Name of the remote controller</summary>
        private readonly string name;

        /// <summary>Path of the remote controller</summary>
        private readonly string path;

        /// <summary>Error message</summary>
        private readonly string errorMessage;

        /// <summary>Controller properties</summary>
        private readonly ControllerProperties properties;

        #endregion

        /// <summary>
        /// Explicit implementations returning null; callers holding an IController must check for
        /// null.
        /// </summary>
        IArm IController.Arm
        {
            get { return null; }
        }

        VALApplicationFactory IController.ApplicationFactory
        {
            get { return null; }
        }

        PathResolver IController.pathResolver
        {
            get { return null; }
        }

        IVALLanguageDefinition IController.Language
        {
            get { return null; }
        }

        IRoot IController.Base
        {
            get { return null; }
        }

        IRoot IController.Flange
        {
            get { return null; }
        }
    }
}
