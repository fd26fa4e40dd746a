using System;
using System.Collections.ObjectModel;
using System.IO;
using System.Linq;
using System.Xml;
using System.Xml.Linq;
using Zenrolia.IO;
using Zenrolia.Robotics;
using Zenrolia.Robotics.Controller;
using Zenrolia.Robotics.Language;
using Zenrolia.Robotics.Language.Serialization;
using Zenrolia.Robotics.Language.Types;
using Zenrolia.Robotics.Versions;

/// <summary>
/// Compatibility for one controller version: its file names, language types, collection types and
/// template creation.
/// </summary>
internal class ControllerCompatibilityV6 : CompatibilityV5p1
{
    protected const string ControllerConfigFileName = "controller.cfx";

    private static ReadOnlyCollection<RoboticsType> s_types;

    private static ReadOnlyCollection<CollectionType> s_collectionTypes;

    private readonly Version m_version;

    public override Version version
    {
        get
        {
            return m_version;
        }
    }

    public ControllerCompatibilityV6(Version version)
    {
        m_version = version;
    }

    public override string getPathOptions(Partitions x_partitions)
    {
        if (x_partitions == null)
        {
            throw new ArgumentNullException(lx.com(44288));
        }
        return x_partitions.formatter.combine(x_partitions.usrConfigs, lx.com(44279));
    }

    public override string IoMapFileName
    {
        get
        {
            return lx.com(44260);
        }
    }

    public override bool createControllerTemplate(ControllerVersion version, Partitions dstPartitions, CopyFileParameter param)
    {
        if (version == null)
        {
            throw new ArgumentNullException(lx.com(44254));
        }
        if (dstPartitions == null)
        {
            throw new ArgumentNullException(lx.com(44246));
        }
        if (param == null)
        {
            throw new ArgumentNullException(lx.com(44228));
        }
        // The version must belong to this compatibility instance, so the copied layout matches the
        // types and format declared here.
        if (version.compatibility != this)
        {
            throw new ArgumentException(lx.com(44226));
        }
        IFileManager destinationManager = dstPartitions.fileManager;
        // Runs before any copy, so the destination config folder receives version data even if a
        // later copy fails or throws.
        version.SrcVersion.CreateVal3Version(dstPartitions.usrConfigs, this.version);
        Partitions source = version.partitions;
        CopyHelper helper = new CopyHelper(version.partitions.fileManager, destinationManager, param);
        // Configs and templates are mandatory: a missing source folder throws instead of returning
        // false, so the caller sees an exception rather than a failed result.
        helper.copyDirectory(source.usrConfigs, dstPartitions.usrConfigs, CopyOptions.MANDATORY);
        helper.copyDirectory(source.usrTemplates, dstPartitions.usrTemplates, CopyOptions.MANDATORY);
        // The application folder is optional in the template, but the flag makes an empty one at
        // the destination when the source has none.
        helper.copyDirectory(source.usrApp, dstPartitions.usrApp, CopyOptions.OPTIONAL | CopyOptions.CREATE_DIRECTORY);
        string sourcePathNodes = source.GetPathNodes();
        string destinationPathNodes = dstPartitions.GetPathNodes();
        helper.copyDirectory(sourcePathNodes, destinationPathNodes, CopyOptions.OPTIONAL);
        string sourceNodesDirectory = source.GetNodesDirectory();
        string destinationNodesDirectory = dstPartitions.GetNodesDirectory();
        helper.copyDirectory(sourceNodesDirectory, destinationNodesDirectory, CopyOptions.OPTIONAL);
        string sourceExternFile = source.GetExternFilePath();
        string destinationExternFile = dstPartitions.GetExternFilePath();
        // A file path is passed to copyDirectory; when no directory exists there, the optional
        // flag makes the step a no-op.
        helper.copyDirectory(sourceExternFile, destinationExternFile, CopyOptions.OPTIONAL);
        string sourceUsr = version.partitions.formatter.combine(version.partitions.usr, lx.com(44158));
        string destinationUsr = dstPartitions.formatter.combine(dstPartitions.usr, lx.com(44158));
        helper.copyDirectory(sourceUsr, destinationUsr, CopyOptions.OPTIONAL);
        // False once any step failed or the copy was cancelled; steps after the first failure are
        // skipped by CopyHelper.
        return helper.success;
    }

    /// <summary>
    /// Returns an empty string when the file is absent, malformed, or holds no matching element;
    /// parse failures are swallowed, not thrown.
    /// </summary>
    public override string DetectControllerVersion(IFileManager fileManager, string path)
    {
        string result = string.Empty;
        // The controller at path keeps the file in its user configurations, where
        // createControllerTemplate writes it through SrcVersion.CreateVal3Version.
        string filePath = fileManager.pathFormatter.combine(new Partitions(fileManager, path).usrConfigs, lx.com(44145));
        if (fileManager.fileExist(filePath))
        {
            try
            {
                using (Stream stream = fileManager.getStream(filePath, FileMode.Open, FileAccess.Read))
                {
                    XDocument document = XDocument.Load(stream);
                    XNamespace ns = lx.com(44117);
                    // First throws InvalidOperationException when no element matches and a missing
                    // attribute gives NullReferenceException; both are caught below.
                    result = document.Root.Elements(ns + lx.com(44075)).First(element => element.Attribute(lx.com(44056)).Value == lx.com(44055)).Value;
                }
            }
            catch (XmlException)
            {
            }
            catch (NullReferenceException)
            {
            }
            catch (ArgumentNullException)
            {
            }
            catch (InvalidOperationException)
            {
            }
        }
        return result;
    }

    private static ReadOnlyCollection<RoboticsType> CreateTypes()
    {
        ToolV1Type tool = new ToolV1Type {DefaultGripperLink=lx.com(44067)};
        return new ReadOnlyCollection<RoboticsType>(new RoboticsType[]
        {
            NumType.Instance,
            StringType.Instance,
            BooleanType.Instance,
            TrsfType.Instance,
            FrameType.Instance,
            ShoulderType.Instance,
            ElbowType.Instance,
            WristType.Instance,
            ConfigBaseType.Instance,
            PointBaseType.Instance,
            JointBaseType.Instance,
            AnthroConfigType.Instance,
            AnthroJointType.Instance,
            AnthroPointType.Instance,
            ScaraConfigType.Instance,
            ScaraJointType.Instance,
            ScaraPointType.Instance,
            BlendingV1Type.Instance,
            MDescV1Type.Instance,
            AioV1Type.Instance,
            DioV1Type.Instance,
            SioV1Type.Instance,
            tool,
            ScreenType.Instance
        });
    }

    public override ReadOnlyCollection<RoboticsType> types
    {
        get
        {
            // Built once and shared by every instance; the lazy check is not locked, so concurrent
            // first calls may each build a list.
            return s_types ?? (s_types = CreateTypes());
        }
    }

    public override ApplicationFormat applicationFormat
    {
        get
        {
            return ApplicationFormat.VERSION2;
        }
    }

    public override ReadOnlyCollection<CollectionType> collectionTypes
    {
        get
        {
            if (s_collectionTypes == null)
            {
                // Same unlocked lazy pattern as types; the result is identical either way.
                s_collectionTypes = new ReadOnlyCollection<CollectionType>(new CollectionType[] {new ArrayCollectionType(3), new HashtableCollectionType()});
            }
            return s_collectionTypes;
        }
    }

    public override VALCompilerProcessInfo getVALCompilerProcessInfo(ControllerFile x_controller)
    {
        return new VALCompilerProcessInfoV6(x_controller);
    }
}
