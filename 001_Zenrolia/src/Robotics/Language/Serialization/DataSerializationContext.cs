namespace Zenrolia.Robotics.Language.Serialization
{
	using System;
	using System.Text;
	using Zenrolia.Robotics.Language.Types;
	using Zenrolia.Robotics.Properties;

	/// <summary>
	/// Manage the data serialization context
	/// </summary>
	public abstract class DataSerializationContext
	{
		/// <summary>
		/// The string encoding
		/// </summary>
		private Encoding encoding_;

		/// <summary>
		/// The application
		/// </summary>
		private VALApplication application_;

		/// <summary>
		/// The version
		/// </summary>
		private DataFormat version_;

		/// <summary>
		/// The reason
		/// </summary>
		private DataSerializationReason reason_;

		/// <summary>
		/// Gets or sets the reason.
		/// </summary>
		/// <value>
		/// The reason.
		/// </value>
		public DataSerializationReason reason
		{
			get
			{
				return this.reason_;
			}
			set
			{
				this.reason_ = value;
			}
		}

		/// <summary>
		/// Gets the application.
		/// </summary>
		/// <value>
		/// The application.
		/// </value>
		public VALApplication application
		{
			get
			{
				return this.application_;
			}
		}

		/// <summary>
		/// Gets the format.
		/// </summary>
		/// <value>
		/// The format.
		/// </value>
		internal DataFormat format
		{
			get
			{
				return this.version_;
			}
		}

		/// <summary>
		/// Gets the encoding.
		/// </summary>
		/// <value>
		/// The encoding.
		/// </value>
		public Encoding encoding
		{
			get
			{
				return this.encoding_;
			}
			set
			{
				this.encoding_ = value;
			}
		}

		/// <summary>
		/// Gets the type collection.
		/// </summary>
		/// <value>
		/// The type collection.
		/// </value>
		public abstract TypeCollection types { get; }

		/// <summary>
		/// Initializes a new instance of the <see cref="DataSerializationContext"/> class.
		/// </summary>
		/// <param name="x_version">The version.</param>
		/// <param name="x_encoding">The encoding.</param>
		/// <param name="x_app">The application.</param>
		/// <exception cref="System.ArgumentNullException">x_encoding</exception>
		protected DataSerializationContext(DataFormat x_version, Encoding x_encoding, VALApplication x_app)
		{
			if (x_encoding == null)
			{
				throw new ArgumentNullException("x_encoding");
			}

			this.version_ = x_version;
			// Defaults to SAVE; a copied context takes the source reason instead.
			this.reason_ = DataSerializationReason.SAVE;
			this.encoding_ = x_encoding;
			this.application_ = x_app;
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="DataSerializationContext"/> class that
		/// is a copy of <paramref name="x_serializationContext"/>.
		/// </summary>
		/// <param name="x_serializationContext">The serialization context.</param>
		protected DataSerializationContext(DataSerializationContext x_serializationContext) : this(x_serializationContext.format, x_serializationContext.encoding, x_serializationContext.application)
		{
			// Reason is not a constructor argument, so it is copied after the chained call.
			this.reason_ = x_serializationContext.reason;
		}
	}
}
