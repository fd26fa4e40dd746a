namespace Zenrolia.Robotics.Language.Serialization
{
	using System.Xml.Linq;
	using Zenrolia.Robotics.Properties;

	/// <summary>
	/// Provide data for library save events.
	/// </summary>
	public class LibrarySaveContext
	{
		/// <summary>
		/// The root element
		/// </summary>
		private XElement _element;

		/// <summary>
		/// The application format
		/// </summary>
		private ApplicationFormat _format;

		/// <summary>
		/// Gets the element currently being written.
		/// </summary>
		public XElement element
		{
			get
			{
				return this._element;
			}
		}

		/// <summary>
		/// Gets the application format used in save operation.
		/// </summary>
		public ApplicationFormat format
		{
			get
			{
				return this._format;
			}
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="LibrarySaveContext" /> class.
		/// </summary>
		/// <param name="x_format">Application format.</param>
		/// <param name="x_element">Xml element that root future data context.</param>
		public LibrarySaveContext(ApplicationFormat x_format, XElement x_element)
		{
			// No null check; a null element is stored as given.
			this._element = x_element;
			this._format = x_format;
		}
	}
}
