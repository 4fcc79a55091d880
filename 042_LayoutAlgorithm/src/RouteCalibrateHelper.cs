using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using CircuitDesignPackage.Data;
using Lemonade;
using ZenbeNex;

namespace LayoutAlgorithm
{
    /// <summary>
    /// Routes that share one static part and one dynamic part, spaced together by one calibrator.
    /// </summary>
    internal class CalibrateGroup
    {
        internal List<RouteInfo> Routes = new List<RouteInfo>();
        internal string StaticNodeId;
        internal string DynamicNodeId;
        internal double Grid;
        internal IRouteCalibrate Calibrator;
    }

#if DUPLICATE_COPY // IRouteCalibrate builds from 042_LayoutAlgorithm/src/IRouteCalibrate.cs
    interface IRouteCalibrate
    {
        void Calibrate(CalibrateGroup cg);
    }
#endif

#if DUPLICATE_COPY // RouteCalibrateHelper builds from 042_LayoutAlgorithm/src/RouteCalibrateHelper.ByRouteDirection.cs
    internal class RouteCalibrateHelper
    {
        Dictionary<string, RouteInfo> _routes;
        double _grid;

        internal RouteCalibrateHelper(Dictionary<string, RouteInfo> routes, double grid)
        {
            this._routes = routes;
            this._grid = grid;
        }

        /// <summary>
        /// Groups routes by dynamic part and then by static part, picks a calibrator from the
        /// dominant destination side, and applies it.
        /// </summary>
        internal void Calibrate()
        {
            var staticNodeRouteGroup = new Dictionary<string, List<string>>();
            var dynamicNodeRouteGroup = new Dictionary<string, List<string>>();
            List<string> routkeys;
            foreach (var item in _routes)
            {
                var route = item.Value;
                var src = route.Src;
                var dst = route.Dst;
                if (staticNodeRouteGroup.TryGetValue(dst.Parent.Id, out routkeys))
                {
                    routkeys.Add(item.Key);
                }
                else
                {
                    routkeys = new List<string>();
                    routkeys.Add(item.Key);
                    staticNodeRouteGroup.Add(dst.Parent.Id, routkeys);
                }
                if (dynamicNodeRouteGroup.TryGetValue(item.Value.Src.Parent.Id, out routkeys))
                {
                    routkeys.Add(item.Key);
                }
                else
                {
                    routkeys = new List<string>();
                    routkeys.Add(item.Key);
                    dynamicNodeRouteGroup.Add(src.Parent.Id, routkeys);
                }
            }
            CalibrateGroup cg;

            var all = new List<CalibrateGroup>();
            foreach (var kv in dynamicNodeRouteGroup)
            {
                routkeys = kv.Value;
                string kdStatic;
                var keys2KDS = new Dictionary<string, string>();
                foreach (var routeKey in routkeys)
                {
                    var r = _routes[routeKey];
                    kdStatic = r.Dst.Parent.Id;
                    // Routes whose two ends lie on the same part are left out of calibration.
                    if (kv.Key.Equals(kdStatic))
                    {
                        continue;
                    }
                    keys2KDS.Add(routeKey, kdStatic);
                }
                var groupRS = new Dictionary<string, Dictionary<string, List<string>>>();
                foreach (var item in keys2KDS)
                {
                    Dictionary<string, List<string>> group;
                    if(!groupRS.TryGetValue(item.Value, out group))
                    {
                        group = new Dictionary<string, List<string>>();
                        groupRS.Add(item.Value, group);
                    }
                    if(!group.TryGetValue(kv.Key, out routkeys))
                    {
                        routkeys = new List<string>();
                        group.Add(kv.Key, routkeys);
                    }
                    routkeys.Add(item.Key);
                }

               
                var grids = new List<double>();
                foreach (var KDS_DNSKS in groupRS)
                {
                    kdStatic = KDS_DNSKS.Key;
                    foreach(var KDN_RS in KDS_DNSKS.Value)
                    {
                        var kdDynamic = KDN_RS.Key;
                        cg = new CalibrateGroup();
                        cg.StaticNodeId = kdStatic;
                        cg.DynamicNodeId = kdDynamic;
                        grids.Clear();
                        foreach (var rk in KDN_RS.Value)
                        {
                            // 校准点只有一个key point， 或者只有两个，并且两个不在同一条线上
                            // 可以丢弃这条线路，不做任何处理
                            var r = _routes[rk];
                            var ps = r.ResultPath;
                            // Paths of three points are kept only when their bend is orthogonal to
                            // both neighbours in the tested way.
                            if (ps.Count < 3)
                                continue;
                            else if (ps.Count == 3)
                            {
                                if (ps[0].Y != ps[1].Y && ps[1].X != ps[2].X)
                                {
                                    continue;
                                }
                            }
                            cg.Routes.Add(r);
                            grids.Add(r.Src.Spacing);
                        }
                        if (cg.Routes.Count == 0)
                            continue;
                        Direction d;
                        Direction max, min;
                        // When every side has the same count, min equals max and the group counts
                        // as the automatic case; otherwise the most common destination side
                        // decides.
                        var max_min = FindMaxAndMinDirection(cg.Routes);
                        min = max_min.FirstItem;
                        max = max_min.SecondItem;
                        var isAUTODirection = max == min;
                        if (!isAUTODirection)
                        {
                            min = max;
                        }
                        d = min;
                        // The non-automatic choice follows the source side of the first route in
                        // the group only.
                        var dr = cg.Routes[0];
                        var q1 = _routes[dr.Key];
                        // The smallest source spacing in the group becomes the step between
                        // parallel wires.
                        cg.Grid = grids.Min();
                        switch (d)
                        {
                            case Direction.S:
                                {
                                    //  下減上加 右減左加
                                    if (isAUTODirection)
                                        cg.Calibrator = new CalibrateWDS();
                                    else if (q1.Src.Side == Direction.W)
                                        cg.Calibrator = new CalibrateWUS();
                                    else
                                        cg.Calibrator = new CalibrateEDS();
                                }
                                break;
                            case Direction.E:
                                {
                                    // 左減右加 上減下加
                                    if (isAUTODirection)
                                        cg.Calibrator = new CalibrateNLS();
                                    else if (q1.Src.Side == Direction.N)
                                        cg.Calibrator = new CalibrateNRS();
                                    else
                                        cg.Calibrator = new CalibrateSLS();
                                }
                                break;
                            case Direction.W:
                                {
                                    // 右減左加 上減下加
                                    if (isAUTODirection)
                                        cg.Calibrator = new CalibrateSRS();
                                    else if (q1.Src.Side == Direction.N)
                                        cg.Calibrator = new CalibrateNLS();
                                    else
                                        cg.Calibrator = new CalibrateSRS();
                                }
                                break;
                            case Direction.N:
                                {
                                    // 右減左加 下減上加
                                    if (isAUTODirection)
                                        cg.Calibrator = new CalibrateWUS();
                                    else if (q1.Src.Side == Direction.W)
                                        cg.Calibrator = new CalibrateWUS();
                                    else
                                        cg.Calibrator = new CalibrateEUS();
                                }
                                break;

                        }
                        if (cg.Calibrator != null)
                            all.Add(cg);
                    }
                    
                }
                
            }
            foreach (var g in all)
            {
                g.Routes.Sort(CompareUpToDownSrc);
                foreach (var r in g.Routes)
                {
                    // Every calibrated path has at least three points, so index 2 exists here.
                    var aa = r.ResultPath[1];
                    var ab = r.ResultPath[2];
                    Debug.WriteLine("{0},{1},{2},{3},[{4},{5}],[{6},{7}]", r.Src.Location.X, r.Src.Location.Y,
                        r.Dst.Location.X, r.Dst.Location.Y,
                        aa.X, aa.Y,
                        ab.X, ab.Y);
                }
                g.Calibrator.Calibrate(g);
            }

            
        }

        /// <summary>
        /// Orders by source Y, then by destination Y; ascending order goes from lower to higher
        /// world Y.
        /// </summary>
        internal static int CompareUpToDownSrc(RouteInfo x, RouteInfo y)
        {
            var sy = x.Src.Location.Y;
            var sy2 = y.Src.Location.Y;
            if (sy == sy2)
            {
                var dy = x.Dst.Location.Y;
                var dy2 = y.Dst.Location.Y;
                if (dy < dy2)
                    return -1;
                else if (dy > dy2)
                    return 1;
                else // dy == dy2
                    return 0;
            }
            else if (sy < sy2)
                return -1;
            else
                return 1;
        }

        internal static int CompareLeftToRightSrc(RouteInfo x, RouteInfo y)
        {
            var sx = x.Src.Location.X;
            var sx2 = y.Src.Location.X;
            if (sx == sx2)
            {
                var dx = x.Dst.Location.X;
                var dx2 = y.Dst.Location.X;
                if (dx < dx2)
                    return -1;
                else if (dx > dx2)
                    return 1;
                else
                    return 0;
            }
            else if (sx < sx2)
                return -1;
            else
                return 1;
        }

        /// <summary>
        /// Orders by destination X rising and Y falling, ranking two routes only when both differ
        /// that way; otherwise it returns 0. This is not a consistent total order, so List.Sort may
        /// give any order for such ties.
        /// </summary>
        internal static int CompareStaticLeftToRight(RouteInfo x, RouteInfo y)
        {
            var x1 = x.Dst.Location.X;
            var x2 = y.Dst.Location.X;
            var xg = 0;
            if(x1 < x2)
            {
                xg = -1;
            }
            else if(x1 > x2)
            {
                xg = 1;
            }
            var y1 = x.Dst.Location.Y;
            var y2 = y.Dst.Location.Y;
            var yg = 0;
            if(y1 < y2)
            {
                yg = 1;
            }
            else if(y1 > y2)
            {
                yg = -1;
            }
            var g = xg + yg;
            switch (g)
            {
                case 2:
                    return 1;
                case -2:
                    return -1;
                default:
                    return 0;
            }
        }

        /// <summary>
        /// Counts destination sides, using the Direction values as indices 0 to 3. Ties keep the
        /// lowest index; the pair is returned as (min, max).
        /// </summary>
        internal static Pair<Direction, Direction> FindMaxAndMinDirection(List<RouteInfo> routes)
        {
            short[] record = new short[] { 0, 0, 0, 0 };
            foreach (var route in routes)
            {
                var dst = route.Dst;
                record[(int)dst.Side]++;
            }
            var max = 0;
            var min = int.MaxValue;
            var maxd = Direction.N;
            var mind = Direction.N;
            for (var i = 0; i < 4; i++)
            {
                var item = record[i];
                if (item > max)
                {
                    max = item;
                    maxd = (Direction)i;
                }
                if (item < min)
                {
                    min = item;
                    mind = (Direction)i;
                }
            }
            return new Pair<Direction, Direction>(mind, maxd);
        }

        internal static void SetPivotTxtHori4Points(CalibrateGroup cg)
        {
            var routesCount = cg.Routes.Count;
            cg.Routes.Sort(CompareStaticLeftToRight);
            for (var i = 0; i < routesCount; i++)
            {
                var r = cg.Routes[i];
                var p2 = r.ResultPath[2];
                r.ResultPath[2] = p2;
            }
        }


        internal static void SetPivotTxtVert4Points(CalibrateGroup cg)
        {
            var routesCount = cg.Routes.Count;
            cg.Routes.Sort((a, b) =>
            {
                var c = a.Dst.Location.X.CompareTo(b.Dst.Location.X);
                return c != 0 ? c : b.Dst.Location.Y.CompareTo(a.Dst.Location.Y);
            });
            for (var i = 0; i < routesCount; i++)
            {
                var r = cg.Routes[i];
                var p2 = r.ResultPath[2];
                // The i-th route after sorting gets its horizontal run (i + 1) grid steps above
                // the source part's top.
                p2.Y = r.Src.ParentBoundary.Top - (i + 1) * cg.Grid;
                r.ResultPath[2] = p2;

            }
        }
    }
#endif
}
