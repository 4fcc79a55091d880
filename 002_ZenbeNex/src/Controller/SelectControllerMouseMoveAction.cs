/*
 * Handles each mouse-move event for the selection controller. It converts the pixel position to
 * model coordinates and records both in the selection service's move-offset tracker. When the
 * selection marker allows figure control, it forwards the event to the figure controllers;
 * otherwise it resets the cursor. It then decides whether to clear the collision figure, runs a
 * snap check while the left button is held in size-control mode, and redraws the dynamic view when
 * needed. The view is probed by casting to CadControl and ICadPresentor, so those features are
 * skipped for views of other types.
 */
using ZenbeNex.View;
using System;
using System.Drawing;
using System.Windows.Forms;
using Lemonade;

namespace ZenbeNex.Controller
{
    /// <summary>
    /// Action on mouse move
    /// </summary>
    public class SelectControllerMouseMoveAction : IMouseAction, IDisposable
    {
        /// <summary>
        /// Selection service
        /// </summary>
        private readonly ISelectionService m_svc;

        /// <summary>
        /// Selection marker
        /// </summary>
        private readonly SelectionMarker m_selectionMarker;

        /// <summary>
        /// view
        /// </summary>
        private readonly IView m_view;

        /// <summary>
        /// Mouse position
        /// </summary>
        private Point m_mouseLocation;

        /// <summary>
        /// Object Disposed
        /// </summary>
        protected bool m_isDisposed = false;
        /// <summary>
        /// Constructor
        /// </summary>
        public SelectControllerMouseMoveAction(IView view, ISelectionService svc, SelectionMarker smk)
        {
            m_view = view;
            m_svc = svc;
            m_selectionMarker = smk;
            m_mouseLocation = new Point(0, 0);
        }

        /// <summary>
        /// Desctructor
        /// </summary>
        ~SelectControllerMouseMoveAction()
        {
            Dispose(false);
        }

        /// <summary>
        /// Do action
        /// </summary>
        public void Do(MouseEventArgs e)
        {
            // Both pixel and model positions are saved before UpdateOneTickMovements runs, while
            // the pivot start is saved only near the end, after the view update.
            var locX = m_view.ViewHandler.XPixelToPosition(e.X);
            var locY = m_view.ViewHandler.YPixelToPosition(e.Y);
            m_svc.FigureMoveOffset.SaveCurrentPositions(e.X, e.Y, locX, locY);
            m_svc.FigureMoveOffset.UpdateOneTickMovements();
            ControlFigure(e);
            ResetCursor();

            // True when figure control is active or the pointer has left the existing collision
            // figure; that result also forces the dynamic redraw below.
            var canEraseColFig = CanEraseCollisionFigureInView(e.Location);
            if (canEraseColFig) m_svc.InitCollisionFigure();

            var isLeftBtn = e.Button == MouseButtons.Left;
            // CanSnapCheck is false for any view that is not a CadControl, so snapping is
            // attempted only on a CadControl whose size control is triggered.
            var canSnap = CanSnapCheck;
            if (isLeftBtn && canSnap)
                CheckSnap(e.X, e.Y);

            CadControl cadCtrl = m_view as CadControl;
            bool showCrossHair = false;
            if(cadCtrl!=null)
                showCrossHair = cadCtrl.ShowCrossHair;
            // if needed to update view by moving
            if (m_svc.CanViewUpdateByDynamicMoving || canEraseColFig ||
                showCrossHair)
                m_view.UpdateDynamicView();

            // save pivot position
            m_svc.FigureMoveOffset.SavePivotStartPositions(e.X, e.Y, locX, locY);

            // The snap controller is re-initialised at the current pixel position after CheckSnap
            // has used it, under the same left-button and size-control conditions; a null
            // controller skips this.
            var sc = GetSnapController();
            if(isLeftBtn && canSnap!=false && sc!=null)
                sc.Init(e.X, e.Y);
        }

        protected virtual void Dispose(bool disposing)
        {
            // A second call returns immediately; neither branch releases anything, so the method
            // only records the disposed state.
            if (m_isDisposed)
                return;

            if (disposing)
            {
                // Dispose other objects
            }
            m_isDisposed = true;
        }

        protected void CheckSnap(int x, int y)
        {
            // Snapping is skipped when there are no figure controllers, or as soon as any
            // controller reports CanBodyMove. For example, with two controllers where only the
            // second can move its body, the loop returns before Check is reached.
            if (m_svc.FigureControllers.Count == 0)
                return;

            foreach (IFigureController fc in m_svc.FigureControllers.Values)
            {
                if (fc.CanBodyMove)
                    return;
            }

            var sc = GetSnapController();
            if (sc == null)
                return;
            // The reused m_mouseLocation field is updated in place and then passed to Check.
            m_mouseLocation.X = x;
            m_mouseLocation.Y = y;

            sc.Check(m_mouseLocation);
        }

        protected ISnapController GetSnapController()
        {
            ISnapController sc = null;
            // Returns null when the view does not implement ICadPresentor; otherwise it returns
            // the view's SnapController, which may itself be null.
            ICadPresentor cp = m_view as ICadPresentor;
            if (cp == null)
                return null;
            sc = cp.SnapController;
            return sc;
        }

        /// <summary>
        /// Trigger to check snap figure
        /// </summary>
        /// <remarks>
        /// In default mode controller, size control is a condition
        /// </remarks>
        protected bool CanSnapCheck
        {
            get
            {
                CadControl cc = m_view as CadControl;
                if (cc == null)
                    return false;
                return cc.SizeControlTriggered;
            }
        }

        #region Private Methods
        private void ControlFigure(MouseEventArgs e)
        {
            // Controllers receive the move only while figure control is allowed; the service's
            // EachMoveMouseAction, when set, runs before all of them.
            if (m_selectionMarker.CanBeFigureControl)
            {
                if(m_svc.EachMoveMouseAction!=null)
                    m_svc.EachMoveMouseAction.Do(e);
                foreach (IFigureController fc in m_svc.FigureControllers.Values)
                {
                    fc.OnMouseMove(e);
                }
            }
        }

        private void ResetCursor()
        {
            // This is the opposite case to ControlFigure: the main cursor is restored only when
            // figure control is off, the view is a CadControl, no collision figure exists and no
            // crosshair is shown.
            if (m_selectionMarker.CanBeFigureControl)
                return;
            CadControl cc = m_view as CadControl;
            if (cc == null)
                return;
            var fig = m_svc.CollisionFigure;
            if (!CheckUtil.ExistObject(fig))
            {
                var show = cc.ShowCrossHair;
                if (!show)
                {
                    cc.CurrentCursor = GraphicsFactory.GetCursor("MainCursor");
                }
            }
        }

        private bool CanEraseCollisionFigureInView(Point location)
        {
            // Returns true whenever figure control is active, before any hit test is made.
            if (m_selectionMarker.CanBeFigureControl)
                return true;
            CadControl cc = m_view as CadControl;
            if (cc == null)
                return false;
            var fig = m_svc.CollisionFigure;
            if (CheckUtil.ExistObject(fig)) 
            {
                // Uses the control's hit tester when it can hit test; otherwise it falls back to
                // the figure's own HitTest with hit info built by the service.
                if (cc.HitTester.CanHitTest)
                {
                    if (!cc.HitTester.Hit(fig, location.X, location.Y))
                    {
                        return true;
                    }
                    else
                    {
                        // Detail Mode && grip is shown
                        // Exception for collision figures(gravity or snap..)
                        // on left bottom
                        bool isExcept =
                            cc.ShowGravitySnapbox &&
                            cc.SizeControlTriggered;
                        // While the pointer still hits the figure, the grip cursor is turned off
                        // unless the gravity snap box is shown and size control is triggered.
                        if (!isExcept)
                            m_svc.SetGripCursor(false, null);
                    }
                }
                else
                {
                    // Must run before HitTestInfo is read, so the figure's HitTest sees the
                    // current location.
                    m_svc.SetupHitTestInfo(location);
                    if (!fig.HitTest(
                        m_svc.HitTestInfo, m_view.ViewHandler))
                    {
                        return true;
                    }
                    else
                    {
                        // Detail Mode && grip is shown
                        // Exception for collision figures(gravity or snap..)
                        // on left bottom
                        bool isExcept =
                            cc.ShowGravitySnapbox &&
                            cc.SizeControlTriggered;
                        if (!isExcept)
                            m_svc.SetGripCursor(false, null);
                    }
                }
            }

            // Also reached when no collision figure exists or the pointer still hits it, so
            // nothing is erased.
            return false;
        }
        #endregion
        #region IDisposable Members

        public void Dispose()
        {
            Dispose(true);
        }

        #endregion
    }
}
