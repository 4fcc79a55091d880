/*
 * Combines typed enumeration with the non-generic ICollection and adds a typed membership test.
 */
namespace Lemonade
{
    using System.Collections;
    using System.Collections.Generic;

    public interface IEnumerableCollection<T> : IEnumerable<T>, ICollection
    {
        bool Contains(T item);
    }
}
