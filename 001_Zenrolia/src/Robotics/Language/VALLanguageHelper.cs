using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using Zenrolia.IO;
using Zenrolia.IO.Path;
using Zenrolia.Logger;
using Zenrolia.Robotics.Language.Serialization;
using Zenrolia.Robotics.Language.Types;

namespace Zenrolia.Robotics.Language
{
	/// <summary>
	/// Provides a collection of algorithms in the VAL domain.
	/// </summary>
	public static class VALLanguageHelper
	{
		/// <summary>
		/// Name of <see cref="FileManager"/> representing "Disk".
		/// </summary>
		public const string nameOfDiskNode = "Disk";

		/// <summary>
		/// Name of <see cref="FileManager"/> representing a 'Template'.
		/// </summary>
		public const string nameOfTemplatesNode = "Template";

		/// <summary>
		/// Returns a not existing name
		/// </summary>
		/// <param name="name">initial name</param>
		/// <param name="max">Maximum size od the name without extension</param>
		/// <param name="exist">Function to evaluate if the name already exist</param>
		/// <returns></returns>
		public static string GetUnique(string name, int max, Predicate<string> exist )
		{
            // A name that does not exist yet is returned unchanged, even when it is longer than
            // max.
            if (exist(name))
            {
                // Group 1 is the name without any trailing digits, so "prog12" gives the base
                // "prog" and numbering restarts from 1 instead of growing to "prog121".
                Regex regex = new Regex(@"(.*?)(\d+)?$");

                int i = 0;
                string path = regex.Match(name).Groups[1].Value;
                do
                {
                    i++;
                    string number = i.ToString();
                    int remove = number.Length;

                    // The base is cut from its end so that base plus number fits in max. With base
                    // "abcdef" and max 6, i=1 gives "abcde1". When i reaches 10 the base is cut
                    // again to "abcd", giving "abcd10". The cut is kept across iterations, so the
                    // base only ever shrinks.
                    if (remove + path.Length > max)
                    {
                        path = path.Remove(max - remove, remove + path.Length - max);
                    }

                    name = string.Format("{0}{1}", path, i);
                } while (exist(name));
            }

			return name;
		}

		 
		public static void saveAllAs(VALApplication application, ReadOnlyNodePath path, ApplicationSaveContext context, ReadOnlyCollection<RoboticsType> types, bool saveLibAndType, HashSet<VALApplication> saving = null)
		{
			if (application == null) throw new ArgumentNullException("application");
			if (context == null) throw new ArgumentNullException("context");
			if (path == null) throw new ArgumentNullException("path");

			// Applications that reference each other are each saved once, by the first call that
			// reaches them.
			saving = saving ?? new HashSet<VALApplication>();
			if (!saving.Add(application)) return;

			//Copy application's folder in the new directory.
			FileManagerHelper.CopyDir(application.path.node, application.path.directoryName, path.node, path.directoryName, FileManagerHelper.copyFileNoIHM);

			//Delete files of application and database
			try
			{
				// CopyDir also copied the application file and the database file into the target.
				// Both copies are deleted here because they are written again later in this method
				// under the new name. A failure is only logged, so the save goes on.
				path.node.removeFile(path.node.Combine(path.directoryName, application.path.fileName));
				if (application.database != null && application.database.path != null)
				{
					path.node.removeFile(path.node.Combine(path.directoryName, application.database.path.fileName));
				}
			}
			catch (Exception e)
			{
				LoggerHelper.log(SeverityType.ERROR, string.Format("Error on deleting of application or database during saveAs: {0}",e.Message));
			}

			// Libraries are saved before the recursion below and before programs and data are
			// written.
			application.SaveLibrariesAs(path, context);

			if (saveLibAndType)
			{
				// save all libraries
				foreach (VALLibrary lib in application.libraries)
				{
					// Only libraries referenced by a relative path are copied along. They are
					// placed at the same relative location under the new directory, so the
					// reference stays valid. Libraries referenced by an absolute path keep
					// pointing at their current location.
					if (NodePathFormatter.isRelative(lib.path.path))
					{
						VALApplication libApp;
						if (lib.tryGetApplication(out libApp))
						{
							var path2 = NodePath.logicalFormatter.combine(path.logicalDirectoryName, lib.path.path);
							ReadOnlyNodePath path3 = new ReadOnlyNodePath(path.pathResolver.toNodePath(path2));
							VALLanguageHelper.saveAllAs(libApp, path3, context, types, true, saving);
						}
					}
				}

				// save all struct types application
				foreach (var type in application.types.OfType<ApplicationStructType>())
				{

					// Struct types declared in another application and referenced by a relative
					// path are saved the same way, so their relative path still resolves after the
					// move; as for libraries, an application that cannot be had is left out.
					VALApplication typeApp = type.application;
					if (NodePathFormatter.isRelative(type.path) && typeApp != null)
					{
						var path2 = NodePath.logicalFormatter.combine(path.logicalDirectoryName, type.path);
						ReadOnlyNodePath path3 = new ReadOnlyNodePath(path.pathResolver.toNodePath(path2));
						VALLanguageHelper.saveAllAs(typeApp, path3, context, types, true, saving);
					}
				}
			}

			// prepare
			ProgramSaveContext programContext;
			DataSerializationContext dataContext;
			switch (context.Format)
			{
				// VERSION0 and VERSION1 applications both write programs in
				// ProgramFormat.VERSION0. Only VERSION2 uses ProgramFormat.VERSION1.
				case ApplicationFormat.VERSION0:
				case ApplicationFormat.VERSION1:
					programContext = new ProgramSaveContext(ProgramFormat.VERSION0, context.Encoding);
					// A non-null types list replaces the application's own types when data is
					// serialized.
					dataContext = new DataSerializationContextV0(context.Encoding, types != null ? new TypeCollection(types) : application.types, application);
					break;
				case ApplicationFormat.VERSION2:
					programContext = new ProgramSaveContext(ProgramFormat.VERSION1, context.Encoding);
					dataContext = new DataSerializationContextV2(context.Encoding, types != null ? new TypeCollection(types) : application.types, application);
					break;
				default:
					throw new NotSupportedException(string.Format(CultureInfo.InvariantCulture, "The format '{0}' is not supported", context.Format));
			}

			// save containers (programs)
			foreach (var container in application.containers)
			{
				// Each program keeps its position relative to the application file, so subfolders
				// are recreated under the new directory.
				string relativePath = application.GetPathRelativeToApplicationPath(container.FullPath);
				var absolutePath = Path.Combine(path.directoryName, relativePath);
				container.SaveAs(absolutePath, programContext);
			}

			// save db
		    if (application.database == null) return;
            // The database takes the new application file name with the database extension.
            var nodePath = NodePath.logicalFormatter.combine(path.logicalDirectoryName, path.fileNameWithoutExtension + VALApplication.vdbExtension);
            var newPath = path.pathResolver.toNodePath(nodePath);
		    application.database.saveAs(dataContext, newPath);
		}
		

		/// <summary>
		/// Gets a collection containing the all applications that are used by an application.
		/// </summary>
		/// <param name="x_application">A <see cref="VALApplication"/>.</param>
		/// <returns>A collection.</returns>
		public static ICollection<VALApplication> getReferenceApplications(this VALApplication x_application)
		{
			// The application is seeded into the set so that the recursion never walks back into
			// it. It is removed afterwards, so the result holds only other applications.
			var references = new HashSet<VALApplication>(new ApplicationComparer());
			references.Add(x_application);
			{
				getReferenceApplications(x_application, references);
				references.Remove(x_application);
			}
			return references;
		}

		/// <summary>
		/// Applications are added before the recursive call. Because of this, cyclic references end
		/// once every application has been visited once.
		/// </summary>
		private static void getReferenceApplications(VALApplication application, HashSet<VALApplication> references)
		{
			// Applications come from two places: struct types declared in other applications, and
			// libraries whose application could be obtained. Those already visited are skipped.
			var apps = (from type in application.types.OfType<ApplicationStructType>() select new {s = type, app = type != null ? type.application : null}).Where(x => x.app != null).Select(x => x.app).Where(x => !references.Contains(x)).Concat((from l in application.libraries where l.tryGetApplication(out VALApplication libApp) select l.application).Where(x => !references.Contains(x))).Distinct(new ApplicationComparer()).ToArray();
			foreach (VALApplication app in apps)
			{
				references.Add(app);
				getReferenceApplications(app, references);
			}
		}

		/// <summary>
		/// Determines if a class type has circular reference to an application.
		/// </summary>
		/// <param name="application">An application.</param>
		/// <param name="chain">An ordered collection containing applications.</param>
		/// <returns>A boolean.</returns>
		private static bool checkCircularReference(VALApplication application, IList<VALApplication> chain)
		{
			// Depth-first search. The chain is the current path of applications, and only
			// class-type references of its last element are followed, not library references.
			var references = from type in chain.Last().types.OfType<ApplicationStructType>() select new { s = type, typeApp = type.application }into x where x.typeApp != null select x.typeApp;
			references = references.Distinct();
			var flag = references.Any(n => n == application);
			if (flag)
			{
				// The message lists the chain from innermost to outermost application.
				var path = string.Join(TranslationManager.Translate("and"), chain.Reverse().Select(p => "'" + p.path.fileNameWithoutExtension + "'").ToArray());
				var message = TranslationManager.Translate("Circular reference involving class type declared in '{0}' on '{1}'.", path, application.path.fileNameWithoutExtension);
				LoggerHelper.log(SeverityType.ERROR, message, application.path.logicalFullPath);
			}
			else
			{
				foreach (var app in references.Where(a => !chain.Contains(a)).ToList())
				{
					// The chain is extended for the recursive call and restored afterwards, so it
					// always matches the current search path. An application already on it is not
					// entered again, so a cycle that leaves out the checked application ends. The
					// search stops at the first cycle found.
					chain.Add(app);
					flag = checkCircularReference(application, chain);
					chain.Remove(app);
					if (flag) break;
				}
			}
			return flag;
		}

		/// <summary>
		/// Checks if a class type has circular reference to an application.
		/// </summary>
		/// <param name="x_application"></param>
		/// <param name="x_path">Node path of the class type.</param>
		/// <returns>A boolean.</returns>
		public static bool hasReferenceRecursivity(this VALApplication x_application, string x_path)
		{
			bool flag = false;

			var factory = x_application.applicationFactory;
			// Without an application factory, nothing is checked and false is returned.
			if (factory != null)
			{
				NodePath nodePath;
				// A path that resolves to the application itself is a direct self reference.
				if (factory.pathResolver.tryToNodePath(x_path, out nodePath) && nodePath.logicalFullPath == x_application.path.logicalFullPath)
				{
					var message = TranslationManager.Translate("Recursive reference '{0}' in a '{1}'.", nodePath.fileNameWithoutExtension, x_application.path.fileNameWithoutExtension);
					LoggerHelper.log(SeverityType.ERROR, message, x_application.path.logicalFullPath);
					flag = true;
				}
				else
				{
					VALApplication refApplication;
					if (factory.TryGetApplication(getLogicalFullPath(x_application.path, x_path), out refApplication,true))
					{
						// An unresolved path is logged but returns false, so the caller does not
						// treat it as recursive.
						flag = x_application == refApplication ? true : checkCircularReference(x_application, new List<VALApplication> {refApplication});
					}
					else
					{
						var message = TranslationManager.Translate("Path {0} is unresolved!", x_path);
						LoggerHelper.log(SeverityType.ERROR, message, x_application.path.logicalFullPath);
					}
				}
			}
			return flag;
		}

		/// <summary>
		/// Gets the full logical of a node path with a node path.
		/// </summary>
		/// <param name="x_nodePath">A <see cref="NodePath"/>.</param>
		/// <param name="x_path">A path.</param>
		/// <returns>A full logical path.</returns>
		public static string getLogicalFullPath(this INodePath x_nodePath, string x_path)
		{
			string result;
			// A path that is already rooted, either as a logical path or as a file-system path, is
			// returned unchanged.
			if (NodePath.logicalFormatter.isPathRooted(x_path))
			{
				result = x_path;
			}
			else if (System.IO.Path.IsPathRooted(x_path) == false)
			{
				string logicalPath = x_path;
				var index = 0;
				bool next = false;
				bool relative = false;
				// Leading "./" and "../" segments are stripped, and each "../" is counted. For
				// example, "../../lib/a.vap" from directory "Disk/x/y" climbs two parents and
				// gives "Disk/lib/a.vap".
				for (;;)
				{
					var separators = new[] {System.IO.Path.DirectorySeparatorChar, System.IO.Path.AltDirectorySeparatorChar};
					// uses current
					if (separators.Any(c => logicalPath.StartsWith("." + c, StringComparison.Ordinal)))
					{
						logicalPath = logicalPath.Remove(0, 2);
						next = true;
					}
					// uses parent
					else if (separators.Any(c => logicalPath.StartsWith(".." + c, StringComparison.Ordinal)))
					{
						logicalPath = logicalPath.Remove(0, 3);
						index++;
						next = true;
					}
					else
					{
						// True only when the path had no "./" or "../" prefix at all.
						relative = index == 0 && !next; // no current and no parent
						next = false;
					}
					if (!next)
						break;
				}
				if (relative)
				{
					// A bare name such as "lib/a.vap" is returned prefixed with "./../" and is not
					// resolved against the owner's directory.
					result = NodePath.logicalFormatter.combine(@"."+System.IO.Path.DirectorySeparatorChar+ @".." + System.IO.Path.DirectorySeparatorChar, x_path);
				}
				else
				{
					var root = x_nodePath.logicalDirectoryName;
					// When the owner lies directly in the root, the path is combined with the root
					// and the counted parents are ignored.
					if (root == x_nodePath.logicalRootName)
					{
						result = NodePath.logicalFormatter.combine(x_nodePath.logicalRootName, x_path);
					}
					else
					{
						// use parents
						for (var i = 0; i < index; i++)
						{
							root = NodePath.logicalFormatter.getParent(root);
							// Climbing above the root throws.
							if (root == null)
								throw new InvalidOperationException("Cannot find parent directory in path.");
						}
						result = NodePath.logicalFormatter.combine(root, logicalPath);
					}
				}
			}
			else
			{
				result = x_path;
			}
			return result;
		}
        
		/// <summary>
		/// Creates array data and adds it to the specified container.
		/// </summary>
		/// <param name="x_db">The data container.</param>
		/// <param name="x_name">The name of the data to create.</param>
		/// <param name="x_type">The type of elements in the arrayu.</param>
		/// <param name="x_access">The access associated to the data.</param>
		/// <param name="x_sizes">Valid array indices ranges.</param>
		/// <returns>A data with the specified name and an array type.</returns>
		public static GlobalData createArrayData(this Database x_db, string x_name, RoboticsType x_type, Access x_access, params int[] x_sizes)
		{
			var array = x_type.CreateArray(x_sizes);
			GlobalData data = new GlobalData(x_name, x_access, array);
			x_db.Add(data);
			return data;
		}

		/// <summary>
		/// Computes relative or absolute path for libraries and class types using in VAL+ applications.
		/// </summary>
        /// <param name="ownerAppNodePath">The path of the VALApplication which use the library or class type.</param>
		/// <param name="path">path referenced for a library or class type in vap file.</param>
		/// <param name="canBeRelative">canBeRelative=true if the path can be relative and only absolute always.</param>
		/// <returns>The relative or absolute path.</returns>
		public static string computePathForLibraryAndType(INodePath ownerAppNodePath, string path, bool canBeRelative)
		{
			if (ownerAppNodePath == null) throw new ArgumentNullException("ownerAppNodePath");
			if (path == null) throw new ArgumentNullException("path");
		    string result;
            NodePath nodePath;
            if (ownerAppNodePath.pathResolver.tryToNodePath(path, out nodePath))
            {
                // A resolved path without an extension is taken as a folder holding an application
                // of the same name. For example, "Disk/lib" becomes "Disk/lib/lib.vap".
                if (string.IsNullOrEmpty(nodePath.extension))
                {
                    nodePath = nodePath.pathResolver.toNodePath(nodePath.node.pathFormatter.combine(nodePath.fullPath, nodePath.fileName + VALApplication.vapExtension));
                }

                result = nodePath.logicalFullPath;
				string s;
				// A relative form is used only when allowed and when one exists. Otherwise the
				// logical full path is kept.
				if (canBeRelative && nodePath.getRelativePath(ownerAppNodePath, out s))
                {
                    result = s;
                }

				// Paths that resolve onto the computer node are rejected as lying outside the
				// controller.
				if (result.StartsWith(PathResolver.ComputerNode.name))
				    throw new UnresolvedPathException(UnresolvedPathException.UnresolvedErrors.ApplicationOutsideController, path);
            }
            else
            {
				// undefined drive and application is not on controler
				if (NodePath.logicalFormatter.isPathRooted(path))
					throw new UnresolvedPathException(UnresolvedPathException.UnresolvedErrors.ApplicationOutsideController, path);
	                
                IPathFormatter formatter = NodePath.logicalFormatter;
                var logicalPath = path.Replace(formatter.altDirectorySeparatorChar, formatter.directorySeparatorChar);
                // add extension if none
                if (string.IsNullOrEmpty(formatter.getExtension(logicalPath)))
                {
                    logicalPath = formatter.combine(logicalPath, formatter.getFileNameWithoutExtension(logicalPath) + VALApplication.vapExtension);
                }
				// An unresolvable relative path is still turned into a logical path relative to
				// the owner.
				result = getLogicalFullPath(ownerAppNodePath, logicalPath);
				
            }
            return result;
        }
    }
}
