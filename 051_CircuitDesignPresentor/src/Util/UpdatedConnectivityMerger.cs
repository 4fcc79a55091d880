/*
 * Collapses repeated UpdateEntityAction entries that target the same entity id into one merged
 * action. Do groups the updates by OrgEntity.Id and builds a merged action per group. It writes
 * that action over the group's first occurrence in the caller's list and returns a new list
 * without the later occurrences. Schematic connectivity merges three id lists plus the
 * follow-schematic, follow-text and glue-point lists; entity connectivity merges only the three id
 * lists.
 */
using CircuitDesignPackage.Connectivity;
using CircuitDesignPackage.Document;
using CircuitDesignPresentor.Action;
using GuiLabs.Undo;
using Lemonade;
using MongoRepository;
using System;
using System.Collections.Generic;
using System.Linq;

namespace CircuitDesignPresentor.Util
{
    public class UpdatedConnectivityMerger
    {
        private readonly ICircuitDesign _design;
        private readonly IList<AbstractAction> _actions;

        public UpdatedConnectivityMerger(ICircuitDesign design, IList<AbstractAction> actions)
        {
            _design = design;
            _actions = actions;
        }
        
        public List<AbstractAction> Do()
        {
            var info = CollectUpdateActionInfos();
            // Returns null, not an empty list, when no entity id has more than one update.
            if (info.Count == 0) return null;

            NLog.Logger logger = _design.App.Logger;
            logger.Error("Exist duplicated update actions!");

            logger.Trace("Start merge...");
            logger.Trace("Total merged objects : {0}", info.Count);

            foreach(var kvp in info)
            {
                // Each group is sorted by index, so its first pair holds the lowest index, and
                // that slot receives the merged action.
                int unpdIndex = kvp.Value[0].FirstItem;
                var merged = MergeUptAction(kvp.Value);
                if (merged == null) continue;
                var schmCvty = merged.OrgEntity as SchmConn;
                if(schmCvty != null)
                    logger.Trace("id:{0}, connectivity catg:{1}", kvp.Key, "Schematic");
                else
                    logger.Trace("id:{0}, connectivity catg:{1}", kvp.Key, "Entity");

                // This writes into the list given to the constructor, so the caller's list changes
                // as well as the returned one.
                _actions[unpdIndex] = merged;
            }

            // For example, actions U(a), X, U(a), U(b) form one group a at indices 0 and 2. Index
            // 0 gets the merged update and index 2 is skipped, giving merged, X, U(b).
            var skip = SkipInidce(info);
            var mergeedIndice = new List<AbstractAction>();
            var actsCnt = _actions.Count;
            for (var i = 0; i < actsCnt; ++i)
            {
                if (skip.ContainsKey(i)) continue;
                mergeedIndice.Add(_actions[i]);
            }

            logger.Trace("End merge...");
            return mergeedIndice;
        }

        /// <summary>
        /// 중복된 ID를 가진 업데이트 정보 
        /// </summary>
        /// <returns>
        /// key : id, value : 업데이트 액션 리스트
        /// (value의 1번요소 :업데이트 index, 2번 요소 : 업데이트 엑션)
        /// </returns>
        private Dictionary<string,List<Pair<int, UpdateEntityAction>>> CollectUpdateActionInfos()
        {
            var uptActInfosPerId = new Dictionary<string, List<Pair<int, UpdateEntityAction>>>();
            var actsCnt = _actions.Count;
            for (var i = 0; i < actsCnt; ++i)
            {
                // Only UpdateEntityAction entries are grouped; other actions keep their place.
                var upAct = _actions[i] as UpdateEntityAction;
                if (upAct == null) continue;
                var id = upAct.OrgEntity.Id;
                if (!uptActInfosPerId.ContainsKey(id))
                    uptActInfosPerId.Add(id, new List<Pair<int, UpdateEntityAction>>());

                uptActInfosPerId[id].Add(new Pair<int, UpdateEntityAction>(i, upAct));
            }

            var duplicatedId = new Dictionary<string, List<Pair<int, UpdateEntityAction>>>();
            foreach (var kvp in uptActInfosPerId)
            {
                if (kvp.Value.Count <= 1) continue;
                // Orders each group by ascending action index.
                kvp.Value.Sort(CompareUpt);
                duplicatedId.Add(kvp.Key, kvp.Value);
            }

            return duplicatedId;
        }


        private int CompareUpt(Pair<int, UpdateEntityAction> p1, Pair<int, UpdateEntityAction> p2)
        {
            if (p1.FirstItem < p2.FirstItem) return -1;
            else if (p1.FirstItem > p2.FirstItem) return 1;
            return 0;
        }

        /// <summary>
        /// 마지막 업데이트 액션만 남겨 두고 병합하기 때문에 나머지 업데이트 액션들의 인덱스를 저장 
        /// </summary>
        /// <param name="uptsPerId">key id, value 중복된 id를 가진 update action info</param>
        /// <returns></returns>
        private Dictionary<int, int> SkipInidce(Dictionary<string, List<Pair<int, UpdateEntityAction>>> uptsPerId)
        {
            var skip = new Dictionary<int, int>();
            foreach(var kvp in uptsPerId)
            {
                var uptActInfo = kvp.Value;
                var infoCnt = uptActInfo.Count;
                // Starting at 1 keeps each group's first index, the one holding the merged action,
                // and skips every later one.
                for (var i = 1; i < infoCnt; ++i)
                {
                    var index = uptActInfo[i].FirstItem;
                    skip.Add(index, index);
                }
            }
            return skip;
        }

        private UpdateEntityAction MergeUptAction(List<Pair<int, UpdateEntityAction>> upts)
        {
            // The first update's original entity type picks the merge. Any other type yields null,
            // and Do leaves that slot as it was.
            var schmConn = upts[0].SecondItem.OrgEntity as SchmConn;
            if (schmConn != null) return MergeSchmCvtyUptAction(upts);

            var entConn = upts[0].SecondItem.OrgEntity as EntityConn;
            if (entConn != null) return MergeEntCvtyUptAction(upts);

            return null;
        }

        private UpdateEntityAction MergeSchmCvtyUptAction(List<Pair<int, UpdateEntityAction>> upts)
        {
            var orgSchmCvty = upts[0].SecondItem.OrgEntity as SchmConn;
            var cnt = upts.Count;
            // The merge starts from a copy of the first update's new entity. Each later
            // UptEntity then adds its additions and removals relative to the first update's
            // original entity.
            var mergedSchmCvty = new SchmConn(upts[0].SecondItem.UptEntity as SchmConn);
            //마지막 업데이트 액션가지 순회하면서, 이전 커넥티비티에서 새로 추가되거나 삭제된 요소들을 synthesize
            for (var i = 1; i < cnt; ++i)
            {
                var pvtSchmCvty = upts[i].SecondItem.UptEntity as SchmConn;
                MergeConnectivity(mergedSchmCvty, orgSchmCvty, pvtSchmCvty);
                OperatorUtil.Merge(mergedSchmCvty.FollowSchms, orgSchmCvty.FollowSchms, pvtSchmCvty.FollowSchms);
                OperatorUtil.Merge(mergedSchmCvty.FollowTexts, orgSchmCvty.FollowTexts, pvtSchmCvty.FollowTexts);
                OperatorUtil.Merge(mergedSchmCvty.GluePoints, orgSchmCvty.GluePoints, pvtSchmCvty.GluePoints);
            }
            // Pairs the first update's container and original entity with the merged result, so
            // the action runs from the state before the first update to the merged state.
            return new UpdateEntityAction(upts[0].SecondItem.Cotainer, orgSchmCvty, mergedSchmCvty);
        }

        private UpdateEntityAction MergeEntCvtyUptAction(List<Pair<int, UpdateEntityAction>> upts)
        {
            var orgEntityCvty = upts[0].SecondItem.OrgEntity as EntityConn;
            var cnt = upts.Count;
            var mergedEntityCvty = new EntityConn(upts[0].SecondItem.UptEntity as EntityConn);

            //마지막 업데이트 액션가지 순회하면서, 이전 커넥티비티에서 새로 추가되거나 삭제된 요소들을 synthesize
            for (var i = 1; i < cnt; ++i)
            {
                var pvtEntCvty = upts[i].SecondItem.UptEntity as EntityConn;
                MergeConnectivity(mergedEntityCvty, orgEntityCvty, pvtEntCvty);
            }
            return new UpdateEntityAction(upts[0].SecondItem.Cotainer, orgEntityCvty, mergedEntityCvty);
        }

        /// <summary>
        /// mgrCvty receives the changes, pvtCvty is the baseline, and cmpCvty is the version
        /// compared against it, across the child, match and inner-match id lists.
        /// </summary>
        private void MergeConnectivity(CircuitDesignPackage.Connectivity.Connectivity mgrCvty,
            CircuitDesignPackage.Connectivity.Connectivity pvtCvty, CircuitDesignPackage.Connectivity.Connectivity cmpCvty)
        {
            OperatorUtil.Merge(mgrCvty.ChildIds, pvtCvty.ChildIds, cmpCvty.ChildIds);
            OperatorUtil.Merge(mgrCvty.MatchIds, pvtCvty.MatchIds, cmpCvty.MatchIds);
            OperatorUtil.Merge(mgrCvty.InnerMatchIds, pvtCvty.InnerMatchIds, cmpCvty.InnerMatchIds);
        }
    }
}
