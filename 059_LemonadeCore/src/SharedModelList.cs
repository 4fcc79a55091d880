// using Lemonade.CollectionHelper; (no file declares this namespace)
using System.Collections.Generic;

namespace Lemonade.Core
{

    /// <summary>
    /// Keeps SharedModelInfo entries in one private list: add, remove and lookup go through
    /// ListUtil, while Clear and enumeration use the list directly.
    /// </summary>
    public class SharedModelList : ISharedModelList
    {

        /// <summary>
        /// Created once in the constructor and never replaced, so every member works on the same
        /// list instance.
        /// </summary>
        private readonly List<SharedModelInfo> m_sharedInfos;

        /////////////////////////////////////////////////////////////////////////
        public SharedModelList()
        {
            m_sharedInfos = new List<SharedModelInfo>();
        }

        /////////////////////////////////////////////////////////////////////////
        public bool Add(SharedModelInfo sharedInfo)
        {
            // Returns whatever ListUtil.Add reports, so what counts as a successful add is decided
            // there.
            return ListUtil.Add<SharedModelInfo>(m_sharedInfos, sharedInfo);
        }

        /////////////////////////////////////////////////////////////////////////
        public bool Remove(SharedModelInfo sharedInfo)
        {
            return ListUtil.Remove<SharedModelInfo>(m_sharedInfos, sharedInfo);
        }

        /////////////////////////////////////////////////////////////////////////
        public bool Contains(SharedModelInfo sharedInfo)
        {
            return ListUtil.Contains<SharedModelInfo>(m_sharedInfos, sharedInfo);
        }

        /////////////////////////////////////////////////////////////////////////
        public void Clear()
        {
            // Empties the list in place, so sequences already obtained from SharedModelInfos also
            // show no entries.
            m_sharedInfos.Clear();
        }

        /////////////////////////////////////////////////////////////////////////
        public IEnumerable<SharedModelInfo> SharedModelInfos
        {
            get
            {
                // Returns the backing list itself rather than a copy, so an enumeration that is
                // still running throws if Add, Remove or Clear changes the list.
                return m_sharedInfos;
            }
        }
    }
}
