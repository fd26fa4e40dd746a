using System;
using System.ComponentModel;
using Zenrolia.Robotics.Language.Serialization;
using Zenrolia.Robotics.Language.Types;
using Zenrolia.Robotics.Language.Values;

#nullable enable

namespace Zenrolia.Robotics.Language
{
	/// <summary>
	/// Imported value that mirrors a library value under a library-prefixed identifier and follows
	/// its key changes.
	/// </summary>
	[Serializable]
	public sealed class ExternValue : Value, IExternValue
	{
		private readonly Value m_value;

		public Value originalValue => m_value;

		internal ExternValue(VALLibrary x_library, Value x_value)
			: base(x_value.Type)
		{
			m_value = x_value;

			// Requires the original to have a ValueIdentifier; the cast throws otherwise.
			ValueIdentifier instance = (ValueIdentifier)x_value.Identifier!;

			instance.PropertyChanged += OnIdentifierPropertyChanged;
			// Copies the current key once; updates come from the handler below.
			Identifier = new ValueIdentifier(new ExternIdentifier(x_library, instance.baseIdentifier), instance.key);
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing) {
				// Unsubscribes so the original value no longer references this mirror.
				m_value.Identifier.PropertyChanged -= OnIdentifierPropertyChanged;
			}

			base.Dispose(disposing);
		}

		/// <summary>
		/// The values live in the library's data, so reading into the mirror reads into the
		/// original.
		/// </summary>
		protected override void Load(DataDeserializationContext context)
		{
			m_value.Deserialize(context);
		}

		public override Value? Clone()
		{
			return m_value.Clone();
		}

		private void OnIdentifierPropertyChanged(object? x_sender, PropertyChangedEventArgs x_e)
		{
			if (x_e.PropertyName == "Key") {
				((ValueIdentifier)Identifier).key = ((ValueIdentifier)m_value.Identifier).key;
			}
		}

		public override void Accept(IValueVisitor x_visitor)
		{
			x_visitor.Visit(this);
		}
	}
}
