/*
 * Turns the auto-route requests of a circuit design into an orthogonal wire preview. Build clears
 * the shared static state and collects part boxes, with destination parts as fixed nodes and
 * source parts as movable ones. It then fixes a world-to-view transform and builds a yFiles graph
 * with one edge per path, constrained to the pins' sides. Update is called with a move offset. It
 * shifts the movable nodes and pin ends, reruns the orthogonal router, converts the bends back to
 * world coordinates, squares the end segments and hands all routes to RouteCalibrateHelper. Draw
 * paints the resulting polylines, and both Update and Draw act only for the matching OwnerId.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using CircuitDesignPackage;
using CircuitDesignPackage.Data;
using CircuitDesignPackage.Document;
using Lemonade;
using ZenbeNex.Kernel;
using Lemonade.Mathmatics;
using yWorks.yFiles.Algorithms;
using yWorks.yFiles.Algorithms.Geometry;
using yWorks.yFiles.Layout;
using yWorks.yFiles.Layout.Router;
using Direction = ZenbeNex.Direction;

namespace LayoutAlgorithm
{
    public static class AutoRouter
    {
        /// <summary>
        /// Update and Draw compare their caller's id with this value and do nothing on a mismatch.
        /// </summary>
        public static string OwnerId = "";
        /// <summary>
        /// Union of both boundary maps, used only to find the corner that anchors the view
        /// transform.
        /// </summary>
        private static List<IRectangle2D> _nodeBoundaries = new List<IRectangle2D>();
        /// <summary>
        /// Boxes of destination parts keyed by part id; their nodes stay where they are during
        /// Update.
        /// </summary>
        private static Dictionary<string, IRectangle2D> _staticNodeBoundaries = new Dictionary<string, IRectangle2D>();
        /// <summary>
        /// Boxes of source parts keyed by part id; Update shifts their nodes. A part that is a
        /// source of one path and a destination of another is in both maps and gets two nodes.
        /// </summary>
        private static Dictionary<string, IRectangle2D> _dynamicNodeBoundaries = new Dictionary<string, IRectangle2D>();
        /// <summary>
        /// Translation and scale of the world-to-view transform, set by InitCoordVariables.
        /// </summary>
        private static double _transX;
        private static double _transY;
        private static double _zoom = 10d;
        /// <summary>
        /// Size of one routing cell in view units; it is also the router's GridSpacing and the
        /// distance Update moves nodes by.
        /// </summary>
        private static double _oneTickViewGrid = 40d;
        /// <summary>
        /// Sheet grid step in world units; it stays zero until Build has run.
        /// </summary>
        private static double _grid = 0d;
        private static DefaultLayoutGraph _graph = new DefaultLayoutGraph();
        private static Dictionary<string, Node> _staticNodes = new Dictionary<string, Node>();
        private static Dictionary<string, Node> _dynamicNodes = new Dictionary<string, Node>();
        /// <summary>
        /// Per path key: the graph edge, the route whose ResultPath is rewritten, and the
        /// view-space source and target end points.
        /// </summary>
        private static Dictionary<string, Edge> _edges = new Dictionary<string, Edge>();
        private static Dictionary<string, RouteInfo> _routes = new Dictionary<string, RouteInfo>();
        /// <summary>
        /// Maps pin directions to yFiles port sides; a pin side other than N, S, E or W makes the
        /// indexer in CreateEdges throw.
        /// </summary>
        private static Dictionary<Direction, PortSide> _dirToPortSides = new Dictionary<Direction, PortSide>();
        private static Dictionary<string, Pair<YPoint, YPoint>> _fromToPnts = new Dictionary<string, Pair<YPoint, YPoint>>();

        /// <summary>
        /// One segment figure is reused for every drawn segment, with its end points overwritten
        /// before each draw.
        /// </summary>
        private static ZenbeNex.SegmentFigure _sf = new ZenbeNex.SegmentFigure(0, 0, 0, 0);

        private static System.Drawing.Pen _pen;

        static AutoRouter()
        {
            _dirToPortSides.Add(Direction.N, PortSide.North);
            _dirToPortSides.Add(Direction.S, PortSide.South);
            _dirToPortSides.Add(Direction.E, PortSide.East);
            _dirToPortSides.Add(Direction.W, PortSide.West);
        }

        /// <summary>
        /// Each step needs the previous one: boxes must exist before the transform is fixed, and
        /// the transform before nodes and edges are placed. No routing happens here; Update does
        /// it.
        /// </summary>
        public static void Build(ICircuitDesign design)
        {
            if (design == null)
                return;

            // Returning here skips InitAll, so an empty request leaves the previous graph and
            // routes in place.
            if (design.BatchActionPool.AutoRouteInfoMap.Count == 0)
                return;

            // The pen is made on the first Build that has work and is kept afterwards.
            if(_pen == null)
            {
                var color = System.Drawing.Color.FromArgb(204, System.Drawing.Color.Red);
                _pen = new System.Drawing.Pen(color);
                _pen.Width = 2f;
            }
            

            var aris = design.BatchActionPool.AutoRouteInfoMap.Values;
            InitAll();
            InitBoard(design, aris);
            InitCoordVariables(design);
            InitGraph(design);
        }

        /// <summary>
        /// Empties the graph and every map and boundary list so a new Build starts from nothing;
        /// the transform fields and pen are kept.
        /// </summary>
        public static void InitAll()
        {
            _graph.Clear();
            _staticNodes.Clear();
            _dynamicNodes.Clear();
            _edges.Clear();
            _fromToPnts.Clear();
            _routes.Clear();

            _nodeBoundaries.Clear();
            _staticNodeBoundaries.Clear();
            _dynamicNodeBoundaries.Clear();
        }

        /// <summary>
        /// Shift, then scale: with zoom 8 and transX 0, world X 12.5 gives view X 100.
        /// </summary>
        public static double ViewX(double wx)
        {
            return (wx + _transX) * _zoom;
        }

        /// <summary>
        /// View Y grows downward while world Y grows upward, so the result is negated; the highest
        /// part top maps to view Y 0 and lower points to positive values.
        /// </summary>
        public static double ViewY(double wy)
        {
            return -(wy + _transY) * _zoom;
        }

        /// <summary>
        /// Inverse of ViewX: view X 100 at zoom 8 and transX 0 returns 12.5.
        /// </summary>
        public static double WorldX(double vx)
        {
            return (vx / _zoom) - _transX;
        }

        /// <summary>
        /// Inverse of ViewY, undoing the scale, the sign flip and the translation.
        /// </summary>
        public static double WorldY(double vy)
        {
            return -((vy / _zoom) + _transY);
        }

        public static void SetOwnerId(string id)
        {
            OwnerId = id;
        }

        public static void Update(string ownerId, double dx, double dy)
        {
            if (!OwnerId.Equals(ownerId))
                return;

            var absDx = Math.Abs(dx);
            var absDy = Math.Abs(dy);
            // Moves smaller than one grid step on both axes, within a 0.001 tolerance, are
            // ignored.
            var g = _grid - 0.001;
            if(absDx < g && absDy < g)
            {
                return;
            }

            // Graph moves are one whole 40-unit tick per axis, however many grid steps dx or dy
            // span. The sign of gy is flipped because view Y runs opposite to world Y. Example: dx
            // 5, dy -5 gives gx 40, gy 40, and dx 0 gives gx 0.
            var gx = _oneTickViewGrid;
            var gy = _oneTickViewGrid;
            if (dx < 0) gx = -gx;
            if (dy > 0) gy = -gy;
            if (absDx < 0.001) gx = 0;
            if (absDy < 0.001) gy = 0;

            double x = 0d, y = 0d;
            foreach (var item in _dynamicNodes.Values)
            {
                var p = _graph.GetLocation(item);
                x = p.X + gx;
                y = p.Y + gy;
                _graph.SetLocation(item, x, y);
            }
            // Only the source end of each edge moves; the target end keeps its old coordinates.
            // The route's source pin moves by the world dx and dy, not by the tick.
            foreach (var item in _fromToPnts)
            {
                var ft = item.Value;

                var first = ft.FirstItem;
                x = first.X + gx;
                y = first.Y + gy;
                var second = ft.SecondItem;

                var e = _edges[item.Key];
                var sp = new YPoint(x, y);
                var sp2 = new YPoint(second.X, second.Y);
                ft.FirstItem = sp;
                ft.SecondItem = sp2;

                var r = _routes[item.Key];
                x = r.Src.Location.X + dx;
                y = r.Src.Location.Y + dy;
                r.Src.Location = new PointD(x, y);
                _graph.SetEndPointsAbs(e, sp, sp2);
            }

            // Grid routing uses the same 40-unit cell that the transform gives one sheet grid
            // step.
            var orthoRouter = new OrthogonalEdgeRouter();
            orthoRouter.GridRouting = true;
            orthoRouter.GridSpacing = (int)_oneTickViewGrid;
            orthoRouter.MonotonicPathRestriction = MonotonicPathRestriction.Both;
            try
            {
                new BufferedLayouter(
                    new GroupNodeRouterStage(
                        new PartitionGridRouterStage(
                        orthoRouter
                    )))
                    .DoLayout(_graph);
            }
            catch (Exception ex)
            {
                // A layout failure is only logged; the paths below are then read from whatever the
                // edges currently hold.
                Debug.WriteLine("yworks error:" + ex.Message);
            }

            // Rebuilds each ResultPath. Its ends are the route's own world pin locations, and only
            // the inner bends come from the router, converted back with WorldX and WorldY.
            foreach (var item in _edges)
            {
                
                var rinfo = _routes[item.Key];
                rinfo.ResultPath.Clear();

                var e = item.Value;
                var yPointPath = _graph.GetPath(e);
                var pointCount = yPointPath.Length();
                var yps = yPointPath.ToArray();
                for (int i = 0; i < pointCount; i++)
                {
                    if (i == 0)
                    {
                        rinfo.ResultPath.Add(new PointD(rinfo.Src.Location));
                    }
                    else if (i == pointCount - 1)
                    {
                        rinfo.ResultPath.Add(new PointD(rinfo.Dst.Location));
                    }
                    else
                    {
                        var yPoint = yps[i];
                        var p = new PointD(WorldX(yPoint.X), WorldY(yPoint.Y));
                        rinfo.ResultPath.Add(p);
                    }
                }
                // A two-point path has no bend to snap.
                if (rinfo.ResultPath.Count == 2)
                    continue;

                // Snaps the first bend in line with the source pin so the first segment stays
                // orthogonal: N and S pins share X, E and W pins share Y.
                var ox = rinfo.ResultPath[1].X;
                var oy = rinfo.ResultPath[1].Y;
                if (rinfo.Src.Side == Direction.N
                    || rinfo.Src.Side == Direction.S)
                {
                    ox = rinfo.ResultPath[0].X;
                }
                else
                {
                    oy = rinfo.ResultPath[0].Y;
                }
                rinfo.ResultPath[1] = new PointD(ox, oy);

                // The last bend is snapped the same way against the destination pin.
                ox = rinfo.ResultPath[rinfo.ResultPath.Count - 2].X;
                oy = rinfo.ResultPath[rinfo.ResultPath.Count - 2].Y;
                if (rinfo.Dst.Side == Direction.N
                    || rinfo.Dst.Side == Direction.S)
                {
                    ox = rinfo.ResultPath[rinfo.ResultPath.Count - 1].X;
                }
                else
                {
                    oy = rinfo.ResultPath[rinfo.ResultPath.Count - 1].Y;
                }
                rinfo.ResultPath[rinfo.ResultPath.Count - 2] = new PointD(ox, oy);
            }
            // Calibration runs only after every path is rebuilt because it takes the whole route
            // map at once.
            var crHelper = new RouteCalibrateHelper(_routes, _grid);
            crHelper.Calibrate();
        }

        /// <summary>
        /// Draws each route as segments between consecutive ResultPath points; a route with fewer
        /// than two points draws nothing.
        /// </summary>
        public static void Draw(string ownerId, System.Drawing.Graphics graphics, ZenbeNex.View.IViewHandler vh)
        {
            if (!OwnerId.Equals(ownerId))
                return;

            foreach (var route in _routes.Values)
            {
                var count = route.ResultPath.Count;
                for (int i = 0, end = count - 1; i < end; i++)
                {
                    var p1 = route.ResultPath[i];
                    var p2 = route.ResultPath[i+1];

                    _sf.X1 = p1.X;
                    _sf.Y1 = p1.Y;
                    _sf.X2 = p2.X;
                    _sf.Y2 = p2.Y;
                    _sf.HighlightDraw(graphics, vh, _pen, null);
                }
            }
        }

        /// <summary>
        /// Collects part boxes for every path, keeping the first FitBox seen for each part id. It
        /// stores the destination box on the pin as ParentBoundary and registers the route under
        /// its path key; Dictionary.Add throws if a key repeats.
        /// </summary>
        private static void InitBoard(ICircuitDesign design, IEnumerable<AutoRouteInfo> aris)
        {
            foreach (var ari in aris)
            {
                foreach (var item in ari.Paths)
                {
                    var r = item.Value;
                    var dst = r.Dst;
                    var src = r.Src;
                    var dstLayer = AppHelper.GetLayer(design, dst.Parent.Type);
                    var srcLayer = AppHelper.GetLayer(design, src.Parent.Type);
                    var dstFigure = dstLayer.FindFigure(dst.Parent.Id);
                    var srcFigure = srcLayer.FindFigure(src.Parent.Id);
                    if (!_staticNodeBoundaries.ContainsKey(dst.Parent.Id))
                    {
                        _staticNodeBoundaries.Add(dst.Parent.Id, dstFigure.FitBox);
                    }
                    item.Value.Dst.ParentBoundary = dstFigure.FitBox;
                    if (!_dynamicNodeBoundaries.ContainsKey(src.Parent.Id))
                    {
                        _dynamicNodeBoundaries.Add(src.Parent.Id, srcFigure.FitBox);
                    }
                    _routes.Add(item.Key, r);
                }
            }
            _nodeBoundaries.AddRange(_staticNodeBoundaries.Values);
            _nodeBoundaries.AddRange(_dynamicNodeBoundaries.Values);
        }

        /// <summary>
        /// The smallest Left and largest Top over all boxes map to view (0, 0). The zoom makes one
        /// sheet grid step equal 40 view units, so GridStepX 5 gives zoom 8.
        /// </summary>
        private static void InitCoordVariables(ICircuitDesign design)
        {
            var top = double.MinValue;
            var left = double.MaxValue;
            foreach (var d in _nodeBoundaries)
            {
                if (d.Top > top)
                    top = d.Top;
                if (d.Left < left)
                    left = d.Left;
            }
            _transX = -left;
            _transY = -top;
            _grid = design.Sheet.GridStepX;
            _zoom = _oneTickViewGrid / _grid;
        }

        private static void InitGraph(ICircuitDesign design)
        {
            // Nodes must exist before CreateEdges looks them up by part id.
            CreateNodes();
            CreateEdges(design);
        }

        private static void CreateNodes()
        {
            Node n;

            foreach (var kv in _staticNodeBoundaries)
            {
                n = AddNode(kv.Value);
                _staticNodes.Add(kv.Key, n);
            }

            foreach (var kv in _dynamicNodeBoundaries)
            {
                n = AddNode(kv.Value);
                _dynamicNodes.Add(kv.Key, n);
            }
        }

        /// <summary>
        /// Adds one edge per path from the source part's node to the destination part's node, with
        /// a port side constraint at each end. It walks the same route info as InitBoard, so every
        /// part id it looks up is already in the node maps.
        /// </summary>
        private static void CreateEdges(ICircuitDesign design)
        {
            var map = _graph.CreateEdgeMap();
            var map2= _graph.CreateEdgeMap();

            var aris = design.BatchActionPool.AutoRouteInfoMap.Values;
            foreach (var ari in aris)
            {
                foreach (var item in ari.Paths)
                {
                    var r = item.Value;
                    var dstNode = _dynamicNodes[r.Src.Parent.Id];
                    var srcNode = _staticNodes[r.Dst.Parent.Id];
                    var e = _graph.CreateEdge(dstNode, srcNode);

                    var srcP = CvtLayoutPoint(r.Src.Location);
                    var dstP = CvtLayoutPoint(r.Dst.Location);
                    // Absolute end points put the wire ends at the pin positions rather than at
                    // the node centres.
                    _graph.SetEndPointsAbs(e, srcP, dstP);
                    _edges.Add(item.Key, e);
                    var rinf = _routes[item.Key];
                    _fromToPnts.Add(item.Key, new Pair<YPoint, YPoint>(srcP, dstP));
                    map.Set(e, PortConstraint.Create(_dirToPortSides[r.Src.Side]));
                    map2.Set(e, PortConstraint.Create(_dirToPortSides[r.Dst.Side]));
                }
            }
            // Registers the two edge maps under the source and target port constraint keys that
            // the router reads.
            _graph.AddDataProvider(PortConstraintKeys.SourcePortConstraintDpKey, map);
            _graph.AddDataProvider(PortConstraintKeys.TargetPortConstraintDpKey, map2);
        }

        /// <summary>
        /// Converts a world pin location into the view space the graph uses.
        /// </summary>
        private static YPoint CvtLayoutPoint(PointD p)
        {
            var x = ViewX(p.X);
            var y = ViewY(p.Y);
            return new YPoint(x, y);
        }

        /// <summary>
        /// Makes a node that covers a world box in view space. Because ViewY flips the sign, the
        /// world Top becomes the smaller view Y, so height is bottom minus top. With zoom 8 and no
        /// translation, Left 0, Right 10, Top 20 and Bottom 10 give location (0, -160) and size 80
        /// by 80.
        /// </summary>
        private static Node AddNode(IRectangle2D bnd)
        {
            var right = ViewX(bnd.Right);
            var left = ViewX(bnd.Left);
            var top = ViewY(bnd.Top);
            var bottom = ViewY(bnd.Bottom);

            var width = right - left;
            var height = bottom - top;
            var node = _graph.CreateNode();
            _graph.SetSize(node, width, height);
            _graph.SetLocation(node, left, top);
            return node;
        }
    }
}
