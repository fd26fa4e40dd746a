using ActiproSoftware.Text.Implementation;

using Zenrolia.Robotics.Language.Models.Debugger;

namespace ActiproSoftware.Text
{
	public static class IndicatorManagerExtension
	{
		#region Public Methods

		/// <summary>
		/// Returns the edit indicator manager for the document.
		/// </summary>
		/// <param name="document">The document.</param>
		/// <returns>The edit indicator manager for the document.</returns>
		public static IEditIndicatorManager GetEditIndicatorManager(this IEditorDocument document)
		{
			return document.Properties.GetOrCreateSingleton(() => new EditIndicatorManager(document.IndicatorManager));
		}

		/// <summary>
		/// Returns the next line indicator manager for the document.
		/// </summary>
		/// <param name="document">The document.</param>
		/// <returns>The next line indicator manager for the document.</returns>
		public static INextStatementIndicatorManager GetNextLineIndicatorManager(this IEditorDocument document)
		{
			return document.Properties.GetOrCreateSingleton(() => new NextStatementIndicatorManager(document.IndicatorManager));
		}

		/// <summary>
		/// Returns the read-only indicator manager for the document.
		/// </summary>
		/// <param name="document">The document.</param>
		/// <returns>The read-only indicator manager for the document.</returns>
		public static IReadOnlyIndicatorManager GetReadOnlyIndicatorManager(this IEditorDocument document)
		{
			return document.Properties.GetOrCreateSingleton(() => new ReadOnlyIndicatorManager(document.IndicatorManager));
		}

		#endregion //Public Methods
	}
}
