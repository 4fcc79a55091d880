/*
 * Holds the routing data for one rectangular block: its box, four edge segments keyed by a
 * direction, and the intersection points found along them. AddEdges fills the edges from a
 * rectangle, and NextEdges reads them back in a rotated order. Intersection points are collected
 * one by one, and a point is dropped when it matches the one just added.
 */
using ZenbeNex;
using ZenbeNex.Kernel;
using ZenbeNex.Util;
using System.Collections.Generic;
using System.Linq;

namespace CircuitDesignPresentor.Etc
{
    public class RouteBlock
    {
        /// <summary>
        /// Starts with an empty id, BoxType -1 and a zero-size box. Edges stay empty until AddEdges
        /// is called.
        /// </summary>
        public RouteBlock()
        {
            this.Id = "";
            this.BoxType = -1;
            this.FitBox = new ZenbeNex.Kernel.Rectangle2D(0d, 0d, 0d, 0d);
            this.Edges = new Dictionary<ZenbeNex.Direction, CircuitDesignPackage.Data.EdgeInfo>();
            this.IntersectPoints = new List<CircuitDesignPackage.Data.EdgePoint>();
        }



        /// <summary>
        /// Replaces all four edges. The given id is stored only on the edges, and Id and FitBox are
        /// left unchanged. The direction keys do not match the sides: the left edge is keyed South,
        /// the top East, the right North and the bottom West, and each segment runs on to where the
        /// next one starts.
        /// </summary>
        public void AddEdges(string id, IRectangle2D fb)
        {
            Edges.Clear();
            var leftEdge = new CircuitDesignPackage.Data.EdgeInfo(id, new LineSegment(fb.Left, fb.Bottom,
                                                                    fb.Left, fb.Top),
                                                                    Direction.South);
            Edges.Add(Direction.South, leftEdge);
            var topEdge = new CircuitDesignPackage.Data.EdgeInfo(id, new LineSegment(fb.Left, fb.Top,
                                                                   fb.Right, fb.Top),
                                                                   Direction.East);
            Edges.Add(Direction.East, topEdge);
            var rightEdge = new CircuitDesignPackage.Data.EdgeInfo(id, new LineSegment(fb.Right, fb.Top,
                                                                     fb.Right, fb.Bottom),
                                                                     Direction.North);
            Edges.Add(Direction.North, rightEdge);
            var bottomEdge = new CircuitDesignPackage.Data.EdgeInfo(id, new LineSegment(fb.Right, fb.Bottom,
                                                                      fb.Left, fb.Bottom),
                                                                      Direction.West);
            Edges.Add(Direction.West, bottomEdge);            
        }

        /// <summary>
        /// Rotates the edge list so it starts at dir. If the edges were added in AddEdges order
        /// (South, East, North, West), dir North with cw true gives North, West, South, East. With
        /// cw false the list is reversed to West, North, East, South first, giving North, East,
        /// South, West. If no edge has dir, the list comes back unrotated.
        /// </summary>
        public List<CircuitDesignPackage.Data.EdgeInfo> NextEdges(Direction dir,bool cw)
        {
            List<CircuitDesignPackage.Data.EdgeInfo> tmpList = new List<CircuitDesignPackage.Data.EdgeInfo>(Edges.Values.ToList());
            if (!cw) tmpList.Reverse();
            List<CircuitDesignPackage.Data.EdgeInfo> newEdges = new List<CircuitDesignPackage.Data.EdgeInfo>();
            List<CircuitDesignPackage.Data.EdgeInfo> nextEdges = new List<CircuitDesignPackage.Data.EdgeInfo>();
            bool flag = false;
            foreach (var elem in tmpList)
            {                
                if (elem.Dir == dir)
                {
                    flag = true;
                    newEdges.Add(elem);
                    continue;
                }
                else if (flag) newEdges.Add(elem);
                else nextEdges.Add(elem);           
            }
            newEdges.AddRange(nextEdges);
            return newEdges;
        }

        public void AddInterSection(List<CircuitDesignPackage.Data.EdgePoint> edgePoints)
        {
            foreach (var ep in edgePoints)
            {
                AddInterSection(ep);
            }
        }

        public void AddInterSection(CircuitDesignPackage.Data.EdgePoint edgePoint)
        {
            // Only the last stored point is compared, so a repeat of an earlier, non-adjacent
            // point is still added.
            if (IntersectPoints.Count != 0)
            {
                var prevEp = IntersectPoints.Last();
                if (GeometryUtil.AreEqual(prevEp.Point, edgePoint.Point, 0.0001)) return;
            }
            IntersectPoints.Add(edgePoint);            
        }

        /// <summary>
        /// True for two or more points, not only for exactly two.
        /// </summary>
        public bool IsIntersectTwoPoints()
        {
            if (IntersectPoints.Count < 2) return false;
            return true;
        }
        public string Id { get; set; }
        public int BoxType { get; set; }
        public IRectangle2D FitBox { get; set; }
        public Dictionary<Direction, CircuitDesignPackage.Data.EdgeInfo> Edges { get; set; }
        public List<CircuitDesignPackage.Data.EdgePoint> IntersectPoints { get; set; }


    }
}
