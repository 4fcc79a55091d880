/*
 * Handles mouse moves for the selection tool. Each move first stores the current pixel and world
 * positions in FigureMoveOffset and updates the per-tick movement. It then passes the event to the
 * controllers when the marker allows figure control, resets the cursor, and drops a collision
 * figure the cursor has left. Snapping is checked only while the left button is held and the
 * CadControl reports size control. The dynamic view is redrawn when moving needs it, when a
 * collision was dropped, or when the crosshair is shown. Finally the position is saved as the
 * pivot start, and the snap controller is re-initialized at the cursor.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Windows7.Multitouch.WinForms;
using Lemonade.Mathmatics;
using ZenbeNex.Cursors;
using ZenbeNex.Kernel;
using ZenbeNex.View;

namespace ZenbeNex.Controller
{
    /// <summary>
    /// MouseMove시 수행할 로직을 정의한다.
    /// </summary>
    public class SelectControllerMouseMoveAction : IMouseAction, IDisposable
    {
        /// <summary>
        /// 대상 Controller
        /// </summary>
        private readonly ISelectionService m_svc;

        /// <summary>
        /// 선택객체 표시자
        /// </summary>
        private readonly SelectionMarker m_selectionMarker;

        /// <summary>
        /// 대상 뷰
        /// </summary>
        private readonly IView m_view;

        /// <summary>
        /// A single Point reused to pass the cursor to the snap check.
        /// </summary>
        private Point m_mouseLocation;

        /// <summary>
        /// Makes repeated Dispose calls return at once.
        /// </summary>
        protected bool m_isDisposed = false;

        public SelectControllerMouseMoveAction(IView view, ISelectionService svc, SelectionMarker smk)
        {
            m_view = view;
            m_svc = svc;
            m_selectionMarker = smk;
            m_mouseLocation = new Point(0, 0);
        }

        ~SelectControllerMouseMoveAction()
        {
            Dispose(false);
        }

        public void Do(MouseEventArgs e)
        {
            // The pixel position is converted to world coordinates before any controller sees the
            // event, so the offsets they read belong to this move.
            double worldX = m_view.ViewHandler.XPixelToPosition(e.X);
            double worldY = m_view.ViewHandler.YPixelToPosition(e.Y);
            var fmo = m_svc.FigureMoveOffset;
            fmo.SaveCurrentPositions(e.X, e.Y, worldX, worldY);
            fmo.UpdateOneTickMovements();

            // 이동, 회전 등의 조작을 처리하는 작업.
            ControlFigure(e);

            // 컨트롤러의 정보에서 커서를 셋팅하는 작업.
            ResetCursor();

            // 도형이 존재하는 경우 이를 컬렉션에서 제거함.
            // 맨 마지막에 위치해야 하는 로직.
            // CollisionFigure는 히트테스트 결과 저장 객체
            bool isEraseRequired = CanEraseCollisionFigureInView(e.Location);
            if (isEraseRequired)
                m_svc.InitCollisionFigure();

            // True while dragging with the left button held, not only at the moment of pressing.
            bool isMouseDown = e.Button == MouseButtons.Left;
            bool hasSnapCtrl = CanSnapCheck;
            if (isMouseDown && hasSnapCtrl)
                CheckSnap(e.X, e.Y);

            CadControl cc = m_view as CadControl;
            bool showCrossHair = false;
            if (cc != null)
                showCrossHair = cc.ShowCrossHair;

            if (m_svc.CanViewUpdateByDynamicMoving || isEraseRequired || showCrossHair)
                m_view.UpdateDynamicView();

            // Saved after all other work, so the next move measures from this position.
            m_svc.FigureMoveOffset.SavePivotStartPositions(e.X, e.Y, worldX, worldY);

            ISnapController sctlr = GetSnapController();
            // Only after the check is the snap controller re-initialized at the current cursor.
            if (isMouseDown && hasSnapCtrl && sctlr != null)
                sctlr.Init(e.X, e.Y);
        }

        protected virtual void Dispose(bool disposing)
        {
            if (m_isDisposed) return;
            if (disposing)
            {
            }

            m_isDisposed = true;
        }

        /// <summary>
        /// Does nothing when there are no controllers, or when any controller is moving a figure's
        /// body; snapping only applies while a figure is being resized.
        /// </summary>
        protected void CheckSnap(int x, int y)
        {
            if (m_svc.FigureControllers.Count == 0)
                return;

            foreach (IFigureController fc in m_svc.FigureControllers.Values)
            {
                if (fc.CanBodyMove)
                    return;
            }

            var sctlr = GetSnapController();

            if (sctlr == null)
                return;

            m_mouseLocation.X = x;
            m_mouseLocation.Y = y;

            sctlr.Check(m_mouseLocation);
        }

        /// <summary>
        /// Returns null when the view is not an ICadPresentor.
        /// </summary>
        protected ISnapController GetSnapController()
        {
            var presentor = m_view as ICadPresentor;

            if (presentor == null)
                return null;

            ISnapController snapCtlr = presentor.SnapController;

            return snapCtlr;
        }

        protected bool CanSnapCheck
        {
            get
            {
                CadControl cc = m_view as CadControl;
                if (cc == null)
                    return false;

                // Snapping is allowed only while the CadControl reports size control.
                return cc.SizeControlTriggered;
            }
        }


        /// <summary>
        /// 도형의 컨트롤(이동/형상변경 등등)해야 함을 처리하는 재정의된 메서드.
        /// </summary>
        /// <param name="e">좌표정보</param>
        private void ControlFigure(MouseEventArgs e)
        {
            // 개체를 선택하지 않은 상태(개체를 이동하지 않는 상태)에서는 Controller.OnMouseMove 를 호출하지 않음.
            if (m_selectionMarker.CanBeFigureControl)
            {
                // EachMoveMouseAction runs before any controller's OnMouseMove.
                if (m_svc.EachMoveMouseAction != null)
                    m_svc.EachMoveMouseAction.Do(e);

                foreach (IFigureController fc in m_svc.FigureControllers.Values)
                {
                    fc.OnMouseMove(e);
                }
            }
        }

        /// <summary>
        /// 마우스 커서를 변경하는 처리를 수행함.
        /// </summary>
        private void ResetCursor()
        {
            // While a figure is being controlled, the cursor is left to the controllers. Without a
            // CadControl nothing changes. The main cursor is restored only when nothing is under
            // the cursor and the crosshair is hidden.
            if (m_selectionMarker.CanBeFigureControl)
                return;

            CadControl cc = m_view as CadControl;

            if (cc == null)
                return;

            var figure = m_svc.CollisionFigure;
            if (!CheckUtil.ExistObject(figure))
            {
                bool showCrossHair = cc.ShowCrossHair;
                if (!showCrossHair)
                {
                    cc.CurrentCursor = GraphicsFactory.GetCursor("MainCursor");
                }
            }
        }

        /// <summary>
        /// 컬리젼트랙들이 포함된 개체와 MouseMove에 따른 컬리젼개체가 맞지 않은 경우,
        /// 기존 컬리젼트랙을 지우기 위한 판단 로직.
        /// </summary>
        /// <param name="location">좌표정보</param>
        /// <returns>도형존재여부</returns>
        private bool CanEraseCollisionFigureInView(Point location)
        {
            if (m_selectionMarker.CanBeFigureControl)
                return true;

            var cc = m_view as CadControl;
            if (cc == null)
                return false;

            var figure = m_svc.CollisionFigure;
            if (CheckUtil.ExistObject(figure))
            {
                if (cc.HitTester.CanHitTest)
                {
                    if (!cc.HitTester.Hit(figure, location.X, location.Y))
                    {
                        return true;
                    }

                    // 지우기 위해 강제 지정된 정보가 필요없는 상황에서...
                    bool triggerForceControlFlag =
                        cc.ShowGravitySnapbox && cc.SizeControlTriggered;
                    // The cursor is still over the figure; the grip cursor is cleared unless both
                    // the gravity snap box and size control are on.
                    if (!triggerForceControlFlag)
                        m_svc.SetGripCursor(false, null);
                }
                else
                {
                    m_svc.SetupHitTestInfo(location);
                    if (!figure.HitTest(m_svc.HitTestInfo, m_view.ViewHandler))
                    {
                        return true;
                    }

                    // 지우기 위해 강제 지정된 정보가 필요없는 상황에서...
                    bool triggerForceControlFlag =
                        cc.ShowGravitySnapbox && cc.SizeControlTriggered;
                    if (!triggerForceControlFlag)
                        m_svc.SetGripCursor(false, null);
                }
            }

            return false;
        }

        public void Dispose()
        {
            Dispose(true);
        }
    }
}
