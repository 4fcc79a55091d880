using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;
using ZenbeNex.View;
using ZenbeNex.Kernel;
using Lemonade.Mathmatics;
using ZenbeNex;
using System.Collections.Generic;

namespace ZenbeNex.Controller
{
    //물체를 마우스 중앙 좌표로 옮기는 일을 하는 클래스.
#if DUPLICATE_COPY // CenterPointFigureMover builds from 002_ZenbeNex/src/Controller/CenterPointFigureMover.cs
    public class CenterPointFigureMover : IFigureMover
    {
        private IFigure m_figure;
        private readonly SimpleMoveOffset m_offsetCalc;
        private readonly IView m_cadView;
        private PointD m_movePoint;
        private PointD m_centerPoint;

        /// <summary>
        /// The figure is moved at construction so that its bounding-box centre sits at the view's
        /// initial coordinate.
        /// </summary>
        public CenterPointFigureMover(IView cadView, IFigure figure)
        {
            Debug.Assert(cadView != null);
            Debug.Assert(figure != null);

            m_cadView = cadView;
            m_figure = figure;

            m_offsetCalc = new SimpleMoveOffset();
            m_movePoint = ViewUtil.GetInitialCadCoord(m_cadView);
            InitSetup(figure);
        }

        public void Move(Point mouseLocation)
        {
            //물체가 이동될 곳의 position을 갱신한다.
            ViewUtil.ConvertToCadCoord(m_cadView, mouseLocation, ref m_movePoint);

            //물체가 이동하는 위치에서 물체의 중앙점을 가운데로 옮긴다.
            m_movePoint.X -= m_centerPoint.X;
            m_movePoint.Y -= m_centerPoint.Y;

            // The current location is saved, and the delta from the old location is applied. Then
            // both are set equal, so the next move starts from here and the figure is never moved
            // twice by the same amount.
            m_offsetCalc.SaveCurrentLocation(m_movePoint.X, m_movePoint.Y);
            var moveOffset = m_offsetCalc.GetMoveOffsetVector;
            m_figure.Move(moveOffset);

            //도형의 현재 위치와 이동할 위치를 모두 지정한다.
            m_offsetCalc.SaveCurrentLocation(m_movePoint.X, m_movePoint.Y);
            m_offsetCalc.SaveOldLocation(m_movePoint.X, m_movePoint.Y);
        }

        #region IFigureMoveCreator Members
        public PointD MovePoint
        {
            get { return m_movePoint; }
        }

        public IFigure Figure
        {
            get { return m_figure; }
            // Replacing the figure moves the new one to the initial coordinate before it is
            // stored.
            set
            {
                var figure = value;
                InitSetup(figure);
                m_figure = figure;
            }
        }
        #endregion


        private void InitSetup(IFigure figure)
        {
            var pos = ViewUtil.GetInitialCadCoord(m_cadView);
            // The centre comes from FitBox Left and Bottom plus half-sizes, so the box is treated
            // as extending upward from Bottom.
            m_centerPoint = new PointD(figure.FitBox.HalfWidth, figure.FitBox.HalfHeight);
            m_centerPoint.X = figure.FitBox.Left + m_centerPoint.X;
            m_centerPoint.Y = figure.FitBox.Bottom + m_centerPoint.Y;
            var offsetInfo = new Vector2D(pos.X - m_centerPoint.X, pos.Y - m_centerPoint.Y);

            //MovePoint을 도형이 처음에 놓이는 위치로 보낸다.
            m_movePoint.X = offsetInfo.X;
            m_movePoint.Y = offsetInfo.Y;

            //마우스를 움직일 준비를 한다.
            m_offsetCalc.SaveCurrentLocation(offsetInfo.X, offsetInfo.Y);
            m_offsetCalc.SaveOldLocation(offsetInfo.X, offsetInfo.Y);

            //도형이 화면에 제일 처음에 놓이는 곳의 위치.
            figure.Move(offsetInfo);
        }
    }
#endif

    //물체를 마우스 중앙 좌표로 옮기는 일을 하는 클래스.
    public class CenterPointFiguresMover : IFiguresMover
    {
        private IList<IFigure> m_figures;
        private readonly SimpleMoveOffset m_offsetCalc;
        private readonly IView m_cadView;
        private PointD m_movePoint;
        private PointD m_centerPoint;
        private IFigureMoveOffset m_figureMove = null;
        private bool m_moveGridStep;

        public CenterPointFiguresMover(IView cadView, IList<IFigure> figures, bool moveGridStep, IFigureMoveOffset figureMove)
        {
            Debug.Assert(cadView != null);
            Debug.Assert(figures != null);

            m_cadView = cadView;
            m_figures = figures;

            m_offsetCalc = new SimpleMoveOffset();
            m_movePoint = ViewUtil.GetInitialCadCoord(m_cadView);
            m_moveGridStep = moveGridStep;
            m_figureMove = figureMove;

            InitSetup(figures);
        }

        public void Move(Point mouseLocation)
        {
            //물체가 이동될 곳의 position을 갱신한다.
            if (m_moveGridStep)
            {
                // In grid-step mode, the converted point uses the given grid spacing from
                // m_figureMove, which must be non-null then.
                ViewUtil.ConvertToCadCoord(m_cadView, mouseLocation, ref m_movePoint, m_figureMove.GridX, m_figureMove.GridY);
            }
            else
            {
                ViewUtil.ConvertToCadCoord(m_cadView, mouseLocation, ref m_movePoint);
            }

            //물체가 이동하는 위치에서 물체의 중앙점을 가운데로 옮긴다.
            m_movePoint.X -= m_centerPoint.X;
            m_movePoint.Y -= m_centerPoint.Y;

            m_offsetCalc.SaveCurrentLocation(m_movePoint.X, m_movePoint.Y);
            var moveOffset = m_offsetCalc.GetMoveOffsetVector;

            foreach (IFigure figure in m_figures)
            {
                figure.Move(moveOffset);
            }
           

            //도형의 현재 위치와 이동할 위치를 모두 지정한다.
            m_offsetCalc.SaveCurrentLocation(m_movePoint.X, m_movePoint.Y);
            m_offsetCalc.SaveOldLocation(m_movePoint.X, m_movePoint.Y);
        }

        #region IFigureMoveCreator Members
        public PointD MovePoint
        {
            get { return m_movePoint; }
        }

        public IEnumerable<IFigure> Figures
        {
            get { return m_figures; }
            set
            {
                var figures = value;
                // The assigned sequence is copied into a list, so later changes to the caller's
                // collection do not affect the moved set.
                var figureList = new List<IFigure>(figures);
                InitSetup(figureList);
                m_figures = figureList;
            }
        }
        #endregion

        private void InitSetup(IList<IFigure> figures)
        {
            // With null figures or no document area, the centre stays at its default value and
            // nothing is moved.
            if (figures == null)
                return;
            var pos = ViewUtil.GetInitialCadCoord(m_cadView);

            IMinMaxBox minmaxBox = ViewUtil.GetDocumentArea(figures);
            if (minmaxBox == null)
                return;
            IRectangle2D box = minmaxBox.ToRectangle2D;
            m_centerPoint = new PointD(box.HalfWidth, box.HalfHeight);
            // In grid-step mode the anchor is the lower-left corner instead of the centre, so
            // corners land on grid positions.
            if (m_moveGridStep)
            {
                m_centerPoint.X = box.Left;
                m_centerPoint.Y = box.Bottom;
            }
            else
            {
                m_centerPoint.X = box.Left + m_centerPoint.X;
                m_centerPoint.Y = box.Bottom + m_centerPoint.Y;
            }
            // One offset moves every figure, keeping their relative layout.
            var offsetInfo = new Vector2D(pos.X - m_centerPoint.X, pos.Y - m_centerPoint.Y);

            //MovePoint을 도형이 처음에 놓이는 위치로 보낸다.
            m_movePoint.X = offsetInfo.X;
            m_movePoint.Y = offsetInfo.Y;

            //마우스를 움직일 준비를 한다.
            m_offsetCalc.SaveCurrentLocation(offsetInfo.X, offsetInfo.Y);
            m_offsetCalc.SaveOldLocation(offsetInfo.X, offsetInfo.Y);

            //도형이 화면에 제일 처음에 놓이는 곳의 위치.
            foreach (IFigure figure in figures)
            {
                figure.Move(offsetInfo);
            }
        }
    }

}
