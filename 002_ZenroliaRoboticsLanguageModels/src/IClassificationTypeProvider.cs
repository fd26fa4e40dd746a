namespace Zenrolia.Robotics.Language.Models
{
    /// <summary>
    /// Interface for ActiproClassification type provider
    /// </summary>
    /// <seealso cref="Zenrolia.Robotics.Language.Models.Language.EditorOptions.ActiproOption"/>
    public interface IClassificationTypeProvider
    {
        /// <summary>
        /// Method to register all the classification types. This class must be the only one that registers classification types.
        /// Registers all the added classification types to the <see cref="ActiproSoftware.Text.ClassificationTypes"/> instance.
        /// So all <see cref="ActiproSoftware.Text.IClassificationType "/> can be retrieved with <see cref="ActiproSoftware.Text.IClassificationTypeManager.ClassificationTypes"/>
        /// </summary>
        void RegisterAll();
    }
}
