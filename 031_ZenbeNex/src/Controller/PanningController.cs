/*
 * Pans the view while the mouse is dragged with the right button. OnMouseDown clears the panning
 * flags and stores the click point; for the right button it also enables control and records the
 * drag start. Each OnMouseMove converts the pixel movement since the last event into world units,
 * shifts the viewport the opposite way and re-renders. OnMouseUp resets state and restores the
 * cursor.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using ZenbeNex.View;

namespace ZenbeNex.Controller
{
    /// <summary>
    /// 유저가 마우스를 사용하여 Panning 수행할 때 사용하는 Packing Controller Class
    /// </summary>
    public class PanningController : BasePanningController, IController
    {
        #region Construction
        //************************************************************
        // Method Name : PanningController
        // Description : Panning을 위한 컨트롤러의 생성자.
        //************************************************************
        public PanningController(IFigureContainer ctner, IView view)
            : base(ctner, view)
        {
        }
        #endregion

        #region Private Methods

        /// <summary>
        /// Re-renders the view while panning is enabled, and does nothing otherwise.
        /// </summary>
        private void m_timer_Tick(object sender, EventArgs e)
        {
            if (!m_canControl)
                return;
            m_view.RenderAll();
        }
        #endregion

        #region IController Members
        public void OnMouseDown(MouseEventArgs e)
        {
            // Both flags are cleared on every press, before the button is checked.
            m_isPanningTriggered = false;
            m_isPanning = false;

            m_clickPoint = e.Location;
            // m_canControl is turned on only here, so only a right-button press arms panning.
            if (e.Button.Equals(MouseButtons.Right) )
            {
                //Pan 동작 시작..
                m_canControl = true;

                // 클릭된 위치를 저장함..
                m_dragStartPoint.X = e.X;
                m_dragStartPoint.Y = e.Y;
            }
        }

        public void OnMouseDoubleDown(MouseEventArgs e)
        {

        }

        public void OnMouseMove(MouseEventArgs e)
        {
            if (!m_canControl)
                return;
            var mousePoint = e.Location;

            // SetPanningFlag receives mousePoint by reference. When it returns true, the current
            // cursor is saved and the panning cursor is set.
            if (SetPanningFlag(ref mousePoint))
            {
                SetPreviousCursor();
                SetCursor();
            }

            // Starts from a copy of the current extents, which is then shifted and applied.
            var vp = new ViewPort(m_view.ViewHandler.MinX, m_view.ViewHandler.MaxX,
                                 m_view.ViewHandler.MinY, m_view.ViewHandler.MaxY);

            //------------------------------------------
            //   XDirection
            //------------------------------------------
            double xOffset = m_view.ViewHandler.XPixelToPosition(mousePoint.X) -
                             m_view.ViewHandler.XPixelToPosition(m_dragStartPoint.X);

            // The viewport moves opposite to the mouse, so content follows the drag. For example,
            // dragging 10 px right at 0.5 units per pixel gives xOffset 5, and both MinX and MaxX
            // drop by 5.
            vp.MinX -= xOffset;
            vp.MaxX -= xOffset;

            //------------------------------------------
            //   YDirection
            //------------------------------------------
            double yOffset = m_view.ViewHandler.YPixelToPosition(mousePoint.Y) -
                             m_view.ViewHandler.YPixelToPosition(m_dragStartPoint.Y);

            // The Y shift uses the same rule. Any axis flip is already handled by
            // YPixelToPosition.
            vp.MinY -= yOffset;
            vp.MaxY -= yOffset;

            // Each move applies only the delta since the previous event. Without this reset, the
            // shift would grow from the original press point on every move.
            m_dragStartPoint = mousePoint;
            m_view.ViewHandler.SetViewPort(vp);
            m_view.RenderAll();
        }

        public void OnMouseUp(MouseEventArgs e)
        {
            //마우스 이동을 종료함..
            Initialize();
            // Runs on release of any button, after the base Initialize has reset the panning
            // state.
            RestoreCursor();
        }

        public void OnKeyDown(KeyEventArgs e)
        {
        }

        public void Update()
        {
        }
        #endregion

        #region IDynamicDraw Members

        public void Redraw(Graphics graphics)
        {
        }

        /// <summary>
        /// The panning tool has no overlay, so Redraw is empty and this always returns false.
        /// </summary>
        public bool CanDraw
        {
            get { return false; }
        }
        #endregion
    }
}
