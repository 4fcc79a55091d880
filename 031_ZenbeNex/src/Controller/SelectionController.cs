/*
 * Keeps the editor's current selection of figures and turns raw mouse and key events into
 * selection, hover highlighting and cancel behaviour. Each selected figure is recorded in three
 * dictionaries at once: figure by id, figure controller by id, and figure by id grouped under the
 * controller's layer index. AddController fills all three and DeleteFigureController or
 * ClearAllSelections empty them. Mouse events go to separate action objects that share
 * m_selectionMarker and m_clipDrawTool with this class; their flags decide whether Escape cancels
 * a drag, clears the selection or ends a clip rectangle. A mouse hover detector calls back into a
 * hit test that sets CollisionFigure, which Redraw then highlights and uses to pick a grip cursor.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;

using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

using GuiLabs.Undo;

using ZenbeNex;
using ZenbeNex.Kernel;
using ZenbeNex.View;

using Lemonade.Mathmatics;
using Lemonade;

namespace ZenbeNex.Controller
{
    /// <summary>
    /// Serves as both the mouse/key controller for selection mode and the selection service that
    /// other code queries for the current selection.
    /// </summary>
    public class SelectionController : BaseController, IController, ISelectionService, IDisposable
    {
        #region Fields
        /// <summary>
        /// Hit-test settings shared with the mouse actions through HitTestInfo; SetupHitTestInfo
        /// refreshes its screen point, world point and collision rectangle on every call.
        /// </summary>
        private IHitTestInfo m_hitInfo;

        private IFigureControllerFactory m_controllerFactory;
        /// <summary>
        /// Maps a figure category to an index into m_ghostGripDrawers; categories missing from it
        /// get no ghost grips and a SizeAll cursor in SetGripCursor.
        /// </summary>
        private IDictionary<int, int> m_dicFigureCategoryToGhostGripDrawer;

        /// <summary>
        /// One rectangle object reused by every SetupHitTestInfo call; its contents are overwritten
        /// each time instead of a new rectangle being made.
        /// </summary>
        private readonly IRectangle2D m_hitTestRect;
        private readonly IFigureMoveOffset m_moveOffset;
        private readonly IClipRectDraw m_clipDrawTool;
        private readonly MouseHoverDetector m_mouseHoverDetector;

        /// <summary>
        /// Its colour is overwritten on every DrawHitFigure call, so any colour set elsewhere lasts
        /// only until the next highlight draw.
        /// </summary>
        private readonly Pen m_thickHitPen;
        private readonly Pen m_thinHitPen;
        private readonly Brush m_highlightTextBrush;
        /// <summary>
        /// Its colour is reset to the inverse of the view's surface colour on every
        /// GetBrushByFigure call.
        /// </summary>
        private readonly SolidBrush m_highlightBrush;

        private readonly IMouseAction m_mouseDownAction;
        private readonly IMouseAction m_mouseMoveAction;
        private readonly IMouseAction m_mouseUpAction;
        private readonly IMouseAction m_clipSelectAction;

        /// <summary>
        /// Shared with the mouse-down, move and up actions; its CanBeFigureControl and
        /// CanBeFigureBodyMove flags tell this class whether a grip drag or body move is in
        /// progress.
        /// </summary>
        private readonly SelectionMarker m_selectionMarker;

        //<LayerIndex, Figure>
        private readonly IDictionary<int, IDictionary<String, IFigure>> m_dicLayeredSelectionFigures;

        //<FigureId, Figure>
        private readonly IDictionary<String, IFigure> m_dicSelectionFigure;

        //<FigureId, Controller>
        private readonly IDictionary<String, IFigureController> m_dicFigureController;

        /// <summary>
        /// Indexed by the values held in m_dicFigureCategoryToGhostGripDrawer, so every value in
        /// that map must be a valid index into this list.
        /// </summary>
        private readonly IList<GhostGripDrawer> m_ghostGripDrawers;

        //수정 불가능한 도형, 건물층의 층지도처럼 선택단계에서 배제되어야 는 경우가 여기에 포함된다.
        //<uniqueName, uniqueName>
        private IDictionary<String, String> m_unEditableFigureIds;

        private IDictionary<int, int> m_exceptClipSelections;

        /// <summary>
        /// The figure last set by SetClickFigure; UnSelectFigure sets it to null whatever figure is
        /// passed in.
        /// </summary>
        private IFigure m_clickFigure;

        private HitTester m_hitTester;

        /// <summary>
        /// Screen position where the hover last began; any mouse movement away from it ends the
        /// hover state in OnMouseMove.
        /// </summary>
        private Point m_hoverPoint;
        private bool m_isEnterMouseHovered;

        /// <summary>
        /// Set by CancelInteraction and reset only by OnMouseDown, so a cancel during a drag stops
        /// the following mouse-up action from running.
        /// </summary>
        private bool m_isCallCancelInteraction;

        /// <summary>
        /// Lets Dispose run its cleanup at most once, whether it is reached from Dispose() or from
        /// the finalizer.
        /// </summary>
        private bool m_isDisposed;
        #endregion

        /// <summary>
        /// Sets up the hit-test geometry, the action objects, the drawing resources and empty
        /// selection dictionaries; selection dash styling starts switched off.
        /// </summary>
        public SelectionController(IFigureContainer ctner, IView view) : base(ctner, view)
        {
            m_hitTestRect = new Rectangle2D(0.0d, 0.0d, 0.0d, 0.0d);

            m_hitInfo = new HitTestInfo(new Point(0, 0), new PointD(0.0d, 0.0d), new Rectangle2D(0.0d, 0.0d, 0.0d, 0.0d));
            // A half width of 6 pixels on each side of the cursor gives the 12-pixel hit-test
            // square set on the next line.
            m_hitInfo.HitTestRectHalfPixelWidth = 6.0d;
            m_hitInfo.HitTestRectPixelWidth = 12.0d;

            m_selectionMarker = new SelectionMarker();

            m_controllerFactory = new BaseFigureControllerFactory(this, ctner, m_view);

            AfterMouseUpActions = new List<AbstractAction>();

            m_clipDrawTool = new ClipRectDrawTool(m_view);
            m_mouseDownAction = new SelectControllerMouseDownAction(view, this, m_selectionMarker, m_clipDrawTool);
            m_mouseMoveAction = new SelectControllerMouseMoveAction(view, this, m_selectionMarker);
            m_mouseUpAction = new SelectControllerMouseUpAction(view, this, m_selectionMarker);
            m_clipSelectAction = new ClipSelectAction(view, this, m_clipDrawTool);

            m_mouseHoverDetector = new MouseHoverDetector(m_view as System.Windows.Forms.Control, 99);
            // Unsubscribed again in Dispose; until then every mouse stop over the view runs
            // MouseHoverDetectorTriggered.
            m_mouseHoverDetector.MouseStoped += new MouseHoverDetector.MouseStopHandler(MouseHoverDetectorTriggered);

            m_moveOffset = new FigureMoveOffset();

            m_dicLayeredSelectionFigures = new Dictionary<int, IDictionary<string, IFigure>>();
            m_dicFigureCategoryToGhostGripDrawer = new FigureCategoryToGhostGripDrawerMapCreator().Create();

            m_ghostGripDrawers = new FigureGhostDrawersCreator().Create();

            m_dicSelectionFigure = new Dictionary<string, IFigure>();
            m_dicFigureController = new Dictionary<string, IFigureController>();

            System.Windows.Forms.Control control = m_view as System.Windows.Forms.Control;
            string penID = GraphicsHelper.GetResourceId(control, "HighlightPenID");
            m_thickHitPen = GraphicsFactory.GetPen(penID);
            
            // The shared pen style is applied first, and the width and dash style are then
            // overridden, so the thick pen is always a solid 5-pixel line whatever the style sets.
            PenStyle penStyle = new HilightPenStyleCreator().Make();
            GraphicsPropertyUtil.SetPenStyle(m_thickHitPen, penStyle);
            m_thickHitPen.Width = 5.0f;

            m_thickHitPen.DashStyle = System.Drawing.Drawing2D.DashStyle.Solid;

            m_thinHitPen = GraphicsFactory.GetPen("Thin_Hit_Pen");
            GraphicsPropertyUtil.SetPenStyle(m_thinHitPen, penStyle);

            m_highlightTextBrush = GraphicsFactory.GetHatchBrush(HatchStyle.Cross, Color.Black, Color.Bisque);

            string brushId = GraphicsHelper.GetResourceId(control, "HighlightBrushID");
            m_highlightBrush = GraphicsFactory.GetSolidBrush(brushId);

            m_hoverPoint = new Point(0, 0);

            m_unEditableFigureIds = new Dictionary<string, string>();

            m_exceptClipSelections = new Dictionary<int, int>();

            m_hitTester = new HitTester(view, 12);

            this.CanFigureHilightDraw = true;

            this.DashStyles = new Dictionary<string, DashStyle>();
            // While this stays false, SetSelectionDashStyle and BackToOriginDashStyle return false
            // at once and never change any figure.
            this.ApplySelectionLineDash = false;

            this.RenderFlagDirty = 0;
        }

        /// <summary>
        /// Runs the same cleanup as Dispose(), because Dispose(bool) unhooks the hover detector
        /// whatever the value of disposing.
        /// </summary>
        ~SelectionController()
        {
            Dispose(false);
        }

        #region IController의 구현메소드
        /// <summary>
        /// A press ends any active hover and clears the cancel flag, so the mouse-up that follows
        /// this press runs normally unless CancelInteraction is called again.
        /// </summary>
        public void OnMouseDown(System.Windows.Forms.MouseEventArgs e)
        {
            if (m_isEnterMouseHovered)
            {
                CadControl cad = m_view as CadControl;
                if (cad != null)
                {
                    cad.OnLeaveHover();
                }
            }

            m_isCallCancelInteraction = false;
            m_isEnterMouseHovered = false;
            m_mouseDownAction.Do(e);
        }

        public void OnMouseDoubleDown(System.Windows.Forms.MouseEventArgs e)
        {
        }

        /// <summary>
        /// Ends the hover as soon as the pointer moves even one pixel from where it began, e.g.
        /// hover at (100,50) and a move to (101,50) gives deltaX 1, so OnLeaveHover fires.
        /// </summary>
        public void OnMouseMove(System.Windows.Forms.MouseEventArgs e)
        {
            if (m_isEnterMouseHovered)
            {
                CadControl cad = m_view as CadControl;
                if (cad != null)
                {
                    int deltaX = MathUtil.IntAbs(e.X - m_hoverPoint.X);
                    int deltaY = MathUtil.IntAbs(e.Y - m_hoverPoint.Y);
                    if (deltaX > 0 || deltaY > 0)
                    {
                        cad.OnLeaveHover();
                        m_isEnterMouseHovered = false;
                    }
                }
            }

            // Reports every position to the hover detector so it can tell when the mouse stops
            // again.
            m_mouseHoverDetector.SetMouseMovePosition(e.X, e.Y);

            // The clip tool sees the move before the move action runs, so the action reads the
            // updated clip state.
            m_clipDrawTool.OnMouseMove(e);
            m_mouseMoveAction.Do(e);
        }

        /// <summary>
        /// Clip selection is always processed; the regular mouse-up action is skipped when
        /// CancelInteraction was called since the last mouse down, for example after Escape during
        /// a drag.
        /// </summary>
        public void OnMouseUp(System.Windows.Forms.MouseEventArgs e)
        {
            m_clipSelectAction.Do(e);
            
            if (m_isCallCancelInteraction == false)
            {
                m_mouseUpAction.Do(e);
            }
        }

        public new void OnKeyDown(System.Windows.Forms.KeyEventArgs e)
        {
            // Iterates a copy of the controllers, so a controller's key handler can change
            // FigureControllers without breaking the enumeration.
            System.Collections.Generic.List<IFigureController> list = new System.Collections.Generic.List<IFigureController>(FigureControllers.Values);
            foreach (IFigureController item in list)
            {
                item.OnKeyDown(e);
            }

            // Escape has three outcomes. An active clip rectangle is ended and the view redrawn.
            // With no clip and some controllers present, the selection is cleared. While a figure
            // grip is being controlled, the interaction is cancelled instead.
            if (e.KeyCode == System.Windows.Forms.Keys.Escape)
            {
                bool canRenderAll = false;

                if (m_clipDrawTool.CanClip)
                {
                    canRenderAll = true;
                    m_clipDrawTool.OnMouseUp(null);
                }

                if (m_selectionMarker.CanBeFigureControl == false)
                {
                    if (canRenderAll)
                    {
                        m_view.RenderAll(false);
                    }
                    else if (CheckUtil.ExistItem(FigureControllers.Count))
                    {
                        SetClickFigure(null);
                        // ClearAllSelections does nothing while Ctrl is held, so Ctrl+Escape
                        // clears the click figure but keeps the selection.
                        this.ClearAllSelections();
                        m_view.RenderAll(true);
                    }
                }
                else
                {
                    WriteLineWrapper.Println("===== 사용자에의한 도형 움직임 취소 =====");
                    this.CancelInteraction();
                }
            }
        }

        public void Update()
        {
            m_clipDrawTool.Update();
        }

        /// <summary>
        /// The clip rectangle is drawn first and the hover highlight on top of it.
        /// </summary>
        public void Redraw(Graphics graphics)
        {
            m_clipDrawTool.Redraw(graphics);
            
            DrawCollisionFigure(graphics);
        }
        #endregion

        #region IDisposable 인터페이드 구현
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// The disposing branch is empty, so managed and finalizer paths do the same work: unhook
        /// and dispose the hover detector, then set the flag.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (m_isDisposed) return;

            if (disposing)
            {

            }

            m_mouseHoverDetector.MouseStoped -= new MouseHoverDetector.MouseStopHandler(MouseHoverDetectorTriggered);
            m_mouseHoverDetector.Dispose();

            m_isDisposed = true;
        }
        #endregion

        #region ISelectionService의 구현메소드
        /// <summary>
        /// The factory may return null for a figure it has no controller for; AddController then
        /// ignores the call.
        /// </summary>
        public void AddFigureController(IFigure figure)
        {
            IFigureController fc = m_controllerFactory.Create(figure);
            AddController(fc, figure);
        }

        public void DeleteFigureController(IFigure figure)
        {
            String figureId = figure.UniqueName;
            DeleteFigureController(figureId);
        }

        /// <summary>
        /// Removes the id from all three selection dictionaries. The layer comes from the removed
        /// controller; with no controller, layer 0 is assumed, and GetSelectionFigures creates an
        /// empty layer-0 dictionary if none exists.
        /// </summary>
        private void DeleteFigureController(String figureId)
        {
            IFigureController fc = null;
            if (FigureControllers.ContainsKey(figureId))
            {
                fc = FigureControllers[figureId];
                FigureControllers.Remove(figureId);
            }

            if (SelectionFigures.ContainsKey(figureId))
            {
                SelectionFigures.Remove(figureId);
            }

            int layerIndex = 0;
            if (fc != null) layerIndex = fc.FigureLayerIndex;
            IDictionary<String, IFigure> layeredSelections = GetSelectionFigures(layerIndex);
            if (layeredSelections.ContainsKey(figureId))
            {
                layeredSelections.Remove(figureId);
            }
        }

        /// <summary>
        /// Clears the hover figure and the current selection, then selects every default figure and
        /// every figure on layers that allow editing. Uneditable and invisible ids are skipped. If
        /// Ctrl is held, the clear is skipped and figures are added to the existing selection.
        /// </summary>
        public void SelectAll()
        {
            InitCollisionFigure();
            ClearAllSelections();

            foreach (IFigure figure in m_figureCtner.DefaultFigures)
            {
                if (m_unEditableFigureIds.ContainsKey(figure.UniqueName) || FigureContainer.UnvisibleFigureIds.ContainsKey(figure.UniqueName))
                {
                    continue;
                }

                IFigureController fc = m_controllerFactory.Create(figure);
                AddController(fc, figure);

                this.SetSelectionDashStyle(figure);
            }

            foreach (ILayer layer in m_figureCtner.Layers)
            {
                if (layer.CanEditFigure)
                {
                    foreach (IFigure figure in layer.Figures)
                    {
                        if (m_unEditableFigureIds.ContainsKey(figure.UniqueName) || FigureContainer.UnvisibleFigureIds.ContainsKey(figure.UniqueName))
                        {
                            continue;
                        }

                        IFigureController fc = m_controllerFactory.Create(figure);
                        AddController(fc, figure);

                        this.SetSelectionDashStyle(figure);
                    }
                }
            }
        }

        /// <summary>
        /// Adds to the current selection without clearing it; figures the factory cannot make a
        /// controller for are skipped.
        /// </summary>
        public void Selects(IEnumerable<IFigure> fs)
        {
            InitCollisionFigure();

            foreach (IFigure figure in fs)
            {
                IFigureController fc = m_controllerFactory.Create(figure);
                if (fc == null) continue;

                AddController(fc, figure);
                this.SetSelectionDashStyle(figure);
            }
        }

        /// <summary>
        /// Holding Ctrl makes this a no-op, which keeps multi-selection gestures additive.
        /// </summary>
        public void ClearAllSelections()
        {
            if (KeyHelper.IsControlKeyDown()) return;

            // Dash styles are restored before the dictionaries are emptied, because the restore
            // needs the selected figures.
            foreach (IFigure figure in SelectionFigures.Values)
            {
                BackToOriginDashStyle(figure);
            }

            SelectionFigures.Clear();
            FigureControllers.Clear();

            // The per-layer dictionaries are emptied but kept, so later GetSelectionFigures calls
            // return the same objects.
            foreach (IDictionary<String, IFigure> dicLayeredSelection in m_dicLayeredSelectionFigures.Values)
            {
                dicLayeredSelection.Clear();
            }

            CadControl cad = m_view as CadControl;
            if (cad != null)
            {
                cad.OnClearSelect();
            }
        }

        /// <summary>
        /// Builds a square collision rectangle around the mouse using the half width (6 pixels, so
        /// 12 across). It also converts the screen point to world coordinates through the view
        /// handler; the hover and mouse actions read these values afterwards.
        /// </summary>
        public void SetupHitTestInfo(Point mouseLocation)
        {
            FigureItemUtil.GetPointCollisionRect(mouseLocation, (int)m_hitInfo.HitTestRectHalfPixelWidth, m_view.ViewHandler, m_hitTestRect, 0.0d);

            m_hitInfo.CollisionRectangle = m_hitTestRect;

            m_hitInfo.ScreenPoint = mouseLocation;
            m_hitInfo.WorldPointX = m_view.ViewHandler.XPixelToPosition(mouseLocation.X);
            m_hitInfo.WorldPointY = m_view.ViewHandler.YPixelToPosition(mouseLocation.Y);
        }

        public void InitCollisionFigure()
        {
            this.CollisionFigure = null;
        }

        /// <summary>
        /// Passing null to the clip tool's mouse-up ends any clip rectangle without a real mouse
        /// event.
        /// </summary>
        public void InitClipSelection()
        {
            m_clipDrawTool.OnMouseUp(null);
        }

        /// <summary>
        /// Undoes an in-progress drag. It sets the flag first so the pending mouse-up is ignored,
        /// then runs CancelAction and resets every controller. Controller relations, the marker,
        /// the pending after-mouse-up actions, the snap guides and any clip rectangle are cleared
        /// next, and finally the view is re-rendered. The stopwatch only feeds log output.
        /// </summary>
        public void CancelInteraction()
        {
            m_isCallCancelInteraction = true;

            WriteLineWrapper.Println("CancelInteraction() Called...");

            Stopwatch sw = new Stopwatch();

            if (this.CancelAction != null)
            {
                sw.Start();
                this.CancelAction.Do();
                sw.Stop();

                WriteLineWrapper.Println("CancelAction() call time:" + sw.ElapsedMilliseconds);
            }

            // Restart resets the elapsed time, so each logged figure covers only its own step.
            sw.Restart();
            foreach (IFigureController item in FigureControllers.Values)
            {
                item.Initialize();
            }
            sw.Stop();
            WriteLineWrapper.Println("All controllers init time:" + sw.ElapsedMilliseconds);

            sw.Restart();
            // Relations are cleared on a copy of the controllers, so a controller that changes
            // FigureControllers during ClearRelationControllers cannot break the loop.
            System.Collections.Generic.List<IFigureController> list = new System.Collections.Generic.List<IFigureController>(FigureControllers.Values);
            foreach (IFigureController item in list)
            {
                item.ClearRelationControllers();
            }
            sw.Stop();
            WriteLineWrapper.Println("All controllers clear relation time:" + sw.ElapsedMilliseconds);

            sw.Restart();
            m_selectionMarker.Initialize();
            AfterMouseUpActions.Clear();

            CadControl cad = m_view as CadControl;
            if (cad != null)
            {
                ISnapController sc = cad.SnapController;
                // Both coordinates are set to int.MinValue before the guide graphics are cleared.
                sc.Init(int.MinValue, int.MinValue);
                sc.InitGuideGraphics();

                if (cad.ShowGravitySnapbox)
                {
                    cad.RestoreCursor();
                    cad.UpdateCursor(true);

                    cad.SizeControlTriggered = false;
                }
            }

            InitClipSelection();
            sw.Stop();
            WriteLineWrapper.Println("Clear remains time:" + sw.ElapsedMilliseconds);

            m_view.RenderAll(false);
        }

        public IFigure ClickFigure
        {
            get { return m_clickFigure; }
        }

        /// <summary>
        /// Passing null only clears the click figure; no dash style or OnSelect notification is
        /// applied.
        /// </summary>
        public void SetClickFigure(IFigure figure)
        {
            m_clickFigure = figure;

            CadControl cad = m_view as CadControl;
            if (cad != null && figure != null)
            {
                SetSelectionDashStyle(figure);
                cad.OnSelect(figure);
            }
        }

        public void UnSelectFigure(IFigure figure)
        {
            m_clickFigure = null;

            CadControl cad = m_view as CadControl;
            if (cad != null && figure != null)
            {
                BackToOriginDashStyle(figure);
                cad.OnUnSelect(figure);
            }
        }

        //선택된 도형의 라인의 DashStyle 선택표시를 위해 Dash를 설정한다
        public bool SetSelectionDashStyle(IFigure f)
        {
            // Stores the figure's current dash under its UniqueName and switches it to Dash;
            // compound figures recurse into their children. Returns true only when the figure
            // itself changed. Disabled styling, a null figure, a category above 0, or an id
            // already stored all return false and leave children untouched. Example: a Solid line
            // stores DashStyles[id] = Solid and becomes Dash, and a second call returns false.
            if (this.ApplySelectionLineDash == false || f == null) return false;

            if (f.Category > 0) return false;

            if (this.DashStyles.ContainsKey(f.UniqueName)) return false;

            DashStyle dashStyle = f.StrokeDashStyle;
            this.DashStyles.Add(f.UniqueName, dashStyle);

            f.StrokeDashStyle = DashStyle.Dash;

            ICompoundFigure cf = f as ICompoundFigure;

            if (cf != null)
            {
                foreach (IFigure fg in cf.Figures)
                {
                    SetSelectionDashStyle(fg);
                }
            }

            return true;
        }

        //configure된 라인의 DashStyle을 원래상태로 되돌림.
        public bool BackToOriginDashStyle(IFigure f)
        {
            // Restores and forgets the stored dash for this figure if one exists, then always
            // recurses into compound children. Returns true whenever styling is enabled and the
            // figure is non-null, even if nothing was stored.
            if (this.ApplySelectionLineDash == false || f == null) return false;

            if (this.DashStyles.ContainsKey(f.UniqueName))
            {
                f.StrokeDashStyle = this.DashStyles[f.UniqueName];
                this.DashStyles.Remove(f.UniqueName);
            }

            ICompoundFigure cf = f as ICompoundFigure;

            if (cf != null)
            {
                foreach (IFigure fg in cf.Figures)
                {
                    BackToOriginDashStyle(fg);
                }
            }

            return true;
        }

        public bool ApplySelectionLineDash
        {
            get;
            set;
        }

        public int RenderFlagDirty
        {
            get;
            set;
        }

        //단일 선택의 경우 IFigure를 반환하고, 다중이상이면 null을 반환
        public IFigure GetSingleSelectedFigure(int figureCategory)
        {
            // Returns a figure only when exactly one is selected and it has the given category;
            // two selections, or one of another category, give null.
            if (SelectionFigures.Count == 1)
            {
                List<IFigure> list = new List<IFigure>(SelectionFigures.Values);
                if (list[0].Category == figureCategory) return list[0];
                else return null;
            }
            else return null;
        }

        /// <summary>
        /// Always returns a new list, empty when nothing of that category is selected, so callers
        /// may change it freely.
        /// </summary>
        public IList<IFigure> GetSelectedFigures(int figureCategory)
        {
            List<IFigure> result = new List<IFigure>();

            if (SelectionFigures.Count > 0)
            {
                List<IFigure> list = new List<IFigure>(SelectionFigures.Values);
                foreach (IFigure figure in list)
                {
                    if (figure.Category == figureCategory)
                    {
                        result.Add(figure);
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// Only used with two or more selections; returns the first match in dictionary enumeration
        /// order, which Dictionary does not guarantee to follow insertion order.
        /// </summary>
        public IFigure GetSingleFigureOnMultiSelected(int figureCategory)
        {
            if (SelectionFigures.Count > 1)
            {
                List<IFigure> list = new List<IFigure>(SelectionFigures.Values);
                foreach (IFigure figure in list)
                {
                    if (figure.Category == figureCategory) return figure;
                }

                return null;
            }
            else return null;
        }

        /// <summary>
        /// With two or more selections, returns whichever figure the dictionary enumerates first;
        /// with zero or one it returns null.
        /// </summary>
        public IFigure GetMultiSelectedFigure()
        {
            if (SelectionFigures.Count > 1)
            {
                List<IFigure> list = new List<IFigure>(SelectionFigures.Values);
                return list[0];
            }
            else return null;
        }

        public IFigure GetSingleSelectedFigure()
        {
            if (SelectionFigures.Count == 1)
            {
                List<IFigure> list = new List<IFigure>(SelectionFigures.Values);
                return list[0];
            }
            else return null;
        }
        #endregion

        #region Properties
        public IFigureContainer FigureContainer
        {
            get { return m_figureCtner; }
            set { m_figureCtner = value; }
        }

        public IFigureControllerFactory FigureControllerFactory
        {
            get { return m_controllerFactory; }
            set { m_controllerFactory = value; }
        }

        public IHitTestInfo HitTestInfo
        {
            get { return m_hitInfo; }
            set { m_hitInfo = value; }
        }

        /// <summary>
        /// Returns the live dictionary, not a copy; callers that change it change the selection
        /// directly.
        /// </summary>
        public IDictionary<String, IFigureController> FigureControllers
        {
            get { return m_dicFigureController; }
        }

        public IDictionary<String, IFigure> SelectionFigures
        {
            get { return m_dicSelectionFigure; }
        }

        public IController FigureController
        {
            get { return this; }
        }

        /// <summary>
        /// The figure currently under the hover point; set by the hover hit test and cleared by
        /// InitCollisionFigure and FigureToUnEditable.
        /// </summary>
        public IFigure CollisionFigure
        {
            get;
            set;
        }

        public IFigureMoveOffset FigureMoveOffset
        {
            get { return m_moveOffset; }
        }

        public IDictionary<int, int> FigureCategoryToGhostGripDrawerMap
        {
            get { return m_dicFigureCategoryToGhostGripDrawer; }
            set { m_dicFigureCategoryToGhostGripDrawer = value; }
        }

        public IList<GhostGripDrawer> GhostGripDrawers
        {
            get 
            {
                return m_ghostGripDrawers;
            }
        }

        /// <summary>
        /// A lookup for an unknown layer index creates and stores an empty dictionary, so even
        /// read-only callers add entries to m_dicLayeredSelectionFigures.
        /// </summary>
        public IDictionary<String, IFigure> GetSelectionFigures(int layerIndex)
        {
            if (m_dicLayeredSelectionFigures.ContainsKey(layerIndex))
            {
                return m_dicLayeredSelectionFigures[layerIndex];
            }
            else
            {
                Dictionary<String, IFigure> dic = new Dictionary<String, IFigure>();
                m_dicLayeredSelectionFigures.Add(layerIndex, dic);
                return dic;
            }
        }

        public IList<AbstractAction> AfterMouseUpActions
        {
            get;
            set;
        }

        /// <summary>
        /// True while a grip drag, a body move or a clip rectangle is in progress; hover detection
        /// is skipped while it is true.
        /// </summary>
        public bool CanViewUpdateByDynamicMoving
        {
            get
            {
                if ((m_selectionMarker.CanBeFigureControl == true) || (m_selectionMarker.CanBeFigureBodyMove == true) || (m_clipDrawTool.CanDraw == true))
                {
                    return true;
                }

                return false;
            }
        }

        public bool CanDraw
        {
            get { return this.CanViewUpdateByDynamicMoving; }
        }

        /// <summary>
        /// Clip selection applies only when no grip is being controlled, a clip rectangle is
        /// active, and the move offset counts as a valid move.
        /// </summary>
        public bool CanClipSelect
        {
            get
            {
                if ((m_selectionMarker.CanBeFigureControl == false) && (m_clipDrawTool.CanClip == true) && (this.FigureMoveOffset.IsValidMove()))
                {
                    return true;
                }

                return false;
            }
        }

        public bool CanRenderAll
        {
            get
            {
                if ((m_selectionMarker.CanBeFigureControl == true) || (m_selectionMarker.CanBeFigureBodyMove == true)) return true;

                return false;
            }
        }

        public bool CanFigureHilightDraw
        {
            get;
            set;
        }

        public ISelectFigureFilter SelectFigureFilter
        {
            get;
            set;
        }

        public ICadAction CancelAction
        {
            get;
            set;
        }

        public IMouseAction BeforeMoveMouseAction
        {
            get;
            set;
        }

        public IMouseAction EachMoveMouseAction
        {
            get;
            set;
        }

        public IMouseAction AfterMoveMouseAction
        {
            get;
            set;
        }

        public IClipRectDraw ClipRectDraw
        {
            get { return m_clipDrawTool; }
        }

        public Dictionary<string, DashStyle> DashStyles
        {
            get;
            set;
        }
        #endregion
        
        /// <summary>
        /// Both colours are overwritten on the next DrawHitFigure or GetBrushByFigure call, which
        /// set them from the view's surface colour.
        /// </summary>
        public void ChangeHighlightColor(Color color)
        {
            m_thickHitPen.Color = color;
            m_highlightBrush.Color = color;
        }

        public IDictionary<String, String> UnEditableFigureIds
        {
            get { return m_unEditableFigureIds; }
        }

        public IDictionary<int, int> ExceptClipSelections
        {
            get { return m_exceptClipSelections; }
        }

        //선택되는 도형으로부터 배제하고 편집불가능 영역에 포함시킨다.
        public bool FigureToUnEditable(String figureId)
        {
            // Returns false for an empty id or one already uneditable. Otherwise it drops the
            // figure from hover, restores its dash style and removes it from the selection. The
            // dash is restored before DeleteFigureController because that call removes the figure
            // from SelectionFigures.
            if (string.IsNullOrEmpty(figureId)) return false;

            if (m_unEditableFigureIds.ContainsKey(figureId)) return false;

            if (CheckUtil.ExistObject(CollisionFigure))
            {
                if (CollisionFigure.UniqueName.Equals(figureId)) CollisionFigure = null;
            }

            m_unEditableFigureIds.Add(figureId, figureId);
            if (SelectionFigures.ContainsKey(figureId)) BackToOriginDashStyle(SelectionFigures[figureId]);
            DeleteFigureController(figureId);

            return true;
        }

        /// <summary>
        /// Runs when the mouse stops. It is skipped during clip drawing or dynamic moves. Otherwise
        /// it redoes the hit test at the stop point, and only a newly hovered figure fires
        /// OnEnterHover and refreshes the dynamic view. A stop over the same figure, or over
        /// nothing, raises no new enter event.
        /// </summary>
        private void MouseHoverDetectorTriggered(int x, int y)
        {
            if (m_clipDrawTool.CanClip) return;

            if (this.CanViewUpdateByDynamicMoving) return;

            IFigure oldCollisionFigure = this.CollisionFigure;

            // The hit info must be refreshed before the hit test, because the hit tester reads its
            // collision rectangle.
            SetupHitTestInfo(new Point(x, y));
            InitCollisionFigure();
            SetCollisionFigure();

            if (CheckUtil.ExistObject(CollisionFigure))
            {
                if (oldCollisionFigure != null)
                {
                    if (oldCollisionFigure.UniqueName.Equals(CollisionFigure.UniqueName)) return;
                }

                m_isEnterMouseHovered = true;

                m_hoverPoint.X = x;
                m_hoverPoint.Y = y;

                CadControl cad = m_view as CadControl;
                if (cad != null)
                {
                    cad.OnEnterHover(CollisionFigure);
                }

                m_view.UpdateDynamicView();
            }
        }

        private void SetCollisionFigure()
        {
            this.SetDefaultCollisionFigure();
        }

        /// <summary>
        /// A figure marked uneditable is never reported as hovered, even when the hit tester
        /// returns it.
        /// </summary>
        private void SetDefaultCollisionFigure()
        {
            CollisionFigure = m_hitTester.Hit(m_hitInfo);

            if (CheckUtil.ExistObject(this.CollisionFigure))
            {
                if (this.m_unEditableFigureIds.ContainsKey(this.CollisionFigure.UniqueName))
                {
                    this.CollisionFigure = null;
                }
            }
        }

        /// <summary>
        /// Draws the highlight first, then ghost grips; the grips are drawn with draw set only when
        /// the hovered figure is not already selected.
        /// </summary>
        private void DrawCollisionFigure(Graphics graphics)
        {
            if (CheckUtil.NotExistObject(CollisionFigure)) return;
            if (this.CanFigureHilightDraw == false) return;

            DrawHitFigure(graphics, CollisionFigure);

            if (m_dicFigureCategoryToGhostGripDrawer == null) return;

            bool draw = !SelectionFigures.ContainsKey(this.CollisionFigure.UniqueName);
            SetGripCursor(draw, graphics);
        }

        /// <summary>
        /// For a category with a ghost-grip drawer, the drawer draws around the hovered figure at
        /// the stored screen point and reports which grip is under it, which then picks the cursor.
        /// Other categories get SizeAll. The cursor changes only when no crosshair style is set.
        /// </summary>
        public void SetGripCursor(bool draw, Graphics graphics)
        {
            CadControl cad = m_view as CadControl;
            if (cad == null) return;

            if (CollisionFigure == null) return;

            bool result = m_dicFigureCategoryToGhostGripDrawer.ContainsKey(CollisionFigure.Category);
            if (result)
            {
                Brush highlightBrush = GetBrushByFigure(CollisionFigure);

                int ghostGripDrawerIndex = m_dicFigureCategoryToGhostGripDrawer[CollisionFigure.Category];
                GhostGripDrawer ggd = m_ghostGripDrawers[ghostGripDrawerIndex];
                ggd.Figure = this.CollisionFigure;

                HitGripCategory hitPart = HitGripCategory.None;

                float screenPointX = m_hitInfo.ScreenPointX;
                float screenPointY = m_hitInfo.ScreenPointY;
                ggd.Draw(graphics, m_view.ViewHandler, m_thickHitPen, highlightBrush, draw, screenPointX, screenPointY, out hitPart);

                if (cad.CrossHairStyle == CrossHairStyle.None) SetCursor(cad, hitPart);
            }
            else
            {
                if (cad.CrossHairStyle == CrossHairStyle.None) cad.CurrentCursor = System.Windows.Forms.Cursors.SizeAll;
            }
        }

        /// <summary>
        /// Non-table figures get SizeAll. For a table, the first table part hit by the stored hit
        /// info decides: index 0 gives SizeAll, no hit gives IBeam, a row part gives HSplit, and
        /// any other part gives VSplit. Example: a hit on the row part with index 2 gives HSplit.
        /// </summary>
        private System.Windows.Forms.Cursor GetMovingCursor(IFigure f)
        {
            if (f == null) return System.Windows.Forms.Cursors.SizeAll;

            TableFigure tf = f as TableFigure;
            if (tf == null) return System.Windows.Forms.Cursors.SizeAll;

            int index = -1;
            TableCatg ctg = TableCatg.Row;
            int len = tf.TableInfos.Count;
            for (int i = 0; i < len; i++)
            {
                TableInfo ti = tf.TableInfos[i];
                if (ti.Figure.HitTest(m_hitInfo, m_view.ViewHandler))
                {
                    index = ti.Index;
                    ctg = ti.TableCatg;

                    break;
                }
            }

            if (index == 0) return System.Windows.Forms.Cursors.SizeAll;
            else if (index < 0) return System.Windows.Forms.Cursors.IBeam;
            else if (ctg == TableCatg.Row) return System.Windows.Forms.Cursors.HSplit;
            return System.Windows.Forms.Cursors.VSplit;
        }

        /// <summary>
        /// Maps the grip under the cursor to a resize cursor; Size shares the NE-SW diagonal
        /// cursor, and any other value falls back to GetMovingCursor.
        /// </summary>
        private void SetCursor(CadControl cad, HitGripCategory hgc)
        {
            switch (hgc)
            {
                case HitGripCategory.SizeLeft:
                case HitGripCategory.SizeRight:
                    cad.CurrentCursor = System.Windows.Forms.Cursors.SizeWE;
                    break;
                case HitGripCategory.SizeTop:
                case HitGripCategory.SizeBottom:
                    cad.CurrentCursor = System.Windows.Forms.Cursors.SizeNS;
                    break;
                case HitGripCategory.Size:
                case HitGripCategory.SizeTopRight:
                case HitGripCategory.SizeBottomLeft:
                    cad.CurrentCursor = System.Windows.Forms.Cursors.SizeNESW;
                    break;
                case HitGripCategory.SizeToplLeft:
                case HitGripCategory.SizeBottomRight:
                    cad.CurrentCursor = System.Windows.Forms.Cursors.SizeNWSE;
                    break;
                default:                    
                    cad.CurrentCursor = GetMovingCursor(CollisionFigure);
                    break;
            }
        }

        /// <summary>
        /// Draws the highlight in two passes. The first uses the thick pen in the inverse of the
        /// surface colour at alpha 216. The second draws a thin pen in the surface colour over it,
        /// so the outline contrasts with the background.
        /// </summary>
        private void DrawHitFigure(Graphics g, IFigure hf)
        {
            if (hf == null) return;

            Brush highlightBrush = GetBrushByFigure(hf);
                        
            Color reverseColor =  Color.FromArgb(216, DrawUtil.ReverseColor(m_view.SurfaceColor));
            m_thickHitPen.Color = reverseColor;
            hf.HighlightDraw(g, m_view.ViewHandler, m_thickHitPen, highlightBrush);

            Color surfaceColor = m_view.SurfaceColor;
            m_thinHitPen.Color = surfaceColor;
            this.CollisionFigure.HighlightDraw(g, m_view.ViewHandler, m_thinHitPen, highlightBrush);
        }

        /// <summary>
        /// Resets the shared brush to the inverse surface colour on every call. Figures tagged
        /// TappingMethod, DimAligned or ConnectorImage, and text figures with any non-null tag, get
        /// the cross-hatch brush. Everything else, including figures with a null tag, gets the
        /// solid brush.
        /// </summary>
        private Brush GetBrushByFigure(IFigure figure)
        {
            Color reverseColor = DrawUtil.ReverseColor(m_view.SurfaceColor);
            m_highlightBrush.Color = reverseColor;
            
            if (figure.Tag != null)
            {
                if (figure.Tag.Equals("TappingMethod") || figure.Tag.Equals("DimAligned"))
                {
                    return m_highlightTextBrush;
                }
                else if (figure.Tag.Equals("ConnectorImage"))
                {
                    return m_highlightTextBrush;
                }
                else if (figure is IText)
                {
                    return m_highlightTextBrush;
                }
                else
                {
                    return m_highlightBrush;
                }
            }
            else
            {
                return m_highlightBrush;
            }
        }

        /// <summary>
        /// A null controller or figure makes this a no-op. Each dictionary add is guarded, so
        /// adding the same figure again keeps the first entry and does not throw.
        /// </summary>
        private void AddController(IFigureController fc, IFigure figure)
        {
            if (CheckUtil.NotExistObject(fc) || CheckUtil.NotExistObject(figure)) return;

            int layerIndex = fc.FigureLayerIndex;
            String figureId = figure.UniqueName;

            if (!FigureControllers.ContainsKey(figureId))
            {
                FigureControllers.Add(figureId, fc);
            }
            
            if (!SelectionFigures.ContainsKey(figureId))
            {
                SelectionFigures.Add(figureId, figure);
            }

            // The layer comes from the controller, so the same figure lands in the layer
            // dictionary that DeleteFigureController later looks it up in.
            IDictionary<String, IFigure> layeredSelections = GetSelectionFigures(layerIndex);

            if (!layeredSelections.ContainsKey(figureId))
            {
                layeredSelections.Add(figureId, figure);
            }
        }
    }
}
