/*
 * Holds IDisposable objects under unique keys and disposes all of them together on Release.
 * Release leaves the entries in place, so GetValue still returns the disposed objects afterwards.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace Lemonade
{
    public class DisposableObjectPool<TK, TV>
        where TV : IDisposable
    {
        private readonly IDictionary<TK, TV> m_dictionary;

        public DisposableObjectPool()
        {
            m_dictionary = new Dictionary<TK, TV>();
        }

        public Boolean ContainsKey(TK key)
        {
            return DictionaryUtil.Contains(m_dictionary, key);
        }
        public TV GetValue(TK key)
        {
            if (this.ContainsKey(key)) return m_dictionary[key];
            // An absent key yields default(TV), which is null for a class type.
            return default(TV);
        }
        public Boolean Register(TK key, TV value)
        {
            // The first object registered for a key is kept; later ones are refused.
            if (DictionaryUtil.Contains(m_dictionary, key)) return false;
            m_dictionary.Add(key, value);
            return true;
        }

        public void Release()
        {
            foreach (TV disposable in m_dictionary.Values)
            {
                disposable.Dispose();
            }
        }

    }
}
