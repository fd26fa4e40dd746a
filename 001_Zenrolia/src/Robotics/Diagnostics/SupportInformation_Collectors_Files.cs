namespace Zenrolia.Robotics.Diagnostics
{
   using System;
   using System.Collections.Generic;
   using System.Diagnostics;
   using System.Globalization;
   using System.IO;
   using System.Linq;
   using System.Reflection;
   using System.Runtime.Versioning;

   using Zenrolia.Robotics.Diagnostics;

   using Microsoft.Win32;
   using RegistryValueOptions = Zenrolia.RegistryValueOptions;

   public class ExecutablesSupportInformationCollector : ISupportInformationCollector
   {
      public string CollectorName => Assembly.GetExecutingAssembly().GetName().FullName;

      public IEnumerable<SupportInformation> Informations
      {
         get
         {

            String currentBaseDirectory = AppDomain.CurrentDomain.BaseDirectory;

            // Each path is made relative by removing the base directory text; the base directory
            // ends with a separator, so "C:\app\tool.exe" becomes "tool.exe". Names are
            // lower-cased with the invariant culture so they read the same on any machine.
            return from file in Directory.GetFiles(currentBaseDirectory, "*.exe", SearchOption.TopDirectoryOnly).Select(t => new { full = t, relative = t.Replace(currentBaseDirectory, "") })
                   let info = FileVersionInfo.GetVersionInfo(file.full)
                   let fileInfo = new FileInfo(file.full)
                   select new SupportInformation(Classification.Executable, file.relative.ToLower(CultureInfo.InvariantCulture), info.ProductVersion)
                   {
                      // Last write time of the file on disk, in local time, not the build date
                      // stored in the file.
                      Date = fileInfo.LastWriteTime
                   };
         }
      }
   }

   public class LibrairiesSupportInformationCollector : ISupportInformationCollector
   {
      public string CollectorName => Assembly.GetExecutingAssembly().GetName().FullName;

      public IEnumerable<SupportInformation> Informations
      {
         get
         {
            // Assemblies for which GetName returns null are dropped before projection. The list is
            // then ordered by name so reports from different runs line up.
            return (from s in (from a in AppDomain.CurrentDomain.GetAssemblies().Select(a => new { assembly = a, info = GetName(a)}).Where(assembly => assembly.info != null) select new SupportInformation(Classification.Dll, a.info.Item1, a.info.Item2)).ToList() orderby s.Name select s);
         }
      }

      private static Tuple<String, String> GetName(Assembly assembly)
      {
         if (assembly == null)
         {
            throw new ArgumentNullException("assembly");
         }

         String key = assembly.FullName.Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries).FirstOrDefault() ?? string.Empty;

         // Assemblies whose names start with App_Web are left out of the report.
         if (key.StartsWith("App_Web", StringComparison.InvariantCultureIgnoreCase))
            return null;

         if (key.StartsWith("Zenrolia.", StringComparison.InvariantCultureIgnoreCase))
         {
            // Assemblies without a file location cannot be read for file version info, so they are
            // skipped.
            if (string.IsNullOrEmpty(assembly.Location))
               return null;

            try
            {
               FileVersionInfo fi = FileVersionInfo.GetVersionInfo(assembly.Location);
               String version = String.Format("{0}.{1}.{2}.{3}", fi.ProductMajorPart, fi.ProductMinorPart, fi.ProductBuildPart, fi.ProductPrivatePart);
               return Tuple.Create(key, version);
            }
            catch
            {
               return null;
            }
         }
         else
         {
            try
            {
               // Assemblies loaded from a Windows folder are left out. Reading Location can throw
               // for some assemblies, and those are skipped as well.
               if (assembly.Location.Contains(@"\Windows\"))
                  return null;
            }
            catch (Exception)
            {
               return null;
            }
         }

         // The second comma-separated part is normally "Version=x.y.z.w", and the text after the
         // last '=' is taken as the version. If that part is missing, the version is empty.
         String value = assembly.FullName.Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries).Skip(1).FirstOrDefault() ?? string.Empty;
         String name = value.Split(new[] { '=' }, StringSplitOptions.RemoveEmptyEntries).LastOrDefault() ?? string.Empty;

         return Tuple.Create(key, name);
      }
   }

   public class FrameworkSupportInformationCollector : ISupportInformationCollector
   {
      public string CollectorName => Assembly.GetExecutingAssembly().GetName().FullName;

      public IEnumerable<SupportInformation> Informations
      {
         get
         {
            String rootRegistryKey = @"SOFTWARE\Microsoft\NET Framework Setup\NDP";
            using (RegistryKey ndpKey = Registry.LocalMachine.OpenSubKey(rootRegistryKey, false))
            if (ndpKey != null)
            {
               // The walk starts with an empty base name, so reported names are relative to the
               // NDP key, e.g. "v4\Full".
               List<KeyValuePair<String, String>> versions = CollectListOfVersions(Registry.LocalMachine, ndpKey, String.Empty);

               foreach (KeyValuePair<String, String> version in versions)
               {
                  yield return new SupportInformation(Classification.Version, ".NET Framework " + version.Key, version.Value);
               }
            }
         }
      }

      private static List<KeyValuePair<String, String>> CollectListOfVersions(RegistryKey root, RegistryKey versionKey, String baseName)
      {
         if (root == null)
         {
            throw new ArgumentNullException("root");
         }

         if (versionKey == null)
         {
            throw new ArgumentNullException("versionKey");
         }

         List<KeyValuePair<String, String>> listOfVersions = new List<KeyValuePair<String, String>>();
         String rootRegistryKey = @"SOFTWARE\Microsoft\NET Framework Setup\NDP";

         // A subkey with a Version value is reported as it is. A subkey without one is searched
         // recursively, so nested entries such as v4\Client and v4\Full each get their own line.
         foreach (String versionName in versionKey.GetSubKeyNames())
         {
            String finalVersionName = baseName + (string.IsNullOrEmpty(baseName) ? string.Empty : @"\") + versionName;
            // The key is reopened by full path from root rather than through versionKey, so the
            // path is built from the accumulated name.
            using (RegistryKey key = root.OpenSubKey(rootRegistryKey + @"\" + finalVersionName, false))
            if (key != null)
            {
               string version = key.GetValue("Version") as string;
               if (string.IsNullOrEmpty(version))
               {
                  listOfVersions.AddRange(CollectListOfVersions(root, key, finalVersionName));
               }
               else
               {
                  listOfVersions.Add(new KeyValuePair<String, String>(finalVersionName, version));
               }
            }
         }

         return listOfVersions;
      }
   }

   public class VersionsSupportInformationCollector : ISupportInformationCollector
   {
      public string CollectorName => Assembly.GetExecutingAssembly().GetName().FullName;

      public IEnumerable<SupportInformation> Informations
      {
         get
         {
            yield return new SupportInformation(Classification.Version, @"Operating System", Environment.OSVersion.ToString());
            yield return new SupportInformation(Classification.Version, @"Operating System Version", ReadWindowsVersion() ?? string.Empty);
            yield return new SupportInformation(Classification.Version, @"Is 64 Bit Operating System", Environment.Is64BitOperatingSystem.ToString());
            yield return new SupportInformation(Classification.Version, @".NET CLR", Environment.Version.ToString());
            // Product name and version are joined with '#'.
            yield return new SupportInformation(Classification.Version, @"Versions", SrsStatics.Product.Name + "#" + SrsStatics.Product.Version);
            yield return new SupportInformation(Classification.Version, @"Machine name", Environment.MachineName);
            yield return new SupportInformation(Classification.Version, @"User name", Environment.UserName);
            yield return new SupportInformation(Classification.Version, @"Proccessor Count", Environment.ProcessorCount.ToString());
            yield return new SupportInformation(Classification.Version, @"Command line", Environment.CommandLine);
         }
      }

      public static String ReadWindowsVersion()
      {
         try
         {
            // RegistryWow64Option.None is passed through as the shown code has it.
            RegistryKey64 key = Registry64.LocalMachine.OpenSubKey(@"SOFTWARE\Microsoft\Windows NT\CurrentVersion", false, RegistryWow64Option.None);
            // If the key is missing, each value falls back to an empty string, so the format call
            // still succeeds with blank fields.
            object v1 = key?.GetValue("ProductName", string.Empty, RegistryValueOptions.None) ?? string.Empty;
            object v2 = key?.GetValue("CurrentMajorVersionNumber", string.Empty, RegistryValueOptions.None) ?? string.Empty;
            object v3 = key?.GetValue("CurrentMinorVersionNumber", string.Empty, RegistryValueOptions.None) ?? string.Empty;
            object v4 = key?.GetValue("CurrentBuild", string.Empty, RegistryValueOptions.None) ?? string.Empty;
            object v5 = key?.GetValue("BuildLabEx", string.Empty, RegistryValueOptions.None) ?? string.Empty;
            object v6 = key?.GetValue("EditionID", string.Empty, RegistryValueOptions.None) ?? string.Empty;

            return String.Format("{0} | Version: {1}.{2} | Build: {3} | {4} | {5}", v1, v2, v3, v4, v5, v6);
         }
         catch (Exception)
         {
            // Any failure yields null, and the caller turns that into an empty string.
            return null;
         }
      }
   }
}
