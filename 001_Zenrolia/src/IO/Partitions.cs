using System;
using System.Diagnostics;
using Zenrolia.IO.Path;

namespace Zenrolia.IO
{
    /// <summary>
    /// Folder layout of a controller tree (a controller or a controller version) on one storage:
    /// the user partition "usr" (applications, configurations, templates, nodes and data) and the
    /// system partition "sys" (configurations and templates), all under one root.
    /// </summary>
    [DebuggerDisplay("root = {root}")]
    [Serializable]
    public class Partitions
    {
        private const string USR = "usr";
        private const string USR_APP = "usrapp";
        private const string SYS = "sys";
        private const string CONFIGS = "configs";
        private const string TEMPLATES = "templates";
        private const string SYSTEM = "system";
        private const string NODES = "nodes";
        private const string DATA = "data";
        private const string NODES_FILE = "nodes.cfx";
        private const string EXTERN_FILE = "extern.cfx";

        private readonly IFileManager m_fileManager;

        private readonly string m_root;

        /// <summary>Controller tree at x_root on the local disk.</summary>
        public Partitions(string x_root) : this(FileManagerHelper.localFileManager, x_root)
        {
        }

        public Partitions(IFileManager x_fileManager, string x_root)
        {
            m_fileManager = x_fileManager ?? throw new ArgumentNullException(nameof(x_fileManager));
            m_root = x_root ?? throw new ArgumentNullException(nameof(x_root));
        }

        public IFileManager fileManager { get { return m_fileManager; } }

        public IPathFormatter formatter { get { return m_fileManager.pathFormatter; } }

        public string root { get { return m_root; } }

        public string usr { get { return formatter.combine(m_root, USR); } }

        /// <summary>Applications, the folder of the disk node.</summary>
        public string usrApp { get { return formatter.combine(usr, USR_APP); } }

        public string usrConfigs { get { return formatter.combine(usr, CONFIGS); } }

        public string usrTemplates { get { return formatter.combine(usr, TEMPLATES); } }

        private string sys { get { return formatter.combine(m_root, SYS); } }

        public string sysConfigs { get { return formatter.combine(sys, CONFIGS); } }

        public string sysTemplates { get { return formatter.combine(sys, TEMPLATES); } }

        /// <summary>The file that defines the extra nodes of the path resolver.</summary>
        public string GetPathNodes()
        {
            return formatter.combine(usrConfigs, NODES_FILE);
        }

        /// <summary>The folder that the paths of the extra nodes are relative to.</summary>
        public string GetNodesDirectory()
        {
            return formatter.combine(usr, NODES);
        }

        public string GetDataDirectory()
        {
            return formatter.combine(usr, DATA);
        }

        public string GetSysSystemConfigsDirectory()
        {
            return formatter.combine(sysConfigs, SYSTEM);
        }

        /// <summary>The file that lists the extern data of the controller.</summary>
        public string GetExternFilePath()
        {
            return formatter.combine(usrConfigs, EXTERN_FILE);
        }
    }
}
