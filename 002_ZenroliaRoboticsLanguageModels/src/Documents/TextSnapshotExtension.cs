/*
 * Unwraps a project snapshot into the library snapshot it wraps.
 */
using ActiproSoftware.Text;
using ITextSnapshot = Zenrolia.Robotics.Language.Models.Documents.ITextSnapshot;

namespace Zenrolia.Robotics.Language.Models.Documents
{
    internal static class TextSnapshotExtension
    {
        public static ActiproSoftware.Text.ITextSnapshot ToActipro(this ITextSnapshot snapshot)
        {
            // A null snapshot yields null, and one not implementing IActiproTextSnasphot throws
            // InvalidCastException.
            return ((IActiproTextSnasphot)snapshot)?.ToActipro();
        }
    }
}
