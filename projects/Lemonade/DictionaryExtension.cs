// Written from its callers (dictionary.Copy(target) in 009 ColorSet and EntityManager, 044 FacilitiesDetail,
// 052 SymbolDocument and 053 WireSubListBuilder): no file of the tree declares it. All callers import Lemonade.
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
    }
}
