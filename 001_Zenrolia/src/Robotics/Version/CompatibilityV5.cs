using System;
using System.Collections.Generic;
using Zenrolia.Logger;
using Zenrolia.Robotics.Arms;
using Zenrolia.Robotics.Controller;
using Zenrolia.Robotics.Language;
using Zenrolia.IO;


namespace Zenrolia.Robotics.Versions
{
    /// <summary>
    /// version 5.0 of the controller compatibility
    /// </summary>
    class CompatibilityV5 : ControllerCompatibilityV4p1
    {
        /// <summary>
        /// Version of the Controller Compatibility.
        /// </summary>
        public override System.Version version { get; } =  new System.Version(5, 0);

        /// <summary>
        /// Get a list of VAL3 files from the compatibility's version.
        /// The current file shall be first in the list.
        /// </summary>
        /// <param name="x_fm">File Manager given.</param>
        /// <param name="x_path">The root path of the search.</param>
        /// <param name="x_kine">The kinematic type of the arm. Keep it NONE to get rid of the arm's type.</param>
        /// <returns>A list of file path.</returns>
        public override IList<string> getVAL3LanguageFiles(IFileManager x_fm, string x_path, Kinematic x_kine)
        {
            if (x_fm == null) throw new ArgumentNullException("x_fm");
            if (x_path == null) throw new ArgumentNullException("x_path");
            var toReturn = new List<string>();

            if (x_fm.directoryExist(x_path))
            {
                //get all the valid language files
                string fileType;
                // The file extension depends on the arm kinematics. Anthropomorphic arms use
                // *.c3g, SCARA uses *.gs, and anything else, including unknown values, uses *.cs.
                switch (x_kine)
                {
                    case Kinematic.ANTHROPOMORPH6:
                    case Kinematic.ANTHROPOMORPH5:
                    case Kinematic.ANTHROPOMORPHPARALLEL6:
                        fileType = "*.c3g";
                        break;
                    case Kinematic.SCARA:
                        fileType = "*.gs";
                        break;
                    case Kinematic.NONE:
                    case Kinematic.GENERIC:
                    default:
                        fileType = "*.cs";
                        break;
                }

                var fileList = x_fm.getFiles(x_path, fileType);

                foreach (var file in fileList)
                {
                    toReturn.Add(x_fm.pathFormatter.combine(x_path, file));
                }
            }

            // The result is empty when the folder does not exist. Unlike V4, there is no fallback
            // to a wider pattern.
            return toReturn;
        }

        /// <summary>
        /// Get the VAL3 compilator process information provider.
        /// </summary>
        /// <param name="x_controller">Controller file.</param>
        /// <returns>The VAL3 compilator process information.</returns>
        public override VALCompilerProcessInfo getVALCompilerProcessInfo(ControllerFile x_controller)
        {
            return new VALCompilerProcessInfoV5(x_controller);
        }

        /// <summary>
        /// Creates a new controller with the default programming language from the current controller version.
        /// </summary>
        /// <param name="version"><see cref="ControllerVersion"/> of the file manager.</param>
        /// <param name="dstPartitions">Partitions of the destination controller.</param>
        /// <param name="param"><see cref="CopyFileParameter"/> The parameters for the compatibility create a new controller</param>
        /// <returns>
        /// <c>True</c> if the version has correctly been saved on the destination controller
        /// <c>False</c> otherwise.
        /// </returns>
        public override bool createControllerTemplate(ControllerVersion version, Partitions dstPartitions, CopyFileParameter param)
        {
            if (version is null) throw new ArgumentNullException(nameof(version));
            if (dstPartitions is null) throw new ArgumentNullException(nameof(dstPartitions));
            if (param is null) throw new ArgumentNullException(nameof(param));
            if (version.compatibility != this) throw new ArgumentException("It is not the same compatibility.");

            bool returnValue = true;
            Partitions srvPartitions = version.partitions;
            IFileManager srcFM = version.partitions.fileManager;
            IFileManager dstFM = dstPartitions.fileManager;

            CopyHelper copyHelper = new CopyHelper(srcFM, dstFM, param);
            copyHelper.copyDirectory(srvPartitions.sysConfigs, dstPartitions.sysConfigs, CopyOptions.MANDATORY);
            copyHelper.copyDirectory(srvPartitions.sysTemplates, dstPartitions.sysTemplates, CopyOptions.MANDATORY);
            copyHelper.copyDirectory(srvPartitions.usrConfigs, dstPartitions.usrConfigs, CopyOptions.MANDATORY);
            copyHelper.copyDirectory(srvPartitions.usrTemplates, dstPartitions.usrTemplates, CopyOptions.MANDATORY);
            copyHelper.copyDirectory(srvPartitions.usrApp, dstPartitions.usrApp, CopyOptions.OPTIONAL | CopyOptions.CREATE_DIRECTORY);

            string srcDataDir = srvPartitions.GetDataDirectory();
            string dstDataDir = dstPartitions.GetDataDirectory();
            copyHelper.copyDirectory(srcDataDir, dstDataDir, CopyOptions.OPTIONAL);

            string srcNodesDir = srvPartitions.GetNodesDirectory();
            string dstNodesDir = dstPartitions.GetNodesDirectory();
            copyHelper.copyDirectory(srcNodesDir, dstNodesDir, CopyOptions.OPTIONAL);

            string srcSystemConfigsDir = srvPartitions.GetSysSystemConfigsDirectory();
            string dstSystemConfigsDir = dstPartitions.GetSysSystemConfigsDirectory();
            copyHelper.copyDirectory(srcSystemConfigsDir, dstSystemConfigsDir, CopyOptions.OPTIONAL);

            // This uses CONFIG_RTPL, not the CONFIG_RTPRL used by V4.
            string rtplSrc = version.partitions.formatter.combine(version.partitions.usr, CONFIG_RTPL);
            string rtplDst = dstPartitions.formatter.combine(dstPartitions.usr, CONFIG_RTPL);
            copyHelper.copyDirectory(rtplSrc, rtplDst, CopyOptions.OPTIONAL);

            // False once a copy failed or was cancelled, as in V4.
            return returnValue && copyHelper.success;
        }

        /// <summary>
        /// Gets the V3 programming language.
        /// </summary>
        public override LanguageVersion languageVersion
        {
            get { return LanguageVersion.V3; }
        }
    }
}
