/*
 * Wraps a private Dictionary so that adding, removing and looking up values report success or
 * absence by return value instead of throwing. Add never stores a null value, so Find returning
 * null means the key is missing, and Remove uses Find to decide whether there is anything to
 * remove.
 */
using System;
using System.Collections.Generic;

namespace Lemonade
{
    public class DictionaryDelegator<TKey, TValue>
        where TKey : class
        where TValue : class
    {
        private IDictionary<TKey, TValue> m_dictionary;

        public DictionaryDelegator()
        {
            m_dictionary = new Dictionary<TKey, TValue>();
        }
        public Boolean Add(TKey key, TValue value)
        {
            if (value == null) return false;
            // A duplicate key is refused, leaving the stored value in place.
            if (m_dictionary.ContainsKey(key)) return false;

            m_dictionary.Add(key, value);
            return true;
        }

        public Boolean Remove(TKey key)
        {
            TValue temp = this.Find(key);
            if (temp == null) return false;

            m_dictionary.Remove(key);
            return true;
        }
        public TValue Find(TKey key)
        {
            if (key == null) return null;
            if (m_dictionary.ContainsKey(key) == false) return null;

            return m_dictionary[key];
        }

        public IEnumerable<TValue> Values
        {
            get
            {
                return m_dictionary.Values;
            }
        }
    }
}
