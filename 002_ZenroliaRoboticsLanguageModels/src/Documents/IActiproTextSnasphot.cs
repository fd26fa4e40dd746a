/*
 * Exposes a conversion to the Actipro editor's own text snapshot type.
 */
namespace Zenrolia.Robotics.Language.Models.Documents
{
    internal interface IActiproTextSnasphot
    {
        ActiproSoftware.Text.ITextSnapshot ToActipro();
    }
}
