using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;

namespace Zenrolia.Robotics.Settings
{
	public static class TargetNameHelper
	{
		public const string DefaultTargetName = "Default";

		public static string GetTargetName(IEnumerable<string> existingTargetNames, string hostname, string targetName = null)
		{
			if (string.IsNullOrEmpty(targetName))
			{
				if (!string.IsNullOrEmpty(hostname))
				{
					// The host name goes into the pattern unescaped, so regex characters in it
					// change what matches.
					var regex = new Regex(@"(?<=" + hostname + @" \[DefaultCounter=)(\d+)?(?=\])");
					// Takes the highest existing counter plus one, or 1 when none match. With
					// "host [DefaultCounter=2]" present this gives 3.
					var num = existingTargetNames.Select(name => regex.Match(name)).Where(r => r != null && r.Success).Select(match => int.Parse(match.Groups[1].Value)).OrderByDescending(counter => counter).FirstOrDefault() + 1;
					// A counter is added only when the bare name is taken or a counter already
					// exists, so the first target keeps the plain name.
					if (existingTargetNames.Any(name => name == hostname) || num > 1)
						return string.Format("{0} [DefaultCounter={1}]", hostname, num);
					else
						return hostname;
				}
				else
				{
					var regex = new Regex(@"(?<=" + DefaultTargetName + @" \[DefaultCounter=)(\d+)?(?=\])");
					var num = existingTargetNames.Select(name => regex.Match(name)).Where(r => r != null && r.Success).Select(match => int.Parse(match.Groups[1].Value)).OrderByDescending(counter => counter).FirstOrDefault() + 1;
					if (existingTargetNames.Any(name => name == DefaultTargetName) || num > 1)
						return string.Format("{0} [DefaultCounter={1}]", DefaultTargetName, num);
					else
						return DefaultTargetName;
				}
			}
			else
			{
				return targetName;
			}
		}
	}
}
