/*
 * Shows a highlight of a given set of figures. The constructor looks up each id on the Others
 * layer and wraps the found figure's fit box in a RectangleFigure. Redraw outlines those
 * rectangles in red and adds a cancel hint. Every input handler is empty, so the tool only
 * displays.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using WiringSystem.Presentor.Helper;
// using WiringSystem.Presentor.Rb_Panel; (no file declares this namespace)
using ZenbeNex;
using ZenbeNex.View;
using ZenbeNex.Controller;

namespace WiringSystem.Presentor.CreationTool
{
    public class ViewResultOfCheckLibTool : CreateHarnessTool, IController
    {
        private List<IFigure> _Figures;
        private Pen _HilightPen;

        public ViewResultOfCheckLibTool(IHarnessDesign design, List<string> figureIds) : base(design)
        {
            _Figures = new List<IFigure>();
            _HilightPen = PenSettingHelper.HilightPen_255Red5Round();

            ILayer regionLayer = AppHelper.GetLayer(Design, HarnessLayerType.Others);

            foreach (string item in figureIds)
            {
                // Each id must name a figure on the Others layer, since its FitBox is read
                // directly.
                IFigure node = regionLayer.FindFigure(item);
                // Only the rectangle is kept and drawn; the looked-up figure itself is not
                // highlighted.
                RectangleFigure newRange = new RectangleFigure(node.FitBox);
                _Figures.Add(newRange);
            }
        }

        #region IController の実装

        public void OnMouseDown(MouseEventArgs e)
        {
            
        }

        public void OnMouseDoubleDown(MouseEventArgs e)
        {

        }

        public void OnMouseMove(MouseEventArgs e)
        {

        }

        public void OnMouseUp(MouseEventArgs e)
        {

        }

        public void OnKeyDown(KeyEventArgs e)
        {
           
        }

        public void Update()
        {

        }

        public void Redraw(Graphics graphics)
        {
            foreach (IFigure d in _Figures)
            {
                d.HighlightDraw(graphics, Design.Presentor.View.ViewHandler, _HilightPen, null);
            }

            Font tipFont = GraphicsFactory.GetFont("Arial");
            // The x offset 1.0 becomes 15 units at this scale.
            graphics.ScaleTransform(15.0f, 15.0f);
            graphics.DrawString("Cancel : ESC", tipFont, Brushes.White, 1.0f, 0.0f);
            graphics.ResetTransform();
        }

        #endregion
    }
}
