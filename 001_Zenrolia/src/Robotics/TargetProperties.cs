namespace Zenrolia.Robotics
{
	using System;
	using System.Linq;
	using System.Net;

	using Zenrolia.Robotics.Settings;

	/// <summary>Information about the target</summary>
	public sealed class TargetProperties : ICloneable
	{
		/// <summary>
		/// Set through the TargetName property. Every other field is fixed once one of the Create
		/// factories has run.
		/// </summary>
		private string _targetName;

		/// <summary>
		/// Holds the host name exactly as the caller gave it, together with the addresses resolved
		/// from it. It is null only for an instance built without a factory.
		/// </summary>
		private IPHostEntry _hostEntry;

		/// <summary>Gets the name of the target in the target manager</summary>
		/// <value>The name of the target.</value>
		public string TargetName
		{
			get { return _targetName; }
			set { _targetName = value; }
		}

		/// <summary>Gets the hostname of the target.</summary>
		/// <value>The hostname.</value>
		public string HostName => _hostEntry?.HostName;

		/// <summary>Gets the IP address of the target.</summary>
		/// <value>The IP address.</value>
		public string IpAddress
		{
			// Returns the first resolved address, or null when there is no host entry or the
			// address list is null or empty.
			get
			{
				var ipAddresses = _hostEntry?.AddressList;

				return ipAddresses?.FirstOrDefault()?.ToString();
			}
		}

		/// <summary>Gets the remote access context.</summary>
		/// <value>The remote access context.</value>
		public Context RemoteAccess { get; private set; }

		/// <summary>Gets the remote connection context.</summary>
		/// <value>The remote connection context.</value>
		public Context RemoteConnection { get; private set; }

		/// <summary>Gets the web remote maintenace context.</summary>
		/// <value>The web remote maintenace context.</value>
		public Context WebRemoteMaintenance { get; private set; }

		/// <summary>Gets the VNC remote maintenace context.</summary>
		/// <value>The VNC remote maintenace context.</value>
		public Context VncRemoteMaintenance { get; private set; }

		/// <summary>
		/// Private so that instances come only from the Create factories, which always set the host
		/// entry and all four contexts.
		/// </summary>
		private TargetProperties()
		{
		}

		/// <summary>Creates a new <see cref="TargetProperties"/> instance.</summary>
		/// <param name="targetName">Name of the target.</param>
		/// <param name="hostname">The hostname or ip address of the target.</param>
		/// <returns>A new TargetProperties instance.</returns>
		public static TargetProperties Create(string targetName, string hostname)
		{
			// Each context gets the default port for its context type and a user that wraps the
			// shared Default credential.
			return new TargetProperties
			{
				TargetName = targetName,
				_hostEntry = new IPHostEntry { AddressList = GetAddresses(hostname), HostName = hostname },
				RemoteAccess = Context.Create(TargetContextType.ClientRemoteAccess),
				RemoteConnection = Context.Create(TargetContextType.RemoteConnection),
				WebRemoteMaintenance = Context.Create(TargetContextType.WebRemoteMaintenance),
				VncRemoteMaintenance = Context.Create(TargetContextType.VncRemoteMaintenance)
			};
		}

		/// <summary>Creates a new <see cref="TargetProperties"/> instance.</summary>
		/// <param name="targetName">Name of the target.</param>
		/// <param name="hostname">The hostname or ip address of the target.</param>
		/// <param name="remoteAccess">The remote access context.</param>
		/// <param name="remoteConnection">The remote connection context.</param>
		/// <param name="webRemoteMaintenanceContext">The web remote maintenance context.</param>
		/// <param name="vncRemoteMaintenanceContext">The VNC remote maintenance context.</param>
		/// <returns>A new TargetProperties instance.</returns>
		public static TargetProperties Create(string targetName, string hostname, Context remoteConnection, Context remoteAccess, Context webRemoteMaintenanceContext, Context vncRemoteMaintenanceContext)
		{
			// The contexts are stored by reference, not copied. A later change to a context's
			// TargetUser shows through every holder of that context.
			return new TargetProperties
			{
				TargetName = targetName,
				_hostEntry = new IPHostEntry { AddressList = GetAddresses(hostname), HostName = hostname },
				RemoteAccess = remoteAccess,
				RemoteConnection = remoteConnection,
				WebRemoteMaintenance = webRemoteMaintenanceContext,
				VncRemoteMaintenance = vncRemoteMaintenanceContext
			};
		}

		/// <summary>Should not be used. Use method GetAddresses instead.</summary>
		/// <param name="ip">The address as an string of numbers separated with dots.</param>
		/// <returns>A new IPAddress that refers to the address.</returns>
		private static IPAddress EncodeIpAddress(string ip)
		{
			// Split IP address into an
			// array of byte strings
			var tupples = ip.Split(new[] { '.' }, StringSplitOptions.RemoveEmptyEntries).Select(s =>
			{
				byte result;

				return Tuple.Create(byte.TryParse(s, out result), result);

			}).ToArray();

			// Only the number of parts is checked, not that there are exactly four.
			// IPAddress(byte[]) throws ArgumentException unless it gets 4 or 16 bytes.
			if (tupples.All(t => t.Item1))
			{
				// Return a new IP address based on
				// array of converted bytes
				return new IPAddress(tupples.Select(t => t.Item2).ToArray());
			}

			return null;
		}

		/// <summary>Gets the addresses.</summary>
		/// <param name="hostname">The hostname or address.</param>
		/// <returns>An array with the addresses.</returns>
		private static IPAddress[] GetAddresses(string hostname)
		{
			// An empty or null host gives a null address list, so IpAddress is null as well.
			if (string.IsNullOrEmpty(hostname))
			{
				return null;
			}

			IPAddress[] addresses;

			try
			{
				// Under a unit test runner no DNS lookup is made. The host text is parsed as a
				// dotted address instead.
				if (Splat.ModeDetector.InUnitTestRunner())
				{
					// This way of getting the addresses allows simulating
					// the result of the method Dns.GetHostAddresses.
					return new[] { EncodeIpAddress(hostname) };
				}

				// Only IPv4 addresses are kept. A host that resolves only to IPv6 yields an empty
				// array, which is not null.
				addresses = Dns.GetHostAddresses(hostname).Where(a => a.AddressFamily == System.Net.Sockets.AddressFamily.InterNetwork).ToArray();
			}
			catch (System.Net.Sockets.SocketException)
			{
				// This shouldn't happen, and in the case in which
				// the target port were closed in the target
				// it should be detected and handled 
				// somewhere in the code that involves TCP connections
				addresses = null;
			}

			return addresses;
		}

		/// <summary>Returns a <see cref="string"/> that represents the current <see cref="TargetProperties"/>.</summary>
		/// <param name="hostname">The hostname or address.</param>
		/// <param name="port">The port.</param>
		/// <param name="credential">The credential.</param>
		/// <returns>A <see cref="string"/> that represents the current object.</returns>
		public static string ToString(string hostname, int port, NetworkCredential credential)
		{
			// Examples of the result: user "admin", host "robot1" and port 22 give
			// "admin@robot1:22". No user and port 0 give just "robot1".
			var username = credential?.UserName;

			return (string.IsNullOrEmpty(username) ? string.Empty : username + "@")
				+ (!string.IsNullOrEmpty(hostname) ? hostname : string.Empty)
				+ (port > 0 ? ":" + port.ToString() : string.Empty);
		}

		/// <summary>Returns a <see cref="string"/> that represents the current object with an specific context.</summary>
		/// <param name="context">The context.</param>
		/// <returns>A <see cref="string"/> that represents the current object.</returns>
		public string ToString(TargetContextType context)
		{
			// Any context value other than RemoteConnection falls back to RemoteAccess, including
			// both maintenance contexts.
			var c = context == TargetContextType.RemoteConnection ? RemoteConnection : RemoteAccess;

			// Throws if TargetUser is null, because Credential is read without a null check.
			return ToString(_hostEntry?.HostName ?? string.Empty, c.Port, c.TargetUser.Credential);
		}

		/// <summary>Creates a new object that is a copy of the current instance.</summary>
		/// <returns>A new object that is a copy of this instance.</returns>
		public object Clone()
		{
			// Each context is rebuilt with the same port but shares the same ITargetUser instance.
			// Host names are resolved again, so the clone may end up with different addresses.
			return Create(TargetName, _hostEntry.HostName, Context.Create(RemoteConnection.Port, RemoteConnection.TargetUser),
				Context.Create(RemoteAccess.Port, RemoteAccess.TargetUser),
				Context.Create(WebRemoteMaintenance.Port, WebRemoteMaintenance.TargetUser),
				Context.Create(VncRemoteMaintenance.Port, VncRemoteMaintenance.TargetUser));
		}

		/// <summary>Defines the required information to connect with the target in a specific context.</summary>
		public sealed class Context
		{
			/// <summary>Gets the port.</summary>
			/// <value>The port.</value>
			public int Port { get; private set; }

			/// <summary>Gets the target user.</summary>
			/// <value>The target user.</value>
			public ITargetUser TargetUser { get; set; }

			/// <summary>
			/// Private so that contexts are made only through the Create overloads.
			/// </summary>
			private Context()
			{
			}

			/// <summary>Creates a new <see cref="Context"/> instance.</summary>
			/// <param name="port">The port.</param>
			/// <param name="targetUser">The target user.</param>
			/// <returns>A new <see cref="Context"/> instance.</returns>
			public static Context Create(int port, ITargetUser targetUser)
			{
				return new Context
				{
					Port = port,
					TargetUser = targetUser
				};
			}

			/// <summary>Creates a new <see cref="Context"/> instance with default values.</summary>
			/// <param name="context">The context.</param>
			/// <returns>A new <see cref="Context"/> instance.</returns>
			public static Context Create(TargetContextType context)
			{
				// Every default context wraps the one lazily created Default credential.
				return new Context
				{
					Port = Target.GetDefaultPort(context),
					TargetUser = new TargetUser(Default, true)
				};
			}

			/// <summary>
			/// These are filled lazily on first access. The check-then-assign pattern has no lock,
			/// so concurrent first reads may build separate instances.
			/// </summary>
			private static System.Net.NetworkCredential _zenroliaCredential = null;
			private static System.Net.NetworkCredential _defaultCredential = null;
			private static System.Net.NetworkCredential _zenroliaSimulationCredential = null;

			public static System.Net.NetworkCredential ZenroliaCredential
			{
				get { return _zenroliaCredential ?? (_zenroliaCredential = new System.Net.NetworkCredential("developer", Util.SecureStringHelper.CreateSecureString("devAG4"))); }
			}

			public static System.Net.NetworkCredential Default
			{
				get { return _defaultCredential ?? (_defaultCredential = new System.Net.NetworkCredential("default", string.Empty)); }
			}

			public static System.Net.NetworkCredential ZenroliaSimulation
			{
				get { return _zenroliaSimulationCredential ?? (_zenroliaSimulationCredential = new System.Net.NetworkCredential("Simulation", Util.SecureStringHelper.CreateSecureString("simulAG4"))); }
			}
		}
	}
}
