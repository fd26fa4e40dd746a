/*
 * Reads and writes the robot controller target list as XML in no namespace: targets with name,
 * host and comment, their contexts with type and port, and each context's users. Load parses a
 * reader, names unnamed targets, decrypts remembered passwords and logs failures instead of
 * throwing. Save flags the last used target, port and user, and encrypts passwords only for users
 * who asked to remember them. Both directions share the static key and IV set in the static
 * constructor, so a password written by Save can be read back by Load only while those values stay
 * the same.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Security;
using System.Security.Cryptography;
using System.Text;
using System.Xml;
using System.Xml.Linq;
using Splat;
using Zenrolia.Robotics.Util;

namespace Zenrolia.Robotics.Settings
{
	/// <summary>
	/// Load and save the list of robot controllers defined.
	/// </summary>
	public class TargetsLoader: IEnableLogger, ITargetsLoader
	{
		#region attributes

		/// <summary>
		/// Load and Save both qualify every element name with this, so both must use the same
		/// namespace or neither finds the other's elements.
		/// </summary>
		private static readonly XNamespace XmlNamespace;

		private static readonly byte[] EncryptionKey;

		private static readonly byte[] EncryptionIV;

		#endregion

		#region properties

		/// <summary>
		/// The filename targets are loaded from / saved to.
		/// </summary>
		public string TargetFileName => "targets.xml";

		#endregion

		#region Static members

		/// <summary>
		/// Converts the text representation into the matching enum instance.
		/// Returns null if the text representation is unknown.
		/// </summary>
		private static TargetContextType? ParseContextType(string text)
		{
			// Enum.TryParse matches enum member names case-sensitively and also accepts numeric
			// text; null text fails and gives null. Save writes the type through the enum's name,
			// so the value it writes parses back here.
			bool flag;
			TargetContextType value;
			flag = Enum.TryParse(text, out value);
			TargetContextType? result;
			if (flag)
			{
				result = new TargetContextType?(value);
			}
			else
			{
				result = null;
			}
			return result;
		}

		private static ITargetContext LoadContext(XElement element)
		{
			// A context whose type is missing or unknown is logged and dropped; Load filters out
			// the null. A missing port falls back to the type's default.
			TargetContextType? contextType = TargetsLoader.ParseContextType((string)element.Attribute("type"));
			int? port = (int?)element.Attribute("port");
			if (!contextType.HasValue)
			{
				LogHost.Default.Error(string.Format("Context has unknown type: {0}", (object)element));
				return null;
			}
			// The Users element is optional; without it the context gets no users.
			XElement usersElement = element.Element(XmlNamespace + "Users");
			IEnumerable<XElement> items;
			if (usersElement == null)
			{
				items = Enumerable.Empty<XElement>();
			}
			else
			{
				items = usersElement.Elements(XmlNamespace + "User");
			}
			// Each User element becomes a TargetUser whose credential pairs its Name with the
			// decrypted LastPassword; a missing LastUsed counts as false, and a missing password
			// decrypts to an empty SecureString.
			List<ITargetUser> users = items.Select((XElement userElement) => new
			{
				Element = userElement,
				Name = (string)userElement.Attribute("Name")
			}).Select(item => new
			{
				Element = item.Element,
				Name = item.Name,
				LastUsed = (bool?)item.Element.Attribute("LastUsed")
			}).Select(item => new
			{
				Element = item.Element,
				Name = item.Name,
				LastUsed = item.LastUsed,
				Password = TargetsLoader.DecryptPassword((string)item.Element.Attribute("LastPassword"))
			}).Select(item => new TargetUser(new NetworkCredential(item.Name, item.Password), rememberPassword: true)
			{
				IsLastUsed = item.LastUsed.GetValueOrDefault()
			}).ToList<ITargetUser>();
			TargetContext targetContext = new TargetContext(contextType.Value, (port.HasValue ? port.GetValueOrDefault() : Target.GetDefaultPort(contextType.Value, null)), users.ToArray());
			// Takes the first flagged user; if none is flagged, LastUsed is null.
			targetContext.LastUsed = users.Where((ITargetUser user) => user.IsLastUsed).FirstOrDefault();
			return targetContext;
		}

		#endregion

		#region Implementation of ISettingsLoader<Target>

		/// <summary>
		/// Loads all robot controller targets.
		/// </summary>
		/// <param name="reader">The text reader.</param>
		/// <returns>The list of robot controller targets loaded, otherwise an empty list.</returns>
		/// <remarks>
		/// Never catch exceptions unless you're able to recover.
		/// Returning a null or an empty <i>collection</i> is a better way to indicate there was a problem,
		/// and then log the exception in the device with the logger, e.g. toaster log.
		/// </remarks>
		public ICollection<Target> Load(TextReader reader)
		{
			// Thrown before the try block, so it reaches the caller instead of being logged.
			if (reader == null)
			{
				throw new ArgumentNullException("reader");
			}
			List<Target> list = new List<Target>();
			try
			{
				XDocument xDocument = XDocument.Load(reader, LoadOptions.SetLineInfo);
				// Every target's name is collected before the loop, with missing names as empty
				// strings, so a generated name is chosen knowing names that appear later in the
				// file. Each generated name is added to the list so later calls see it as taken.
				List<string> list2 = xDocument.Root.Descendants(XmlNamespace + "Target").Select((XElement target) => target.Attribute("name") != null ? target.Attribute("name").Value : string.Empty).ToList();
				IEnumerable<XElement> enumerable = xDocument.Root.Descendants(XmlNamespace + "Target");
				foreach (XElement item in enumerable)
				{
					string text = (string)item.Attribute("host");
					// Targets with no host, or only whitespace, are skipped without a log entry.
					if (!string.IsNullOrWhiteSpace(text))
					{
						string comment = ((string)item.Element(XmlNamespace + "Comment")).Replace("&#xD;&#xA;", "&" + "#xD;" + "&" + "#xA;");
						string name = (string)item.Attribute("name");
						if (string.IsNullOrEmpty(name))
						{
							name = TargetNameHelper.GetTargetName(list2, text, null);
							list2.Add(name);
						}
						list.Add(new Target(name, text, comment, (from o in item.Element(XmlNamespace + "Contexts").Elements(XmlNamespace + "Context").Select(TargetsLoader.LoadContext)
							where o != null
							select o).ToArray()));
					}
				}
			}
			catch (XmlException ex)
			{
				// Malformed XML makes XDocument.Load throw before any target is added, so the
				// caller gets an empty list together with the line and position in the log.
				Splat.LogHost.Log<TargetsLoader>(this).Error(ex, string.Format("Problem parsing targets file: {0}, {1}", ex.LineNumber, ex.LinePosition));
			}
			catch (Exception exception)
			{
				// Any other exception ends the loop at that point, but targets added before it are
				// still returned.
				Splat.LogHost.Log<TargetsLoader>(this).Error(exception, "Cannot load targets file");
			}
			return list;
		}

		/// <summary>
		/// Saves the given list of robot controller targets.
		/// </summary>
		/// <param name="writer">The writer.</param>
		/// <param name="targets">The targets to save.</param>
		/// <param name="lastTargetNameUsed">The name of the last used target.</param>
		/// <param name="lastusedPort">The port number used to connect to the controller.</param>
		/// <remarks>
		/// Never catch exceptions unless you're able to recover.
		/// Exceptions have to be routed back so user's data cannot be modified!
		/// </remarks>
		public void Save(TextWriter writer, IEnumerable<Target> targets, string lastTargetNameUsed, int lastusedPort)
		{
			if (writer == null)
			{
				throw new ArgumentNullException("writer");
			}
			if (targets == null)
			{
				throw new ArgumentNullException("targets");
			}
			// Targets whose name or host is blank are left out of the file. Null entries in the
			// object arrays below are ignored by XElement, which is how the optional attributes
			// are left out.
			XDocument xDocument = new XDocument(new XDeclaration("1.0", Encoding.UTF8.ToString(), "yes"), new object[1]
			{
				new XElement(XmlNamespace + "Targets", targets.Where(target => !string.IsNullOrWhiteSpace(target.Name) && !string.IsNullOrWhiteSpace(target.Hostname)).Select(delegate(Target target)
				{
					// LastTargetUsed is written only on the target whose name equals
					// lastTargetNameUsed with ordinal, case-sensitive comparison. A context gets
					// LastUsed when its port equals lastusedPort, in every target: with
					// lastusedPort 1000, each context on port 1000 is flagged. A value of zero or
					// less flags none. A password is written only when the user remembers it and
					// it is not empty, so on reload such users get an empty password.
					return new XElement(XmlNamespace + "Target", new object[5]
					{
						new XAttribute("name", target.Name),
						new XAttribute("host", target.Hostname),
						(string.IsNullOrEmpty(lastTargetNameUsed) || !string.Equals(lastTargetNameUsed, target.Name)) ? null : new XAttribute("LastTargetUsed", true),
						new XElement(XmlNamespace + "Comment", new XCData(target.Comment)),
						new XElement(XmlNamespace + "Contexts", from context in target.Contexts
						select new XElement(XmlNamespace + "Context", new object[4]
						{
							new XAttribute("type", context.ContextType),
							new XAttribute("port", context.Port),
							(lastusedPort <= 0 || lastusedPort != context.Port) ? null : new XAttribute("LastUsed", true),
							new XElement(XmlNamespace + "Users", from user in context.Users
							select new XElement(XmlNamespace + "User", new object[3]
							{
								new XAttribute("Name", user.Credential.UserName),
								(context.LastUsed != null && string.Equals(context.LastUsed.Credential.UserName, user.Credential.UserName)) ? new XAttribute("LastUsed", true) : null,
								(SecureStringHelper.IsNullOrEmpty(user.Credential.SecurePassword) || !user.RememberPassword) ? null : new XAttribute("LastPassword", TargetsLoader.EncryptPassword(user.Credential.SecurePassword))
							}))
						}))
					});
				}))
			});
			// CloseOutput is false so disposing the XmlWriter leaves the caller's writer open.
			XmlWriterSettings settings = new XmlWriterSettings
			{
				CloseOutput = false,
				Encoding = Encoding.UTF8,
				Indent = true,
				IndentChars = "\t"
			};
			XmlWriter xmlWriter = XmlWriter.Create(writer, settings);
			try
			{
				xDocument.Save(xmlWriter);
			}
			finally
			{
				// Disposing the XmlWriter flushes its buffered output into the caller's writer.
				if (xmlWriter != null)
				{
					((IDisposable)xmlWriter).Dispose();
				}
			}
		}

		#endregion

		#region Static methods

		/// <summary>
		/// The plain text goes through the StreamWriter's default UTF-8 encoding into the
		/// CryptoStream. Disposing the writer closes the CryptoStream, which writes the final
		/// padded block. MemoryStream.ToArray still works after the stream is closed.
		/// </summary>
		private static string EncryptPassword(SecureString password)
		{
			MemoryStream memoryStream = new MemoryStream();
			RijndaelManaged rijndaelManaged = new RijndaelManaged();
			using (StreamWriter streamWriter = new StreamWriter(new CryptoStream(memoryStream, rijndaelManaged.CreateEncryptor(EncryptionKey, EncryptionIV), CryptoStreamMode.Write)))
			{
				streamWriter.Write(SecureStringHelper.CreateString(password));
			}
			return Convert.ToBase64String(memoryStream.ToArray());
		}

		private static SecureString DecryptPassword(string encrypted)
		{
			// A missing or empty LastPassword attribute gives an empty password.
			if (string.IsNullOrEmpty(encrypted))
			{
				return new SecureString();
			}
			MemoryStream memoryStream = new MemoryStream();
			RijndaelManaged rijndaelManaged = new RijndaelManaged();
			// Text that is not Base64 throws FormatException here, outside the
			// CryptographicException catch, so it reaches Load's catch-all.
			byte[] array = Convert.FromBase64String(encrypted);
			memoryStream.Write(array, 0, array.Length);
			memoryStream.Position = 0L;
			CryptoStream stream = new CryptoStream(memoryStream, rijndaelManaged.CreateDecryptor(EncryptionKey, EncryptionIV), CryptoStreamMode.Read);
			try
			{
				using (StreamReader streamReader = new StreamReader(stream))
				{
					return SecureStringHelper.CreateSecureString(streamReader.ReadToEnd());
				}
			}
			catch (CryptographicException)
			{
				// A wrong key or damaged data fails while decrypting. The user then loads with an
				// empty password instead of failing the whole file.
				return new SecureString();
			}
		}

		#endregion

		#region Constructor

		/// <summary>
		/// Static constructor
		/// </summary>
		static TargetsLoader()
		{
			XmlNamespace = XNamespace.None;
			// Changing either value means every LastPassword saved earlier no longer decrypts to
			// its password.
			EncryptionKey = Encoding.ASCII.GetBytes("KEY_PLACEHOLDER_");
			EncryptionIV = Encoding.ASCII.GetBytes("IV_PLACEHOLDER__");
		}

		#endregion


	}
}
