/*
 * Groups routes by the direction they leave their source and by matching endpoints, then runs an
 * orthogonal calibrater on each group. The constructor registers one OrthoCalibrate per orthogonal
 * RouteDirection and then calls Collects, so the groups reflect the routes as they are at
 * construction. Calibrate walks each direction's groups and hands each group to the matching
 * calibrater, which edits the RouteInfo paths in place. OrthoCalibrate also uses the static
 * comparers and RouteDir to order routes and classify the last segment.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Lemonade.Mathmatics;
using ZenbeNex;
using CircuitDesignPackage.Data;
using CircuitDesignPackage.Connectivity;

namespace LayoutAlgorithm
{
	internal class RouteCalibrateHelper
	{
		/// <summary>
		/// The caller's dictionary, held by reference; its RouteInfo objects are the ones edited.
		/// </summary>
		private readonly Dictionary<string, RouteInfo> _routes;
		/// <summary>
		/// Maps a direction, then a group key, to its group; filled only by Collects.
		/// </summary>
		private Dictionary<RouteDirection, Dictionary<string, CalibrateGroup>> _cgss;
		private Dictionary<RouteDirection, IRouteCalibrate> _calibraters;
		private readonly double _grid;
		/// <summary>
		/// Reused buffer for GenCalibrateGroupKey, cleared on each call.
		/// </summary>
		private StringBuilder _sb;

		public RouteCalibrateHelper(Dictionary<string, RouteInfo> routes, double grid)
		{
			_sb = new StringBuilder();
			_routes = routes;
			_grid = grid;

			// Init calibrateers
			_calibraters = new Dictionary<RouteDirection, IRouteCalibrate>();
			// Every RouteDirection except None gets its own calibrater; Collects drops None
			// routes, so the lookup in Calibrate always finds an entry.
			_calibraters.Add(RouteDirection.EDS, new OrthoCalibrate()
			{
				StartRouteDir = RouteDirection.EDS
			});
			_calibraters.Add(RouteDirection.EUS, new OrthoCalibrate()
			{
				StartRouteDir = RouteDirection.EUS
			});
			_calibraters.Add(RouteDirection.WDS, new OrthoCalibrate()
			{
				StartRouteDir = RouteDirection.WDS
			});
			_calibraters.Add(RouteDirection.WUS, new OrthoCalibrate()
			{
				StartRouteDir = RouteDirection.WUS
			});
			_calibraters.Add(RouteDirection.NLS, new OrthoCalibrate()
			{
				StartRouteDir = RouteDirection.NLS
			});
			_calibraters.Add(RouteDirection.NRS, new OrthoCalibrate()
			{
				StartRouteDir = RouteDirection.NRS
			});
			_calibraters.Add(RouteDirection.SLS, new OrthoCalibrate()
			{
				StartRouteDir = RouteDirection.SLS
			});
			_calibraters.Add(RouteDirection.SRS, new OrthoCalibrate()
			{
				StartRouteDir = RouteDirection.SRS
			});

			_cgss = new Dictionary<RouteDirection, Dictionary<string, CalibrateGroup>>();
			Collects();
		}

		/// <summary>
		/// Puts the higher source Y first.
		/// </summary>
		public static int CompareUpToDownSrc(RouteInfo ri1, RouteInfo ri2)
		{
			if (ri1.Src.Location.Y > ri2.Src.Location.Y)
				return -1;
			else
				return 1;
		}

		/// <summary>
		/// Puts the lower source X first.
		/// </summary>
		public static int CompareLeftToRightSrc(RouteInfo ri1, RouteInfo ri2)
		{
			if (ri1.Src.Location.X < ri2.Src.Location.X)
				return -1;
			else
				return 1;
		}

		/// <summary>
		/// Puts the higher destination Y first.
		/// </summary>
		public static int CompareUpToDownDst(RouteInfo ri1, RouteInfo ri2)
		{
			if (ri1.Dst.Location.Y > ri2.Dst.Location.Y)
				return -1;
			else
				return 1;
		}

		/// <summary>
		/// Puts the lower destination X first.
		/// </summary>
		public static int CompareLeftToRightDst(RouteInfo ri1, RouteInfo ri2)
		{
			if (ri1.Dst.Location.X < ri2.Dst.Location.X)
				return -1;
			else
				return 1;
		}

		/// <summary>
		/// 4. 若有兩個以上要對齊該線段之油線，將油線對齊
		/// </summary>
		/// <param name="cg"></param>
		public static void SetPivotTxtHori4Points(CalibrateGroup cg)
		{
			// [1] Set Src And Dst Alignment.
			double firstBestVal = double.MaxValue;
			// Uses points 1 and 2: the smallest midpoint X across the group becomes every pivot's
			// X, while each route keeps its own midpoint Y.
			foreach (var ri in cg.Routes)
			{
				var p1 = ri.ResultPath[1];
				var p2 = ri.ResultPath[2];
				var center = p1.X + (p2.X - p1.X) * 0.5;
				if (center < firstBestVal) firstBestVal = center;
			}
			
			// [2] Set To Route Info.
			foreach (var ri in cg.Routes)
			{
				var p1 = ri.ResultPath[1];
				var p2 = ri.ResultPath[2];
				var center = p1.Y + (p2.Y - p1.Y) * 0.5;
				ri.TxtPivot = new PointD(firstBestVal, center);
			}
		}
		#region Group v1.0
		/// <summary>
		/// 4. 若有兩個以上要對齊該線段之油線，將油線對齊
		/// </summary>
		/// <param name="cg"></param>
		public static void SetPivotTxtVert4Points(CalibrateGroup cg)
		{
			// [1] Set Src And Dst Alignment.
			double firstBestVal = double.MaxValue;
			// Same as the horizontal form with axes swapped: the smallest midpoint Y is shared,
			// and X is each route's own midpoint.
			foreach (var ri in cg.Routes)
			{
				var p1 = ri.ResultPath[1];
				var p2 = ri.ResultPath[2];
				var center = p1.Y + (p2.Y - p1.Y) * 0.5;
				if (center < firstBestVal) firstBestVal = center;
			}

			// [2] Set To Route Info.
			foreach (var ri in cg.Routes)
			{
				var p1 = ri.ResultPath[1];
				var p2 = ri.ResultPath[2];
				var center = p1.X + (p2.X - p1.X) * 0.5;
				ri.TxtPivot = new PointD(center, firstBestVal);
			}
		}
		#endregion
		/// <summary>
		/// Each group is handled on its own; a group with one route skips the shifts but still gets
		/// text pivots.
		/// </summary>
		public void Calibrate()
		{
			foreach(var rd in _cgss)
			{
				var dir = rd.Key;
				var cgs = rd.Value;
				foreach(var cg in cgs.Values)
				{
					var calibrater = _calibraters[dir];
					calibrater.Calibrate(cg);
				}
			}
		}

		/// <summary>
		/// Routes with fewer than 3 points, or with a start side outside the four directions, are
		/// left out and never calibrated.
		/// </summary>
		private void Collects()
		{
			foreach(var pair in _routes)
			{
				var id = pair.Key;
				var ri = pair.Value;
				if (ri.ResultPath.Count < 3)
					continue;

				// Direction comes from the source side and the first inner segment, points 1 and
				// 2.
				var dir = RouteDir(ri, ri.Src.Side, ri.ResultPath[1], ri.ResultPath[2]);
				if(dir == RouteDirection.None)
				{
					continue;
				}

				if (!_cgss.ContainsKey(dir))
					_cgss.Add(dir, new Dictionary<string, CalibrateGroup>());
				// Routes share a group only when source parent, destination parent, point count
				// and destination side all match; both parents must be Connectivity or the cast
				// throws.
				var key = GenCalibrateGroupKey(((Connectivity)ri.Src.Parent).Id, ((Connectivity)ri.Dst.Parent).Id,
					ri.ResultPath.Count, ri.Dst.Side);
				var cgroup = _cgss[dir];
				if (!cgroup.ContainsKey(key))
					cgroup.Add(key, new CalibrateGroup()
					{
						Grid = _grid
					});
				var cg = cgroup[key];
				cg.Routes.Add(ri);
			}
		}

		#region Static Funcs
		/// <summary>
		/// For a Right or Left start, p2 above p1 (larger Y) gives the up form, otherwise the down
		/// form, equal Y included. For Up or Down, p2 left of p1 gives the left form, otherwise the
		/// right form.
		/// </summary>
		public static RouteDirection RouteDir(RouteInfo ri, Direction startDir, PointD p1, PointD p2)
		{
			var up = IsUp(p1.Y, p2.Y);
			var left = IsLeft(p1.X, p2.X);
			switch(startDir)
			{
				case Direction.Right:
					if (up) return RouteDirection.EUS;
					else return RouteDirection.EDS;
				case Direction.Left:
					if (up) return RouteDirection.WUS;
					else return RouteDirection.WDS;
				case Direction.Up:
					if (left) return RouteDirection.NLS;
					else return RouteDirection.NRS;
				case Direction.Down:
					if (left) return RouteDirection.SLS;
					else return RouteDirection.SRS;
				default:
					return RouteDirection.None;
			}
		}

		/// <summary>
		/// Larger Y counts as up; equal values are not up.
		/// </summary>
		public static bool IsUp(double y1, double y2)
		{
			if (y2 > y1) return true;
			else return false;
		}

		/// <summary>
		/// True only when x2 is strictly smaller.
		/// </summary>
		public static bool IsLeft(double x1, double x2)
		{
			if (x2 < x1) return true;
			else return false;
		}
		#endregion

		/// <summary>
		/// Joins the four values without separators; the point count keeps every route in a group
		/// at the same path length, which OrthoCalibrate relies on for shared indices.
		/// </summary>
		private string GenCalibrateGroupKey(string srcID, string dstID, int pathPoints, Direction dstPortDir)
		{
			_sb.Clear();
			_sb.Append(srcID);
			_sb.Append(dstID);
			_sb.Append(pathPoints);
			_sb.Append((int)dstPortDir);

			return _sb.ToString();
		}

	}
}
