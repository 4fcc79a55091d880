using System;
using System.Collections.Generic;
using System.Linq;
using CircuitDesignPackage.Data;
using ZenbeNex;
using ZenbeNex.Kernel;
using ZenbeNex.Util;

namespace CircuitDesignPresentor.Etc
{
    /// <summary>
    /// 외곽 사각형 부품
    /// </summary>
    public class RouteBlock
    {
        public RouteBlock()
        {
            this.Id = "";
            this.BoxType = -1;
            this.FitBox = new Rectangle2D(0, 0, 0, 0);
            this.Edges = new Dictionary<ZenbeNex.Direction, EdgeInfo>();
            this.IntersectPoints = new List<EdgePoint>();
        }
        /// <summary>
        /// 갭 정보를 가진 부품의 아이디
        /// </summary>
        public string Id { get; set; }

        /// <summary>
        /// 부품 종류 (1:컴포넌트, 2:커넥터, -1:라우팅블락)
        /// </summary>
        public int BoxType { get; set; }

        /// <summary>
        /// 잡히는 사각형 좌표
        /// </summary>
        public IRectangle2D FitBox { get; set; }

        /// <summary>
        /// 사각형 꼭지점 정보의 사전
        /// </summary>
        public Dictionary<Direction, EdgeInfo> Edges { get; set; }

        /// <summary>
        /// 교차점 목록
        /// </summary>
        public List<EdgePoint> IntersectPoints { get; set; }

        /// <summary>
        /// 4 변을 구해줌.
        /// </summary>
        /// <param name="fb">fitBox</param>
        public void AddEdges(string id, IRectangle2D fb)
        {
            // Clearing first lets AddEdges be called again, since Dictionary.Add throws on a key
            // that already exists.
            Edges.Clear();

            // Each side starts where the previous one ends, so North, East, South, West trace one
            // closed loop around the box.
            EdgeInfo ei = new EdgeInfo(id, new LineSegment(fb.Left, fb.Bottom, fb.Left, fb.Top), Direction.North);
            Edges.Add(Direction.North, ei);

            ei = new EdgeInfo(id, new LineSegment(fb.Left, fb.Top, fb.Right, fb.Top), Direction.East);
            Edges.Add(Direction.East, ei);

            ei = new EdgeInfo(id, new LineSegment(fb.Right, fb.Top, fb.Right, fb.Bottom), Direction.South);
            Edges.Add(Direction.South, ei);

            ei = new EdgeInfo(id, new LineSegment(fb.Right, fb.Bottom, fb.Left, fb.Bottom), Direction.West);
            Edges.Add(Direction.West, ei);
        }

        /// <summary>
        /// 나의 엣지 순서대로 다른컴포넌트 주위로 배치하기위한 엣지 리스트를 만듬
        /// </summary>
        /// <param name="dir">시작할 엣지 방향</param>
        /// <param name="cw">시계방향 여부</param>
        public List<EdgeInfo> NextEdges(Direction dir, bool cw)
        {
            // Relies on Edges enumerating in the order AddEdges inserts them (North, East, South,
            // West); the rotation below depends on that order.
            List<EdgeInfo> eis = new List<EdgeInfo>(Edges.Values.ToList());
            if (!cw) eis.Reverse();

            List<EdgeInfo> l1 = new List<EdgeInfo>();
            List<EdgeInfo> l2 = new List<EdgeInfo>();
            bool first = false;
            foreach (EdgeInfo ei in eis)
            {
                if (ei.Dir == dir)
                {
                    first = true;
                    l1.Add(ei);
                }
                else if (first) l1.Add(ei);
                else l2.Add(ei);

            }

            // Rotates the list to start at dir. Example: dir South, cw true gives South, West,
            // North, East; cw false gives South, East, North, West. If no side has dir, the list
            // comes back unrotated.
            l1.AddRange(l2);
            return l1;
        }

        /// <summary>
        /// 라우팅블락에 교차 점을 추가함
        /// </summary>
        /// <param name="edgePoints"></param>
        public void AddInterSection(List<EdgePoint> edgePoints)
        {
            foreach (EdgePoint ep in edgePoints)
            {
                AddInterSection(ep);
            }
        }

        /// <summary>
        /// 라우팅블락에 교차 점을 추가함
        /// </summary>
        /// <param name="edgePoint"></param>
        public void AddInterSection(EdgePoint edgePoint)
        {
            if (IntersectPoints.Count != 0)
            {
                EdgePoint prevEp = IntersectPoints.Last();
                // Only the last added point is compared, so a repeat that is not consecutive is
                // still added.
                if (GeometryUtil.AreEqual(prevEp.Point, edgePoint.Point, 0.0001))
                    return;
            }

            IntersectPoints.Add(edgePoint);
        }

        /// <summary>
        /// 교차점이 2개 이상이면 true
        /// </summary>
        public bool IsIntersectTwoPoints()
        {
            if (IntersectPoints.Count < 2) return false;

            return true;
        }
    }
}
