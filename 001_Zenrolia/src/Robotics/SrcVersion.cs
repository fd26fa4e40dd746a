using System;
using System.Globalization;
using System.IO;
using System.Text.RegularExpressions;
using System.Xml.Linq;

namespace Zenrolia.Robotics
{
    /// <summary>
    /// Version of a controller's software as its text gives it: an optional prefix, dot-separated
    /// numbers, then an optional suffix, for example "s7.11.2" or "s8.10.1-ssl". The text is kept
    /// whole, so ToString gives back what Parse read.
    /// </summary>
    [Serializable]
    public class SrcVersion : IEquatable<SrcVersion>
    {
        private static readonly Regex s_pattern = new Regex(@"^(?<prefix>\D*)(?<numbers>\d+(\.\d+)*)(?<suffix>.*)$", RegexOptions.CultureInvariant);

        private readonly string m_suffix;

        /// <summary>
        /// Gets the whole version text.
        /// </summary>
        public string FullName { get; }

        /// <summary>
        /// Gets the numbers of the version, which order versions.
        /// </summary>
        public NumericalVersion Versions { get; }

        private SrcVersion(string fullName, NumericalVersion versions, string suffix)
        {
            FullName = fullName;
            Versions = versions;
            m_suffix = suffix;
        }

        /// <summary>
        /// Parses a version text. A null text, an absent version, gives null.
        /// </summary>
        /// <exception cref="FormatException">The text holds no version number.</exception>
        public static SrcVersion Parse(string text)
        {
            if (text == null)
                return null;
            if (!TryParse(text, out SrcVersion version))
                throw new FormatException(string.Format(CultureInfo.InvariantCulture, "'{0}' is not a controller version.", text));
            return version;
        }

        /// <summary>
        /// Parses a version text; false when the text is null or holds no version number.
        /// </summary>
        public static bool TryParse(string text, out SrcVersion version)
        {
            version = null;
            if (text == null)
                return false;
            Match match = s_pattern.Match(text.Trim());
            if (!match.Success)
                return false;
            version = new SrcVersion(text.Trim(), NumericalVersion.Parse(match.Groups["numbers"].Value), match.Groups["suffix"].Value);
            return true;
        }

        /// <summary>
        /// True when the version text says the controller serves its pages over SSL.
        /// </summary>
        public bool IsSsl()
        {
            return m_suffix.IndexOf("ssl", StringComparison.OrdinalIgnoreCase) >= 0;
        }

        /// <summary>
        /// Writes this version, with the compatibility it was made for, into the version file of a
        /// controller's configuration folder; that file is what the compatibility reads back to
        /// detect the controller version.
        /// </summary>
        public void CreateVal3Version(string configsDirectory, Version compatibility)
        {
            if (configsDirectory == null)
                throw new ArgumentNullException(nameof(configsDirectory));
            if (compatibility == null)
                throw new ArgumentNullException(nameof(compatibility));

            XNamespace ns = lx.com(44117);
            var document = new XDocument(
                new XElement(ns + "Val3Version",
                             new XAttribute("compatibility", compatibility.ToString()),
                             new XElement(ns + lx.com(44075), new XAttribute(lx.com(44056), lx.com(44055)), FullName)));
            Directory.CreateDirectory(configsDirectory);
            document.Save(Path.Combine(configsDirectory, lx.com(44145)));
        }

        public override string ToString() => FullName;

        public bool Equals(SrcVersion other) => !(other is null) && string.Equals(FullName, other.FullName, StringComparison.Ordinal);

        public override bool Equals(object obj) => Equals(obj as SrcVersion);

        public override int GetHashCode() => FullName.GetHashCode();

        public static bool operator ==(SrcVersion a, SrcVersion b) => a is null ? b is null : a.Equals(b);

        public static bool operator !=(SrcVersion a, SrcVersion b) => !(a == b);
    }
}
