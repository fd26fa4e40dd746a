using Zenrolia.Robotics.Language;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Globalization;
using System.Linq;

namespace Zenrolia.Robotics.Language
{
	/// <summary>	An 1D array key. </summary>
	[Serializable]
	public sealed class ArrayKey : Key, System.IComparable<ArrayKey>
	{
		/// <summary>	Key indexes as read-only collection. </summary>
		/// <value>	The Index collection. </value>
		public ReadOnlyCollection<int> indexes
		{
			get
			{
				if (m_roIndexes == null)
				{
					m_roIndexes = new ReadOnlyCollection<int>(m_indexes);
				}
				return m_roIndexes;
			}
		}

		#region Constructor

		private readonly int[] m_indexes;

		private ReadOnlyCollection<int> m_roIndexes;

		private string m_text;

		/// <summary>	The Array key. </summary>
		/// <param name="x_indexes">	The x indexes. </param>
		public ArrayKey(IList<int> x_indexes)
		{
			m_indexes = x_indexes.ToArray();
		}

		#endregion Constructor

		#region Overrides

		public override string ToString()
		{
			if (m_text == null)
			{
				m_text = string.Join(",", Array.ConvertAll(m_indexes, index => index.ToString(CultureInfo.InvariantCulture)));
			}
			return m_text;
		}

		#endregion Overrides

		#region Key Members

		protected override int CompareTo(Key x_key)
		{
			ArrayKey x_key2 = x_key as ArrayKey;
			return (x_key2 != null) ? this.CompareTo(x_key2) : -1;
		}

		/// <summary>	Compare two array keys. </summary>
		/// <param name="x_key">	The x key to compare to this object. </param>
		public int CompareTo(ArrayKey x_key)
		{
			int num = 0;
			for (int i = 0; i < m_indexes.Length; i++)
			{
				num = m_indexes[i].CompareTo(x_key.m_indexes[i]);
				if (num != 0)
				{
					break;
				}
			}
			return num;
		}

		/// <summary>	Determines whether the specified <see cref="ArrayKey" /> are equal to this instance. </summary>
		public override bool Equals(object x_object)
		{
			return ((IComparable)this).CompareTo(x_object) == 0;
		}

		/// <summary>	Returns a hash code for this instance. </summary>
		public override int GetHashCode()
		{
			int num = m_indexes[0];
			for (int indexNdx = 1; indexNdx < m_indexes.Length; indexNdx++)
			{
				num ^= m_indexes[indexNdx];
			}
			return num;
		}

		#endregion Key Members
	}
}
