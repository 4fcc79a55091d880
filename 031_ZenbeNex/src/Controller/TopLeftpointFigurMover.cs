/*
 * Drags a figure so that the top-left corner of its fit box follows the pointer in CAD
 * coordinates. InitSetup first moves the figure so that corner lands on the view's initial CAD
 * coordinate, and seeds the offset calculator there. Each Move then shifts the figure by the
 * change in pointer position since the previous call.
 */
using ZenbeNex;
using ZenbeNex.View;
using Lemonade.Mathmatics;
using System.Drawing;
using ZenbeNex.Kernel;
using System.Diagnostics;

namespace ZenbeNex.Controller
{
    public class TopLeftpointFigurMover : IFigureMover
    {
        private IFigure m_figure;
        private readonly SimpleMoveOffset m_offsetCalc;
        private readonly IView m_cadView;

        private PointD m_movePoint;
        private PointD m_centerPoint;

        public TopLeftpointFigurMover(IView cadView, IFigure figure)
        {
            Debug.Assert(cadView != null);
            Debug.Assert(figure != null);

            m_cadView = cadView;
            m_figure = figure;
            m_offsetCalc = new SimpleMoveOffset();

            m_movePoint = ZenbeNex.ViewUtil.GetInitialCadCoord(m_cadView);

            InitSetup(figure);
        }

        public void Move(Point mouseLocation)
        {
            // The reference corner is subtracted so the stored point is on the same basis as the
            // values seeded by InitSetup. The difference between successive points then equals the
            // pointer's motion.
            ZenbeNex.ViewUtil.ConvertToCadCoord(m_cadView, mouseLocation, ref m_movePoint);

            m_movePoint.X = m_movePoint.X - m_centerPoint.X;
            m_movePoint.Y = m_movePoint.Y - m_centerPoint.Y;

            m_offsetCalc.SaveCurrentLocation(m_movePoint.X, m_movePoint.Y);

            var vec = m_offsetCalc.GetMoveOffsetVector;

            m_figure.Move(vec);

            m_offsetCalc.SaveCurrentLocation(m_movePoint.X, m_movePoint.Y);
            m_offsetCalc.SaveOldLocation(m_movePoint.X, m_movePoint.Y);
        }

        /// <summary>
        /// Holds the pointer position minus the reference corner, not the raw pointer position.
        /// </summary>
        public PointD MovePoint
        {
            get { return m_movePoint; }
        }

        public IFigure Figure
        {
            get { return m_figure; }
            // The new figure is moved into place and the offsets are reseeded before it replaces
            // the old figure. The old figure stays where it is.
            set 
            {
                IFigure figure = value;

                InitSetup(figure);

                m_figure = figure;
            }
        }

        private void InitSetup(IFigure figure)
        {
            var figCen = ZenbeNex.ViewUtil.GetInitialCadCoord(m_cadView);

            m_centerPoint = new PointD(figure.FitBox.HalfWidth, figure.FitBox.HalfHeight);
            m_centerPoint.X = figure.FitBox.Left;
            m_centerPoint.Y = figure.FitBox.Top;

            Vector2D vec = new Vector2D(figCen.X - m_centerPoint.X, figCen.Y - m_centerPoint.Y);
            m_movePoint.X = vec.X;
            m_movePoint.Y = vec.Y;

            m_offsetCalc.SaveCurrentLocation(vec.X, vec.Y);
            m_offsetCalc.SaveOldLocation(vec.X, vec.Y);

            figure.Move(vec);
        }
    }
}
