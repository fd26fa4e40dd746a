using System;
using System.Collections.Generic;
using System.Globalization;


namespace Zenrolia.Robotics
{
	/// <summary>
	/// Looks up localized resources by their full key.
	/// </summary>
	public interface ITranslationProvider
	{
		/// <summary>
		/// Returns an object because a resource need not be a string.
		/// </summary>
		Object Translate (string fullKey);
		void LoadCulture (CultureInfo culture);
		IEnumerable<CultureInfo> Languages { get; }
	}
}
