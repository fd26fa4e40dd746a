using Zenrolia.IO.Path;
using Zenrolia.Robotics.Language.Serialization;
using Zenrolia.Robotics.Language.Types;
using Zenrolia.Robotics.Properties;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Xml;
using System.Xml.Linq;
using System.Xml.Schema;

namespace Zenrolia.Robotics.Language.Serialization
{
	/// <summary>
	/// Manage the data serialization context
	/// </summary>
	public abstract class DataDeserializationContext
	{
		/// <summary>
		/// The controller
		/// </summary>
		private IController controller_;

		/// <summary>
		/// The version
		/// </summary>
		private DataFormat version_;

		/// <summary>
		/// The application
		/// </summary>
		private WeakReference weakApplication_;

		/// <summary>
		/// The path
		/// </summary>
		private INodePath path_;

		/// <summary>
		/// The encoding
		/// </summary>
		private Encoding encoding_;

		/// <summary>
		/// The list of errors detected during the deserialisation.
		/// </summary>
		private List<SerialisationError> _errors;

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
		/// Gets the path.
		/// </summary>
		/// <value>
		/// The path.
		/// </value>
		public INodePath path
		{
			get
			{
				return this.path_;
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
				if (this.weakApplication_ != null)
				{
					// Target is null once the application has been collected, so callers must
					// null-check even when a non-null application was passed in.
					return (VALApplication)this.weakApplication_.Target;
				}

				return null;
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
		/// Gets the controller.
		/// </summary>
		/// <value>
		/// The controller.
		/// </value>
		public IController controller
		{
			get
			{
				return this.controller_;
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
		/// Initializes a new instance of the <see cref="DataDeserializationContext"/> class.
		/// </summary>
		/// <param name="x_version">The version.</param>
		/// <param name="x_controller">The controller.</param>
		/// <param name="x_app">The application.</param>
		/// <param name="x_path">The path.</param>
		protected DataDeserializationContext(DataFormat x_version, IController x_controller, VALApplication x_app, INodePath x_path)
		{
			this.controller_ = x_controller;
			this.version_ = x_version;
			// Held weakly so a long-lived context does not keep the application alive; a null
			// x_app is wrapped too and simply yields null.
			this.weakApplication_ = new WeakReference(x_app);
			this.path_ = x_path;
			// Each context owns its own error list, so a copied context starts with no errors.
			this._errors = new List<SerialisationError>();
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="DataDeserializationContext"/> class.
		/// </summary>
		/// <param name="x_context">The context.</param>
		protected DataDeserializationContext(DataDeserializationContext x_context) : this(x_context.format, x_context.controller, x_context.application, x_context.path)
		{
		}

		/// <summary>
		/// Gets or create the type for the given name, then add them to the types of application.
		/// </summary>
		/// <param name="x_name">The x_name.</param>
		/// <param name="x_type">Type of the x_.</param>
		/// <returns>True if the type was not found and has been created, false else.</returns>
		public bool searchType(string x_name, out RoboticsType x_type)
		{
			if (x_name == null)
			{
				throw new ArgumentNullException("x_name");
			}

			// Unknown names get a placeholder UnresolvedType that is also registered in the
			// application, so a second call with the same name returns the same instance and
			// false.
			var create = this.types.Contains(x_name) == false;
			if (create != false)
			{
				x_type = new UnresolvedType(x_name);
				this.types.Add(x_type);
				// The application may be gone or may already hold a type of that name; adding it
				// again is skipped.
				var app = this.application;
				if (app != null && !app.types.Contains(x_type.Name))
				{
					app.types.Add(x_type);
				}
			}
			else
			{
				x_type = this.types[x_name];
			}

			return create;
		}

		/// <summary>
		/// Executes on data validate before converting <see cref="XElement" /> to <see cref="XDocument" /> that use this schema set.
		/// </summary>
		/// <param name="x_xDatabase">Element containing information to validate.</param>
		protected abstract void validateProcess(XDocument x_xDatabase);

		/// <summary>
		/// Validates the data based on validator.
		/// </summary>
		/// <param name="x_sender">Sender that raise the event handler.</param>
		/// <param name="x_e">The <see cref="ValidationEventArgs" /> instance containing the event data.</param>
		protected void onValidation(object x_sender, ValidationEventArgs x_e)
		{
			// The cast assumes the sender carries line info, as the XObject nodes raised by LINQ
			// to XML validation do.
			var info = (IXmlLineInfo)x_sender;

			if (info.HasLineInfo())
			{
				// Errors are collected rather than thrown so one pass reports every schema
				// violation with its line and column.
				_errors.Add(new SerialisationError(x_e.Message, path_.fullPath, info.LineNumber, info.LinePosition));
			}
			else
			{
				// path_ is null for contexts built from an XElement, so this dereference needs a
				// path-based context.
				_errors.Add(new SerialisationError(x_e.Message, path_.fullPath));
			}
		}

		/// <summary>
		/// Internal method that raise all service to validate and throw exception if any errors are detected.
		/// </summary>
		/// <param name="x_xDatabase">Element containing information to validate.</param>
		/// <exception cref="SerializationException">Raise on errors found during validation.</exception>
		internal void validate(XDocument x_xDatabase)
		{
			var objectlist = _errors;
			// Clears errors from any earlier validate call so each call reports only its own
			// document.
			objectlist.Clear();

			validateProcess(x_xDatabase);

			if (_errors.Count > 0)
			{
				// All collected errors are thrown together in one exception after the whole
				// document is checked.
				throw new SerializationException(_errors.ToArray());
			}
		}
	}
}
