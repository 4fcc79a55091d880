using System;
using System.Collections.Generic;
using System.Linq;
using CircuitDesignPackage.Connectivity;
// using CircuitDesignPackage.Contents; (no file declares this namespace)
using CircuitDesignPackage.Document;
using CircuitDesignPackage.Schematic;

namespace CircuitDesignPackage.Algorithm
{
    /// <summary>
    /// from - to route find용 PathNode
    /// </summary>
    public class PathNode
    {
        public PathNode(SchmConn curr, SchmConn prev)
        {
            CurrNode = curr;
            PrevNode = prev;
        }
        /// <summary>
        /// 현재 SchmConn
        /// </summary>
        public SchmConn CurrNode { get; set; }
        /// <summary>
        /// 이전 SchmConn
        /// </summary>
        public SchmConn PrevNode { get; set; }
    }

    /// <summary>
    /// BFS(Breadth First Search) 탐색.
    /// 임의의 두 Conductor 선택 시 간선 Segment 1개 겨수로 연결 되는 노드가 많은 경로 찾기.
    /// 예: m1-s1-m2-s2-m3-s3-m4 vs m1-sss-m6-s5-m5-s4-m4 중 m1-s1-m2-s2-m3-s3-m4 도출
    /// </summary>
    public class BFSRoute
    {
        /// <summary>
        /// 경험적 방법으로 반복 참조할 노드 수의 추이를 확인하여 올바른 값을 예측해야함
        /// </summary>
        private Queue<PathNode> _queue;

        /// <summary>
        /// 방문 노드 목록 {pin-id, {현재 노드, 이전 노드}}
        /// </summary>
        private Dictionary<string, PathNode> _visitPathNodes;

        public BFSRoute()
        {
            _queue = new Queue<PathNode>();
            _visitPathNodes = new Dictionary<string, PathNode>();
        }

        /// <summary>
        /// BFS 탐색
        /// </summary>
        /// <param name="fn">start node</param>
        /// <param name="tn">target node</param>
        /// <param name="inLine">in-line 방식으로 탐색여부. 연결된 glue-point가 1개인 노드</param>
        /// <param name="useHistory">탐색이력을 이용하여 도출된 결과 사용 여부</param>
        /// <returns>현재 노드, 이전 노드</returns>
        public List<SchmConn> FindPathNodes(ICircuitDesign design, SchmConn fn, SchmConn tn, bool inLine = true, bool useHistory = false)
        {
            // The cache key uses the argument order as given, before the two nodes are sorted.
            string historyId = fn.Id + "/" + tn.Id;

            if (useHistory && DFSRoute._BFSResult.ContainsKey(historyId))
                return DFSRoute._BFSResult[historyId];

            // The inLine argument is always overridden here, so the in-line skip below always
            // applies.
            inLine = false;

            List<SchmConn> sortNodes = new List<SchmConn> { fn, tn };

            // Ordering the two ends by Id makes a search from A to B and a search from B to A run
            // in the same direction.
            sortNodes.Sort((SchmConn p1, SchmConn p2) =>
            {
                if (p1.Id != p2.Id)
                    return p1.Id.CompareTo(p2.Id);
                else
                {
                    return 0; // 이런경우 없음
                }
            });

            fn = sortNodes[0];
            tn = sortNodes[1];

            PathNode queueNode = new PathNode(fn, null);

            Init(queueNode);

            bool isFind = false;
            List<SchmConn> resultRoute = new List<SchmConn>();

            while (_queue.Count > 0)
            {
                if (isFind) // BFS로 찾아진 경로를 발견
                {
                    break; // 찾으면 바로 중단
                }

                PathNode v = _queue.Dequeue();
                SchmConn view = v.CurrNode; // 현재 방문중인 grid

                foreach (GluePoint gp in view.GluePoints) // 인접 간선 조사

                    foreach (GlueElement glueier in gp.Glueiers)
                    {
                        string segId = glueier.SchemSegmentId;
                        SchmConn viewSeg = FindQueries.Schm(design, segId);

                        // either conn or seg not exist
                        if (string.IsNullOrEmpty(segId) || viewSeg == null)
                            continue;

                        // An empty neighbor id is checked against the visited map before the empty
                        // check below, so it does no harm.
                        string neighborNodeId = NeighborNodeId(design, view, viewSeg);

                        if (_visitPathNodes.ContainsKey(neighborNodeId))
                            continue;

                        SchmConn ConnOfNextSeg = FindQueries.Schm(design, neighborNodeId);

                        // either conn or seg not exist
                        // 기존 MacroSeg가 아닌경우 다음 segment가 없음
                        if (string.IsNullOrEmpty(neighborNodeId) || ConnOfNextSeg == null)
                            continue;

                        // 인라인 Connector - 여기에 걸린 선이 단 2개인 커넥터
                        if (!(!inLine && DFSRoute.isInLineConnectorNode(design, ConnOfNextSeg)) || neighborNodeId.Equals(tn.Id))
                        {

                            PathNode qn = new PathNode(ConnOfNextSeg, view);
                            // The search stops once the target is reached. Other neighbors of the
                            // current node are still enqueued, but the outer loop then breaks.
                            if (neighborNodeId.Equals(tn.Id)) // 목표커넥터 찾으면 종료
                            {
                                isFind = true;
                                //목표공선 찾았음
                                resultRoute = Path(qn);
                            }

                            _queue.Enqueue(qn);
                            _visitPathNodes.Add(neighborNodeId, qn);
                        }
                    }
            }

            // Only found routes are cached. A failed search returns an empty list and nothing is
            // stored.
            if (isFind)
            {
                if (!DFSRoute._BFSResult.ContainsKey(historyId))
                    DFSRoute._BFSResult.Add(historyId, resultRoute);
                else
                    DFSRoute._BFSResult[historyId] = resultRoute;
            }

            return resultRoute;
        }

        /// <summary>
        /// 작업 큐 및 방문노드 초기화
        /// </summary>
        /// <param name="startPathNode">시작경로노드</param>
        private void Init(PathNode startPathNode)
        {
            // Clearing the queue and the visited map on each call lets one instance be reused for
            // several searches.
            _queue.Clear();
            _queue.Enqueue(startPathNode);
            _visitPathNodes.Clear();
            _visitPathNodes.Add(startPathNode.CurrNode.Id, startPathNode);
        }

        /// <summary>
        /// Returns the first connector node on the segment other than currNode, or "" if there is
        /// none.
        /// </summary>
        private string NeighborNodeId(ICircuitDesign design, SchmConn currNode, SchmConn segment)
        {
            foreach (string cId in segment.MatchIds.Keys)
            {
                var conn = FindQueries.Schm(design, cId);

                // either conn or seg not exist
                if (conn == null)
                    continue;

                if (conn.Id.Equals(currNode.Id))
                    continue;

                if (conn.Type != (int)EntityType.CONNECTOR_NODE)
                    continue;

                return cId;
            }

            return "";
        }

        /// <summary>
        /// 갱신된 visitPathNodes에서 현재 경로를 도출한다.
        /// </summary>
        /// <param name="pn">현재 경로</param>
        private List<SchmConn> Path(PathNode pn)
        {
            // Walks predecessor links through the visited map and then reverses them, so the route
            // runs from the start node to the target.
            List<SchmConn> pns = new List<SchmConn> { pn.CurrNode };
            var prev = pn.PrevNode;

            while (prev != null)
            {
                pns.Add(prev);

                PathNode pny = _visitPathNodes[prev.Id];

                prev = pny.PrevNode;
            }

            pns.Reverse();

            return pns;
        }
    }
}
