/*
 * Holds a fixed-size array of PointF vertices set one index at a time. For a count of 0 or 1 no
 * array is made, so SetPoint does nothing and Points returns null.
 */
using System.Drawing;

namespace ZenbeNex
{
#region Code

    public class PolygonDrawer
    {
        private readonly PointF[] m_points;

        public PolygonDrawer(int numOfPoints)
        {
            if (numOfPoints == 1 || numOfPoints == 0) { return; }
            m_points = new PointF[numOfPoints];
        }

        public void SetPoint(int idx, float x, float y)
        {
            if (m_points == null) { return; }
            m_points[idx].X = x;
            m_points[idx].Y = y;
        }

        public PointF[] Points { get { return m_points; } }
    }

#endregion

}
