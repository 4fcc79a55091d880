/*
 * Exposes two typed collections: one of INode<T> items and one of plain T values.
 */
namespace Lemonade
{
    public interface IEnumerableCollectionPair<T>
    {
        IEnumerableCollection<INode<T>> Nodes { get; }

        IEnumerableCollection<T> Values { get; }
    }
}
