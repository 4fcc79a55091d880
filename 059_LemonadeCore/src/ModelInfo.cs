/*
 * Pairs a string Id with an int Type. The constructor stores both unchecked, so null ids and any
 * int are accepted, and both stay writable afterwards.
 */
using System;
// using LemonadeCollectionHelper; (no file declares this namespace)

namespace Lemonade.Core
{
    public class ModelInfo
    {
        public ModelInfo(string id, int type)
        {
            Id = id;
            Type = type;
        }

        public string Id
        {
            get;
            set; 
        }

        public int Type
        {
            get;
            set;
        }
    }
}
