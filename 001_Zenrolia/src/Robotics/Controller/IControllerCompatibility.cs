using Zenrolia.Robotics.Settings;
using System;
using System.Collections.Generic;
using System.Text;
using Zenrolia.Robotics.Diagnostics;
using Zenrolia.Robotics.IO;

using Zenrolia.Robotics.Language;
using Zenrolia.Robotics.Language.Serialization;
using Zenrolia.Robotics.Language.Types;
using System.Collections.ObjectModel;
using Zenrolia.Robotics.Arms;
using Zenrolia.IO;

namespace Zenrolia.Robotics.Controller
{
    /// <summary>
    /// Version-specific rules of a controller: where files live, which encoding is used, the
    /// language types and the application format.
    /// </summary>
    public interface IControllerCompatibility
	{
        Version version { get; }
        Encoding encoding { get; }
        LanguageVersion languageVersion { get; }

        string getPathConfigsTemplate(Partitions x_partitions);
        string getPathOptions(Partitions x_partitions);
        string getPathArm(Partitions x_partitions);
        string getPathApplicomModbus(Partitions x_partitions);
        string getPathApplicomIO(Partitions x_partitions);
        /// <summary>
        /// The BIO, BIO2 and MIO variants also return the path of the matching template through
        /// x_templatePath.
        /// </summary>
        string getPathBIO(IPartitionsProvider x_partProvider, out string x_templatePath);
        /// <summary>
        /// Takes a partitions provider because it needs both the controller and the version
        /// partitions.
        /// </summary>
        string getPathBIO2(IPartitionsProvider x_partProvider, out string x_templatePath);
        string getPathMIO(IPartitionsProvider x_partProvider, out string x_templatePath);
	    string getPathSIO(Partitions x_partitions);
        string getPathCanIO(Partitions x_partitions);
        string getPathAsiIO(Partitions x_partitions);
	    string getPathIoMap(Partitions x_partitions);
        string getPathVAL3Language(Partitions x_partition);
        /// <summary>
        /// The language files depend on the arm kinematic.
        /// </summary>
        IList<string> getVAL3LanguageFiles(IFileManager x_fm, string x_path, Kinematic x_kine);
        string getRecorderDirectory(Partitions x_partitions);

        /// <summary>
        /// Names of the disk node and the template node used by the path resolver.
        /// </summary>
        string nameOfDiskNode { get; }
        string nameOfTemplateNode { get; }
        /// <summary>
        /// Process settings for running the compiler on this controller.
        /// </summary>
        VALCompilerProcessInfo getVALCompilerProcessInfo(ControllerFile x_controller);
		ReadOnlyCollection<RoboticsType> types { get; }
        ApplicationFormat applicationFormat { get; }
        ReadOnlyCollection<CollectionType> collectionTypes { get; }

        /// <summary>
        /// Returns the arm loader that matches this version.
        /// </summary>
        IArmLoader getArmVersion();

        /// <summary>
        /// Copies the template of version into dstPartitions and returns success.
        /// </summary>
        bool createControllerTemplate(ControllerVersion version, Partitions dstPartitions, CopyFileParameter param);
        /// <summary>
        /// Finds the version of the controller stored at path.
        /// </summary>
        string DetectControllerVersion(IFileManager fileManager, string path);
	}
}
