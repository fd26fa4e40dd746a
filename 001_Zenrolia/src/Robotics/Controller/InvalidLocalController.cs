using System;
using System.IO;
using Zenrolia.Robotics.Arms;
using Zenrolia.Robotics.Language;
using Zenrolia.Robotics.Language.Types;
using Zenrolia.Robotics.Language.Values;
using Zenrolia.IO.Path;

namespace Zenrolia.Robotics.Controller
{
    /// <summary>
    /// Placeholder for a local controller that failed to load; it keeps the path, the parsed
    /// version and the error, and its controller members return null.
    /// </summary>
    public sealed class InvalidLocalController:IController
    {
        #region Properties
        
        /// <summary>Name of the contoller</summary>
        public string Name { get { return sName; } }

        /// <summary>Version of the controller</summary>
        public SrcVersion Version { get { return sVersion; } set { sVersion = value; } }

        /// <summary>Path of the controller</summary>
        public string Path { get { return sPath; } }

        /// <summary>Error of the controller</summary>
        public IInvalidLocalControllerError Error { get { return error; } }

		/// <summary>Properties of a controller</summary>
        public ControllerProperties Properties { get { return properties; } }
    
        /// <summary>Description of the local controller</summary>    
        public string Description
        {
            get{return description;}
            set{description = value;}
        }
    
        #endregion

        #region Constructors

        public InvalidLocalController(string path, string version, IInvalidLocalControllerError error)
        {
            if(path == null)
                throw new ArgumentNullException("path");
        
            if(version == null)
                throw new ArgumentNullException("version");

            if(error == null)
                throw new ArgumentNullException("error");
                
            // Unlike the remote placeholder, the name keeps the file extension.
            sName = System.IO.Path.GetFileName(path);
            sPath = path;

            // Parsed eagerly, so a malformed version string fails the constructor instead of a
            // later read; the property can be replaced afterwards.
            Version = SrcVersion.Parse(version);
            this.error = error;

            properties = new ControllerProperties();

        }

        #endregion

        #region Fields

        /// <summary>Name of the controoller</summary>
        private readonly string sName;
    
        /// <summary>Version of the controller</summary>
        private SrcVersion sVersion;

        /// <summary>Path of the controller</summary>
        private readonly string sPath;
        
        /// <summary>Error</summary>
        private readonly IInvalidLocalControllerError error;
        
        /// <summary>Properties of a controller</summary>
        private readonly ControllerProperties properties;

        /// <summary>Description</summary>
        private string description;
        
        #endregion

        #region Private Controller
        /// <summary>
        /// Explicit implementations returning null; callers must check for null before use.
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
        #endregion
    }
}
