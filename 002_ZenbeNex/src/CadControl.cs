/*
 * Hosts a drawing canvas as a WinForms user control. It owns a figure container, a double-buffered
 * renderer (BasicBufferGraphics), a panning controller, a mouse-position zoom controller and a
 * selection service. Mouse, keyboard, wheel and touch-gesture input goes to the panning controller
 * first and then to whichever controller is current. On demand it rebuilds per-layer lists of
 * visible and hit-testable figures for the renderer. It keeps a rendering hint (moving, panning,
 * zooming, sizing) that two 500 ms timers turn into a completed state and a hit-test bitmap redraw
 * once wheel or resize input stops, and it changes tools through the Controller property, which
 * also drives context-menu locking and the cursor.
 */
#region Using Directive
#region System
using System;
using System.Collections.Generic;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using System.Xml.Serialization;
using System.Drawing.Drawing2D;
#endregion
// custom namespace
using ZenbeNex.Action;
using ZenbeNex.Controller;
using ZenbeNex.Model;
using ZenbeNex.View;
using Lemonade.Core;

using Windows7.Multitouch.WinForms;
using Windows7.Multitouch;
// using Lemonade.Utility; (no file declares this namespace)
// using Lemonade.Geometry; (no file declares this namespace)
// using Lemonade.Mathmatics.Geometry; (no file declares this namespace)
#endregion

namespace ZenbeNex {
    /// <summary>
    /// Acts as both the view and the presenter: the constructor passes this instance into every
    /// controller, the renderer and the figure container it creates, so they call back into it for
    /// rendering, cursors and visible-figure lists.
    /// </summary>
    public class CadControl : UserControl, IView, ICadPresentor {

        /// <summary>
        /// What a report row asks of the model item it names (PnlElectricDeviceList passes it on
        /// as the category of IApp.ShowLinkData): select it, or show its linked data. Written from
        /// that caller; the numbers were chosen for this build and meet none of the entity
        /// categories the link viewer treats apart.
        /// </summary>
        public enum ModelActionType {
            SELECT = 1,
            DATA_LINK = 2
        }

        /// <summary>
        /// Signatures for the public events below. Each event is raised only through its matching
        /// On* method, which other code calls; none of them is raised from this control's own input
        /// handling.
        /// </summary>
        public delegate void LockContextMenuHandler();
        public delegate void UnlockContextMenuHandler();
        public delegate void EnterHoverHandler(IFigure figure);
        public delegate void LeaveHoverHandler();
        public delegate void SelectHandler(IFigure figure);
        public delegate void UnSelectHandler(IFigure figure);
        public delegate void ClipSelectHandler(List<IFigure> figures);
        public delegate void ClearSelectHandler();
        public delegate void EndFigureMoveHandler();
        public delegate void CommitAfterMouseUpActionHandler();

        #region Fields
        #region User supplied fields
        private const int SINGLE_SELECTION = 1;
        /// <summary>
        /// Direction arguments that ZoomIn, ZoomOut and the pinch handler pass to
        /// MousePositionZoomController.OperateControl; the wheel handler passes the raw e.Delta
        /// (typically a multiple of ±120) in the same argument instead.
        /// </summary>
        private const int ZOOM_IN_DIR = 1;
        private const int ZOOM_OUT_DIR = -1;
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        /// <summary>
        /// Renderer for the control. It is assigned only after InitializeComponent has already
        /// attached the Resize handler, so a Resize raised before that point sees null, which is
        /// why CadControl_Resize checks for it.
        /// </summary>
        private readonly BasicBufferGraphics m_buffGraphics;
        /// <summary>
        /// Starts with the larger of the control's width and height, and CadControl_Resize keeps
        /// MaxControlSize updated to that same maximum.
        /// </summary>
        private IViewHandler m_viewHandler;
        private ViewInfo m_viewInfo = new ViewInfo();
        private IFigureContainer m_figureCtner;
        /// <summary>
        /// Receives every mouse down, move and up before the current controller does, so a pan can
        /// start no matter which tool is active.
        /// </summary>
        private readonly IController m_panningController;
        /// <summary>
        /// Active tool. It starts as the selection service's FigureController, changes only through
        /// the Controller setter, and is mirrored into the renderer as its DynamicController.
        /// </summary>
        private IController m_currentController;
        private ISelectionService m_selectionSvc;
        private readonly MousePositionZoomController m_zoomController;
        /// <summary>
        /// Parallel to m_hitTestableVisibleFigureLayers: both lists are always grown, shrunk and
        /// cleared together, so index i in one matches index i in the other.
        /// VisibleFigureLayers(true) indexes both by container layer index, so both must hold at
        /// least as many entries as the container has layers.
        /// </summary>
        private readonly IList<IList<IFigure>> m_visibleFigureLayers = new List<IList<IFigure>>();
        private readonly List<List<IFigure>> m_hitTestableVisibleFigureLayers = new List<List<IFigure>>();
        /// <summary>
        /// Maps the UniqueName of each visible child nested inside a compound figure to the
        /// top-level figure it was reached from. It is rebuilt on every visible-figure
        /// recalculation.
        /// </summary>
        private readonly Dictionary<string, IFigure> m_idToParentFigures = new Dictionary<string, IFigure>();
        /// <summary>
        /// Replaced by a fresh instance in the constructor.
        /// </summary>
        private ColorHashGenerator m_colorHashGen = new ColorHashGenerator();
        private CrossHairStyle m_crossHairStyle = CrossHairStyle.None;
        // 컨트롤 바닥 바운딩박스를 배경 마우스 컨트롤러에 알려주기 위해 사용됨
        private readonly MouseDragValidator m_dragValidator;
        /// <summary>
        /// Debounce timers: each wheel notch, pinch or resize stops and restarts them, so they tick
        /// once, 500 ms after the last such event, and their handlers stop them again.
        /// </summary>
        private Timer m_wheelEndTimer;
        private Timer m_sizeEndTimer;
        /// <summary>
        /// Mirrors the calls to the global Cursor.Show and Cursor.Hide. Windows counts those calls,
        /// so the CursorShown setter only makes one when the value actually changes, which keeps
        /// the show and hide calls balanced.
        /// </summary>
        private bool m_cursorShown = true;

        /// <summary>
        /// Null unless the digitizer reported multi-touch support at construction; every touch
        /// handler is wired only in that case.
        /// </summary>
        private readonly GestureHandler m_gestureHandler;

        /// <summary>
        /// Cleared on every mouse down and mouse up and set from outside through
        /// SizeControlTriggered. While it is set and ShowGravitySnapbox is on, UpdateCursor and the
        /// drag path hide the cursor instead of changing its shape.
        /// </summary>
        private bool m_sizeControlTriggered = false;

        private HitTester m_hitTester;

        private Dictionary<int, int> m_hitTestBitmapRenderingOrders;
        #endregion

        #region Custom events
        public event LockContextMenuHandler LockContextMenu;
        public event UnlockContextMenuHandler UnlockContextMenu;
        public event EnterHoverHandler EnterHover;
        public event LeaveHoverHandler LeaveHover;
        public event SelectHandler SelectFigure;
        public event UnSelectHandler UnSelectFigure;
        public event ClipSelectHandler ClipSelect;
        public event ClearSelectHandler ClearSelect;
        public event EndFigureMoveHandler EndFigureMove;
        public event CommitAfterMouseUpActionHandler CommitAfterMouseUpAction;
        #endregion

        /// <summary>
        /// When true, compound figures are left out of the visible lists while the hint is Zoomming
        /// or Panning, and the wheel-end tick then does a full render with recalculation to bring
        /// them back.
        /// </summary>
        private bool m_applySkipBlocksWhileCameraControlled;

        private string m_viewId;
        private bool m_canDrawHitTestBitmap;

        /// <summary>
        /// Construction order matters. The figure container comes first because the panning,
        /// selection, zoom and renderer objects all take it. The selection service and current
        /// controller must exist before the renderer, which takes both. GraphicsFactory is
        /// initialised before any cursor is looked up or added.
        /// </summary>
        public CadControl() {
            // The InitializeComponent() call is required for Windows Forms designer support.
            this.InitializeComponent();

            #region Initializing graphics objects
            // Must run before the CrossHairStyle assignment below, which adds and fetches cursors
            // through GraphicsFactory.
            GraphicsFactory.Initialize();
            #endregion

            this.m_figureCtner = new BasicFigureContainer(this);
            // Width and Height here are the values left after InitializeComponent; resizing later
            // updates the size through MaxControlSize.
            m_viewHandler = new ViewHandler(Math.Max(this.Width, this.Height));
            m_panningController = new FastPanningController(m_figureCtner, this);
            this.m_selectionSvc = new SelectionController(m_figureCtner, this);
            // The selection service's figure controller is the default tool, which is why the
            // Controller setter never disposes that object.
            m_currentController = m_selectionSvc.FigureController;

            // The renderer receives this control twice, once as the surface and once as the
            // presenter, plus the controller that is current at this moment; the Controller setter
            // updates that controller reference later.
            this.m_buffGraphics = new BasicBufferGraphics(this, m_selectionSvc, m_figureCtner, this, m_currentController);
            this.m_zoomController = new MousePositionZoomController(m_figureCtner, this);
            this.m_dragValidator = new MouseDragValidator();
            this.m_colorHashGen = new ColorHashGenerator();

            m_wheelEndTimer = new Timer();
            m_wheelEndTimer.Interval = 500;
            m_wheelEndTimer.Tick += new EventHandler(m_wheelEndTimer_Tick);

            m_sizeEndTimer = new Timer();
            m_sizeEndTimer.Interval = 500;
            m_sizeEndTimer.Tick += new EventHandler(m_sizeEndTimer_Tick);

            // On a machine without a multi-touch digitizer the gesture handler stays null and only
            // mouse and keyboard input reach the controllers.
            if (Windows7.Multitouch.Handler.DigitizerCapabilities.IsMultiTouchReady) {
                m_gestureHandler = Factory.CreateHandler<GestureHandler>(this);
                m_gestureHandler.PanBegin += new EventHandler<GestureEventArgs>(TouchHandler_PanBegin);
                m_gestureHandler.Pan += new EventHandler<GestureEventArgs>(TouchHandler_Pan);
                m_gestureHandler.PanEnd += new EventHandler<GestureEventArgs>(TouchHandler_PanEnd);
                m_gestureHandler.Zoom += new EventHandler<GestureEventArgs>(TouchHandler_Zoom);
                m_gestureHandler.TwoFingerTap += new EventHandler<GestureEventArgs>(TouchHandler_TwoFingerTap);
            }

            m_hitTester = new HitTester(this, 12);

            // Stored only here and exposed through the view interface; the renderer is not read
            // from this property in this class.
            this.CanDrawHitTestBitmap = true;

            CrossHairColor = Color.WhiteSmoke;
            // Goes through the CrossHairStyle setter, so this also loads the MainCursor resource
            // if needed and makes it the control's cursor.
            CrossHairStyle = ZenbeNex.CrossHairStyle.None;

            // Must exist before MapFigureToGroup or ReleaseMapFigureToGroup run, since both index
            // it without a null check.
            this.ToGroupColorHashIds = new Dictionary<int, int>();

            // Created after the other objects because RestoreSelectionMode calls into it whenever
            // it leaves a non-selection tool.
            this.SnapController = new GripPointSnapController(this);

            this.ShowGravitySnapbox = false;
            this.ApplySkipBlocksWhileCameraControlled = false;
        }

        #region Component Designer generated code
        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent() {
            this.SuspendLayout();
            // 
            // CadControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.Black;
            this.Name = "CadControl";
            this.BackColorChanged += new System.EventHandler(this.CadControl_BackColorChanged);
            this.Paint += new System.Windows.Forms.PaintEventHandler(this.CadControl_Paint);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.CadControl_KeyDown);
            this.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.CadControl_MouseDoubleClick);
            this.MouseDown += new System.Windows.Forms.MouseEventHandler(this.CadControl_MouseDown);
            this.MouseMove += new System.Windows.Forms.MouseEventHandler(this.CadControl_MouseMove);
            this.MouseUp += new System.Windows.Forms.MouseEventHandler(this.CadControl_MouseUp);
            this.Resize += new System.EventHandler(this.CadControl_Resize);
            this.ResumeLayout(false);
        }
        #endregion

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing) {
            // Releases the shared GraphicsFactory resources, the renderer, each controller that
            // implements IDisposable, the figure container and each of its layers. The container
            // is then nulled through the FigureContainer setter, which also pushes null into the
            // selection service, its controller factory and the renderer.
            if (disposing && (components != null)) {
                components.Dispose();
            }

#region Release basic graphics system
            GraphicsFactory.ClearResources();
#endregion

            this.m_buffGraphics.Dispose();

            if (m_selectionSvc is IDisposable) {
                (m_selectionSvc as IDisposable).Dispose();
            }
            if (m_currentController is IDisposable) {
                (m_currentController as IDisposable).Dispose();
            }
            if (m_panningController is IDisposable) {
                (m_panningController as IDisposable).Dispose();
            }
            if (this.FigureContainer is IDisposable) {
                (this.FigureContainer as IDisposable).Dispose();
            }
            // Layers are read from the container after the container's own Dispose call, then
            // cleared and detached.
            foreach (ILayer layer in this.FigureContainer.Layers) {
                layer.Dispose();
            }
            this.FigureContainer.Layers.Clear();
            this.FigureContainer.Layers = null;
            // Uses the property setter, not the field, so the selection service, its
            // FigureControllerFactory and the renderer drop their container reference too.
            this.FigureContainer = null;

            base.Dispose(disposing);
        }
        
        #endregion

        /// <summary>
        /// True only when the current controller object itself implements ISelectionService; any
        /// drawing or zoom tool makes it false.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [System.ComponentModel.Browsable(false)]
        public bool IsSelectionMode {
            get {
                if (m_currentController is ISelectionService) {
                    return true;
                }
                else {
                    return false;
                }
            }
        }
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [System.ComponentModel.Browsable(false)]
        public IFigureControllerFactory FigureControllerFactory {
            set {
                this.m_selectionSvc.FigureControllerFactory = value;
            }
        }
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [System.ComponentModel.Browsable(false)]
        public ISelectionService SelectionService {
            get {
                return this.m_selectionSvc;
            }
            set {
                this.m_selectionSvc = value;
            }
        }
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [System.ComponentModel.Browsable(false)]
        public IController Controller {
            get { return m_currentController; }
            set {
                if (this.TableCellActivated) {
                    // 테이블의 셀이 편집중일 때는 다른 도형그림 커서, 다른 도형컨트롤러로 바뀌지 않도록 기본값으로 초기화처리
                    RestoreCursor();
                }
                else {
                    // FigureController의 경우 ISelectionController에 참조된 객체와 동일하므로 dispose하면 절대로 안됨
                    if (!object.ReferenceEquals(m_currentController, this.m_selectionSvc.FigureController)) {
                        if (m_currentController is IDisposable) {
                            IDisposable disposable = m_currentController as IDisposable;
                            disposable.Dispose();
                        }
                    }
                    m_currentController = value;
                    m_buffGraphics.DynamicController = m_currentController;
                    // Compares against the selection service object, not its FigureController, so
                    // assigning the FigureController unlocks the menu only if the two references
                    // are the same object.
                    if (!object.ReferenceEquals(m_currentController, this.m_selectionSvc)) {
                        RestoreCursor();
                        if (LockContextMenu != null) {
                            WriteLineWrapper.Println("LockContextMenu");
                            LockContextMenu();
                        }
                    }
                    else {
                        if (UnlockContextMenu != null) {
                            WriteLineWrapper.Println("UnlockContextMenu");
                            UnlockContextMenu();
                        }
                    }

                    UpdateCursor();

                    // Passes false, so the visible-figure lists built on the previous full render
                    // are drawn again as they are.
                    RenderAll(false);
                }
            }
        }
        /// <summary>
        /// <para>현재 컨트롤 유형(선택도구, 도형그리는 도구 등)과 크로스헤어표시형태 등에 따라 마우스 커서를 업데이트</para>
        /// <para>특히, curve회전 같이 꼭지점을 이동하는 컨트롤이 CadControl과 맞지 않을 경우 방금 이동한 꼭지점의 벡터를 가지고 마우스 커서모양을 결정할 수 있다.
        /// 화면을 리프레쉬 하지 않고서는 커서모양이 커서를 다른곳으로 이동시키기 전에는 갱신되지 않는 현상을 방지하는 목적으로 만들어졌다.</para>
        /// <para>ISelectionController가 디폴트 컨트롤러이고, 스냅박스 모드의 경우 커서 숨김</para>
        /// </summary>
        public void UpdateCursor(bool cancelInteraction=false) {
            // Three cases. A drawing tool with the gravity snapbox on hides the cursor. Selection
            // mode with the snapbox on and a size control triggered hides it too, unless
            // cancelInteraction is passed. Every other case shows the crosshair or main cursor.
            // Example: selection mode, snapbox on, SizeControlTriggered true, cancelInteraction
            // false → hidden; the same call with cancelInteraction true → shown.
            bool isSelMode = IsSelectionMode;

            if (!isSelMode && this.ShowGravitySnapbox) {
                CursorShown = false;
            }else if (isSelMode && this.ShowGravitySnapbox && SizeControlTriggered && !cancelInteraction) {
                CursorShown = false;
            }
            else {
                if (this.ShowCrossHair)
                    this.CurrentCursor = GraphicsFactory.GetCursor("CrossHair");
                else
                    this.CurrentCursor = GraphicsFactory.GetCursor("MainCursor");

                CursorShown = true;
            }
        }
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [System.ComponentModel.Browsable(false)]
        public IFigureContainer FigureContainer {
            get { return m_figureCtner; }
            set {
                m_figureCtner = value;
                m_selectionSvc.FigureContainer = m_figureCtner;
                m_selectionSvc.FigureControllerFactory.FigureContainer = m_figureCtner;
                m_buffGraphics.FigureContainer = m_figureCtner;
            }
        }

        /// <summary>
        /// Stored and returned only; nothing in this class reads the map.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [System.ComponentModel.Browsable(false)]
        public Dictionary<int, int> HitTestBitmapRenderingOrders {
            get {
                return this.m_hitTestBitmapRenderingOrders;
            }

            set {
                this.m_hitTestBitmapRenderingOrders = value;
            }
        }

        public bool ApplySkipBlocksWhileCameraControlled {
            get {
                return this.m_applySkipBlocksWhileCameraControlled;
            }

            set {
                this.m_applySkipBlocksWhileCameraControlled = value;
            }
        }
        #region IView implementations
        public IView View {
            get { return this; }
        }

        public string Id {
            get {
                return m_viewId;
            }

            set {
                m_viewId = value;
            }
        }

        /// <summary>
        /// Only stored here; this class itself never reads the flag.
        /// </summary>
        public bool CanDrawHitTestBitmap {
            get {
                return m_canDrawHitTestBitmap;
            }

            set {
                m_canDrawHitTestBitmap = value;
            }
        }

        #region IController도 완료 처리
        /// <summary>
        /// Does nothing while already in selection mode. Otherwise it resets the parallel and
        /// postponed perpendicular snap flags, the snap point and guide graphics, and the
        /// clip-selection and collision state, and then returns to the default tool. Escape reaches
        /// this path through CadControl_KeyDown.
        /// </summary>
        public void RestoreSelectionMode() {
            if (!this.IsSelectionMode) {
                if (this.SnapController != null) {
                    // for gravity snapping feature

                    this.SnapController.OnParallelSnap = false;
                    this.SnapController.OnPostponementPerpendicularSnap = false;
                }
                this.SnapController.Init(int.MinValue, int.MinValue);
                this.SnapController.InitGuideGraphics();

                m_selectionSvc.InitClipSelection();
                m_selectionSvc.InitCollisionFigure();
                // Goes through the Controller setter, so it is ignored while a table cell is
                // active, and otherwise disposes the tool being left and re-renders.
                this.Controller = m_selectionSvc.FigureController;
                
                // The cursor resources are loaded lazily and only once per name; later calls reuse
                // the registered cursor.
                if(!GraphicsFactory.ExistCursor("MainCursor"))
                    GraphicsFactory.AddCursor("MainCursor", new MemoryStream(Resource.MainCursor));

                if (!GraphicsFactory.ExistCursor("CrossHair"))
                    GraphicsFactory.AddCursor("CrossHair", new MemoryStream(Resource.CrossHair));

                if(this.ShowCrossHair)
                    this.CurrentCursor = GraphicsFactory.GetCursor("CrossHair");
                else
                    this.CurrentCursor = GraphicsFactory.GetCursor("MainCursor");
            }
        }

        public HitTester HitTester {
            get {
                return m_hitTester;
            }
        }
        #endregion

        #region IController

        /// <summary>
        /// Goes through the Controller setter, so the tool being replaced is disposed unless it is
        /// the shared FigureController; F5 calls this.
        /// </summary>
        public void ActivateZoomByDragArea() {
            this.Controller = new DragZoomAreaController(this);
        }
        #endregion IController

        public ISnapController SnapController { get; set; }
        #endregion IView implementations

        #region ICadPresentor implementations
        /// <summary>
        /// Zooms about the control's centre by a factor of 1.5; for an 800×600 control the centre
        /// passed is (400, 300). The half size is truncated, so a 801-pixel width gives 400.
        /// </summary>
        public void ZoomIn() {
            // 영역선택 중에는 ESC 종료 혹은 선택완료전까지 이 명령어를 무시한다
            if (this.m_selectionSvc.CanClipSelect) {
                return;
            }
            this.m_zoomController.OperateControl(ZOOM_IN_DIR, new Point((int)(this.Width * 0.5), (int)(this.Height * 0.5)), 1.5);
        }
        public void ZoomOut() {
            // 영역선택 중에는 ESC 종료 혹은 선택완료전까지 이 명령어를 무시한다
            if (this.m_selectionSvc.CanClipSelect) {
                return;
            }
            this.m_zoomController.OperateControl(ZOOM_OUT_DIR, new Point((int)(this.Width * 0.5), (int)(this.Height * 0.5)), 1.5);
        }
        /// <summary>
        /// The toolbar path: if the action reports it did nothing, a full render with recalculation
        /// still refreshes the view. The F4 key path runs the same action without that fallback.
        /// </summary>
        public void ZoomDocumentArea() {
            IActionRunner zoomAct = new ZoomDocumentAreaAction(this.m_figureCtner, this);
            bool result = zoomAct.Run();
            if (!result) {
                // 전체화면표시 명령이 수행되지 않았을 경우 단순 리프래쉬
                RenderAll(true);
            }
        }
        /// <summary>
        /// Acts only when exactly one figure is selected; with none or several it does nothing.
        /// </summary>
        public void ZoomToFigureArea() {
            List<IFigure> selCol = new List<IFigure>(SelectionService.SelectionFigures.Values);
            if (selCol.Count == 1) {
                IActionRunner zoomAct = new ZoomToFigureAction(this, selCol[0], (int)Width, (int)Height);
                zoomAct.Run();
            }
        }
        #region IController도 완료 처리
        /// <summary>
        /// Derived from CrossHairStyle; any style other than None counts as showing it.
        /// </summary>
        public bool ShowCrossHair {
            get {
                return this.CrossHairStyle != CrossHairStyle.None;
            }
        }
        /// <summary>
        /// While true, UpdateCursor and the drag path hide the system cursor instead of changing
        /// its shape.
        /// </summary>
        public bool ShowGravitySnapbox { get; set; }

        /// <summary>
        /// Switches the control's cursor to match the new style before storing it, loading the
        /// cursor resource into GraphicsFactory the first time it is needed.
        /// </summary>
        public CrossHairStyle CrossHairStyle {
            get { return m_crossHairStyle; }
            set {
                CrossHairStyle curCrossHairStyle = value;
                if(curCrossHairStyle == CrossHairStyle.None) {
                    // 커서모양을 바뀌게 하려면 GraphicsFactory에서 커서를 새로 설정해야지 현재 다루는
                    // 마우스커서가 마우스컨트롤러에 의해 바뀌게 된다.
                    if(!GraphicsFactory.ExistCursor("MainCursor")) {
                        GraphicsFactory.AddCursor("MainCursor", new MemoryStream(Resource.MainCursor));
                    }
                    this.CurrentCursor = GraphicsFactory.GetCursor("MainCursor");
                } else {
                    if(!GraphicsFactory.ExistCursor("CrossHair")) {
                        GraphicsFactory.AddCursor("CrossHair", new MemoryStream(Resource.CrossHair));
                    }
                    this.CurrentCursor = GraphicsFactory.GetCursor("CrossHair");
                }
                m_crossHairStyle = curCrossHairStyle;
            }
        }
        public Color CrossHairColor {
            get;set;
        }
        #endregion

        /// <summary>
        /// Passes true as the renderer's first argument; RenderDynamic and the Paint handler pass
        /// false. With the default argument the visible-figure lists are rebuilt as well.
        /// </summary>
        public void RenderAll(bool reCalculateVisibleFigure = true) {
            m_buffGraphics.Render(true, reCalculateVisibleFigure);
        }
        public void RenderDynamic() {
            m_buffGraphics.Render(false, false);
        }
        public void RenderBackbufferImage(float dx, float dy) {
            m_buffGraphics.DrawBackbufferImage(dx, dy);
        }
        /// <summary>
        /// OnPaint 이벤트를 발생시키기 위해서는 오직 Invalidte()만을 호출해야만 하며
        /// Render() 와 같은 OnPaint -> Paint 이벤트에서 처리되어야 하는 내용을
        /// 직접 호출해서는 안된다.(도형 회전 더블 드로잉 현상 발생 이유)
        /// </summary>
        public void UpdateDynamicView() {
            // Goes through Invalidate, so drawing happens in CadControl_Paint, which calls
            // Render(false, false).
            this.Invalidate();
        }
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [System.ComponentModel.Browsable(false)]
        public IViewHandler ViewHandler {
            get { return m_viewHandler; }
            set { m_viewHandler = value; }
        }
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [System.ComponentModel.Browsable(false)]
        public ViewInfo ViewInformation {
            get { return m_viewInfo; }
            set { m_viewInfo = value; }
        }
        /// <summary>
        /// Only calls Cursor.Show or Cursor.Hide when the value changes, so repeated assignments of
        /// the same value have no effect on the global cursor.
        /// </summary>
        public bool CursorShown {
            set {
                if(value == m_cursorShown) return;
                if (value)
                    Cursor.Show();
                else
                    Cursor.Hide();

                m_cursorShown = value;
            }

            get {
                return m_cursorShown;
            }
        }
        /// <summary>
        /// With callRender false it returns the cached lists untouched. With true it rebuilds them.
        /// Layers run from the highest index down, and layer 0 is skipped when it is a
        /// DotGridLayer. Figures of visible layers go into the visible list at the same index;
        /// their hit-test candidates are collected in a buffer and kept only if the layer allows
        /// editing. Example: three layers with a dot grid at 0 → layers 2 and 1 are scanned, and
        /// layer 0's lists receive only the container's default figures.
        /// </summary>
        public IList<IList<IFigure>> VisibleFigureLayers(bool callRender) {
            if (!callRender)
                return m_visibleFigureLayers;

            ClearAllVisibleComponents();

            // Shared scratch buffer, cleared after each layer so no candidates leak into the next
            // one.
            List<IFigure> compoundSetBuf = new List<IFigure>();

            int layerCnt = m_figureCtner.Layers.Count;
            int dotGridLayerMax = 0;
            if (layerCnt > 0) {
                DotGridLayer layer = m_figureCtner.Layers[0] as DotGridLayer;
                if (layer != null)
                    dotGridLayerMax = 1;
            }
            // Stops at 1 when layer 0 is a dot grid, at 0 otherwise; with no layers the loop does
            // not run.
            for (int i = layerCnt - 1; i >= dotGridLayerMax; --i) {
                ILayer layer = m_figureCtner.Layers[i];
                bool canEdit = layer.CanEditFigure;
                bool canVisible = layer.CanVisible;

                if (canVisible) {
                    foreach (IFigure f in (layer as ILayer).Figures) {
                        // no visible figures are not added to hit-test set
                        if (m_figureCtner.ContainsUnvisibleFigure(f.UniqueName)) {
                            continue;
                        }
                        AddVisibleFigure(f, m_visibleFigureLayers[i], compoundSetBuf);
                    }
                }

                // A layer that allows editing but is hidden copies an empty buffer, so it
                // contributes no hit-test figures.
                if (canEdit) {
                    // hit-test is only for edit-permitted layer because figures in
                    // not-edit-permitted layer can never be selected
                    m_hitTestableVisibleFigureLayers[i].AddRange(compoundSetBuf);
                }
                // reset buffer
                compoundSetBuf.Clear();
            }

            // Default figures always go to index 0 of both lists, whatever edit permission layer 0
            // has, so at least one entry must exist in each list.
            foreach (IFigure f in m_figureCtner.DefaultFigures) {
                // no visible figures are not added to hit-test set
                if (m_figureCtner.ContainsUnvisibleFigure(f.UniqueName)) {
                    continue;
                }
                AddVisibleFigure(f, m_visibleFigureLayers[0], m_hitTestableVisibleFigureLayers[0]);
            }
            return m_visibleFigureLayers;
        }
        /// <summary>
        /// Clears the contents but keeps the number of per-layer lists, so layer indexes stay
        /// valid.
        /// </summary>
        private void ClearAllVisibleComponents() {
            foreach (IList<IFigure> figures in m_visibleFigureLayers) {
                figures.Clear();
            }
            foreach (List<IFigure> figures in m_hitTestableVisibleFigureLayers) {
                figures.Clear();
            }
            m_idToParentFigures.Clear();
        }
        /// <summary>
        /// Figures outside the visible region are dropped. While the camera is being moved with
        /// skipping enabled, compound figures are dropped too. A plain figure, or a compound with
        /// null Figures, goes into both lists. For a compound, only its children become visible;
        /// the compound itself is hit-testable only when it is a CustomHitFigure, and then its
        /// direct children are not.
        /// </summary>
        private void AddVisibleFigure(IFigure f, IList<IFigure> visibleFigures, List<IFigure> hitTestFigures) {
            if (!this.ViewHandler.IsVisibleRegion(f.VisibleBox)) return;

            bool skipBlocks = false;

            RenderingHint hint = m_buffGraphics.Hint;
            bool applySkip = ApplySkipBlocksWhileCameraControlled;
            // Both the flag and a camera-moving hint are required; at ZoomComplete or
            // PanningComplete the blocks are listed again.
            if (applySkip && (hint == RenderingHint.Zoomming || hint == RenderingHint.Panning))
                skipBlocks = true;
 
            ICompoundFigure cf = f as ICompoundFigure;
            if (cf != null && skipBlocks) // 화면을 조작하는 경우는 블록을 표시하지 않도록 처리함
                return;
 
            CustomHitFigure customHitFigure = f as CustomHitFigure;
            bool pureCompound = customHitFigure == null;
 
            // A compound whose Figures is null is treated like a plain figure and listed as a
            // whole.
            if (cf == null || cf.Figures == null) {
                visibleFigures.Add(f);
                hitTestFigures.Add(f);
            }
            else {
                // A CustomHitFigure is hit-tested as one unit, so its children are passed on with
                // pureCompound false and only drawn.
                if (!pureCompound)
                    hitTestFigures.Add(f);
                foreach (IFigure t in cf.Figures) {
                    AddVisibleCompoundFigure(t, visibleFigures, hitTestFigures, f, pureCompound);
                }
            }
        }
        /// <summary>
        /// Walks the compound tree depth first. Each node is culled by its own visible box, and a
        /// culled node's whole subtree is skipped. Nested compound nodes are listed as visible
        /// themselves, and every node maps to the same top-level parent. Example: block B holding
        /// group G holding line L gives visible G and L, with G→B and L→B in the parent map.
        /// </summary>
        private void AddVisibleCompoundFigure(IFigure f, IList<IFigure> visibleFigures, List<IFigure> hitTestFigures, IFigure parentFigure, bool pureCompound) {

            if (!this.ViewHandler.IsVisibleRegion(f.VisibleBox)) return;
            visibleFigures.Add(f);
            // 필터 커스텀도형도 여기서 히트테스트 영역으로 판단하여 처리됨
            if (pureCompound)
                hitTestFigures.Add(f);

            // The first parent recorded for a UniqueName wins; a later figure with the same name
            // does not overwrite it.
            if(!m_idToParentFigures.ContainsKey(f.UniqueName))
                m_idToParentFigures.Add(f.UniqueName, parentFigure);

            ICompoundFigure cf = f as ICompoundFigure;
            CustomHitFigure customHitFigure = f as CustomHitFigure;
            // Decided per node, so a CustomHitFigure nested deeper stops hit-testing only of its
            // own descendants.
            bool pureChildCompound = customHitFigure == null;
            
            if (cf != null && cf.Figures != null) {
                foreach (IFigure t in cf.Figures) {
                    AddVisibleCompoundFigure(t, visibleFigures, hitTestFigures, parentFigure, pureChildCompound);
                }
            }
        }
        protected override void OnMouseEnter(EventArgs e) {
            // Refreshes the cursor on entry, so a cursor hidden for the snapbox while the pointer
            // was elsewhere takes the right state again.
            UpdateCursor();
            base.OnMouseEnter(e);
        }
        protected override void OnMouseLeave(EventArgs e) {
            // Converts the pointer to client coordinates; the cursor is shown again only when the
            // pointer really is outside the client area, so it is not left hidden over other
            // windows.
            // (PointToClient: user32's ScreenToClient has no entry point under Mono, where every
            // pointer leaving the canvas threw.)
            var screen = PointToClient(Cursor.Position);

            if (!this.ClientRectangle.Contains(screen))
                CursorShown = true;
            base.OnMouseLeave(e);
        }
        /// <summary>
        /// Grows both per-layer lists together and always returns true; it must be called once for
        /// each container layer before VisibleFigureLayers(true) indexes them.
        /// </summary>
        public bool AddVisibleFigureLayer() {
            this.m_visibleFigureLayers.Add(new List<IFigure>());
            this.m_hitTestableVisibleFigureLayers.Add(new List<IFigure>());
            return true;
        }
        /// <summary>
        /// Returns false for an index outside the current count; otherwise removes the same index
        /// from both lists, shifting the later layers down by one.
        /// </summary>
        public bool RemoveVisibleFigureLayer(int layerIndex) {
            int layerSize = this.m_visibleFigureLayers.Count;

            if (layerIndex < 0 || layerIndex >= layerSize) {
                // 정상적인 인덱스 값이 아니면 종료
                return false;
            }

            this.m_visibleFigureLayers.RemoveAt(layerIndex);
            this.m_hitTestableVisibleFigureLayers.RemoveAt(layerIndex);
            return true;

        }
        /// <summary>
        /// Removes the per-layer lists themselves, unlike ClearAllVisibleFigures, which keeps them;
        /// layers must be added again before the next recalculation.
        /// </summary>
        public void ClearVisibleFigureLayers() {
            this.m_visibleFigureLayers.Clear();
            this.m_hitTestableVisibleFigureLayers.Clear();
            this.m_idToParentFigures.Clear();
        }
        public Dictionary<string, IFigure> IdToParentFigures {
            get { return this.m_idToParentFigures; }
        }
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [System.ComponentModel.Browsable(false)]
        public int NumberOfVisibleLayerCount {
            get {
                return this.m_visibleFigureLayers.Count;
            }
        }
        /// <summary>
        /// No range check: an index outside the list throws ArgumentOutOfRangeException from the
        /// List indexer.
        /// </summary>
        public IEnumerable<IFigure> GetHitTestableVisibleFigures(int layerIndex) {
            return this.m_hitTestableVisibleFigureLayers[layerIndex];
        }
        public List<List<IFigure>> GetHitTestableFiguresByLayers {
            get {
                return this.m_hitTestableVisibleFigureLayers;
            }
        }
        /// <summary>
        /// Compares the buffer's pixels in the given range against BackColor, which lets callers
        /// test whether an area shows only background.
        /// </summary>
        public bool IsSameBackgroundPixelColor(int sx, int ex, int sy, int ey) {
            // 뷰에 움직이지 않는 레이어(컨덴서 배출 라인과 동일한 것)는 HitTest비트맵 출력에서 배재되어 있으므로 정확하게 계산된다.
            // 레이어는 움직이지 않지만 비동기 레이어가 되어 그려지지 않고 있을 때에는 도형히트테스트에서 정확하게 판단이 서지 않아 예외적으로 그리게 된다.
            return this.m_buffGraphics.IsSamePixelColor(this.BackColor, sx, ex, sy, ey);
        }
        /// <summary>
        /// Adds the figure to both the visible and the hit-test list of one layer, falling back to
        /// layer 0 for an out-of-range index; with no layer lists at all the fallback throws. The
        /// parent map is not updated.
        /// </summary>
        public void AddVisibleFigure(IFigure figure, int layerCategoryIndex = 0) {
            int size = this.m_visibleFigureLayers.Count;
            if (layerCategoryIndex >= 0 && layerCategoryIndex < size) {
                this.m_visibleFigureLayers[layerCategoryIndex].Add(figure);
                this.m_hitTestableVisibleFigureLayers[layerCategoryIndex].Add(figure);
            }
            else {
                this.m_visibleFigureLayers[0].Add(figure);
                this.m_hitTestableVisibleFigureLayers[0].Add(figure);
            }
        }
        /// <summary>
        /// Same index rule as the add method; List.Remove removes only the first occurrence and
        /// does nothing if the figure is absent.
        /// </summary>
        public void RemoveVisibleFigure(IFigure figure, int layerCategoryIndex = 0) {
            int size = this.m_visibleFigureLayers.Count;
            if (layerCategoryIndex >= 0 && layerCategoryIndex < size) {
                this.m_visibleFigureLayers[layerCategoryIndex].Remove(figure);
                this.m_hitTestableVisibleFigureLayers[layerCategoryIndex].Remove(figure);
            }
            else {
                this.m_visibleFigureLayers[0].Remove(figure);
                this.m_hitTestableVisibleFigureLayers[0].Remove(figure);
            }
        }
        /// <summary>
        /// Clears both sets of lists but, unlike ClearAllVisibleComponents, leaves the
        /// child-to-parent map in place.
        /// </summary>
        public void ClearAllVisibleFigures() {
            foreach (IList<IFigure> figures in this.m_visibleFigureLayers) {
                figures.Clear();
            }
            foreach (IList<IFigure> figures in this.m_hitTestableVisibleFigureLayers) {
                figures.Clear();
            }
        }
        public int SurfaceWidth {
            get { return this.Width; }
        }
        public int SurfaceHeight {
            get { return this.Height; }
        }
        public Color SurfaceColor {
            get { return this.BackColor; }
            set { this.BackColor = value; }
        }
        public Bitmap OffScreenBitmap {
            get { return m_buffGraphics.OffScreenBitmap; }
        }
        public Bitmap HitTestBitmap {
            get { return m_buffGraphics.HitTestBitmap; }
        }
        public Color HitTestBackColor {
            get { return m_buffGraphics.HitTestBackColor; }
        }
        /// <summary>
        /// Reset to false by every mouse down and up, so a value set from outside lasts only until
        /// the next button event.
        /// </summary>
        public bool SizeControlTriggered {
            get {
                return m_sizeControlTriggered;
            }
            set {
                m_sizeControlTriggered = value;
            }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [System.ComponentModel.Browsable(false)]
        public Cursor CurrentCursor {
            get {
                return this.Cursor;
            }
            set {
                this.Cursor = value;
            }
        }
        #endregion
        #region INeedHilight implementations
        /// <summary>
        /// Stores the caller's list reference as it is; later changes to that list are seen through
        /// HilightableFigures.
        /// </summary>
        public void AddHilightableFigures(List<IFigure> figures) {
            this.HilightableFigures = figures;
        }
        public List<IFigure> HilightableFigures {
            get;
            private set;
        }
        public ColorHashGenerator ColorHashGenerator {
            get { return m_colorHashGen; }
        }
        /// <summary>
        /// ** 주의: LengOutUI 외에 이 메소드를 직접 호출하말것 **
        /// </summary>
        /// <param name="f"></param>
        public void MapFigureToGroup(IFigure f) {
            ICompoundFigure cf = f as ICompoundFigure;
            if (cf != null && cf.Figures != null) {
                // map the immediate child of a compound figure as the group's key of it (very fast).
                foreach (IFigure ff in cf.Figures) {
                    MapFigureToGroupRecursive(f, ff);
                }
            }
        }
        /// <summary>
        /// 랭아웃으로부터 도형 그룹에 대응하는 Id를 자식에게 물려주기 위해 준비된 메소드
        /// </summary>
        /// <param name="rootF">최상위 삽입 도형(쉐이프, 블록, 이미지 도형 등)</param>
        /// <param name="childF">왼쪽 이벤트 반사를 물려주는, 즉 가장 말단 자식 도형</param>
        private void MapFigureToGroupRecursive(IFigure rootF, IFigure childF) {
            // An existing key is overwritten, so a figure mapped again under another root now
            // points to the newer root.
            if (this.ToGroupColorHashIds.ContainsKey(childF.HashId))
                this.ToGroupColorHashIds[childF.HashId] = rootF.HashId;
            else
                this.ToGroupColorHashIds.Add(childF.HashId, rootF.HashId);

            ICompoundFigure cf = childF as ICompoundFigure;
            if (cf == null || cf.Figures == null)
                return;
            foreach (IFigure ff in cf.Figures) {
                MapFigureToGroupRecursive(rootF, ff);
            }
        }
        /// <summary>
        /// Removes the keys of all descendants; Dictionary.Remove on a missing key just returns
        /// false, so releasing twice is harmless.
        /// </summary>
        public void ReleaseMapFigureToGroup(IFigure f) {
            ICompoundFigure cf = f as ICompoundFigure;
            if (cf == null || cf.Figures == null)
                return;
            foreach (IFigure ff in cf.Figures) {
                ReleaseMapFigureToGroupRecursive(ff);
            }
        }
        private void ReleaseMapFigureToGroupRecursive(IFigure childF) {
            this.ToGroupColorHashIds.Remove(childF.HashId);
            ICompoundFigure cf = childF as ICompoundFigure;
            if (cf == null || cf.Figures == null)
                return;
            foreach (IFigure ff in cf.Figures) {
                ReleaseMapFigureToGroupRecursive(ff);
            }
        }

        public Dictionary<int, int> ToGroupColorHashIds { get; private set; }
        /// <summary>
        /// Clears the old dictionary and installs a new one, so code still holding the old
        /// reference sees it empty rather than stale.
        /// </summary>
        public void InitToGroupColorHashIds() {
            if(this.ToGroupColorHashIds != null)
                this.ToGroupColorHashIds.Clear();
            this.ToGroupColorHashIds = null;
            this.ToGroupColorHashIds = new Dictionary<int, int>();
        }
        #endregion INeedHilight

        #region LengOutUI Interactions
        /// <summary>
        /// Each On* raiser does nothing when no handler is attached.
        /// </summary>
        public void OnEnterHover(IFigure figure) {
            if (EnterHover != null) {
                EnterHover(figure);
            }
        }
        public void OnLeaveHover() {
            if (LeaveHover != null) {
                LeaveHover();
            }
        }
        public void OnSelect(IFigure figure) {
            if (SelectFigure != null) {
                SelectFigure(figure);
            }
        }
        public void OnUnSelect(IFigure figure) {
            if (UnSelectFigure != null) {
                UnSelectFigure(figure);
            }
        }
        public void OnClipSelect(List<IFigure> figures) {
            if (ClipSelect != null) {
                ClipSelect(figures);
            }
        }
        public void OnClearSelect() {
            if (ClearSelect != null) {
                ClearSelect();
            }
        }
        public void OnEndFigureMove() {
            if (EndFigureMove != null) {
                EndFigureMove();
            }
        }
        public void OnCommitAfterMouseUpAction() {
            if (CommitAfterMouseUpAction != null) {
                CommitAfterMouseUpAction();
            }
        }
        /// <summary>
        /// False whenever the current controller does not implement ISelectionService. Otherwise it
        /// scans the selection service's figure controllers for a table controller whose cell is
        /// selected or being edited. The Controller setter uses this to refuse tool changes.
        /// </summary>
        public bool TableCellActivated {
            get {
                ISelectionService selSvc = m_currentController as ISelectionService;
                if (selSvc == null)
                    return false;
                
                foreach (IFigureController fc in m_selectionSvc.FigureControllers.Values) {
                    TableFigureController tableFigCtroller = fc as TableFigureController;
                    if (tableFigCtroller != null) {
                        // 테이블의 셀이 편집중일 때는 다른 도형그림 커서로 바뀌지 않도록 기존 컨트롤 유지
                        if (tableFigCtroller.CellSelected || tableFigCtroller.CellEditing) {
                            return true;
                        }
                    }
                }

                return false;
            }
        }
        /// <summary>
        /// Narrower than TableCellActivated: only an edit in progress counts. The wheel handler and
        /// the middle double-click use it so zooming does not interrupt typing.
        /// </summary>
        public bool TableCellEditing {
            get {
                ISelectionService selSvc = m_currentController as ISelectionService;
                if (selSvc == null)
                    return false;
                
                foreach (IFigureController fc in m_selectionSvc.FigureControllers.Values) {
                    TableFigureController tableFigCtroller = fc as TableFigureController;
                    if (tableFigCtroller != null) {
                        if (tableFigCtroller.CellEditing) {
                            return true;
                        }
                    }
                }

                return false;
            }
        }
        #endregion

        #region Overridden virtual methods

        /// <summary>
        /// Left empty because the renderer paints the whole surface from its buffer.
        /// </summary>
        protected override void OnPaintBackground(PaintEventArgs e) {
            // prevents flicking.
        }
        /// <summary>
        /// During clip selection or table editing, only the base scroll runs. While panning, the
        /// wheel is dropped entirely, without the base call. Otherwise it zooms about the pointer
        /// by a factor of 1.5 and marks the hint Zoomming.
        /// </summary>
        protected override void OnMouseWheel(MouseEventArgs e) {
            // 영역선택 중에는 OK 혹은 Cancel 버튼 클릭전까지 이 명령어를 무시한다
            if (this.m_selectionSvc.CanClipSelect || this.TableCellEditing) {
                // 윈도우폼 스크롤
                base.OnMouseWheel(e);
                return;
            }

            RenderingHint tempHint = m_buffGraphics.Hint;
            if (tempHint == RenderingHint.Panning)
                return;

            WriteLineWrapper.Println("OnMouseWheel() Zoom!");
            m_zoomController.OperateControl(e.Delta, e.Location, 1.5);
            m_buffGraphics.Hint = RenderingHint.Zoomming;

            // Stop then Start restarts the countdown, so the completion tick fires 500 ms after
            // the last notch rather than after the first.
            m_wheelEndTimer.Stop();
            m_wheelEndTimer.Start();

            // 윈도우폼 스크롤
            base.OnMouseWheel(e);
        }

        #region Process keyboard input
        //https://msdn.microsoft.com/en-us/library/system.windows.forms.control.iskeyboardinput(v=vs.110).aspx
        protected override Boolean IsInputKey(Keys keyData) {
            // Marks the arrow keys as input keys so they arrive in KeyDown and reach the current
            // controller instead of moving focus; other keys keep the default handling.
            Keys key = (keyData & Keys.KeyCode);

            switch (key) {
                case Keys.Up:

                    return true;
                case Keys.Down:

                    return true;
                case Keys.Right:

                    return true;
                case Keys.Left:

                    return true;

            }

            return base.IsInputKey(keyData);

        }
        #endregion

        #endregion Overridden virtual methods

        #region View Event Handlers

        #region KeyDown Event
        /// <summary>
        /// Handles the shortcuts first and then always forwards the key to the current controller.
        /// Because Escape may switch tools through RestoreSelectionMode, the controller that
        /// receives Escape is the one just restored.
        /// </summary>
        private void CadControl_KeyDown(object sender, KeyEventArgs e) {
            WriteLineWrapper.Println("CadControl_KeyDown");
            if (e.KeyCode == Keys.F4) {
                IActionRunner action = new ZoomDocumentAreaAction(this.m_figureCtner, this);
                action.Run();
            }
            if (e.KeyCode == Keys.F5) {
                ActivateZoomByDragArea();
            }
            if (e.KeyCode == Keys.Escape) {
                // 영역선택모드 초기화 포함
                this.RestoreSelectionMode();
            }
            // Alt+F and Alt+V toggle two debug box overlays that exclude each other: turning one
            // on turns the other off, and each toggle re-renders without recalculating visible
            // figures.
            if (e.Alt && e.KeyCode == Keys.F) {
                this.m_buffGraphics.CanDrawFitBox = !this.m_buffGraphics.CanDrawFitBox;
                if (this.m_buffGraphics.CanDrawFitBox) {
                    this.m_buffGraphics.CanDrawVisibleBox = false;
                }
                this.m_buffGraphics.Render(true, false);
            }
            if (e.Alt && e.KeyCode == Keys.V) {
                this.m_buffGraphics.CanDrawVisibleBox = !this.m_buffGraphics.CanDrawVisibleBox;
                if (this.m_buffGraphics.CanDrawVisibleBox) {
                    this.m_buffGraphics.CanDrawFitBox = false;
                }
                this.m_buffGraphics.Render(true, false);
            }
            // Any exception from building or showing the code box is swallowed, so the key press
            // leaves the view unchanged.
            if (e.Control && e.KeyCode == Keys.F12) {
                try {
                    ZenbeNex.Helper.ZenrevexFigureCodeGetter codeGetter = new ZenbeNex.Helper.ZenrevexFigureCodeGetter(this.SelectionService.SelectionFigures);
                    codeGetter.ShowCodeTextBox();
                }catch {
                    // 어떤 예외가 발생하는 경우에는 사용자 인터페이스 오동작을 방지하기 위해 화면에 표시하지 않음
                }
            }
            m_currentController.OnKeyDown(e);
        }
        #endregion

        #region Touch Event
        /// <summary>
        /// Touch pans are replayed as middle-button mouse events (one click, zero wheel delta) at
        /// the gesture location, so they take the same path as a mouse pan.
        /// </summary>
        private void TouchHandler_PanBegin(object sender, GestureEventArgs ge) {
            MouseEventArgs e = new MouseEventArgs(MouseButtons.Middle, 1, ge.Location.X, ge.Location.Y, 0);
            ProcessMouseDown(e);
        }
        private void TouchHandler_Pan(object sender, GestureEventArgs ge) {
            MouseEventArgs e = new MouseEventArgs(MouseButtons.Middle, 1, ge.Location.X, ge.Location.Y, 0);
            ProcessMouseMove(e);
        }
        private void TouchHandler_PanEnd(object sender, GestureEventArgs ge) {
            MouseEventArgs e = new MouseEventArgs(MouseButtons.Middle, 1, ge.Location.X, ge.Location.Y, 0);
            ProcessMouseUp(e);
        }
        /// <summary>
        /// A factor of exactly 1 is ignored. Above 1 it zooms in by that factor. Below 1 the factor
        /// is mirrored around 1 and used to zoom out: 0.8 becomes 1.2. It shares the wheel timer,
        /// so a pinch ends the same way a wheel burst does.
        /// </summary>
        private void TouchHandler_Zoom(object sender, GestureEventArgs ge) {
            double zf = ge.ZoomFactor;

            if (zf == 1.0)
                return;
            if (zf > 1.0) {
                m_zoomController.OperateControl(ZOOM_IN_DIR, ge.Location, zf);
            }
            else {
                zf = 1.0 + (1.0 - zf);
                m_zoomController.OperateControl(ZOOM_OUT_DIR, ge.Location, zf);
            }
            m_buffGraphics.Hint = RenderingHint.Zoomming;

            m_wheelEndTimer.Stop();
            m_wheelEndTimer.Start();
        }
        private void TouchHandler_TwoFingerTap(object sender, GestureEventArgs ge) {
            // The same call as a middle-button double-click: the whole drawing is fitted into
            // view.
            this.ZoomDocumentArea();
        }
        #endregion

        #region Mouse Event
        private void CadControl_MouseDoubleClick(object sender, MouseEventArgs e) {
            WriteLineWrapper.Println("CadControl_MouseDoubleClick");
            // The current controller sees the double-click first, before the middle-button zoom is
            // applied.
            m_currentController.OnMouseDoubleDown(e);
            if (e.Button == MouseButtons.Middle) {
                if(TableCellEditing == false)
                    this.ZoomDocumentArea(); // 더블 휠을 클릭했을 때 도면 전체가 보이도록 표시
            }
        }
        private void CadControl_MouseDown(object sender, MouseEventArgs e) {
            ProcessMouseDown(e);
        }
        private void CadControl_MouseMove(object sender, MouseEventArgs e) {
            ProcessMouseMove(e);
        }
        private void CadControl_MouseUp(object sender, MouseEventArgs e) {
            ProcessMouseUp(e);
        }
        #endregion

        #region Paint Event
        private void CadControl_Paint(object sender, PaintEventArgs e) {
            // Paint never rebuilds the visible-figure lists; only RenderAll with recalculation and
            // resizing do that.
            m_buffGraphics.Render(false, false);
        }
        #endregion

        #region Size Event
        /// <summary>
        /// Nothing happens if the renderer is not built yet or its buffers cannot be recreated for
        /// the new size. Otherwise the view size is updated, the sizing debounce is restarted, the
        /// hint is set to Sizing, and everything is re-rendered with recalculation.
        /// </summary>
        private void CadControl_Resize(object sender, EventArgs e) {
            if (this.m_buffGraphics == null) 
                return;

            if (!this.m_buffGraphics.CreateGraphicsBuffers()) {
                return;
            }
            m_viewHandler.MaxControlSize = Math.Max(this.Width, this.Height);

            m_sizeEndTimer.Stop();
            m_sizeEndTimer.Start();
            m_buffGraphics.Hint = RenderingHint.Sizing;

            RenderAll(true);
        }
        #endregion

        #region BackColor Event
        /// <summary>
        /// Attached by InitializeComponent but does nothing.
        /// </summary>
        private void CadControl_BackColorChanged(object sender, EventArgs e) {
        }
        #endregion
        #endregion

        #region System Event Handlers
        /// <summary>
        /// One-shot: stopping first keeps the tick from repeating. The hit-test offscreen image is
        /// redrawn only here, once resizing has settled, rather than on every Resize.
        /// </summary>
        private void m_sizeEndTimer_Tick(object sender, EventArgs e) {
            m_sizeEndTimer.Stop();

            WriteLineWrapper.Println("Size end~~~");

            m_buffGraphics.Hint = RenderingHint.SizingComplete;
            m_buffGraphics.RenderHitTestOffScreen();
            
        }
        /// <summary>
        /// Fires after both wheel and pinch zooms. It marks the zoom complete and redraws the
        /// hit-test image for the new scale.
        /// </summary>
        private void m_wheelEndTimer_Tick(object sender, EventArgs e) {
            m_wheelEndTimer.Stop();

            WriteLineWrapper.Println("Wheel end~~~");

            m_buffGraphics.Hint = RenderingHint.ZoomComplete;

            if (this.ApplySkipBlocksWhileCameraControlled) {
                m_buffGraphics.Render(true, true); // 화면을 조작할 때 도형 표시를 최적화처리할 경우 완료 시점에 대한 재렌더링이 필요함
            }
            m_buffGraphics.RenderHitTestOffScreen(); // for scailing
        }
        #endregion

        #region Private Methods
        /// <summary>
        /// Clears the size-control flag, then lets the panning controller and the current tool see
        /// the press in that order. When the tool is the selection service itself, it loads the
        /// drag cursor and records where a left drag starts.
        /// </summary>
        private void ProcessMouseDown(MouseEventArgs e) {
            m_sizeControlTriggered = false;

            m_panningController.OnMouseDown(e);
            m_currentController.OnMouseDown(e);
            if (object.ReferenceEquals(m_currentController, m_selectionSvc)) {
                if (!GraphicsFactory.ExistCursor("MainCursorMouseDrag"))
                    GraphicsFactory.AddCursor("MainCursorMouseDrag", new MemoryStream(Resource.MainCursorMouseDrag));

                if (!GraphicsFactory.ExistCursor("CrossHair"))
                    GraphicsFactory.AddCursor("CrossHair", new MemoryStream(Resource.CrossHair));

                // for dragging
                if (e.Button == MouseButtons.Left) {
                    m_dragValidator.SetStartPoint(e.X, e.Y);
                }
            }
        }

        /// <summary>
        /// The hint becomes MouseMoving unless a pan or zoom is in progress. The current tool only
        /// sees the move when the panning controller is not in control, and only then may the
        /// crosshair be drawn. A tool that does not draw itself still gets a dynamic render so the
        /// crosshair follows the pointer. The context menu is locked only once per pan, on the
        /// first move that triggers it.
        /// </summary>
        private void ProcessMouseMove(MouseEventArgs e) {
            RenderingHint tempHint = m_buffGraphics.Hint;
            if (tempHint != RenderingHint.Panning && tempHint != RenderingHint.Zoomming)
                m_buffGraphics.Hint = RenderingHint.MouseMoving;

            m_buffGraphics.CanDrawCrossHair = false;

            m_buffGraphics.MouseMoveX = e.X;
            m_buffGraphics.MouseMoveY = e.Y;

            m_panningController.OnMouseMove(e);

            bool useDynamicController = true;
            BasePanningController panningController = m_panningController as BasePanningController;
            if (panningController != null) {
                useDynamicController = !panningController.CanControl;
            }

            if (useDynamicController) { // 패닝을 제어중일 때는 현재 도구의 마우스무브 이벤트가 발생하면 안됨
                m_currentController.OnMouseMove(e);
                m_buffGraphics.CanDrawCrossHair = true;
            }
            if (!this.m_currentController.CanDraw && m_buffGraphics.CanDrawCrossHair && ShowCrossHair)
                m_buffGraphics.Render(false, false);

            if (panningController == null)
                return;

            bool handledPanningControlling = panningController.CanControl;
            bool wasPanning = panningController.IsPanning;
            if (handledPanningControlling && wasPanning) {
                m_buffGraphics.Hint = RenderingHint.Panning;
                // IsPanningTriggered turns this into a once-per-gesture event; ProcessMouseUp
                // reads it to decide whether to unlock the menu.
                if (!panningController.IsPanningTriggered) {
                    panningController.IsPanningTriggered = true;
                    if (this.LockContextMenu != null) {
                        WriteLineWrapper.Println("LockContextMenu");
                        LockContextMenu();
                    }
                }
            }
            if (object.ReferenceEquals(m_currentController, m_selectionSvc)) {
                // for dragging
                if (e.Button == MouseButtons.Left && m_dragValidator.IsDraggingTriggered(e.X, e.Y)) {
                    if(this.ShowGravitySnapbox && this.SizeControlTriggered)
                        CursorShown = false;
                    else
                        this.CurrentCursor = GraphicsFactory.GetCursor("MainCursorMouseDrag");
                }
            }
        }

        private void ProcessMouseUp(MouseEventArgs e) {
            m_sizeControlTriggered = false;
            m_dragValidator.Initialize();
            m_buffGraphics.CanDrawCrossHair = false;

            // save for performance
            bool handledPanningControlling = false;
            bool wasPanningTriggered = false;
            BasePanningController panningController = m_panningController as BasePanningController;
            if (panningController != null) {
                handledPanningControlling = panningController.CanControl;
                wasPanningTriggered = panningController.IsPanningTriggered;
            }
            if (handledPanningControlling)
                m_buffGraphics.Hint = RenderingHint.PanningComplete;

            m_panningController.OnMouseUp(e);
            m_currentController.OnMouseUp(e);

            // A right-button release under any tool other than the selection service leaves the
            // context menu locked. Example: a drawing tool plus a right-drag pan keeps it locked,
            // while the selection service plus a right-drag pan unlocks it.
            bool currentControllerSelectionMode = true;
            if (!object.ReferenceEquals(m_currentController, m_selectionSvc)) {
                if (e.Button == MouseButtons.Right) {
                    currentControllerSelectionMode = false;
                }
            }
            // for onLeaveHover (context menu released)
            if (currentControllerSelectionMode && handledPanningControlling != false && wasPanningTriggered) {
                if (this.UnlockContextMenu != null) {
                    WriteLineWrapper.Println("UnlockContextMenu");
                    UnlockContextMenu();
                }
            }

            // 왼쪽 도구에 병행해서 사용됨
            // 선택 컨트롤이 아닌 경우(표 생성 커서 등), CursorShown이 false로 변경되어 있다가 생성 후 현재 도구로 변경될 때 커서가 숨겨진 채로 유지되므로 show를 호출하도록 처리
            if (object.ReferenceEquals(m_currentController, m_selectionSvc)) {
                RestoreCursor();
                this.UpdateCursor();
            }
        }
        /// <summary>
        /// Registers every tool cursor by name without checking whether it exists, unlike the other
        /// paths, which add a cursor only when it is missing; it ends with the main cursor active.
        /// </summary>
        private void LoadCursorsAndSetDefualtCursor() {
            GraphicsFactory.AddCursor("LineSegmentTool", new MemoryStream(Resource.LineSegmentTool));
            GraphicsFactory.AddCursor("ArcTool", new MemoryStream(Resource.ArcTool));
            GraphicsFactory.AddCursor("RectangleTool", new MemoryStream(Resource.RectangleTool));
            GraphicsFactory.AddCursor("CircleTool", new MemoryStream(Resource.CircleTool));
            GraphicsFactory.AddCursor("EllipseTool", new MemoryStream(Resource.EllipseTool));
            GraphicsFactory.AddCursor("PolylineTool", new MemoryStream(Resource.PolylineTool));
            GraphicsFactory.AddCursor("CurveTool", new MemoryStream(Resource.CurveTool));
            GraphicsFactory.AddCursor("TextTool", new MemoryStream(Resource.TextTool));
            GraphicsFactory.AddCursor("SpreadHand", new MemoryStream(Resource.SpreadHand));
            GraphicsFactory.AddCursor("GrapHand", new MemoryStream(Resource.GrapHand));
            GraphicsFactory.AddCursor("MainCursorMouseDrag", new MemoryStream(Resource.MainCursorMouseDrag));
            GraphicsFactory.AddCursor("MainCursor", new MemoryStream(Resource.MainCursor));
            this.CurrentCursor = GraphicsFactory.GetCursor("MainCursor");
        }
        /// <summary>
        /// Ensures both base cursors are registered and then applies the one that matches
        /// CrossHairStyle. The cursor's Tag is set to its name, on the object GraphicsFactory
        /// returned.
        /// </summary>
        public void RestoreCursor() {
            if (!GraphicsFactory.ExistCursor("MainCursor"))
                GraphicsFactory.AddCursor("MainCursor", new MemoryStream(Resource.MainCursor));

            if (!GraphicsFactory.ExistCursor("CrossHair"))
                GraphicsFactory.AddCursor("CrossHair", new MemoryStream(Resource.CrossHair));

            if (this.CrossHairStyle != ZenbeNex.CrossHairStyle.None) {
                this.CurrentCursor = GraphicsFactory.GetCursor("CrossHair");
                this.CurrentCursor.Tag = "CrossHair";
            }
            else {
                this.CurrentCursor = GraphicsFactory.GetCursor("MainCursor");
                this.CurrentCursor.Tag = "MainCursor";
            }
        }
        #endregion

    }
}
