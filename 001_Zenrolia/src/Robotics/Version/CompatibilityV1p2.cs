using Zenrolia.Logger;
using Zenrolia.Robotics.Arms;
using Zenrolia.Robotics.Controller;
using Zenrolia.Robotics.Language.Types;
using Zenrolia.IO;
using System;
using System.Collections.ObjectModel;
using System.Diagnostics;
using System.Globalization;


namespace Zenrolia.Robotics.Versions
{
    /// <summary>
    /// Compatibility layer that reports version 2.0 while inheriting the rest of its behaviour from
    /// the V2.1 compatibility (version 1.1).
    /// </summary>
    class CompatibilityV1p2 : Controllers.V2_1.ControllerCompatibility
    {
        /// <summary>
        /// Shared by every instance and filled on first read of types; the null check is not
        /// locked, so two threads may each build a list, and the last one written wins.
        /// </summary>
        static ReadOnlyCollection<RoboticsType> rTypes;

        protected const string CONFIG_FILE_NAME = "arm.cfx";

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        readonly System.Version m_version;

        public CompatibilityV1p2() : base()
        {
            m_version = new System.Version(2, 0);
        }

        /// <summary>
        /// Lazily built list of the robotics types this layer knows, returned as a read-only view.
        /// </summary>
        public override ReadOnlyCollection<RoboticsType> types
        {
            get
            {
                if (rTypes == null)
                    rTypes = getTypes();

                return rTypes;
            }
        }

        public override System.Version version
        {
            get { return m_version; }
        }

        /// <summary>
        /// The Instance accessors suggest shared objects, so the array holds references to them.
        /// The list keeps the order written here, which callers iterating types will see.
        /// </summary>
        static ReadOnlyCollection<RoboticsType> getTypes()
        {
            NumType nType = NumType.Instance;
            BooleanType bType = BooleanType.Instance;
            StringType sType = StringType.Instance;
            TrsfType trsfType = TrsfType.Instance;
            FrameType frType = FrameType.Instance;
            
            ShoulderType shoulderType = ShoulderType.Instance;
            ElbowType elbowType = ElbowType.Instance;
            WristType wristType = WristType.Instance;
            ConfigBaseType configBaseType = ConfigBaseType.Instance;
            JointBaseType jointBaseType = JointBaseType.Instance;
            PointBaseType pointBaseType = PointBaseType.Instance;
            
            AnthroConfigType anthroConfigType = AnthroConfigType.Instance;
            AnthroJointType anthroJointType = AnthroJointType.Instance;
            AnthroPointType anthroPointType = AnthroPointType.Instance;
            
            ScaraConfigType scaraConfigType = ScaraConfigType.Instance;
            ScaraJointType scaraJointType = ScaraJointType.Instance;
            ScaraPointType scaraPointType = ScaraPointType.Instance;

            BlendingV0Type blendingV0Type= BlendingV0Type.Instance;
            MDescV0Type mDescV0Type = MDescV0Type.Instance;

            AioV0Type aioV0Type = AioV0Type.Instance;
            DioV0Type dioV0Type = DioV0Type.Instance;
            SioV0Type sioV0Type = SioV0Type.Instance;

            ToolV0Type toolType = ToolV0Type.Instance;
            RoboticsType[] types =
            {
                nType, sType, bType,
                trsfType, frType,
                shoulderType, elbowType,  wristType,
                configBaseType, jointBaseType, pointBaseType,
                anthroConfigType, anthroJointType, anthroPointType,
                scaraConfigType, scaraJointType, scaraPointType,
                blendingV0Type, mDescV0Type, aioV0Type, dioV0Type,
                sioV0Type, toolType
            };

            return new ReadOnlyCollection<RoboticsType>(types);
        }

        #region paths on the controller

        /// <summary>
        /// Gets the configuration file path on the controller.
        /// </summary>
        /// <param name='x_partitions'>The partitions providing the correct paths of the controller.</param>
        /// <returns>The arm.cfx file path.</returns>
        public override string getPathArm(Partitions x_partitions)
        {
            if (x_partitions == null) throw new ArgumentNullException("x_partitions");

            // The configuration file always sits in the user configs partition under the fixed
            // name arm.cfx.
            return x_partitions.formatter.combine(x_partitions.usrConfigs, CONFIG_FILE_NAME);
        }
        #endregion


        #region Arm
        /// <summary>
        /// Gets an instance of <see cref="Zenrolia.Robotics.Arms.ArmLoaderVersion2"/> to load a file in the format ".cfx".
        /// </summary>
        public override Zenrolia.Robotics.Arms.IArmLoader getArmVersion()
        {
            return new Arms.ArmLoaderVersion2();
        }
        #endregion

        #region controller
        public override bool createControllerTemplate(ControllerVersion version, Partitions dstPartitions, CopyFileParameter param)
        {
            if (version == null) throw new ArgumentNullException("version");
            if (dstPartitions == null) throw new ArgumentNullException("dstPartitions");
            if (param == null) throw new ArgumentNullException("param");
            // The template must come from a controller version governed by this same compatibility
            // instance; reference equality is compared, not version numbers.
            if (version.compatibility != this) throw new ArgumentException("It is not the same compatibility.");

            bool returnValue = true;
            Partitions srvPartitions = version.partitions;
            IFileManager srcFM = version.partitions.fileManager;
            IFileManager dstFM = dstPartitions.fileManager;

            //Copier les fichiers VAL3
            var vfiles = getVAL3LanguageFiles(srcFM, getPathVAL3Language(srvPartitions), Kinematic.NONE);
            // Each file keeps its name but moves into the destination language folder. The results
            // of these copies are not folded into returnValue, so a failed file copy does not make
            // the method return false.
            foreach (var file in vfiles)
            {
                var dstFile = dstFM.pathFormatter.combine(getPathVAL3Language(dstPartitions), dstFM.pathFormatter.getFileName(file));
                FileManagerHelper.CopyFile(srcFM, file, dstFM, dstFile, param);
            }

            // Each step runs only while every earlier step succeeded and the user has not
            // cancelled, because && short-circuits. A failure or cancel therefore skips all
            // remaining directories.
            returnValue = returnValue && FileManagerHelper.CopyDir(srcFM, srvPartitions.sysConfigs, dstFM, dstPartitions.sysConfigs, param);
            returnValue = returnValue && !param.cancel;
            returnValue = returnValue && FileManagerHelper.CopyDir(srcFM, srvPartitions.sysTemplates, dstFM, dstPartitions.sysTemplates, param);
            returnValue = returnValue && !param.cancel;
            returnValue = returnValue && FileManagerHelper.CopyDir(srcFM, srvPartitions.usrConfigs, dstFM, dstPartitions.usrConfigs, param);
            returnValue = returnValue && !param.cancel;
            returnValue = returnValue && FileManagerHelper.CopyDir(srcFM, srvPartitions.usrApp, dstFM, dstPartitions.usrApp, param);
            returnValue = returnValue && !param.cancel;
            returnValue = returnValue && FileManagerHelper.CopyDir(srcFM, srvPartitions.usrTemplates, dstFM, dstPartitions.usrTemplates, param);
            return returnValue && !param.cancel;
        }

        /// <summary>
        /// Converts an application with the converter of the controller version and copies the result to the destination.
        /// </summary>
        /// <param name="version">The controller version providing the converter.</param>
        /// <param name="srcFM">File manager of the source.</param>
        /// <param name="srcDir">Directory containing the application.</param>
        /// <param name="appName">Name of the application.</param>
        /// <param name="dstFM">File manager of the destination.</param>
        /// <param name="dstDir">Destination directory of the converted application.</param>
        /// <param name="param">The copy parameters.</param>
        /// <returns>The result of the conversion.</returns>
        public virtual ReplyConversion convertApplication(ControllerVersion version, IFileManager srcFM, string srcDir, string appName, IFileManager dstFM, string dstDir, CopyFileParameter param)
        {
            string srcAppDir = srcFM.pathFormatter.combine(srcDir, appName);
            string tempDir = System.IO.Path.Combine(System.IO.Path.GetTempPath(), System.IO.Path.GetRandomFileName());
            string localAppDir = System.IO.Path.Combine(tempDir, appName);

            ReplyConversion reply;
            try
            {
                // Copies with the no-UI parameter, since this local staging copy should not drive the
                // caller's progress display.
                if (!FileManagerHelper.CopyDir(srcFM, srcAppDir, FileManagerHelper.localFileManager, localAppDir, FileManagerHelper.copyFileNoIHM))
                {
                    return new ReplyConversion("");
                }

                // If the formatter-built path is missing, this retries with System.IO.Path, which uses
                // local path rules.
                string appFile = FileManagerHelper.localFileManager.pathFormatter.combine(localAppDir, appName + "");
                if (!FileManagerHelper.localFileManager.fileExist(appFile))
                {
                    appFile = System.IO.Path.Combine(localAppDir, appName + "");
                }

                string outputDir = System.IO.Path.Combine(tempDir, "");
                System.IO.Directory.CreateDirectory(outputDir);

                using (Process process = new Process())
                {
                    ProcessStartInfo startInfo = new ProcessStartInfo();
                    startInfo.FileName = version.partitions.formatter.combine(version.partitions.root, "");
                    startInfo.WorkingDirectory = version.partitions.root;
                    startInfo.RedirectStandardOutput = true;
                    startInfo.CreateNoWindow = true;
                    startInfo.UseShellExecute = false;
                    // Standard output is redirected and read to the end before WaitForExit. Waiting first
                    // could deadlock once the output buffer fills.
                    startInfo.Arguments = string.Format(CultureInfo.InvariantCulture, "", appFile, outputDir);
                    process.StartInfo = startInfo;
                    process.Start();
                    string output = process.StandardOutput.ReadToEnd();
                    process.WaitForExit();

                    // A non-zero exit code returns the converter's output as the reply. The destination
                    // copy is attempted only on success.
                    if (process.ExitCode != 0)
                    {
                        reply = new ReplyConversion(output);
                    }
                    else if (FileManagerHelper.CopyDir(FileManagerHelper.localFileManager, outputDir, dstFM, dstDir, param))
                    {
                        reply = ReplyConversion.OK;
                    }
                    else
                    {
                        reply = new ReplyConversion("");
                    }
                }
            }
            finally
            {
                // Cleanup of the temp folder is best effort. These failures are swallowed so they
                // cannot replace the conversion result.
                try
                {
                    System.IO.Directory.Delete(tempDir, true);
                }
                catch (System.IO.IOException)
                {
                }
                catch (UnauthorizedAccessException)
                {
                }
                catch (ArgumentException)
                {
                }
            }

            return reply;
        }
        #endregion
    }
}
