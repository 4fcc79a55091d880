/*
 * Tracks how one shared connectivity entity is used across design drawings: a per-design count of
 * schematic references, a per-design tally of released references, a list of conductor connection
 * items keyed by schematic pin id, and a set of revision entity ids. IncreaseUsage and
 * DecreaseUsage move counts between the used and unused maps. SetUsageCount, RemoveSchmUsage and
 * RemoveAllSchmUsages edit only the used map. Conductor items are upserted by pin id, removed by
 * pin id or owner design, and rewritten by cross-reference text. TotalUsageCount and EmptyUsage
 * are both derived by summing the used map.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Lemonade;
using CircuitDesignPackage.Document;
using CircuitDesignPackage.Manager;
using MsgPack.Serialization;

namespace CircuitDesignPackage.Connectivity
{
    /// <summary>
    /// 추가기호 클래스
    /// </summary>
    public class ShareConn : Connectivity
    {
        private int updateCount;
        /// <summary>
        /// Keyed by design id, valued by reference count; SetUsageCount and DecreaseUsage delete an
        /// entry instead of storing a count of zero or less.
        /// </summary>
        private Dictionary<string, int> usedSchemCountPerDesignMap;
        private List<ConductorConnUsageItem> ccuis;
        private Dictionary<string, int> revisionEntityIds;
        /// <summary>
        /// Its property carries no MessagePackMember attribute, unlike the four properties above
        /// it.
        /// </summary>
        private Dictionary<string, int> unusedSchemCountPerDesignMap;


        public ShareConn(string entityId)
        {
            this.Id = entityId;
            // Tag starts at -1 here, while the copy constructor copies the source's Tag.
            this.Tag = -1;
            this.UpdateCount = 0;
            this.UsedSchemCountPerDesignMap = new Dictionary<string, int>();
            this.UnusedSchemCountPerDesignMap = new Dictionary<string, int>();
            this.ConductorConnUsageItems = new List<ConductorConnUsageItem>();
            this.RevisionEntityIds = new Dictionary<string, int>();
        }
        /// <summary>
        /// 복사 생성자
        /// </summary>
        /// <param name="sc"></param>
        public ShareConn(ShareConn sc)
            : base(sc)
        {
            this.Id = sc.Id;
            this.Tag = sc.Tag;
            this.UpdateCount = sc.UpdateCount;
            // New dictionaries are built, so later count changes on the copy and on the source
            // stay apart.
            this.UsedSchemCountPerDesignMap = new Dictionary<string, int>(sc.UsedSchemCountPerDesignMap);
            this.UnusedSchemCountPerDesignMap = new Dictionary<string, int>(sc.UnusedSchemCountPerDesignMap);
            this.ConductorConnUsageItems = new List<ConductorConnUsageItem>();
            // Each item goes through ConductorConnUsageItem's copy constructor instead of being
            // shared by reference, so an upsert on one object's items does not reach the other's.
            foreach (var ccui in sc.ConductorConnUsageItems)
            {
                var copyCcuis = new ConductorConnUsageItem(ccui);
                this.ConductorConnUsageItems.Add(copyCcuis);
            }
            this.RevisionEntityIds = new Dictionary<string, int>();
            // The source map may be null, since AddRevisionEntityId also allows for that, but the
            // copy always ends up with a dictionary.
            if (sc.RevisionEntityIds != null)
                DictionaryUtil.Copy<string, int>(sc.RevisionEntityIds, this.RevisionEntityIds);
        }
        /// <summary>
        /// 기본 생성자
        /// </summary>
        public ShareConn() : this(string.Empty) { }
        /// <summary>
        /// 엔터티 업데이트 횟수
        /// </summary>
        [MessagePackMember(7)]
        public int UpdateCount { get => updateCount; set => updateCount = value; }
        /// <summary>
        /// 회로도면별 회로 참조 수
        /// </summary>
        [MessagePackMember(8)]
        public Dictionary<string, int> UsedSchemCountPerDesignMap { get => usedSchemCountPerDesignMap; set => usedSchemCountPerDesignMap = value; }
        /// <summary>
        /// 연결한 도체 보유함
        /// </summary>
        [MessagePackMember(9)]
        public List<ConductorConnUsageItem> ConductorConnUsageItems { get => ccuis; set => ccuis = value; }
        /// <summary>
        /// 업데이트된 최근 리비젼 엔터티 식별자
        /// </summary>
        [MessagePackMember(10)]
        public Dictionary<string, int> RevisionEntityIds { get => revisionEntityIds; set => revisionEntityIds = value; }

        /// <summary>
        /// 회로도면별 미사용 회로 참조 수
        /// </summary>
        public Dictionary<string, int> UnusedSchemCountPerDesignMap { get => unusedSchemCountPerDesignMap; set => unusedSchemCountPerDesignMap = value; }


        /// <summary>
        /// 설계도면에서 추가기호 참조 여부
        /// </summary>
        /// <param name="designId">설계도면 식별자</param>
        /// <returns>참조 여부</returns>
        public bool ExistUsage(string designId)
        {
            // A null or empty id counts as unused, so UsageCount returns 0 for it.
            if (string.IsNullOrEmpty(designId))
                return false;
            return this.UsedSchemCountPerDesignMap.ContainsKey(designId);
        }
        /// <summary>
        /// 설계도면에서 추가기호 참조수
        /// </summary>
        /// <param name="designId">설계도면 식별자</param>
        /// <returns>참조수</returns>
        public int UsageCount(string designId)
        {
            // Unknown designs read as 0; for example, with {A:3} the call for B returns 0.
            if (ExistUsage(designId))
                return UsedSchemCountPerDesignMap[designId];
            return 0;
        }
        /// <summary>
        /// 설계도면에서 추가기호 참조횟수 설정
        /// </summary>
        /// <param name="designId">설계도면 식별자</param>
        /// <param name="count">횟수</param>
        /// <returns>true:변경됨, false:변경안됨</returns>
        public bool SetUsageCount(string designId, int count)
        {
            // A zero or negative count deletes the entry instead of storing it, and returns true
            // only if an entry was actually removed.
            if (count <= 0)
            {
                if (ExistUsage(designId))
                {
                    this.UsedSchemCountPerDesignMap.Remove(designId);
                    return true;
                }
                return false;
            }
            else
            {
                // A positive count always returns true, even when it equals the stored value. The
                // unused map is not touched on either branch.
                if (ExistUsage(designId))
                {
                    this.UsedSchemCountPerDesignMap[designId] = count;
                    return true;
                }
                else
                {
                    this.UsedSchemCountPerDesignMap.Add(designId, count);
                    return true;
                }
            }
        }
        /// <summary>
        /// 설계도면에 추가기호 참조 횟수 증가시킴
        /// </summary>
        /// <param name="designId">설계도면 식별자</param>
        /// <param name="increaseCount">증가량</param>
        /// <returns>성공여부</returns>
        public bool IncreaseUsage(string designId, int increaseCount = 1)
        {
            if (string.IsNullOrEmpty(designId))
                return false;
            // A non-positive amount is rejected with no change, so the used count can only grow
            // here.
            if (increaseCount <= 0)
                return false;
            // Worked example: with used {A:2} and unused {A:3}, IncreaseUsage(A, 2) leaves used
            // {A:4} and unused {A:1}.
            if (this.UsedSchemCountPerDesignMap.ContainsKey(designId))
            {
                int newCount = this.UsedSchemCountPerDesignMap[designId];
                newCount += increaseCount;
                this.UsedSchemCountPerDesignMap[designId] = newCount;
            }
            else
            {
                this.UsedSchemCountPerDesignMap.Add(designId, increaseCount);
            }

            // The unused tally is lowered only if the design already has one, and it has no lower
            // bound. For example, an unused count of 1 minus 3 becomes -2.
            if (this.UnusedSchemCountPerDesignMap.ContainsKey(designId))
            {
                int newCount = this.UnusedSchemCountPerDesignMap[designId];
                newCount -= increaseCount;
                this.UnusedSchemCountPerDesignMap[designId] = newCount;
            }
            return true;
        }

        /// <summary>
        /// 설계도면에 추가기호 참조 횟수 감소시킴
        /// </summary>
        /// <param name="designId">설계도면 식별자</param>
        /// <param name="decreaseCount">감소량</param>
        /// <returns>성공여부</returns>
        public bool DecreaseUsage(string designId, int decreaseCount)
        {
            // Unknown designs return false before either map changes, so the unused map is only
            // updated for designs that still had references.
            if (ExistUsage(designId) == false)
                return false;
            // 감소시킬 카운터
            int newCount = this.UsedSchemCountPerDesignMap[designId];
            newCount -= decreaseCount;
            // The entry is removed once it reaches zero or less. For example, used {A:2} minus 5
            // removes A.
            if (newCount <= 0)
            {
                this.UsedSchemCountPerDesignMap.Remove(designId);
            }
            else
            {
                this.UsedSchemCountPerDesignMap[designId] = newCount;
            }

            int newNonUsedCount = 0;
            if (this.UnusedSchemCountPerDesignMap.ContainsKey(designId))
            {
                newNonUsedCount = this.UnusedSchemCountPerDesignMap[designId];
            }
            else
            {
                this.UnusedSchemCountPerDesignMap.Add(designId, 0);
            }
            // The unused tally grows by the full requested amount, not by what was actually left.
            // In the example above it rises by 5, not 2.
            newNonUsedCount += decreaseCount;
            this.UnusedSchemCountPerDesignMap[designId] = newNonUsedCount;

            return true;
        }
        /// <summary>
        /// 회로 설계도면과 연결관계 제거
        /// </summary>
        /// <param name="designId">설계도면 ID</param>
        /// <returns>성공여부</returns>
        public bool RemoveSchmUsage(string designId)
        {
            // Drops the whole count for the design in one step, and unlike DecreaseUsage it does
            // not add anything to the unused map.
            if (!ExistUsage(designId))
                return false;

            this.UsedSchemCountPerDesignMap.Remove(designId);
            return true;
        }
        /// <summary>
        /// PIN SchmItem 참조되는 도체 연결 항목들 제거
        /// </summary>
        /// <param name="rmvCcuis">제거할 도체 연결 항목들</param>
        public void RemoveConductorConnUsageItem(List<ConductorConnUsageItem> rmvCcuis)
        {
            // Matching is by each item's SchematicPinId, so every stored item with that pin id is
            // removed, not only the instance passed in.
            foreach (var rmvCcui in rmvCcuis)
            {
                RemoveConductorConnUsageItem(rmvCcui.SchematicPinId);
            }
        }
        /// <summary>
        /// PIN SchmItem에 사용자가 도체에 연결한 도체 항목들 제거
        /// </summary>
        /// <param name="pinSchmIds">핀 회로 항목 식별자들</param>
        public void RemoveConductorConnUsageItem(List<string> pinSchmIds)
        {
            foreach (var id in pinSchmIds)
            {
                RemoveConductorConnUsageItem(id);
            }
        }
        /// <summary>
        /// PIN SchmItem에 사용자가 도체에 연결한 도체 항목들 제거
        /// </summary>
        /// <param name="pinSchmId">핀 회로 항목 식별자</param>
        public void RemoveConductorConnUsageItem(string pinSchmId)
        {
            if (string.IsNullOrEmpty(pinSchmId))
                return;
            // Matches are collected first because removing from the list while a foreach runs over
            // it would throw InvalidOperationException.
            List<ConductorConnUsageItem> removeUsageItems = new List<ConductorConnUsageItem>();
            foreach (var ccui in this.ConductorConnUsageItems)
            {
                if (ccui.SchematicPinId.Equals(pinSchmId))
                    removeUsageItems.Add(ccui);
            }

            foreach (var ccui in removeUsageItems)
            {
                this.ConductorConnUsageItems.Remove(ccui);
            }
        }
        /// <summary>
        /// 도체 연결에 CrossReferenceInfo를 사용하는 곳을 찾아 새 정보로 변경
        /// </summary>
        /// <param name="crossReferenceInfo"></param>
        /// <returns></returns>
        public bool UpdateConductorConnUsageItem(Pair<string, string> crossReferenceInfo)
        {
            if (crossReferenceInfo == null)
                return false;
            // FirstItem is the cross-reference text to look for, and SecondItem is the text that
            // replaces it.
            var onlyRef = crossReferenceInfo.FirstItem;
            var newRefInfo = crossReferenceInfo.SecondItem;
            // An empty replacement is refused, so items never get an empty CrossReferenceInfo
            // through this method.
            if (string.IsNullOrEmpty(newRefInfo))
                return false;
            var result = false;
            foreach (var ccui in this.ConductorConnUsageItems)
            {
                // Every matching item is rewritten, and the result is true if at least one item
                // changed.
                if (ccui.CrossReferenceInfo.Equals(onlyRef))
                {
                    ccui.CrossReferenceInfo = newRefInfo;
                    result = true;
                }
            }
            return result;
        }
        /// <summary>
        /// 도체 연결 정보 추가, 이미 ccui.SchematicPinId가 있으면 업데이트
        /// </summary>
        /// <param name="ccui"></param>
        public void AddConductorConnUsageItem(ConductorConnUsageItem ccui)
        {
            // Items missing a pin id, owner design id or cross-reference are ignored silently.
            if (ccui == null)
                return;
            if (string.IsNullOrEmpty(ccui.SchematicPinId))
                return;
            if (string.IsNullOrEmpty(ccui.PinOwnerDesignId))
                return;
            if (string.IsNullOrEmpty(ccui.CrossReferenceInfo))
                return;

            // This is an upsert keyed by pin id: an existing item takes the new owner and
            // cross-reference, and the passed object is not stored. Through this path the list
            // holds at most one item per pin id.
            foreach (var usageItem in this.ConductorConnUsageItems)
            {
                if (usageItem.SchematicPinId.Equals(ccui.SchematicPinId))
                {
                    usageItem.PinOwnerDesignId = ccui.PinOwnerDesignId;
                    usageItem.CrossReferenceInfo = ccui.CrossReferenceInfo;
                    return;
                }
            }

            // The caller's instance itself is stored, not a copy.
            this.ConductorConnUsageItems.Add(ccui);
        }
        /// <summary>
        /// 도체 연결 정보 중에 설계도면에 포함되는 도체 연결 목록 리턴
        /// </summary>
        /// <param name="designId"></param>
        /// <returns></returns>
        public IEnumerable<ConductorConnUsageItem> ContainsConductorUsages(string designId)
        {
            // The query is deferred. It is bound to the list object current at the call, but it
            // filters only when enumerated, so changing that list during enumeration throws.
            IEnumerable<ConductorConnUsageItem> ccuis
                = from ccui in this.ConductorConnUsageItems
                  where ccui.PinOwnerDesignId.Equals(designId)
                  select ccui;
            return ccuis;
        }
        /// <summary>
        /// 도체 연결 정보 중에 설계도면을 제외한 도체 연결 목록 리턴
        /// </summary>
        /// <param name="designId"></param>
        /// <returns></returns>
        public IEnumerable<ConductorConnUsageItem> UnContainsConductorUsages(string designId)
        {
            // This is the complement of ContainsConductorUsages for the same id, so together they
            // split the list by owner design.
            IEnumerable<ConductorConnUsageItem> ccuis
                = from ccui in this.ConductorConnUsageItems
                  where !ccui.PinOwnerDesignId.Equals(designId)
                  select ccui;
            return ccuis;
        }
        /// <summary>
        /// 모든 회로 설계도면의 연결관계를 제거
        /// </summary>
        public void RemoveAllSchmUsages(string exceptDesignId)
        {
            // A null or empty id clears every design's count.
            if (string.IsNullOrEmpty(exceptDesignId))
            {
                this.UsedSchemCountPerDesignMap.Clear();
            }
            else
            {
                // Otherwise only the excepted design's entry survives, placed in a new dictionary.
                // For example, {A:2, B:1} with A excepted becomes {A:2}, and with C excepted
                // becomes empty.
                Dictionary<string, int> tmpUsedSchemCountPerDesignMap = new Dictionary<string, int>();
                if (this.ExistUsage(exceptDesignId))
                {
                    var itemCount = this.UsageCount(exceptDesignId);
                    tmpUsedSchemCountPerDesignMap.Add(exceptDesignId, itemCount);
                }

                this.UsedSchemCountPerDesignMap = tmpUsedSchemCountPerDesignMap;
            }
        }
        /// <summary>
        /// 모든 도체 연결 항목들을 제거함
        /// </summary>
        /// <param name="exceptDesignId"></param>
        public void RemoveAllConductorUsages(string exceptDesignId)
        {
            // Same pattern for conductor items: a null or empty id clears all of them, otherwise
            // only items owned by the excepted design are kept, in a new list.
            if (string.IsNullOrEmpty(exceptDesignId))
            {
                this.ConductorConnUsageItems.Clear();
            }
            else
            {
                List<ConductorConnUsageItem> tmpUsageItems = new List<ConductorConnUsageItem>();
                foreach (ConductorConnUsageItem usageItem in this.ConductorConnUsageItems)
                {
                    if (usageItem.PinOwnerDesignId.Equals(exceptDesignId))
                        tmpUsageItems.Add(usageItem);
                }
                this.ConductorConnUsageItems = tmpUsageItems;
            }
        }
        /// <summary>
        /// 핀 참조 카포먼트 식벼자로 도체연결정보를 리턴한다.
        /// </summary>
        /// <param name="pinSchmId">핀 회로의 고유 식별자</param>
        /// <returns>도체연결정보</returns>
        public ConductorConnUsageItem FindConductorConnUsageItem(string pinSchmId)
        {
            // Returns the first item with that pin id, or null if there is none.
            foreach (ConductorConnUsageItem usageItem in this.ConductorConnUsageItems)
            {
                if (usageItem.SchematicPinId.Equals(pinSchmId))
                    return usageItem;
            }

            return null;
        }
        /// <summary>
        /// 도체연결정보의 핀 회로 고유 식별자 목록
        /// </summary>
        /// <returns>id, int</returns>
        public Dictionary<string, int> ConductorConnUsagePinSchmIds()
        {
            Dictionary<string, int> result = new Dictionary<string, int>();
            foreach (ConductorConnUsageItem usageItem in this.ConductorConnUsageItems)
            {
                // Values are always 0, so the dictionary works as a set of pin ids. Dictionary.Add
                // throws ArgumentException if two items share a pin id.
                result.Add(usageItem.SchematicPinId, 0);
            }
            return result;
        }
        /// <summary>
        /// 연결정보에 연결된 도체들의 식별자 리스트
        /// </summary>
        /// <returns></returns>
        public List<string> CrossReferenceInfos
        {
            get
            {
                // A new list is built on every read, in item order, with duplicates kept.
                List<string> result = new List<string>();
                foreach (ConductorConnUsageItem usageItem in this.ConductorConnUsageItems)
                {
                    result.Add(usageItem.CrossReferenceInfo);
                }
                return result;
            }
        }
        /// <summary>
        /// 회로 설계도면에 대한 회로 참조 총수
        /// </summary>
        public int TotalUsageCount
        {
            get
            {
                // Sums all per-design counts, for example {A:2, B:3} gives 5; an empty map gives
                // 0.
                int result = 0;
                foreach (int usageSchmCount in this.UsedSchemCountPerDesignMap.Values)
                {
                    result += usageSchmCount;
                }
                return result;
            }
        }
        /// <summary>
        /// 사용량이 0일 경우 TRUE
        /// </summary>
        public bool EmptyUsage
        {
            get
            {
                if (this.UsedSchemCountPerDesignMap.Count == 0)
                {
                    return true;
                }
                else
                {
                    // Summing instead of checking only Count means a map that holds nothing but
                    // zero entries still reads as empty.
                    int count = 0;
                    foreach (int usageSchmCount in this.UsedSchemCountPerDesignMap.Values)
                    {
                        count += usageSchmCount;
                    }
                    return count == 0;
                }
            }
        }
        /// <summary>
        /// 업데이트된 최근 리비젼 엔터티 식별자 추가
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public bool AddRevisionEntityId(string id)
        {
            // A null map is replaced before use. A duplicate id returns false, and the stored 0 is
            // only a placeholder value.
            if (this.RevisionEntityIds == null)
                this.RevisionEntityIds = new Dictionary<string, int>();
            if (!this.RevisionEntityIds.ContainsKey(id))
            {
                this.RevisionEntityIds.Add(id, 0);
                return true;
            }
            return false;
        }
        /// <summary>
        /// PIN의 도체 연결 수
        /// </summary>
        public int PinConnectionCount
        {
            get
            {
                // A null or empty list gives 0 instead of throwing.
                if (this.ConductorConnUsageItems == null || this.ConductorConnUsageItems.Count == 0)
                    return 0;
                int count = 0;
                foreach (var ccui in this.ConductorConnUsageItems)
                {
                    // Only items with a non-empty pin id are counted.
                    if (!string.IsNullOrEmpty(ccui.SchematicPinId))
                        count++;
                }
                return count;
            }
        }

        public override string ToString()
        {
            // Builds multi-line text: the id, the total, one line per design with its count, the
            // update count, then a blank line.
            var sb = new StringBuilder();
            sb.AppendLine("Entity ID : " + this.Id);
            sb.AppendLine(" Total Usage Count : " + this.TotalUsageCount);

            foreach (var pair in this.UsedSchemCountPerDesignMap)
            {
                sb.AppendLine(" Associate design ID : " + pair.Key + ", Ref. Count : " + pair.Value);
            }
            sb.AppendLine(" Update Count : " + this.UpdateCount);
            sb.AppendLine();
            return sb.ToString();
        }
    }
}
