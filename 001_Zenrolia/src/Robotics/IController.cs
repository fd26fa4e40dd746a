using Zenrolia.IO.Path;
using Zenrolia.Robotics.Arms;
using Zenrolia.Robotics.Settings;
using Zenrolia.Robotics.Controller;
using Zenrolia.Robotics.Language;
using Zenrolia.Robotics.Language.Values;


namespace Zenrolia.Robotics
{
	/// <summary>
	/// One controller: its arm, its language, its paths and its base and flange roots.
	/// </summary>
	public interface IController
	{
		string				Name { get; }
		IArm                Arm { get; }
	    VALApplicationFactory ApplicationFactory { get; }
	    PathResolver pathResolver { get; }
		IVALLanguageDefinition	Language { get; }
		/// <summary>
		/// Base and Flange are the roots that geometric values hang from.
		/// </summary>
		IRoot Base { get; }
		IRoot Flange { get; }
	    ControllerProperties Properties { get; }
		string Description { get; set; }
	}
}
