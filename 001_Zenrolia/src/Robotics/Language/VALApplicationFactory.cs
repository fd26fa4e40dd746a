using System;
using System.Collections.Concurrent;
using System.Collections.ObjectModel;
using System.Diagnostics;
using System.IO;
using Zenrolia.Collections;
using Zenrolia.Diagnostics;
using Zenrolia.IO.Path;
using Zenrolia.Robotics.Language.Serialization;
using Zenrolia.Robotics.Language.Types;
using Zenrolia.Trace;

namespace Zenrolia.Robotics.Language {
	[Serializable]
	public abstract class VALApplicationFactory : IEnableTrace {
		/// <summary>
		/// Backing delegate for closed; the accessors below swap it with compare-and-exchange so
		/// concurrent subscribers are not lost.
		/// </summary>
		[NonSerialized]
		private EventHandler<LoadingApplicationEventArgs> m_evOnClosed;
		[NonSerialized]
		private readonly ApplicationCollection m_backApplications;
		[NonSerialized]
		private readonly ReadOnlyObservableKeyedCollection<string, VALApplication> m_roApplications;
		/// <summary>
		/// Held weakly so the factory does not keep its controller alive; Controller returns null
		/// once it is collected or when none was given.
		/// </summary>
		private WeakReference m_refController;
		public abstract ReadOnlyCollection<CollectionType> collectionTypes { get; }
		public abstract ProgramSaveContext programSaveContext { get; }
		public event EventHandler<LoadingApplicationEventArgs> closed {
			add {
				EventHandler<LoadingApplicationEventArgs> prev_handler;
				EventHandler<LoadingApplicationEventArgs> cur_handler = m_evOnClosed;
				do {
					prev_handler = cur_handler;
					EventHandler<LoadingApplicationEventArgs> next_handler = (EventHandler<LoadingApplicationEventArgs>)Delegate.Combine(prev_handler, value);
					// Retries until no other thread replaced the delegate between the read and the
					// swap.
					cur_handler = System.Threading.Interlocked.CompareExchange(ref m_evOnClosed, next_handler, prev_handler);
				} while(cur_handler != prev_handler);
			}
			remove {
				EventHandler<LoadingApplicationEventArgs> prev_handler;
				EventHandler<LoadingApplicationEventArgs> cur_handler = m_evOnClosed;
				do {
					prev_handler = cur_handler;
					EventHandler<LoadingApplicationEventArgs> next_handler = (EventHandler<LoadingApplicationEventArgs>)Delegate.Remove(prev_handler, value);
					cur_handler = System.Threading.Interlocked.CompareExchange(ref m_evOnClosed, next_handler, prev_handler);
				} while(cur_handler != prev_handler);
			}
		}

		protected abstract VALApplication loadApplication(string path);
		protected abstract VALApplication createApplication(string path, VALApplication template);

		[field: NonSerialized]
		public IPathResolver pathResolver { get; }

		/// <summary>
		/// Gets all the loaded applications.
		/// </summary>
		public ReadOnlyObservableKeyedCollection<string, VALApplication> applications => m_roApplications;
		public virtual IController Controller => (IController)m_refController?.Target;

		protected VALApplicationFactory(IController controller, IPathResolver resolver, IPathFormatter formatter) {
			// Keys use the formatter's comparer, so paths differing only in a way that comparer
			// ignores (such as case) map to one application.
			m_backApplications = new ApplicationCollection(formatter.comparer);
			m_roApplications = new ReadOnlyObservableKeyedCollection<string, VALApplication>(m_backApplications);
			this.pathResolver = resolver;
			this.m_refController = new WeakReference(controller);
		}
		/// <summary>
		/// No controller is kept here, so Controller returns null and trace messages show no
		/// controller name.
		/// </summary>
		protected VALApplicationFactory(IPathResolver resolver, IPathFormatter formatter) {
			m_backApplications = new ApplicationCollection(formatter.comparer);
			m_roApplications = new ReadOnlyObservableKeyedCollection<string, VALApplication>(m_backApplications);
			this.pathResolver = resolver;
		}

		/// <summary>
		/// Gets a loaded application or load one from controller.
		/// </summary>
		/// <param name="path">Path to the application.</param>
		/// <returns>Application at specified path (loaded from controller if needed).</returns>
		/// <exception cref="ArgumentNullException"><paramref name="path" /> is <see langword="null" />.</exception>
		public virtual VALApplication getApplication(string path) {
			if(path == null) {
				throw new ArgumentNullException(nameof(path));
			}
			INodePath normalizedPath = pathResolver.toNodePath(path);
			// Lookup uses the resolved full path, while loadApplication below receives the path as
			// passed in.
			if(!m_backApplications.TryGetValue(normalizedPath.fullPath, out VALApplication application)) {
				if(!normalizedPath.node.fileExist(normalizedPath.fullPath)) {
					throw new ApplicationNotFoundException(normalizedPath.logicalFullPath);
				}
				application = loadApplication(path);
				application.applicationFactory = this;
				// The loader may hand back an instance already in the collection; adding it again
				// would throw on the duplicate key.
				if(!m_backApplications.Contains(application)) {
					m_backApplications.Add(application);
					this.Trace().Format(TraceLevel.Verbose, "VALApplication '{0}' loaded in controller '{1}'", normalizedPath.logicalFullPath, this.Controller?.Name);
				}
			}
			return application;
		}
		/// <summary>
		/// Unlike getApplication, load failures and unresolvable or unsupported paths give false
		/// instead of an exception; raiseError only controls logging of a missing file.
		/// </summary>
		public bool TryGetApplication(string path, out VALApplication application, bool raiseError = true) {
			if(path == null) {
				throw new ArgumentNullException(nameof(path));
			}
			application = null;
			if(pathResolver.tryToNodePath(path, out NodePath normalizedPath)) {
				try {
					string fullName = normalizedPath.fullPath;
					// An empty resolved path is treated as not found without touching the node.
					if(!string.IsNullOrEmpty(fullName) && !m_backApplications.TryGetValue(fullName, out application)) {
						if(normalizedPath.node.fileExist(fullName)) {
							try {
								application = loadApplication(fullName);
								application.applicationFactory = this;
								if(!m_backApplications.Contains(application)) {
									m_backApplications.Add(application);
									this.Trace().Format(TraceLevel.Verbose, "VALApplication '{0}' loaded in controller '{1}'", normalizedPath.logicalFullPath, this.Controller?.Name);
								}
							}
							catch(RoboticsException) {
							}
						}
						else {
							if(raiseError) {
								string errorText = TranslationManager.Translate("Can't find the VAL application at the path '{0}'.", fullName);
								Logger.LoggerHelper.log(Logger.SeverityType.ERROR, errorText);
							}
						}
					}
				}
				catch(NotSupportedException) {
				}
			}

			return application != null;
		}

		public VALApplication createApplication(string appPath, string tplPath) {
			if(appPath == null) {
				throw new ArgumentNullException(nameof(appPath));
			}
			if(tplPath == null) {
				throw new ArgumentNullException(nameof(tplPath));
			}
			// Throws ApplicationNotFoundException if the template does not exist, before anything
			// is created.
			VALApplication template = getApplication(tplPath);

			VALApplication application = createApplication(appPath, template);
			application.applicationFactory = this;
			if(!m_backApplications.Contains(application)) {
				m_backApplications.Add(application);
				this.Trace().Format(TraceLevel.Verbose, "VALApplication '{0}' created in controller '{1}'", application.path?.logicalFullPath, this.Controller?.Name);
			}
			return application;
		}

		/// <summary>
		/// Order matters: the application leaves the collection before handlers run, and is
		/// disposed only after they return, so handlers can still read it.
		/// </summary>
		public void closeApplication(VALApplication application) {
			// A null application, or one without a path, throws here before anything changes.
			m_backApplications.Remove(application.path.fullPath);
			this.Trace().Format(TraceLevel.Verbose, "VALApplication '{0}' closed in controller '{1}'", application.path?.logicalFullPath, this.Controller?.Name);
			onClosed(new LoadingApplicationEventArgs(application.path.fullPath));
			application.Dispose();
		}

		private void onClosed(LoadingApplicationEventArgs e) {
			m_evOnClosed?.Invoke(this, e);
		}

		private class ApplicationCollection : ObservableKeyedCollection<string, VALApplication> {
			public ApplicationCollection(StringComparer comparer) : base(comparer) {
			}
			/// <summary>
			/// The key is read from the item's path, so an item whose fullPath changes while in the
			/// collection no longer matches its key.
			/// </summary>
			protected override string GetKeyForItem(VALApplication item) => item.path.fullPath;
		}
	}
}
