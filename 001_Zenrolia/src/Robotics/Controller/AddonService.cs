using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reactive;
using System.Reactive.Subjects;
using System.Xml;
using Zenrolia.IO;
using Zenrolia.Logger;
using Zenrolia.Robotics.Language;
using Zenrolia.Robotics.Robotics.Language;

namespace Zenrolia.Robotics.Controller
{
    /// <summary>
    /// Add-ons of the controllers: language modules, one XML file each, in the "addons" folder of a
    /// usr partition. A controller version holds the add-ons that can be enabled; a controller
    /// holds a copy of the enabled ones, and its language loads them. ControllerFile registers it
    /// in the Splat locator unless a host registered another one first.
    /// </summary>
    internal sealed class AddonService : IAddonService
    {
        private const string AddonsDirectory = "addons";

        private const string AddonPattern = "*.xml";

        private readonly Subject<Unit> m_addonChanged = new Subject<Unit>();

        public IObservable<Unit> AddonChanged
        {
            get { return m_addonChanged; }
        }

        public string GetAddonsPath(string usrPath)
        {
            if (usrPath == null)
                throw new ArgumentNullException(nameof(usrPath));
            return FileManagerHelper.localFileManager.pathFormatter.combine(usrPath, AddonsDirectory);
        }

        /// <summary>
        /// Names of the add-ons in the usr partition at usrPath on the local disk.
        /// </summary>
        public IEnumerable<string> GetAddons(string usrPath)
        {
            return getAddonFiles(FileManagerHelper.localFileManager, GetAddonsPath(usrPath))
                .Select(file => FileManagerHelper.localFileManager.pathFormatter.getFileNameWithoutExtension(file))
                .ToList();
        }

        /// <summary>
        /// Copies the enabled add-ons of the controller's version into the controller and removes
        /// the controller's other add-ons, then tells the listeners.
        /// </summary>
        public void UpdateAddonFiles(ControllerFile controller, IEnumerable<string> enabledAddons)
        {
            if (controller == null)
                throw new ArgumentNullException(nameof(controller));
            if (enabledAddons == null)
                throw new ArgumentNullException(nameof(enabledAddons));

            Partitions source = controller.Version.partitions;
            Partitions destination = controller.partitions;
            string sourceDirectory = source.formatter.combine(source.usr, AddonsDirectory);
            string destinationDirectory = destination.formatter.combine(destination.usr, AddonsDirectory);
            var enabled = new HashSet<string>(enabledAddons, destination.formatter.comparer);

            foreach (string file in getAddonFiles(destination.fileManager, destinationDirectory))
            {
                if (!enabled.Contains(destination.formatter.getFileNameWithoutExtension(file)))
                    destination.fileManager.removeFile(file);
            }
            foreach (string file in getAddonFiles(source.fileManager, sourceDirectory))
            {
                if (enabled.Contains(source.formatter.getFileNameWithoutExtension(file)))
                {
                    string target = destination.formatter.combine(destinationDirectory, source.formatter.getFileName(file));
                    FileManagerHelper.CopyFile(source.fileManager, file, destination.fileManager, target);
                }
            }
            m_addonChanged.OnNext(Unit.Default);
        }

        /// <summary>
        /// Replaces the add-ons of the controller's language with the modules of its add-ons
        /// folder. A module that cannot be read is logged and left out.
        /// </summary>
        public void UpdateLanguageAddOns(ControllerFile controller)
        {
            if (controller == null)
                throw new ArgumentNullException(nameof(controller));

            IFileManager fileManager = controller.partitions.fileManager;
            string directory = controller.partitions.formatter.combine(controller.partitions.usr, AddonsDirectory);
            var addOns = new List<IVALLanguageAddon>();
            foreach (string file in getAddonFiles(fileManager, directory))
            {
                string name = fileManager.pathFormatter.getFileNameWithoutExtension(file);
                try
                {
                    using (Stream stream = fileManager.getStream(file, FileMode.Open, FileAccess.Read))
                    using (var reader = new StreamReader(stream))
                    {
                        IVALLanguageAddonLoader loader = ValLanguageModuleLoader.Create(name, reader);
                        if (loader != null)
                            addOns.Add(loader.load());
                    }
                }
                catch (Exception ex) when (ex is XmlException || ex is FormatException || ex is ArgumentException || ex is NotSupportedException || ex is IOException)
                {
                    LoggerHelper.log(SeverityType.ERROR, string.Format(CultureInfo.InvariantCulture, "[Add-ons] Module '{0}' not loaded: {1}", file, ex.Message));
                }
            }

            AddOnCollection languageAddOns = controller.Language.addOns;
            languageAddOns.Clear();
            languageAddOns.AddRange(addOns);
        }

        private static IEnumerable<string> getAddonFiles(IFileManager fileManager, string directory)
        {
            if (!fileManager.directoryExist(directory))
                return Enumerable.Empty<string>();
            return fileManager.getFiles(directory, AddonPattern).OrderBy(file => file, StringComparer.Ordinal);
        }
    }
}
