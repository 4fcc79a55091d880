using System;
using System.Collections.Generic;
using System.Linq;
using Lemonade;
using ZenbeNex;
using ZenbeNex.Util;
using Lemonade.Mathmatics;
using CircuitDesignPackage;
using CircuitDesignPackage.Document;
using CircuitDesignPresentor.Util;


namespace CircuitDesignPresentor.Create
{
    /// <summary>
    /// Offset and figure list collected when a cavity is inserted; starts at zero offset with an
    /// empty, non-null Moves list.
    /// </summary>
#if DUPLICATE_COPY // InsertCavityInfo builds from 010_CircuitDesignPresentor/src/Create/InsertCavityInfo.cs
    public class InsertCavityInfo
    {
        public InsertCavityInfo()
        {
            InsertX = 0;
            InsertY = 0;
            Moves = new List<IFigure>();
        }

        public double InsertX { get; set; }

        public double InsertY { get; set; }


        public List<IFigure> Moves { get; set; }
    }
#endif

    /// <summary>
    /// 로직상 NetSegment 생성 시 아래와 같이 사용해주세요.
    /// 1. 일자 or 인접한 NetSegment 가 있는 경우 기존과 동일한 방식으로 생성
    /// 2. 대표선 겹치는 지점 or Cavity 에 걸치는 선이 두개 이상인 경우 Creator 사용
    /// </summary>
    public class JumpSegmentCreator
    {
        protected ICircuitDesign _design;
        protected EntityType _type;

        protected double _torRadius;

        // Create 하려는 Segment 의 Type 을 지정해줍니다.
        public JumpSegmentCreator(ICircuitDesign design, EntityType type)
        {
            _design = design;
            _type = type;

            // Hop arc radius is three quarters of the horizontal grid step, e.g. a grid step of 10
            // gives a radius of 7.5.
            _torRadius = design.Sheet.GridStepX * 0.75;
        }

        /// <summary>
        /// Jump NetSegment 를 생성하는 메서드, 대충 2개 이상 패인 Intersection 에서 싸그리 체크해서 대충 만듬
        /// </summary>
        /// <param name="sp">NetSegment 를 그리려는 Start Point</param>
        /// <param name="ep">NetSegment 를 그리려는 End Point</param>
        /// <param name="intersectionPoints">NetSegment 와 교점이 존재하는 PointD 의 list</param>
        public List<IFigure> CreateNetSegments(PointD sp, PointD ep, List<PointD> intersectionPoints)
        {
            List<IFigure> netSegments = new List<IFigure>();
            if (intersectionPoints.Count == 0)
            {
                netSegments.Add(NetSegment(sp, ep, null));
                return netSegments;
            }

            // Only exactly horizontal or vertical wires get hops; any other angle yields null and
            // an empty list is returned, so nothing is drawn.
            Pair<double, double> anglePair = AnglePair(sp, ep);
            if (anglePair == null) return netSegments;

            Direction dir = DirectionUtil.GetOrthogonalDirection(sp, ep); // 상하좌우 직선 방향 체크

            List<PointD> sorted = SortIntersectionPoints(intersectionPoints, dir);

            List<ArcFigure> arcFigures = new List<ArcFigure>();

            foreach (var pd in sorted)
            {
                ArcFigure arcFigure = new ArcFigure(pd.X, pd.Y, _torRadius, anglePair.FirstItem, anglePair.SecondItem);
                arcFigure.Category = (int)_type;
                arcFigures.Add(arcFigure);
            }

            PointD segmentSp = new PointD(sp);
            // sorted has at least one point here, because the empty case returned earlier, so
            // Last() does not throw.
            var endItem = arcFigures.Last();

            foreach (var item in arcFigures)
            {
                PointD arcStartPoint = new PointD(item.StartPoint);
                PointD arcEndPoint = new PointD(item.EndPoint);

                // Arc start and end come from fixed angles, not from the wire direction, so they
                // are reordered to follow the wire before being chained.
                SwapPoint(ref arcStartPoint, ref arcEndPoint, dir);

                // The output alternates straight piece, arc piece, ending with a straight piece to
                // ep, so n distinct crossings give 2n + 1 segments.
                netSegments.Add(NetSegment(segmentSp, arcStartPoint, null));
                netSegments.Add(NetSegment(arcStartPoint, arcEndPoint, item));
                // Arcs are matched by UniqueName, so only the last arc closes the wire to ep;
                // every earlier arc's end becomes the start of the next straight piece.
                if (!item.UniqueName.Equals(endItem.UniqueName))
                {
                    segmentSp = new PointD(arcEndPoint);
                }
                else
                {
                    netSegments.Add(NetSegment(arcEndPoint, ep, null));
                }

            }

            return netSegments;
        }
        /// <summary>
        /// 실제 NetSegmentFigure 를 생성하고, ArcFigure 를 추가하고, Category 및 UniqueName 을 지정하여 리턴 시켜줍니다.
        /// </summary>
        /// <param name="sp">Segment 의 StartPoint</param>
        /// <param name="ep">Segment 의 EndPoint</param>
        /// <param name="arcF">NetSegment 에 포함 시킬 ArcFigure</param>
        /// <param name="uniqueName">지정하려는 UniqueName, 기존 방식의 지정을 원하시면 안 보내시면 됩니다.</param>
        private IFigure NetSegment(PointD sp, PointD ep, ArcFigure arcF, string uniqueName = "")
        {
            var netSegment = new CircuitDesignPresentor.ExtendFigure.NetSegmentFigure(new PointD(sp), new PointD(ep), arcF)
            {
                Category = (int)_type
            };
            // An empty or null name keeps whatever UniqueName the figure sets itself.
            if (!string.IsNullOrEmpty(uniqueName)) netSegment.UniqueName = uniqueName;
            return netSegment;
        }

        /// <summary>
        /// Public entry to NetSegment so callers get the same Category and name handling.
        /// </summary>
        public IFigure CallNetSegment(PointD sp, PointD ep, ArcFigure arcF, string uniqueName = "")
        {
            return NetSegment(sp, ep, arcF, uniqueName);
        }

        /// <summary>
        /// 대충 ArcFigure 의 시작 각, 끝 각을 생성해주는 메서드
        /// </summary>
        /// <param name="sp">NetSegment 를 그리려는 Start Point</param>
        /// <param name="ep">NetSegment 를 그리려는 End Point</param>
        private Pair<double, double> AnglePair(PointD sp, PointD ep)
        {
            double ang = GeometryUtil.GetAngle(sp.X, sp.Y, ep.X, ep.Y);

            if (GeometryUtil.AreEqual(ang, 0, 0.0001))
            {
                var firstAngle = 180;
                var secondAngle = 0;

                return new Pair<double, double>(firstAngle, secondAngle);
            }
            else if (GeometryUtil.AreEqual(ang, 90, 0.0001))
            {
                var firstAngle = 270;
                var secondAngle = 90;

                return new Pair<double, double>(firstAngle, secondAngle);
            }
            else if (GeometryUtil.AreEqual(ang, 180, 0.0001))
            {
                var firstAngle = 0;
                var secondAngle = 180;

                return new Pair<double, double>(firstAngle, secondAngle);
            }
            else if (GeometryUtil.AreEqual(ang, 270, 0.0001))
            {
                var firstAngle = 90;
                var secondAngle = 270;

                return new Pair<double, double>(firstAngle, secondAngle);
            }
            return null;
        }


        /// <summary>
        /// Orders crossings along the wire and drops consecutive points within 0.0001 of the
        /// previous kept one, so a crossing reported twice makes one hop. Duplicates are found only
        /// once adjacent after sorting.
        /// </summary>
        private List<PointD> SortIntersectionPoints(List<PointD> intersectionPoints, Direction dir)
        {
            List<PointD> ret = new List<PointD>();

            if (intersectionPoints.Count == 0) return ret;

            // For LEFT the points are ordered by ascending X and for RIGHT by descending X,
            // matching the reordering in SwapPoint for the same direction.
            if (dir == Direction.LEFT)
            {
                // Point 의 X 값을 모두 비교해야 합니다.
                intersectionPoints = intersectionPoints.OrderBy(p => p.X).ToList();
            }

            if (dir == Direction.RIGHT)
            {
                // Point 의 X 값을 모두 비교해야 합니다.
                intersectionPoints = intersectionPoints.OrderByDescending(p => p.X).ToList();
            }

            if (dir == Direction.UP)
            {
                // Point 의 Y 값을 모두 비교해야 합니다.
                intersectionPoints = intersectionPoints.OrderBy(p => p.Y).ToList();
            }

            if (dir == Direction.DOWN)
            {
                // Point 의 Y 값을 모두 비교해야 합니다.
                intersectionPoints = intersectionPoints.OrderByDescending(p => p.Y).ToList();
            }

            // The first point is kept unconditionally and then skipped in the loop as equal to
            // itself.
            PointD compared = intersectionPoints.First();
            ret.Add(compared);

            foreach (var p in intersectionPoints)
            {
                if (GeometryUtil.AreEqual(compared, p, 0.0001)) continue;
                ret.Add(p);
                compared = p;
            }

            return ret;
        }

        // ArcFigures 의 중간 지점을 일자로 잇기 위해 StartPoint, EndPoint 의 스왑이 필요합니다.
        private void SwapPoint(ref PointD startPoint, ref PointD endPoint, Direction dir)
        {
            // NONE leaves the pair as produced by the arc.
            if (dir == Direction.NONE) return;

            // LEFT or Right 로 그리는 선인 경우
            if (dir == Direction.LEFT)
            {
                if (startPoint.X > endPoint.X)
                    GeometryUtil.Swap(ref startPoint, ref endPoint);
            }

            if (dir == Direction.RIGHT)
            {
                if (startPoint.X < endPoint.X)
                    GeometryUtil.Swap(ref startPoint, ref endPoint);
            }

            if (dir == Direction.UP)
            {
                if (startPoint.Y > endPoint.Y)
                    GeometryUtil.Swap(ref startPoint, ref endPoint);
            }

            if (dir == Direction.DOWN)
            {
                if (startPoint.Y < endPoint.Y)
                    GeometryUtil.Swap(ref startPoint, ref endPoint);
            }
        }
    }
}
