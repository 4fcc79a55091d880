/*
 * Shared base for mouse-driven figure editing. It keeps the edited figure alongside a ghost figure
 * that shows the preview during a drag, plus the drag state that subclasses set in their mouse
 * handlers. The press handler calls Initialize, which clears the state and reloads the ghost from
 * the figure through Save. Moves then change only the ghost, through MoveGhost or through snapping
 * via SetSnapPoint. On release, AddAction, AddMoveAction or AddSizeAction turn the finished drag
 * into an action placed in the selection service's AfterMouseUpActions list, instead of changing
 * the figure directly.
 */
using System.Windows.Forms;
using System.Drawing;

using GuiLabs.Undo;

using Lemonade.Mathmatics;
using ZenbeNex.Command;
using ZenbeNex.View;
using ZenbeNex.Util;
using ZenbeNex.Kernel;

namespace ZenbeNex.Controller
{
    public abstract class BaseFigureController : IFigureController
    {
        protected IView m_view;
        protected ISelectionService m_selSvc;

        protected IFigureContainer m_figureContainer;
        protected IFigure m_figure;
        /// <summary>
        /// Preview of the figure during a drag; it starts as figure.Copy() and is refilled from
        /// m_figure by SaveGhostControlFigure, so drag edits go to it until the release queues an
        /// action.
        /// </summary>
        protected IFigure m_ghostFigure;
        protected Pen    m_defaultPen;
        protected PointD m_clickPoint;
        /// <summary>
        /// Last snapped mouse position in logical coordinates, updated in place by SetSnapPoint and
        /// read by subclasses when they build their release actions.
        /// </summary>
        protected PointD m_snapMovePoint;


        // if canBodyMove is true, element can move by mouse
        private bool m_canBodyMove;
        public bool CanBodyMove
        {
            get { return m_canBodyMove; }
            set { m_canBodyMove = value; }
        }

        // if isValidMove is true, element can redraw the ghost figure by mouse
        private bool m_isValidMove;
        public bool IsValidMove 
        {
            get { return m_isValidMove; }
            set { m_isValidMove = value; }
        }

        // if sizeCatagory is not minus, the user can control a figure's geometry by mouse
        private int m_sizeCatagory;
        /// <summary>
        /// -1 is the idle value set by the constructor and Initialize; subclasses store the key of
        /// the grip under the cursor, and the state properties below test it against zero.
        /// </summary>
        public int SizeCatagory 
        {
            get { return m_sizeCatagory; }
            set { m_sizeCatagory = value; }
        }

        // how deep is the figure layer
        private int m_figureLayerIndex;
        public int FigureLayerIndex {
            get { return m_figureLayerIndex;}
            set { m_figureLayerIndex = value;}
        }


        protected BaseFigureController(IView view, IFigureContainer ctner, ISelectionService selSvc, IFigure figure)
        {
            m_view = view;
            m_figureContainer = ctner;
            m_selSvc = selSvc;
            m_figure = figure;
            m_ghostFigure = figure.Copy();
            m_clickPoint = new PointD(0d, 0d);
            m_snapMovePoint = new PointD(0d, 0d);

            // Set the figure pen style
            Control ctrl = m_view as Control;
            var resid = GraphicsHelper.GetResourceId(ctrl, "BaseFigureControllerID");
            // When the view is a WinForms Control the pen contrasts with that control's
            // background; otherwise the fixed ghost colour from GraphicsStyle is used, with width
            // 1.2 in both cases.
            if (ctrl != null)
            {
                Color backColor = ctrl.BackColor;
                m_defaultPen = GraphicsFactory.GetPen(resid);
                m_defaultPen.Color = GraphicsHelper.GetComplementaryColor(backColor);
                m_defaultPen.Width = 1.2f;
            }
            else
            {
                m_defaultPen = GraphicsFactory.GetPen(resid);
                m_defaultPen.Color = GraphicsStyle.GhostFigurePenColor;
                m_defaultPen.Width = 1.2f;
            }

            this.Figure = figure;
            this.GhostFigure = m_ghostFigure;
            this.CanBodyMove = false;
            this.SizeCatagory = -1;
            this.FigureLayerIndex = 0;
        }

        protected BaseFigureController(ICadPresentor cp, IFigure figure)
            : this(cp.View, cp.FigureContainer, cp.SelectionService, figure)
        {
        }

        protected BaseFigureController() { }

        /// <summary>
        /// Advances the ghost by a single tick of the offset tracked by the selection service,
        /// taking the micro-grid tick when micro-grid movement is on; the real figure moves only on
        /// release through AddMoveAction.
        /// </summary>
        protected void MoveGhost()
        {
            if (!m_selSvc.FigureMoveOffset.MicroGridMove)
            {
                m_ghostFigure.Move(m_selSvc.FigureMoveOffset.OneTickLogicalMovement);
            }
            else
            {
                m_ghostFigure.Move(m_selSvc.FigureMoveOffset.OneTickMicroGridLogicalMovement);
            }
        }

        /// <summary>
        /// Recomputes the pen colour from the view's current surface colour, so a background change
        /// after construction is picked up at the next call.
        /// </summary>
        protected void SetDefaultPenColor()
        {
            m_defaultPen.Color = GraphicsHelper.GetComplementaryColor(m_view.SurfaceColor);
        }

        /// <summary>
        /// Returns false when the view is not a CadControl; otherwise the control's HitTester
        /// decides when it can hit test, and the figure's own HitTest with hitInfo is used only
        /// when it cannot.
        /// </summary>
        protected bool HitTest(IHitTestInfo hitInfo, int x, int y)
        {
            var cad = m_view as CadControl;
            if (cad == null) return false;
            if (cad.HitTester.CanHitTest)
            {
                if (cad.HitTester.Hit(m_figure, x, y))
                {
                    return true;
                }
            }
            else if (m_figure.HitTest(hitInfo, m_view.ViewHandler))
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Raises the CadControl's SizeControlTriggered flag when a grip drag starts; views of any
        /// other type are left as they are.
        /// </summary>
        protected void OnSizeControlTriggered()
        {
            var cad = m_view as CadControl;
            if (cad != null)
            {
                cad.SizeControlTriggered = true;
            }
        }

        // Editor event drivers
        public virtual void OnMouseDown(MouseEventArgs e, IHitTestInfo hitInfo) { }
        public virtual void OnMouseMove(MouseEventArgs e) { }
        public virtual void OnMouseUp(MouseEventArgs e) { }

        public virtual void OnKeyDown(KeyEventArgs e) { }

        public virtual void Update() { }

        public virtual void Redraw(Graphics graphics) { }

        /// <summary>
        /// Resets all drag state to idle and reloads the ghost from the figure, discarding any
        /// preview left from an earlier drag.
        /// </summary>
        public virtual void Initialize()    
        {
            this.CanBodyMove = false;
            this.IsValidMove = false;
            this.SizeCatagory = -1;

            SaveGhostControlFigure();
        }

        public virtual void SetRelationControllers() { }

        public virtual void ClearRelationControllers() { }

        public virtual void SaveGhostControlFigure()
        {
            m_ghostFigure.Save(m_figure);
        }

        public virtual void ChangeSizeMethod() { }

        // Figure State management
        public bool IsNotSizeControlling
        {
            get
            {
                return (this.SizeCatagory < 0);
            }
        }

        /// <summary>
        /// Exact negation of IsControllingTriggered: true only when no grip is held (SizeCatagory
        /// below zero) and the body is not being dragged.
        /// </summary>
        public bool IsNotControllingTriggered
        {
            get
            {
                if (this.SizeCatagory < 0
                    && this.CanBodyMove == false) return true;
                return false;
            }
        }

        public bool IsControllingTriggered
        {
            get
            {
                if (this.SizeCatagory >= 0
                    || this.CanBodyMove == true) return true;
                return false;
            }
        }

        public IFigure Figure
        {
            get
            {
                return m_figure;
            }
            set
            {
                m_figure = value;
            }
        }

        public IFigure GhostFigure
        {
            get
            {
                return m_ghostFigure;
            }
            set
            {
                m_ghostFigure = value;
            }
        }

        public IView View
        {
            get
            {
                return m_view;
            }
            set
            {
                m_view = value;
            }
        }

        public IFigureContainer FigureContainer
        {
            get
            {
                return m_figureContainer;
            }
            set
            {
                m_figureContainer = value;
            }
        }

        #region "internal functions for drawing and controlling mouse event-figure"

        // for the mouse up event - fix the size controlling figure by mouse.
        protected void AddAction()
        {
             // Add the mouse up event action.
            if (CanAddAction)
            {
                // A body drag takes precedence over a grip: with CanBodyMove set the whole
                // movement is recorded, otherwise the ghost's geometry is recorded as the new
                // shape.
                if (CanBodyMove)
                {
                    AddMoveAction();

                }
                else
                {
                    AddSizeAction();
                }
            }
        }

        protected void AddMoveAction()
        {
            System.Diagnostics.Debug.Assert(m_figureContainer != null);
            MoveAction action;
            // The recorded vector is the drag's total movement, using the micro-grid total under
            // the same MicroGridMove test that MoveGhost applies per tick.
            if (!m_selSvc.FigureMoveOffset.MicroGridMove)
            {
                action = new MoveAction(
                    m_figure, 
                    new Vector2D(m_selSvc.FigureMoveOffset.TotalLogicalMovement));
                m_selSvc.AfterMouseUpActions.Add(action);
            }
            else
            {
                action = new MoveAction(
                    m_figure,
                    new Vector2D(m_selSvc.FigureMoveOffset.TotalMicroGridLogicalMovement));
                m_selSvc.AfterMouseUpActions.Add(action);
            }
        }

        protected void AddSizeAction()
        {
            // The action receives the result of m_ghostFigure.Copy() as its target geometry rather
            // than the ghost itself, which the next Initialize reloads from the figure.
            var action = new ChangeGeometryAction(m_figure, m_ghostFigure.Copy());
            System.Diagnostics.Debug.Assert(m_figureContainer != null);
            m_selSvc.AfterMouseUpActions.Add(action);
        }

        protected bool CanAddAction
        {
            get
            {
                // Both conditions must hold: a grip or body drag is active and IsValidMove has
                // been set.
                if (IsControllingTriggered == true && IsValidMove == true)
                    return true;
                return false;
            }
        }

        /// <summary>
        /// On release, when the view has a snap controller, a found snap point is written into
        /// m_snapMovePoint and SnapUtil.SetPoint runs only if none is found; during moves, or
        /// without a snap controller, SnapUtil.SetPoint alone updates the point.
        /// </summary>
        protected void SetSnapPoint(System.Drawing.Point mouseLocation, bool endAction = false)
        {
            if (endAction)
            {
                var snapCtl = SnapUtil.GetSnapController(m_view);
                if (snapCtl != null)
                {
                    PointD snapPoint = new PointD(0, 0);
                    if (snapCtl.GetSnapPoint(mouseLocation, out snapPoint))
                    {
                        WriteLineWrapper.Println("Snap exist in SetSnapPoint()...");
                        m_snapMovePoint.X = snapPoint.X;
                        m_snapMovePoint.Y = snapPoint.Y;
                    }
                    else
                    {
                        SnapUtil.SetPoint(m_view, mouseLocation, ref m_snapMovePoint, endAction);
                    }
                    return;
                }
            }
            SnapUtil.SetPoint(m_view, mouseLocation, ref m_snapMovePoint, endAction);
        }
        #endregion
    }
}
