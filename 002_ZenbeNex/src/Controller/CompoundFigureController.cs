/*
 * Selection controller that can only move a compound figure as a whole; there is no resize
 * geometry. On mouse down it either starts a body move, when the hit test succeeds, or hands off
 * to size control. Mouse move shifts the ghost, and mouse up records the action. Redraw always
 * outlines the figure with a wide, translucent green pen and overlays the ghost while an operation
 * is active.
 */
using System.Drawing;
using System.Windows.Forms;
using ZenbeNex;
using ZenbeNex.View;

namespace ZenbeNex.Controller
{
    /// <summary>
    /// Default Compound Figure Controller Which can move the whole compound figure
    /// </summary>
    public class CompoundFigureController : BaseFigureController
    {
        private readonly Brush m_highlightBrush;
        private readonly Pen m_selectPen;

        public CompoundFigureController(IView view, IFigureContainer ctner, ISelectionService selSvc, IFigure figure)
            : base(view, ctner, selSvc, figure)
        {
            // The pen is taken from the factory by ID and then restyled: alpha 80 spring green,
            // width 5, with round caps.
            m_selectPen = GraphicsFactory.GetPen("CompoundSelectPenID");
            m_selectPen.Color = Color.FromArgb(80, Color.SpringGreen);
            m_selectPen.Width = 5.0f;
            m_selectPen.StartCap = System.Drawing.Drawing2D.LineCap.Round;
            m_selectPen.EndCap = System.Drawing.Drawing2D.LineCap.Round;

            m_highlightBrush = GraphicsFactory.GetSolidBrush("HighlightBrushID");
            var sb = m_highlightBrush as SolidBrush;
            // The highlight brush must be a SolidBrush for its colour to be set through the cast.
            System.Diagnostics.Debug.Assert(sb != null, "sb != null");
            sb.Color = GraphicsStyle.HighlightBrushColor;
        }

        public CompoundFigureController(ICadPresentor cp, IFigure figure)
            : this(cp.View, cp.FigureContainer, cp.SelectionService, figure)
        {
        }

        #region ISelector Members

        public override void OnMouseDown(MouseEventArgs e, IHitTestInfo hitInfo)
        {
            Initialize();
            if (IsNotSizeControlling)
            {
                // A hit on the figure at the mouse position enables a body move.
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

        public override void OnMouseUp(MouseEventArgs e)
        {
            // Mouse up always hands the result to AddAction, because mouse move changed only the
            // ghost.
            AddAction();
        }

        public override void Redraw(Graphics graphics)
        {
            // The committed figure is drawn with the select pen, and the ghost uses the default
            // pen with the same brush.
            m_figure.HighlightDraw(graphics, m_view.ViewHandler, m_selectPen, m_highlightBrush);
            if (IsControllingTriggered)
            {
                m_ghostFigure.HighlightDraw(graphics, m_view.ViewHandler, m_defaultPen, m_highlightBrush);
            }
        }

        #endregion
    }
}
