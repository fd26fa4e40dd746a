using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Linq;
using System.Reactive.Linq;
using System.Security.Permissions;

using DynamicData.Binding;

namespace Zenrolia.Robotics.Language
{
	/// <summary>
	/// Collection of <see cref="VALLibrary"/>
	/// </summary>
	[Serializable]
	public sealed class VALLibraryCollection : ObservableCollectionExtended<VALLibrary>
	{
		/// <summary>
		/// Held weakly so a collection does not keep its owning application alive; Application
		/// reads null once it is collected.
		/// </summary>
		private WeakReference m_refApplication;

		public VALApplication Application
		{
			get => (VALApplication)m_refApplication?.Target;

			internal set
			{
				// Setting the same owner again is a no-op.
				if (m_refApplication != null && m_refApplication.Target == (object)value)
					return;

				// An owner can be assigned once; switching to a different non-null owner throws.
				// Setting null always replaces the reference.
				if (m_refApplication != null && value != null)
					throw new NotSupportedException();

				m_refApplication = new WeakReference(value);
			}
		}

		public VALLibraryCollection() => Init();

		/// <summary>
		/// Items passed in are adopted at once because no change events fire for them.
		/// </summary>
		public VALLibraryCollection(IEnumerable<VALLibrary> libraries) : base(libraries ?? throw new ArgumentNullException(nameof(libraries)))
		{
			foreach (VALLibrary library in Items)
				library.libraries = this;

			Init();
		}

		private void Init()
		{
			// Both handlers share one event stream; each handles a Reset and one side of a change,
			// so together they clear removed items and claim added ones.
			IObservable<NotifyCollectionChangedEventArgs> events = this.ObserveCollectionChanges().Select(pattern => pattern.EventArgs);
			events.Subscribe(OnCollectionChanged_Reset);
			events.Subscribe(OnCollectionChanged_NewItems);
		}

		/// <summary>
		/// Names are compared with ordinal string equality, so the match is case-sensitive.
		/// </summary>
		public bool Contains(string name) => name == null ? throw new ArgumentNullException(nameof(name)) : this.Any((VALLibrary library) => Equals(library.name, name));

		public VALLibrary GetByName(string name) => name == null ? throw new ArgumentNullException(nameof(name)) : this.FirstOrDefault((VALLibrary library) => Equals(library.name, name));

		/// <summary>
		/// Gives the identifier under which the application of this collection sees a value of
		/// another application: the value behind a library of that application, when its data is
		/// public there; otherwise null.
		/// </summary>
		public ValueIdentifier getValueIdentifierBySource(ValueIdentifier source)
		{
			if (source == null)
				throw new ArgumentNullException(nameof(source));

			VALLibrary library = this.FirstOrDefault(l => l.tryGetApplication(out VALApplication app) && app == source.Application);
			if (library == null || source.data == null || !library.ContainsData(source.data.name))
				return null;

			return new ValueIdentifier(new ExternIdentifier(library, source.baseIdentifier), source.key);
		}

		/// <summary>
		/// The owning application checks a library before it enters, so a refused one does not
		/// stay.
		/// </summary>
		protected override void InsertItem(int index, VALLibrary item)
		{
			Application?.library_AddLibrary(item);
			base.InsertItem(index, item);
		}

		protected override void SetItem(int index, VALLibrary item)
		{
			Application?.library_AddLibrary(item);
			base.SetItem(index, item);
		}

		private void OnCollectionChanged_Reset(NotifyCollectionChangedEventArgs args)
		{
			// On Reset Items already holds the new contents, so this loop clears them and the
			// other handler sets them back to this collection.
			if (args.Action == NotifyCollectionChangedAction.Reset)
				foreach (VALLibrary library in Items)
					library.libraries = null;

			if (args.NewItems != null)
				foreach (VALLibrary library in args.NewItems)
					library.libraries = this;
		}

		private void OnCollectionChanged_NewItems(NotifyCollectionChangedEventArgs args)
		{
			if (args.Action == NotifyCollectionChangedAction.Reset)
				foreach (VALLibrary library in Items)
					library.libraries = this;

			// Removed and replaced items lose their link to this collection.
			if (args.OldItems != null && args.Action != NotifyCollectionChangedAction.Move)
				foreach (VALLibrary library in args.OldItems)
					library.libraries = null;
		}
	}
}
