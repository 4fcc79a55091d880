/*
 * For each net that keeps some segments after a partial delete, collects the surviving child
 * segments and splits them into connected groups. Connection is found by walking glue points from
 * segment ends. Before the walk, the segments being deleted are removed from the candidate set, so
 * each walk stops where a deleted segment used to join the net. NetGroup keeps each segment in
 * only one group and names the groups G1, G2 and so on.
 */
using CircuitDesignPackage;
using CircuitDesignPackage.Connectivity;
using CircuitDesignPackage.Document;
using CircuitDesignPackage.Schematic;
using GuiLabs.Undo;
using GuiLabs.Undo.MoveToolSupport;
using Lemonade;
using ZenbeNex;
using ZenbeNex.Command;
using ZenbeNex.Controller;
using ZenbeNex.Gui;
using System.Collections.Generic;

namespace CircuitDesignPresentor.Delete
{
    internal class DelNetGroupAdder : DelObjAdder
    {
        /// <summary>
        /// Parent net id mapped to the ids of its segments being deleted, taken from
        /// DelSideNetSegmentMap.
        /// </summary>
        private readonly Dictionary<string, Dictionary<string, int>> _segmentDelNetSchmMap;
        public DelNetGroupAdder(ICircuitDesign design, DelObjInfo doi) : 
            base(design, null, doi.DelSchmPairMap)
        {
            _segmentDelNetSchmMap = doi.DelSideNetSegmentMap;
        }

        /// <summary>
        /// Builds one NetGroup per net id in the side-segment map, skipping nets whose schematic
        /// connection can no longer be found.
        /// </summary>
        public override void Add()
        {
            Dictionary<string, NetGroup> matchGroup = new Dictionary<string, NetGroup>();
            foreach (var item in _segmentDelNetSchmMap)
            {
                SchmConn schm = FindQueries.Schm(_design, item.Key);
                if (schm == null) continue;

                var clampm = LivingSegmentSchms(schm);
                NetGroup netGroup = NetGrouping(clampm);
                matchGroup.Add(item.Key, netGroup);
            }
        }

        /// <summary>
        /// Middle-range segments are not used as starting points, but a walk can still reach them
        /// because they stay in segSchms. For example, with surviving A-B-C joined and D apart:
        /// starting at A gives G1 = {A,B,C}. A later start whose ids are all registered makes no
        /// group, and D gives G2.
        /// </summary>
        private NetGroup NetGrouping(Dictionary<string, SchmConn> segSchms)
        {
            NetGroup netGroup = new NetGroup();
            foreach (var item in segSchms)
            {
                SchmConn segSchm = item.Value;

                if (BoolQueries.MiddleRangeSegmentSchm(segSchm)) continue;

                Dictionary<string, int> pathSegmentIds = new Dictionary<string, int>();
                if (segSchm.ExistGluierAt(0))
                {
                    var pt = segSchm.GluePoints[0];
                    PathFinder(segSchms, segSchm.Id, pt, pathSegmentIds);
                }
                if (segSchm.ExistGluierAt(1))
                {
                    var pt = segSchm.GluePoints[1];
                    PathFinder(segSchms, segSchm.Id, pt, pathSegmentIds);
                }

                netGroup.AddGroup(pathSegmentIds.Keys);
            }

            return netGroup;
        }

        /// <summary>
        /// Depth-first walk. It adds the start segment, then follows each unvisited surviving
        /// neighbour glued at gp. It finds which end of the neighbour touches startId and continues
        /// from the opposite end. A neighbour is marked visited before that end lookup, so it joins
        /// the path even when the lookup returns null.
        /// </summary>
        private void PathFinder(Dictionary<string, SchmConn> segSchms, string startId, GluePoint gp, Dictionary<string, int> pathSegmentIds)
        {
         
            if (!pathSegmentIds.ContainsKey(startId))
                pathSegmentIds.Add(startId, 0);

            foreach (var gel in gp.Glueiers)
            {
                if (!segSchms.ContainsKey(gel.SchemSegmentId)) continue;
                if (pathSegmentIds.ContainsKey(gel.SchemSegmentId))
                {
                    continue;
                }

                pathSegmentIds.Add(gel.SchemSegmentId, 0);

                SchmConn glIdSchm = segSchms[gel.SchemSegmentId];
                Pair<int, PointType> pair = glIdSchm.GetGluePointIndexToPointType(startId);
                if (pair == null) continue;

                int index = pair.FirstItem;
                if (index == 0 && glIdSchm.ExistGluierAt(1))
                {
                    var gpNext = glIdSchm.GluePoints[1];
                    PathFinder(segSchms, glIdSchm.Id, gpNext, pathSegmentIds);
                }

                if (index == 1 && glIdSchm.ExistGluierAt(0))
                {
                    var gpNext = glIdSchm.GluePoints[0];
                    PathFinder(segSchms, glIdSchm.Id, gpNext, pathSegmentIds);
                }
            }
        }

        /// <summary>
        /// 在线段组合中筛选生きている線セグメントのConn
        /// </summary>
        /// <param name="netSchm">delpair中一条网络线Conn</param>
        private Dictionary<string, SchmConn> LivingSegmentSchms(SchmConn netSchm)
        {
            Dictionary<string, SchmConn> map = new Dictionary<string, SchmConn>();

            if (netSchm == null) return map;
            if (!_segmentDelNetSchmMap.ContainsKey(netSchm.Id)) return map;

            var children = _segmentDelNetSchmMap[netSchm.Id];

            foreach (var childId in netSchm.ChildIds)
            {
                if (children.ContainsKey(childId.Key)) continue;
                SchmConn child = FindQueries.Schm(_design, childId.Key);
                if (child == null)
                {
                    continue;
                }
                if (map.ContainsKey(childId.Key)) continue;
                map.Add(childId.Key, child);
            }

            return map;
        }
    }

    /// <summary>
    /// Partitions segment ids into named groups. RegisteredIds is shared across all AddGroup calls,
    /// so a segment ends up in at most one group.
    /// </summary>
    public class NetGroup
    {
        public NetGroup()
        {
            GroupKey = "G";
            GroupNumber = 0;
            RegisteredIds = new Dictionary<string, int>();
            Groups = new Dictionary<string, NetGroupElement>();
        }

        public void AddGroup(IEnumerable<string> segmentIds)
        {
            NetGroupElement element = new NetGroupElement();
            foreach (var id in segmentIds)
            {
                if (RegisteredIds.ContainsKey(id)) continue;
                RegisteredIds.Add(id, 0);
                element.AddSegmentId(id);
            }

            // An element with no new ids creates no group and uses no group number.
            if (element.SegmentIds.Count == 0) return;
            string groupName = CreateGroupName();
            if (!Groups.ContainsKey(groupName)) Groups.Add(groupName, element);
        }

        /// <summary>
        /// GroupNumber is incremented before the concatenation, so starting from 0 the names come
        /// out as "G1", "G2", and so on.
        /// </summary>
        public string CreateGroupName()
        {
            int tmp = GroupNumber++;
            return GroupKey + GroupNumber.ToString();
        }

        private string GroupKey { get; set; }
        private int GroupNumber { get; set; }
        public Dictionary<string, int> RegisteredIds { get; set; }
        public Dictionary<string, NetGroupElement> Groups { get; set; }
    }

    /// <summary>
    /// Set of segment ids, stored as dictionary keys with dummy values so repeated ids are ignored.
    /// </summary>
    public class NetGroupElement
    {
        public NetGroupElement()
        {
            SegmentIds = new Dictionary<string, int>();
        }

        public void AddSegmentIds(IEnumerable<string> segmentIds)
        {
            foreach (var id in segmentIds)
            {
                AddSegmentId(id);
            }
        }

        public void AddSegmentId(string segmentId)
        {
            if (SegmentIds.ContainsKey(segmentId)) return;
            SegmentIds.Add(segmentId, 0);
        }

        public Dictionary<string, int> SegmentIds { get; set; }
    }
}
