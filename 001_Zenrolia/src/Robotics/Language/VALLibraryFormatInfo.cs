using System;
using System.Text;

namespace Zenrolia.Robotics.Language
{
	/// <summary>
	/// Provides methods to control format configuration of <see cref="VALLibrary"/> objects.
	/// </summary>
	[Serializable, System.Runtime.InteropServices.ComVisible(false)]
	public class VALLibraryFormatInfo : IFormatProvider
	{
		internal static string TranslateFormat(VALLibrary library, string format, VALLibraryFormatInfo info)
		{
			// A null format gives name followed by path, e.g. "lib" and "/a/b" give "lib/a/b".
			if (format == null)
				format = "np";

			StringBuilder buffer = new StringBuilder();

			// Each character is a specifier ('n' name, 'p' path, 'a' load symbol); any other
			// character is copied as is, so "n (a)" gives "lib (autoLoad)" with default symbols.
			for (int i = 0; i < format.Length; i++)
			{
				switch (format[i])
				{
					case 'n':
						buffer.Append(library.name);
						break;

					case 'p':
						buffer.Append(library.path);
						break;

					case 'a':
						if (library.autoLoad)
							buffer.Append(info.autoLoadSymbol);
						else
							buffer.Append(info.manualLoadSymbol);
						break;

					default:
						buffer.Append(format[i]);
						break;
				}
			}

			return buffer.ToString();
		}

		private const string DEFAULT_AUTOLOAD_SYMBOL = "autoLoad";
		private const string DEFAULT_MANUAL_SYMBOL = "manual";

		private string m_autoLoadSymbol;
		private string m_manualLoadSymbol;

		public string autoLoadSymbol
		{
			get => m_autoLoadSymbol;
			set => m_autoLoadSymbol = value;
		}

		public string manualLoadSymbol
		{
			get => m_manualLoadSymbol;
			set => m_manualLoadSymbol = value;
		}

		public VALLibraryFormatInfo()
		{
			m_autoLoadSymbol = DEFAULT_AUTOLOAD_SYMBOL;
			m_manualLoadSymbol = DEFAULT_MANUAL_SYMBOL;
		}

		/// <summary>
		/// Answers only for its own type, so other format requests get null.
		/// </summary>
		public object GetFormat(Type x_formatType) => x_formatType == typeof(VALLibraryFormatInfo) ? this : (object)null;

		/// <summary>
		/// Falls back to a new instance with default symbols when the provider is null or supplies
		/// no VALLibraryFormatInfo, so the result is never null.
		/// </summary>
		public static VALLibraryFormatInfo getInstance(IFormatProvider x_provider)
		{
			VALLibraryFormatInfo info = x_provider as VALLibraryFormatInfo;

			if (info == null && x_provider != null)
				info = x_provider.GetFormat(typeof(VALLibraryFormatInfo)) as VALLibraryFormatInfo;

			if (info == null)
				info = new VALLibraryFormatInfo();

			return info;
		}
    }
}
