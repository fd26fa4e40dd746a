using Zenrolia.Robotics.Properties;
using System.Text;

namespace Zenrolia.Robotics.Language.Serialization
{
	/// <summary>
	/// Utility class to save a complete program.
	/// </summary>
	public class ProgramSaveContext
	{
		/// <summary>
		/// Both values are stored as given, including null, and cannot change after construction.
		/// </summary>
		public ProgramFormat Format { get; }

		public Encoding Encoding { get; }

		/// <summary>
		/// Initializes a new instance of the <see cref="ProgramSaveContext" /> class.
		/// </summary>
		/// <param name="format">Program format.</param>
		/// <param name="encoding">Encoding of the program.</param>
		public ProgramSaveContext(ProgramFormat format, Encoding encoding)
		{
			Format = format;
			Encoding = encoding;
		}
	}
}
