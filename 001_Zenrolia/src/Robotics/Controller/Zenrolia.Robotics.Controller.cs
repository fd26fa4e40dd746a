using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.IO;
using System.Linq.Expressions;
using System.Reactive;
using System.Reactive.Linq;
using ReactiveUI;
using Zenrolia.ComponentModel;
using Zenrolia.Logger;
using Zenrolia.IO;
using Zenrolia.IO.Path;
using Zenrolia.Robotics.Language;
using Zenrolia.Robotics.Language.Values;
using Splat;

namespace Zenrolia.Robotics.Controller
{
	[DebuggerDisplay("Name = {Name}, Compatibility = {compatibility.version}, Arm = {Arm}")]
	public sealed class ControllerFile : NotifyPropertyChangedObject, IController, IPartitionsProvider, ITargetPropertiesProvider
	{
		private readonly ControllerVersion m_version;

		private readonly Partitions m_partitions;

		private readonly object m_syncRoot = new object();

        private PathResolver m_pathResolver;

        private Arms.IArm m_arm;

        private IVALLanguageDefinition m_language;

        private VALApplicationFactory m_applicationFactory;

        private readonly IAddonService m_addonService;

        private readonly LifetimeDefinition m_lifetimeDefinition;

        private readonly IRoot m_base;

        private readonly IRoot m_flange;

        private TargetProperties m_targetProperties;

        private string m_description;

        private bool m_isModified;

        private readonly ControllerProperties m_properties;

        private PositionSynchronizerMode m_positionSynchronizerMode = PositionSynchronizerMode.Emulator;

        public LifetimeDefinition LifetimeDefinition
		{
			get
			{
				return m_lifetimeDefinition;
			}
		}

		public IRoot Base
		{
			get
			{
				return m_base;
			}
		}

		public IRoot Flange
		{
			get
			{
				return m_flange;
			}
		}

		public string Name
		{
			get
			{
				return pathFormatter.getFileName(partitions.root);
			}
		}

		public TargetProperties TargetProperties
		{
			get
			{
				// An unset value yields an empty-string instance that is kept, so the getter never
				// returns null.
				return m_targetProperties ?? (m_targetProperties = TargetProperties.Create(string.Empty, string.Empty));
			}
			set
			{
				if (m_targetProperties != value)
				{
					m_targetProperties = value;
					PropertyHelper.RaisePropertyChanged<TargetProperties>(this, () => this.TargetProperties);
				}
			}
		}

		public string Description
		{
			get
			{
				return m_description;
			}
			set
			{
				if (m_description != value)
				{
					m_description = value;
					PropertyHelper.RaisePropertyChanged<string>(this, () => Description);
				}
			}
		}

		public bool IsModified
		{
			get
			{
				return m_isModified;
			}
			set
			{
				if (m_isModified != value)
				{
					m_isModified = value;
					PropertyHelper.RaisePropertyChanged<bool>(this, () => IsModified);
				}
			}
		}

		public PositionSynchronizerMode PositionSynchronizerMode
		{
			get
			{
				return m_positionSynchronizerMode;
			}
			set
			{
				if (m_positionSynchronizerMode != value)
				{
					m_positionSynchronizerMode = value;
					PropertyHelper.RaisePropertyChanged<PositionSynchronizerMode>(this, () => this.PositionSynchronizerMode);
				}
			}
		}

		public Partitions partitions
		{
			get
			{
				return m_partitions;
			}
		}

		public IPathFormatter pathFormatter
		{
			get
			{
				return m_partitions.formatter;
			}
		}

		public ControllerVersion Version
		{
			get
			{
				return m_version;
			}
		}

		public SrcVersion SrcVersion
		{
			get
			{
				return m_version.SrcVersion;
			}
		}

		public IControllerCompatibility compatibility
		{
			get
			{
				return m_version.compatibility;
			}
		}

		public PathResolver pathResolver
		{
			get
			{
				// The lock makes sure the resolver is built once even when several threads ask for
				// it first.
				lock (m_syncRoot)
				{
					if (m_pathResolver == null)
					{
						CreatePathResolver();
					}
				}
				return m_pathResolver;
			}
		}

		public IVALLanguageDefinition Language
		{
			get
			{
				// Not locked, unlike pathResolver, so concurrent first access may create two
				// languages and two subscriptions.
				if (m_language == null)
				{
					m_language = new VALLanguage(compatibility.languageVersion, ApplicationFactory, compatibility.types);
					// StartWith makes add-ons apply once right away, then again on each change;
					// the subscription lives as long as the controller.
					IDisposable subscription = m_addonService.AddonChanged.StartWith(Unit.Default).Subscribe(OnAddonChanged);
					this.LifetimeDefinition.Lifetime.AddDispose(subscription);
				}
				return m_language;
			}
		}

		public Arms.IArm Arm
		{
			get
			{
				return m_arm;
			}
			set
			{
				if (value != m_arm)
				{
					// Only arms of type ArmBase own a lifetime; other arm types are swapped without
					// cleanup.
					Arms.ArmBase previousArm = m_arm as Arms.ArmBase;
					if (previousArm != null)
					{
						previousArm.LifetimeDefinition.Terminate();
					}
					m_arm = value;
					PropertyHelper.RaisePropertyChanged<Arms.IArm>(this, () => Arm);
					if (m_arm != null)
					{
						// Each non-null assignment adds another termination action, and it ends
						// the arm current at termination, not the one set here.
						this.LifetimeDefinition.Lifetime.AddAction(TerminateArmLifetime);
					}
				}
			}
		}

		public VALApplicationFactory ApplicationFactory
		{
			get
			{
				return m_applicationFactory ?? (m_applicationFactory = new FileApplicationFactory(this));
			}
		}

		public ControllerProperties Properties
		{
			get
			{
				return m_properties;
			}
		}

		Partitions IPartitionsProvider.controller
		{
			get
			{
				return partitions;
			}
		}

		Partitions IPartitionsProvider.version
		{
			get
			{
				return Version.partitions;
			}
		}

		/// <summary>
		/// Registers the add-on service that every controller reads, unless a host registered its
		/// own first.
		/// </summary>
		static ControllerFile()
		{
			if (Locator.Current.GetService<IAddonService>() == null)
			{
				Locator.CurrentMutable.RegisterConstant<IAddonService>(new AddonService());
			}
		}

		internal ControllerFile(Lifetime parentLifetime, Partitions partitions, ControllerVersion version, Arms.IArm arm, VALApplicationFactory applicationFactory)
			: this(parentLifetime, partitions, version, arm)
		{
			m_applicationFactory = applicationFactory;
		}

		public ControllerFile(Lifetime parentLifetime, Partitions partitions, ControllerVersion version, Arms.IArm arm)
		{
			if (partitions == null)
			{
				throw new ArgumentNullException("partitions");
			}
			if (version == null)
			{
				throw new ArgumentNullException("version");
			}
			// The lifetime name includes root and version so it can be told apart in diagnostics;
			// it ends with the parent lifetime.
			m_lifetimeDefinition = Lifetime.Define(string.Format("Controller {0} {1}", partitions.root, version.SrcVersion), parentLifetime, null);
			m_properties = new ControllerProperties();
			m_version = version;
			m_arm = arm;
			m_partitions = partitions;
			m_base = RootExtension.CreateBase(this);
			m_flange = RootExtension.CreateFlange(this, version.compatibility);
			// Resolved from the Splat locator at construction, so a host's own service must be
			// registered before any controller is created.
			m_addonService = Locator.Current.GetService<IAddonService>();
		}

		private void CreatePathResolver()
		{
			IFileManager fileManager = partitions.fileManager;
			Dictionary<string, DependantNode> nodes = new Dictionary<string, DependantNode>();
			// The disk node is the resolver's root; the template node sits alongside it, keyed by
			// name.
			RootNode rootNode = new RootNode(compatibility.nameOfDiskNode, partitions.usrApp, fileManager);
			// Dictionary.Add throws if both node names from the compatibility are equal.
			nodes.Add(rootNode.name, rootNode);
			RootNode rootNode2 = new RootNode(compatibility.nameOfTemplateNode, partitions.usrTemplates, fileManager);
			nodes.Add(rootNode2.name, rootNode2);
			string pathNodes = partitions.GetPathNodes();
			if (fileManager.fileExist(pathNodes))
			{
				// Nodes read from the file get an empty-named root based at the nodes directory.
				RootNode rootNode3 = new RootNode(string.Empty, partitions.GetNodesDirectory(), fileManager);
				try
				{
					using (Stream stream = fileManager.getStream(pathNodes, FileMode.Open, FileAccess.Read))
					{
						NodeReaderHelper.updateNodes(nodes, rootNode3, stream, true);
					}
				}
				catch (NodePathException ex)
				{
					// A bad node file is logged and the resolver is still built with the disk and
					// template nodes.
					LoggerHelper.log(SeverityType.ERROR, ex.Message);
				}
			}
			m_pathResolver = new PathResolver(rootNode, nodes);
		}

		private void OnAddonChanged(Unit unit)
		{
			m_addonService.UpdateLanguageAddOns(this);
		}

		private void TerminateArmLifetime()
		{
			((Arms.ArmBase)m_arm).LifetimeDefinition.Terminate();
		}
	}

	[Serializable]
	[TypeConverter(typeof(ExpandableObjectConverter))]
	public class ControllerVersion
	{
		private readonly Partitions m_partitions;

		private readonly SrcVersion m_srcVersion;

		public SrcVersion SrcVersion
		{
			get
			{
				return m_srcVersion;
			}
		}

		public string Name
		{
			get
			{
				return SrcVersion.FullName;
			}
		}

		public Partitions partitions
		{
			get
			{
				return m_partitions;
			}
		}

		[TypeConverter(typeof(System.ComponentModel.StringConverter))]
		public IControllerCompatibility compatibility
		{
			get;
		}

		public ControllerVersion(string name, Version version, string rootPath)
			: this(name, version, new Partitions(rootPath))
		{
		}

		public ControllerVersion(string name, Version version, Partitions partitions)
			: this(name, ControllerCompatibilityFactory.Create(version), partitions)
		{
		}

		public ControllerVersion(string name, IControllerCompatibility compatibility, Partitions partitions)
		{
			if (name == null)
			{
				throw new ArgumentNullException("name");
			}
			// The name must parse as a source version; any parse failure comes from
			// SrcVersion.Parse.
			m_srcVersion = SrcVersion.Parse(name);
			this.compatibility = compatibility ?? throw new ArgumentNullException("compatibility");
			m_partitions = partitions ?? throw new ArgumentNullException("partitions");
		}

		public override string ToString()
		{
			return SrcVersion.ToString();
		}
	}

    /// <summary>
    /// Copies directories in sequence and latches the first failure, skipping every later copy.
    /// </summary>
    public class CopyHelper
    {
        private readonly IFileManager m_source;

        private readonly IFileManager m_destination;

        private readonly CopyFileParameter m_param;

        private bool m_success;

        public bool success
        {
            get
            {
                return m_success;
            }
        }

        public CopyHelper(IFileManager x_source, IFileManager x_destination, CopyFileParameter x_param)
        {
            m_source = x_source;
            m_destination = x_destination;
            m_param = x_param;
            m_success = true;
        }

        public void copyDirectory(string x_srcPath, string x_destPath, CopyOptions x_option)
        {
            if (!m_success)
            {
                return;
            }
            if (m_source.directoryExist(x_srcPath))
            {
                m_success = FileManagerHelper.CopyDir(m_source, x_srcPath, m_destination, x_destPath, m_param);
                // A cancel request reported through the parameter counts as failure, even when
                // CopyDir itself returned true.
                m_success &= !m_param.cancel;
                return;
            }
            if ((x_option & CopyOptions.CREATE_DIRECTORY) == CopyOptions.CREATE_DIRECTORY)
            {
                // An existing source always returns early, so this runs only when the source is
                // missing.
                m_success = m_destination.createDirectory(x_destPath);
            }
            // A missing mandatory source throws even after the directory creation above.
            if ((x_option & CopyOptions.MANDATORY) == CopyOptions.MANDATORY)
            {
                throw new RoboticsException(TranslationManager.Translate("Program {0} not found.", m_source.pathFormatter.getFullPath(x_srcPath)));
            }
        }
    }

    public class CopyFileJob : IControllerJob
    {
        private readonly string m_sourcePath;

		private readonly string m_destinationPath;

		private readonly CopyFileParameter m_copyParameter;

		private readonly bool m_takeVersionSource;

		internal string SourcePath
		{
			get
			{
				return m_sourcePath;
			}
		}

		internal string DestinationPath
		{
			get
			{
				return m_destinationPath;
			}
		}

		internal CopyFileParameter CopyParameter
		{
			get
			{
				return m_copyParameter;
			}
		}

		internal bool TakeVersionSource
		{
			get
			{
				return m_takeVersionSource;
			}
		}

		public CopyFileJob(string sourcePath, string destPath, CopyFileParameter copyParams, bool takeSourceOnVersion)
		{
			if (destPath == null)
			{
				throw new ArgumentNullException("destPath");
			}
			if (sourcePath == null)
			{
				throw new ArgumentNullException("sourcePath");
			}
			m_sourcePath = sourcePath;
			m_destinationPath = destPath;
			m_copyParameter = copyParams;
			m_takeVersionSource = takeSourceOnVersion;
		}

		public CopyFileJob(string sourcePath, string destPath, CopyFileParameter copyParams)
			: this(sourcePath, destPath, copyParams, false)
		{
		}

		/// <summary>
		/// Defaults to the copy parameter without user interface and never falls back to the
		/// version source.
		/// </summary>
		public CopyFileJob(string sourcePath, string destPath)
			: this(sourcePath, destPath, FileManagerHelper.copyFileNoIHM, false)
		{
		}

		public IObservable<Unit> ExecuteAsync(ControllerFile source, ControllerFile destination)
		{
			if (source == null)
			{
				throw new ArgumentNullException("source");
			}
			if (destination == null)
			{
				throw new ArgumentNullException("destination");
			}
			// Runs on the ReactiveUI task pool, and as a cold observable nothing copies until it
			// is subscribed, once per subscription; a missing file in both places completes
			// without error.
			return Observable.Defer(() => Observable.Start(delegate
			{
				// The controller's own file wins; the version's template copy is used only when
				// requested and the controller lacks the file.
				if (source.partitions.fileManager.fileExist(SourcePath))
				{
					FileManagerHelper.CopyFile(source.partitions.fileManager, SourcePath, destination.partitions.fileManager, DestinationPath, CopyParameter);
				}
				else if (TakeVersionSource && source.Version.partitions.fileManager.fileExist(SourcePath))
				{
					FileManagerHelper.CopyFile(source.Version.partitions.fileManager, SourcePath, destination.partitions.fileManager, DestinationPath, CopyParameter);
				}
			}, RxApp.TaskpoolScheduler));
		}
	}
}
