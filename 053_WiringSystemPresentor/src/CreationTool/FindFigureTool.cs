/*
 * A keyboard-only tool built on CreateHarnessTool: every mouse hook and Redraw are empty, and the
 * Left arrow key steps _currentZoomNum down, never below -1.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using ErrorMessage;
using ZenbeNex;
using ZenbeNex.Action;
// using ZenbeNex.Query; (no file declares this namespace)
using DevExpress.Data.Filtering;
using DevExpress.Utils;

namespace WiringSystem.Presentor.CreationTool
{
    public class FindFigureTool : CreateHarnessTool, ZenbeNex.Controller.IController
    {
        private List<IFigure> _figureList = null;
        /// <summary>
        /// Starts at -1, the same floor OnKeyDown clamps to, so pressing Left at the start leaves
        /// it at -1.
        /// </summary>
        int _currentZoomNum = -1;

        public FindFigureTool(IHarnessDesign design)
            : base(design)
        {
        }
        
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
            if (e.KeyCode == System.Windows.Forms.Keys.Left)
            {
                _currentZoomNum--;
                if (_currentZoomNum < -1) _currentZoomNum = -1;
            }
        }

        public void Update()
        {
        }

        public void Redraw(Graphics graphics)
        {
        }

        public override bool CanDraw
        {
            // True for any m_clickCounter of -1 or above, unlike CanCreate, which needs exactly 0.
            get { return m_clickCounter >= -1; }
        }

        bool CanCreate
        {
            get { return m_clickCounter == 0; }
        }
    }
}
