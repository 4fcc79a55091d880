/*
 * Merges several UpdateEntityAction entries that target the same entity id into one action.
 * CollectUpdateActionInfos groups update actions by OrgEntity.Id, keeps only ids seen more than
 * once, and orders each group by action index. Do writes each merged action over the earliest
 * index of its group, drops the later indices and returns a new list; the caller's list is also
 * changed in place at those earliest indices. SchmConn and EntityConn entities are merged
 * three-way against the first action's original.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using GuiLabs.Undo;
using CircuitDesignPresentor.Action;
using CircuitDesignPackage.Document;
using CircuitDesignPackage.Connectivity;
using Lemonade;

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

        /// <summary>
        /// Returns null, not an empty list, when no id has duplicates, so callers must treat null
        /// as nothing to merge. For example, actions [U(x), B, U(x), U(x)] put the merged U(x) at
        /// index 0 and skip indices 2 and 3, giving [merged, B].
        /// </summary>
        public List<AbstractAction> Do()
        {
            var uptsPerId = CollectUpdateActionInfos();

            if (uptsPerId.Count == 0)
                return null;

            var log = _design.App.Logger;
            log.Error("Exist duplicated update actions!");

            log.Trace("Start merge...");
            log.Trace("Total merged objects : {0}", uptsPerId.Count);

            foreach (var pair in uptsPerId)
            {
                var index = pair.Value[0].FirstItem;
                var uptAction = MergeUptAction(pair.Value);

                // Overwrite
                if (uptAction != null)
                {
                    if (uptAction.OrgEntity is SchmConn)
                        log.Trace("id:{0}, connectivity catg:{1}", pair.Key, "Schematic");
                    else
                        log.Trace("id:{0}, connectivity catg:{1}", pair.Key, "Entity");

                    _actions[index] = uptAction;
                }
            }

            // Removal unnecessary actions
            var skipIndice = SkipInidce(uptsPerId);
            var merged = new List<AbstractAction>();
            int Len = _actions.Count;

            for (int i = 0; i < Len; i++)
            {
                if (skipIndice.ContainsKey(i))
                    continue;

                merged.Add(_actions[i]);
            }

            log.Trace("End merge...");

            return merged;
        }

        private Dictionary<string, List<Pair<int, UpdateEntityAction>>> CollectUpdateActionInfos()
        {
            var uptsPerId = new Dictionary<string, List<Pair<int, UpdateEntityAction>>>();
            int Len = _actions.Count;

            for (int i = 0; i < Len; i++)
            {
                var uptAction = _actions[i] as UpdateEntityAction;
                if (uptAction == null)
                    continue;

                var id = uptAction.OrgEntity.Id;
                if (!uptsPerId.ContainsKey(id))
                    uptsPerId.Add(id, new List<Pair<int, UpdateEntityAction>>());

                uptsPerId[id].Add(new Pair<int, UpdateEntityAction>(i, uptAction));
            }

            var duptedUptsPerId = new Dictionary<string, List<Pair<int, UpdateEntityAction>>>();

            foreach (var pair in uptsPerId)
            {
                if (!(pair.Value.Count > 1))
                    continue;

                // Original Id => { [Index , Update actions] }[]
                // 복사시에는 ID만 복사해서 저장되고, 이때 중복이 일어난다. 
                pair.Value.Sort(CompareUpt);
                duptedUptsPerId.Add(pair.Key, pair.Value);
            }

            return duptedUptsPerId;
        }

        private int CompareUpt(Pair<int, UpdateEntityAction> p1, Pair<int, UpdateEntityAction> p2)
        {
            // Sort by index
            if (p1.FirstItem < p2.FirstItem) return -1;
            else if (p1.FirstItem > p2.FirstItem) return 1;

            return 0;
        }

        /// <summary>
        /// Every group entry except the first is skipped. Each index belongs to exactly one group
        /// because each action has one id, so Add never meets a duplicate key.
        /// </summary>
        private Dictionary<int, int> SkipInidce(Dictionary<string, List<Pair<int, UpdateEntityAction>>> uptsPerId)
        {
            var indice = new Dictionary<int, int>();

            foreach (var pair in uptsPerId)
            {
                var upts = pair.Value;
                var Len = upts.Count;

                for (int i = 1; i < Len; i++)
                {
                    var skipIndex = upts[i].FirstItem;
                    indice.Add(skipIndex, skipIndex);
                }
            }

            return indice;
        }

        private UpdateEntityAction MergeUptAction(List<Pair<int, UpdateEntityAction>> upts)
        {
            var schmCvty = upts[0].SecondItem.OrgEntity as SchmConn;
            if (schmCvty != null)
                return MergeSchmCvtyUptAction(upts);

            var entCvty = upts[0].SecondItem.OrgEntity as EntityConn;
            if (entCvty != null)
                return MergeEntCvtyUptAction(upts);

            return null;
        }

        /// <summary>
        /// Each later update is three-way merged into a copy of the first action's new entity,
        /// with the first action's original as the common base. Follow schematics, follow texts
        /// and glue points are merged as well as the ids.
        /// </summary>
        private UpdateEntityAction MergeSchmCvtyUptAction(List<Pair<int, UpdateEntityAction>> upts)
        {
            var originCvty = upts[0].SecondItem.OrgEntity as SchmConn;
            var Len = upts.Count;
            var mergeCvty = new SchmConn(upts[0].SecondItem.UptEntity as SchmConn);

            for (int i = 1; i < Len; i++)
            {
                var compareCvty = upts[i].SecondItem.UptEntity as SchmConn;

                MergeConnectivity(mergeCvty, originCvty, compareCvty);

                OperatorUtil.Merge(mergeCvty.FollowSchms, originCvty.FollowSchms, compareCvty.FollowSchms);
                OperatorUtil.Merge(mergeCvty.FollowTexts, originCvty.FollowTexts, compareCvty.FollowTexts);
                OperatorUtil.Merge(mergeCvty.GluePoints, originCvty.GluePoints, compareCvty.GluePoints);
            }

            // The result pairs the first action's container and original entity with the merged
            // entity, so it spans from the state before the first update to the combined result.
            return new UpdateEntityAction(upts[0].SecondItem.Cotainer, originCvty, mergeCvty);
        }

        /// <summary>
        /// Follows the same scheme as the schematic merge, but only the three id maps in
        /// MergeConnectivity are combined, with no follow or glue lists.
        /// </summary>
        private UpdateEntityAction MergeEntCvtyUptAction(List<Pair<int, UpdateEntityAction>> upts)
        {
            var originCvty = upts[0].SecondItem.OrgEntity as EntityConn;
            var Len = upts.Count;
            var mergeCvty = new EntityConn(upts[0].SecondItem.UptEntity as EntityConn);

            for (int i = 1; i < Len; i++)
            {
                var compareCvty = upts[i].SecondItem.UptEntity as EntityConn;

                MergeConnectivity(mergeCvty, originCvty, compareCvty);
            }

            return new UpdateEntityAction(upts[0].SecondItem.Cotainer, originCvty, mergeCvty);
        }

        /// <summary>
        /// The arguments are the merge target, the common base and the later version, in that
        /// order, for each of ChildIds, MatchIds and InnerMatchIds.
        /// </summary>
        private void MergeConnectivity(Connectivity mgrCvty, Connectivity pvtCvty, Connectivity cmpCvty)
        {
            OperatorUtil.Merge<string, string>(mgrCvty.ChildIds, pvtCvty.ChildIds, cmpCvty.ChildIds);
            OperatorUtil.Merge<string, string>(mgrCvty.MatchIds, pvtCvty.MatchIds, cmpCvty.MatchIds);
            OperatorUtil.Merge<string, string>(mgrCvty.InnerMatchIds, pvtCvty.InnerMatchIds, cmpCvty.InnerMatchIds);
        }
    }
}
