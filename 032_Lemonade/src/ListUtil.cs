/*
 * Static helpers that use an IList of reference types as a set: Add refuses null and duplicate
 * values, Remove goes through Contains, and Copy appends one list to another.
 */
namespace Lemonade
{
    using System.Collections.Generic;

    /********************************/
    // Reference type에 대한 ListSet 유틸입니다.
    /********************************/
    public class ListUtil
    {
        public static bool Add<TV>(IList<TV> list, TV value) where TV : class
        {
            if (value == null) return false;
            // The duplicate test uses the list's own Contains, so equality follows the element
            // type's Equals.
            if (list.Contains(value)) return false;

            list.Add(value);
            return true;
        }

        public static bool Remove<TV>(IList<TV> list, TV value) where TV : class
        {
            // A null list or a null value makes Contains false, so Remove then returns false and
            // leaves the list untouched.
            if (Contains(list, value)) return list.Remove(value);
            return false;
        }

        public static bool Contains<TV>(IList<TV> list, TV value) where TV : class
        {
            // 객체가 없을 경우
            if (list == null) return false;
            if (value == null) return false;
            if (false == list.Contains(value)) return false;

            return true;
        }

        public static void Copy<TV>(IList<TV> srcList, IList<TV> dstList)
        {
            if (srcList == null) return;
            if (dstList == null) return;

            // Appends each source item in order; dstList is not cleared first, and duplicates or
            // nulls are kept.
            foreach (var item in srcList)
            {
                dstList.Add(item);
            }
        }
    }
}
