/*
 * Generic list helpers for joining, removing and type-filtering items; each returns a new list and
 * leaves its inputs unchanged.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace CircuitDesignPackage
{
    public static class DsUtil
    {
        public static List<T> Merge<T>(IEnumerable<T> collection1, IEnumerable<T> collection2)
        {
            // Keeps duplicates and order: all of collection1, then all of collection2.
            List<T> rtn = new List<T>(collection1);
            rtn.AddRange(collection2);
            return rtn;
        }

        public static List<T> Subtract<T>(List<T> all, List<T> del)
        {            
            List<T> result = new List<T>(all);              
            foreach (T x in del)
            {
                // Removes one occurrence for each item in del: {1,1,2} minus {1} gives {1,2}.
                if (result.Contains(x))
                    result.Remove(x);
            }
            return result;
        }

        public static List<T> Convert<T, U>(this List<U> ics) where T: class
        {
            List<T> rtn = new List<T>();
            foreach (U f in ics)
            {
                // Items that are null or not T are dropped.
                T item = f as T;
                if (item != null)
                {
                    rtn.Add(item);
                }
            }
            return rtn;
        }
    }
}
