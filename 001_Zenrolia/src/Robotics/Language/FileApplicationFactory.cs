using System;
using System.Collections.ObjectModel;
using Splat;
using Zenrolia.Robotics.Controller;
using Zenrolia.Robotics.Language.Serialization;

namespace Zenrolia.Robotics.Language
{
	/// <summary>
	/// Loads and creates the applications of a controller's file tree, in the application format,
	/// encoding and types of the controller's compatibility.
	/// </summary>
	[Serializable]
	public sealed class FileApplicationFactory : VALApplicationFactory
	{
		/// <summary>
		/// The applications read and write their programs through the serializers of the service
		/// locator; these are registered unless a host registered its own first.
		/// </summary>
		static FileApplicationFactory()
		{
			if (Locator.Current.GetService<IPgxSerializerV0>() == null)
				Locator.CurrentMutable.RegisterConstant<IPgxSerializerV0>(new PgxSerializer(ProgramFormat.VERSION0));
			if (Locator.Current.GetService<IPgxSerializerV1>() == null)
				Locator.CurrentMutable.RegisterConstant<IPgxSerializerV1>(new PgxSerializer(ProgramFormat.VERSION1));
		}

		/// <summary>
		/// The program serializer of the service locator. The program containers read theirs here:
		/// the call runs the registration above first, so a program file is written in a process
		/// that opened no controller.
		/// </summary>
		internal static T programSerializer<T>() where T : class => Locator.Current.GetService<T>();

		public FileApplicationFactory(ControllerFile x_controller)
			: base(x_controller, x_controller?.pathResolver, x_controller?.pathFormatter ?? throw new ArgumentNullException(nameof(x_controller)))
		{
		}

		private ControllerFile controller
			=> Controller as ControllerFile ?? throw new InvalidOperationException("The controller of the application factory is no longer available.");

		public override ReadOnlyCollection<CollectionType> collectionTypes => controller.compatibility.collectionTypes;

		/// <summary>
		/// Programs are written in version 1 for the application format 2, in version 0 otherwise.
		/// </summary>
		public override ProgramSaveContext programSaveContext
		{
			get
			{
				IControllerCompatibility compatibility = controller.compatibility;
				return new ProgramSaveContext(compatibility.applicationFormat == ApplicationFormat.VERSION2 ? ProgramFormat.VERSION1 : ProgramFormat.VERSION0,
											  compatibility.encoding);
			}
		}

		private ApplicationBuilder createBuilder()
		{
			ControllerFile file = controller;
			IControllerCompatibility compatibility = file.compatibility;
			return new ApplicationBuilder(file, this, new ApplicationSaveContext(compatibility.applicationFormat, compatibility.encoding, file.SrcVersion), compatibility.types);
		}

		protected override VALApplication loadApplication(string path) => VALApplication.load(path, createBuilder());

		/// <summary>
		/// Writes the template at the path, then loads the new application from there.
		/// </summary>
		protected override VALApplication createApplication(string path, VALApplication template)
		{
			ApplicationBuilder builder = createBuilder();
			VALApplication.create(path, builder, template);
			return VALApplication.load(path, builder);
		}
	}
}
