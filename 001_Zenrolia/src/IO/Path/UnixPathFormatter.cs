using System;
using System.Globalization;
using System.IO;

namespace Zenrolia.IO.Path
{
	[Serializable]
	public sealed class UnixPathFormatter : IPathFormatter
	{
		public char directorySeparatorChar { get { return '/'; } }

		public char altDirectorySeparatorChar { get { return '\\'; } }

		public StringComparer comparer { get { return StringComparer.Ordinal; } }

		public StringComparison comparison { get { return StringComparison.Ordinal; } }

		public string combine(string x_path1, string x_path2)
		{
			if (x_path1 == null)
				throw new ArgumentNullException(nameof(x_path1));
			if (x_path2 == null)
				throw new ArgumentNullException(nameof(x_path2));

			if (x_path1.Length > 0 && x_path2.Length > 0)
			{
				// Only one separator is checked, so "a/" + "/b" still gives "a//b".
				if (x_path2.StartsWith(directorySeparatorChar.ToString(), StringComparison.Ordinal)
					|| x_path1.EndsWith(directorySeparatorChar.ToString(), StringComparison.Ordinal))
					return x_path1 + x_path2;

				return x_path1 + directorySeparatorChar + x_path2;
			}

			// When either path is empty the other is returned unchanged, and both empty gives an
			// empty string.
			if (x_path1.Length == 0)
				return x_path2;

			return x_path1;
		}

		public string getFileName(string x_path)
		{
			if (x_path == null)
				throw new ArgumentNullException(nameof(x_path));

			string file = x_path;
			
			int index = x_path.LastIndexOf(directorySeparatorChar);
			if (index >= 0)
				file = x_path.Substring(index + 1);

			return file;
		}

		public string getDirectoryName(string x_path)
		{
			if (x_path == null)
				throw new ArgumentNullException(nameof(x_path));

			string dirPath = string.Empty;
			int index = x_path.LastIndexOf(directorySeparatorChar);
			// A path with a single leading separator such as "/a" gives an empty string, not "/".
			if (index > 0)
				dirPath = x_path.Substring(0, index);

			return dirPath;
		}

		public string getExtension(string x_path)
		{
			if (x_path == null)
				throw new ArgumentNullException(nameof(x_path));

			string extension = string.Empty;
			int index = x_path.LastIndexOf(".", StringComparison.Ordinal);
			// A leading dot does not count as an extension, so ".bashrc" gives empty, and neither
			// does a dot in a directory name, e.g. "a.b/c" gives empty.
			if (index > 0 && index > x_path.LastIndexOf(directorySeparatorChar) + 1)
				extension = x_path.Substring(index);

			return extension;
		}

		public string getFileNameWithoutExtension(string path)
		{
			if (path == null)
				throw new ArgumentNullException(nameof(path));

			string file = path;
			
			int index = path.LastIndexOf(directorySeparatorChar);
			if (index >= 0)
				file = path.Substring(index + 1);

			index = file.LastIndexOf(".", StringComparison.Ordinal);
			if (index > 0)
				file = file.Substring(0, index);

			return file;
		}

		public string getParent(string x_path)
		{
			if (x_path == null)
				throw new ArgumentNullException(nameof(x_path));

			// Unlike getDirectoryName, this returns null rather than empty when there is no
			// parent.
			string dirPath = null;
			int index = x_path.LastIndexOf(directorySeparatorChar);
			if (index > 0)
				dirPath = x_path.Substring(0, index);

			return dirPath;
		}

		public string getPathRoot(string x_path)
		{
			if (x_path == null)
				return null;

			string root = string.Empty;//Since you're always at the root on unix, unless the path is not rooted
			int rootIndex = x_path.IndexOf(directorySeparatorChar);
			if (rootIndex != -1)
			{
				//If the separator is the first character, then it's a leading separator and should be skipped.
				if (x_path.Length > 1 && rootIndex == 0)
					rootIndex = x_path.IndexOf(directorySeparatorChar, 1);

				if (rootIndex != -1)
				{
					//Fetch the root of the path view.
					root = x_path.Substring(0, rootIndex);
				}
			}

			return root;
		}

		public bool isPathRooted(string x_path)
		{
			if (x_path == null)
				throw new ArgumentNullException(nameof(x_path));

			return x_path.StartsWith(directorySeparatorChar.ToString(CultureInfo.InvariantCulture), StringComparison.Ordinal);
		}

		/// <summary>
		/// Returns the path as given: no normalisation and no null check.
		/// </summary>
		public string getFullPath(string x_path)
		{
			return x_path;
		}

		public char[] GetInvalidFileNameChars()
		{
			// These are the host platform's invalid-character sets, not Unix ones.
			return System.IO.Path.GetInvalidFileNameChars();
		}

		public char[] GetInvalidPathChars()
		{
			return System.IO.Path.GetInvalidPathChars();
		}
	}
}
