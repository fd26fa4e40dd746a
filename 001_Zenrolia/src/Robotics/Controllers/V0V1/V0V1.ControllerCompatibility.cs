using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.IO;
using System.Security;
using System.Text;
using System.Xml;
using System.Xml.Linq;
using Zenrolia.IO;
using Zenrolia.Robotics.Arms;
using Zenrolia.Robotics.Controller;
using Zenrolia.Robotics.Language;
using Zenrolia.Robotics.Language.Types;
using Zenrolia.Robotics.Utility;

// Disable warning: Missing XML comment for publicly visible type or member
#pragma warning disable 1591
namespace Zenrolia.Robotics.Controllers.V0V1
#pragma warning restore 1591
{
    internal partial class ControllerCompatibility : IControllerCompatibility
#pragma warning restore 1591
    {
        /// <summary>
        /// Built on first read of types and shared by every instance of this class; the null check
        /// is not locked, so concurrent first reads may each build a list, which is harmless
        /// because the contents are the same singletons.
        /// </summary>
        private static ReadOnlyCollection<RoboticsType> s_roboticsTypes;

        private static ReadOnlyCollection<CollectionType> s_arrayTypes;

        /// <summary>
        /// Each generation keeps its own private version field and overrides version, so the base
        /// value here only reaches callers that use a V0 instance directly.
        /// </summary>
        private readonly Version m_version;

        /// <summary>V0 controllers</summary>
        public ControllerCompatibility()
        {
            // Version 0.0 identifies V0 controllers; V2 uses 1.0 and V2.1 uses 1.1.
            this.m_version = new Version(0, 0);
        }

        #region IControllerCompatibility Members

        public virtual ReadOnlyCollection<RoboticsType> types
        {
            get
            {
                // Lazy build keeps the type list from being created until a caller asks for it.
                if(ControllerCompatibility.s_roboticsTypes == null)
                    ControllerCompatibility.s_roboticsTypes = ControllerCompatibility.NewSystemVARIABLE();
                return ControllerCompatibility.s_roboticsTypes;
            }
        }

        public virtual Zenrolia.Robotics.Language.Serialization.ApplicationFormat applicationFormat
        {
            get
            {
                return Zenrolia.Robotics.Language.Serialization.ApplicationFormat.VERSION0;
            }
        }

        public virtual Version version
        {
            get
            {
                return this.m_version;
            }
        }

        /// <summary>
        /// Configuration files of this generation are read and written as ISO-8859-1, not UTF-8.
        /// </summary>
        public virtual Encoding encoding
        {
            get { return ControllerCompatibility.s_encodingCfx; }
        }

        public virtual LanguageVersion languageVersion
        {
            get
            {
                return LanguageVersion.V1;
            }
        }

        public virtual string getPathConfigsTemplate(Partitions x_partitions)
        {
            if(x_partitions == null)
                throw new ArgumentNullException(Resources.ControllerCompatibility_getPathRobotsTemplateConfigs_1);
            return x_partitions.formatter.combine(x_partitions.usrConfigs, Resources.ControllerCompatibility_getPathRobotsTemplateConfigs_2);
        }

        /// <summary>
        /// Path of the versions file read first by DetectControllerVersion; V2 overrides this to
        /// look under sysTemplates instead of root.
        /// </summary>
        protected virtual string NewControllerCompatibilityBase(Partitions x_partitions)
        {
            if(x_partitions == null)
                throw new ArgumentNullException(Resources.ControllerCompatibility_getPathRobotsTemplateCfg_1);

            return x_partitions.formatter.combine(x_partitions.root, Resources.ControllerCompatibility_getPathRobotsTemplateCfg_2);
        }

        public virtual string getPathOptions(Partitions x_partitions)
        {
            if(x_partitions == null)
                throw new ArgumentNullException(Resources.ControllerCompatibility_getPathOption_0);

            return x_partitions.formatter.combine(x_partitions.sysConfigs, Resources.ControllerCompatibility_getPathOption_1);
        }

        public virtual string NewControllerCompatibility(Partitions x_partitions)
        {
            if(x_partitions == null)
                throw new ArgumentNullException(Resources.ControllerCompatibility_NewControllerCompatibilityUsr_0);
            return x_partitions.formatter.combine(x_partitions.usr, Resources.ControllerCompatibility_NewControllerCompatibilityUsr_1);
        }

        public virtual string getPathApplicomModbus(Partitions x_partitions)
        {
            if(x_partitions == null)
                throw new ArgumentNullException(Resources.ControllerCompatibility_getPathApplicomModbus_0);

            // Starts from the usr-based folder from NewControllerCompatibility, adds a sub-folder
            // with the partition formatter, then appends the file name with Path.Combine.
            string path = this.NewControllerCompatibility(x_partitions);
            path = x_partitions.formatter.combine(path, Resources.ControllerCompatibility_getPathApplicomModbus_1);
            // Path.Combine uses the local path separator, not the partition formatter, for this
            // last segment.
            return Path.Combine(path, Resources.ControllerCompatibility_getPathApplicomModbus_2);
        }

        public virtual string getPathApplicomIO(Partitions x_partitions)
        {
            if(x_partitions == null)
                throw new ArgumentNullException(Resources.ControllerCompatibility_getPathApplicomIO_0);

            string path = this.NewControllerCompatibility(x_partitions);
            path = x_partitions.formatter.combine(path, Resources.ControllerCompatibility_getPathApplicomIO_1);
            return Path.Combine(path, Resources.ControllerCompatibility_getPathApplicomIO_2);
        }

        public virtual string getPathBIO(IPartitionsProvider x_partProvider, out string x_templatePath)
        {
            if(x_partProvider == null)
                throw new ArgumentNullException(Resources.ControllerCompatibility_getPathBIO_1);
            // This generation has no template for BIO files, so callers always get an empty
            // template path rather than null.
            x_templatePath = string.Empty;
            return x_partProvider.controller.formatter.combine(x_partProvider.controller.usrConfigs, Resources.ControllerCompatibility_getPathBIO_2);
        }

        public virtual string getPathBIO2(IPartitionsProvider x_partProvider, out string x_templatePath)
        {
            if(x_partProvider == null)
                throw new ArgumentNullException(Resources.ControllerCompatibility_getPathBIO2_1);
            x_templatePath = string.Empty;
            return x_partProvider.controller.formatter.combine(x_partProvider.controller.usrConfigs, Resources.ControllerCompatibility_getPathBIO2_2);
        }

        public virtual string getPathMIO(IPartitionsProvider x_partProvider, out string x_templatePath)
        {
            if(x_partProvider == null)
                throw new ArgumentNullException(Resources.ControllerCompatibility_getPathMIO_1);
            x_templatePath = string.Empty;
            return x_partProvider.controller.formatter.combine(x_partProvider.controller.usrConfigs, Resources.ControllerCompatibility_getPathMIO_2);
        }

        public virtual string getPathSIO(Partitions x_partitions)
        {
            if(x_partitions == null)
                throw new ArgumentNullException(Resources.ControllerCompatibility_getPathSIO_0);
            return x_partitions.formatter.combine(x_partitions.usrConfigs, Resources.ControllerCompatibility_getPathSIO_1);
        }

        public virtual string getPathCanIO(Partitions x_partitions)
        {
            if(x_partitions == null)
                throw new ArgumentNullException(Resources.ControllerCompatibility_getPathCanIO_0);
            return x_partitions.formatter.combine(x_partitions.usrConfigs, Resources.ControllerCompatibility_getPathCanIO_1);
        }

        public virtual string getPathAsiIO(Partitions x_partitions)
        {
            if(x_partitions == null)
                throw new ArgumentNullException(Resources.ControllerCompatibility_getPathAsiIO_0);
            return x_partitions.formatter.combine(x_partitions.usrConfigs, Resources.ControllerCompatibility_getPathAsiIO_1);
        }

        public virtual string IoMapFileName
        {
            get
            {
                return Resources.ControllerCompatibility_getPathIoMap_1;
            }
        }

        public virtual string getPathIoMap(Partitions x_partitions)
        {
            if(x_partitions == null)
                throw new ArgumentNullException(Resources.ControllerCompatibility_getPathIoMap_0);
            return x_partitions.formatter.combine(x_partitions.usrConfigs, this.IoMapFileName);
        }

        public virtual string getPathArm(Partitions x_partitions)
        {
            if(x_partitions == null)
                throw new ArgumentNullException(Resources.ControllerCompatibility_getPathArm_1);
            return x_partitions.formatter.combine(x_partitions.sysConfigs, Resources.ControllerCompatibility_getPathArm_2);
        }

        public virtual string getPathVAL3Language(Partitions x_partitions)
        {
            if(x_partitions == null)
                throw new ArgumentNullException(Resources.ControllerCompatibility_getPathVAL3Language_0);
            // Language files sit directly in the partition root for this generation.
            return x_partitions.root;
        }

        public virtual IList<string> getVAL3LanguageFiles(IFileManager x_fm, string x_path, Kinematic x_kine)
        {
            if(x_fm == null)
                throw new ArgumentNullException(Resources.ControllerCompatibility_getVAL3LanguageFiles_1);
            if(x_path == null)
                throw new ArgumentNullException(Resources.ControllerCompatibility_getVAL3LanguageFiles_2);

            // Returns an empty list when the language file is absent; the kinematic argument does
            // not change the result here.
            IList<string> files = new List<string>();
            string file = x_fm.pathFormatter.combine(x_path, Resources.ControllerCompatibility_getVAL3LanguageFiles_3);
            if(x_fm.fileExist(file))
                files.Add(x_fm.pathFormatter.combine(x_path, Resources.ControllerCompatibility_getVAL3LanguageFiles_3));

            return files;
        }

        public virtual string getRecorderDirectory(Partitions x_partitions)
        {
            // Recorder directories do not exist for this generation, so any caller must handle
            // NotSupportedException.
            throw new NotSupportedException(Resources.ControllerCompatibility_getProgramFileNameRec);
        }

        public virtual string nameOfDiskNode
        {
            get
            {
                return Resources.ControllerCompatibility_nameOfDiskNode;
            }
        }

        public virtual string nameOfTemplateNode
        {
            get
            {
                return Resources.ControllerCompatibility_nameOfTemplateNode;
            }
        }

        public virtual IArmLoader getArmVersion()
        {
            return new ArmLoaderVersion0();
        }

        public virtual bool createControllerTemplate(ControllerVersion version, Partitions dstPartitions, CopyFileParameter param)
        {
            if(version == null)
                throw new ArgumentNullException(Resources.ControllerCompatibility_createControllerTemplate_0);
            if(dstPartitions == null)
                throw new ArgumentNullException(Resources.ControllerCompatibility_createControllerTemplate_1);
            if(param == null)
                throw new ArgumentNullException(Resources.ControllerCompatibility_CopyFileParameterParam);

            // The version must have been built with this same compatibility instance (reference
            // equality), so a template is only copied by the generation that owns it.
            if(version.compatibility != this)
                throw new ArgumentException(Resources.ControllerCompatibility_createControllerTemplate_2, Resources.ControllerCompatibility_createControllerTemplate_0);

            // Copies the whole source root tree to the destination root; the result comes straight
            // from CopyDir.
            return FileManagerHelper.CopyDir(version.partitions.fileManager, version.partitions.root, dstPartitions.fileManager, dstPartitions.root, param);
        }

        /// <summary>
        /// Returns an empty string when no version can be read; it does not throw for a missing or
        /// malformed file.
        /// </summary>
        public virtual string DetectControllerVersion(IFileManager fileManager, string path)
        {
            string version = string.Empty;

            // Partitions are built from the given path so the versions file is found the same way
            // as for a live controller.
            Partitions partitions = new Partitions(fileManager, path);
            string controllerFilePath = this.NewControllerCompatibilityBase(partitions);
            if(partitions.fileManager.fileExist(controllerFilePath))
            {
                try
                {
                    using(Stream stream = fileManager.getStream(controllerFilePath, FileMode.Open, FileAccess.Read))
                    {
                        // A missing root or element gives a NullReferenceException, which the
                        // catches below swallow so the fallback can run.
                        version = XDocument.Load(stream).Root.Element(Resources.LibraryNameXMLElement).Value;
                    }
                }
                catch(XmlException)
                {
                }
                catch(NullReferenceException)
                {
                }
                catch(ArgumentNullException)
                {
                }
                catch(InvalidOperationException)
                {
                }
                finally
                {
                    // The fallback runs from finally, so it also runs after a swallowed parse
                    // error, but only while no version was found.
                    if(version.Length == 0)
                    {
                        IList<string> listArrayVAL3 = this.getVAL3LanguageFiles(partitions.fileManager, this.getPathVAL3Language(partitions), Kinematic.NONE);
                        foreach(string val3File in listArrayVAL3)
                        {
                            // Stops at the first language file that yields a version.
                            if(version.Length != 0)
                                break;
                            if(partitions.fileManager.fileExist(val3File))
                            {
                                try
                                {
                                    using(Stream stream = fileManager.getStream(val3File, FileMode.Open, FileAccess.Read))
                                    {
                                        XElement element = XDocument.Load(stream).Root.Element(Resources.LibraryPluginDependenciesNameXMLElement);
                                        if(element != null)
                                        {
                                            // Takes the first '~'-separated entry and splits it on
                                            // ':'; "name:2.3" gives "2.3", and a bare "2.3" is
                                            // used as is. An empty value gives no version.
                                            string[] entries = element.Value.Split(new char[] { '~' }, StringSplitOptions.RemoveEmptyEntries);
                                            string[] vals = entries.Length == 0 ? entries : entries[0].Split(new char[] { ':' }, StringSplitOptions.RemoveEmptyEntries);

                                            if(vals.Length == 1)
                                                version = vals[0];
                                            else if(vals.Length > 1)
                                                version = vals[1];
                                        }
                                    }
                                }
                                catch(XmlException)
                                {
                                }
                                catch(NullReferenceException)
                                {
                                }
                                catch(ArgumentNullException)
                                {
                                }
                                catch(InvalidOperationException)
                                {
                                }
                            }
                        }
                    }
                }
            }
            return version;
        }
        #endregion

#pragma warning restore 1591
        /// <summary>
        /// Fixed list of data types this generation supports; V0 has anthro kinematics only, with
        /// no scara types.
        /// </summary>
        private static ReadOnlyCollection<RoboticsType> NewSystemVARIABLE()
        {
            NumType numType = NumType.Instance;
            BooleanType booleanType = BooleanType.Instance;
            StringType stringType = StringType.Instance;
            TrsfType trsfType = TrsfType.Instance;
            FrameType frameType = FrameType.Instance;
            ShoulderType shoulderType = ShoulderType.Instance;
            ElbowType elbowType = ElbowType.Instance;
            WristType wristType = WristType.Instance;
            BlendingV0Type blendingV0Type = BlendingV0Type.Instance;
            MDescV0Type mdescType = MDescV0Type.Instance;
            ConfigBaseType configBaseType = ConfigBaseType.Instance;
            PointBaseType pointBaseType = PointBaseType.Instance;
            JointBaseType jointBaseTypes = JointBaseType.Instance;
            AnthroConfigType anthroConfigType = AnthroConfigType.Instance;
            AnthroJointType anthroJointTypes = AnthroJointType.Instance;
            AnthroPointType anthroPointTypes = AnthroPointType.Instance;
            AioV0Type aioType = AioV0Type.Instance;
            DioV0Type dioType = DioV0Type.Instance;
            SioV0Type sioType = SioV0Type.Instance;
            ToolV0Type toolV0Type = ToolV0Type.Instance;

            return new ReadOnlyCollection<RoboticsType>(new RoboticsType[]
                                                        {
                                                            numType,
                                                            stringType,
                                                            booleanType,
                                                            trsfType,
                                                            frameType,

                                                            configBaseType,
                                                            shoulderType,
                                                            elbowType,
                                                            wristType,
                                                            anthroConfigType,

                                                            jointBaseTypes,
                                                            anthroJointTypes,

                                                            pointBaseType,
                                                            anthroPointTypes,
                                                            blendingV0Type,
                                                            mdescType,

                                                            aioType,
                                                            dioType,
                                                            sioType,

                                                            toolV0Type
                                                        });
        }

        public virtual ReadOnlyCollection<CollectionType> collectionTypes
        {
            get
            {
                // Only one collection type: arrays with one dimension.
                if(ControllerCompatibility.s_arrayTypes == null)
                    ControllerCompatibility.s_arrayTypes = new ReadOnlyCollection<CollectionType>(new ArrayCollectionType[] { new ArrayCollectionType(1) });
                return ControllerCompatibility.s_arrayTypes;
            }
        }

        public virtual VALCompilerProcessInfo getVALCompilerProcessInfo(ControllerFile x_controller)
        {
            return new VALCompilerProcessInfoV0(x_controller);
        }
    }
}
