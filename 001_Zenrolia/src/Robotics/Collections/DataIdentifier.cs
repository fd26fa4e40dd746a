using System;
using System.ComponentModel;
using Zenrolia.ComponentModel;

namespace Zenrolia.Robotics.Language
{
	/// <summary>
	/// Identifier of the collection of a global variable: it is named after the variable and
	/// belongs to the application of the variable's database.
	/// </summary>
	[Serializable]
	public sealed class DataIdentifier : CollectionIdentifier
	{
		private readonly GlobalData m_data;

		/// <summary>
		/// Creates the identifier of the collection held by x_data.
		/// </summary>
		public DataIdentifier(GlobalData x_data)
			: base(x_data?.collection)
		{
			m_data = x_data ?? throw new ArgumentNullException("x_data");
			m_data.PropertyChanged += OnDataPropertyChanged;
		}

		public override string Name
		{
			get { return m_data.name; }
		}

		public override GlobalData data
		{
			get { return m_data; }
		}

		public override VALApplication Application
		{
			get { return m_data.database?.application; }
		}

		/// <summary>
		/// A rename of the variable renames the collection; moving it to another database may
		/// change its application.
		/// </summary>
		private void OnDataPropertyChanged(object sender, PropertyChangedEventArgs e)
		{
			switch (e.PropertyName)
			{
				case "name":
					this.RaisePropertyChanged(() => Name);
					break;
				case "database":
					this.RaisePropertyChanged(() => Application);
					break;
			}
		}

		public override void Accept(IIdentifierVisitor visitor)
		{
			if (visitor == null)
				throw new ArgumentNullException("visitor");

			visitor.Visit(this);
		}
	}
}
