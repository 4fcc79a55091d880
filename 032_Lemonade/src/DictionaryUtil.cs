/*
 * Static helpers for any IDictionary that test ContainsKey before adding, replacing or removing,
 * so a duplicate or missing key is skipped or reported instead of throwing. Add, both Remove
 * overloads and Contains return false for a null dictionary; the other helpers assume a non-null
 * one.
 */
using System;
using System.Collections.Generic;

namespace Lemonade
{
    public class DictionaryUtil
    {
        /// <summary>
        /// Adds only when the dictionary and value are non-null and the key is new; any other case
        /// returns false and changes nothing.
        /// </summary>
        public static Boolean Add<TK, TV>(IDictionary<TK, TV> dic, TK key, TV value) where TV : class
        {
            if (dic == null) return false;
            if (value == null) return false;
            if (dic.ContainsKey(key)) return false;

            dic.Add(key, value);
            return true;
        }

        /// <summary>
        /// An existing key keeps its old value here, whereas AddOrReset overwrites it.
        /// </summary>
        public static void AddNew<TK, TV>(IDictionary<TK, TV> dic, TK key, TV value)
        {
            if (dic.ContainsKey(key) == false)
            {
                dic.Add(key, value);
            }
        }

        public static void AddOrReset<TK, TV>(IDictionary<TK, TV> dic, TK key, TV value)
        {
            if (dic.ContainsKey(key))
            {
                dic[key] = value;
            }
            else
            {
                dic.Add(key, value);
            }
        }

        public static Boolean Remove<TK, TV>(IDictionary<TK, TV> dic, TK key)
        {
            if (dic == null) return false;
            if (dic.ContainsKey(key)) return dic.Remove(key);
            else return false;
        }

        public static Boolean Remove<TK, TV>(IDictionary<TK, TV> srcDic, IEnumerable<TK> removeKeys)
        {
            if (srcDic == null || removeKeys == null) return false;
            foreach (TK key in removeKeys)
            {
                if (srcDic.ContainsKey(key))
                {
                    srcDic.Remove(key);
                }
            }
            // True whenever both arguments are non-null, even if none of the keys were present.
            return true;
        }



        public static Boolean Contains<TK, TV>(IDictionary<TK, TV> dic, TK key)
        {
            if (dic == null) return false;
            return dic.ContainsKey(key);
        }

        /// <summary>
        /// Keys already in dstDic keep their values; only keys missing there are copied.
        /// </summary>
        public static void Copy<TK, TV>(IDictionary<TK, TV> srcDic, IDictionary<TK, TV> dstDic)
        {
            foreach (KeyValuePair<TK, TV> kv in srcDic)
            {
                if (dstDic.ContainsKey(kv.Key) == false)
                {
                    dstDic.Add(kv.Key, kv.Value);
                }
            }
        }

        /// <summary>
        /// A null result cannot tell an absent key from a stored null value.
        /// </summary>
        public static TV Find<TK, TV>(IDictionary<TK, TV> dic, TK key)  where TV:class
        {
            if (dic.ContainsKey(key)) return dic[key];
            return null;
        }

        /// <summary>
        /// Repeated keys count each time: keys [a, a, z] against {a} gives 2.
        /// </summary>
        public static int ContainsKeyCount<TK, TV>(IDictionary<TK, TV> dic, IEnumerable<TK> keys)
        {
            int cnt = 0;
            foreach (TK key in keys)
            {
                if (dic.ContainsKey(key)) cnt++;
            }
            return cnt;
        }
    }
}
