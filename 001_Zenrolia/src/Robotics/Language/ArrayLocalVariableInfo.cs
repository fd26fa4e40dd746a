/*
 * Records the dimension sizes of an array local variable, checks them on construction and compares
 * them element by element for equality. The setter raises PropertyChanged through the base class
 * only when the new sizes differ in length or in any element. Clone builds a fresh instance
 * through the constructor, so the clone gets its own array.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;

namespace Zenrolia.Robotics.Language
{
	/// <summary>
	/// Additional information for local variables which are arrays.
	/// </summary>
	[Serializable]
	public sealed class ArrayLocalVariableInfo : LocalVariableInfo, IEquatable<ArrayLocalVariableInfo>
	{
		int[] m_sizes;

		/// <summary>
		/// Constructor.
		/// </summary>
		/// <param name="x_sizes">An array containing the sizes of each dimension of the array.</param>
		public ArrayLocalVariableInfo(IList<int> x_sizes) {
			// Every dimension must be at least 1; for {3, 0} the loop throws on the second entry
			// and reports 0 as the actual value.
			if (x_sizes == null)
				throw new ArgumentNullException(nameof(x_sizes));

			// range if checks
			if (x_sizes.Count < 1)
				throw new ArgumentException("There must be 1 or more dimensions in the array.", nameof(x_sizes));
			for (int i = 0; i < x_sizes.Count; ++i)
				if (x_sizes[i] < 1)
					throw new ArgumentOutOfRangeException(nameof(x_sizes), x_sizes[i], "The size of each dimension must be at least 1.");

			// Copying means later edits to the caller's list do not change this instance.
			m_sizes = x_sizes.ToArray();
		}

		/// <summary>
		/// An integer array the length of the number of dimensions containing the sizes of each dimension of the array.
		/// </summary>
		public int[] sizes {
			get { return m_sizes; }
			set {
				// Compares contents rather than references, so assigning a new array {2, 3} over
				// {2, 3} raises no notification.
				bool same = m_sizeComparer.Equals(m_sizes, value);
				if (!same) {
					m_sizes = value;
					onPropertyChanged(new PropertyChangedEventArgs(nameof(sizes)));
				}
			}
		}
		private static readonly SizeEqualityComparer m_sizeComparer = new SizeEqualityComparer();
		private sealed class SizeEqualityComparer : EqualityComparer<int[]>
		{
			public override bool Equals(int[] x, int[] y) {
				bool result = x.Length == y.Length;
				for (int i = 0; result && i < x.Length; ++i)
					result = x[i] == y[i];
				return result;
			}
			/// <summary>
			/// XORs the elements onto a fixed seed, so element order does not affect the hash: {2,
			/// 3} and {3, 2} hash alike.
			/// </summary>
			public override int GetHashCode(int[] obj) {
				int result = 14593280;
				for (int i = 0; i < obj.Length; ++i)
					result ^= obj[i];
				return result;
			}
		}

		public override int GetHashCode() {
			return 1;
		}
		public override bool Equals(object x_obj) {
			return Equals(x_obj as ArrayLocalVariableInfo);
		}
		public bool Equals(ArrayLocalVariableInfo x_other) {
			bool result = ReferenceEquals(this, x_other);
			// A different length never matches. Otherwise the loop stops at the first differing
			// element, so {2, 3} against {2, 4} fails at index 1.
			if (!result && (object)x_other != null && sizes.Length == x_other.sizes.Length) {
				result = true;
				for (int i = 0; result && i < sizes.Length; ++i)
					result = sizes[i] == x_other.sizes[i];
			}
			return result;
		}
		public static bool operator ==(ArrayLocalVariableInfo x_i1, ArrayLocalVariableInfo x_i2) {
			// When the left side is null, the result is true only if the right side is also null.
			bool result = x_i1?.Equals(x_i2) ?? (object)x_i2 == null;
			return result;
		}
		public static bool operator !=(ArrayLocalVariableInfo x_i1, ArrayLocalVariableInfo x_t2) {
			bool result = !x_i1?.Equals(x_t2) ?? (object)x_t2 != null;
			return result;
		}
		protected override bool Equals(LocalVariableInfo x_other) {
			return Equals(x_other as ArrayLocalVariableInfo);
		}
		public override LocalVariableInfo Clone() {
			return new ArrayLocalVariableInfo(sizes.ToArray());
		}
	}
}
