using Zenrolia.Logger;
using Zenrolia.Robotics.Language.Values;

namespace Zenrolia.Robotics.Language
{
	/// <summary>
	/// Callbacks in order: checking, any number of messages, then checked.
	/// </summary>
	public interface ISyntaxCheckerListener
	{
	    void OnSyntaxChecking();
	    void OnMessage(LogMessage message, string controllerName);
	    void OnSyntaxChecked();
	}
}
