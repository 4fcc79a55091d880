/*
 * Collects, for one origin point, the line segments that a horizontal or vertical ray from that
 * point hits. Hits are sorted into east, north, west and south maps, keyed by figure unique name
 * and paired with the hit point. RayToSegmentAdder is called once per candidate line,
 * OnlyCloseDistanceFilter then trims each direction to its nearest hit, and AllSegments merges
 * what remains. Distances are measured from X and Y, which hold the origin of the latest
 * RayToSegmentAdder call, so one filter should be fed one origin only.
 */
using CircuitDesignPackage;
using CircuitDesignPresentor.Helper;
using Lemonade;
using ZenbeNex;
using ZenbeNex.Util;
using Lemonade.Mathmatics;
using System.Collections.Generic;
using System.Linq;

namespace CircuitDesignPresentor.Update
{
    public class Ray4WaySegmentFilter
    {
        /// <summary>
        /// Origin of the most recent ray test; OnlyCloseDistanceFilter measures from it.
        /// </summary>
        public double X { get; set; }
        public double Y { get; set; }

        public Dictionary<string, Lemonade.Pair<ZenbeNex.IFigure, Lemonade.Mathmatics.PointD>> EastSegments { get; set; }
        public Dictionary<string, Lemonade.Pair<ZenbeNex.IFigure, Lemonade.Mathmatics.PointD>> NorthSegments { get; set; }
        public Dictionary<string, Lemonade.Pair<ZenbeNex.IFigure, Lemonade.Mathmatics.PointD>> WestSegments { get; set; }
        public Dictionary<string, Lemonade.Pair<ZenbeNex.IFigure, Lemonade.Mathmatics.PointD>> SouthSegments { get; set; }

        public Ray4WaySegmentFilter()
        {
            X = 0.0d;
            Y = 0.0d;
            EastSegments = new Dictionary<string, Lemonade.Pair<ZenbeNex.IFigure, Lemonade.Mathmatics.PointD>>();
            NorthSegments = new Dictionary<string, Lemonade.Pair<ZenbeNex.IFigure, Lemonade.Mathmatics.PointD>>();
            WestSegments = new Dictionary<string, Lemonade.Pair<ZenbeNex.IFigure, Lemonade.Mathmatics.PointD>>();
            SouthSegments = new Dictionary<string, Lemonade.Pair<ZenbeNex.IFigure, Lemonade.Mathmatics.PointD>>();
        }

        /// <summary>
        /// Directions are tried in the order right, up, left, down, and the first hit decides, so a
        /// line is stored in at most one map per call. Returns false when no ray reaches the line.
        /// A repeated unique name keeps its first stored hit but still returns true.
        /// </summary>
        public bool RayToSegmentAdder(double cx, double cy, IFigure segment)
        {
            X = cx;
            Y = cy;

            var ret = GeometryHelper.ShootingRayToSegment(new PointD(X, Y), segment, Direction.RIGHT);
            if (!ret.IsEmpty)
            {
                //false 일 때만 Add 한다.
                if (!EastSegments.ContainsKey(segment.UniqueName))
                    EastSegments.Add(segment.UniqueName, new Pair<IFigure, PointD>(segment, ret));
                return true;
            }

            ret = GeometryHelper.ShootingRayToSegment(new PointD(X, Y), segment, Direction.UP);
            if (!ret.IsEmpty)
            {
                if (!NorthSegments.ContainsKey(segment.UniqueName))
                    NorthSegments.Add(segment.UniqueName, new Pair<IFigure, PointD>(segment, ret));
                return true;
            }

            ret = GeometryHelper.ShootingRayToSegment(new PointD(X, Y), segment, Direction.LEFT);
            if (!ret.IsEmpty)
            {
                if (!WestSegments.ContainsKey(segment.UniqueName))
                    WestSegments.Add(segment.UniqueName, new Pair<IFigure, PointD>(segment, ret));
                return true;
            }

            ret = GeometryHelper.ShootingRayToSegment(new PointD(X, Y), segment, Direction.DOWN);
            if (!ret.IsEmpty)
            {
                if (!SouthSegments.ContainsKey(segment.UniqueName))
                    SouthSegments.Add(segment.UniqueName, new Pair<IFigure, PointD>(segment, ret));
                return true;
            }

            return false;
        }

        public void OnlyCloseDistanceFilter()
        {
            OnlyCloseDistanceFilter(EastSegments);
            OnlyCloseDistanceFilter(NorthSegments);
            OnlyCloseDistanceFilter(WestSegments);
            OnlyCloseDistanceFilter(SouthSegments);
        }

        /// <summary>
        /// Keeps only the entry whose hit point is nearest to X and Y; maps with fewer than two
        /// entries are left as they are. Only a strictly smaller distance replaces the current
        /// pick, so ties keep the first entry met: for hits at 5, 2 and 2, the first 2 survives.
        /// </summary>
        public void OnlyCloseDistanceFilter(Dictionary<string, Lemonade.Pair<ZenbeNex.IFigure, Lemonade.Mathmatics.PointD>> raySegments)
        {
            if (raySegments.Count < 2)
                return;

            var min = double.MaxValue;
            IFigure curFigure = null;

            foreach (var item in raySegments)
            {
                var figure = item.Value.FirstItem;
                var hPnt = item.Value.SecondItem;

                var dist = ZenbeNex.Util.GeometryUtil.GetDistance(X, Y, hPnt.X, hPnt.Y);
                if (dist < min)
                {
                    min = dist;
                    curFigure = figure;
                }
            }

            // curFigure stays null only if no distance is below double.MaxValue.
            if (curFigure == null)
                return;

            // The kept pair is read before Clear so it can be re-added as the sole entry.
            var closeFig = raySegments[curFigure.UniqueName];
            raySegments.Clear();
            raySegments.Add(curFigure.UniqueName, closeFig);
        }

        /// <summary>
        /// Merges the four maps, in east, north, west, south order, into a new dictionary of
        /// figures; a name found in more than one map is kept once, from the first map.
        /// </summary>
        public Dictionary<string, IFigure> AllSegments()
        {
            var ret = new Dictionary<string, IFigure>();

            foreach (var item in EastSegments)
            {
                if (ret.ContainsKey(item.Key))
                    continue;
                ret.Add(item.Key, item.Value.FirstItem);
            }
            foreach (var item in NorthSegments)
            {
                if (ret.ContainsKey(item.Key))
                    continue;
                ret.Add(item.Key, item.Value.FirstItem);
            }
            foreach (var item in WestSegments)
            {
                if (ret.ContainsKey(item.Key))
                    continue;
                ret.Add(item.Key, item.Value.FirstItem);
            }
            foreach (var item in SouthSegments)
            {
                if (ret.ContainsKey(item.Key))
                    continue;
                ret.Add(item.Key, item.Value.FirstItem);
            }

            return ret;
        }

        /// <summary>
        /// Only the maps are emptied; X and Y keep the last origin until the next RayToSegmentAdder
        /// call.
        /// </summary>
        public void Clear()
        {
            EastSegments.Clear();
            NorthSegments.Clear();
            WestSegments.Clear();
            SouthSegments.Clear();
        }
    }

}
