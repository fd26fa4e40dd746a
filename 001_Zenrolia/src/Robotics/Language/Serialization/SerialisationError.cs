namespace Zenrolia.Robotics.Language.Serialization
{
	using System.Globalization;

	/// <summary>
	/// One error found while reading a data file, with its position when it is known.
	/// </summary>
	public sealed class SerialisationError
	{
		/// <summary>
		/// Initializes a new instance of the <see cref="SerialisationError"/> class for an error
		/// without a position.
		/// </summary>
		/// <param name="x_message">The message.</param>
		/// <param name="x_file">The file in error.</param>
		public SerialisationError(string x_message, string x_file) : this(x_message, x_file, 0, 0)
		{
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="SerialisationError"/> class.
		/// </summary>
		/// <param name="x_message">The message; a {0} in it is replaced by the file.</param>
		/// <param name="x_file">The file in error.</param>
		/// <param name="x_line">The line, 0 when unknown.</param>
		/// <param name="x_column">The column, 0 when unknown.</param>
		public SerialisationError(string x_message, string x_file, int x_line, int x_column)
		{
			this.message = x_message;
			this.file = x_file;
			this.line = x_line;
			this.column = x_column;
		}

		/// <summary>
		/// Gets the message.
		/// </summary>
		public string message { get; private set; }

		/// <summary>
		/// Gets the file in error.
		/// </summary>
		public string file { get; private set; }

		/// <summary>
		/// Gets the line, 0 when unknown.
		/// </summary>
		public int line { get; private set; }

		/// <summary>
		/// Gets the column, 0 when unknown.
		/// </summary>
		public int column { get; private set; }

		/// <summary>
		/// Returns the message with the file put in place of {0}, followed by the position when it
		/// is known.
		/// </summary>
		public override string ToString()
		{
			string text = (this.message ?? string.Empty).Contains("{0}")
				? string.Format(CultureInfo.CurrentCulture, this.message, this.file)
				: string.Format(CultureInfo.CurrentCulture, "{0}: {1}", this.file, this.message);
			return this.line > 0
				? string.Format(CultureInfo.CurrentCulture, "{0} ({1},{2})", text, this.line, this.column)
				: text;
		}
	}
}
