/*
 * Spreads a group of routes that leave their sources the same way onto separate offsets, one grid
 * step apart per route, then picks a shared point for their text labels. Calibrate runs the steps
 * in a fixed order. It snapshots every path, shifts the inner segments outward from the source
 * side, and reshifts the last inner segment from the destination side. It then restores the
 * snapshot for any route left with a segment that is not axis-aligned, and finally sets each
 * route's TxtPivot and mid-segment indices. The tolerance _gridTor is set at the start of
 * Calibrate, and Horizontal and Orthogonal depend on it. Paths are edited in place, so the
 * caller's RouteInfo objects change.
 */
using System;
using System.Collections.Generic;
using System.Linq;
// using Lemonade.Geometry.Util; (no file declares this namespace)
using CircuitDesignPackage.Data;
using Lemonade.Mathmatics;
// using Lemonade.Geometry; (no file declares this namespace)
using ZenbeNex;
using ZenbeNex.Kernel;
using ZenbeNex.Util;

namespace LayoutAlgorithm
{
	internal class OrthoCalibrate : IRouteCalibrate
	{
		/// <summary>
		/// Distance below which two coordinates count as equal; one tenth of the grid, so grid 10
		/// gives 1.
		/// </summary>
		private double _gridTor;

		public OrthoCalibrate()
		{
		}

		/// <summary>
		/// 1. CalibrateForward
		/// 2. CalibrateReverse
		/// 3. Not Orthogonal, Rollback
		/// </summary>
		/// <param name="cg"></param>
		public void Calibrate(CalibrateGroup cg)
		{
			// Must be set before any geometry test below, since Horizontal and Orthogonal compare
			// against it.
			_gridTor = cg.Grid * 0.1;
			// Snapshot is taken before any edit so Rollback can restore the unshifted path; two
			// routes with the same WireSchmID make Dictionary.Add throw.
			var rollbackPaths = RollbackPaths(cg);

			CalibrateForward(cg);
			CalibrateReverse(cg);

			// Runs after both shifts, so a route is reverted only if the combined result has a
			// segment that is not axis-aligned within the tolerance.
			Rollback(cg, rollbackPaths);

			// Uses the first route's point count for every route, which holds because the group
			// key includes the path point count.
			SetAlignTxtPoints(cg);
		}

		/// <summary>
		/// Set per direction by RouteCalibrateHelper's constructor; decides the sort order and
		/// whether offsets grow or shrink in CalibrateForward.
		/// </summary>
		public RouteDirection StartRouteDir
		{
			get;
			set;
		}

		/// <summary>
		/// Moves the inner segments of each route to fixed offsets from a pivot line; the route's
		/// position in sorted order sets how many grid steps each offset is.
		/// </summary>
		private void CalibrateForward(CalibrateGroup cg)
		{
			// A single route has nothing to spread apart; the point-count test checks only the
			// first route, since grouped routes share a count.
			if (cg.Routes.Count <= 1)
				return;

			var ri = cg.Routes[0];
			var pointsCount = ri.ResultPath.Count;
			if (pointsCount <= 3) // 2 edge + Hori 2 line points
				return;

			// East/west starts sort by source Y, highest first; north/south starts sort by source
			// X, lowest first, so the offset index follows the ports' order.
			if (StartRouteDir == RouteDirection.EDS ||
				StartRouteDir == RouteDirection.EUS ||
				StartRouteDir == RouteDirection.WDS ||
				StartRouteDir == RouteDirection.WUS)
				cg.Routes.Sort(RouteCalibrateHelper.CompareUpToDownSrc);
			else
				cg.Routes.Sort(RouteCalibrateHelper.CompareLeftToRightSrc);

			var routes = cg.Routes.Count;
			int start = 1;
			int end = routes;
			// Example with 3 routes, grid 10, dir +1: route 0 gets vdist 10 and hdist 30, route 1
			// gets 20 and 20, route 2 gets 30 and 10; with dir -1 the values run the other way.
			var dir = GrowDir(StartRouteDir);
			var odir = -dir;
			if (dir < 0)
			{
				start = routes;
				end = 1;
			}
			var grid = cg.Grid;
			for (var i = 0; i < routes; ++i)
			{
				var r = cg.Routes[i];
				var vdist = start * grid;
				var hdist = end * grid;
				var srcPortDir = r.Src.Side;

				int left = 1;
				int right = 2;
				int bound = r.ResultPath.Count - 1;

				// The first pivot is the source port location; later pivots come from the
				// destination boundary edges through CaliPivot.
				double x = r.Src.Location.X;
				double y = r.Src.Location.Y;

				// Toggles after each step, so the first pair uses vdist, the next hdist, and so
				// on.
				var p23Hori = false; // second, third
				// Pairs overlap, (1,2), (2,3) ... up to (Count-3, Count-2), so both endpoints stay
				// put and an inner point can get one coordinate from the segment before it and the
				// other from the segment after.
				while (right < bound)
				{
					var p1 = r.ResultPath[left];
					var p2 = r.ResultPath[right];
					var hpx1 = p1.X;
					var hpy1 = p1.Y;
					var hpx2 = p2.X;
					var hpy2 = p2.Y;

					var vp = p23Hori;
					var dist = vdist;
					if (vp)
						dist = hdist;

					// For a left or right side, both points get the same X, which keeps the
					// segment between them vertical; otherwise both get the same Y.
					if (srcPortDir == Direction.Left ||
						srcPortDir == Direction.Right)
					{
						var newX = CaliX(x, dist, srcPortDir);
						hpx1 = newX;
						hpx2 = newX;
					}
					else
					{
						var newY = CaliY(y, dist, srcPortDir);

						hpy1 = newY;
						hpy2 = newY;
					}
					r.ResultPath[left] = new PointD(hpx1, hpy1);
					r.ResultPath[right] = new PointD(hpx2, hpy2);
					++left;
					++right;
					p23Hori = !p23Hori;

					// The next side and pivot come from the destination boundary edge nearest to
					// the next segment, not from the source.
					if (right < bound)
					{
						srcPortDir = CaliDir(r.ResultPath[left], r.ResultPath[right], r.Dst.ParentBoundary);
						if (srcPortDir == Direction.Left ||
							srcPortDir == Direction.Right)
							x = CaliPivot(srcPortDir, r.Dst.ParentBoundary);
						else
							y = CaliPivot(srcPortDir, r.Dst.ParentBoundary);
					}
				}

				// start and end move in opposite directions, so one offset grows and the other
				// shrinks across the sorted routes.
				if (dir > 0)
					++start;
				else
					--start;

				if (odir > 0)
					++end;
				else
					--end;
			}
		}

		/// <summary>
		/// Copies every point into new lists so later in-place edits of ResultPath do not reach the
		/// snapshot.
		/// </summary>
		private Dictionary<string, List<PointD>> RollbackPaths(CalibrateGroup cg)
		{
			var rollbackPaths = new Dictionary<string, List<PointD>>();
			foreach (var route in cg.Routes)
			{
				var path = new List<PointD>();
				foreach (var p in route.ResultPath)
				{
					path.Add(new PointD(p.X, p.Y));
				}
				rollbackPaths.Add(route.WireSchmID, path);
			}
			return rollbackPaths;
		}

		/// <summary>
		/// Reshifts only points Count-3 and Count-2 from the destination port, overwriting what
		/// CalibrateForward set for that same pair.
		/// </summary>
		private void CalibrateReverse(CalibrateGroup cg)
		{
			if (cg.Routes.Count <= 1)
				return;

			var ri = cg.Routes[0];
			var pointsCount = ri.ResultPath.Count;
			if (pointsCount <= 3) // 2 edge + Hori 2 line points
				return;

			// Group direction is read backwards from the destination on the first route after
			// CalibrateForward's sort.
			var p3 = ri.ResultPath[pointsCount - 2];
			var p2 = ri.ResultPath[pointsCount - 3];
			var dirr = RouteCalibrateHelper.RouteDir(ri, ri.Dst.Side, p3, p2);
			switch(dirr)
			{
				case RouteDirection.EDS:
				case RouteDirection.EUS:
				case RouteDirection.WDS:
				case RouteDirection.WUS:
					cg.Routes.Sort(RouteCalibrateHelper.CompareUpToDownDst);
					break;
				default:
					cg.Routes.Sort(RouteCalibrateHelper.CompareLeftToRightDst);
					break;
			}

			var routes = cg.Routes.Count;
			// Offsets are start * grid, with start counting 1..Count or Count..1 by GrowDir; for
			// example, 2 routes, grid 10 and dir -1 give 20 then 10.
			var start = 1;
			var grid = cg.Grid;
			var dir = GrowDir(dirr);
			if(dir < 0)
				start = routes;
			for (var i = 0; i < routes; ++i)
			{
				var r = cg.Routes[i];

				var dist = start * grid;
				// The pivot is the destination port location, moved along its side by CaliX or
				// CaliY.
				var portDir = r.Dst.Side;
				var x = r.Dst.Location.X;
				var y = r.Dst.Location.Y;
				var left = r.ResultPath.Count - 2;
				var right = r.ResultPath.Count - 3;

				var p23 = r.ResultPath[left];
				var p32 = r.ResultPath[right];

				var hpx1 = p23.X;
				var hpy1 = p23.Y;
				var hpx2 = p32.X;
				var hpy2 = p32.Y;
				if (portDir == Direction.Left ||
					portDir == Direction.Right)
				{
					var newX = CaliX(x, dist, portDir);
					hpx1 = newX;
					hpx2 = newX;
				}
				else
				{
					var newY = CaliY(y, dist, portDir);
					hpy1 = newY;
					hpy2 = newY;
				}
				r.ResultPath[left] = new PointD(hpx1, hpy1);
				r.ResultPath[right] = new PointD(hpx2, hpy2);
				if (dir > 0)
					++start;
				else
					--start;
			}
		}

		/// <summary>
		/// Replaces the whole list object, so the restored path is the snapshot list itself.
		/// </summary>
		private void Rollback(CalibrateGroup cg, Dictionary<string, List<PointD>> rollbackPaths)
		{
			foreach (var route in cg.Routes)
			{
				if (!PathAreOrthogonal(route))
					route.ResultPath = rollbackPaths[route.WireSchmID];
			}
		}

		/// <summary>
		/// True when every consecutive pair differs by less than _gridTor in X or in Y; a path of 0
		/// or 1 points is true.
		/// </summary>
		private bool PathAreOrthogonal(RouteInfo ri)
		{
			var pointsCount = ri.ResultPath.Count;
			var limit = pointsCount - 1;
			for (var i = 0; i < limit; ++i)
			{
				var p1 = ri.ResultPath[i];
				var p2 = ri.ResultPath[i + 1];
				if (!Orthogonal(p1, p2))
					return false;
			}

			return true;
		}

		/// <summary>
		/// Down starts (EDS, WDS) and right starts (NRS, SRS) count offsets down from the route
		/// count; every other value, None included, counts up.
		/// </summary>
		private int GrowDir(RouteDirection rd)
		{
			if (rd == RouteDirection.EDS ||
				rd == RouteDirection.WDS ||
				rd == RouteDirection.NRS ||
				rd == RouteDirection.SRS)
			{
				return -1;
			}
			else
			{
				return 1;
			}
		}

		/// <summary>
		/// Any side other than Right, Up and Down included, moves toward smaller X.
		/// </summary>
		private double CaliX(double x, double dist, Direction dir)
		{
			if (dir == Direction.Right)
				return x + dist;
			else
				return x - dist;
		}

		/// <summary>
		/// Up means larger Y here, matching IsUp; any other side moves toward smaller Y.
		/// </summary>
		private double CaliY(double y, double dist, Direction dir)
		{
			if (dir == Direction.Up)
				return y + dist;
			else
				return y - dist;
		}

		/// <summary>
		/// A horizontal pair gets Up or Down from whichever of Top and Bottom is nearer to p1, with
		/// ties going Down. A vertical pair gets Right when p1 is farther from Left than from
		/// Right, otherwise Left, so ties go Left.
		/// </summary>
		private Direction CaliDir(PointD p1, PointD p2, IRectangle2D dstBoundary)
		{
			var hori = Horizontal(p1, p2);
			var left = dstBoundary.Left;
			var right = dstBoundary.Right;
			var top = dstBoundary.Top;
			var bottom = dstBoundary.Bottom;
			Direction dir = (Direction)(-1);
			if (hori) // Check Which Hori Line are nearest to boundary.
			{
				var dt = Math.Abs(p1.Y - top);
				var db = Math.Abs(p1.Y - bottom);
				if (dt < db)
				{
					dir = Direction.Up;
				}
				else
				{
					dir = Direction.Down;
				}
			}
			else // vertical
			{
				var dl = Math.Abs(p1.X - left);
				var dr = Math.Abs(p1.X - right);
				if (dl > dr)
				{
					dir = Direction.Right;
				}
				else
				{
					dir = Direction.Left;
				}
			}

			return dir;
		}

		/// <summary>
		/// Returns the boundary edge on the given side; any other value gives NaN.
		/// </summary>
		private double CaliPivot(Direction dir, IRectangle2D dstBoundary)
		{
			switch(dir)
			{
				case Direction.Left:
					return dstBoundary.Left;
				case Direction.Right:
					return dstBoundary.Right;
				case Direction.Up:
					return dstBoundary.Top;
				case Direction.Down:
					return dstBoundary.Bottom;
				default:
					return double.NaN;
			}
		}

		/// <summary>
		/// Picks the label segment from the first route's middle. For an even count n it runs from
		/// n/2-1 to n/2, so 6 points give 2-3; for an odd count, GetFirstPointIdx picks the longer
		/// of the two middle segments.
		/// </summary>
		private void SetAlignTxtPoints(CalibrateGroup cg)
		{
			var pointsCount = cg.Routes[0].ResultPath.Count;
			var pointsEven = pointsCount % 2 == 0;
			var firstIdx = pointsCount / 2 - 1;

			if (!pointsEven)
				firstIdx = GetFirstPointIdx(cg, firstIdx);

			var secondIdx = firstIdx + 1;
			var firsDocst = cg.Routes[0].ResultPath[firstIdx];
			var firsDoced = cg.Routes[0].ResultPath[secondIdx];

			// The same indices and orientation are applied to every route in the group.
			var hori = Horizontal(firsDocst, firsDoced);

			if (hori)
				SetAlignHoriTxtPoints(cg, firstIdx, secondIdx);
			else
				SetAlignVertTxtPoints(cg, firstIdx, secondIdx);
		}

		/// <summary>
		/// Example with 7 points: firstIdx 2 compares segment 2-3 with 3-4 and keeps 2 only if 2-3
		/// is strictly longer, otherwise it returns 3.
		/// </summary>
		private int GetFirstPointIdx(CalibrateGroup cg, int firstIdx)
		{
			var p1 = cg.Routes[0].ResultPath[firstIdx];
			var p2 = cg.Routes[0].ResultPath[firstIdx + 1];
			var p3 = cg.Routes[0].ResultPath[firstIdx + 2];
			var d1 = GeometryUtil.GetDistance(p1, p2);
			var d2 = GeometryUtil.GetDistance(p2, p3);
			if (d1 > d2)
				return firstIdx;
			else
				return firstIdx + 1;
		}

		/// <summary>
		/// 4. 若有兩個以上要對齊該線段之油線，將油線對齊
		/// 
		/// 
		/// </summary>
		private void SetAlignHoriTxtPoints(CalibrateGroup cg, int i, int j)
		{
			// [1] Set Src And Dst Alignment.
			double firstBestVal = double.MaxValue;
			// Pivot X is the smallest segment midpoint X across the group, so all labels share one
			// X while each keeps its own segment Y.
			foreach (var ri in cg.Routes)
			{
				var p1 = ri.ResultPath[i];
				var p2 = ri.ResultPath[j];
				var center = p1.X + (p2.X - p1.X) * 0.5;
				if (center < firstBestVal) firstBestVal = center;
			}

			// [2] Set To Route Info.
			foreach (var ri in cg.Routes)
			{
				var p1 = ri.ResultPath[i];
				ri.TxtPivot = new PointD(firstBestVal, p1.Y);
				// Records which segment the pivot was taken from.
				ri.StrMidSegmentPointIdx = i;
				ri.EndMidSegmentPointIdx = j;
			}
		}

		private void SetAlignVertTxtPoints(CalibrateGroup cg, int i, int j)
		{
			// [1] Set Src And Dst Alignment.
			double firstBestVal = double.MaxValue;
			// Mirror of the horizontal case: the smallest midpoint Y is shared and each route
			// keeps its own X.
			foreach (var ri in cg.Routes)
			{
				var p1 = ri.ResultPath[i];
				var p2 = ri.ResultPath[j];
				var center = p1.Y + (p2.Y - p1.Y) * 0.5;
				if (center < firstBestVal) firstBestVal = center;
			}

			// [2] Set To Route Info.
			foreach (var ri in cg.Routes)
			{
				var p1 = ri.ResultPath[i];
				ri.TxtPivot = new PointD(p1.X, firstBestVal);
				ri.StrMidSegmentPointIdx = i;
				ri.EndMidSegmentPointIdx = j;
			}
		}

		/// <summary>
		/// A pair counts as horizontal unless their X values lie within _gridTor, so a diagonal
		/// pair also counts as horizontal.
		/// </summary>
		private bool Horizontal(PointD p1, PointD p2)
		{
			var x = Math.Abs(p1.X - p2.X);
			var hori = true;
			if (x < _gridTor)
				hori = false;

			return hori;
		}

		/// <summary>
		/// Axis-aligned when X or Y differs by less than _gridTor; with grid 10, a step of (0.5, 7)
		/// passes and (3, 4) fails.
		/// </summary>
		private bool Orthogonal(PointD p1, PointD p2)
		{
			var x = Math.Abs(p1.X - p2.X);
			if (x < _gridTor)
				return true;
			var y = Math.Abs(p1.Y - p2.Y);
			if (y < _gridTor)
				return true;
			return false;
		}
	}
}
