namespace Zenrolia.Robotics.Language.Serialization
{
	using System;
	using System.Collections.ObjectModel;
	using System.Linq;

	/// <summary>
	/// Raised when a data file cannot be read; it carries every error that was found.
	/// </summary>
	[Serializable]
	public class SerializationException : Exception
	{
		/// <summary>
		/// The errors found.
		/// </summary>
		private readonly SerialisationError[] errors_;

		/// <summary>
		/// Initializes a new instance of the <see cref="SerializationException"/> class.
		/// </summary>
		/// <param name="x_errors">The errors found.</param>
		public SerializationException(SerialisationError[] x_errors) : this(null, x_errors)
		{
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="SerializationException"/> class.
		/// </summary>
		/// <param name="x_inner">The exception that caused the failure.</param>
		/// <param name="x_errors">The errors found.</param>
		public SerializationException(Exception x_inner, SerialisationError[] x_errors)
			: base(string.Join(Environment.NewLine, (x_errors ?? new SerialisationError[0]).Select(e => e.ToString())), x_inner)
		{
			this.errors_ = x_errors ?? new SerialisationError[0];
		}

		/// <summary>
		/// Gets the errors found.
		/// </summary>
		public ReadOnlyCollection<SerialisationError> Errors
		{
			get
			{
				return new ReadOnlyCollection<SerialisationError>(this.errors_);
			}
		}
	}
}
