/*
 * Zooms the view to a given figure when the tool is created and, on each redraw, outlines the
 * figure's visible box in red at width 2. Input handlers do nothing.
 */
using ZenbeNex;
using ZenbeNex.Action;
using ZenbeNex.Controller;
using ZenbeNex.View;
using System.Drawing;
using System.Windows.Forms;
using WiringSystem.Presentor.Management;

namespace WiringSystem.Presentor.CreationTool
{
    public class ViewSelectionFigureTool : CreateHarnessTool, IController
    {
        #region [field]
        readonly IFigure m_figure;

        Pen m_pen;
        #endregion

        #region [constructor]
        public ViewSelectionFigureTool(IHarnessDesign design, IFigure figure)
            : base(design)
        {
            m_figure = figure;
            // The pen is fetched from GraphicsFactory under this tool's name, then set to red and
            // width 2.
            m_pen = GraphicsFactory.GetPen("ViewSelectionFigureTool");
            m_pen.Color = Color.Red;
            m_pen.Width = 2;

            // The zoom runs once, in the constructor, so the view is already fitted to the figure
            // before the first Redraw.
            ZoomToFigureAction action = new ZoomToFigureAction(Design.Presentor.View, figure);
            action.Run();
        }
        #endregion

        #region [eventhandler]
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
            // The outline follows the figure's VisibleBox, mapped to the screen through the view
            // handler.
            DrawUtil.DrawBox(graphics, m_pen, Design.Presentor.View.ViewHandler, m_figure.VisibleBox);
        }
        #endregion
    }
}
