/*
 * Collection contract for SharedModelInfo entries: Add, Remove and Contains return bool results,
 * Clear empties it, and SharedModelInfos enumerates it.
 */
using System.Collections.Generic;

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
}
