/*
 * Highlights a segment figure while this controller is active and otherwise ignores input. Mouse
 * down only resets the base state, and the key, move and up handlers do nothing, so the segment
 * cannot be dragged or changed here.
 */
using System.Drawing;
using System.Windows.Forms;
using ZenbeNex;
using WiringSystem.Presentor.Helper;

namespace WiringSystem.Presentor.Controller
{
    public class FBDSegmentController : BaseHarnessController
    {
        private readonly Pen m_selPen;

        public FBDSegmentController(IHarnessDesign design, IFigure figure) : base(design, figure)
        {
            // The pen is created once per controller and reused on every Redraw.
            m_selPen = PenSettingHelper.HilightPen_100Blue10Round();
        }

        public override void Initialize()
        {
            base.Initialize();
        }

        public override void OnMouseDown(MouseEventArgs e, ZenbeNex.View.IHitTestInfo hitInfo)
        {
            //원래 창 못열게
            Initialize();
        }

        public override void OnKeyDown(KeyEventArgs e)
        {
        }

        public override void OnMouseMove(MouseEventArgs e)
        {
        }

        public override void OnMouseUp(MouseEventArgs e)
        {
        }

        public override void Redraw(Graphics graphics)
        {
            // The null check means Redraw draws nothing when no figure is attached.
            if (Figure != null)
            {
                Figure.HighlightDraw(graphics, View.ViewHandler, m_selPen, null);
            }
        }

    }
}
