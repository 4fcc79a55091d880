// Stand-in for WW.Collections.Generic of WoutWare CadLib (not the real library): a keyed pool of
// shared objects, written from the calls this project makes.
using System.Collections.Generic;

namespace WW.Collections.Generic
{
    public class ObjectPool<TKey, TValue>
    {
        private readonly Dictionary<TKey, TValue> items = new Dictionary<TKey, TValue>();

        public void Register(TKey key, TValue value)
        {
            items[key] = value;
        }

        public bool Contains(TKey key)
        {
            return items.ContainsKey(key);
        }

        public TValue GetValue(TKey key)
        {
            TValue value;
            return items.TryGetValue(key, out value) ? value : default(TValue);
        }

        public IEnumerable<TValue> GetValues()
        {
            return items.Values;
        }
    }
}
