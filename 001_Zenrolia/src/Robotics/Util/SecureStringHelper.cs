namespace Zenrolia.Robotics.Util
{
	using System;
	using System.Runtime.InteropServices;
	using System.Security;

	/// <summary>Methods to facilitate the use of SecureStrings.</summary>
	[SuppressUnmanagedCodeSecurity]
	public static class SecureStringHelper
	{
		/// <summary>Creates the string from an SecureString.</summary>
		/// <param name="secureString">The SecureString.</param>
		/// <exception cref="System.Runtime.InteropServices.SEHException">SecureString was deallocated and secure string's data could not be retrieved.</exception>
		/// <returns>The resulting string or null if the SecureString is null or empty.</returns>
		public static string CreateString(SecureString secureString)
		{
			// The result stays null for both null and empty input, never an empty string.
			var s = (string)null;

			if (secureString != null && secureString.Length > 0)
			{
				var bstr = IntPtr.Zero;
				try
				{
					// The BSTR holds the plain text in unmanaged memory. The finally block zeroes
					// it and frees it even if the copy throws.
					bstr = Marshal.SecureStringToBSTR(secureString);
					s = Marshal.PtrToStringBSTR(bstr);
				}
				finally
				{
					// Skipped when SecureStringToBSTR threw before assigning.
					if (bstr != IntPtr.Zero)
						Marshal.ZeroFreeBSTR(bstr);
				}
			}

			return s;
		}

		/// <summary>Create  an SecureString from a string.</summary>
		/// <param name="plainString">The string.</param>
		/// <returns>A new SecureString containing the plainString.</returns>
		public static SecureString CreateSecureString(string plainString)
		{
			// The string is not made read-only, so callers can still append to it.
			var ss = new SecureString();

			// A null plainString throws NullReferenceException here.
			foreach (var c in plainString)
				ss.AppendChar(c);

			return ss;
		}

		/// <summary>Determines whether the specified SecureString are equals.</summary>
		/// <param name="s1">The first SecureString.</param>
		/// <param name="s2">The second SecureString.</param>
		/// <returns>True if the SecureStrings has the same contents, false otherwise.</returns>
		public static bool Equals(SecureString s1, SecureString s2)
		{
			// An empty string and a null string compare as equal, because both become null.
			return string.Equals(SecureStringHelper.CreateString(s1), SecureStringHelper.CreateString(s2));
		}

		/// <summary>Determines whether the specified SecureString are equals.</summary>
		/// <param name="s1">The first SecureString.</param>
		/// <param name="s2">The second SecureString.</param>
		/// <returns>A value indicating whether s1 is equal to s2.</returns>
		/// <remarks>0 if s1 and s2 are the same; a value less than zero if s1 is less than s2; or a value greater than zero if s1 is
		/// greater than s2 in the sort order.</remarks>
		public static int Compare(SecureString s1, SecureString s2)
		{
			// Uses a culture-sensitive comparison. A null or empty string sorts before any text.
			return string.Compare(SecureStringHelper.CreateString(s1), SecureStringHelper.CreateString(s2));
		}

		/// <summary>Determines whether the specified secure string is null or empty.</summary>
		/// <param name="secureString">The secure string.</param>
		/// <returns>True if the string is null or empty or false otherwise.</returns>
		public static bool IsNullOrEmpty(SecureString secureString)
		{
			// Does not decrypt anything, because it only reads Length.
			return secureString == null || secureString.Length == 0;
		}
	}
}
