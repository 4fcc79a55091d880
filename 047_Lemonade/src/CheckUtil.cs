/*
 * Static helpers for count and null checks, plus a comparison of two string sequences that ignores
 * order.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace Lemonade
{
    public class CheckUtil
    {
        /// <summary>
        /// Private constructor, so the class is reached only through its static members.
        /// </summary>
        private CheckUtil() { }

        public static bool ExistItem(int itemCount)
        {
            return (itemCount > 0);
        }

        public static bool NotExistItem(int itemCount)
        {
            return !ExistItem(itemCount);
        }

        public static bool ExistMultiItem(int itemCount)
        {
            return itemCount > 1;
        }

        public static bool ExistObject(object obj)
        {
            return (obj != null);
        }

        public static bool NotExistObject(object obj)
        {
            return (obj == null);
        }

        /// <summary>
        /// Treats the inputs as multisets: the counts must match, then each cmp2 item removes one
        /// match from list1, and only an emptied list1 means equal. With {"a","a","b"} against
        /// {"a","b","b"}, the second "b" finds nothing, list1 keeps "a", and the result is false.
        /// </summary>
        public static bool AreEqual(IEnumerable<string> cmp1, IEnumerable<string> cmp2)
        {
            if (cmp1 == null || cmp2 == null)
                return false;

            List<string> list1 = new List<string>(cmp1);
            List<string> list2 = new List<string>(cmp2);

            if (list1.Count != list2.Count)
                return false;

            foreach (string val2 in cmp2)
            {
                if (list1.Contains(val2))
                {
                    list1.Remove(val2);
                }
            }

            if (list1.Count == 0)
                return true;
            else
                return false;
        }
    }
}
