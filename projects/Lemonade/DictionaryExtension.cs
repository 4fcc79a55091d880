// Written from its callers (dictionary.Copy(target) in 009 ColorSet and EntityManager, 044 FacilitiesDetail,
// 052 SymbolDocument and 053 WireSubListBuilder; AddNew/AddOrReset in 053 SubWriteLinkPosition): no file
// of the tree declares it. All callers import Lemonade.
using System.Collections.Generic;

namespace Lemonade
{
    /// <summary>
    /// Extension form of DictionaryUtil for dictionaries.
    /// </summary>
    public static class DictionaryExtension
    {
        /// <summary>
        /// Copies the entries of srcDic into dstDic (as DictionaryUtil.Copy: keys dstDic already
        /// holds keep their value).
        /// </summary>
        public static void Copy<TK, TV>(this IDictionary<TK, TV> srcDic, IDictionary<TK, TV> dstDic)
        {
            DictionaryUtil.Copy(srcDic, dstDic);
        }

        /// <summary>As DictionaryUtil.AddNew: a key already present keeps its value.</summary>
        public static void AddNew<TK, TV>(this IDictionary<TK, TV> dic, TK key, TV value)
        {
            DictionaryUtil.AddNew(dic, key, value);
        }

        /// <summary>As DictionaryUtil.AddOrReset: adds the pair or gives the key the new value.</summary>
        public static void AddOrReset<TK, TV>(this IDictionary<TK, TV> dic, TK key, TV value)
        {
            DictionaryUtil.AddOrReset(dic, key, value);
        }
    }
}
