using Zenrolia.Robotics.Language.Types;
using Zenrolia.Robotics.Properties;
using System;
using System.Text;
using System.Xml.Linq;
using System.Xml.Schema;

namespace Zenrolia.Robotics.Language.Serialization
{
	/// <summary>
	/// Database context that allow serialisation in version 0.
	/// </summary>
	public sealed class DataSerializationContextV0 : DataSerializationContext
	{
		/// <summary>
		/// Attribute that holds the size of an I/O array; ArrayCollection.save writes it.
		/// </summary>
		public const string SizeName = "dimension";

		/// <summary>
		/// Current context
		/// </summary>
		private DataContextV0 context_;

		/// <summary>
		/// Current element
		/// </summary>
		private XElement current_;

		/// <summary>
		/// Initializes a new instance of the <see cref="DataSerializationContextV0"/> class.
		/// </summary>
		/// <param name="x_encoding">The encoding.</param>
		/// <param name="x_types">The types.</param>
		/// <param name="x_application">The application.</param>
		public DataSerializationContextV0(Encoding x_encoding, TypeCollection x_types, VALApplication x_application) : base(DataFormat.DATA_V0, x_encoding, x_application)
		{
			if (x_types == null)
			{
				throw new ArgumentNullException("x_types");
			}

			this.context_ = new DataContextV0(x_types);
		}

		/// <summary>
		/// x_add attaches the new element under the parent's current element; with false, or when
		/// the parent has no element yet, the caller places it.
		/// </summary>
		internal DataSerializationContextV0(DataSerializationContextV0 x_context, XElement x_element, bool x_add) : base(x_context)
		{
			if (x_element == null)
			{
				throw new ArgumentNullException("x_element");
			}

			// The type maps are shared with the parent and not rebuilt per element.
			this.context_ = x_context.context;
			this.current_ = x_element;
			if (x_context.current != null && x_add)
			{
				// Appending here keeps output order the same as the order child contexts are
				// created.
				x_context.current.Add(this.current_);
			}
		}

		/// <summary>
		/// Gets the type collection.
		/// </summary>
		/// <value>
		/// Value of type collection.
		/// </value>
		public override TypeCollection types
		{
			get
			{
				return this.context_.types;
			}
		}

		/// <summary>
		/// Gets the current element.
		/// </summary>
		/// <value>
		/// Value of element.
		/// </value>
		internal XElement current
		{
			get
			{
				return this.current_;
			}
		}

		/// <summary>
		/// Gets the context of 5.50 and earlier format specifications
		/// </summary>
		/// <value>
		/// Value of context.
		/// </value>
		internal DataContextV0 context
		{
			get
			{
				return this.context_;
			}
		}
	}
}
