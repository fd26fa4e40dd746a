using System;
using System.ComponentModel;
using System.Diagnostics;

namespace Zenrolia.Robotics.Language {
	[DebuggerDisplay("Version = {version}, StackSize = {stackSize}, MillimeterUnit = {millimeterUnit}")]
	[Serializable]
	public class VALApplicationProperties : INotifyPropertyChanged {
		[field: NonSerialized]
		public event PropertyChangedEventHandler PropertyChanged;

		/// <summary>
		/// Setter bounds, inclusive: 1000 up to Int32.MaxValue, so the value always fits an int.
		/// </summary>
		public const long MinStackSize = 1000L;
		public const long MaxStackSize = 2147483647L;

		SrcVersion m_version;
		long m_stackSize;
		bool m_millimeterUnit;

		public SrcVersion version {
			set {
				if(value != m_version) {
					m_version = value;
					onPropertyChanged(new PropertyChangedEventArgs("version"));
				}
			}
			get {
				return m_version;
			}
		}
		public long stackSize {
			set {
				long old = m_stackSize;
				long newVal = value;
				if(old != newVal) {
					// Checked only when the value changes; assigning the current value, even out
					// of range, is silently accepted.
					if((newVal < MinStackSize) || (newVal > MaxStackSize)) {
						string errorText = TranslationManager.Translate("The stack size must be between {0} and {1} bytes", VALApplicationProperties.MinStackSize, VALApplicationProperties.MaxStackSize);
						throw new ArgumentOutOfRangeException("value", value, errorText);
					}

					m_stackSize = value;
					onPropertyChanged(new PropertyChangedEventArgs("stackSize"));
				}
			}
			get {
				return m_stackSize;
			}
		}
		public bool millimeterUnit {
			set {
				bool old = m_millimeterUnit;
				bool newVal = value;
				if(old != newVal) {
					m_millimeterUnit = value;
					onPropertyChanged(new PropertyChangedEventArgs("millimeterUnit"));
				}
			}
			get {
				return m_millimeterUnit;
			}
		}

		/// <summary>
		/// The constructor stores stackSize without the range check, so an instance can hold a
		/// value outside the bounds.
		/// </summary>
		public VALApplicationProperties(SrcVersion version, long stackSize, bool millimeterUnit) {
			m_version = version;
			m_stackSize = stackSize;
			m_millimeterUnit = millimeterUnit;
		}

		protected virtual void onPropertyChanged(PropertyChangedEventArgs x_e) {
			// Raised only on a real change, with the property name as it is spelled in this class.
			PropertyChanged?.Invoke(this, x_e);
		}
	}
}
