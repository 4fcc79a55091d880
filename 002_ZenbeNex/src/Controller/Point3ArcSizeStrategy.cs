/*
 * Reshapes a ghost arc while one of the three points that define it is dragged. DoControl replaces
 * the start, middle or end point with the drag position according to sizeCategory 1, 2 or 3, and
 * takes the other points from the original array. It fits the circle through all three points and
 * derives the radius and angles from it. The start and end angles are then ordered so that the arc
 * passes through a middle reference point.
 */
using ZenbeNex.Util;
using Lemonade.Mathmatics;
using Lemonade;

namespace ZenbeNex.Controller
{
    public class Point3ArcSizeStrategy : ISizeStrategy
    {
        private readonly ArcFigure m_ghostArc;
        private readonly PointD[] m_orgPoints;
        private PointD m_centerPoint = PointD.Empty;
        private PointD m_startPoint = PointD.Empty;
        private PointD m_middlePoint = PointD.Empty;
        private PointD m_endPoint = PointD.Empty;
        private Vector2D m_moveVector;
        /// <summary>
        /// Copies of the original three points, taken at construction; only the middle one is read,
        /// as the reference point when the middle is not the point being dragged.
        /// </summary>
        private readonly PointD[] m_iniPoints;
        /// <summary>
        /// orgPoints must hold at least three points; the array itself is kept, so later changes to
        /// it are seen by DoControl.
        /// </summary>
        public Point3ArcSizeStrategy(ArcFigure ghostArc, ref PointD[] orgPoints)
        {
            this.m_ghostArc = ghostArc;
            this.m_orgPoints = orgPoints;
            this.m_moveVector = new Vector2D(0.0, 0.0);
            this.m_iniPoints = new[] { new PointD(orgPoints[0]), new PointD(orgPoints[1]), new PointD(orgPoints[2]) };
        }
        public void DoControl(int sizeCategory, double movePosX, double movePosY)
        {
            this.UpdateControlPoints(sizeCategory, movePosX, movePosY);
            GeometryUtil.GetCenterPointFrom3Points(m_startPoint, m_middlePoint, m_endPoint, ref this.m_centerPoint);
            this.m_ghostArc.CenterX = m_centerPoint.X;
            this.m_ghostArc.CenterY = m_centerPoint.Y;

            this.m_moveVector.X = this.m_endPoint.X - this.m_centerPoint.X;
            this.m_moveVector.Y = this.m_endPoint.Y - this.m_centerPoint.Y;
            double radian = GeometryUtil.GetRadian(m_moveVector);
            double arcEndAngle = MathUtil.RadianToDegree(radian);
            this.m_moveVector.X = this.m_startPoint.X - this.m_centerPoint.X;
            this.m_moveVector.Y = this.m_startPoint.Y - this.m_centerPoint.Y;
            radian = GeometryUtil.GetRadian(m_moveVector);
            double arcStartAngle = MathUtil.RadianToDegree(radian);

            arcEndAngle = GeometryUtil.GetAdjustAngle(arcEndAngle);
            arcStartAngle = GeometryUtil.GetAdjustAngle(arcStartAngle);
            // m_moveVector now points from the centre to the start point, so its length is the
            // radius.
            double arcRadius = Vector2D.GetLength(m_moveVector);

            // Angles are first sorted in ascending order; the checks below swap them if the arc
            // from start to end misses the reference point.
            if (arcStartAngle > arcEndAngle)
            {
                UsefulUtil.Swap<double>(ref arcStartAngle, ref arcEndAngle);
            }

            double arcCenterX = m_centerPoint.X;
            double arcCenterY = m_centerPoint.Y;

            if (sizeCategory == 2)
            {
                // When the middle point is dragged, the drag position itself is the reference
                // point.
                if (!GeometryUtil.IsPointOnArc(movePosX, movePosY, arcCenterX, arcCenterY, arcRadius, arcStartAngle, arcEndAngle))
                {
                    UsefulUtil.Swap<double>(ref arcStartAngle, ref arcEndAngle);
                }
            }
            else
            {
                if (!GeometryUtil.IsPointOnArc(m_iniPoints[1].X, m_iniPoints[1].Y, arcCenterX, arcCenterY, arcRadius, arcStartAngle, arcEndAngle))
                {
                    UsefulUtil.Swap<double>(ref arcStartAngle, ref arcEndAngle);
                }
            }

            this.m_ghostArc.Radius = arcRadius;
            this.m_ghostArc.StartAngle = arcStartAngle;
            this.m_ghostArc.EndAngle = arcEndAngle;
        }
        private void UpdateControlPoints(int sizeCategory, double movePosX, double movePosY)
        {
            this.m_startPoint = this.m_orgPoints[0];
            this.m_middlePoint = this.m_orgPoints[1];
            this.m_endPoint = this.m_orgPoints[2];

            // Any other category leaves all three points at their original values.
            if (sizeCategory == 1)
            {
                this.m_startPoint.X = movePosX;
                this.m_startPoint.Y = movePosY;
            }

            if (sizeCategory == 2)
            {
                this.m_middlePoint.X = movePosX;
                this.m_middlePoint.Y = movePosY;
            }

            if (sizeCategory == 3)
            {
                this.m_endPoint.X = movePosX;
                this.m_endPoint.Y = movePosY;
            }
        }
    }
}
