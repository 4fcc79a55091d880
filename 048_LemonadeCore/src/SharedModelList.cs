/*
 * Keeps an in-memory list of SharedModelInfo entries behind the ISharedModelList interface. Add,
 * Remove and Contains pass the list and the item to ListUtil helpers and return their bool
 * results, so the handling of duplicates and nulls is whatever those helpers do.
 */
using System.Collections.Generic;
// using Lemonade.CollectionHelper; (no file declares this namespace)

namespace Lemonade.Core
{
    public interface ISharedModelList
    {
        bool Add(SharedModelInfo sharedInfo);

        bool Remove(SharedModelInfo sharedInfo);

        bool Contains(SharedModelInfo sharedInfo);

        void Clear();

        IEnumerable<SharedModelInfo> SharedModelInfos { get; }
    }

    public class SharedModelList : ISharedModelList
    {
        private readonly List<SharedModelInfo> m_sharedInfos;

        public SharedModelList()
        {
            m_sharedInfos = new List<SharedModelInfo>();
        }

        public bool Add(SharedModelInfo sharedInfo)
        {
            return ListUtil.Add<SharedModelInfo>(m_sharedInfos, sharedInfo);
        }

        public bool Remove(SharedModelInfo sharedInfo)
        {
            return ListUtil.Remove<SharedModelInfo>(m_sharedInfos, sharedInfo);
        }

        public bool Contains(SharedModelInfo sharedInfo)
        {
            return ListUtil.Contains<SharedModelInfo>(m_sharedInfos, sharedInfo);
        }

        public void Clear()
        {
            m_sharedInfos.Clear();
        }

        public IEnumerable<SharedModelInfo> SharedModelInfos
        {
            // Returns the backing list itself, not a copy, so enumeration sees later Add, Remove
            // and Clear calls.
            get { return m_sharedInfos; }
        }
    }
}
