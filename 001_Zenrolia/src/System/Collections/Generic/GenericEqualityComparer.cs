namespace System.Collections.Generic
{
	/// <summary>
	/// Equality comparer built from a key selector, a comparison delegate, or both; keys travel as
	/// object, so the delegates cast back to TKey.
	/// </summary>
	public class GenericEqualityComparer<T> : EqualityComparer<T>
	{
		readonly Func<T, object> _selector;
		readonly Func<object, object, bool> _comparer;

		GenericEqualityComparer(Func<object, object, bool> comparer, Func<T, object> selector = null)
		{
			_selector = selector;
			_comparer = comparer;
		}

		Func<T, object> Selector => _selector;
		Func<object, object, bool> Compare => _comparer;

		public static EqualityComparer<T> Create<TKey>(Func<T, TKey> selector, Func<TKey, TKey, bool> compare)
		{
			if (selector == null)
				throw new ArgumentNullException("selector");
			if (compare == null)
				throw new ArgumentNullException("compare");
			return new GenericEqualityComparer<T>(
				(left, right) => compare((TKey)left, (TKey)right),
				t => selector(t)
			);
		}

		public static EqualityComparer<T> Create<TKey>(Func<T, TKey> selector)
		{
			if (selector == null) throw new ArgumentNullException("selector");
			// Object.Equals handles null keys and boxed value types, so two boxed equal keys
			// compare equal.
			return new GenericEqualityComparer<T>(Object.Equals, t => selector(t));
		}

		public static EqualityComparer<T> Create<TKey>(Func<TKey, TKey, bool> compare)
		{
			if (compare == null) throw new ArgumentNullException("compare");
			return new GenericEqualityComparer<T>((left, right) => compare((TKey)left, (TKey)right));
		}

		/// <summary>
		/// Two nulls are equal and a single null is unequal before any selector or comparison
		/// delegate runs, so neither delegate ever sees a null argument.
		/// </summary>
		public override bool Equals(T x, T y)
		{
			if (x == null && y == null)
				return true;
			if (x == null || y == null)
				return false;
			if (Selector != null)
				return Compare(Selector(x), Selector(y));
			return Compare(x, y);
		}

		/// <summary>
		/// The hash uses the selected key, or the object itself when there is no selector; with a custom
		/// comparison delegate every item shares one hash, since that delegate's notion of equality is unknown.
		/// </summary>
		public override int GetHashCode(T obj)
		{
			if (Compare != (Func<object, object, bool>)Object.Equals)
				return 0;
			if (Selector != null)
				return Selector(obj)?.GetHashCode() ?? 0;
			return obj.GetHashCode();
		}
	}
}
