/*
 * Places a figure once, at construction, so that its given center point lands on a chosen point.
 * After that, Move does nothing and MovePoint reports the chosen point.
 */
using System.Drawing;
using Lemonade.Mathmatics;
using ZenbeNex.Util;
using ZenbeNex.View;

namespace ZenbeNex.Controller
{
    /// <summary>
    /// 移动图形到以某一固定点对其的位置
    /// 不操作line端点
    /// </summary>
    public class FixPointFigureMover:IFigureMover
    {
        private readonly PointD m_movePoint;
        private PointD m_specificPoint;
        private PointD m_centerPoint;

        public FixPointFigureMover(IFigure figure, PointD figureCenterPoint, PointD specificPoint)
        {
            System.Diagnostics.Debug.Assert(figure != null);
            Figure = figure;
            // MovePoint is a separate PointD built from the chosen point's coordinates.
            m_movePoint = new PointD(0, 0) { X = specificPoint.X, Y = specificPoint.Y };
            m_centerPoint = figureCenterPoint;
            m_specificPoint = specificPoint;
            InitSetup(figure);
        }

        void InitSetup(IFigure figure)
        {
            // The translation is the chosen point minus the center; for example, center (2, 3) and
            // chosen point (5, 1) move the figure by (3, -2).
            var v = new Vector2D(m_specificPoint.X - m_centerPoint.X, m_specificPoint.Y - m_centerPoint.Y);
            figure.Move(v);
        }

        #region IFigureMover Members

        public void Move(Point mouseLocation)
        {
        }

        public PointD MovePoint
        {
            get { return m_movePoint; }
        }

        public IFigure Figure { get; set; }

        #endregion
    }
}
