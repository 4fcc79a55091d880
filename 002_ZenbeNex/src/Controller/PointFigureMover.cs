/*
 * Moves a figure so that a chosen reference point follows the pointer in CAD coordinates. The
 * constructor and the Figure setter first place the figure using the view's initial CAD
 * coordinate. Each Move then converts the mouse location, subtracts the reference point, takes the
 * offset vector from a SimpleMoveOffset and passes it to the figure.
 */
using System.Diagnostics;
using System.Drawing;
using ZenbeNex.Util;
using ZenbeNex.View;
using Lemonade.Mathmatics;

namespace ZenbeNex.Controller
{

    public class PointFigureMover : IFigureMover
    {
        private ZenbeNex.IFigure m_figure;

        readonly SimpleMoveOffset m_offsetCalc;
        readonly ZenbeNex.View.IView m_cadView;
        Lemonade.Mathmatics.PointD m_movePoint;

        Lemonade.Mathmatics.PointD m_specificPoint;

        /// <param name="cadView">도면뷰어</param>
        /// <param name="figure">이동할 도형객체</param>
        /// <param name="specificPoint">이동의 기준점. 도형에 따라 중심점, 좌변, 무게중심 등.</param>
        public PointFigureMover(ZenbeNex.View.IView cadView, ZenbeNex.IFigure figure, Lemonade.Mathmatics.PointD specificPoint)
        {
            // Debug.Assert checks run only in debug builds.
            System.Diagnostics.Debug.Assert(cadView != null);
            System.Diagnostics.Debug.Assert(figure != null);

            m_cadView = cadView;
            m_figure = figure;
            m_offsetCalc = new SimpleMoveOffset();

            // 초기 좌표
            m_movePoint = ViewUtil.GetInitialCadCoord(m_cadView);

            // Must be set before InitSetup, which subtracts it from the initial coordinate.
            m_specificPoint = specificPoint;

            InitSetup(figure);
        }

        public void Move(Point mouseLocation)
        {
            // Overwrites m_movePoint in place with the CAD coordinate of the mouse; the
            // subtraction below then expresses it relative to the reference point.
            ViewUtil.ConvertToCadCoord(m_cadView, mouseLocation, ref m_movePoint);

            // 이동의 기준점.
            m_movePoint.X -= m_specificPoint.X;
            m_movePoint.Y -= m_specificPoint.Y;

            m_offsetCalc.SaveCurrentLocation(m_movePoint.X, m_movePoint.Y);
            Vector2D v = m_offsetCalc.GetMoveOffsetVector;

            m_figure.Move(v);

            // After the figure moves, the current and old locations both become the new point, so
            // the next call's vector counts only later pointer motion.
            m_offsetCalc.SaveCurrentLocation(m_movePoint.X, m_movePoint.Y);
            m_offsetCalc.SaveOldLocation(m_movePoint.X, m_movePoint.Y);
        }

        public Lemonade.Mathmatics.PointD MovePoint
        {
            get { return m_movePoint; }
        }

        public ZenbeNex.IFigure Figure
        {
            set
            {
                // InitSetup runs on the incoming figure before it is stored, moving it once by the
                // initial offset.
                IFigure fig = value; InitSetup(fig); m_figure = fig;
            }

            get
            {
                return m_figure;
            }
        }

        /// <summary>
        /// Sets the move point to the view's initial CAD coordinate minus the reference point,
        /// stores it as both current and old location, and moves the figure by that same vector;
        /// e.g. an initial point of (30, 40) and a reference of (10, 10) give (20, 30).
        /// </summary>
        void InitSetup(ZenbeNex.IFigure figure)
        {
            Lemonade.Mathmatics.PointD worldPoint = ViewUtil.GetInitialCadCoord(m_cadView);

            Vector2D       v = new Vector2D(worldPoint.X - m_specificPoint.X, worldPoint.Y - m_specificPoint.Y);

            m_movePoint.X = v.X;
            m_movePoint.Y = v.Y;

            m_offsetCalc.SaveCurrentLocation(v.X, v.Y);
            m_offsetCalc.SaveOldLocation(v.X, v.Y);

            figure.Move(v);
        }
    }

}
