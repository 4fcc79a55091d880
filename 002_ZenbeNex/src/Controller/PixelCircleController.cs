/*
 * Gives a pixel circle a red highlight ring while it is selected. The constructor builds a second
 * PixelCircleFigure, centred like the edited circle but 4 units wider, and registers it as the
 * ghost figure. Redraw draws that ring with a 2-pixel red pen. Mouse-down only resets controller
 * state, and the other input handlers do nothing.
 */
using System.Windows.Forms;
using System.Drawing;

using ZenbeNex.View;


namespace ZenbeNex.Controller
{
    #region class

    public class PixelCircleController : BaseFigureController
    {
       #region field

        protected PixelCircleFigure m_circle;
        protected PixelCircleFigure m_ghostCircle;
        protected Pen m_pen;

       #endregion ----

        //-----------------------------------------------------------------------
        //-----------------------------------------------------------------------

       #region constructor

        public PixelCircleController(IView view, IFigureContainer ctner, ISelectionService selSvc, IFigure figure)
            : base(view, ctner, selSvc, figure)
        {
            // The figure must be a PixelCircleFigure: otherwise the as-cast gives null and the
            // next line fails when it reads CenterX.
            this.m_circle = this.m_figure as PixelCircleFigure;
            // The ring copies the circle's centre and radius at construction time. Example: radius
            // 10 gives a ring of radius 14.
            this.m_ghostCircle = new PixelCircleFigure(this.m_circle.CenterX, this.m_circle.CenterY, this.m_circle.Radius + 4.0);
            this.m_pen = GraphicsFactory.GetPen("PixelCircleController");
            this.m_pen.Color = Color.Red;
            this.m_pen.Width = 2.0f;
            this.GhostFigure = this.m_ghostCircle;
        }

        public PixelCircleController(ICadPresentor cp, IFigure figure)
            : this(cp.View, cp.FigureContainer, cp.SelectionService, figure)
        {
        }

        public PixelCircleController(IFigure figure)
            : this(null, null, null, figure)
        { }

        #endregion

       
        public override void OnMouseDown(System.Windows.Forms.MouseEventArgs e, IHitTestInfo hitInfo)
        {
            Initialize();
        }

        public override void OnKeyDown(System.Windows.Forms.KeyEventArgs e)
        {
        }

        public override void OnMouseMove(System.Windows.Forms.MouseEventArgs e)
        {
        }

        public override void OnMouseUp(System.Windows.Forms.MouseEventArgs e)
        {
        }

        public override void Update()
        {
        }

        public override void Redraw(System.Drawing.Graphics graphics)
        {
            // The brush argument is null, so only the outline is drawn with m_pen.
            this.m_ghostCircle.HighlightDraw(graphics, this.m_view.ViewHandler,
                                             this.m_pen, null);
        }
    }

    #endregion ----- class PixelCircleController
}
