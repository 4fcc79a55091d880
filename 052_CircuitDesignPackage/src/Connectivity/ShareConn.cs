/*
 * Keeps track of how one shared connection is used across designs, in two forms: a reference count
 * per design id, and a list of usage items that each tie a schematic pin id to its owning design
 * and a cross-reference string. IncreaseUsage and DecreaseUsage move counts between the used map
 * and the unused map, so calls that add and remove usage stay in balance. SetUsageCount,
 * RemoveSchmUsage and RemoveAllSchmUsages change only the used map. The usage item methods upsert,
 * rewrite, filter and remove items by pin id, owner design id or cross-reference text. The used
 * map, usage items, update count and revision ids are MessagePack members; the unused map has no
 * member attribute.
 */
using CircuitDesignPackage.Entity;
using CircuitDesignPackage.Manager;
using Lemonade;
using ZenbeNex;
// using Lemonade.Geometry; (no file declares this namespace)
using MsgPack.Serialization;
using NetDataPkg;
using NetDataPkg.NewLibData;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace CircuitDesignPackage.Connectivity
{
    /// <summary>
    /// Reference-counted record of a shared connection: counts per design, plus pin-level usage
    /// items and a set of revision entity ids.
    /// </summary>
    public class ShareConn : Connectivity
    {
        public ShareConn(string entityId)
        {
            // Tag starts at -1 and UpdateCount at 0; every collection starts empty and non-null,
            // so the methods below can use them without null checks.
            Id = entityId;

            Tag = -1;
            UpdateCount = 0;

            UsedSchemCountPerDesignMap = new Dictionary<string, int>();
            UnusedSchemCountPerDesignMap = new Dictionary<string, int>();

            ConductorConnUsageItems = new List<ConductorConnUsageItem>();
            RevisionEntityIds = new Dictionary<string, int>();
        }

        /// <summary>
        /// Copy constructor: both count maps and the usage list are new containers, so adding or
        /// removing entries on the copy leaves the source's collections unchanged; each usage item
        /// is rebuilt through its own copy constructor.
        /// </summary>
        public ShareConn(ShareConn sc) : base(sc)
        {
            Id = sc.Id;
            Tag = sc.Tag;
            UpdateCount = sc.UpdateCount;
            UsedSchemCountPerDesignMap = new Dictionary<string, int>(sc.UsedSchemCountPerDesignMap);
            UnusedSchemCountPerDesignMap = new Dictionary<string, int>(sc.UnusedSchemCountPerDesignMap);
            ConductorConnUsageItems = new List<ConductorConnUsageItem>();

            foreach (ConductorConnUsageItem ccui in sc.ConductorConnUsageItems)
            {
                var va = new ConductorConnUsageItem(ccui);
                ConductorConnUsageItems.Add(va);
            }

            RevisionEntityIds = new Dictionary<string, int>();
            // The source may carry a null revision map, so the copy always ends up with a
            // non-null, possibly empty, map.
            if (sc.RevisionEntityIds != null) DictionaryUtil.Copy(sc.RevisionEntityIds, RevisionEntityIds);
        }

        /// <summary>
        /// Parameterless form used where no id is known yet; it chains to the main constructor with
        /// an empty id.
        /// </summary>
        public ShareConn() : this(string.Empty)
        {

        }

        #region Member Data
        /// <summary>
        /// The MessagePackMember numbers 7 to 10 set each member's position in serialized data;
        /// changing or reusing them changes how stored data is read.
        /// </summary>
        [MessagePackMember(7)]
        public int UpdateCount { get; set; }


        [MessagePackMember(8)]
        public Dictionary<string, int> UsedSchemCountPerDesignMap { get; set; }

        [MessagePackMember(9)]
        public List<ConductorConnUsageItem> ConductorConnUsageItems { get; set; }


        [MessagePackMember(10)]
        public Dictionary<string, int> RevisionEntityIds { get; set; }
        #endregion


        #region Not Serialized

        public Dictionary<string, int> UnusedSchemCountPerDesignMap { get; set; }
        #endregion





        #region Getter/ Setter

        public bool ExistUsage(string designId)
        {
            // A null or empty id counts as "no usage", which also keeps a null key away from
            // ContainsKey, since that would throw ArgumentNullException.
            if (string.IsNullOrEmpty(designId)) return false;
            return UsedSchemCountPerDesignMap.ContainsKey(designId);
        }


        public int UsageCount(string designId)
        {
            if (ExistUsage(designId)) return UsedSchemCountPerDesignMap[designId];
            return 0;
        }


        /// <summary>
        /// A count of zero or less removes the design; for example SetUsageCount("D1", 0) drops D1
        /// and returns true, or returns false if D1 was not present. A positive count overwrites or
        /// adds the entry, and the unused map is not touched.
        /// </summary>
        public bool SetUsageCount(string designId, int count)
        {
            if (count <= 0)
            {
                if (ExistUsage(designId))
                {
                    UsedSchemCountPerDesignMap.Remove(designId);
                    return true;
                }

                return false;
            }

            // exist, change reference count
            if (ExistUsage(designId))
            {
                UsedSchemCountPerDesignMap[designId] = count;
                return true;
            }

            // add new design usage count
            UsedSchemCountPerDesignMap.Add(designId, count);
            return true;
        }



        /// <summary>
        /// Adds to the used count and subtracts the same amount from the unused count, but only
        /// when the design already has an unused entry. Example: used 2 and unused 3, increase by
        /// 1, gives used 3 and unused 2. The unused value is not clamped, so unused 1 with an
        /// increase of 3 gives -2.
        /// </summary>
        public bool IncreaseUsage(string designId, int increaseCount)
        {
            if (string.IsNullOrEmpty(designId)) return false;
            if (increaseCount <= 0) return false;

            // 이미 존재하면,
            if (UsedSchemCountPerDesignMap.ContainsKey(designId))
            {
                var previousCount = UsedSchemCountPerDesignMap[designId];
                previousCount += increaseCount;

                UsedSchemCountPerDesignMap[designId] = previousCount;


            }
            else
            {
                UsedSchemCountPerDesignMap.Add(designId, increaseCount);
            }

            // Unused Count를 낮춘다.
            if (UnusedSchemCountPerDesignMap.ContainsKey(designId))
            {
                var unUsedCount = UnusedSchemCountPerDesignMap[designId];
                unUsedCount -= increaseCount;

                UnusedSchemCountPerDesignMap[designId] = unUsedCount;
            }

            return true;
        }


        public bool DecreaseUsage(string designId, int decreaseCount)
        {
            // Only designs that already have usage can be decreased; anything else returns false
            // with both maps unchanged.
            if (!ExistUsage(designId)) return false;


            // 사용하는 카운트 줄이기
            var usedCount = UsedSchemCountPerDesignMap[designId];
            usedCount -= decreaseCount;

            // Counts never stay at zero or below in the used map; reaching zero removes the
            // design, so ExistUsage then reports false.
            if (usedCount <= 0)
            {
                // 0보다 작다면 디자인에서 사용이 끝나는 것
                UsedSchemCountPerDesignMap.Remove(designId);
            }
            else
            {
                // 새로은 카운트로 갱신
                UsedSchemCountPerDesignMap[designId] = usedCount;
            }



            // 사용하지 않는 카운트
            int unUsedCount = 0;
            if (UnusedSchemCountPerDesignMap.ContainsKey(designId))
            {
                unUsedCount = UnusedSchemCountPerDesignMap[designId];
            }
            else
            {
                UnusedSchemCountPerDesignMap.Add(designId, 0);
            }

            // The full decreaseCount is added to the unused count, even when it exceeds the used
            // count. Example: used 2, decrease 3, gives the D1 entry removed and unused +3.
            unUsedCount += decreaseCount;
            UnusedSchemCountPerDesignMap[designId] = unUsedCount;



            return true;
        }

        /// <summary>
        /// Sum of all per-design counts, recomputed on every read.
        /// </summary>
        public int TotalUsageCount
        {
            get
            {
                int theTotalUsageCount = 0;
                foreach (var v in UsedSchemCountPerDesignMap.Values)
                {
                    theTotalUsageCount += v;
                }

                return theTotalUsageCount;
            }
        }


        /// <summary>
        /// Drops the design's count outright, whatever its value, and leaves the unused map as it
        /// was.
        /// </summary>
        public bool RemoveSchmUsage(string designId)
        {
            if (!ExistUsage(designId)) return false;

            UsedSchemCountPerDesignMap.Remove(designId);

            return true;
        }

        /// <summary>
        /// Removes by each item's pin id, not by object reference, so any other item with the same
        /// pin id is removed as well.
        /// </summary>
        public void RemoveConductorConnUsageItem(List<ConductorConnUsageItem> rmvCcuis)
        {
            foreach (ConductorConnUsageItem ccui in rmvCcuis)
            {
                RemoveConductorConnUsageItem(ccui.SchematicPinId);
            }
        }

        public void RemoveConductorConnUsageItem(List<string> pinSchmIds)
        {
            foreach (string schmId in pinSchmIds)
            {
                RemoveConductorConnUsageItem(schmId);
            }
        }

        public void RemoveConductorConnUsageItem(string pinSchmId)
        {
            // Matches are gathered first and removed in a second loop, because removing from a
            // List while enumerating it with foreach throws InvalidOperationException. Every item
            // with this pin id is removed, not only the first.
            if (string.IsNullOrEmpty(pinSchmId)) return;
            List<ConductorConnUsageItem> rmvItems = new List<ConductorConnUsageItem>();
            foreach (ConductorConnUsageItem ccui in ConductorConnUsageItems)
            {
                if (ccui.SchematicPinId.Equals(pinSchmId)) rmvItems.Add(ccui);
            }

            foreach (ConductorConnUsageItem ri in rmvItems)
            {
                ConductorConnUsageItems.Remove(ri);
            }
        }

        /// <summary>
        /// FirstItem is the cross-reference text to look for and SecondItem is its replacement.
        /// Every matching item is rewritten, and the result is true if at least one matched; an
        /// empty replacement is rejected before any change.
        /// </summary>
        public bool UpdateConductorConnUsageItem(Pair<string, string> crossReferenceInfo)
        {
            if (crossReferenceInfo == null) return false;

            var prevRefInfo = crossReferenceInfo.FirstItem; // 이전 값과 교체
            var newRefInfo = crossReferenceInfo.SecondItem;

            if (string.IsNullOrEmpty(newRefInfo)) return false;

            var rmvItems = new List<ConductorConnUsageItem>();
            var ret = false;
            foreach (var ccui in ConductorConnUsageItems)
            {
                if (ccui.CrossReferenceInfo.Equals(prevRefInfo))
                {
                    ccui.CrossReferenceInfo = newRefInfo;
                    ret = true;
                }
            }

            return ret;
        }

        /// <summary>
        /// Items missing a pin id, owner design id or cross-reference are ignored. Pin id is the
        /// key: if an item with that pin id exists, its owner and cross-reference are overwritten
        /// in place and the argument itself is not stored.
        /// </summary>
        public void AddConductorConnUsageItem(ConductorConnUsageItem ccui)
        {
            if (ccui == null) return;
            if (string.IsNullOrEmpty(ccui.SchematicPinId)) return;
            if (string.IsNullOrEmpty(ccui.PinOwnerDesignId)) return;
            if (string.IsNullOrEmpty(ccui.CrossReferenceInfo)) return;

            foreach (ConductorConnUsageItem item in ConductorConnUsageItems)
            {
                if (item.SchematicPinId.Equals(ccui.SchematicPinId))
                {
                    item.PinOwnerDesignId = ccui.PinOwnerDesignId;
                    item.CrossReferenceInfo = ccui.CrossReferenceInfo;
                    return;
                }
            }

            ConductorConnUsageItems.Add(ccui);
        }

        public IEnumerable<ConductorConnUsageItem> ContainsConductorUsages(string designId)
        {
            // The Where query is lazy: it is evaluated while being enumerated, over this list
            // instance. Removing items from the list during that enumeration throws, so
            // materialize it with ToList first.
            var ret = ConductorConnUsageItems.Where(ccui => ccui.PinOwnerDesignId.Equals(designId));

            return ret;
        }

        public IEnumerable<ConductorConnUsageItem> UnContainsConductorUsages(string designId)
        {
            var ret = ConductorConnUsageItems.Where(ccui => ccui.PinOwnerDesignId.Equals(designId) == false);
            return ret;
        }

        /// <summary>
        /// An empty id clears every count. Otherwise only the given design's count survives, in a
        /// new dictionary that replaces the old instance, so code holding the old map reference
        /// will not see this change.
        /// </summary>
        public void RemoveAllSchmUsages(string exceptDesignId)
        {
            if (string.IsNullOrEmpty(exceptDesignId))
            {
                UsedSchemCountPerDesignMap.Clear();
            }
            else
            {
                var newMap = new Dictionary<string, int>();

                if (ExistUsage(exceptDesignId))
                {
                    var useCount = UsageCount(exceptDesignId);
                    newMap.Add(exceptDesignId, useCount);
                }

                UsedSchemCountPerDesignMap = newMap;
            }
        }


        /// <summary>
        /// Keeps only the items owned by exceptDesignId and replaces the list instance with them;
        /// an empty id clears the whole list.
        /// </summary>
        public void RemoveAllConductorUsages(string exceptDesignId)
        {
            if (string.IsNullOrEmpty(exceptDesignId))
            {
                ConductorConnUsageItems.Clear();
            }
            else
            {
                var itemToRm = new List<ConductorConnUsageItem>();
                foreach (var ccui in ConductorConnUsageItems)
                {
                    if (ccui.PinOwnerDesignId.Equals(exceptDesignId)) itemToRm.Add(ccui);
                }

                ConductorConnUsageItems = itemToRm;
            }
        }

        /// <summary>
        /// Returns the first item with this pin id, or null if there is none.
        /// </summary>
        public ConductorConnUsageItem FindConductorConnUsageItem(string pinSchmId)
        {
            foreach (var ccui in ConductorConnUsageItems)
            {
                if (ccui.SchematicPinId.Equals(pinSchmId)) return ccui;
            }

            return null;
        }

        /// <summary>
        /// The dictionary is used as a set of pin ids; every value is 0. Dictionary.Add throws if
        /// two items in the list share a pin id.
        /// </summary>
        public Dictionary<string, int> ConductorConnUsagePinSchmIds()
        {
            Dictionary<string, int> ret = new Dictionary<string, int>();
            foreach (var ccui in ConductorConnUsageItems)
            {
                ret.Add(ccui.SchematicPinId, 0);
            }

            return ret;
        }


        /// <summary>
        /// A new list on each read, in item order, duplicates included.
        /// </summary>
        public List<string> CrossReferenceInfos
        {
            get
            {
                List<string> ret = new List<string>();
                foreach (ConductorConnUsageItem ccui in ConductorConnUsageItems)
                {
                    ret.Add(ccui.CrossReferenceInfo);
                }

                return ret;
            }
        }

        /// <summary>
        /// True when there are no designs or when the counts add up to zero.
        /// </summary>
        public bool EmptyUsage
        {
            get
            {
                if (UsedSchemCountPerDesignMap.Count == 0)
                {
                    return true;
                }

                var total = 0;
                foreach (var v in UsedSchemCountPerDesignMap.Values)
                {
                    total += v;
                }

                return total == 0;
            }
        }


        /// <summary>
        /// Creates the map on first use if it is null. The dictionary is used as a set: returns
        /// true only when the id is newly added.
        /// </summary>
        public bool AddRevisionEntityId(string id)
        {
            if (RevisionEntityIds == null) RevisionEntityIds = new Dictionary<string, int>();

            if (!RevisionEntityIds.ContainsKey(id))
            {
                RevisionEntityIds.Add(id, 0);
                return true;
            }

            return false;
        }

        /// <summary>
        /// Counts only the items with a non-empty pin id, and returns 0 for a null or empty list.
        /// </summary>
        public int PinConnectionCount
        {
            get
            {
                if (ConductorConnUsageItems == null || ConductorConnUsageItems.Count == 0) return 0;

                var cnt = 0;
                foreach (var ccui in ConductorConnUsageItems)
                {
                    if (!string.IsNullOrEmpty(ccui.SchematicPinId)) cnt++;
                }

                return cnt;
            }
        }

        /// <summary>
        /// Multi-line summary of the id, the total count, one line per design count and the update
        /// count, followed by a blank line.
        /// </summary>
        public override string ToString()
        {
            StringBuilder sb = new StringBuilder();
            sb.AppendLine("Entity ID : " + Id);
            sb.AppendLine(" Total Usage Count : " + TotalUsageCount);
            foreach (var kvp in UsedSchemCountPerDesignMap)
            {
                sb.AppendLine(" Associate design ID : " + kvp.Key + ", Ref. Count : " + kvp.Value);
            }
            sb.AppendLine(" Update Count : " + UpdateCount);
            sb.AppendLine();

            return sb.ToString();
        }
        #endregion

    }
}
