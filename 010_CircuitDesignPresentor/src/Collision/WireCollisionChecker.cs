/*
 * Finds which schematic figures lie under a pointer position and groups them by schematic type for
 * wire editing. Execute resets the results and hit-tests the pixel point. With snapping on, it
 * hit-tests again at the grid-snapped point, and it files each hit under the Type of its SchmConn
 * in HitFigMap. It then narrows pins and wire or pin segments to one figure each, possibly moving
 * HitPoint onto a pin centre or a segment end. The Filter, Success and Hited… methods read
 * HitFigMap and HitPoint, so Execute must run before them. The Is… methods instead test a given
 * figure and point against glue points, indicator pivots or pin areas.
 */
using Lemonade;
using Lemonade.Mathmatics;
using CircuitDesignPackage;
using CircuitDesignPackage.Connectivity;
using CircuitDesignPackage.Document;
// using CircuitDesignPresentor.Wire; (no file declares this namespace)
using ZenbeNex;
using ZenbeNex.Kernel;
using ZenbeNex.Util;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using Rectangle2D = ZenbeNex.Kernel.Rectangle2D;
using CircuitDesignPresentor.ExtendFigure;
using CircuitDesignPresentor.Helper;
using ZenbeNex.View;

namespace CircuitDesignPresentor.Collision
{
    public class WireCollisionChecker
    {
        #region field..
        protected ICircuitDesign _design;
        protected HitTestInfo _hitInfo;
        private double _grid;
        #endregion

        #region property..
        /// <summary>
        /// Pick Point Double쓰는 Figure들 Map
        /// </summary>
        public Dictionary<int, HitedInfo> HitFigMap { get; set; }
        /// <summary>
        /// Double Point pick Point
        /// </summary>
        public PointD HitPoint { get; set; }
        #endregion

        #region constructors..
        public WireCollisionChecker(ICircuitDesign design)
        {
            _design = design;

            // One hit-test request is reused for every query and only its screen coordinates
            // change. The test rectangle is 12 pixels wide, 6 on each side of the point.
            _hitInfo = new HitTestInfo(new Point(0, 0), new PointD(0, 0), new Rectangle2D(0, 0, 0, 0))
            {
                HitTestRectHalfPixelWidth = 6.0,
                HitTestRectPixelWidth = 6.0 * 2.0
            };

            _grid = _design.Sheet.GridStepX;
        }
        #endregion

        #region methdos..
        public void Execute(PointD logicalPoint, bool snap = true)
        {
            // An empty logical point returns at once, leaving the previous results in place.
            if (logicalPoint.IsEmpty) return;

            Point pp = PixelPoint(logicalPoint);
            Execute(pp, snap);
        }
        /// <summary>
        /// pixelPoint Position Figure 를 찾는다
        /// </summary>
        /// <param name="pixelPoint"></param>
        /// <param name="snap">Snap 해서 포인트 찾기</param>
        /// <returns></returns>
        public void Execute(Point pixelPoint, bool snap = true)
        {
            // Point.IsEmpty is true for (0,0). Returning here happens before Initialize, so the
            // results of the previous run stay unchanged.
            if (pixelPoint.IsEmpty) return;
            Initialize();
            PointD logicalPoint = LogicalPoint(pixelPoint);
            HitPoint = logicalPoint;
            // Hits at the raw point go into the map first. With snapping, hits at the snapped
            // point are merged into the same map, and a figure found both times is kept once
            // because HitedInfo keys on UniqueName.
            List<IFigure> fs = Hits(pixelPoint);
            SetHitedFigureMap(fs);

            //스냅한 포인트에대한 Figure를 찾고 정보 완성
            if (snap)
            {
                PointD snapPoint = AppHelper.GetSnapPoint(_design, logicalPoint);
                // From here HitPoint is the snapped position, so later Filter calls pair figures
                // with the snapped point rather than the raw one.
                HitPoint = snapPoint;
                Point snapPixel = PixelPoint(snapPoint);
                fs = Hits(snapPixel);
                SetHitedFigureMap(fs);
            }

            // Refinement compares against the raw logical point, even when snapping is on.
            RedefineHitedFigureType(logicalPoint);
        }
        private void Initialize()
        {
            // Each run starts with a fresh map. HitPoint becomes empty, which Filter treats as no
            // result until a point is set.
            HitFigMap = new Dictionary<int, HitedInfo>();
            HitPoint = PointD.Empty;
        }
        /// <summary>
        /// Hit Figures
        /// </summary>
        /// <param name="mouseLocation"></param>
        /// <returns></returns>
        public List<IFigure> Hits(Point mouseLocation)
        {
            List<IFigure> fs = new List<IFigure>();
            //Hit Test
            CadControl cadView = _design.Presentor.View as CadControl;

            // An empty list comes back when the view is not a CadControl or its hit tester cannot
            // test yet.
            if (cadView is null) return fs;
            if (!cadView.HitTester.CanHitTest) return fs;

            _hitInfo.ScreenPointX = mouseLocation.X;
            _hitInfo.ScreenPointY = mouseLocation.Y;

            List<IFigure> hitFigures = cadView.HitTester.Hits(_hitInfo);

            // Layer figures are dropped, so only schematic figures reach the type map.
            return RemoveExceptionType(hitFigures, EntityType.LAYER);
        }
        /// <summary>
        /// Hit수행한 결과 소스.
        /// SchematicInfo 및 타입에 따른 분류
        /// </summary>
        /// <param name="fs"></param>
        private void SetHitedFigureMap(List<IFigure> fs)
        {
            foreach (var fig in fs)
            {
                // A figure with no SchmConn is skipped. The rest are grouped under the integer
                // schematic Type, so several figures of one type share a single HitedInfo.
                SchmConn infoSource = FindQueries.Schm(_design, fig.UniqueName);
                if (infoSource is null) continue;
                if (!HitFigMap.ContainsKey(infoSource.Type))
                {
                    HitedInfo info = new HitedInfo();
                    info.Set(fig);

                    HitFigMap.Add(infoSource.Type, info);
                }
                else
                {
                    HitFigMap[infoSource.Type].Set(fig);
                }
            }
        }
        /// <summary>
        /// HITTEST로 원하지 않는 Schematic Point 들이 히트되었을 경우 삭제
        /// </summary>
        /// <param name="hitPoint">정확히 어느위치를 콕픽했는지</param>
        private void RedefineHitedFigureType(PointD hitPoint)
        {
            // There is nothing to narrow when no figure was hit.
            if (!Success()) return;


            //PIN함수 처리
            if (HitFigMap.ContainsKey((int)EntityType.SCHEMATIC_PIN))
            {
                // When several pins were hit, the one whose circle centre is nearest the raw point
                // wins. For example, with centres 3 and 1 units away, the second pin is kept.
                // HitPoint then moves to that centre.
                HitedInfo info = HitFigMap[(int)EntityType.SCHEMATIC_PIN];
                Dictionary<string, IFigure> dic = info.Figures;
                //Hit 테스트가 여러군데 잡혔으경우 정확히 위치를 찾는다
                double minDelata = double.MaxValue;
                IFigure findFig = null;
                foreach (var f in dic)
                {
                    var infoFig = f.Value as ICircle;
                    PointD infoCenter = new PointD(infoFig.CenterX, infoFig.CenterY);
                    double defDelta = GeometryUtil.GetDistance(infoCenter.X, infoCenter.Y, hitPoint.X, hitPoint.Y);

                    if (defDelta < minDelata)
                    {
                        findFig = f.Value;
                        minDelata = defDelta;

                    }
                }
                // findFig stays null only when the pin entry holds no figures.
                if (findFig is null) return;//정확히 못찾았을경우 패스

                var findCircle = findFig as ICircle;
                HitPoint = new PointD(findCircle.CenterX, findCircle.CenterY);
                //Figures 필드는 유일해야하기때문에 재설정해줌
                info.Figures.Clear();
                info.Set(findFig);
            }

            //와이어, 점화인식의 경우 Grid간격  X,Y 값 비교
            List<int> types = new List<int>() { (int)EntityType.SCHEMATIC_SEGMENT_WIRE, (int)EntityType.SCHEMATIC_SEGMENT_PIN };

            // Wire segments are handled before pin segments. If both move HitPoint, the pin
            // segment's end is the one that remains.
            IViewHandler mView = _design.Presentor.View.ViewHandler;
            double pixelA = 6.0;
            // delta is the logical length of 6 pixels at the current zoom, matching the half-width
            // of the hit rectangle. For example, if pixel 0 maps to 10 and pixel 6 maps to 13,
            // delta is 3.
            double delta = mView.XPixelToPosition(pixelA) - mView.XPixelToPosition(0);
            foreach (var t in types)
            {
                if (!HitFigMap.ContainsKey(t)) continue;
                HitedInfo info = HitFigMap[t];
                // Only the first figure of each segment type is used, and the clear below discards
                // any others of that type.
                IFigure fig = info.GetFirstValue();
                if (fig is null) { continue; }
                var lineSeg = fig as ILineSegment;

                // If the raw point lies within delta of an end, HitPoint moves onto that end. The
                // second end is tested after the first, so on a segment shorter than twice delta,
                // a point near both ends takes the second end.
                if (GeometryUtil.AreEqual(hitPoint, new PointD(lineSeg.X1, lineSeg.Y1), delta))
                    HitPoint = new PointD(lineSeg.X1, lineSeg.Y1);
                if (GeometryUtil.AreEqual(hitPoint, new PointD(lineSeg.X2, lineSeg.Y2), delta))
                    HitPoint = new PointD(lineSeg.X2, lineSeg.Y2);

                //Figures 필드는 유일해야하기때문에 재설정해줌
                info.Figures.Clear();
                info.Set(fig);
            }
        }

        private List<IFigure> RemoveExceptionType(List<IFigure> fs, EntityType exceptionType)
        {
            // Figures whose Category equals the excluded type are skipped and the order of the
            // rest is kept. A null list gives an empty result.
            List<IFigure> result = new List<IFigure>();
            if (fs is null) return result;
            foreach (var f in fs)
            {
                if (f.Category == (int)exceptionType) continue;
                result.Add(f);
            }

            return result;
        }
        #endregion

        #region Hit Test Wire Types Checking
        /// <summary>
        /// 주어진 세그먼트정보의 EndPoint(0,1번인덱스)인지 체크
        /// </summary>
        /// <param name="segInfo"></param>
        /// <returns></returns>
        public PointType IsSegmentEndPoint(Pair<IFigure, PointD> segInfo, double tor, SchmConn segSchm = null)
        {
            // An end counts only if its glue point has no gluers and it lies within tor of the
            // point. The first end is tested first, so a point within tor of both free ends gives
            // FIRST. A figure that is not a line segment gives NONE.
            if (segInfo == null) return PointType.NONE;
            PointD mPointD = segInfo.SecondItem;
            var lnSeg = segInfo.FirstItem as ILineSegment;
            if (lnSeg is null) return PointType.NONE;

            //Schem info 
            if(segSchm is null)
                segSchm = FindQueries.Schm(_design, segInfo.FirstItem.UniqueName);
            
            //Segment의 첫번째 인덱스 체크 && 글루가없을 경우
            if (segSchm.GluePoints[0].Glueiers.Count == 0)
            {
                if (GeometryUtil.AreEqual(mPointD, new PointD(lnSeg.X1, lnSeg.Y1), tor))
                    return PointType.FIRST;
            }

            //Segment의 두번째 인덱스 체크
            if (segSchm.GluePoints[1].Glueiers.Count == 0)
            {
                if (GeometryUtil.AreEqual(mPointD, new PointD(lnSeg.X2, lnSeg.Y2), tor))
                    return PointType.SECOND;
            }

            return PointType.NONE;
        }
        /// <summary>
        /// 주어진 세그먼트정보의 LinkPoint(0,1번인덱스)인지 체크
        /// </summary>
        /// <param name="segInfo"></param>
        /// <returns></returns>
        public PointType IsSegmentLinkPoint(Pair<IFigure, PointD> segInfo, double tor, SchmConn segSchm = null)
        {
            // This mirrors IsSegmentEndPoint but counts only ends that do have gluers. For the
            // same segment and point, the two methods never report the same end.
            if (segInfo == null) return PointType.NONE;
            PointD mPointD = segInfo.SecondItem;
            var lnSeg = segInfo.FirstItem as ILineSegment;
            if (lnSeg is null) return PointType.NONE;

            //Schem info 
            if (segSchm is null)
                segSchm = FindQueries.Schm(_design, segInfo.FirstItem.UniqueName);

            //Segment의 첫번째 인덱스 체크 && 글루가있을 경우
            if (segSchm.GluePoints[0].Glueiers.Count != 0)
            {
                if (GeometryUtil.AreEqual(mPointD, new PointD(lnSeg.X1, lnSeg.Y1), tor))
                    return PointType.FIRST;
            }

            //Segment의 두번째 인덱스 체크
            if (segSchm.GluePoints[1].Glueiers.Count != 0)
            {
                if (GeometryUtil.AreEqual(mPointD, new PointD(lnSeg.X2, lnSeg.Y2), tor))
                    return PointType.SECOND;
            }

            return PointType.NONE;
        }
        /// <summary>
        /// 주어진 Indicator(부스러기는 제외) Pivot Point(0,1번인덱스)인지 체크
        /// </summary>
        /// <param name="idcInfo"></param>
        /// <returns></returns>
        public PointType IsIndicatorrPivotPoint(Pair<IFigure, PointD> idcInfo, double tor, SchmConn idcSchm = null)
        {
            // The type check runs only when idcSchm is passed. With null, the figure's pivot
            // points are tested whatever its type. FIRST wins when the point is within tor of both
            // pivots.
            if (idcInfo == null) return PointType.NONE;
            PointD mPointD = idcInfo.SecondItem;
            var fig = idcInfo.FirstItem;
            if (fig is null) return PointType.NONE;
            //2개의 포인트만 가져야하는 어노테이션요소가 아니면 검사하지 않음
            if (!(idcSchm is null))
            {
                if (!(idcSchm.Type == (int)EntityType.SCHEMATIC_INDICATOR))
                    return PointType.NONE;
            }
            Pair<PointD, PointD> ptPair = GeometryHelper.GetIndicatorPivotPoint(fig);
            // A figure for which no pivot pair can be found gives NONE.
            if (ptPair == null) return PointType.NONE;
            //Segment의 첫번째 인덱스 체크
            if (GeometryUtil.AreEqual(mPointD, ptPair.FirstItem, tor))
                return PointType.FIRST;

            //Segment의 두번째 인덱스 체크
            else if (GeometryUtil.AreEqual(mPointD, ptPair.SecondItem, tor))
                return PointType.SECOND;


            return PointType.NONE;
        }
        /// <summary>
        /// 주어진 SegInfo 정보의 Figure의 EndPoint(0 || 1 번인덱스)가 PinArea 있는지 체크 없다면 null 반환!
        /// </summary>
        /// <param name="segInfo"></param>
        /// <returns></returns>
        public Pair<IFigure, PointD> IsPointInPinAreaFromSegInfo(Pair<IFigure, PointD> segInfo, SchmConn segSchm = null)
        {
            // The result stays null unless the figure's SchmConn is a wire segment and one of its
            // matched pins contains the point.
            Pair<IFigure, PointD> retPair = null;
            if (segInfo == null) return retPair;

            //Schem info 
            if (segSchm is null)
                segSchm = FindQueries.Schm(_design, segInfo.FirstItem);
            if (segSchm is null) return retPair;

            //Not Wire
            if (!(segSchm.Type == (int)EntityType.SCHEMATIC_SEGMENT_WIRE))
                return retPair;


            // Every matched pin is tested, and a later containing pin overwrites an earlier
            // result. The last matching pin in MatchIds order is therefore returned, paired with
            // the unchanged input point.
            foreach (var key in segSchm.MatchIds.Keys)
            {
                SchmConn cs = FindQueries.Schm(_design, key);
                if (cs is null) continue;
                //매칭된 연결방식 중 핀만 찾는다
                if (cs.Type != (int)EntityType.SCHEMATIC_PIN) continue;

                IFigure pFig = CircuitFindHelper.FindFigure(_design, cs.Id, CircuitLayerCategory.PIN); // cs.Id == pFig.UniqueName
                // A PinFigure uses the pin-shape test and a CircleFigure uses the circle test. A
                // figure of neither type is never counted as containing the point.
                var pPinFig = pFig as PinFigure;
                var pCircleFig = pFig as CircleFigure;
                //PIN 채우기모서리의 경우 해당 패턴이 Area에 속하나 확인
                bool isContain = false;
                //타입인핀인경우
                if (!(pPinFig is null))
                {
                    if (CircuitCheckHelper.IsPointInPinFigure(_design, pFig, segInfo.SecondItem))
                        isContain = true;
                }
                //Circle Type의 Anchor인 경우
                if (!(pCircleFig is null))
                {
                    if (GeometryUtil.IsPointInCircle(segInfo.SecondItem, pCircleFig))
                        isContain = true;
                }
                if(isContain)
                    retPair = new Pair<IFigure, PointD>(pFig, segInfo.SecondItem);
            }

            return retPair;
        }
        /// <summary>
        /// 세그먼트 정보에 들어온 피규어가 현재 선택되었으면 null 선택된게 아니면 원 본 정보 리턴
        /// </summary>
        /// <returns></returns>
        public Pair<IFigure, PointD> NonSelectedWireFilter()
        {
            // Only the first hit wire segment is considered. The result is null when no wire was
            // hit or that wire belongs to the current selection.
            Pair<IFigure, PointD> retPair = Filter((int)EntityType.SCHEMATIC_SEGMENT_WIRE);
            if (retPair is null) return null;

            if (BoolQueries.IsSelectedWireMember(_design, retPair.FirstItem.UniqueName)) return null;

            return retPair;
        }
        /// <summary>
        /// FIGMAP을 Default 우선순위대로 검사해서 칩인가 비칩인가? + 히트포인트교정
        /// </summary>
        /// <returns></returns>
        public Pair<IFigure, PointD> HitedPinOwnerFilter()
        {
            // Connector-like owners are tried first; devices are then tried on their own.
            Pair<IFigure, PointD> retPair = HitedConnectorFilter();
            // A connector result, when found, is returned before devices are examined.
            if (!(retPair is null)) return retPair;

            List<int> ownerTypes = new List<int>() { (int)EntityType.SCHEMATIC_DEVICE };
            List<Pair<IFigure, PointD>> retFigInfos = Filter(ownerTypes);
            // Only the device entry is tried. It is accepted only if IntersectPinPointChecker
            // yields a non-empty point, which then replaces both HitPoint and the pair's point.
            if (retFigInfos.Count > 0)
            {
                Pair<IFigure, PointD> ownerPair = retFigInfos.First();
                IntersectPinPointChecker ipChecker = new IntersectPinPointChecker(_design, ownerPair.FirstItem, ownerPair.SecondItem);
                PointD intersectPoint = ipChecker.HitPoint();
                if (!intersectPoint.IsEmpty)
                {
                    //HIT포인트 보정
                    HitPoint = intersectPoint;
                    ownerPair.SecondItem = intersectPoint;
                    return ownerPair;
                }
            }

            return null;
        }
        public Pair<IFigure, PointD> HitedConnectorFilter()
        {
            //COMPO, PACK, MOD, EQ와 같음
            List<int> connectorTypes = new List<int>() { (int)EntityType.SCHEMATIC_CONNECTOR_PIN, 
                                                         (int)EntityType.SCHEMATIC_CONNECTOR,
                                                         (int)EntityType.SCHEMATIC_OPTION_PLUG,
                                                         (int)EntityType.SCHEMATIC_OPTION_JACK,
                                                         (int)EntityType.SCHEMATIC_OPTION_SPLICE};
            // Filter returns pairs in connectorTypes order, so only the first hit type in that
            // list is checked. If it yields no intersection, null is returned without trying the
            // other connector types.
            List<Pair<IFigure, PointD>> retFigInfos = Filter(connectorTypes);
            if (retFigInfos.Count > 0)
            {
                Pair<IFigure, PointD> connPair = retFigInfos.First();
                IntersectPinPointChecker ipChecker = new IntersectPinPointChecker(_design, connPair.FirstItem, connPair.SecondItem);
                PointD intersectPoint = ipChecker.HitPoint();
                if (!intersectPoint.IsEmpty)
                {
                    //HIT포인트 보정
                    HitPoint = intersectPoint;
                    // Because HitPoint is corrected too, later Filter calls also report the
                    // intersection point.
                    connPair.SecondItem = intersectPoint;
                    return connPair;
                }
            }

            return null;
        }
        /// <summary>
        /// Hit 정보에서 스플렙의 경우 모든 종류를 포함하여 체크(많이쓰여서 따로 처리)
        /// </summary>
        /// <returns></returns>
        public Pair<IFigure, PointD> HitedSpliceFilter()
        {
            List<int> spliceTypes = new List<int>() { (int)EntityType.SCHEMATIC_JUNCTION_LINE,
                                                      (int)EntityType.SCHEMATIC_JUNCTION_JOINT,
                                                      (int)EntityType.SCHEMATIC_JUNCTION_CONNECTION};
            List<Pair<IFigure, PointD>> spliceInfos = Filter(spliceTypes);
            if (spliceInfos.Count > 0)
            {
                // Types are tried in list order, so a junction line has priority over a joint and
                // a connection.
                return spliceInfos.First();
            }
            return null;
        }
        /// <summary>
        /// 스플랩에 매칭된 Pin결과 반환( 주의 숨겨진 연결핀이 리턴될 수 있음 )
        /// </summary>
        /// <returns></returns>
        public Pair<IFigure, PointD> HitedPinFilter()
        {
            List<int> pinTypes = new List<int>() { (int)EntityType.SCHEMATIC_PIN };
            List<Pair<IFigure, PointD>> pinInfos = Filter(pinTypes);
            // A directly hit pin comes first, with HitPoint as its point. Otherwise the pin is
            // derived from a hit splice.
            if ((!(pinInfos is null)) && (pinInfos.Count > 0))
            {
                return pinInfos.First();
            }
            else
            {
                //스플렙을 찾아서 매칭된 핀을 리턴해준다
                Pair<IFigure, PointD> spliceInfo = HitedSpliceFilter();
                if (spliceInfo is null) return null;
                SchmConn spliceConn = FindQueries.Schm(_design, spliceInfo.FirstItem.UniqueName);
                if (spliceConn is null) return null;
                // The splice's first ChildIds entry is taken as its pin. The returned point is
                // that pin's circle centre, not HitPoint.
                var frstSchmlink = spliceConn.ChildIds.First();
                IFigure pinFig = CircuitFindHelper.FindFigure(_design, frstSchmlink.Key);
                if (pinFig is null) return null;
                var pinCircle = pinFig as ICircle;

                PointD retPinPos = new PointD(pinCircle.CenterX, pinCircle.CenterY);
                return new Pair<IFigure, PointD>(pinFig, retPinPos);
            }
        }
        /// <summary>
        /// Indicator의 경우 Type으로 구분.
        /// </summary>
        /// <returns></returns>
        public Pair<IFigure, PointD> HitedIndicatorFilter(int type)
        {
            //Indicator Hit!
            Pair<IFigure, PointD> indiInfo = Filter((int)EntityType.SCHEMATIC_INDICATOR);
            // Null when no indicator was hit.
            if (indiInfo is null) return null;

            //부스러기 어노테이션 히트!
            if (indiInfo.FirstItem.Category == type) return indiInfo;

            //Px Text와 Px Leader와같이 Px Group ANNOTATION히트시 해당 Gp에 tpye매칭 찾기
            var indiSchmInfo = FindQueries.Schm(_design, indiInfo.FirstItem);
            if (indiSchmInfo is null) return null;

            // Otherwise the indicator is returned if any SchmConn it is matched to has the
            // requested Type. Matches with no SchmConn are skipped.
            foreach (var kvp in indiSchmInfo.MatchIds)
            {
                var matchSchm = FindQueries.Schm(_design, kvp.Key);
                if (matchSchm is null) continue;
                //매칭 Type 체크
                if (matchSchm.Type == type)
                    return indiInfo;
            }
       
            return null;
        }
        #endregion

        #region Hit Information
        /// <summary>
        /// 타입을 통해서 스키매틱 정보를 필터링 해서 점 정보와 함게 반환
        /// </summary>
        /// <param name="types"></param>
        /// <returns></returns>
        public List<Pair<IFigure, PointD>> Filter(List<int> types)
        {
            // Results follow the order of types, and types that were not hit are left out. An
            // empty list means none matched.
            List<Pair<IFigure, PointD>> retPairs = new List<Pair<IFigure, PointD>>();
            foreach (var type in types)
            {
                Pair<IFigure, PointD> retPair = Filter(type);
                if (retPair != null)
                    retPairs.Add(retPair);
            }
            return retPairs;
        }
        /// <summary>
        /// 타입을 통해서 스키매틱 정보를 필터링 해서 점정보와 함께 반환 (Null 일수있음!)
        /// </summary>
        /// <param name="type"></param>
        /// <returns></returns>
        public Pair<IFigure, PointD> Filter(int type)
        {
            //Hit 정보가 없을 경우.. null 반환
            if (HitFigMap == null) return null;

            // No result is given while HitPoint is empty, even if the map holds figures.
            if (HitPoint.IsEmpty) return null;

            if (type == -1) return null;

            if (HitFigMap.ContainsKey(type))
            {
                // Only the first figure of the type is returned, and it is paired with the shared
                // HitPoint rather than a point of its own.
                IFigure f = HitFigMap[type].GetFirstValue();
                if (f == null) return null;
                return new Pair<IFigure, PointD>(f, HitPoint);
            }
            else
            { 
                return null;
            }
        }
        /// <summary>
        /// 히트된 모든 정보 반환
        /// </summary>
        /// <returns></returns>
        public Pair<List<IFigure>, PointD> Filter()
        {
            List<IFigure> retList = new List<IFigure>();
            // Every figure of every type is gathered, so HitFigMap must already have been built by
            // Execute. Unlike the typed Filter, this overload ignores whether HitPoint is empty.
            foreach (HitedInfo info in HitFigMap.Values)
                retList.AddRange(info.Figures.Values);

            if (retList.Count == 0) return null;

            return new Pair<List<IFigure>, PointD>(retList, HitPoint);
        }
        /// <summary>
        /// 하나라도 성공하면 True
        /// </summary>
        /// <param name="types"></param>
        /// <returns></returns>
        public bool Success(List<int> types)
        {
            // True as soon as any type gives a Filter result, so this also needs a non-empty
            // HitPoint.
            foreach (var type in types)
            {
                if (Filter(type) != null) return true;
            }
            return false;
        }
        /// <summary>
        /// 타입으로 필터링 했을때 정상값이면 
        /// </summary>
        /// <param name="type"></param>
        /// <returns></returns>
        public bool Success(int type)
        {
            if (Filter(type) == null) return false;

            return true;
        }
        /// <summary>
        /// Success 검사
        /// </summary>
        /// <returns></returns>
        public bool Success()
        {
            // This only checks that some type was hit. Unlike the typed overloads, it ignores
            // HitPoint.
            if (HitFigMap == null) return false;
            if (HitFigMap.Count == 0) return false;

            return true;
        }
        
        #endregion
        #region Mouse Point Conversion methods..
        /// <summary>
        /// Mouse LogicalPoint
        /// </summary>
        /// <returns></returns>
        public PointD LogicalPoint(Point mouseLocation)
        {
            //2D Only..
            IViewHandler viewHandler = _design.Presentor.View.ViewHandler;
            // Only X and Y are converted, using the view handler's pixel-to-position mapping.
            double logicalX = viewHandler.XPixelToPosition(mouseLocation.X);
            double logicalY = viewHandler.YPixelToPosition(mouseLocation.Y);
            PointD logicalMouse = new PointD(logicalX, logicalY);

            return logicalMouse;
        }
        public Point PixelPoint(PointD p)
        {
            // The int cast truncates toward zero, so 12.9 becomes 12, and a point converted back
            // may shift by less than a pixel.
            int px = (int)_design.Presentor.View.ViewHandler.XPositionToPixel(p.X);
            int py = (int)_design.Presentor.View.ViewHandler.YPositionToPixel(p.Y);
            return new Point(px, py);
        }
        #endregion
    }
}
