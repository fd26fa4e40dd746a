using System;
using System.Collections;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Linq;
using Zenrolia.Robotics.Language.Serialization;
using Zenrolia.Robotics.Language.Values;

#nullable enable

namespace Zenrolia.Robotics.Language
{
	/// <summary>
	/// Mirrors a structure from a library so the importing program sees it under an identifier
	/// prefixed with the library, while key changes on the original are copied here.
	/// </summary>
	[Serializable]
	public sealed class ExternFather : Father, IExternValue
	{
		private readonly Father m_value;
		/// <summary>
		/// Held weakly so this mirror does not keep the library alive; library returns null once it
		/// is collected.
		/// </summary>
		private readonly WeakReference m_refLibrary;

		public VALLibrary? library
		{
			get
			{
				if (m_refLibrary is null)
					return null;
				return (VALLibrary)m_refLibrary.Target;
			}
		}

		public Father originalValue => m_value;

		internal ExternFather(VALLibrary? x_library, Father x_value) : base(x_value)
		{
			if (x_library is null)
				throw new ArgumentNullException("library");

			m_value = x_value;
			m_refLibrary = new WeakReference(x_library);

			// Assumes the original carries a ValueIdentifier; any other identifier type makes this
			// cast throw.
			ValueIdentifier instance = (ValueIdentifier)x_value.Identifier;

			instance.PropertyChanged += OnIdentifierPropertyChanged;
			// The new identifier wraps the original base identifier in the library's name and
			// copies its current key; later key changes arrive through
			// OnIdentifierPropertyChanged.
			Identifier = new ValueIdentifier(new ExternIdentifier(x_library, instance.baseIdentifier), instance.key);
			// When the original is destroyed the mirror destroys itself, so it never outlives its
			// source.
			x_value.destroyed += OnTargetDestroyed;
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				// Detaches from both events the constructor subscribed to, so the original no
				// longer holds this mirror through its handlers.
				m_value.Identifier.PropertyChanged -= OnIdentifierPropertyChanged;
				m_value.destroyed -= OnTargetDestroyed;
			}

			base.Dispose(disposing);
		}

		private void OnTargetDestroyed(object? sender, EventArgs e)
		{
			Destroy();
		}

		public override Value? Clone()
		{
			return originalValue?.Clone();
		}

		protected override void OnChildrenChanged(NotifyCollectionChangedEventArgs x_e)
		{
			// Children added here are wrapped as ExternChild and added to the original's children.
			void modify(IList list)
			{
				foreach (Child child in list)
				{
					var modified = onTransform(child);
					originalValue.ChildrenCore.Add(modified);
				}
			}
			void delete(IList list)
			{
				foreach (Child child in list)
				{
					// Finds the wrapper whose original is the removed child by reference; if none
					// matches, Remove receives null.
					ExternChild? external = originalValue.ChildrenCore.OfType<ExternChild>().FirstOrDefault(a => ReferenceEquals(a.original, child));
					originalValue.ChildrenCore.Remove(external);
				}
			}

			// The base handler runs before the original's children are updated.
			base.OnChildrenChanged(x_e);

			if (x_e.NewItems != null)
				modify(x_e.NewItems);

			if (x_e.OldItems != null)
				delete(x_e.OldItems);
		}

		private Child onTransform(Child source)
		{
			return new ExternChild(library!, source);
		}

		public override void accept(IFatherVisitor x_visitor)
		{
			x_visitor.Visit(this);
		}

		private void OnIdentifierPropertyChanged(object? sender, PropertyChangedEventArgs e)
		{
			// Only key changes are copied; the library-prefixed base identifier stays as it was
			// built.
			if (e.PropertyName == "Key")
				((ValueIdentifier)Identifier).key = ((ValueIdentifier)originalValue.Identifier).key;
		}

		Value IExternValue.originalValue => originalValue;
	}
}
