/*
 * Drawing tool that previews an ultrasonic library figure under the mouse. Each mouse move snaps
 * the cursor, rebuilds the ghost figures at the snapped point and asks the view for a dynamic
 * update. Redraw paints those figures with the tool's pen and brush. The key and click handlers do
 * nothing.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using ZenbeNex.Controller;
using ZenbeNex;
using ZenbeNex.Command;
using Lemonade.Mathmatics;
// using ZenbeNex.Geometry; (no file declares this namespace)
using ZenbeNex.Kernel;
// using Lemonade.Mathmatics.Algorithm; (no file declares this namespace)
// using Lemonade.Utility; (no file declares this namespace)
using CircuitDesignPackage.Document;
using CircuitDesignPackage;
using ZenbeNex.View;
using CircuitDesignPresentor.Helper;
// using CircuitDesignPackage.Kernel.Diagram; (no file declares this namespace)

namespace CircuitDesignPresentor.CreationTool
{
    public class UltraSonicDrawTool : CreateHarnessTool, IController
    {
        /// <summary>
        /// Null until the first mouse move, and replaced rather than appended on every move.
        /// </summary>
        private List<IFigure> _ghostFigs;

        // 초음파 문전 라이브러리 도형생성
        public UltraSonicDrawTool(ICircuitDesign design)
            : base(design)
        {
        }

        public void OnKeyDown(KeyEventArgs e)
        {
        }

        public void OnMouseDoubleDown(MouseEventArgs e)
        {
        }

        public void OnMouseDown(MouseEventArgs e)
        {
        }

        public void OnMouseMove(MouseEventArgs e)
        {
            MovingCheck(e.Location);
            _design.Presentor.View.UpdateDynamicView();
        }

        public void OnMouseUp(MouseEventArgs e)
        {
        }

        public void Redraw(Graphics graphics)
        {
            if (_ghostFigs != null)
            {
                foreach (IFigure f in _ghostFigs)
                {
                    f.HighlightDraw(graphics, CadView, _drawPen, _brush);
                }
            }
        }

        public void Update()
        {
        }

        private void MovingCheck(Point mouseLocation)
        {
            // Starts at the origin and is overwritten by SetSnapPoint through the ref argument.
            PointD snappedPoint = new PointD(0.0, 0.0);
            SetSnapPoint(mouseLocation, ref snappedPoint);
            _ghostFigs = GeometryHelper.ConvertUltraSonicFigure(_design, snappedPoint);
        }

    }
}
