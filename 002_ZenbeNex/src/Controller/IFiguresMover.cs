/*
 * Moves a group of figures so that the centre of their combined bounding box follows the mouse in
 * CAD coordinates. Whenever the figures are set, at construction or through Figures, InitSetup
 * finds that centre and shifts every figure so the centre lands on the view's initial CAD
 * coordinate. Move then turns each mouse position into an offset from the original centre.
 * SimpleMoveOffset converts that offset into the step applied to all figures.
 */
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;

using ZenbeNex.Kernel;
using ZenbeNex.View;
using Lemonade.Mathmatics;

namespace ZenbeNex.Controller
{    
    public class CenterPointFiguresMover : IFiguresMover
    {
        // Member Variables
        private IList<IFigure> m_figures;
        private readonly SimpleMoveOffset m_offsetCalc;
        private readonly IView m_cadView;
        /// <summary>
        /// After setup and after each Move this holds the displacement from the original centre,
        /// not the cursor point itself; MovePoint returns it.
        /// </summary>
        private PointD m_movePoint;
        /// <summary>
        /// Centre of the bounding box before any move; it stays fixed until Figures is set again.
        /// </summary>
        private PointD m_centerPoint;

        // Constructors
        public CenterPointFiguresMover(IView cadView, IList<IFigure> figures)
        {
            Debug.Assert(cadView != null);
            Debug.Assert(figures != null);

            this.m_cadView = cadView;
            m_figures = figures;
            m_offsetCalc = new SimpleMoveOffset();
            m_movePoint = ViewUtil.GetInitialCadCoord(m_cadView);

            // 目標とすべき図形群全体の中心点矩形を求める。
            InitSetup(figures);
        }

        public void Move(Point mouseLocation)
        {
            ViewUtil.ConvertToCadCoord(m_cadView, mouseLocation, ref m_movePoint);
            m_movePoint.X -= m_centerPoint.X;
            m_movePoint.Y -= m_centerPoint.Y;
            m_offsetCalc.SaveCurrentLocation(m_movePoint.X, m_movePoint.Y);
            Vector2D moveVector = m_offsetCalc.GetMoveOffsetVector;

            foreach (IFigure item in this.m_figures)
            {
                item.Move(moveVector);
            }

            // Both stored locations are set to the new position, so the next call starts from it.
            this.m_offsetCalc.SaveCurrentLocation(m_movePoint.X, m_movePoint.Y);
            this.m_offsetCalc.SaveOldLocation(m_movePoint.X, m_movePoint.Y);
        }
        // Properties
        public PointD MovePoint
        {
            get { return m_movePoint; }
        }

        // Interface IFiguresMover
        public IEnumerable<IFigure> Figures
        {
            get { return this.m_figures; }
            set
            {
                IEnumerable<IFigure> enumerable = value;
                // The figures are copied into a new list that the mover owns; InitSetup moves
                // these figures before they replace the old list.
                List<IFigure> list = new List<IFigure>(enumerable);

                this.InitSetup(list);
                this.m_figures = list;
            }
        }
        private void InitSetup(IList<IFigure> figures)
        {
            if (figures == null)
                return;

            PointD cadCoord = ViewUtil.GetInitialCadCoord(this.m_cadView);

            IMinMaxBox mmBox = ViewUtil.GetDocumentArea(figures);

            IRectangle2D r = mmBox.ToRectangle2D;
            // The centre is left plus half the width and bottom plus half the height; for a box
            // with left 10, bottom 20, width 40 and height 10, it is (30, 25).
            this.m_centerPoint = new PointD(r.HalfWidth, r.HalfHeight);
            this.m_centerPoint.X = r.Left + this.m_centerPoint.X;
            this.m_centerPoint.Y = r.Bottom + this.m_centerPoint.Y;

            // 移動ベクトル
            var moveVector = new Vector2D(cadCoord.X - this.m_centerPoint.X,
                cadCoord.Y - this.m_centerPoint.Y);

            m_movePoint.X = moveVector.X;
            m_movePoint.Y = moveVector.Y;

            // offset口ジック
            m_offsetCalc.SaveCurrentLocation(moveVector.X, moveVector.Y);
            m_offsetCalc.SaveOldLocation(moveVector.X, moveVector.Y);

            foreach (IFigure item in figures)
            {
                item.Move(moveVector);
            }
        }
    }
}
