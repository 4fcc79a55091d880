/*
 * Controls a compound figure as a single body: a press on it starts a move, dragging moves the
 * ghost, and release calls AddAction. It has no grips or key handling. The figure is always drawn
 * with a wide translucent outline and highlight fill, and the ghost is drawn over it while a move
 * is in progress.
 */
using System.Drawing;
using System.Windows.Forms;
using ZenbeNex.View;

namespace ZenbeNex.Controller
{
    /// <summary>
    /// The controller of the Compound figure.
    /// </summary>
    public class CompoundFigureController : BaseFigureController
    {
        /// <summary>
        /// Pen for the selection outline: 5 wide, translucent spring green with round caps.
        /// </summary>
        private readonly Pen m_selectPen;
        private readonly Brush m_highlightBrush;

        public CompoundFigureController(IView view, IFigureContainer ctner,
            ISelectionService selSvc, IFigure figure)
            : base(view, ctner, selSvc, figure)
        {
            m_selectPen = GraphicsFactory.GetPen("CompoundSelectPenID");
            m_selectPen.Color = Color.FromArgb(80, Color.SpringGreen);
            m_selectPen.Width = 5.0f;
            m_selectPen.StartCap = System.Drawing.Drawing2D.LineCap.Round;
            m_selectPen.EndCap = System.Drawing.Drawing2D.LineCap.Round;

            m_highlightBrush = GraphicsFactory.GetSolidBrush("HighlightBrushID");
            // The brush is expected to be a SolidBrush so its colour can be set.
            var sb = m_highlightBrush as SolidBrush;
            System.Diagnostics.Debug.Assert(sb != null, "sb != null");
            sb.Color = GraphicsStyle.HighlightBrushColor;
        }

        public CompoundFigureController(ICadPresentor cp, IFigure figure) : this(
            cp.View, cp.FigureContainer, cp.SelectionService, figure)
        {
        }

        #region Overriding methods
        public override void OnMouseDown(MouseEventArgs e, IHitTestInfo hitInfo)
        {
            Initialize();

            // A body move starts only when HitTest accepts the click position; otherwise a size
            // control that is already set up is triggered.
            if (IsNotSizeControlling)
            {
                if (HitTest(hitInfo, e.X, e.Y))
                {
                    CanBodyMove = true;
                }
            }
            else
            {
                OnSizeControlTriggered();
            }
        }

        public override void OnKeyDown(KeyEventArgs e)
        {
        }

        public override void OnMouseMove(MouseEventArgs e)
        {
            if (IsNotControllingTriggered) return;

            if (CanBodyMove)
            {
                MoveGhost();
            }

        }

        /// <summary>
        /// Every release calls AddAction, whether or not a move took place.
        /// </summary>
        public override void OnMouseUp(MouseEventArgs e)
        {
            AddAction();
        }

        public override void Redraw(Graphics graphics)
        {
            // The committed figure is always highlighted; the ghost is added only while a move is
            // in progress.
            m_figure.HighlightDraw(graphics, m_view.ViewHandler,
                                   m_selectPen, m_highlightBrush);

            if (IsControllingTriggered)
            {
                m_ghostFigure.HighlightDraw(graphics, m_view.ViewHandler,
                      m_defaultPen, m_highlightBrush);
            }
        }

        #endregion
    }
}
