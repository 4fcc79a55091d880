/*
 * Finds which schematic figures lie under a cursor position and offers filters that pick the best
 * one of a given schematic type, together with a corrected hit point. Execute clears the state and
 * hit-tests at the cursor pixel, and when snapping again at the snapped point, merging both
 * results into HitFigMap, which groups figures by the type of the schematic object they belong to.
 * It then narrows the pin and segment groups and moves HitPoint onto a pin center or segment end.
 * The Filter, Success and Hited...Filter methods only read that map and HitPoint, so Execute must
 * run before them. The Is... methods classify a given figure-and-point pair without using the map.
 */
using CircuitDesignPackage;
using CircuitDesignPackage.Connectivity;
using CircuitDesignPackage.Document;
using CircuitDesignPresentor.Helper;
using Lemonade;
using ZenbeNex;
using ZenbeNex.Kernel;
using ZenbeNex.View;
using Lemonade.Mathmatics;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using static CircuitDesignPackage.FindQueries;
using static CircuitDesignPresentor.Helper.CircuitNotifyHelper;
using static CircuitDesignPresentor.Helper.GeometryHelper;

namespace CircuitDesignPresentor.Collision
{
    public class WireCollisionChecker
    {
        #region member
        protected ICircuitDesign _design;
        /// <summary>
        /// Reused for every hit test; its 12-pixel square with half-width 6 is the pick area around
        /// the screen point.
        /// </summary>
        protected HitTestInfo _hitInfo;

        private double _grid;
        #endregion
        /// <summary>
        /// Keyed by the schematic object's Type, not the figure's category; each value holds the
        /// hit figures of that type by unique name.
        /// </summary>
        public Dictionary<int, HitedInfo> HitFigMap { get; set; }
        /// <summary>
        /// Execute may replace it with the snap point, a junction child's center, a pin center or a
        /// segment end.
        /// </summary>
        public PointD HitPoint { get; set; }        // 마우스 커서해서 히트된 곳

        #region initialize
        public WireCollisionChecker(ICircuitDesign design)
        {
            this._design = design;

            _hitInfo = new HitTestInfo(new Point(0, 0), new PointD(0, 0),
                new Rectangle2D(0, 0, 0, 0));
            _hitInfo.HitTestRectHalfPixelWidth = 6;
            _hitInfo.HitTestRectPixelWidth = 12;

            _grid = _design.Sheet.GridStepX;
        }
        public void Execute(PointD logicalPoint, bool snap = true)
        {
            // Logical 좌표 -> Pixel 좌표
            if (logicalPoint.IsEmpty) return;
            // Converting to pixels lets both entry points share one hit test; the int cast drops
            // any fraction of a pixel.
            Point pixelPoint = PixelPoint(logicalPoint);
            Execute(pixelPoint, snap);
        }
        #endregion

        /// <summary>
        /// Point.Empty is (0, 0), so a pixel position exactly at the view origin is ignored and the
        /// previous results stay in place.
        /// </summary>
        public void Execute(Point pixelPoint, bool snap = true)
        {
            // Pixel 좌표 -> Logical 좌표
            if (pixelPoint.IsEmpty) return;

            // Clears the map so results from an earlier Execute do not mix in.
            Initialize();

            // 커서좌표에서 Hit 검출
            var lp = LogicalPoint(pixelPoint);
            HitPoint = lp;
            var hitFigs = Hits(pixelPoint);
            // The unsnapped cursor point lp is what RedefineHitedFigureType measures from, even
            // when snapping is on.
            SetHitedFigureMap(hitFigs);

            // 커서좌표는 스냅좌표로 이동시키고..
            if (snap)
            {
                var sp = AppHelper.GetSnapPoint(_design, lp);
                HitPoint = sp;
                var snapPoint = PixelPoint(sp);
                // The second hit test adds to the same map rather than replacing it, so figures
                // under either the cursor or the snap point are kept; HitPoint stays at the snap
                // point unless a junction hit moves it.
                hitFigs = Hits(snapPoint);
                SetHitedFigureMap(hitFigs);
            }

            // hit타입별로 가장 적합한 hit 점을 잡는다
            RedefineHitedFigureType(lp);
        }
        private void Initialize()
        {
            HitFigMap = new Dictionary<int, HitedInfo>();
            HitPoint = PointD.Empty;
        }
        /// <summary>
        /// Returns an empty list when the view is not a CadControl or its hit tester cannot
        /// hit-test right now.
        /// </summary>
        public List<IFigure> Hits(Point mouseLocation)
        {
            // Pixel 좌표계
            List<IFigure> retFigs = new List<IFigure>();
            CadControl cc = _design.Presentor.View as CadControl;
            if (cc == null) return retFigs;
            if (cc.HitTester.CanHitTest == false) return retFigs;

            // Moves the shared pick square to the new screen point before querying.
            _hitInfo.ScreenPointX = mouseLocation.X;
            _hitInfo.ScreenPointY = mouseLocation.Y;

            // Figures whose category equals -1000 cast to EntityType are dropped from this result.
            List<IFigure> queryFigs = cc.HitTester.Hits(_hitInfo);

            // Exception Type 제외..
            return RemoveExceptionType(queryFigs, (EntityType)(int)-1000);
        }
        #region Filter
        /// <summary>
        /// Resolves each hit figure to its schematic object and files the figure under that
        /// object's Type; figures with no schematic object are skipped.
        /// </summary>
        private void SetHitedFigureMap(List<IFigure> fs)
        {
            foreach (IFigure f in fs)
            {
                // 검색된 Figure는 Schm 에 포함된 Figure. Schm 을 찾는다.
                SchmConn schm;
                IFigure resultFigure = f;
                if (f.Category == (int)EntityType.SCHEMATIC_JUNCTION_CONNECTION ||
                        f.Category == (int)EntityType.SCHEMATIC_JUNCTION_JOINT ||
                        f.Category == (int)EntityType.SCHEMATIC_JUNCTION_LINE)
                {   // junction 인 경우 자식 Schm 을 찾은 후 그 문양을 찾는다
                    // A junction figure stands for its first child: the child's figure is stored
                    // instead, and HitPoint jumps to the center of that figure's fit box,
                    // overriding the cursor or snap point. ChildIds must hold at least one entry,
                    // since First() throws on an empty collection.
                    var junctionSchm = Schm(_design, f.UniqueName);
                    if (junctionSchm == null)
                    {
                        continue;
                    }
                    // Because schm is now the child, the figure is filed under the child's Type,
                    // not under a junction type.
                    schm = Schm(_design, junctionSchm.ChildIds.First().Key);
                    if (schm == null)
                    {
                        continue;
                    }
                    resultFigure = _design.Presentor.FigureContainer.FindFigure(schm.Id);
                    HitPoint = new PointD { X = resultFigure.FitBox.CenterX,
                        Y = resultFigure.FitBox.CenterY };
                }
                else
                {
                    schm = Schm(_design, f.UniqueName);
                    if (schm == null)
                    {
                        continue;
                    }
                }
                // A repeated type merges into its existing group; HitedInfo.Set replaces an entry
                // with the same unique name.
                if (!HitFigMap.ContainsKey(schm.Type))
                {
                    HitedInfo hi = new HitedInfo();
                    hi.Set(resultFigure);
                    HitFigMap.Add(schm.Type, hi);
                }
                else
                {
                    HitFigMap[schm.Type].Set(resultFigure);
                }
            }
        }
        /// <summary>
        /// Runs only when something was hit; hitPoint is the unsnapped cursor point.
        /// </summary>
        private void RedefineHitedFigureType(PointD hitPoint)
        {
            if (!Success()) return;

            // pin 
            if (HitFigMap.ContainsKey(1000))
            {
                // Every figure in this group is read as an ICircle; the center nearest the cursor
                // wins, HitPoint moves to it and the group is cut down to that one figure. E.g.
                // centers at distances 2 and 5 keep the one at 2.
                HitedInfo hi = HitFigMap[1000];
                var figs = hi.Figures;
                var closeDistance = Double.MaxValue;
                IFigure closeFigure = null;
                foreach (KeyValuePair<string, IFigure> k in figs)
                {
                    var f = k.Value;
                    var c = f as ICircle;
                    var p = new PointD(c.CenterX, c.CenterY);
                    var distance = ZenbeNex.Util.GeometryUtil.GetDistance(p.X, p.Y, hitPoint.X, hitPoint.Y);
                    if (distance < closeDistance)
                    {
                        closeFigure = k.Value;
                        closeDistance = distance;
                    }
                }

                // An empty group returns here, so the segment pass below is skipped as well.
                if (closeFigure == null) return;


                var closeCircle = closeFigure as ICircle;
                HitPoint = new PointD(closeCircle.CenterX, closeCircle.CenterY);

                hi.Figures.Clear();
                hi.Set(closeFigure);
            }
            #region segment
            List<int> types = new List<int>();
            types.Add((int)EntityType.SCHEMATIC_SEGMENT_WIRE);
            types.Add((int)EntityType.SCHEMATIC_SEGMENT_PIN);
            // Six pixels converted to logical units; e.g. if one pixel spans 0.5 units, testRect
            // becomes 3.
            double tor = 6;
            var vh = _design.Presentor.View.ViewHandler;
            var testRect = vh.XPixelToPosition(tor) - vh.XPixelToPosition(0);
            foreach (int t in types)
            {
                if (!HitFigMap.ContainsKey(t)) continue;    // pin이 없는 예외 처리
                HitedInfo hi = HitFigMap[t];
                // Only the first figure of each segment group is kept, read as an ILineSegment,
                // and HitPoint snaps to whichever end lies within the tolerance; when both ends
                // do, the second end wins because it is tested last.
                var f = hi.GetFirstValue();
                if (f == null)
                {
                    continue;
                }
                var linseg = f as ILineSegment;
                if (ZenbeNex.Util.GeometryUtil.AreEqual(hitPoint, new PointD(linseg.X1, linseg.Y1), testRect))
                    HitPoint = new PointD(linseg.X1, linseg.Y1);
                if (ZenbeNex.Util.GeometryUtil.AreEqual(hitPoint, new PointD(linseg.X2, linseg.Y2), testRect))
                    HitPoint = new PointD(linseg.X2, linseg.Y2);
                hi.Figures.Clear();
                hi.Set(f);
            }
            #endregion
        }
        /// <summary>
        /// Copies the list without figures of the given category; a null list gives an empty one.
        /// </summary>
        private List<IFigure> RemoveExceptionType(List<IFigure> fs,
            EntityType exceptionType)
        {
            List<IFigure> retFigs = new List<IFigure>();
            if (fs == null) return retFigs;
            // Exception Type 제외..
            foreach (IFigure f in fs)
            {
                if (f.Category == (int)exceptionType)
                    continue;
                else
                    retFigs.Add(f);
            }
            return retFigs;
        }

        /// <summary>
        /// Reports Start or End when p lies within tor of a segment end that has nothing glued to
        /// it; glued ends are skipped, and Start is tested first. The schematic object must exist
        /// and have at least two glue points.
        /// </summary>
        public PointType IsSegmentEndPoint(Pair<IFigure, PointD> segInfo, double tor, SchmConn segSchm = null)
        {
            if (segInfo == null) return PointType.Unknown;
            PointD p = segInfo.SecondItem;
            ILineSegment seg = segInfo.FirstItem as ILineSegment;
            if (seg == null) return PointType.Unknown;

            if (segSchm == null) segSchm = FindQueries.Schm(_design, segInfo.FirstItem.UniqueName);
            if (segSchm.GluePoints[0].Glueiers.Count == 0) // 글루된 점은 끝점이 무시돼야 한다.
            {
                if (ZenbeNex.Util.GeometryUtil.AreEqual(p, new PointD(seg.X1, seg.Y1), tor)) return PointType.Start;
            }
            if (segSchm.GluePoints[1].Glueiers.Count == 0)
            {
                if (ZenbeNex.Util.GeometryUtil.AreEqual(p, new PointD(seg.X2, seg.Y2), tor)) return PointType.End;
            }
            return PointType.Unknown;
        }
        /// <summary>
        /// The reverse of IsSegmentEndPoint: only ends that have something glued to them can match.
        /// </summary>
        public PointType IsSegmentLinkPoint(Pair<IFigure, PointD> segInfo, double tor, SchmConn segSchm = null)
        {
            if (segInfo == null) return PointType.Unknown;
            PointD p = segInfo.SecondItem;
            ILineSegment seg = segInfo.FirstItem as ILineSegment;
            if (seg == null) return PointType.Unknown;

            if (segSchm == null) segSchm = FindQueries.Schm(_design, segInfo.FirstItem.UniqueName);
            if (segSchm.GluePoints[0].Glueiers.Count != 0) // 글루된 점은 끝점이 무시돼야 한다.
            {
                if (ZenbeNex.Util.GeometryUtil.AreEqual(p, new PointD(seg.X1, seg.Y1), tor)) return PointType.Start;
            }
            if (segSchm.GluePoints[1].Glueiers.Count != 0)
            {
                if (ZenbeNex.Util.GeometryUtil.AreEqual(p, new PointD(seg.X2, seg.Y2), tor)) return PointType.End;
            }
            return PointType.Unknown;
        }

        /// <summary>
        /// The type check runs only when a schematic object is passed in; otherwise any figure is
        /// measured against the two points from GetIndicatorPivotPoint, the first giving Start and
        /// the second End.
        /// </summary>
        public PointType IsIndicatorrPivotPoint(Pair<IFigure, PointD> idcInfo, double tor, SchmConn idcSchm = null)
        {
            if (idcInfo == null) return PointType.Unknown;
            PointD hitPoint = idcInfo.SecondItem;
            IFigure f = idcInfo.FirstItem;
            if (f == null) return PointType.Unknown;

            if (idcSchm != null)
            {
                if (idcSchm.Type != (int)EntityType.SCHEMATIC_INDICATOR) return PointType.Unknown;
            }
            Pair<PointD, PointD> pivotPoints = GetIndicatorPivotPoint(f);
            if (pivotPoints == null) return PointType.Unknown;

            if (ZenbeNex.Util.GeometryUtil.AreEqual(hitPoint, pivotPoints.FirstItem, tor)) return PointType.Start;
            if (ZenbeNex.Util.GeometryUtil.AreEqual(hitPoint, pivotPoints.SecondItem, tor)) return PointType.End;

            return PointType.Unknown;
        }

        /// <summary>
        /// Only wire segments qualify. Each matched pin's Mark-layer figure is tested against the
        /// segment's point, by the pin-area helper for a PinFigure or by circle containment for a
        /// CircleFigure. The loop does not stop at a hit, so the last matching pin is returned,
        /// paired with the unchanged point.
        /// </summary>
        public Pair<IFigure, PointD> IsPointInPinAreaFromSegInfo(Pair<IFigure, PointD> segInfo, SchmConn segSchm = null)
        {
            Pair<IFigure, PointD> retInfo = null;
            if (segInfo == null) return retInfo;

            // 세그먼트의 끝점(히트점)
            if (segSchm == null) segSchm = FindQueries.Schm(_design, segInfo.FirstItem);
            if (segSchm == null) return retInfo;
            if (segSchm.Type != (int)EntityType.SCHEMATIC_SEGMENT_WIRE) return retInfo;

            // 세그먼트에 붙어 있는 pinSchm 들 순회 
            foreach (var matchSchmId in segSchm.MatchIds.Keys)
            {
                // pinSchm의 figure를 찾아서
                var pinSchm = FindQueries.Schm(_design, matchSchmId);
                if (pinSchm == null) continue;
                if (pinSchm.Type != (int)EntityType.SCHEMATIC_PIN) continue;

                IFigure figure = CircuitFindHelper.FindFigure(_design, pinSchm.Id, CircuitLayerCategory.Mark);
                var pinFigure = figure as ExtendFigure.PinFigure;
                var cFigure = figure as CircleFigure;
                bool isHit = false;
                if (pinFigure != null)
                {
                    // Mark Figure 판정영역 안에 히트점이 있는지 확인
                    if (CircuitCheckHelper.IsPointInPinFigure(_design, figure, segInfo.SecondItem))
                        isHit = true;
                }

                if (cFigure != null)
                {
                    if (ZenbeNex.Util.GeometryUtil.IsPointInCircle(segInfo.SecondItem, cFigure))
                        isHit = true;
                }

                if (isHit)
                    retInfo = new Pair<IFigure, PointD>(figure, segInfo.SecondItem);
            }
            return retInfo;

        }
        /// <summary>
        /// A hit wire is returned only if it is not a member of the selected wire.
        /// </summary>
        public Pair<IFigure, PointD> NonSelectedWireFilter()
        {
            Pair<IFigure, PointD> retInfo = Filter((int)EntityType.SCHEMATIC_SEGMENT_WIRE);
            if (retInfo == null) return null;
            if (BoolQueries.IsSelectedWireMember(_design, retInfo.FirstItem.UniqueName)) return null;
            else return retInfo;
        }
        /// <summary>
        /// Connector-type hits take priority; a device is used only when no connector gives a
        /// shifted point.
        /// </summary>
        public Pair<IFigure, PointD> HitedPinOwnerFilter()
        {   // overlapping(겹침) 정도에 따른 커서 위치 보정을 해준 결과를 받는다
            Pair<IFigure, PointD> figInfo = HitedConnectorFilter();
            if (figInfo != null) return figInfo;

            List<int> types = new List<int>();
            types.Add((int)EntityType.SCHEMATIC_DEVICE);
            List<Pair<IFigure, PointD>> retFigInfos = Filter(types);
            if (retFigInfos.Count > 0)
            {
                Pair<IFigure, PointD> fig = retFigInfos.First();
                // Only the first candidate is tried; a non-empty point from
                // IntersectPinPointChecker becomes both HitPoint and the pair's point, while an
                // empty one gives null.
                IntersectPinPointChecker ipc = new IntersectPinPointChecker(_design, fig.FirstItem, fig.SecondItem);
                var shiftedLocation = ipc.HitPoint();
                if (!shiftedLocation.IsEmpty)
                {
                    HitPoint = shiftedLocation;
                    fig.SecondItem = shiftedLocation;
                    return fig;
                }
            }
            return null;
        }
        public Pair<IFigure, PointD> HitedConnectorFilter()
        {
            List<int> types = new List<int>();
            types.Add((int)EntityType.SCHEMATIC_CONNECTOR_PIN);
            types.Add((int)EntityType.SCHEMATIC_CONNECTOR);
            types.Add((int)EntityType.SCHEMATIC_OPTION_PLUG);
            types.Add((int)EntityType.SCHEMATIC_OPTION_JACK);
            types.Add((int)EntityType.SCHEMATIC_OPTION_SPLICE);

            // Filter keeps the order of types, so a connector pin outranks a connector, which
            // outranks the plug, jack and splice options; only that first candidate is passed to
            // IntersectPinPointChecker.
            List<Pair<IFigure, PointD>> retFigInfos = Filter(types);
            if (retFigInfos.Count > 0)
            {
                Pair<IFigure, PointD> fig = retFigInfos.First();
                IntersectPinPointChecker ipc = new IntersectPinPointChecker(_design, fig.FirstItem, fig.SecondItem);
                var shiftedLocation = ipc.HitPoint();
                if (!shiftedLocation.IsEmpty)
                {
                    HitPoint = shiftedLocation;
                    fig.SecondItem = shiftedLocation;
                    return fig;
                }
            }
            return null;
        }
        public Pair<IFigure, PointD> HitedSpliceFilter()
        {
            List<int> types = new List<int>();
            types.Add((int)EntityType.SCHEMATIC_JUNCTION_LINE);
            types.Add((int)EntityType.SCHEMATIC_JUNCTION_JOINT);
            types.Add((int)EntityType.SCHEMATIC_JUNCTION_CONNECTION);

            // Line, joint and connection are checked in that order, and the first present wins.
            List<Pair<IFigure, PointD>> retFigInfos = Filter(types);
            if (retFigInfos.Count > 0)
            {   // 맨 위에것이 선택되도록..
                return retFigInfos.First();
            }
            else return null;
        }
        /// <summary>
        /// A direct pin hit wins; otherwise a hit junction's first child figure is returned with
        /// its circle center as the location, so that child figure must be an ICircle.
        /// </summary>
        public Pair<IFigure, PointD> HitedPinFilter()
        {
            List<int> types = new List<int>();
            types.Add((int)EntityType.SCHEMATIC_PIN);
            List<Pair<IFigure, PointD>> retFigInfos = Filter(types);
            if (retFigInfos != null && retFigInfos.Count > 0)
            {
                return retFigInfos.First();
            }
            else
            {   // junction의 연결선 인 경우 origin이 junctions에 점으로 표기된다. 이 점에 해당하는 pin을 찾아서 반환
                Pair<IFigure, PointD> junction = HitedSpliceFilter();
                if (junction == null) return null;
                SchmConn jSchm = FindQueries.Schm(_design, junction.FirstItem.UniqueName);
                if (jSchm == null) return null;

                IFigure jFigure = CircuitFindHelper.FindFigure(_design, jSchm.ChildIds.First().Key);
                if (jFigure == null) return null;

                ICircle jFCircle = jFigure as ICircle;
                PointD originLocation = new PointD(jFCircle.CenterX, jFCircle.CenterY);
                return new Pair<IFigure, PointD>(jFigure, originLocation);
            }
        }

        /// <summary>
        /// Returns the indicator hit when the indicator figure's own category equals type, or when
        /// any schematic object matched to it has that Type; otherwise null.
        /// </summary>
        public Pair<IFigure, PointD> HitedIndicatorFilter(int type)
        {
            Pair<IFigure, PointD> figInfo = Filter((int)EntityType.SCHEMATIC_INDICATOR);
            if (figInfo == null) return null;

            // case 1) filtering 해야할 대상이 indicator일 경우
            if (figInfo.FirstItem.Category == type)
                return figInfo;

            // case 2) filtering 해야할 대상이 indicator에 병합된 심벌일 경우
            SchmConn schm = FindQueries.Schm(_design, figInfo.FirstItem);
            if (schm == null) return null;
            foreach (var matchId in schm.MatchIds)
            {
                var matchSchm = FindQueries.Schm(_design, matchId.Key);
                if (matchSchm == null) continue;
                if (matchSchm.Type == type) return figInfo;
            }
            return null;
        }

        /// <summary>
        /// One result per type that has a hit, in the order of types; a missing type adds nothing.
        /// </summary>
        public List<Pair<IFigure, PointD>> Filter(List<int> types)
        {
            List<Pair<IFigure, PointD>> retFigures = new List<Pair<IFigure, PointD>>();
            foreach (int type in types)
            {
                Pair<IFigure, PointD> retFigure = Filter(type);
                if (retFigure != null) retFigures.Add(retFigure);
            }
            return retFigures;
        }
        /// <summary>
        /// Pairs the first figure of the type's group with the current HitPoint; null when the map
        /// is missing, HitPoint is empty or type is -1.
        /// </summary>
        public Pair<IFigure, PointD> Filter(int type)
        {
            if (HitFigMap == null) return null;
            if (HitPoint.IsEmpty) return null;
            if (type == -1) return null;
            if (HitFigMap.ContainsKey(type))
            {
                IFigure resultFigure = HitFigMap[type].GetFirstValue();
                if (resultFigure == null) return null;
                return new Pair<IFigure, PointD>(resultFigure, HitPoint);
            }
            else
            {
                return null;
            }
        }
        /// <summary>
        /// Collects every figure from all groups with the current HitPoint; null when nothing was
        /// hit.
        /// </summary>
        public Pair<List<IFigure>, PointD> Filter()
        {
            List<IFigure> retList = new List<IFigure>();
            foreach (var item in HitFigMap.Values)
            {
                retList.AddRange(item.Figures.Values);
            }
            if (retList.Count == 0) return null;
            return new Pair<List<IFigure>, PointD>(retList, HitPoint);
        }
        /// <summary>
        /// True as soon as any listed type has a result.
        /// </summary>
        public bool Success(List<int> types)
        {
            foreach (int type in types)
            {
                if (Filter(type) != null) return true;
            }
            return false;
        }
        public bool Success(int type)
        {
            if (Filter(type) == null) return false;
            return true;
        }
        /// <summary>
        /// True when any group exists, whatever its type.
        /// </summary>
        public bool Success()
        {
            if (HitFigMap == null || HitFigMap.Count == 0) return false;
            return true;
        }
        #endregion

        #region HitTest
        /// <summary>
        /// Pixel to logical through the view handler; PixelPoint goes the other way.
        /// </summary>
        public PointD LogicalPoint(Point mouseLocation)
        {
            var vh = _design.Presentor.View.ViewHandler;

            double logicX = vh.XPixelToPosition(mouseLocation.X);
            double logicY = vh.YPixelToPosition(mouseLocation.Y);

            return new PointD(logicX, logicY);
        }
        /// <summary>
        /// Fractions are dropped by the int cast.
        /// </summary>
        public Point PixelPoint(PointD p)
        {
            int pixelX = (int)_design.Presentor.View.ViewHandler.XPositionToPixel(p.X);
            int pixelY = (int)_design.Presentor.View.ViewHandler.YPositionToPixel(p.Y);

            return new Point(pixelX, pixelY);
        }
        #endregion

    }

    /// <summary>
    /// Holds the hit figures of one schematic type, keyed by UniqueName so the same figure is
    /// stored once.
    /// </summary>
    public class HitedInfo
    {
        public Dictionary<string, IFigure> Figures;

        public HitedInfo()
        {
            Figures = new Dictionary<string, IFigure>();
        }
        /// <summary>
        /// Null figures are ignored; an existing name has its figure replaced.
        /// </summary>
        public void Set(IFigure f)
        {
            if (f == null) return;
            if (Figures == null) Figures = new Dictionary<string, IFigure>();
            if (!Figures.ContainsKey(f.UniqueName))
            {
                Figures.Add(f.UniqueName, f);
            }
            else
            {
                Figures[f.UniqueName] = f;
            }
        }
        /// <summary>
        /// Returns the first entry the dictionary enumerates, or null when there is none.
        /// </summary>
        public IFigure GetFirstValue()
        {
            if (Figures == null) return null;
            if (Figures.Count == 0) return null;
            return Figures.First().Value;
        }
    }
}
