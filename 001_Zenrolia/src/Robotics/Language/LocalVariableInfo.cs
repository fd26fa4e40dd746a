/*
 * Base for per-variable information: subclasses supply equality and cloning, while this class
 * routes object equality, the operators and the interface methods to the protected abstract Equals
 * and Clone. It also owns the PropertyChanged event that subclasses raise through
 * onPropertyChanged. A shared empty instance stands for variables with no extra information.
 */
using System;
using System.ComponentModel;

namespace Zenrolia.Robotics.Language
{
	/// <summary>
	/// Common data for all local variables within a <see cref="Program"/>.
	/// </summary>
	/// <remarks>Only information about the shape of an array is stored.</remarks>
	[Serializable]
	public abstract class LocalVariableInfo :
		INotifyPropertyChanged , IEquatable<LocalVariableInfo>, ICloneable
	{
		#region Singleton
		[Serializable]
		private sealed class EmptyLocalVariableInfo : LocalVariableInfo
		{
			public override int GetHashCode() {
				return 0;
			}
			public override bool Equals(object x_obj) {
				return Equals(x_obj as EmptyLocalVariableInfo);
			}
			protected override bool Equals(LocalVariableInfo x_other) {
				// Matching by type rather than by reference keeps a deserialized copy of the empty
				// instance equal to empty.
				return x_other is EmptyLocalVariableInfo;
			}
			public override LocalVariableInfo Clone() {
				// The instance holds no state, so the shared instance is returned instead of a
				// copy.
				return this;
			}
		}
		private static readonly EmptyLocalVariableInfo m_empty = new EmptyLocalVariableInfo();
		/// <summary>
		/// Singleton instance
		/// </summary>
		public static LocalVariableInfo empty { get { return m_empty; } }
		#endregion

		/// <summary>
		/// Handlers are not serialized, so a deserialized instance starts with no subscribers.
		/// </summary>
		[NonSerialized]
		private PropertyChangedEventHandler m_fieldReflectionWorkaround_PropertyChanged;
		/// <summary>
		/// Invoked when a property changes.
		/// </summary>
		public event PropertyChangedEventHandler PropertyChanged {
			add { m_fieldReflectionWorkaround_PropertyChanged += value; }
			remove { m_fieldReflectionWorkaround_PropertyChanged -= value; }
		}
		/// <summary>
		/// Raises <see cref="PropertyChanged"/>. Can be overriden by subclasses if needed.
		/// </summary>
		/// <param name="x_e">The arguments</param>
		protected virtual void onPropertyChanged(PropertyChangedEventArgs x_e) {
			// Does nothing when no handler is subscribed.
			m_fieldReflectionWorkaround_PropertyChanged?.Invoke(this, x_e);
		}

		public override bool Equals(object x_obj) {
			return Equals(x_obj as LocalVariableInfo);
		}
		public override int GetHashCode() {
			return base.GetHashCode();
		}

		public static bool operator ==(LocalVariableInfo x_i1, LocalVariableInfo x_i2) {
			bool result = x_i1?.Equals(x_i2) ?? (object)x_i2 == null;
			return result;
		}
		public static bool operator !=(LocalVariableInfo x_i1, LocalVariableInfo x_t2) {
			bool result = !x_i1?.Equals(x_t2) ?? (object)x_t2 != null;
			return result;
		}

		/// <summary>
		/// Implemented explicitly so that calls through IEquatable reach the protected abstract
		/// overload each subclass defines.
		/// </summary>
		bool IEquatable<LocalVariableInfo>.Equals(LocalVariableInfo x_other) {
			return Equals(x_other);
		}
		protected abstract bool Equals(LocalVariableInfo x_other);

		object ICloneable.Clone() {
			return Clone();
		}
		public abstract LocalVariableInfo Clone();
	}
}
