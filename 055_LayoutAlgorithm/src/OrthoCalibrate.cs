/*
 * Re-spaces a group of parallel orthogonal routes so that each wire's bends sit at a distinct
 * multiple of the group's grid, then picks a shared label position for the group. Calibrate drives
 * a fixed sequence. It snapshots every path, then runs a source-side pass and a destination-side
 * pass that both edit ResultPath points in place and re-sort cg.Routes. It then restores from the
 * snapshot any route whose edited path is no longer axis-aligned, and finally sets text pivots
 * from the first route in the last sort order. The caller must set StartRouteDir before Calibrate,
 * and the tolerance field is reset on each call.
 */
using System;
using System.Collections.Generic;
using CircuitDesignPackage.Data;
using ZenbeNex;
using ZenbeNex.Kernel;
using ZenbeNex.Util;
using Lemonade.Mathmatics;

namespace LayoutAlgorithm
{
  internal class OrthoCalibrate : IRouteCalibrate
  {
    /// <summary>
    /// Tolerance for treating two coordinates as equal, one thousandth of the grid; Horizontal and
    /// Orthogonal read it, so before the first Calibrate call it is 0.
    /// </summary>
    private double _gridTor;

    public void Calibrate(CalibrateGroup cg)
    {
      // For example, a grid of 10 gives a tolerance of 0.01.
      _gridTor = cg.Grid * 0.001;

      // The snapshot must be taken before either pass, because both passes overwrite points of
      // ResultPath in place.
      Dictionary<string, List<PointD>> rollbackPaths = RollbackPaths(cg);
      CalibrateForward(cg);
      // Order matters: this pass rewrites the two points before each destination, which for paths
      // of four or more points are also the last pair the forward pass set, so on its axis its
      // spacing replaces the forward pass's.
      CalibrateReverse(cg);
      Rollback(cg, rollbackPaths);
      SetAlignTxtPoints(cg);
    }

    /// <summary>
    /// Deep-copies each route's points keyed by WireSchmID; Dictionary.Add throws if two routes
    /// share an ID.
    /// </summary>
    private Dictionary<string, List<PointD>> RollbackPaths(CalibrateGroup cg)
    {
      Dictionary<string, List<PointD>> rollbackPaths = new Dictionary<string, List<PointD>>();
      foreach (RouteInfo ri in cg.Routes)
      {
        List<PointD> resultPath = new List<PointD>();
        foreach (PointD p in ri.ResultPath)
        {
          resultPath.Add(new PointD(p.X, p.Y));
        }
        rollbackPaths.Add(ri.WireSchmID, resultPath);
      }
      return rollbackPaths;
    }

    /// <summary>
    /// Read by CalibrateForward to choose the sort order and GrowDir; if never set it keeps the
    /// enum default, EUS.
    /// </summary>
    public RouteDirection StartRouteDir { get; set; }

    /// <summary>
    /// Needs at least two routes and a first route of more than three points. Sorts routes along
    /// the axis implied by StartRouteDir, then moves each segment between points 1 and Count-2 to a
    /// fixed offset from a pivot: first the source location, then an edge of the destination's
    /// parent boundary.
    /// </summary>
    private void CalibrateForward(CalibrateGroup cg)
    {
      bool b1 = cg.Routes.Count > 1;
      if (!b1) return;

      RouteInfo stdRl = cg.Routes[0];
      int pathCount = stdRl.ResultPath.Count;
      bool b3 = pathCount > 3;
      if (!b3) return;

      bool b4 = StartRouteDir == RouteDirection.EDS || StartRouteDir == RouteDirection.EUS || StartRouteDir == RouteDirection.WDS || StartRouteDir == RouteDirection.WUS;
      if (b4)
        cg.Routes.Sort(RouteCalibrateHelper.CompareUpToDownSrc);   //Calibrate order for y axis
      else
        cg.Routes.Sort(RouteCalibrateHelper.CompareLeftToRightSrc);//Calibrate order for x axis

      int caliCount = cg.Routes.Count;
      int growFrac = 1;                    //Calibrate Count need added on which distance
      int growLoader = caliCount;          //Calibrate Count need loaded on which distance

      int growDir = GrowDir(StartRouteDir);
      // eulerStep is the opposite of growDir, so growLoader moves against growFrac: with three
      // routes, grid 10 and growDir 1, cf is 10, 20, 30 and cl is 30, 20, 10 in sorted order.
      int eulerStep = -growDir;

      bool b7 = growDir < 0;
      // In the negative direction the counters start swapped, so cf counts down from caliCount
      // while cl counts up from 1.
      if (b7)
      {
        growFrac = caliCount;
        growLoader = 1;
      }

      double grid = cg.Grid;
      for (int i = 0; i < caliCount; i++)                //For every net
      {
        RouteInfo ri = cg.Routes[i];

        double cf = growFrac * grid;             //caliFrac for current wire
        double cl = growLoader * grid;                //caliLoader for current wire
        Direction srcDir = ri.Src.Side;          //x serial direction
        int j = 1;                                    //serial number of start point
        int k = 2;                                    //serial number of end point
        int n = ri.ResultPath.Count - 1;              //All serial number
        double dxi = ri.Src.Location.X;
        double dyi = ri.Src.Location.Y;
        // With six points n is 5 and the loop visits segments (1,2), (2,3), (3,4); the first and
        // last points never move. Each segment forces both its points onto one coordinate, so a
        // shared point can take X from one segment and Y from the next.
        for (int l = 1; k < n; l++)                        //For every segment of connected route(except for first point and last point)
        {
          PointD sp = ri.ResultPath[j];
          PointD ep = ri.ResultPath[k];
          double dsp = sp.X;
          double dsq = sp.Y;
          double dep = ep.X;
          double deq = ep.Y;

          // Odd-numbered segments use cf and even-numbered ones use cl, so offsets alternate along
          // the path.
          bool b8 = l % 2 == 0;
          double dist = cf;
          if (b8) dist = cl;

          bool b9 = srcDir == Direction.East || srcDir == Direction.West;
          if (b9)
          {
            double dv = CaliX(dxi, dist, srcDir);
            dsp = dv;
            dep = dv;
          }
          else
          {
            double dh = CaliY(dyi, dist, srcDir);
            dsq = dh;
            deq = dh;
          }

          ri.ResultPath[j] = new PointD(dsp, dsq);
          ri.ResultPath[k] = new PointD(dep, deq);

          j++;
          k++;

          bool b10 = k < n;
          if (b10)
          {
            // From the second segment on, the pivot comes from the destination parent boundary: j
            // now names the point just moved, the segment's side is derived from its position in
            // that rectangle, and the matching edge becomes the new base.
            srcDir = CaliDir(ri.ResultPath[j], ri.ResultPath[k], ri.Dst.ParentBoundary);
            bool b11 = srcDir == Direction.East || srcDir == Direction.West;
            if (b11)
              dxi = CaliPivot(srcDir, ri.Dst.ParentBoundary);
            else
              dyi = CaliPivot(srcDir, ri.Dst.ParentBoundary);
          }
        }

        // The counters advance once per route, so each wire in sorted order gets its own multiple
        // of the grid.
        bool b12 = growDir > 0;
        if (b12)
          growFrac++;
        else
          growFrac--;

        bool b13 = eulerStep > 0;
        if (b13)
          growLoader++;
        else
          growLoader--;
      }
    }

    /// <summary>
    /// Uses the same guards. Derives a RouteDirection from the current first route's points Count-2
    /// and Count-3 and its destination side, then re-sorts by destination. It moves only those two
    /// points of each route to Dst.Location offset by growFrac grids; with three routes, grid 10
    /// and GrowDir -1 the offsets are 30, 20, 10.
    /// </summary>
    private void CalibrateReverse(CalibrateGroup cg)
    {
      bool b1 = cg.Routes.Count > 1;
      if (!b1) return;

      RouteInfo stdRl = cg.Routes[0];
      int pathCount = stdRl.ResultPath.Count;
      bool b3 = pathCount > 3;
      if (!b3) return;

      PointD sp = stdRl.ResultPath[pathCount - 2];
      PointD ep = stdRl.ResultPath[pathCount - 3];
      RouteDirection rd = RouteCalibrateHelper.RouteDir(stdRl, stdRl.Dst.Side, sp, ep);
      bool b4 = rd == RouteDirection.EDS || rd == RouteDirection.EUS || rd == RouteDirection.WDS || rd == RouteDirection.WUS;
      if (b4)
        cg.Routes.Sort(RouteCalibrateHelper.CompareUpToDownDst);   //Calibrate order for y axis
      else
        cg.Routes.Sort(RouteCalibrateHelper.CompareLeftToRightDst);//Calibrate order for x axis

      int caliCount = cg.Routes.Count;
      int growFrac = 1;                    //Calibrate Count need added on which distance

      double grid = cg.Grid;

      int growDir = GrowDir(rd);
      bool b5 = growDir < 0;
      if (b5) growFrac = caliCount;

      for (int i = 0; i < caliCount; i++)                //For every net
      {
        RouteInfo ri = cg.Routes[i];

        double cf = growFrac * grid;             //caliFrac for current wire
        Direction dstDir = ri.Dst.Side;
        double dxi = ri.Dst.Location.X;
        double dyi = ri.Dst.Location.Y;
        int pointPar1 = ri.ResultPath.Count - 2;
        int pointPar2 = ri.ResultPath.Count - 3;
        PointD p1 = ri.ResultPath[pointPar1];
        PointD p2 = ri.ResultPath[pointPar2];
        double dsp = p1.X;
        double dsq = p1.Y;
        double dep = p2.X;
        double deq = p2.Y;
        bool b6 = dstDir == Direction.East || dstDir == Direction.West;

        if (b6)
        {
          double dv = CaliX(dxi, cf, dstDir);
          dsp = dv;
          dep = dv;
        }
        else
        {
          double dh = CaliY(dyi, cf, dstDir);
          dsq = dh;
          deq = dh;
        }

        ri.ResultPath[pointPar1] = new PointD(dsp, dsq);
        ri.ResultPath[pointPar2] = new PointD(dep, deq);

        bool b7 = growDir > 0;
        if (b7)
          growFrac++;
        else
          growFrac--;
      }
    }

    /// <summary>
    /// For any route with a segment differing in both X and Y by at least the tolerance, restores
    /// the whole saved path, discarding both passes; the route then references the snapshot list.
    /// </summary>
    private void Rollback(CalibrateGroup cg,Dictionary<string, List<PointD>> rollbackPaths)
    {
      foreach (RouteInfo ri in cg.Routes)
      {
        bool b = PathAreOrthogonal(ri);
        if (!b)
          ri.ResultPath = rollbackPaths[ri.WireSchmID];
      }
    }

    /// <summary>
    /// Paths of zero or one point count as orthogonal because the loop does not run.
    /// </summary>
    private bool PathAreOrthogonal(RouteInfo ri)
    {
      int count = ri.ResultPath.Count;
      int len = count - 1;
      for (int i = 0; i < len; i++)
      {
        PointD p1 = ri.ResultPath[i];
        PointD p2 = ri.ResultPath[i + 1];
        bool b = Orthogonal(p1, p2);
        if (!b)
          return false;
      }
      return true;
    }

    /// <summary>
    /// Returns -1 for EDS, WDS, NRS and SRS, and 1 for every other value, including None.
    /// </summary>
    private int GrowDir(RouteDirection rd)
    {
      bool b1 = rd == RouteDirection.EDS || rd == RouteDirection.WDS || rd == RouteDirection.NRS || rd == RouteDirection.SRS;
      if (b1)
        return -1;
      else
        return 1;
    }

    /// <summary>
    /// Adds dist only for East; any other direction subtracts it.
    /// </summary>
    private double CaliX(double x,double dist, Direction dir)
    {
      if (dir == Direction.East)
        return x + dist;
      else
        return x - dist;
    }

    /// <summary>
    /// Adds dist only for North; any other direction subtracts it.
    /// </summary>
    private double CaliY(double y, double dist, Direction dir)
    {
      if (dir == Direction.North)
        return y + dist;
      else
        return y - dist;
    }

    /// <summary>
    /// For a segment with X extent, picks North when p1 is closer to Top than Bottom, else South;
    /// otherwise East when p1 is closer to Right than Left, else West. Ties fall to South or West,
    /// and Undefined is never returned.
    /// </summary>
    private Direction CaliDir(PointD p1,PointD p2,IRectangle2D dstBoundary)
    {
      bool b = Horizontal(p1, p2);
      double dy1 = dstBoundary.Left;
      double dy2 = dstBoundary.Right;
      double dy3 = dstBoundary.Top;
      double dy4 = dstBoundary.Bottom;
      Direction dr = Direction.Undefined;

      if (b)
      {
        double ydist1 = Math.Abs(p1.Y - dy3);
        double ydist2 = Math.Abs(p1.Y - dy4);
        bool yb = ydist1 < ydist2;
        if (yb)
        {
          dr = Direction.North;
        }
        else
        {
          dr = Direction.South;
        }
      }
      else
      {
        double xdist1 = Math.Abs(p1.X - dy1);
        double xdist2 = Math.Abs(p1.X - dy2);
        bool xb = xdist1 > xdist2;
        if (xb)
        {
          dr = Direction.East;
        }
        else
        {
          dr = Direction.West;
        }
      }

      return dr;
    }

    /// <summary>
    /// Undefined and any other value yield NaN.
    /// </summary>
    private double CaliPivot(Direction dir, IRectangle2D dstBoundary)
    {
      switch (dir)
      {
        case Direction.West:
          return dstBoundary.Left;
        case Direction.East:
          return dstBoundary.Right;
        case Direction.North:
          return dstBoundary.Top;
        case Direction.South:
          return dstBoundary.Bottom;
        default:
          return double.NaN;
      }
    }

    /// <summary>
    /// Chooses one index pair from the first route and applies it to every route. An even count
    /// takes the middle segment (6 points give i = 2, j = 3). An odd count has two middle segments
    /// and keeps the longer (5 points compare 1-2 with 2-3).
    /// </summary>
    private void SetAlignTxtPoints(CalibrateGroup cg)
    {
      int c = cg.Routes[0].ResultPath.Count;
      bool b = c % 2 == 0;
      int i = c / 2 - 1;
      if (!b)
        i = GetFirstPointIdx(cg, i);
      int j = i + 1;
      PointD ii = cg.Routes[0].ResultPath[i];
      PointD ij = cg.Routes[0].ResultPath[j];
      bool b1 = Horizontal(ii, ij);
      if (b1)
        SetAlignHoriTxtPoints(cg, i, j);
      else
        SetAlignVertTxtPoints(cg, i, j);
    }

    /// <summary>
    /// Compares lengths from GeometryUtil.GetDistance; ties go to the second segment, firstIdx + 1.
    /// </summary>
    private int GetFirstPointIdx(CalibrateGroup cg,int firstIdx)
    {
      PointD c1 = cg.Routes[0].ResultPath[firstIdx];
      PointD c2 = cg.Routes[0].ResultPath[firstIdx + 1];
      PointD c3 = cg.Routes[0].ResultPath[firstIdx + 2];
      double d1 = GeometryUtil.GetDistance(c1, c2);
      double d2 = GeometryUtil.GetDistance(c2, c3);
      if (d1 > d2)
        return firstIdx;
      else
        return firstIdx + 1;
    }

    /// <summary>
    /// minY actually holds the smallest midpoint X of the chosen segment across routes. Every pivot
    /// shares that X and keeps its own route's Y at point i, so labels line up: midpoints at X 40,
    /// 55 and 50 put all pivots at X 40.
    /// </summary>
    private void SetAlignHoriTxtPoints(CalibrateGroup cg,int i,int j)
    {
      double minY = double.MaxValue;
      foreach (RouteInfo ri in cg.Routes)
      {
        PointD ii = ri.ResultPath[i];
        PointD ij = ri.ResultPath[j];
        double cy = ii.X + (ij.X - ii.X)*0.5;
        if (cy < minY)
          minY = cy;
      }

      foreach (RouteInfo ri in cg.Routes)
      {
        PointD ii = ri.ResultPath[i];
        ri.TxtPivot = new PointD(minY,ii.Y);
        ri.StrMidSegmentPointIdx = i;
        ri.EndMidSegmentPointIdx = j;
      }
    }

    /// <summary>
    /// Pivots share the smallest midpoint Y and keep their own route's X at point i.
    /// </summary>
    private void SetAlignVertTxtPoints(CalibrateGroup cg, int i, int j)
    {
      double minY = double.MaxValue;
      foreach (RouteInfo ri in cg.Routes)
      {
        PointD ii = ri.ResultPath[i];
        PointD ij = ri.ResultPath[j];
        double cy = ii.Y + (ij.Y - ii.Y) * 0.5;
        if (cy < minY)
          minY = cy;
      }

      foreach (RouteInfo ri in cg.Routes)
      {
        PointD ii = ri.ResultPath[i];
        ri.TxtPivot = new PointD(ii.X, minY);
        ri.StrMidSegmentPointIdx = i;
        ri.EndMidSegmentPointIdx = j;
      }
    }

    /// <summary>
    /// True when the X coordinates differ by at least the tolerance; Y is not checked.
    /// </summary>
    private bool Horizontal(PointD p1, PointD p2)
    {
      double dist = Math.Abs(p1.X - p2.X);
      Boolean b = true;
      if (dist < _gridTor)
        b = false;
      return b;
    }

    /// <summary>
    /// True when the points share X or share Y within the tolerance, so identical points also
    /// count.
    /// </summary>
    private bool Orthogonal(PointD p1, PointD p2)
    {
      double xdist = Math.Abs(p1.X - p2.X);
      bool b = xdist < _gridTor;
      if (b) return true;
      double ydist = Math.Abs(p1.Y - p2.Y);
      b = ydist < _gridTor;
      if (b) return true;
      return false;
    }
  }
}
