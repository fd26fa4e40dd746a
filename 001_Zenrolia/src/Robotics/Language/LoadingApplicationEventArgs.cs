using System;

namespace Zenrolia.Robotics.Language
{
	/// <summary>
	/// Provides data for events related to <see cref="VALApplication"/> which are being loaded.
	/// </summary>
	[Serializable]
	public class LoadingApplicationEventArgs : EventArgs
	{
		private string m_path;

		public string path => m_path;

		/// <summary>
		/// The path is stored as given; null is accepted.
		/// </summary>
		public LoadingApplicationEventArgs(string x_path) => m_path = x_path;
	}
}
