/*
 * Provides the shared state and behavior for controllers that let the user move or resize one
 * figure by dragging it. Each controller holds the figure and a ghost copy: Initialize refreshes
 * the ghost from the figure, the drag then moves or reshapes the ghost, and on mouse up AddAction
 * queues either a MoveAction built from the selection service's total offset or a
 * ChangeGeometryAction built from a copy of the ghost. CanBodyMove marks a body drag, and
 * SizeCatagory holds the index of the grip being dragged, with a negative value meaning no grip.
 * Derived classes override the mouse, key and redraw hooks, which do nothing here.
 */
using System.Drawing;
using System.Windows.Forms;
using System.Diagnostics;
using GuiLabs.Undo;
using ZenbeNex.Command;
using ZenbeNex.View;
using ZenbeNex.Kernel;
using Lemonade.Mathmatics;


namespace ZenbeNex.Controller
{
    public abstract class BaseFigureController : IFigureController
    {
        protected IView m_view;
        protected ISelectionService m_selSvc;
        protected IFigureContainer m_figureContainer;
        protected IFigure m_figure;
        /// <summary>
        /// Working copy that receives the drag preview, so this class changes only the ghost while
        /// the user drags and leaves m_figure as it was.
        /// </summary>
        protected IFigure m_ghostFigure;
        protected Pen m_defaultPen;
        protected PointD m_clickPoint;
        /// <summary>
        /// Receives the snapped or converted pointer position from SetSnapPoint; derived
        /// controllers read it as the drag target.
        /// </summary>
        protected PointD m_snapMovePoint;

        /// <summary>
        /// The ghost starts as a Copy of the figure, so both begin with the same geometry.
        /// </summary>
        protected BaseFigureController(IView view, IFigureContainer ctner, ISelectionService selSvc, IFigure figure)
        {
            m_view = view;
            m_figureContainer = ctner;
            m_selSvc = selSvc;
            m_figure = figure;
            m_ghostFigure = figure.Copy();

            m_clickPoint = new PointD(0.0, 0.0);
            m_snapMovePoint = new PointD(0.0, 0.0);

            // The pen is fetched under a resource id derived from the view control, and its width
            // is then forced to 1.2.
            Control ctrl = m_view as Control;
            string resource = GraphicsHelper.GetResourceId(ctrl, "BaseFigureControllerID");
            m_defaultPen = GraphicsFactory.GetPen(resource);
            m_defaultPen.Width = 1.2f;

            Figure = figure;
            GhostFigure = m_ghostFigure;

            // Starts idle: no body move, and -1 means no grip is selected.
            CanBodyMove = false;
            SizeCatagory = -1;
            FigureLayerIndex = 0;
        }

        /// <summary>
        /// Takes the view, the figure container and the selection service from the presenter.
        /// </summary>
        protected BaseFigureController(ICadPresentor cp, IFigure figure)
            : this(cp.View, cp.FigureContainer, cp.SelectionService, figure)
        {
        }

        /// <summary>
        /// Leaves every field at its default, so the figures, view, pen and selection service must
        /// be assigned before any member that uses them is called.
        /// </summary>
        protected BaseFigureController()
        {
        }



        /// <summary>
        /// Shifts the ghost by one tick of movement from the selection service, using the
        /// micro-grid tick when MicroGridMove is set. CircleFigureController calls this on each
        /// mouse move and on mouse up during a body drag, so the ghost builds up the drag step by
        /// step.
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
        /// The complement of the surface color keeps the ghost outline visible against the
        /// background.
        /// </summary>
        protected void SetDefaultPenColor()
        {
            m_defaultPen.Color = GraphicsHelper.GetComplementaryColor(m_view.SurfaceColor);
        }

        /// <summary>
        /// Uses the CadControl hit tester with pixel coordinates when it can hit test, and
        /// otherwise the figure's own test with hitInfo. A view that is not a CadControl never
        /// reports a hit.
        /// </summary>
        protected bool HitTest(IHitTestInfo hitInfo, int x, int y)
        {
            CadControl cadCtrl = m_view as CadControl;
            if (cadCtrl == null) return false;

            if (cadCtrl.HitTester.CanHitTest)
            {
                if (cadCtrl.HitTester.Hit(m_figure, x, y))
                {
                    return true;
                }
            }
            else
            {
                if (m_figure.HitTest(hitInfo, m_view.ViewHandler))
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Marks on the CadControl that a grip resize has started; other views are left alone.
        /// </summary>
        protected void OnSizeControlTriggered()
        {
            CadControl cadCtrl = m_view as CadControl;
            if (cadCtrl != null)
            {
                cadCtrl.SizeControlTriggered = true;
            }

        }


        public virtual void OnMouseDown(MouseEventArgs e, IHitTestInfo hitInfo)
        { }

        public virtual void OnMouseMove(MouseEventArgs e)
        { }

        public virtual void OnMouseUp(MouseEventArgs e)
        { }

        public virtual void OnKeyDown(KeyEventArgs e)
        { }

        /// <summary>
        /// Unlike SetDefaultPenColor, this takes the complement of the control's BackColor and
        /// falls back to the fixed ghost pen color when the view is not a Control.
        /// </summary>
        public virtual void Update()
        {
            Control control = m_view as Control;
            if (control != null)
            {
                Color color = control.BackColor;
                m_defaultPen.Color = GraphicsHelper.GetComplementaryColor(color);
            }
            else
            {
                m_defaultPen.Color = GraphicsStyle.GhostFigurePenColor;
            }
        }

        public virtual void Redraw(Graphics graphics)
        { }

        /// <summary>
        /// Resets the per-drag state at the start of a gesture and refreshes the ghost, so the
        /// preview from an earlier drag is dropped before grips are tested.
        /// </summary>
        public virtual void Initialize()
        {
            CanBodyMove = false;
            IsValidMove = false;
            SizeCatagory = -1;
            SaveGhostControlFigure();
        }

        public virtual void SetRelationControllers()
        { }

        public virtual void ClearRelationControllers()
        { }

        public virtual void SaveGhostControlFigure()
        {
            m_ghostFigure.Save(m_figure);
        }


        public virtual void ChangeSizeMethod()
        { }




        public bool CanBodyMove
        {
            get;
            set;
        }


        public bool IsValidMove
        {
            get;
            set;
        }


        public int SizeCatagory
        {
            get;
            set;
        }

        public int FigureLayerIndex
        {
            get;
            set;
        }

        /// <summary>
        /// True while no grip is being dragged, that is while SizeCatagory is negative.
        /// </summary>
        public bool IsNotSizeControlling
        {
            get { return SizeCatagory < 0; }
        }

        /// <summary>
        /// True only when there is neither a grip drag nor a body drag; always the opposite of
        /// IsControllingTriggered.
        /// </summary>
        public bool IsNotControllingTriggered
        {
            get
            {
                if (SizeCatagory < 0 && !CanBodyMove) return true;
                return false;
            }
        }


        public bool IsControllingTriggered
        {
            get
            {
                if (SizeCatagory >= 0 || CanBodyMove) return true;
                return false;
            }
        }


        public IFigure Figure
        {
            get { return m_figure; }
            set { m_figure = value; }
        }


        public IFigure GhostFigure
        {
            get { return m_ghostFigure; }
            set { m_ghostFigure = value; }
        }


        public IView View
        {
            get { return m_view; }
            set { m_view = value; }
        }


        public IFigureContainer FigureContainer
        {
            get { return m_figureContainer; }
            set { m_figureContainer = value; }
        }



        /// <summary>
        /// Records nothing unless a drag is active and IsValidMove is true. Initialize clears
        /// IsValidMove, so it must be set again after mouse down for a drag to be recorded. When
        /// CanBodyMove is set, the move wins over a resize.
        /// </summary>
        protected void AddAction()
        {
            if (CanAddAction)
            {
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

        /// <summary>
        /// Uses the total movement rather than one tick, and picks the micro-grid total under the
        /// same flag MoveGhost checks, so the recorded move agrees with the preview.
        /// </summary>
        protected void AddMoveAction()
        {
            Debug.Assert(m_figureContainer != null);

            if (!m_selSvc.FigureMoveOffset.MicroGridMove)
            {
                MoveAction moveAction = new MoveAction(m_figure, new Vector2D(m_selSvc.FigureMoveOffset.TotalLogicalMovement));
                m_selSvc.AfterMouseUpActions.Add(moveAction);
            }
            else
            {
                MoveAction moveAction = new MoveAction(m_figure, new Vector2D(m_selSvc.FigureMoveOffset.TotalMicroGridLogicalMovement));
                m_selSvc.AfterMouseUpActions.Add(moveAction);
            }
        }

        protected void AddSizeAction()
        {
            // Passes a fresh Copy of the ghost rather than the ghost itself, because the next
            // Initialize rewrites the ghost from the figure.
            ChangeGeometryAction sizeAction = new ChangeGeometryAction(m_figure, m_ghostFigure.Copy());

            Debug.Assert(m_figureContainer != null);
            m_selSvc.AfterMouseUpActions.Add(sizeAction);
        }



        protected bool CanAddAction
        {
            get
            {
                if (IsControllingTriggered && IsValidMove) return true;
                return false;
            }
        }


        /// <summary>
        /// At the end of a gesture, a point found by the view's snap controller takes priority. In
        /// every other case SnapUtil.SetPoint fills m_snapMovePoint.
        /// </summary>
        protected void SetSnapPoint(System.Drawing.Point mouseLocation, bool endAction = false)
        {
            if (endAction)
            {
                ISnapController snapCtrl = SnapUtil.GetSnapController(m_view);

                if (snapCtrl != null)
                {
                    PointD endPointD = new PointD(0.0, 0.0); 
                    if (snapCtrl.GetSnapPoint(mouseLocation, out endPointD))
                    {
                        WriteLineWrapper.Println("Snap exist in SetSnapPoint()...");
                        m_snapMovePoint.X = endPointD.X;
                        m_snapMovePoint.Y = endPointD.Y;
                    }
                    else
                    {
                        SnapUtil.SetPoint(m_view, mouseLocation, ref m_snapMovePoint, endAction);
                    }

                    // Returning here keeps SetPoint from running a second time after the snap
                    // branch has handled the point.
                    return;
                }
            }

            SnapUtil.SetPoint(m_view, mouseLocation, ref m_snapMovePoint, endAction);
        }



    }



}
