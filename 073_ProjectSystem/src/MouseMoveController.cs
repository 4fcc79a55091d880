/*
 * Converts the mouse pixel position to drawing coordinates through the active CAD view and shows
 * them in the coordinate status display. Nothing happens while no CAD view is active.
 */
using System.Windows.Forms;
using CircuitDesignPackage.Document;

namespace ProjectSystem
{
    class MouseMoveController : ProjectAction
    {
        public MouseMoveController(IApp app)
            : base(app)
        { }

        public void Do( MouseEventArgs e)
        {
            var cad = _app.ActiveCAD;
            if (cad != null)
            {
                // X and Y are converted independently by the view handler.
                double x = cad.ViewHandler.XPixelToPosition(e.Location.X);
                double y = cad.ViewHandler.YPixelToPosition(e.Location.Y);
                _app.SetCoordinateGuiStatus(x, y);
            }
        }
    }
}
