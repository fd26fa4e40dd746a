using System;
using Zenrolia.IO.Path;
using Zenrolia.Robotics.Language.Serialization;

namespace Zenrolia.Robotics.Language {
	public static class ValApplicationExtension {
		/// <summary>
		/// Gets or create the database related to a given <see cref="VALApplication"/>.
		/// </summary>
		/// <param name="app">Application.</param>
		/// <remarks>
		/// <para>The returned database is:</para>
		/// <list type="number">
		/// <item><description>Either the database effectively stored on the controller that was loaded from it (possibly with updates applied)</description></item>
		/// <item><description>Or a new database that is empty.</description></item>
		/// </list>
		/// <para>This method never returns <c>null</c>.</para>
		/// </remarks>
		/// <seealso cref="VALApplication.database"/>
		public static Database GetOrCreateDatabase(this VALApplication app) {
			if(app == null) {
				throw new ArgumentNullException(nameof(app));
			}

			if(app.database != null) {
				return app.database;
			}
			// The database file sits in the application's own directory, joined with the node's
			// formatter so the separator matches that node.
			string directoryDatabase = app.path.node.pathFormatter.combine(app.path.directoryName, Database.Filename);
			INodePath parent = app.applicationFactory.pathResolver.toNodePath(directoryDatabase);
			// A fresh database is returned but never stored on the application, so each call on an
			// application without a database yields a new empty instance.
			return new Database(parent) { application = app };
		}
	}
}
