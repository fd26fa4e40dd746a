/*
 * Reads the text around the cursor for completion. It gives a snapshot reader and the cursor
 * offset, and checks what comes just before the cursor.
 */
using ActiproSoftware.Text;

namespace Zenrolia.Robotics.Language.Models.RichEditorFeatures.Completion {
	public interface ITextInformation {

		#region Properties

		ITextSnapshotReader SnapshotReader { get; }

		int CursorOffset { get; }

		#endregion

		#region Methods

		bool IsCursorAfterThisTokenId(ValTokenIdStruct tokenIdStruct);

		bool IsCursorAfterDot();

		bool IsCursorAfterCall();

		bool IsCursorAtLineStart();

		bool IsCursorAfterColon();

		/// <summary>
		/// Steps back over a keyword or identifier before the cursor, if one is there.
		/// </summary>
		void SkipPreviousKeywordOrIdentifierIfAny();

		#endregion
	}
}
