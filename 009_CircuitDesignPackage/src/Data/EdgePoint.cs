/*
 * Records where a point sits relative to a figure edge. EdgeInfo holds the owner figure id, the
 * nearest segment, a direction and an overlap flag, and EdgePoint pairs a point with that info and
 * an intersect flag. IsExist needs both a non-empty point and an EdgeInfo, while EdgeIntersect
 * needs an EdgeInfo with a non-empty owner id and the intersect flag set.
 */
using ZenbeNex;
using Lemonade.Mathmatics;
using ZenbeNex.Kernel;

namespace CircuitDesignPackage.Data
{
    /// <summary>
    /// 가장 가까운 Edge의 정보
    /// </summary>
    public class EdgeInfo
    {
        public string OwnerFigureId { get; set; }
        /// <summary>Edge내의 PointD를 수정하면 OwnerFigure가 영향을 받는다... 즉 현재 참조하고 있기 때문에 Figure.Damaged하다</summary>
        public ILineSegment Edge { get; set; }
        public Direction Dir { get; set; }
        public bool Overlap { get; set; }

        public EdgeInfo(string ownerFigId, ILineSegment edge, Direction dir)
        {
            OwnerFigureId = ownerFigId;
            Edge = edge;
            Dir = dir;
        }

        public EdgeInfo()
        {
            // Owner id and edge stay null, so an EdgePoint holding this info never passes
            // EdgeIntersect.
            Dir = Direction.Null;
        }
    }

    public class EdgePoint
    {
        /// <summary>
        /// The point goes through a new PointD, but EdgeInfo is the same instance, so changing the
        /// copy's EdgeInfo also changes the source's.
        /// </summary>
        public EdgePoint(EdgePoint pp)
        {
            Point = new PointD(pp.Point);
            EdgeInfo = pp.EdgeInfo;
            Intersect = pp.Intersect;
        }

        public EdgePoint(PointD p, EdgeInfo ei, bool intersect)
        {
            Point = p;
            EdgeInfo = ei;
            Intersect = intersect;
        }

        public EdgePoint()
        {
            // With EdgeInfo left null, IsExist stays false until both the point and the info are
            // set.
            Point = PointD.Empty;
            Intersect = false;
        }

        public bool IsExist
        {
            get
            {
                if (Point.IsEmpty) return false;
                if (EdgeInfo == null) return false;
                return true;
            }
        }

        public bool EdgeIntersect
        {
            get
            {
                if (EdgeInfo == null) return false;
                if (string.IsNullOrEmpty(EdgeInfo.OwnerFigureId)) return false;
                if (!Intersect) return false;
                return true;
            }
        }

        public PointD Point { get; set; }
        public EdgeInfo EdgeInfo { get; set; }
        public bool Intersect { get; set; }
    }
}
