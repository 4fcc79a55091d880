/*
 * Keeps a static orthogonal-routing model of a design's auto-route requests and recomputes their
 * wire paths as the source devices are dragged. Build clears all shared state and collects each
 * route's destination and source device boxes. It then derives a translation and zoom that map
 * world coordinates onto 40 view units per sheet grid step, and creates one layout node per box
 * and one edge per route, with port-side constraints. Update shifts the source nodes and edge
 * start points, runs the grid router, writes each edge path back into the route's ResultPath in
 * world units, and hands the routes to a calibration helper. Draw paints those paths, and both act
 * only for the current OwnerId.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Diagnostics;
using Lemonade;
using ZenbeNex;
using Lemonade.Mathmatics;
using ZenbeNex.Kernel;
using ZenbeNex.View;

using yWorks.yFiles.Algorithms;
using yWorks.yFiles.Layout.Router;
using yWorks.yFiles.Layout;
using yWorks.yFiles.Algorithms.Geometry;

using CircuitDesignPackage;
using CircuitDesignPackage.Data;
using CircuitDesignPackage.Document;
using CircuitDesignPackage.Connectivity;
using CircuitDesignPackage.Devices;

namespace LayoutAlgorithm
{
	public static class AutoRouter
	{
		#region Fields
		/// <summary>
		/// Update and Draw return without effect unless their ownerId equals this value, which
		/// SetOwnerId assigns.
		/// </summary>
		public static string OwnerId = "";
		/// <summary>
		/// Union of the static and dynamic boxes, used only to find the largest Top and smallest
		/// Left for the coordinate translation.
		/// </summary>
		static List<IRectangle2D> _nodeBoundaries = new List<IRectangle2D>();

		/// <summary>
		/// Destination device boxes keyed by device id; Update never moves their nodes.
		/// </summary>
		static Dictionary<string, IRectangle2D> _staticNodeBoundaries = new Dictionary<string, IRectangle2D>();
		/// <summary>
		/// Source device boxes keyed by device id; Update shifts their nodes. An id present in both
		/// dictionaries gets two separate nodes.
		/// </summary>
		static Dictionary<string, IRectangle2D> _dynamicNodeBoundaries = new Dictionary<string, IRectangle2D>();

		/// <summary>
		/// Together with _zoom these define ViewX/ViewY and their inverses; InitCoordVariables sets
		/// them.
		/// </summary>
		static double _transX = 0;
		static double _trnasY = 0;
		static double _zoom = 10.0;
		/// <summary>
		/// View units per sheet grid step, used as the router's grid spacing and as the distance a
		/// source node moves per Update step.
		/// </summary>
		static double _oneTickViewGrid = 40;
		static double _grid = 0.0;

		static DefaultLayoutGraph _graph = new DefaultLayoutGraph();

		static Dictionary<string, Node> _staticNodes = new Dictionary<string, Node>();
		static Dictionary<string, Node> _dynamicNodes = new Dictionary<string, Node>();
		static Dictionary<string, Edge> _edges = new Dictionary<string, Edge>();
		static Dictionary<string, RouteInfo> _routes = new Dictionary<string, RouteInfo>();

		static Dictionary<Direction, PortSide> _dirToPortSides = new Dictionary<Direction, PortSide>();
		/// <summary>
		/// Current view-space start and end points of each edge, keyed like _edges; Update moves
		/// only the start point.
		/// </summary>
		static Dictionary<string, Pair<YPoint, YPoint>> _fromToPnts = new Dictionary<string, Pair<YPoint, YPoint>>();

		#region for debug
		/// <summary>
		/// One figure is reused for every segment Draw paints, with its endpoints overwritten each
		/// time.
		/// </summary>
		static SegmentFigure _sf = new SegmentFigure(0, 0, 0, 0);
		static Pen _pen;
		#endregion

		#endregion

		/// <summary>
		/// A Direction outside these four makes CreateEdges throw KeyNotFoundException.
		/// </summary>
		static AutoRouter()
		{
			_dirToPortSides.Add(Direction.Right, PortSide.East);
			_dirToPortSides.Add(Direction.Left, PortSide.West);
			_dirToPortSides.Add(Direction.Up, PortSide.North);
			_dirToPortSides.Add(Direction.Down, PortSide.South);
		}

		/// <summary>
		/// Returns early when there are no requests, keeping the previous model. The init steps
		/// must run in this order: the boundaries feed the coordinate mapping, and the nodes and
		/// endpoints are converted through that mapping.
		/// </summary>
		public static void Build(ICircuitDesign design)
		{
			if (design == null) return;
			if (design.BatchActionPool.AutoRouteInfoMap.Count == 0) return;

			if (_pen == null)
			{
				Color lineColor = Color.FromArgb(204, Color.Red);
				Pen p = new Pen(lineColor);
				p.Width = 2.0f;
				_pen = p;
			}

			var aris = design.BatchActionPool.AutoRouteInfoMap.Values;
			InitAll();
			InitBoard(design, aris);
			InitCoordVariables(design);
			InitGraph(design);
		}

		#region Init data

		#region 1. InitAll

		/// <summary>
		/// Empties the graph and every lookup so a rebuild starts fresh; the pen, the coordinate
		/// values and OwnerId are kept.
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

		#endregion

		#region 2. InitBoard

		/// <summary>
		/// Each device box is recorded once per id, and each destination box is also stored on its
		/// route. A route key repeated across requests makes Dictionary.Add throw
		/// ArgumentException.
		/// </summary>
		private static void InitBoard(ICircuitDesign design, IEnumerable<AutoRouteInfo> aris)
		{
			foreach (var ari in aris)
			{
				foreach (var route in ari.Paths)
				{
					var r = route.Value;
					PortInfo dp = r.Dst;
					PortInfo sp = r.Src;
					ILayer dl = design.GetLayer(dp.Parent.Type);
					ILayer sl = design.GetLayer(sp.Parent.Type);
					IFigure df = dl.FindFigure(dp.Parent.Id);
					IFigure sf = sl.FindFigure(sp.Parent.Id);
					if (!_staticNodeBoundaries.ContainsKey(dp.Parent.Id))
					{
						_staticNodeBoundaries.Add(dp.Parent.Id, df.FitBox);
					}
					route.Value.Dst.ParentBoundary = df.FitBox;
					if (!_dynamicNodeBoundaries.ContainsKey(sp.Parent.Id))
					{
						_dynamicNodeBoundaries.Add(sp.Parent.Id, sf.FitBox);
					}
					_routes.Add(route.Key, r);
				}
			}
			_nodeBoundaries.AddRange(_staticNodeBoundaries.Values);
			_nodeBoundaries.AddRange(_dynamicNodeBoundaries.Values);

		}
		#endregion

		#region 3. InitCoordVariables. init the Coord Relative variables :_transX, _transy, and _zoom

		/// <summary>
		/// Worked example: boxes with Left 100 and 150 and Top 200 and 180 give _transX -100 and
		/// _trnasY -200. With GridStepX 10, _zoom becomes 4, so one grid step spans 40 view units.
		/// </summary>
		private static void InitCoordVariables(ICircuitDesign design)
		{
			double maxTop = double.MinValue;
			double maxLeft = double.MaxValue;
			foreach (var item in _nodeBoundaries)
			{
				if (item.Top > maxTop) maxTop = item.Top;
				if (item.Left < maxLeft) maxLeft = item.Left;
			}
			_transX = -maxLeft;
			_trnasY = -maxTop;
			_grid = design.Sheet.GridStepX;
			_zoom = _oneTickViewGrid / _grid;
		}

		#endregion

		#region 4. InitGraph

		/// <summary>
		/// Nodes must exist first, because edges look up their nodes by device id.
		/// </summary>
		private static void InitGraph(ICircuitDesign design)
		{
			CreateNodes();
			CreateEdges(design);
		}

		#region 4.1 CreateNodes

		private static void CreateNodes()
		{
			foreach (var boundar in _staticNodeBoundaries)
			{
				var n = AddNode(boundar.Value);
				_staticNodes.Add(boundar.Key, n);
			}
			foreach (var boundar in _dynamicNodeBoundaries)
			{
				var n = AddNode(boundar.Value);
				_dynamicNodes.Add(boundar.Key, n);
			}
		}
		#endregion

		#region 4.2 CreateEdges

		/// <summary>
		/// Walks the same requests as InitBoard, so every source and destination id is already a
		/// node key. Each edge runs from the source node to the destination node, with its
		/// endpoints fixed at the converted port locations. Port sides go into two edge maps, which
		/// are registered as the graph's source and target constraint providers.
		/// </summary>
		private static void CreateEdges(ICircuitDesign design)
		{
			IEdgeMap sepcm = _graph.CreateEdgeMap();
			IEdgeMap tepcm = _graph.CreateEdgeMap();

			var aris = design.BatchActionPool.AutoRouteInfoMap.Values;

			foreach (var ari in aris)
			{
				foreach (var kvp in ari.Paths)
				{
					var ri = kvp.Value;
					var sn = _dynamicNodes[ri.Src.Parent.Id];
					var sp = _staticNodes[ri.Dst.Parent.Id];
					var edge = _graph.CreateEdge(sn, sp);
					var sep = CvtLayoutPoint(ri.Src.Location);
					var tep = CvtLayoutPoint(ri.Dst.Location);
					_graph.SetEndPointsAbs(edge, sep, tep);
					_edges.Add(kvp.Key, edge);
					var route = _routes[kvp.Key];
					_fromToPnts.Add(kvp.Key, new Pair<YPoint, YPoint>(sep, tep));
					sepcm.Set(edge, PortConstraint.Create(_dirToPortSides[ri.Src.Side]));
					tepcm.Set(edge, PortConstraint.Create(_dirToPortSides[ri.Dst.Side]));
				}
			}

			_graph.AddDataProvider(PortConstraintKeys.SourcePortConstraintDpKey, sepcm);
			_graph.AddDataProvider(PortConstraintKeys.TargetPortConstraintDpKey, tepcm);
		}

		static YPoint CvtLayoutPoint(PointD p)
		{
			double x = ViewX(p.X);
			double y = ViewY(p.Y);
			return new YPoint(x, y);
		}
		#endregion 

		/// <summary>
		/// ViewY negates, so a world Top maps to the smaller view y. The height is therefore
		/// non-negative when Top is at least Bottom.
		/// </summary>
		static Node AddNode(IRectangle2D bnd)
		{
			double vr = ViewX(bnd.Right);
			double vl = ViewX(bnd.Left);
			double vt = ViewY(bnd.Top);
			double vb = ViewY(bnd.Bottom);

			double w = vr - vl;
			double h = vb - vt;
			var node = _graph.CreateNode();
			_graph.SetSize(node, w, h);
			_graph.SetLocation(node, vl, vt);
			return node;
		}

		#endregion

		#endregion

		#region Core: Update & Draw

		#region Update

		/// <summary>
		/// Moves the source side by one view tick per axis once either delta reaches about one grid
		/// step, then reroutes everything. For example, with _grid 10, dx 5 and dy 0 return at
		/// once, while dx -10 and dy 10 give offsets of -40 and -40 because view y runs opposite to
		/// world y.
		/// </summary>
		public static void Update(string ownerId, double dx, double dy)
		{
			if (!OwnerId.Equals(ownerId)) return;

			var adx = Math.Abs(dx);
			var ady = Math.Abs(dy);

			var tmpGrid = _grid - 0.001;

			if (adx < tmpGrid && ady < tmpGrid) return;

			var xOffset = _oneTickViewGrid;
			var yOffset = _oneTickViewGrid;

			if (dx < 0) xOffset = -xOffset;
			if (dy > 0) yOffset = -yOffset;

			// An axis with practically zero delta gets no offset, even when the other axis
			// triggered the step.
			if (adx < 0.001) xOffset = 0;
			if (ady < 0.001) yOffset = 0;

			double X = 0;
			double Y = 0;

			foreach (var node in _dynamicNodes.Values)
			{
				YPoint p = _graph.GetLocation(node);
				X = p.X + xOffset;
				Y = p.Y + yOffset;
				_graph.SetLocation(node, X, Y);
			}

			// Start points move by the view offset, and end points are rebuilt unchanged. The
			// route's world source location instead moves by the full dx and dy, and the result
			// path starts from that location.
			foreach (var kvp in _fromToPnts)
			{
				var pr = kvp.Value;
				var p0 = pr.FirstItem;
				X = p0.X + xOffset;
				Y = p0.Y + yOffset;
				var p1 = pr.SecondItem;
				var edge = _edges[kvp.Key];
				var lp0 = new YPoint(X, Y);
				var lp1 = new YPoint(p1.X, p1.Y);
				pr.FirstItem = lp0;
				pr.SecondItem = lp1;
				var route = _routes[kvp.Key];

				X = route.Src.Location.X + dx;
				Y = route.Src.Location.Y + dy;
				route.Src.Location = new PointD(X, Y);

				_graph.SetEndPointsAbs(edge, lp0, lp1);
			}

			#region test for Grid Base

			#region Orthogonal Router

			// Grid routing at one tick spacing keeps bends on sheet grid lines after conversion
			// back to world units. The layouter wraps the router in group and partition grid
			// stages.
			OrthogonalEdgeRouter bhsfrCore = new OrthogonalEdgeRouter();
			bhsfrCore.GridRouting = true;
			bhsfrCore.GridSpacing = (int)_oneTickViewGrid;
			bhsfrCore.MonotonicPathRestriction = MonotonicPathRestriction.Both;
			try
			{
				new BufferedLayouter(
					new GroupNodeRouterStage(
						new PartitionGridRouterStage(
							bhsfrCore)))
							.DoLayout(_graph);
			}
			catch (Exception ex)
			{
				// A layout failure is only logged, and the loop below then reads whatever paths
				// the graph holds.
				Debug.WriteLine("yworks error:" + ex.Message);
			}

			#region 2.. Handle _graph results

			// The first and last result points are the exact world port locations; interior bends
			// come from the view path through WorldX/WorldY.
			foreach (var kvp in _edges)
			{

				RouteInfo route = _routes[kvp.Key];
				route.ResultPath.Clear();

				Edge edge = kvp.Value;
				YPointPath path = _graph.GetPath(edge);
				int npoints = path.Length();
				YPoint[] gpoints = path.ToArray();


				for (int i = 0; i < npoints; ++i)
				{
					if (i == 0)
					{
						route.ResultPath.Add(new PointD(route.Src.Location));
					}
					else if (i == npoints - 1)
					{
						route.ResultPath.Add(new PointD(route.Dst.Location));
					}
					else
					{
						var gp = gpoints[i];
						double p_X = WorldX(gp.X);
						double p_Y = WorldY(gp.Y);
						route.ResultPath.Add(new PointD(p_X, p_Y));
					}
				}

				// Alignment follows the port side's axis: for Up/Down ports the bend takes the end
				// point's x, otherwise its y, so the end segments leave and enter straight.
				if (route.ResultPath.Count != 2)
				{
					//adjust turning point of first Path Segment
					PointD tp = route.ResultPath[1];
					double tx = tp.X;
					double ty = tp.Y;
					if (route.Src.Side == Direction.Up || route.Src.Side == Direction.Down)
					{ tx = route.ResultPath[0].X; }
					else
					{ ty = route.ResultPath[0].Y; }
					route.ResultPath[1] = new PointD(tx, ty);

					//modify second to last Point
					tp = route.ResultPath[route.ResultPath.Count - 2];
					tx = tp.X;
					ty = tp.Y;
					if (route.Dst.Side == Direction.Up || route.Dst.Side == Direction.Down)
					{ tx = route.ResultPath[route.ResultPath.Count - 1].X; }
					else
					{ ty = route.ResultPath[route.ResultPath.Count - 1].Y; }
					route.ResultPath[route.ResultPath.Count - 2] = new PointD(tx, ty);
				}
			}
			#endregion
			#endregion

			#endregion

			// Calibration runs on the world-space paths with the sheet grid step, after every
			// route has been rebuilt.
			RouteCalibrateHelper _helper = new RouteCalibrateHelper(_routes, _grid);
			_helper.Calibrate();
		}
		#endregion

		#region Draw

		/// <summary>
		/// Routes with fewer than two points draw nothing.
		/// </summary>
		public static void Draw(string ownerId, Graphics graphics, IViewHandler vh)
		{
			if (!OwnerId.Equals(ownerId)) return;

			foreach (var route in _routes.Values)
			{
				int count = route.ResultPath.Count;
				int limit = count - 1;
				for (int i = 0; i < limit; ++i)
				{
					PointD p0 = route.ResultPath[i];
					PointD p1 = route.ResultPath[i + 1];
					_sf.X1 = p0.X;
					_sf.Y1 = p0.Y;
					_sf.X2 = p1.X;
					_sf.Y2 = p1.Y;
					_sf.HighlightDraw(graphics, vh, _pen, null);
				}
			}
		}
		#endregion


		#endregion


		#region help functions
		public static void SetOwnerId(string id)
		{
			OwnerId = id;
		}

		/// <summary>
		/// ViewX and WorldX invert each other, as do ViewY and WorldY. For example, with _trnasY
		/// -200 and _zoom 4, world y 180 maps to view y 80.
		/// </summary>
		public static double ViewX(double wx)
		{
			return (wx + _transX) * _zoom;
		}

		public static double ViewY(double wy)
		{
			return -(wy + _trnasY) * _zoom;
		}

		public static double WorldX(double vx)
		{
			return vx / _zoom - _transX;
		}

		public static double WorldY(double vy)
		{
			return -(vy / _zoom + _trnasY);
		}
		#endregion
	}
}
