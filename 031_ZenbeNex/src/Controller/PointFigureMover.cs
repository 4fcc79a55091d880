using System.Diagnostics;
using System.Drawing;
using System.Drawing.Drawing2D;
using ZenbeNex.Action;
using Lemonade.Mathmatics;
using ZenbeNex.Util;
// using ZenbeNex.Operator; (no file declares this namespace)

namespace ZenbeNex.Controller
{
    /// <summary>
    /// 점위치에 의해서 이동되는 도형무버
    /// </summary>
    public class PointFigureMover : IFigureMover
    {
        #region Field
        /// <summary>
        /// 이동될 도형 컨테이너(복사본으로 바뀔 수 있음)
        /// </summary>
        private IFigure m_figure = null;

        /// <summary>
        /// 도형이동처리기
        /// </summary>
        private readonly SimpleMoveOffset m_offsetCalc;

        /// <summary>
        /// 윈도우 좌표계만 사용(변하지 않음)
        /// </summary>
        private readonly ZenbeNex.View.IView m_cadView;

        /// <summary>
        /// 이동점
        /// </summary>
        private PointD m_movePoint;

        /// <summary>
        /// 특정점
        /// </summary>
        private PointD m_specificPoint;
        #endregion

        #region Constructor
        /// <summary>
        /// SelectedObjectMover생성자
        /// <param name="cadView">Cad뷰 화면</param>
        /// <param name="figure">도형</param>
        /// <param name="specificPoint">특정 점</param>
        /// </summary>
        public PointFigureMover(ZenbeNex.View.IView cadView, IFigure figure, PointD specificPoint)
        {
            // These checks run only in debug builds; release builds do not reject null here.
            Debug.Assert(cadView != null);
            Debug.Assert(figure != null);
            m_cadView = cadView;
            m_figure = figure;
            m_offsetCalc = new SimpleMoveOffset();
            // This value is replaced by InitSetup right away.
            m_movePoint = ViewUtil.GetInitialCadCoord(m_cadView);
            m_specificPoint = specificPoint;
            InitSetup(figure);
        }
        #endregion

        #region Public Member
        /// <summary>
        /// 이동하도록 셋팅함
        /// </summary>
        public void Move(Point mouseLocation)
        {
            // cad좌표계로 바꿔줌
            ViewUtil.ConvertToCadCoord(m_cadView, mouseLocation, ref m_movePoint);
            
            //특정 점을 이용해서 이동점을 표시해줌
            m_movePoint.X -= m_specificPoint.X;
            // The grip point is subtracted so the figure moves with that point under the cursor
            // rather than its origin.
            m_movePoint.Y -= m_specificPoint.Y;

            // Current location is stored before reading the offset, so the offset is the change
            // from the old location saved by the previous call.
            m_offsetCalc.SaveCurrentLocation(m_movePoint.X, m_movePoint.Y);

            Vector2D moveOffsetVector = m_offsetCalc.GetMoveOffsetVector;
            m_figure.Move(moveOffsetVector);

            // Old and current are made equal after moving, so the next call's offset covers only
            // the motion since this call.
            m_offsetCalc.SaveCurrentLocation(m_movePoint.X, m_movePoint.Y);
            m_offsetCalc.SaveOldLocation(m_movePoint.X, m_movePoint.Y);
        }
        #endregion

        #region PublicProperty
        /// <summary>
        /// 계산된 이동 점을 가져옴
        /// </summary>
        public PointD MovePoint { get { return m_movePoint; } }

        /// <summary>
        /// 그림을 누른 컨트롤의 카피
        /// </summary>
        public IFigure Figure
        {
            get { return m_figure; }
            set
            {
                IFigure figure = value;
                // InitSetup moves the incoming figure before it is stored, so a replacement figure
                // is placed at the same start as the original.
                InitSetup(figure);
                m_figure = figure;
            }
        }
        #endregion

        private void InitSetup(IFigure figure)
        {
            // The figure is first moved by the vector from the grip point to the initial cad
            // coordinate, and that vector becomes the baseline for the offsets in Move.
            PointD cadCoord = ViewUtil.GetInitialCadCoord(m_cadView);
            Vector2D relVelVector = new Vector2D(cadCoord.X - m_specificPoint.X, cadCoord.Y - m_specificPoint.Y);
            m_movePoint.X = relVelVector.X;
            m_movePoint.Y = relVelVector.Y;
            m_offsetCalc.SaveCurrentLocation(relVelVector.X, relVelVector.Y);
            m_offsetCalc.SaveOldLocation(relVelVector.X, relVelVector.Y);
            figure.Move(relVelVector);
        }
    }
}
