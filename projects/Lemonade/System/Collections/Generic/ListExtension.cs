// Written from its callers (IsValidIndex on arrays and lists in 008, 009, 010, 051, 069, 070, 073 and others): no file of the tree declares it.
// It sits in namespace System.Collections.Generic because that is the only namespace all 55 calling files import.
namespace System.Collections.Generic
{
    /// <summary>
    /// Index check for arrays and lists.
    /// </summary>
    public static class ListExtension
    {
        /// <summary>
        /// True when the list is not null and index addresses one of its items
        /// (0 &lt;= index &lt; Count), so list[index] can be read without an exception.
        /// </summary>
        public static bool IsValidIndex<T>(this IList<T> list, int index)
        {
            return list != null && index >= 0 && index < list.Count;
        }
    }
}
