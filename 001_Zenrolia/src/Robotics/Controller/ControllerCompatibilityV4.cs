using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using Zenrolia.Robotics.Arms;
using Zenrolia.IO;
using Zenrolia.Robotics.Versions;

namespace Zenrolia.Robotics.Controller
{
    /// <summary>
    /// Version 4 of the compatibility.
    /// </summary>
    [Serializable]
    internal class ControllerCompatibilityV4 : CompatibilityV3
    {
        /// <summary>
        /// Version of the compatibility.
        /// </summary>
        public override System.Version version { get; }

        /// <summary>
        /// The character encoding of the controller.
        /// </summary>
        public override Encoding encoding => Encoding.UTF8;

        /// <summary>
        /// The name of the recorder's configuration directory.
        /// </summary>
        public const string RECORDER_CONFIG_DIRECTORY = "recorder";

        /// <summary>
        /// Initialize the v4 controller compatibility.
        /// </summary>
        public ControllerCompatibilityV4() : base()
        {
            version = new System.Version(4, 0);
        }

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
            // Falls back to every *.cs file in the folder only when the base search found nothing.
            // This assumes the base returns a list that can be added to.
            var toReturn = base.getVAL3LanguageFiles(x_fm, x_path, x_kine);

            if (toReturn.Count == 0)
            {
                // A missing folder leaves the list empty instead of throwing.
                if (x_fm.directoryExist(x_path))
                {
                    var fileList = x_fm.getFiles(x_path, "*.cs");

                    foreach (var file in fileList)
                    {
                        toReturn.Add(x_fm.pathFormatter.combine(x_path, file));
                    }
                }
            }
            return toReturn;
        }

        /// <summary>
        /// Gets the <see cref="RealtimePointsRecorder"/> path on the controller.
        /// </summary>
        /// <param name='x_partitions'>The partitions providing the correct paths of the controller.</param>
        /// <returns>The path of the recorder.</returns>
        public override string getRecorderDirectory(Partitions x_partitions)
        {
            // No null check is made here, so a null argument fails with a NullReferenceException.
            return x_partitions.formatter.combine(x_partitions.usr, RECORDER_CONFIG_DIRECTORY);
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
            // Extra folders are copied only when the base copy succeeded and was not cancelled.
            // The result then comes only from copyHelper, so an optional folder's outcome can turn
            // a true result into false.
            bool returnValue = base.createControllerTemplate(version, dstPartitions, param);

            if (returnValue)
            {
                if (param.cancel == false)
                {
                    Partitions srvPartitions = version.partitions;
                    IFileManager srcFM = version.partitions.fileManager;
                    IFileManager dstFM = dstPartitions.fileManager;

                    CopyHelper copyHelper = new CopyHelper(srcFM, dstFM, param);

                    string srcDataDir = srvPartitions.GetDataDirectory();
                    string dstDataDir = dstPartitions.GetDataDirectory();
                    copyHelper.copyDirectory(srcDataDir, dstDataDir, CopyOptions.OPTIONAL);

                    string srcNodesDir = srvPartitions.GetNodesDirectory();
                    string dstNodesDir = dstPartitions.GetNodesDirectory();
                    copyHelper.copyDirectory(srcNodesDir, dstNodesDir, CopyOptions.OPTIONAL);

                    string srcSystemConfigsDir = srvPartitions.GetSysSystemConfigsDirectory();
                    string dstSystemConfigsDir = dstPartitions.GetSysSystemConfigsDirectory();
                    copyHelper.copyDirectory(srcSystemConfigsDir, dstSystemConfigsDir, CopyOptions.OPTIONAL);

                    // CONFIG_RTPRL is a relative name resolved under the usr partition on both
                    // sides.
                    string rtprlSrc = version.partitions.formatter.combine(version.partitions.usr, CONFIG_RTPRL);
                    string rtprlDst = dstPartitions.formatter.combine(dstPartitions.usr, CONFIG_RTPRL);
                    copyHelper.copyDirectory(rtprlSrc, rtprlDst, CopyOptions.OPTIONAL);

                    returnValue = copyHelper.success;
                }
            }

            return returnValue;
        }
    }
}
