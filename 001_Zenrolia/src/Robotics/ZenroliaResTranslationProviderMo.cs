using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using NGettext;
using Splat;

namespace Zenrolia.Robotics {
  /// <summary>
  ///   <p>Load multiple translations from a global location, outside the application installation</p>
  /// </summary>
  public class ZenroliaResTranslationProviderMo : ITranslationProvider, IEnableLogger {
    #region Constants

    private const string LcMessages = "LC_MESSAGES";
    private const string ZenroliaRoboticsSuite = "ZenroliaRoboticsSuite";
    private const string Mo = ".mo";
    private const string EnUS = "en-US";

    #endregion

    #region Fields

    private ICatalog _catalog;
    private string _language;
    private readonly string _localeFileName = ZenroliaRoboticsSuite + Mo;
    private readonly string _localePath;
    private readonly List<CultureInfo> _supportedCultures;

    #endregion

    #region Construction / Destruction

    /// <summary>
    ///   .ctor
    /// </summary>
    /// <param name="localePath">Root of the localization database</param>
    public ZenroliaResTranslationProviderMo(string localePath = null) {
      // Without a path, catalogs are looked up in a Locale folder beside the executable.
      _localePath = localePath ?? Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Locale");
      if (!Directory.Exists(_localePath)) {
        _supportedCultures = new List<CultureInfo>();
        this.Log().Warn(CultureInfo.InvariantCulture, "There are no translation files in {0}", _localePath);
      } else {
        this.Log().Info(CultureInfo.InvariantCulture, "Search for translations in {0}", _localePath);
        // Materialized once, so cultures added to disk later are not reported by Languages.
        _supportedCultures = GetSupportedCultures().ToList();
      }
      // The current UI culture is loaded at construction, falling back to en-US, so Translate
      // works right away.
      LoadCulture(CultureInfo.CurrentUICulture);
    }

    /// <summary>
    ///   Return the list of locales that are supported.
    /// </summary>
    /// <returns>An enumerable of the supported cultures.</returns>
    private IEnumerable<CultureInfo> GetSupportedCultures() {
      var directories = Directory.GetDirectories(_localePath);
      foreach (var directory in directories) {
        var fileM0 = Path.Combine(directory, LcMessages, _localeFileName);
        if (File.Exists(fileM0)) {
          // The directory name must be a valid culture name, otherwise the CultureInfo constructor
          // throws and stops the enumeration.
          yield return new CultureInfo(Path.GetFileName(directory));
          this.Log().Info(CultureInfo.InvariantCulture, "Found locale {0}", fileM0);
        } else {
          // ReSharper disable once UseStringInterpolation
          this.Log().Warn(CultureInfo.InvariantCulture, "No matching locale has been found. {0}", fileM0);
        }
      }
    }
    #endregion
    #region Methods

    /// <summary>
    ///   Load the catalog for a given language.
    /// </summary>
    /// <param name="language"></param>
    /// <returns>True if the catalog is loaded.</returns>
    private bool LoadLanguage(string language) {
      var loaded = false;
      // The catalog is reset first, so after a failed load Translate returns keys untranslated
      // rather than strings of the previous language.
      _catalog = new Catalog();

      var subPath = Path.Combine(_localePath, language);
      if (!Directory.Exists(subPath)) {
        this.Log().Error("No matching locale has been found for: " + language);
        return loaded;
      }

      var fileM0 = Path.Combine(subPath, LcMessages, _localeFileName);
      if (File.Exists(fileM0)) {
        this.Log().Info("Loading strings from " + fileM0);
        // ReSharper disable once AssignNullToNotNullAttribute
        _catalog = new Catalog(ZenroliaRoboticsSuite,
          Path.GetFullPath(_localePath),
          new CultureInfo(language));
        loaded = true;
      } else {
        this.Log().Error("No matching locale has been found. " + fileM0);
      }
      return loaded;
    }

    /// <summary>
    /// Return the string that can be compare against the directory name.
    /// </summary>
    /// <param name="culture">CultureInfo being compared.</param>
    /// <returns>Culture code as a string.</returns>
    private string ConvertToDirectoryString(CultureInfo culture) {
      var cultureCode = culture.Name;
      // ReSharper disable once InvertIf
      if (cultureCode.Length == 2) {
        // ReSharper disable once UseStringInterpolation
        this.Log().Error("Cannot convert CultureInfo with code: " + culture.Name);
        // A neutral culture such as "fr" is turned into "fr-FR" to match the region-specific
        // folder names.
        cultureCode = culture.TwoLetterISOLanguageName.ToLower() + '-' + culture.TwoLetterISOLanguageName.ToUpper();
      }
      return cultureCode;
    }

    #endregion

    #region ITranslationProvider

    /// <summary>
    /// Gets the list of all culture supported
    /// </summary>
    public IEnumerable<CultureInfo> Languages => _supportedCultures;

    /// <summary>
    /// Translates the specified full key.
    /// </summary>
    /// <param name="fullKey">The full key.</param>
    /// <returns></returns>
    /// <exception cref="ArgumentNullException">The fullKey is a mandatory parameter.</exception>
    public object Translate(string fullKey) {
      if (string.IsNullOrEmpty(fullKey)) throw new ArgumentNullException("fullKey");
      return _catalog.GetString(fullKey);
    }

    /// <summary>
    ///   Load the specified culture and fallback on default.
    /// </summary>
    public void LoadCulture(CultureInfo culture) {
      if (culture == null) throw new ArgumentNullException("culture");

      var newLanguage = ConvertToDirectoryString(culture);

      // Asking again for the loaded language keeps the current catalog.
      if (string.CompareOrdinal(_language, newLanguage) == 0) return;
      if (LoadLanguage(newLanguage)) // try to load
      {
        _language = newLanguage;
      } else {
        // fall back on default
        LoadLanguage(EnUS);
        _language = EnUS;
      }
    }

    #endregion

  }
}
