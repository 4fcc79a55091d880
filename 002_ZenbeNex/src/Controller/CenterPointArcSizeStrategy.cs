/*
 * Reshapes a ghost arc in place as the pointer moves during a resize. The category selects the
 * change: a start or end angle is taken from the pointer's position around the arc's current
 * center and radius, and the radius is taken as the pointer's distance from the center.
 */
using ArcFigure = ZenbeNex.ArcFigure;
using GeoUtil = ZenbeNex.Util.GeometryUtil;

namespace ZenbeNex.Controller
{
    public class CenterPointArcSizeStrategy : ISizeStrategy
    {
        private readonly ArcFigure m_ghostArc;
        public CenterPointArcSizeStrategy(ArcFigure ghostArc)
        {
            m_ghostArc = ghostArc;
        }
        public void DoControl(int sizeCategory, double movePosX, double movePosY)
        {
            if (sizeCategory == (int)ControlCategory.StartAngle)
            {
                // The angle is measured with the arc's current radius, so an earlier radius change
                // in the same drag already affects it.
                m_ghostArc.StartAngle = GeoUtil.GetCircularRotateAngle(m_ghostArc.CenterX, m_ghostArc.CenterY, m_ghostArc.Radius, movePosX, movePosY);
            }
            if (sizeCategory == (int)ControlCategory.RadiusAngle)
            {
                // Only the radius changes; the center stays put, so the arc grows or shrinks
                // around the same point.
                m_ghostArc.Radius = GeoUtil.GetDistance(movePosX, movePosY, m_ghostArc.CenterX, m_ghostArc.CenterY);
            }
            if (sizeCategory == (int)ControlCategory.EndAngle)
            {
                m_ghostArc.EndAngle = GeoUtil.GetCircularRotateAngle(m_ghostArc.CenterX, m_ghostArc.CenterY, m_ghostArc.Radius, movePosX, movePosY);
            }
        }
    }
}
