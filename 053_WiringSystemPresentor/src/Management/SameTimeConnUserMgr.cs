/*
 * Stores, under a Date string, a repository entity holding a dictionary keyed by ModuleCount whose
 * values are int-keyed sorted lists of pairs, each made of a string list and an int.
 */
using System.Collections.Generic;
using Lemonade;

namespace WiringSystem.Presentor.Management
{
    public class SameTimeConnUserMgr : MongoRepository.Entity
    {
        public SameTimeConnUserMgr()
        {
            Date = "";
            SameTimeUserConnectList = new Dictionary<ModuleCount, SortedList<int, Pair<List<string>, int>>>();
        }

        public string Date
        {
            get;
            set;
        }

        public Dictionary<ModuleCount, SortedList<int, Pair<List<string>, int>>> SameTimeUserConnectList
        {
            get;
            set;
        }
    }
}
