namespace Zenrolia.Robotics
{
	using System;
	using System.Collections.Generic;
	using System.Globalization;
	using System.Linq;
	using System.Threading;

	using Zenrolia.ComponentModel;

	using Splat;

	/// <summary>The language translation manager, which loads the translated strings through a translation provider.</summary>
	public class TranslationManager : NotifyPropertyChangedObject, IEnableLogger
	{
		/// <summary>
		/// Created once by Initialize. Later localePath arguments are ignored after that.
		/// </summary>
		private static TranslationManager _singleton;

		private readonly ITranslationProvider _translationProvider;

		/// <summary>Is raised when a language change occours.</summary>
		/// <remarks>This is needed because we cant use the complex INotifyPropertyChanged mechanism in a static constructor to init the instance.
		/// The application needs the CurrentLanguageChanged event to change the strings to the initial language.</remarks>
		public event EventHandler CurrentLanguageChanged;

		/// <summary>
		/// Initialize the language manager with the current language.
		/// </summary>
		static TranslationManager()
		{
			// Use the UI culture of the current thread as the default UI culture.
			CultureInfo.DefaultThreadCurrentUICulture = Thread.CurrentThread.CurrentUICulture;
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="TranslationManager"/> class. By default it automatically selects the primary language resource. This can be changed later through the CurrentLanguage property.
		/// </summary>
		/// <param name="localePath">The template path for resource files.</param>
		public TranslationManager(string localePath = null)
		{
			// The thread's UI culture is taken as the starting language before the provider
			// exists.
			CultureInfo backupCulturInfo = Thread.CurrentThread.CurrentUICulture;
			string nativeName;

			// Start from the UI culture of the current thread.
			CultureInfo.DefaultThreadCurrentUICulture = backupCulturInfo;

			// The provider must exist before CurrentLanguage is set below, because the setter
			// calls LoadCulture on it.
			_translationProvider = new ZenroliaResTranslationProviderMo(localePath);

			// Languages are matched by native name rather than by culture equality.
			nativeName = CurrentLanguage.NativeName;
			// Determine the initial langauge and see if the provider has resources for it.
			var cult = _translationProvider.Languages.FirstOrDefault(a => a.NativeName == nativeName);

			// If no resources are found for it, we fall back to British English.
			CurrentLanguage = cult ?? CultureInfo.GetCultureInfo(2057);
		}

		/// <summary>Initializes the translation manager.</summary>
		/// <param name="localePath">The template path for resource files.</param>
		public static void Initialize(string localePath = null)
		{
			// There is no lock, so concurrent first calls may each build an instance.
			if (_singleton == null)
			{
				_singleton = new TranslationManager(localePath);
			}
		}

		/// <summary>Gets or sets the current language.</summary>
		/// <value>The current language.</value>
		public CultureInfo CurrentLanguage
		{
			// Backed by the process-wide default UI culture, not by per-instance state.
			get { return CultureInfo.DefaultThreadCurrentUICulture; }

			set
			{
				// Setting the value already in effect does nothing: there is no reload and no
				// notification.
				if (!Equals(value, CultureInfo.DefaultThreadCurrentUICulture))
				{
					// Parameter is cultureInfo see also this link for clarity expl:
					// http://groups.google.com/group/microsoft.public.dotnet.framework.aspnet/browse_thread/thread/f3885d9e23e2b31a/b8c951ca5219b529?#b8c951ca5219b529
					CultureInfo.DefaultThreadCurrentUICulture = value;
					// Resources are loaded before listeners are told, so handlers already see the
					// new strings.
					_translationProvider.LoadCulture(value);
					RaiseEvent();
					this.RaisePropertyChanged(() => CurrentLanguage);
				}
			}
		}

		/// <summary>Gets the available languages.</summary>
		/// <value>The languages.</value>
		public static IEnumerable<CultureInfo> Languages
		{
			get
			{
				// Instance triggers initialization with the default locale path if Initialize was
				// not called first.
				return Instance._translationProvider.Languages ?? (new CultureInfo[0]);
			}
		}

		/// <summary>Gets the singleton.</summary>
		/// <value>The instance.</value>
		public static TranslationManager Instance
		{
			get
			{
				Initialize();

				return _singleton;
			}
		}

		/// <summary>
		/// A missing translation returns the key itself, so the UI shows the key rather than null.
		/// </summary>
		private string getValue(string key)
		{
			var retStr = _translationProvider.Translate(key) as string;

			// if translation isn't found in the current culture, fall back to the key
			if (retStr == null)
			{
				this.Log().Warn("Translation of the string '{0}' not found in language '{1}'. Showing value = key.", key, CultureInfo.DefaultThreadCurrentUICulture?.Name);

				retStr = key;
			}

			return retStr;
		}

		/// <summary>Determines whether the specified string is translatable.</summary>
		/// <param name="key">The key.</param>
		/// <returns>The key parameter.</returns>
		public static string Translatable(string key)
		{
			// Identity function. It only marks a literal as a translation key.
			return key;
		}

		/// <summary>Translates the specified full key.</summary>
		/// <param name="fullKey">The full key.</param>
		/// <returns>Translated string.</returns>
		public static string Translate(string fullKey)
		{
			var result = fullKey;

			// A null or empty key is returned unchanged without touching the singleton.
			if (!string.IsNullOrEmpty(result))
			{
				result = Instance.getValue(result);
			}

			return result;
		}

		/// <summary>Translates the specified full key.</summary>
		/// <param name="fullKey">The full key.</param>
		/// <param name="args">The arguments.</param>
		/// <returns>Translated string.</returns>
		public static string Translate(string fullKey, params object[] args)
		{
			var r = Translate(fullKey);

			try
			{
				// A format failure, such as a placeholder index beyond args, is logged. The
				// unformatted text is then returned instead of throwing.
				r = string.Format(CultureInfo.CurrentCulture, r, args);
			}
			catch (Exception ex)
			{
				Instance.Log().Error(ex.ToString());
			}

			return r;
		}

		/// <summary>
		/// Raises the event.
		/// </summary>
		private void RaiseEvent()
		{
			CurrentLanguageChanged?.Invoke(this, EventArgs.Empty);
		}
	}
}
