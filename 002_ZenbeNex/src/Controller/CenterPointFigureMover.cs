/*
 * Drags a figure by its fit-box center. When a figure is assigned, InitSetup first moves it so its
 * center lands on the view's initial CAD coordinate. Each Move then turns the mouse position into
 * a CAD point measured from that center and moves the figure by the step SimpleMoveOffset reports.
 * m_movePoint and the offset calculator carry state between calls.
 */
using ZenbeNex.View;
using Lemonade.Mathmatics;
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;
using Point = System.Drawing.Point;
namespace ZenbeNex.Controller
{
    /// <summary>
    /// 도형의 중심점을 관리하는 클래스
    /// </summary>
    public class CenterPointFigureMover : IFigureMover
    {
        

        public CenterPointFigureMover(IView cadView, IFigure figure)
        {
            Debug.Assert(cadView != null);
            Debug.Assert(figure != null);

            m_cadView = cadView;
            m_figure = figure;
            // m_cadView and m_offsetCalc must be assigned before InitSetup runs, because InitSetup
            // uses both.
            m_offsetCalc = new SimpleMoveOffset();
            m_movePoint = ViewUtil.GetInitialCadCoord(m_cadView);
            InitSetup(figure);
        }

        /// <summary>
        /// 마우스 좌표로 부터, 도형을 이동
        /// </summary>
        /// <param name="mouseLocation"></param>
        public void Move(Point mouseLocation)
        {
            //이동점 좌표 계산
            ViewUtil.ConvertToCadCoord(m_cadView, mouseLocation, ref m_movePoint);

            //center point
            m_movePoint.X = m_movePoint.X - m_centerPoint.X;
            // m_centerPoint is the center recorded before InitSetup's move, and InitSetup stored
            // its offset relative to that same point. Stored and new locations therefore share one
            // reference point.
            m_movePoint.Y = m_movePoint.Y - m_centerPoint.Y;
            //이동 오프 셋 계산
            m_offsetCalc.SaveCurrentLocation(m_movePoint.X, m_movePoint.Y);

            Vector2D offset = m_offsetCalc.GetMoveOffsetVector;

            //도형 이동
            m_figure.Move(offset);

            //포인터 위치 보정
            m_offsetCalc.SaveCurrentLocation(m_movePoint.X, m_movePoint.Y);
            m_offsetCalc.SaveOldLocation(m_movePoint.X, m_movePoint.Y);
        }

        public PointD MovePoint
        {
            get
            {
                return m_movePoint;
            }
        }

        public IFigure Figure
        {
            get
            {
                return m_figure;
            }
            set
            {
                IFigure figure = value;
                // InitSetup works on the incoming figure and moves it to the initial coordinate
                // before it is stored.
                InitSetup(figure);
                m_figure = figure;
            }
        }
        void InitSetup(IFigure figure)
        {
            PointD screenPoint = ViewUtil.GetInitialCadCoord(m_cadView);
            // The center is Left + HalfWidth and Bottom + HalfHeight. A box with Left 10, Bottom
            // 20, width 4 and height 6 gives (12, 23).
            m_centerPoint = new PointD(figure.FitBox.HalfWidth, figure.FitBox.HalfHeight);
            m_centerPoint.X = figure.FitBox.Left + m_centerPoint.X;
            m_centerPoint.Y = figure.FitBox.Bottom + m_centerPoint.Y;

            Vector2D offset = new Vector2D(screenPoint.X - m_centerPoint.X, screenPoint.Y - m_centerPoint.Y);
            m_movePoint.X = offset.X;
            m_movePoint.Y = offset.Y;

            m_offsetCalc.SaveCurrentLocation(offset.X, offset.Y);
            m_offsetCalc.SaveOldLocation(offset.X, offset.Y);

            figure.Move(offset);
        }

        IFigure m_figure;
        readonly SimpleMoveOffset m_offsetCalc;
        readonly IView m_cadView;
        PointD m_movePoint;
        PointD m_centerPoint;
    }
}
