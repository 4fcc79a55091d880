using System;
// using LemonadeCollectionHelper; (no file declares this namespace)

namespace Lemonade.Core
{
    public class SharedModelInfo
    {
        public string Id
        {
            get;
            set;
        }

        /// <summary>
        /// Type has no range check and reads 0 until set.
        /// </summary>
        public int Type
        {
            get;
            set;
        }
    }
}
