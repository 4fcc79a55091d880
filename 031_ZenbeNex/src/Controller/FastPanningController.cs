/*
 * Pans the view while the middle mouse button is held. A middle press arms the controller, records
 * the press point and hides the text box of any table cell being edited. Each move shifts the
 * viewport by the world distance since the last move and redraws the back buffer offset by the
 * pixel distance since the press. The release renders the whole view, moves the text box by the
 * total drag and clears the state. The cursor becomes a hand only once the mouse leaves the press
 * point, and the release restores it.
 */
using System.Drawing;
using System.Windows.Forms;
using ZenbeNex.View;

namespace ZenbeNex.Controller
{
    public class FastPanningController: BasePanningController, IController
    {
        /// <summary>
        /// Pixel point of the middle press, fixed for the whole drag, while m_dragStartPoint
        /// follows the last move.
        /// </summary>
        Point m_dragInitPoint;
        /// <summary>
        /// Table controller whose cell text box was hidden at the press; null when no cell is being
        /// edited.
        /// </summary>
        TableFigureController m_cellEditingTableController;

        public FastPanningController(IFigureContainer ctner, IView view):base(ctner, view)
        {
            m_dragStartPoint = Point.Empty;
            m_dragInitPoint = Point.Empty;
            m_clickPoint = Point.Empty;
        }

        public void OnMouseDown(MouseEventArgs e)
        {
            // Every press clears the flags, but only a middle press sets m_canControl. After any
            // other button, moves do nothing and the release only restores the cursor.
            m_isPanningTriggered = false;
            m_isPanning = false;
            m_clickPoint = e.Location;
            if (e.Button == MouseButtons.Middle)
            {
                m_canControl = true;
                m_dragStartPoint.X = e.X;
                m_dragStartPoint.Y = e.Y;
                m_dragInitPoint.X = e.X;
                m_dragInitPoint.Y = e.Y;
                m_cellEditingTableController = GetTableEditingController();
                if (m_cellEditingTableController != null)
                    m_cellEditingTableController.HideTextBox();
				m_figureCtner.SetDocumentInViewAreaFlag();
            }
        }
        /// <summary>
        /// mouse double down
        /// </summary>
        /// <param name="e">mouse event arguments</param>
        public void OnMouseDoubleDown(MouseEventArgs e) { }

        public void OnMouseMove(MouseEventArgs e)
        {
            if (!m_canControl)
                return;
            Point currentPoint = e.Location;
            // True only on the first move that differs from the press point, so the previous
            // cursor is saved once per drag.
            if (SetPanningFlag(ref currentPoint))
            {
                SetPreviousCursor();
                SetCursor();
            }
            var viewPort = new ViewPort(m_view.ViewHandler.MinX, m_view.ViewHandler.MaxX,
                m_view.ViewHandler.MinY, m_view.ViewHandler.MaxY);
            // The viewport moves against the mouse so the content follows it. A move of 5 world
            // units to the right lowers MinX and MaxX by 5.
            double deltaX = m_view.ViewHandler.XPixelToPosition(currentPoint.X) -
                            m_view.ViewHandler.XPixelToPosition(m_dragStartPoint.X);
            viewPort.MinX -= deltaX;
            viewPort.MaxX -= deltaX;
            double deltaY = m_view.ViewHandler.YPixelToPosition(currentPoint.Y) -
                            m_view.ViewHandler.YPixelToPosition(m_dragStartPoint.Y);
            viewPort.MinY -= deltaY;
            viewPort.MaxY -= deltaY;
            m_view.ViewHandler.SetViewPort(viewPort);
            // Measured from the press, not from the last move, because the back buffer image is
            // offset relative to where the drag began.
            int horizonalMove = currentPoint.X - m_dragInitPoint.X;
            int verticalMove = currentPoint.Y - m_dragInitPoint.Y;
            m_view.RenderBackbufferImage(horizonalMove, verticalMove);
            m_dragStartPoint = currentPoint;
        }
        public void OnMouseUp(MouseEventArgs e)
        {
            if (m_canControl)
            {
                m_view.RenderAll(true);
            }
            // This must run before Initialize, which clears m_canControl and the drag point that
            // this method reads.
            UpdateTableEditBoxLocation();
            Initialize();
            RestoreCursor();
        }
        public void OnKeyDown(KeyEventArgs e) { }
        public void Update() { }
        public void Redraw(Graphics graphics) { }

        public bool CanDraw
        {
            get
            {
                return false;
            }
        }

        public void UpdateTableEditBoxLocation()
        {
            if (!m_canControl)
                return;
            if (m_cellEditingTableController != null)
            {
                int deltaX = m_dragStartPoint.X - m_dragInitPoint.X;
                int deltaY = m_dragStartPoint.Y - m_dragInitPoint.Y;
                m_cellEditingTableController.ShowTextBox();
                m_cellEditingTableController.UpdateTextBoxLocation(deltaX, deltaY);
            }
            m_cellEditingTableController = null;
        }
        private TableFigureController GetTableEditingController()
        {
            // Only a CadControl gives access to the selection service; the first
            // TableFigureController found in CellEditing state is returned.
            var cadControl = m_view as CadControl;
            if (cadControl == null)
                return null;
            foreach (var figCon in cadControl.SelectionService.FigureControllers.Values)
            {
                var tableCon = figCon as TableFigureController;
                if (tableCon != null)
                {
                    if (tableCon.CellEditing)
                        return tableCon;
                }
            }
            return null;
        }
    }
}
