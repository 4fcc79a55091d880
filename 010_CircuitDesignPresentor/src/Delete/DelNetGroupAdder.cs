/*
 * Regroups the surviving segments of nets that lost segments during deletion. For each net in the
 * deleted-segment map, LivingSegmentSchms collects the net's child segment schematics that are not
 * deleted and still resolve. NetGrouping then starts from each segment that is not middle-range
 * and uses PathFinder to walk glue points depth first out of both ends, gathering every living
 * segment reachable from it. NetGroup keeps each segment id in at most one group, so a walk that
 * reaches segments already grouped contributes only new ids, and a walk that adds nothing creates
 * no group.
 */
using System.Collections.Generic;
using CircuitDesignPackage;
using CircuitDesignPackage.Connectivity;
using CircuitDesignPackage.Document;
using CircuitDesignPackage.Schematic;
using Lemonade;
using ZenbeNex;

namespace CircuitDesignPresentor.Delete
{
    /// <summary>
    /// Segment생산자
    /// </summary>
    class DelNetGroupAdder : DelObjAdder
    {
        /// <summary>
        /// Keyed by net schematic id; each inner dictionary holds the ids of that net's deleted
        /// segments, and only its keys are read here.
        /// </summary>
        private readonly Dictionary<string, Dictionary<string, int>> _segmentDelNetSchmMap; 

        /// <summary>
        /// No selection is passed to the base, and this class's Add uses none of the base members
        /// that read _selFigures; the base delete map comes from doi.
        /// </summary>
        public DelNetGroupAdder(ICircuitDesign design, DelObjInfo doi)
            : base(design, null, doi.DelSchmPairMap)
        {
            _segmentDelNetSchmMap = doi.DelSideNetSegmentMap;
        }

        public override void Add()
        {
            Dictionary<string, NetGroup> groupSegments = new Dictionary<string,NetGroup>();
            // A net that no longer resolves to a schematic is skipped and gets no group.
            foreach(KeyValuePair<string, Dictionary<string, int>> item in _segmentDelNetSchmMap)
            {
                SchmConn netSchm = FindQueries.Schm(_design, item.Key);
                if(netSchm == null)
                    continue;
            
                Dictionary<string, SchmConn> segmentSchms = LivingSegmentSchms(netSchm);
                NetGroup netGroup = NetGrouping(segmentSchms);
                // Dictionary.Add throws on a duplicate key, but the keys come from enumerating a
                // dictionary, so each net is added once.
                groupSegments.Add(item.Key, netGroup);
            }
        }
        /// <summary>
        /// 중간세그먼트를 끊는 모든 방법을 찾는다.
        /// </summary>
        private NetGroup NetGrouping(Dictionary<string, SchmConn> segSchms)
        {
            NetGroup netGroup = new NetGroup();
            /// 중복되어서들어가는것을 피하기 위해 한 세그먼트당 수행
            foreach (KeyValuePair<string, SchmConn> item in segSchms)
            {
                SchmConn isolMiddleSegmentSchm = item.Value;
                // Middle-range segments never start a walk; they join a group only when a walk
                // from another segment reaches them.
                if (BoolQueries.MiddleRangeSegmentSchm(isolMiddleSegmentSchm))
                    continue;

                /// 시작지점에 연결된 Segment들을 찾는다.
                Dictionary<string, int> pathSegmentIds = new Dictionary<string, int>();
                // Walks out of both ends, and both walks fill the same pathSegmentIds, so the
                // group is the union of what either end reaches.
                if (isolMiddleSegmentSchm.ExistGluierAt(0))
                {
                    GluePoint gp = isolMiddleSegmentSchm.GluePoints[0];
                    PathFinder(segSchms, isolMiddleSegmentSchm.Id, gp, pathSegmentIds);
                }
                if (isolMiddleSegmentSchm.ExistGluierAt(1))
                {
                    GluePoint gp = isolMiddleSegmentSchm.GluePoints[1];
                    PathFinder(segSchms, isolMiddleSegmentSchm.Id, gp, pathSegmentIds);
                }
                // Example: for a living chain A-B-C with A as the start, the walk reaches B and
                // then continues from B's far end to C, giving {A, B, C} as G1. If B later starts
                // a walk, it finds the same three ids, all already registered, so no group is
                // added.
                netGroup.AddGroup(pathSegmentIds.Keys);
            }
            return netGroup;
        }
        /// <summary>
        /// 끊긴 중간 세그먼트를 기준으로 Path를 찾다.
        /// </summary>
        /// <param name="startId">Glue가 잡혀있는 Segment의 Id</param>
        /// <param name="gp">끊긴 측의 Segment의 한쪽의 Glue된것</param>
        private void PathFinder(Dictionary<string, SchmConn> segSchms, string startId, GluePoint gp, Dictionary<string, int> pathSegmentIds)
        {
            // The start segment is recorded too, which also stops the walk from coming back to it.
            if (!pathSegmentIds.ContainsKey(startId))
                pathSegmentIds.Add(startId, 0);
            foreach(GlueElement elem in gp.Glueiers)
            {
                // 이미 Net에 들어있는 세그먼트는 제외했으니 필요없다.
                if (!segSchms.ContainsKey(elem.SchemSegmentId))
                    continue;
                // Only living segments are followed, and each is visited at most once; marking a
                // segment before recursing stops cycles in the glue graph.
                if(pathSegmentIds.ContainsKey(elem.SchemSegmentId))
                {
                    continue;
                }
                pathSegmentIds.Add(elem.SchemSegmentId, 0);
                
                /// Segment Schm에 들어있는 GluePoint 쌍 중에 한쪽을 가져온다.
                SchmConn segSchm = segSchms[elem.SchemSegmentId];
                // Finds which end of the neighbour is glued to the segment the walk came from; if
                // no end is, the walk stops there, but the neighbour stays in the path.
                Pair<int, PointType> segGluePoint = segSchm.GetGluePointIndexToPointType(startId);
                if(segGluePoint == null)
                {
                    continue;
                }
                // Entered at end 0, the walk continues from end 1, and the reverse; any other
                // index ends the walk at this neighbour, and recursion depth grows with chain
                // length.
                int gpi = segGluePoint.FirstItem;
                /// path를 찾아 가는 방향이 정해져 있기 때문에 시작에 연결된 Index검사는 하지 않는다.
                if(gpi == 0 && segSchm.ExistGluierAt(1))
                {
                    GluePoint nextGP = segSchm.GluePoints[1];
                    PathFinder(segSchms, segSchm.Id, nextGP, pathSegmentIds);
                }
                if (gpi == 1 && segSchm.ExistGluierAt(0))
                {
                    GluePoint nextGP = segSchm.GluePoints[0];
                    PathFinder(segSchms, segSchm.Id, nextGP, pathSegmentIds);
                }

            }
        }
        /// <summary>
        /// 지워지지 않은 Segment만 찾아 리스트에 넣는다.
        /// </summary>
        /// <returns>
        /// Key : Id
        /// Value : Segment Sch
        /// </returns>
        private Dictionary<string, SchmConn> LivingSegmentSchms(SchmConn netSchm)
        {
            Dictionary<string, SchmConn> result = new Dictionary<string, SchmConn>();
            if (netSchm == null)
                return result;
            // A net missing from the map yields no segments; Add only passes nets taken from that
            // map.
            if(!_segmentDelNetSchmMap.ContainsKey(netSchm.Id))
                return result;
            Dictionary<string, int> deletedSegmentIds =  _segmentDelNetSchmMap[netSchm.Id];
            
            foreach (KeyValuePair<string, string> item in netSchm.ChildIds)
            {
                // Deleted segments and children that no longer resolve are both left out.
                if (deletedSegmentIds.ContainsKey(item.Key))
                    continue;
                SchmConn segmentSchm = FindQueries.Schm(_design, item.Key);
                if (segmentSchm == null)
                    continue;
                if (result.ContainsKey(item.Key))
                    continue;
                result.Add(item.Key, segmentSchm);
            }
            return result;
        }






    }

    /// <summary>
    /// Assigns segment ids to disjoint named groups G1, G2 and so on; RegisteredIds holds every id
    /// already placed in any group.
    /// </summary>
    public class NetGroup
    {
        private string _groupKey;
        private Dictionary<string, int> _registeredIds;
        private int _groupNumber;
        private Dictionary<string, NetGroupElement> _groups;

        public NetGroup()
        {
            _groupKey = "G";
            _groupNumber = 0;
            _registeredIds = new Dictionary<string, int>();
            _groups = new Dictionary<string, NetGroupElement>();
        }
        /// <summary>
        /// 그룹에 추가한다.
        /// </summary>
        /// <param name="segmentIds">한 곳에서 통하는 Segents</param>
        public void AddGroup(IEnumerable<string> segmentIds)
        {
            NetGroupElement netGroup = new NetGroupElement();
            foreach(string id in segmentIds)
            {
                // An id already placed in an earlier group is dropped here, so the first group to
                // claim a segment keeps it.
                if (RegisteredIds.ContainsKey(id))
                    continue;
                /// RegisteredSegmentIds에 Segment의 Id를 등록해둔다.
                RegisteredIds.Add(id, 0);
                netGroup.AddSegmentId(id);
            }
            /// 그룹에 속하는 Segment가 하나라도 속하지 않을 경우 추가하지 않는다.
            if (netGroup.SegmentIds.Count == 0)
                return;
            // A name is created only for non-empty groups, so numbering has no gaps unless
            // CreateGroupName is also called from outside.
            string groupName = CreateGroupName();
            if(!Groups.ContainsKey(groupName))
                Groups.Add(groupName, netGroup);
        }
        /// <summary>
        /// 고유한 그룹이름을 생산한다.
        /// </summary>
        /// <returns></returns>
        public string CreateGroupName()
        {
            // The counter is incremented before formatting, so the first name is G1.
            _groupNumber++;
            return _groupKey + _groupNumber.ToString();
        }
        /// <summary>
        /// 그룹의 키
        /// </summary>
        private string GroupKey
        {
            get { return _groupKey; }
            set { _groupKey = value; }
        }
        /// <summary>
        /// 그룹 이름에 붙일 숫자
        /// </summary>
        private int GroupNumber
        {
            get { return _groupNumber; }
            set { _groupNumber = value; }
        }
        public Dictionary<string, int> RegisteredIds
        {
            get { return _registeredIds; }
            set { _registeredIds = value; }
        }
        public Dictionary<string, NetGroupElement> Groups
        {
            get { return _groups; }
            set { _groups = value; }
        }
    }

    /// <summary>
    /// Holds one group's segment ids as dictionary keys, and a repeated id is ignored.
    /// </summary>
    public  class NetGroupElement
    {
        private Dictionary<string, int> _segmentIds;

        public NetGroupElement()
        {
            SegmentIds = new Dictionary<string, int>();
        }
        public void AddSegmentIds(IEnumerable<string> segmentIds)
        {
            foreach (string segmentId in segmentIds)
            {
                AddSegmentId(segmentId);
            }
        }
        public void AddSegmentId(string segmentId)
        {
            if (SegmentIds.ContainsKey(segmentId))
                return;
            SegmentIds.Add(segmentId, 0);
        }
        public Dictionary<string, int> SegmentIds
        {
            get { return _segmentIds; }
            set { _segmentIds = value; }
        }
    }
}
