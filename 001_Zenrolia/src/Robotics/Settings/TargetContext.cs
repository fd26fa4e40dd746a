using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Net;
using System.Xml.Linq;
using System.Xml.Serialization;

namespace Zenrolia.Robotics.Settings
{
	/// <summary>
	/// One connection context of a target for a single service type, holding its port and the saved
	/// user logins.
	/// </summary>
	[DebuggerDisplay("type={ContextType}, port={Port}")]
	public class TargetContext : ITargetContext
	{
		private readonly List<ITargetUser> _users;
		private ITargetUser _lastUsed;
		private readonly TargetContextType _type;
		private int _port;

		public ITargetUser LastUsed
		{
			get => _lastUsed;
			set => _lastUsed = value;
		}
		public TargetContextType ContextType => _type;
		public int Port
		{
			get => _port;
			set => _port = value;
		}
		public IEnumerable<ITargetUser> Users => _users;

		public TargetContext(TargetContextType type, int port)
			: this(type, port, new ITargetUser[] { new TargetUser(TargetProperties.Context.Default) })
		{
		}
		public TargetContext(TargetContextType type, int port, params ITargetUser[] users)
		{
			_type = type;
			// VNC contexts always use port 5900; the port argument is ignored for that type.
			Port = type == TargetContextType.VncRemoteMaintenance ? 5900 : port;
			// Users with a null credential or blank user name are dropped, so the list never holds
			// an entry without a user name.
			_users = users.Where(u => !string.IsNullOrWhiteSpace(u?.Credential?.UserName)).ToList();
			// An empty list gets the default user, so Users is never empty after construction.
			if (_users.Count == 0)
				_users.Add(new TargetUser(TargetProperties.Context.Default));
		}

		public ITargetUser AddUser(NetworkCredential credential, bool rememberPassword = true)
		{
			// User names match case-sensitively; an existing user keeps its object and only gets
			// the new password and remember flag.
			var user = _users.FirstOrDefault(u => string.Equals(u.Credential.UserName, credential.UserName));
			if (user == null)
				_users.Add(user = new TargetUser(credential, rememberPassword));
			else
			{
				user.Credential.SecurePassword = credential.SecurePassword;
				user.RememberPassword = rememberPassword;
			}
			return user;
		}
		public void RemoveUser(ITargetUser user)
		{
			var presentUser = _users.FirstOrDefault(u => string.Equals(u.Credential.UserName, user.Credential.UserName));
			if (presentUser != null)
				_users.Remove(presentUser);
		}
	}
}
