/*
 * On each mouse move, converts the cursor's pixel position to the active canvas's logical X and Y
 * and shows them in the coordinate status; nothing happens when no canvas is active.
 */
using CircuitDesignPackage.Document;
using ZenbeNex;
using System.Windows.Forms;

namespace ProjectSystem
{
    class MouseMoveController : ProjectAction
    {
        public MouseMoveController(IApp app) : base(app) { }

        public void Do(MouseEventArgs e)
        {
            CadControl cad = _app.ActiveCAD;
            if (cad != null)
            {
                double x = cad.ViewHandler.XPixelToPosition(e.Location.X);
                double y = cad.ViewHandler.YPixelToPosition(e.Location.Y);
                _app.SetCoordinateGuiStatus(x, y);
            }
        }
    }
}
