/*
 * Holds a vertex with three widths named start, end and all. The default constructor sets every
 * width to zero and the vertex to a new point at the origin, and the setters accept any value
 * without checks.
 */
using Lemonade.Mathmatics;

namespace ZenbeNex.Model.Figure
{
    /// <summary>
    /// 꼭지점과 그 폭 정보
    /// </summary>
    public class DotInfo
    {
        double m_startWidth;
        double m_endWidth;
        double m_allWidth;
        PointD m_vertex;

        public DotInfo()
        {
            StartWidth = 0d;
            EndWidth = 0d;
            AllWidth = 0d;
            Vertex = new PointD(0d, 0d);
        }

        public double StartWidth { get { return m_startWidth; } set { m_startWidth = value; } }

        public double EndWidth { get { return m_endWidth; } set { m_endWidth = value; } }

        public double AllWidth { get { return m_allWidth; } set { m_allWidth = value; } }

        public PointD Vertex { get { return m_vertex; } set { m_vertex = value; } }
    }
}
