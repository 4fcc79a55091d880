// Written from its callers because no file of the tree held it: SubWriteLinkPosition calls
// map.AddNew<int, int>(key, value) and map.AddOrReset<int, int>(key, value). Its comment says
// AddNew keeps the first value for each key ("AddNew keeps the first record index for each bind
// number, so these maps really hold the distinct bind numbers"); AddOrReset sets the value
// whether the key is new or not (the caller moves a joint to a new position). They stand in the
// callers' namespace WiringSystem.Presentor.Bom.
using System.Collections.Generic;

namespace WiringSystem.Presentor.Bom
{
    public static class DictionaryExtensions
    {
        /// <summary>
        /// Adds the pair only when the key is new; a key already present keeps its value.
        /// Returns true when the pair was added.
        /// </summary>
        public static bool AddNew<TKey, TValue>(this IDictionary<TKey, TValue> dictionary, TKey key, TValue value)
        {
            if (dictionary.ContainsKey(key)) return false;
            dictionary.Add(key, value);
            return true;
        }

        /// <summary>
        /// Adds the pair, or gives an existing key the new value.
        /// </summary>
        public static void AddOrReset<TKey, TValue>(this IDictionary<TKey, TValue> dictionary, TKey key, TValue value)
        {
            dictionary[key] = value;
        }
    }
}
