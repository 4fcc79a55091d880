/*
 * Pans the CAD view with the right mouse button. A right-button press arms panning and stores the
 * anchor point; each move shifts the view's viewport by the world distance between the new and
 * previous mouse positions and re-renders; release resets click state and restores the cursor.
 * MouseMove only acts after a right-button MouseDown has set m_canControl.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

using ZenbeNex.View;

namespace ZenbeNex.Controller
{
    public class PanningController : BasePanningController, IController
    {
        public PanningController(IFigureContainer ctner, IView view) : base(ctner, view)
        {
        }

        private void m_timer_Tick(object sender, EventArgs e)
        {
            if (!m_canControl) return;

            m_view.RenderAll(true);
        }

        public void OnMouseDown(MouseEventArgs e)
        {
            m_isPanningTriggered = false;
            m_isPanning = false;

            m_clickPoint = e.Location;

            // Only the right button arms panning, so a press with any other button leaves
            // m_canControl unchanged.
            if (e.Button == MouseButtons.Right)
            {
                m_canControl = true;

                m_dragStartPoint.X = e.X;
                m_dragStartPoint.Y = e.Y;
            }
        }

        public void OnMouseDoubleDown(MouseEventArgs e)
        {
        }

        public void OnMouseMove(MouseEventArgs e)
        {
            if (!m_canControl) return; // MouseDown이 먼저 발생하지 않았으면 컨트롤 가능 여부는 false이어야 한다.

            Point newPoint = e.Location;

            if (SetPanningFlag(ref newPoint)) // 마우스가 클릭한 지점의 이동 거리가 기준값 이상인지
            {
                SetPreviousCursor(); // 패닝으로 들어갔을 때 기존 커서를 변수에 넣으면서 패닝을 기본 커서로
                SetCursor(); // 패닝 커서 변경
            }

            ViewPort viewPort = new ViewPort(m_view.ViewHandler.MinX, m_view.ViewHandler.MaxX,
                m_view.ViewHandler.MinY, m_view.ViewHandler.MaxY);

            // The viewport shifts opposite to the mouse so the drawing follows the cursor. For
            // example, a move worth +2 world units in X lowers MinX and MaxX by 2.
            double delta = m_view.ViewHandler.XPixelToPosition(newPoint.X) -
                    m_view.ViewHandler.XPixelToPosition(m_dragStartPoint.X);
            viewPort.MinX -= delta;
            viewPort.MaxX -= delta;

            delta = m_view.ViewHandler.YPixelToPosition(newPoint.Y) -
                    m_view.ViewHandler.YPixelToPosition(m_dragStartPoint.Y);
            viewPort.MinY -= delta;
            viewPort.MaxY -= delta;

            // The anchor moves forward so the next event applies only the new increment and
            // earlier motion is not counted again.
            m_dragStartPoint = newPoint;

            m_view.ViewHandler.SetViewPort(viewPort);

            m_view.RenderAll(true);
        }

        public void OnMouseUp(MouseEventArgs e)
        {
            Initialize(); // 이전 클릭 정보 초기화
            RestoreCursor(); // 커서 원복
        }

        public void OnKeyDown(KeyEventArgs e)
        {
        }

        public void Update()
        {
        }

        public void Redraw(Graphics graphics)
        {
        }

        public bool CanDraw
        {
            get { return false; }
        }
    }
}
