// Written from its callers (032_Lemonade: IEnumerableCollectionPair<T>, NodeTreeNodeEventArgs<T>, NodeTreeInsertEventArgs<T>): no file of the tree declares Lemonade.INode<T>.
namespace Lemonade
{
    /// <summary>
    /// A node of a tree holding values of type T. The callers only pass nodes around
    /// (as event data and as a node collection) and read no member of a node, so the
    /// interface declares none.
    /// </summary>
    public interface INode<T>
    {
    }
}
