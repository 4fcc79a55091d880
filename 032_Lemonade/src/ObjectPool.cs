/*
 * Keeps objects under unique keys in a dictionary: Register adds a key only once, and GetValue
 * looks one up.
 */
namespace Lemonade
{
    using System.Collections.Generic;

    /******************************/
    // Objcet Pool입니다.
    // key-val의 쌍으로 관리됩니다.
    /******************************/
    public class ObjectPool<TK, TV>
    {
        private readonly IDictionary<TK, TV> m_objects;

        public ObjectPool()
        {
            m_objects = new Dictionary<TK, TV>();
        }

        public TV GetValue(TK key)
        {
            // An unknown key yields default(TV), such as null for reference types, rather than an
            // exception.
            if (DictionaryUtil.Contains(m_objects, key)) return m_objects[key];
            return default(TV);
        }

        public IEnumerable<TV> GetValues()
        {
            return m_objects.Values;
        }

        public bool Register(TK key, TV value)
        {
            // If the key already exists, the stored value is kept, the new value is dropped and
            // false is returned.
            if (DictionaryUtil.Contains(m_objects, key)) return false;

            m_objects.Add(key, value);

            return true;
        }

        public bool Contains(TK key)
        {
            return DictionaryUtil.Contains(m_objects, key);
        }
    }
}
