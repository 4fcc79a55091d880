using CircuitDesignPackage;
using CircuitDesignPackage.Connectivity;
using CircuitDesignPackage.Document;
using CircuitDesignPresentor.Helper;
using CircuitDesignPresentor.Util;
using Lemonade;
using ZenbeNex;
using ZenbeNex.Controller;
using ZenbeNex.Kernel;
using ZenbeNex.Util;
using Lemonade.Mathmatics;
using System;
using System.Collections.Generic;
using System.Linq;

namespace CircuitDesignPresentor.Collision
{
    /// <summary>
    /// 지정된 좌표 부근에 핀 위치 결정 선분이 있는지 확인하고 알려준다.
    /// </summary>
    public class IntersectPinPointChecker
    {
        //초기화 인자를 통해 전달받는 정보
        private readonly ICircuitDesign _design;
        /// <summary>
        /// Kept so the constructor can set it once; HitPoint writes the snapped coordinates back
        /// into _point, so each checker instance is meant for a single query point.
        /// </summary>
        private readonly IFigure _figure;
        private PointD _point;

        //설정에 따른 지정 값
        private double _grid = -1;
        /// <summary>
        /// One tenth of the sheet's X grid step, e.g. a grid of 5 gives a pick radius of 0.5 around
        /// the clicked point.
        /// </summary>
        private double _tor = -1;   //핀 벡터화 단계에서 사용하던 민감도 (design인 경우 사용 필요 없지만, 정확도를 위해서 유지함)
        /// <summary>
        /// One tenth of the application's minimum grid; a click within this distance of a device
        /// corner is treated as not touching any edge.
        /// </summary>
        private double _minTor = -1; //스냅을 무시하기 위한 정수 값

        /// <summary>
        /// - 인자들은 기능 수행에 필요한 요소와 도우미 메서드를 사용하는데 필요한 인자이다.
        /// - 기능 수행에 필요한 요소는 초기화 즉시 채워지지만 도우미 메서드나 설정에 해당하는 요소는 기능 수행전에 내부에서 채워진다.
        /// </summary>
        /// <param name="design">깨끗한 캐드</param>
        /// <param name="f">nodes 레이어에 있는 피규어</param>
        /// <param name="p">회로도 위치</param>
        public IntersectPinPointChecker(ICircuitDesign design, IFigure f, PointD p)
        {
            //초기화 필요 인자들
            _design = design;
            _figure = f;
            _point = p;
            _grid = _design.Sheet.GridStepX;
            _tor = _grid * 0.1;
            _minTor = CircuitAppSettings.MinGrid * 0.1;
        }

        /// <summary>
        /// 쿼리 성격의 메서드이기 때문에 피규어 혹은 피규어의 자식 요소가
        /// 변경되지 않아야 한다. 스냅에 사용되는 피규어 객체는 항상 본, 실제 캐드에 존재하는
        /// 피규어들의 전체 필드 모두를 복사/붙여넣기/없애거나 심지어는 레이어를 변경하는 등
        /// 다양한 처리가 발생하는 논리 처리중에도 스냅은 동작하기 때문에 모른다는 가정을 유지하여야 한다.
        /// </summary>
        /// <returns></returns>
        public PointD HitPoint()
        {
            //입력 유효성 처리 
            if (_figure == null)
                return PointD.Empty;

            #region 대상 피규어 결정

            //NOTE: 외부에서 CadControl 클래스를 본 메서드가 사용하지 않는 이유는, 이로 인해서 CadControl 객체를 캐드 솔류션 입장에서 항상 추가 생성하기 때문이다.
            //       스냅을 위해서는 CadControl이 경량 객체가 아닌데, 스냅때문에 추가 생성되는 이런 객체를 추후에 정리 조치 하지 않는 것은 좋지 않다.
            //       그래서 특정 상황에만 캐드의 정보에서 사용할 수 있도록 파라미터 Figure를 선별해서 사용하도록 의존성 개선 하였다.

            //NOTE: FindQueries를 사용해서 핑 포인트 예외 상황을 처리한다.
            SchmConn conn = FindQueries.Schm(_design, _figure.UniqueName);

            //핑에 접촉되어 생기는 스냅이다.
            Pair<Direction, ILineSegment> p = null;
            // conn.Type is an int, so each SchmType case is cast; any other type leaves p null and
            // the method returns PointD.Empty.
            switch (conn.Type)
            {
                case (int)SchmType.DESIGN:
                    p = ContactLineSegmentToDevice(_figure, _point);
                    break;
                case (int)SchmType.CONNECTOR:
                case (int)SchmType.PLUG:
                case (int)SchmType.JACK:
                    // An inline connector that is neither PLUG nor JACK matches neither branch,
                    // leaves p null and yields no snap.
                    if (conn.Inline)
                    {
                        if (conn.Type == (int)SchmType.PLUG)
                        {
                            p = ContactLineSegmentToPlug(_figure, _point);
                        }
                        if(conn.Type == (int)SchmType.JACK)
                        {
                            p = ContactLineSegmentToJack(_figure, _point);
                        }
                    }
                    else
                    {
                        //NOTE: 커넥터 인라인인데 인라인이 아닐경우 이 코드를 실행한다
                        p = ContactLineSegmentToPlug(_figure, _point);
                    }
                    break;
                default:
                    break;
            }

            #endregion
            
            // Null means the point touched no pin-placement segment or hit a device corner.
            if (p == null)
                return PointD.Empty;

            #region 찍힌 위치를 스냅시켜 돌려준다.

            //NOTE:핑 방향에 따라서 찍히는 좌표를 스냅 시켜준다.
            switch (p.FirstItem)
            {
                // On a left or right edge the X comes from the edge's first endpoint and only Y is
                // snapped to the grid; e.g. with a grid of 5, a Y of 12.4 becomes 10 if SnapToGrid
                // rounds to the nearest step.
                case Direction.RIGHT:
                case Direction.LEFT:
                    _point.X = p.SecondItem.X1;
                    _point.Y = GeometryUtil.SnapToGrid(_point.Y, _grid);
                    break;
                // On a top or bottom edge Y is taken from the segment and only X is grid-snapped,
                // mirroring the vertical case.
                case Direction.TOP:
                case Direction.DOWN:
                    _point.X = GeometryUtil.SnapToGrid(_point.X, _grid);
                    _point.Y = p.SecondItem.Y1; //이 처리 필요함.
                    break;
            }

            #endregion

            //핀 스냅 가능점을 얻을 수 있는 선분의 범위 안에서만 스냅 결과를 돌려준다.
            if (CircuitCheckHelper.IsPointOnSegmentRange(_point, p.SecondItem, false))
                return _point;
            else
                return PointD.Empty;
        }

        /// <summary>
        /// f는 MR의 갭 핑영역 얻을 수 있는지 확인하고 따로 계산 처리함
        /// p는 회로도의 갭 핑인 경우 마우스 다운시 찍은 점 필요함
        /// </summary>
        /// <param name="f"></param>
        /// <param name="p"></param>
        /// <returns></returns>
        private Pair<Direction, ILineSegment> ContactLineSegmentToDevice(IFigure f, PointD p)
        {
            IRect rf = new RectangleFigure(f.FitBox);
            PointD[] rect = GeometryUtil.Get4Points(rf);
            // Corners are rejected first, because a corner lies on two edges and the direction
            // would otherwise depend only on the order of the tests below.
            for (int i = 0; i < 4; i++)
            {
                PointD pt = rect[i];
                if (GeometryUtil.AreEqual(pt.X, p.X, _minTor) && GeometryUtil.AreEqual(pt.Y, p.Y, _minTor))
                {
                    return null;
                }
            }

            PointD a = PointD.Empty;
            PointD b = PointD.Empty;
            // Edges are tested in the order left, right, top, bottom (Get4Points gives bottom left,
            // top left, top right, bottom right); the first edge that meets the circle of
            // radius _tor around p wins. The a and b results are not used.
            if (IntersectionAlgorithm.SegmentCircleIntersection(rect[0], rect[1], p, _tor, ref a, ref b)) return new Pair<Direction, ILineSegment>(Direction.LEFT, new LineSegment(rect[0], rect[1]));
            if (IntersectionAlgorithm.SegmentCircleIntersection(rect[3], rect[2], p, _tor, ref a, ref b)) return new Pair<Direction, ILineSegment>(Direction.RIGHT, new LineSegment(rect[3], rect[2]));
            if (IntersectionAlgorithm.SegmentCircleIntersection(rect[1], rect[2], p, _tor, ref a, ref b)) return new Pair<Direction, ILineSegment>(Direction.TOP, new LineSegment(rect[1], rect[2]));
            if (IntersectionAlgorithm.SegmentCircleIntersection(rect[0], rect[3], p, _tor, ref a, ref b)) return new Pair<Direction, ILineSegment>(Direction.DOWN, new LineSegment(rect[0], rect[3]));

            return null;
        }

        /// <summary>
        /// p벡터는 회로도의 갭 핑인 경우 필요함
        /// 사용자가 믹터 그리다가 있는 중인데 핀에 찍는 경우 (true)
        /// 마우스 다운 시점에 찍은 점으로 해결; p 벡터로
        /// 함수 ExtractLineSegmentWithDirection 에서 사용함
        /// </summary>
        /// <param name="f"></param>
        /// <param name="p"></param>
        /// <returns></returns>
        private Pair<Direction, ILineSegment> ContactLineSegmentToPlug(IFigure f, PointD p)
        {
            // The cast result is dereferenced with no null check, so the plug is expected to
            // always give a line segment.
            ILineSegment segment = GeometryHelper.ExtractPinPlacementSegmentFromPlug(f) as ILineSegment;
            PointD sPoint = new PointD(segment.X1, segment.Y1);
            PointD ePoint = new PointD(segment.X2, segment.Y2);

            PointD a = PointD.Empty;
            PointD b = PointD.Empty;
            if(IntersectionAlgorithm.SegmentCircleIntersection(sPoint, ePoint, p, _tor, ref a, ref b))
            {
                //segment의 방깥 방향을 얻어서 돌려준다.
                Direction direction = DirectionUtil.GetPlugDirection(f);
                return new Pair<Direction, ILineSegment>(direction, segment);
            }
            return null;
        }

        /// <summary>
        ///  p벡터는 회로도의 갭 핑인 경우 필요함
        /// </summary>
        /// <param name="f"></param>
        /// <param name="p"></param>
        /// <returns></returns>
        private Pair<Direction, ILineSegment> ContactLineSegmentToJack(IFigure f, PointD p)
        {
            //f의 방향이랑 반대
            SchmConn fConn = FindQueries.Schm(_design, f.UniqueName);
            
            // Only inline jacks are handled; a jack's side is derived from the plug it is matched
            // with.
            if (!fConn.Inline) return null;

            // Only the first key in MatchIds is used; a jack with no matched plug yet has no pin edge.
            if (fConn.MatchIds.Count == 0) return null;
            SchmConn plugConn = FindQueries.Schm(_design, fConn.MatchIds.Keys.First());
            if (plugConn == null) return null;

            IFigure plug = CircuitFindHelper.FindFigure(_design, plugConn.Id, CircuitLayerCategory.INSTANCE);
            
            // The plug's ghost figure is used when it is being dragged, so the jack's direction
            // follows the plug's live position.
            IFigure realPlug = GetRealFig(plug);

            if (realPlug == null) return null;

            Direction plugDir = DirectionUtil.GetPlugDirection(realPlug);
            // The jack faces opposite to its mate plug, so its pin edge is looked up in the
            // reversed direction.
            Direction jackDir = DirectionUtil.ReverseDirection(plugDir);

            //커넥터 방향으로 핀 위치 결정 선분을 받는다
            List<IFigure> figs = GeometryHelper.ExtractPinPlacementSegmentFromCompoundFig(f, jackDir);
            // Only the first segment found in that direction is tested.
            if (figs.Count == 0) return null;

            ILineSegment segment = figs[0] as ILineSegment;
            PointD s = new PointD(segment.X1, segment.Y1);
            PointD e = new PointD(segment.X2, segment.Y2);
            
            PointD a = PointD.Empty;
            PointD b = PointD.Empty;
            if (!IntersectionAlgorithm.SegmentCircleIntersection(s, e, p, _tor, ref a, ref b)) return null;

            return new Pair<Direction, ILineSegment>(jackDir, segment);
        }

        private IFigure GetRealFig(IFigure fig)
        {
            if (fig == null) return null;
                        
            ISelectionService selection = _design.Presentor.SelectionService;
            // FigureControllers holds figures with an active controller; any other figure is
            // returned unchanged.
            IFigure hit = selection.FigureControllers.ContainsKey(fig.UniqueName) ? selection.FigureControllers[fig.UniqueName].GhostFigure : fig;
            return hit;
        }
    }
}
