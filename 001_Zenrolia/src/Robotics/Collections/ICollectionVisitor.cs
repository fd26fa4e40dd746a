namespace Zenrolia.Robotics.Collections
{
    /// <summary>
    /// Double dispatch over the collection kinds; a new kind needs a Visit overload here.
    /// </summary>
    public interface ICollectionVisitor
    {
        void Visit(ArrayCollection array);
        void Visit(GeometricArrayCollection array);
        void Visit(HashtableCollection hashtable);
        void Visit(GeometricHashtableCollection hashtable);
        /// <summary>
        /// Called for collections whose type could not be resolved.
        /// </summary>
        void Visit(UnresolvedCollection col);
    }
}
