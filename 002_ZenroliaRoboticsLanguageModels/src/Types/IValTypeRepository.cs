/*
 * Looks up types by name, array types by item type name and dimension, and hashtable types by
 * name.
 */
namespace Zenrolia.Robotics.Language.Models.Types {
	public interface IValTypeRepository {

		#region Methods

		IValType Get(string valTypeName);

		IValType GetArray(string itemTypeName, int dimension);

    IValType GetHashtable(string valTypeName);

		#endregion
	}
}
