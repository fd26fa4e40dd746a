using System.Net;

namespace Zenrolia.Robotics.Settings
{
	/// <summary>
	/// One saved login of a target context, with its credential and whether its password is kept.
	/// </summary>
	public class TargetUser : ITargetUser
	{
		private NetworkCredential _credential;
		private bool _isLastUsed;
		private bool _rememberPassword;

		public NetworkCredential Credential
		{
			get => _credential;
			set => _credential = value;
		}
		public bool IsLastUsed
		{
			get => _isLastUsed;
			set => _isLastUsed = value;
		}
		public bool RememberPassword
		{
			get => _rememberPassword;
			set => _rememberPassword = value;
		}

		public TargetUser(NetworkCredential credential, bool rememberPassword = true)
		{
			Credential = credential;
			RememberPassword = rememberPassword;
		}
	}
}
