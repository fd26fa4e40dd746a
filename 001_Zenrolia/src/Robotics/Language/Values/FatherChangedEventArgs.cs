using System;
using System.ComponentModel;
using Zenrolia.Robotics.Language.Types;

namespace Zenrolia.Robotics.Language.Values
{
	/// <summary>
	/// Event arguments for the <see cref="SystemObject.PropertyChanged"/> event.
	/// </summary>
	[Serializable]
	public class FatherChangedEventArgs : PropertyChangedEventArgs
	{
		#region Properties

		private readonly Father m_oldFather;
		private readonly string m_oldFatherId;

		/// <summary>
		/// Gets the old father.
		/// </summary>
		/// <value>The old father.</value>
		public Father oldFather
		{
			get
			{
				return m_oldFather;
			}
		}

		/// <summary>
		/// Gets the old father id.
		/// </summary>
		/// <value>The old father id.</value>
		public string oldFatherId
		{
			get
			{
				return m_oldFatherId;
			}
		}

		#endregion

		/// <summary>
		/// Initializes a new instance of the <see cref="FatherChangedEventArgs" /> class.
		/// </summary>
		/// <param name="x_oldFather">The old father.</param>
		/// <param name="x_oldFatherId">The old father id.</param>
		public FatherChangedEventArgs(Father x_oldFather, string x_oldFatherId)
			: base(Values.ChangedEventArgs.FatherChanged)
		{
			// Both values are captured before the change; the id is empty when there was no father
			// and no pending loaded id.
			m_oldFather = x_oldFather;
			m_oldFatherId = x_oldFatherId;
		}
	}
}
