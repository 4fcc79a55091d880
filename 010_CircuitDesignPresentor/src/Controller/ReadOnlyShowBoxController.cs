/*
 * Controller that ignores every mouse and keyboard event and attaches no related controllers; its
 * only visible effect is a box drawn around the figure's fit box with the text-selection pen.
 */
using System.Drawing;
using System.Windows.Forms;
using ZenbeNex;
using ZenbeNex.View;
using CircuitDesignPackage.Document;

namespace CircuitDesignPresentor.Controller
{
    public class ReadOnlyShowBoxController : BaseCircuitController
    {

        public ReadOnlyShowBoxController(ICircuitDesign design, IFigure figure) : base(design, figure)
        {
        }

        public override void Initialize()
        {
            // Only the base setup runs; nothing is added for this controller.
            base.Initialize();
        }


        public override void SetRelationControllers()
        {
        }

        public override void OnKeyDown(KeyEventArgs e)
        {
        }

        public override void OnMouseDown(MouseEventArgs e, IHitTestInfo hitInfo)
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
            // The box follows the figure's current fit box, and no ghost or move feedback is
            // drawn.
            DrawUtil.DrawBox(graphics, _textSelectPen, _view.ViewHandler, Figure.FitBox);
        }
    }
}
