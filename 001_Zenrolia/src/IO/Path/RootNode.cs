using System;

namespace Zenrolia.IO.Path
{
	[Serializable]
	public class RootNode : DependantNode
	{
		private readonly IFileManager m_fileManager;

		public IFileManager fileManager { get { return m_fileManager; } }

		/// <summary>
		/// The same file manager goes to the base class and is also kept here for the fileManager
		/// property.
		/// </summary>
		public RootNode(string x_name, string x_path, IFileManager x_fileManager) : base(x_fileManager, x_name, x_path)
		{
			m_fileManager = x_fileManager;
		}
	}
}
