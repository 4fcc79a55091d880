/*
 * Pans a design's view by a fixed step on arrow keys by shifting the view port rectangle without
 * changing its size. The constructor takes the step in world units. A negative value for either
 * axis makes the first Do derive that step from one twentieth of the surface and keep it for later
 * calls. Panning is skipped while the selection's only controller is a PinController.
 */
using CircuitDesignPresentor.Controller;
using CircuitDesignPackage;
using CircuitDesignPackage.Document;
using ZenbeNex;
using ZenbeNex.Controller;
using ZenbeNex.Kernel;
using ZenbeNex.View;
using Lemonade.Mathmatics;
using System.Linq;
using System.Windows.Forms;

namespace CircuitDesignPresentor.Etc
{
    public class ViewPanning
    {
        private ICircuitDesign _design;
        private double _gx = -1;
        private double _gy = -1;

        public ViewPanning(ICircuitDesign design, double panX, double panY)
        {
            _design = design;
            _gx = panX;
            _gy = panY;
        }

        public void Do(KeyEventArgs e, bool rander = true)
        {
            var vp = _design?.Presentor.View;  //Presentor는 디자인하나당 한개씩 있음.

            if(_design == null)
            {
                return;
            }

            if (ControllerChecker()) return;

            // The step is the world distance covered by 1/20 of the surface in pixels, measured
            // from pixel 0. For example, a 1000-pixel wide surface gives the world width of 50
            // pixels.
            if (_gx < 0)
            {
                var surW = vp.SurfaceWidth;
                var startX = surW / 20d;
                var x1 = vp.ViewHandler.XPixelToPosition(startX);
                var x2 = vp.ViewHandler.XPixelToPosition(0);

                _gx = x1 - x2;
            }

            if (_gy < 0)
            {
                var surH = vp.SurfaceHeight;
                var startY = surH / 20d;
                var y1 = vp.ViewHandler.YPixelToPosition(startY);
                var y2 = vp.ViewHandler.YPixelToPosition(0);

                // The vertical difference is taken in the reverse order from the horizontal one.
                _gy = y2 - y1;
            }

            var mv = new Vector2D();

            // Any key other than Left, Right or Up falls through to the last branch and moves by
            // -_gy.
            if (e.KeyCode == Keys.Left)
                mv = new Vector2D(-_gx, 0);
            else if (e.KeyCode == Keys.Right)
                mv = new Vector2D(_gx, 0);
            else if (e.KeyCode == Keys.Up)
                mv = new Vector2D(0, _gy);
            else
                mv = new Vector2D(0, -_gy);

            // Both ends of each axis get the same offset, so the view shifts without zooming.
            var vp1 = new ViewPort(vp.ViewHandler.MinX, vp.ViewHandler.MaxX, vp.ViewHandler.MinY, vp.ViewHandler.MaxY);


            vp1.MinX += mv.X;
            vp1.MaxX += mv.X;
            vp1.MinY += mv.Y;
            vp1.MaxY += mv.Y;
            vp.ViewHandler.SetViewPort(vp1);

            if (rander) vp.RenderAll(true);
        }

        /// <summary>
        /// Returns true, which blocks the pan, only when at most one figure is selected and the
        /// single figure controller is a PinController.
        /// </summary>
        private bool ControllerChecker()
        {
            if (_design.Presentor.SelectionService.SelectionFigures.Count > 1) return false;

            var contras = _design.Presentor.SelectionService.FigureControllers;

            if (contras.Count != 1) return false;

            var con = contras.First().Value as PinController;

            if (con == null) return false;

            return true;
        }
    }
}
