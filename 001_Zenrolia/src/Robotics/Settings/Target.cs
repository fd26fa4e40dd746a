using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Net;
using System.Xml.Serialization;

namespace Zenrolia.Robotics.Settings
{
	[DebuggerDisplay("ip={Hostname} targetname={Name}")]
	public class Target : IComparable<Target>
	{
		private string _name;
		private string _comment;
		private string _hostname;
		private readonly Dictionary<TargetContextType, ITargetContext> _contexts;

		public string Name
		{
			get => _name;
			set => _name = value;
		}
		public string Comment
		{
			get => _comment;
			set => _comment = value;
		}
		public string Hostname
		{
			get => _hostname;
			set => _hostname = value;
		}
		public ITargetContext this[TargetContextType type]
		{
			get
			{
				// A missing context is created on first read with the default port and stored, so
				// reading the indexer changes Contexts.
				var context = _contexts.ContainsKey(type) ? _contexts[type] : null;
				if (context == null)
					_contexts[type] = context = new TargetContext(type, GetDefaultPort(type, null));

				return context;
			}
		}
		public IEnumerable<ITargetContext> Contexts => _contexts.Values;

		public Target(string name, string ip, string comment, params ITargetContext[] contexts)
		{
			Name = name;
			Hostname = ip;
			Comment = comment;
			// Null contexts are skipped; two contexts of the same type throw when the dictionary
			// is built.
			_contexts = contexts.Where(c => c != null).ToDictionary(c => c.ContextType);
		}

		/// <summary>
		/// Flag checks come first, so a combined type containing CommandGate gets 800. Web
		/// maintenance uses 443 only when the version reports SSL, and with no version it uses 80.
		/// </summary>
		public static int GetDefaultPort(TargetContextType type, SrcVersion version = null)
		{
			if ((type & TargetContextType.CommandGate) == TargetContextType.CommandGate)
				return 800;
			if ((type & TargetContextType.Console) == TargetContextType.Console)
				return 799;
			if ((type & TargetContextType.Ftp) == TargetContextType.Ftp)
				return 5653;
			if (type == TargetContextType.VncRemoteMaintenance)
				return 5900;
			if (type == TargetContextType.WebRemoteMaintenance)
				return version?.IsSsl() == true ? 443 : 80;
			return 0;
		}
		private static long GetIpNumber(string ip)
		{
			// -1 marks a name that does not parse as an address.
			var bits = (long)-1;
			if (IPAddress.TryParse(ip, out var Address))
			{
				var AddressBits = Address.GetAddressBytes();
				bits = AddressBits[3];
				bits |= (long)AddressBits[2] << 8;
				bits |= (long)AddressBits[1] << 16;
				bits |= (long)AddressBits[0] << 24;
			}
			return bits;
		}

		public int CompareTo(Target other)
		{
			if (other != null)
			{
				// Targets sort by Name, not Hostname. Names that both parse as addresses sort
				// numerically; otherwise they sort as strings.
				var ans = GetIpNumber(Name);
				var bns = GetIpNumber(other.Name);
				if (ans == -1 || bns == -1)
					return string.Compare(Name, other.Name);
				return ans.CompareTo(bns);
			}
			// A null target sorts before any target.
			return 1;
		}
	}
}
