/*
 * Drags a figure so that the top-left corner of its fit box follows the mouse in CAD coordinates.
 * Setup records that corner and moves the figure by the gap between the corner and the view's
 * initial CAD coordinate. Each Move converts the mouse location, subtracts the recorded corner and
 * moves the figure by the offset SimpleMoveOffset gives from its saved locations. Assigning Figure
 * repeats setup for the new figure.
 */
using System.Diagnostics;

namespace ZenbeNex.Controller
{
    using Lemonade.Mathmatics;
    using System.Drawing;
    using View;

    /// <summary>
    /// 左上を中心点と考えて移動させます。
    /// </summary>
    public class TopLeftpointFigurMover : IFigureMover
    {
        #region field
        private IFigure m_figure;
        private readonly SimpleMoveOffset m_offsetCalc;
        private readonly IView m_cadView;
        /// <summary>
        /// Holds the converted mouse location minus the recorded corner; ConvertToCadCoord writes
        /// into it by ref on every Move.
        /// </summary>
        private PointD m_movePoint;
        /// <summary>
        /// Holds the fit box's Left and Top as measured at setup; later moves do not update it.
        /// </summary>
        private PointD m_centerPoint;
        #endregion

        #region constructor
        public TopLeftpointFigurMover( IView cadView, IFigure figure )
        {
            Debug.Assert( cadView != null );
            Debug.Assert( figure != null );

            m_cadView = cadView;
            m_figure = figure;
            m_offsetCalc = new SimpleMoveOffset();
            m_movePoint = ViewUtil.GetInitialCadCoord( m_cadView );
            InitSetup( figure );
        }
        #endregion

        #region method
        public void Move( Point mouseLocation )
        {
            ViewUtil.ConvertToCadCoord( m_cadView, mouseLocation, ref m_movePoint );
            m_movePoint.X -= m_centerPoint.X;
            m_movePoint.Y -= m_centerPoint.Y;

            // The current location is saved before the offset is read; afterwards old and current
            // are both set to this point, so the next Move measures only the further change.
            m_offsetCalc.SaveCurrentLocation( m_movePoint.X, m_movePoint.Y );
            Vector2D moveVec = m_offsetCalc.GetMoveOffsetVector;
            m_figure.Move( moveVec );
            m_offsetCalc.SaveCurrentLocation( m_movePoint.X, m_movePoint.Y );
            m_offsetCalc.SaveOldLocation( m_movePoint.X, m_movePoint.Y );
        }
        #endregion

        #region properties
        public PointD MovePoint
        {
            get { return m_movePoint; }
        }

        public IFigure Figure
        {
            get { return m_figure; }
            set
            {
                // InitSetup runs before the field is replaced, so the new figure is moved into
                // place using its own corner.
                IFigure tmp_figure = value;
                InitSetup( tmp_figure );
                m_figure = tmp_figure; 
            }
        }
        #endregion

        #region private method
        private void InitSetup( IFigure figure )
        {
            PointD initialCoord = ViewUtil.GetInitialCadCoord( m_cadView );
            m_centerPoint = new PointD( figure.FitBox.HalfWidth, figure.FitBox.HalfHeight );
            m_centerPoint.X = figure.FitBox.Left;
            m_centerPoint.Y = figure.FitBox.Top;
            // For a corner at (10, 20) and an initial coordinate of (0, 0), vec is (-10, -20), and
            // both saved locations start there.
            Vector2D vec = new Vector2D( initialCoord.X - m_centerPoint.X, initialCoord.Y - m_centerPoint.Y );
            m_movePoint.X = vec.X;
            m_movePoint.Y = vec.Y;
            m_offsetCalc.SaveCurrentLocation( vec.X, vec.Y );
            m_offsetCalc.SaveOldLocation( vec.X, vec.Y );
            figure.Move( vec );
        }
        #endregion
    }
}
