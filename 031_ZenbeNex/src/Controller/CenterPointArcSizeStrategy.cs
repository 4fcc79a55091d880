using ZenbeNex.Util;

namespace ZenbeNex.Controller
{
    /// <summary>
    /// Resizes the ghost arc around a fixed centre: grip 1 sets the start angle, grip 2 the radius,
    /// grip 3 the end angle.
    /// </summary>
    public class CenterPointArcSizeStrategy : ISizeStrategy
    {
        private readonly ArcFigure m_ghostArc;
        public CenterPointArcSizeStrategy(ArcFigure ghostArc)
        {
            m_ghostArc = ghostArc;
        }

        /// <summary>   
        /// 변경 값에 따른 그립포인트 변화
        /// 1, 시작, 원점 사각형 그립 - 시작 포인트만 조정 가능.
        /// 2, 크기 원 그립 - 반지름 조정만 가능.
        /// 3, 끝, 원점 사각형 그립 - 끝 포인트만 조정 가능.
        ///
        /// movePosX, movePosY : MovePosX, MovePosY
        /// </summary>
        public void DoControl(int sizeCategory, double movePosX, double movePosY)
        {
            if (sizeCategory == 1)
            {
                // The angle comes from the cursor around the centre, so the point does not need to
                // lie on the arc.
                m_ghostArc.StartAngle = GeometryUtil.GetCircularRotateAngle(
                    m_ghostArc.CenterX, m_ghostArc.CenterY, m_ghostArc.Radius,
                    movePosX, movePosY);
            }
            if (sizeCategory == 2)
            {
                // The radius is the distance from the cursor to the centre; the angles stay
                // unchanged.
                m_ghostArc.Radius = GeometryUtil.GetDistance(movePosX, movePosY,
                    m_ghostArc.CenterX, m_ghostArc.CenterY);
            }
            if (sizeCategory == 3)
            {
                m_ghostArc.EndAngle = GeometryUtil.GetCircularRotateAngle(
                    m_ghostArc.CenterX, m_ghostArc.CenterY, m_ghostArc.Radius,
                    movePosX, movePosY);
            }
        }
    }

}
