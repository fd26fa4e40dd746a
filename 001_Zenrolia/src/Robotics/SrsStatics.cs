using System;
// ReSharper disable RedundantNameQualifier
using System.Reflection;
using System.IO;
using System.Text;
using Zenrolia.Logger;

namespace Zenrolia.Robotics {
  /// <summary>
  /// Provides static methods of general purpose.
  /// </summary>
  public sealed class SrsStatics {
    #region static members

    /// <summary>
    /// Read once when the class is first used; if the attribute is missing, the type initializer
    /// fails and every later use of SrsStatics throws.
    /// </summary>
    private static readonly SrsProductAttribute _srsProductAttribute = Attribute();

    #endregion

    #region accessors

    /// <summary>
    /// Gets the assembly's product version.
    /// </summary>
    public static SrsProductAttribute Product {
      get {
        return _srsProductAttribute;
      }
    }

    #endregion
    #region static methods

    private static SrsProductAttribute Attribute() {
      try {
        var attributes = Assembly.GetExecutingAssembly().GetCustomAttributes(typeof(SrsProductAttribute),
          false);
        // Throws when the executing assembly has no SrsProductAttribute; the error is logged, then
        // rethrown.
        return (SrsProductAttribute)attributes[0];
      } catch (Exception e) {
        LoggerHelper.log(SeverityType.ERROR, e.Message);
        throw;
      }
    }

    /// <summary >
    /// Returns an assembly's copyright.
    /// </summary>
    /// <param name="assembly">Assembly from which the copyright should be retrieved.</param>
    /// <returns>Copyright string attached to the assembly.</returns>
    public static string GetAssemblyCopyright(Assembly assembly) {
      if (assembly == null)
        throw new ArgumentNullException("assembly");

      const string noCopyright = "No copyright";
      object[] attributes = assembly.GetCustomAttributes(typeof(AssemblyCopyrightAttribute), false);
      return (attributes.Length == 0) ? noCopyright : ((AssemblyCopyrightAttribute)attributes[0]).Copyright;
    }

    /// <overloads>
    /// <summary>
    /// Returns the path to the AppData folder.
    /// </summary>
    /// </overloads>
    /// <summary>
    /// Returns the path to the AppData folder corresponding
    /// to the method parameter.
    /// </summary>
    /// <param name="appData">Absolute path to the AppData folder.</param>
    /// <param name="createDirectory">
    /// Specifies if the directory should be created,
    /// if it does not exist.
    /// </param>
    /// <returns></returns>
    public static string GetPath(SrsAppDataPath appData, bool createDirectory) {
      // The empty relative path makes the folder the product folder itself, e.g.
      // C:\ProgramData\Product\V2.3 for SrsAllUsers.
      return GetAppDataPath(appData, "", createDirectory);
    }

    /// <summary>
    /// Returns the path to the AppData folder corresponding
    /// to the method parameter.
    /// </summary>
    /// <param name="appData">Absolute path to the AppData folder.</param>
    /// <param name="path">Relative path from the appData folder.</param>
    /// <param name="createDirectory">
    /// Specifies if the directory should be created,
    /// if it does not exist.
    /// </param>
    /// <returns></returns>
    public static string GetPath(SrsAppDataPath appData,
                                 string path,
                                 bool createDirectory) {
      // Path.Combine returns path alone when it is rooted, discarding the AppData folder.
      var p = Path.Combine(GetPath(appData, createDirectory), path);
      if (createDirectory)
        Directory.CreateDirectory(p);
      return p;
    }

    /// <summary>
    /// Returns the content of an assembly's About menu item.
    /// </summary>
    /// <param name="asm">Assembly from which the info should be retrieved.</param>
    /// <returns>A string containing the content of the About menu item.</returns>
    public static string GetAboutText(Assembly asm) {
      if (asm == null)
        throw new ArgumentNullException("asm");

      var sb = new StringBuilder(GetAssemblyCopyright(asm));
      sb.AppendLine().AppendLine();
      sb.AppendFormat("{0} version {1}", Product.Name, Product.Version);
      // Assemblies loaded from bytes have an empty Location, so the build line is left out.
      if (!String.IsNullOrEmpty(asm.Location)) {
        var fileInfo = new FileInfo(asm.Location);
        // The file's creation time stands in for the build date and changes if the file is copied.
        sb.Append("\nBuilt on: ").Append(fileInfo.CreationTime.ToShortDateString());
      }
      return sb.ToString();
    }

    /// <summary>
    /// Returns the path to the AppData folder corresponding
    /// to the method parameter.
    /// </summary>
    /// <param name="appData">Absolute path to the AppData folder.</param>
    /// <param name="path">Relative path from the appData folder.</param>
    /// <param name="createDirectory">
    /// Specifies if the directory should be created,
    /// if it does not exist.
    /// </param>
    /// <returns></returns>
    private static string GetAppDataPath(SrsAppDataPath appData,
                                         string path,
                                         bool createDirectory) {
      var p = String.Empty;
      // An enum value outside these cases leaves p empty, so the result becomes a relative path.
      switch (appData) {
        case SrsAppDataPath.CmnAllUsers:
        case SrsAppDataPath.SrsAllUsers:
          p = Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData);
          break;

        case SrsAppDataPath.CmnCurrentUser:
        case SrsAppDataPath.SrsCurrentUser:
          p = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData);
          break;

        case SrsAppDataPath.SrsCommonFiles:
        case SrsAppDataPath.SrsCommonFilesVersioning:
          p = Environment.GetFolderPath(Environment.SpecialFolder.CommonProgramFiles);
          break;
      }

      // The relative path sits between the special folder and the product name, e.g.
      // CommonApplicationData\path\Product.
      p = Path.Combine(p, path);

      p = Path.Combine(p, SrsStatics.Product.Name);

      switch (appData) {
        case SrsAppDataPath.SrsAllUsers:
        case SrsAppDataPath.SrsCurrentUser:
        case SrsAppDataPath.SrsCommonFilesVersioning:
          var v = System.Reflection.Assembly.GetExecutingAssembly().GetName().Version;
          p = Path.Combine(p, string.Format("V{0}.{1}", v.Major, v.Minor));
          break;
      }

      // Creation is skipped when the folder exists; CreateDirectory also builds missing parents.
      if (!Directory.Exists(p) && createDirectory) {
        Directory.CreateDirectory(p);
      }
      return p;
    }

    #endregion
  }
}
