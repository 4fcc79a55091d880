using ZenbeNex.Action;
using ZenbeNex.Controller;
using ZenbeNex.Helper;
using ZenbeNex.View;
using Lemonade.Core;
// using Lemonade.Structure; (no file declares this namespace)
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Printing;
using System.IO;
using System.Windows.Forms;
using Windows7.Multitouch.Manipulation;

namespace ZenbeNex
{
    public class CadControl : UserControl, View.IView, ICadPresentor
    {
        readonly BasicBufferGraphics m_buffGraphics;

        IFigureContainer m_figureCtner = null;

        // Panning .
        readonly IController m_panningController;

        // current controller.
        IController m_currentController;

        // zoom.
        readonly MousePositionZoomController m_zoomController;

        // mouse drag validator.
        readonly MouseDragValidator m_dragValidator;

        // multi-touch .
        readonly Windows7.Multitouch.GestureHandler m_gestureHandler;

        // measuring rendering time.
        Timer m_wheelEndTimer;
        // measuring control size changing time.
        Timer m_sizeEndTimer;

        /// <summary>
        /// visible figures.
        /// </summary>
        readonly IList<IList<IFigure>> m_visibleFigureLayers = new List<IList<IFigure>>();

        /// <summary>
        /// uniquename to parent's figure instance.
        /// </summary>
        public Dictionary<string, IFigure> IdToParentFigures { get; } = new Dictionary<string, IFigure>();

        /// <summary>
        /// 각 레이어별 히트테스팅이 가능한 도형들을 모아놓은 리스트.
        /// </summary>
        public List<List<IFigure>> GetHitTestableFiguresByLayers { get; } = new List<List<IFigure>>();

        /// <summary>
        /// this is a flag telling a size of a figure
        /// was changed by size controller.
        /// </summary>
        public bool SizeControlTriggered { get; set; } = false;

        // cross-hair style
        CrossHairStyle m_crossHairStyle = CrossHairStyle.None;

        // used when hide a mouse cursor
        bool m_cursorShown = true;

        const int SINGLE_SELECTION = 1;

        // Zoom Direction
        const int ZOOM_IN_DIR = 1;
        const int ZOOM_OUT_DIR = -1;

        // context menu lock events.
        public event LockContextMenuHandler LockContextMenu;
        public event UnlockContextMenuHandler UnlockContextMenu;

        // view events.
        public event EnterHoverHandler EnterHover;
        public event LeaveHoverHandler LeaveHover;
        public event SelectHandler SelectFigure;
        public event UnSelectHandler UnSelectFigure;
        public event ClipSelectHandler ClipSelect;
        public event ClearSelectHandler ClearSelect;
        public event EndFigureMoveHandler EndFigureMove;
        public event CommitAfterMouseUpActionHandler CommitAfterMouseUpAction;

        /// <summary>
        /// View Information
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public View.ViewInfo ViewInformation { get; set; } = new ViewInfo();

        /// <summary>
        /// 독립적인 색을 가진 영역 해시 생성기.
        /// </summary>
        public View.ColorHashGenerator ColorHashGenerator { get; } = new ColorHashGenerator();

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private IContainer components = null;

        // default constructor.
        public CadControl()
        {
            InitializeComponent();

            GraphicsFactory.Initialize();

            m_figureCtner = new BasicFigureContainer(this);

            // The view handler is sized by the larger side of the control, the same rule the
            // resize handler applies later.
            ViewHandler = new ViewHandler(Math.Max(Width, Height));

            m_panningController = new ZenbeNex.Controller.FastPanningController(this.m_figureCtner, this);

            // default, selection mode .
            SelectionService = new ZenbeNex.Controller.SelectionController(this.m_figureCtner, this);
            // Startup is in selection mode, and the buffer renderer below is given this same
            // controller instance.
            m_currentController = SelectionService.FigureController;

            // buffer component
            m_buffGraphics = new BasicBufferGraphics(this, this.SelectionService,
                this.m_figureCtner, this, this.m_currentController);

            // initializing mouse wheel zoom operator
            m_zoomController = new MousePositionZoomController(this.m_figureCtner, this);

            // mouse drag validator.
            m_dragValidator = new MouseDragValidator();

            ColorHashGenerator = new ColorHashGenerator();

            // initialize rendering time measuring .
            m_wheelEndTimer = new Timer();
            m_wheelEndTimer.Interval = 500;
            m_wheelEndTimer.Tick += new EventHandler(m_wheelEndTimer_Tick);

            m_sizeEndTimer = new Timer();
            m_sizeEndTimer.Interval = 500;
            m_sizeEndTimer.Tick += new EventHandler(m_sizeEndTimer_Tick);

            // 멀티터치.
            if (Windows7.Multitouch.Handler.DigitizerCapabilities.IsMultiTouchReady)
            {
                m_gestureHandler = Windows7.Multitouch.WinForms.Factory.CreateHandler<Windows7.Multitouch.GestureHandler>(
                    this);

                m_gestureHandler.PanBegin += new EventHandler<Windows7.Multitouch.GestureEventArgs>(TouchHandler_PanBegin);
                m_gestureHandler.Pan += new EventHandler<Windows7.Multitouch.GestureEventArgs>(TouchHandler_Pan);
                m_gestureHandler.PanEnd += new EventHandler<Windows7.Multitouch.GestureEventArgs>(TouchHandler_PanEnd);

                m_gestureHandler.Zoom += new EventHandler<Windows7.Multitouch.GestureEventArgs>(TouchHandler_Zoom);

                m_gestureHandler.TwoFingerTap += new EventHandler<Windows7.Multitouch.GestureEventArgs>(TouchHandler_TwoFingerTap);
            }

            // HitTester is created with this control and a value of 12.
            HitTester = new HitTester(this, 12);
            CanDrawHitTestBitmap = true;

            CrossHairColor = Color.WhiteSmoke;
            CrossHairStyle = CrossHairStyle.None;

            ToGroupColorHashIds = new Dictionary<int, int>();

            SnapController = new GripPointSnapController(this);

            // this is for a temporary case.
            ShowGravitySnapbox = false;

            ApplySkipBlocksWhileCameraControlled = false;
        }

        /// <summary>
        /// 마우스 움직임에 따라 도형의 그립 포인트사이에 스냅을 걸 것인지 표현한다.
        /// </summary>
        public ISnapController SnapController { get; set; }

        // KeyDown processor
        private void CadControl_KeyDown(object sender, KeyEventArgs e)
        {
            WriteLineWrapper.Println("CadControl_KeyDown");

            m_currentController.OnKeyDown(e);

            if (e.KeyCode == Keys.F4)
            {
                IActionRunner runner =
                    new ZoomDocumentAreaAction(this.m_figureCtner, this);
                runner.Run();
            }

            if (e.KeyCode == Keys.Escape)
            {
                // ESC를 누르면 일반 모드로 되돌아 감.
                RestoreSelectionMode();
            }

            if (e.Alt && e.KeyCode == Keys.F)
            {
                // The fit box and the visible box are mutually exclusive. Turning one on turns the
                // other off.
                m_buffGraphics.CanDrawFitBox = !m_buffGraphics.CanDrawFitBox;
                if (m_buffGraphics.CanDrawFitBox)
                {
                    m_buffGraphics.CanDrawVisibleBox = false;
                }
                m_buffGraphics.Render(true, false);
            }
            if (e.Alt && e.KeyCode == Keys.V)
            {
                m_buffGraphics.CanDrawVisibleBox = !m_buffGraphics.CanDrawVisibleBox;
                if (m_buffGraphics.CanDrawVisibleBox)
                {
                    m_buffGraphics.CanDrawFitBox = false;
                }
                m_buffGraphics.Render(true, false);
            }


            if (e.Control && e.KeyCode == Keys.F12)
            {
                try
                {
                    ZenrevexFigureCodeGetter lfcg = new ZenrevexFigureCodeGetter(this.SelectionService.SelectionFigures);
                    lfcg.ShowCodeTextBox();
                }
                catch
                {

                }
            }
        }

        // touch handler of a pan begin event.
        private void TouchHandler_PanBegin(object sender,
            Windows7.Multitouch.GestureEventArgs ge)
        {
            // Touch pan is fed through the mouse pipeline as a middle-button drag, so it follows
            // the same panning path as a mouse drag.
            MouseEventArgs e = new MouseEventArgs(MouseButtons.Middle,
                SINGLE_SELECTION, ge.Location.X, ge.Location.Y, 0);
            ProcessMouseDown(e);
        }

        // touch handler of a pan event.
        private void TouchHandler_Pan(object sender, Windows7.Multitouch.GestureEventArgs ge)
        {
            MouseEventArgs e = new MouseEventArgs(MouseButtons.Middle,
                SINGLE_SELECTION, ge.Location.X, ge.Location.Y, 0);
            ProcessMouseMove(e);
        }

        // touch handler of a pan end event.
        private void TouchHandler_PanEnd(object sender, Windows7.Multitouch.GestureEventArgs ge)
        {
            MouseEventArgs e = new MouseEventArgs(MouseButtons.Middle,
                SINGLE_SELECTION, ge.Location.X, ge.Location.Y, 0);
            ProcessMouseUp(e);
        }

        // touch handler of a zoom event.
        private void TouchHandler_Zoom(object sender, Windows7.Multitouch.GestureEventArgs ge)
        {
            double zoomFactor = ge.ZoomFactor;
            // no change .
            if (zoomFactor == 1) return;

            if (zoomFactor > 1)
            {
                m_zoomController.OperateControl(ZOOM_IN_DIR,
                    ge.Location, zoomFactor);
            }
            else
            {
                // Pinch factors below 1 are mirrored around 1 so the zoom controller always gets a
                // factor above 1 plus a direction. For example, 0.8 becomes 1.2 with ZOOM_OUT_DIR.
                zoomFactor = 1 + (1 - zoomFactor);
                m_zoomController.OperateControl(ZOOM_OUT_DIR,
                    ge.Location, zoomFactor);
            }

            m_buffGraphics.Hint = RenderingHint.Zoomming;
            // setting timer .
            m_wheelEndTimer.Stop();
            m_wheelEndTimer.Start();
        }

        // touch handler of a two finger tap event.
        private void TouchHandler_TwoFingerTap(object sender, Windows7.Multitouch.GestureEventArgs ge)
        {
            ZoomDocumentArea();
        }

        /// <summary>
        /// 선택 모드인지 판단한다.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool IsSelectionMode
        {
            get
            {
                if (m_currentController is ISelectionService)
                    return true;

                return false;
            }
        }

        /// <summary>
        /// sets figure controller factory.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IFigureControllerFactory FigureControllerFactory
        {
            set
            {
                SelectionService.FigureControllerFactory = value;
            }
        }

        /// <summary>
        /// selection session service.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public ISelectionService SelectionService { get; set; }

        /// <summary>
        /// grep a current controller.
        /// or using to change a current controller.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IController Controller
        {
            get { return m_currentController; }
            set
            {
                // 행이 선택 상태라면 원복.
                if (TableCellActivated)
                {
                    // revert a cursor status .
                    RestoreCursor();
                }
                else
                {
                    // 현재 컨트롤러가 선택기가 아니면 폐기 함.
                    if (m_currentController != this.SelectionService.FigureController)
                    {
                        if (m_currentController is IDisposable)
                        {
                            IDisposable rel = m_currentController as IDisposable;
                            rel.Dispose();
                        }
                    }

                    // The buffer renderer draws through its own controller reference, so it has to
                    // be updated together with m_currentController.
                    m_currentController = value;
                    m_buffGraphics.DynamicController = m_currentController;

                    // This compares against SelectionService itself, not
                    // SelectionService.FigureController. The lock/unlock branch therefore depends
                    // on which of the two objects is assigned.
                    if (m_currentController != SelectionService)
                    {
                        // revert a cursor status .
                        RestoreCursor();

                        // lock context menu
                        if (LockContextMenu != null)
                        {
                            WriteLineWrapper.Println("LockContextMenu");

                            LockContextMenu();
                        }
                    }
                    else
                    {
                        // release context menu
                        if (UnlockContextMenu != null)
                        {
                            WriteLineWrapper.Println("UnlockContextMenu");

                            UnlockContextMenu();
                        }
                    }

                    // cursor style update.
                    UpdateCursor();

                    // refresh.
                    RenderAll(false);
                }
            }
        }

        /// <summary>
        /// SelectionService도 내부적으로 현재 도형의 컨트롤러를 가지고 있음.
        /// </summary>
        /// <param name="cancelInteraction">true if a mouse-up event was occured.</param>
        public void UpdateCursor(bool cancelInteraction = false)
        {
            // When the gravity snap box is on, the snap box stands in for the system cursor.
            // Outside selection mode the cursor is always hidden. In selection mode it is hidden
            // only while a size control is active and no mouse-up has cancelled the interaction.
            bool selectionMode = IsSelectionMode;
            if (selectionMode == false && this.ShowGravitySnapbox == true)
            {
                // cursor hide .
                this.CursorShown = false;
                return;
            }
            else if (selectionMode == true && this.ShowGravitySnapbox == true && this.SizeControlTriggered == true &&
                cancelInteraction == false)
            {
                this.CursorShown = false;
                return;
            }

            if (ShowCrossHair == true)
                CurrentCursor = GraphicsFactory.GetCursor("CrossHair");
            else
                CurrentCursor = GraphicsFactory.GetCursor("MainCursor");

            this.CursorShown = true;
        }

        /// <summary>
        /// 도형들을 저장하고 있는 객체. XDocument의 역할을 수행함.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IFigureContainer FigureContainer
        {
            get { return m_figureCtner; }
            set
            {
                m_figureCtner = value;

                // 셀렉션 서비스 도형컨테이너 바꿔줌.
                SelectionService.FigureContainer = m_figureCtner;

                // 셀렉션 컨트롤러 팩토리의 도형컨테이너 바꿔줌.
                SelectionService.FigureControllerFactory.FigureContainer = m_figureCtner;

                // 버퍼 그래픽에도 바꿔줌.
                m_buffGraphics.FigureContainer = m_figureCtner;
            }
        }

        /// <summary>
        /// [ReadOnly] HitTestBitmap 렌더링 순서를 나타낸다.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Dictionary<int, int> HitTestBitmapRenderingOrders { get; set; }

        /// <summary>
        /// 카메라 조작 중 블록 등이 렌더링 되는 것을 방지.
        /// </summary>
        public bool ApplySkipBlocksWhileCameraControlled { get; set; }

        /// <summary>
        /// 렌더링 객체.
        /// </summary>
        public View.IView View { get { return this; } }

        /// <summary>
        /// 플러그인이 부착된 몸체의 유일한 식별이 가능한 아이디.
        /// </summary>
        public string Id { get; set; }

        /// <summary>
        /// HitTestBitmap 전체 갱신 가능 여부 플래그.
        /// </summary>
        public bool CanDrawHitTestBitmap { get; set; }

        /// <summary>
        /// 셀렉션 모드로 되돌아감.
        /// </summary>
        public void RestoreSelectionMode()
        {
            // 현재 셀렉션 모드가 아닌 경우.
            if (this.IsSelectionMode == false)
            {
                // Snap state is reset before the controller switch so the selection controller
                // does not start with leftover parallel or perpendicular snap flags.
                // SnapController itself is used unchecked right after, so it is expected to be
                // non-null here.
                var snapCtler = this.SnapController;
                if (snapCtler != null)
                {
                    snapCtler.OnParallelSnap = false;
                    snapCtler.OnPostponementPerpendicularSnap = false;
                }

                // int.MinValue for both coordinates marks the snap point as unset.
                SnapController.Init(int.MinValue, int.MinValue);
                SnapController.InitGuideGraphics();

                SelectionService.InitClipSelection();
                SelectionService.InitCollisionFigure();

                // 셀렉션 컨트롤러로 되돌아감.
                this.Controller = SelectionService.FigureController;

                // 커서들을 읽어 들임.
                if (GraphicsFactory.ExistCursor("MainCursor") == false)
                    GraphicsFactory.AddCursor("MainCursor", new MemoryStream(Resource.MainCursor));

                if (GraphicsFactory.ExistCursor("CrossHair") == false)
                    GraphicsFactory.AddCursor("CrossHair", new MemoryStream(Resource.CrossHair));

                if (ShowCrossHair == true)
                    CurrentCursor = GraphicsFactory.GetCursor("CrossHair");
                else
                    CurrentCursor = GraphicsFactory.GetCursor("MainCursor");
            }
        }

        /// <summary>
        /// hittest를 수행하는 객체.
        /// </summary>
        public HitTester HitTester { get; }

        /// <summary>
        /// 시점 영역 확대 기능이 활성화 되도록 동작함.
        /// </summary>
        public void ActivateZoomByDragArea()
        {
            Controller = new ZenbeNex.Controller.DragZoomAreaController(this);
        }

        /// <summary>
        /// zoom in.
        /// </summary>
        public void ZoomIn()
        {
            // Button-driven zoom is blocked while clip selection is active, the same rule the
            // wheel handler follows.
            if (SelectionService.CanClipSelect == true)
                return;

            int dir = ZOOM_IN_DIR;
            // Zoom is centred on the control's middle with a fixed 1.5 factor. For an 800x600
            // control the pivot is (400,300).
            m_zoomController.OperateControl(dir,
                new Point((int)(Width * 0.5),
                (int)(Height * 0.5)), 1.5);
        }

        /// <summary>
        /// zoom out.
        /// </summary>
        public void ZoomOut()
        {
            if (SelectionService.CanClipSelect == true)
                return;

            int dir = ZOOM_OUT_DIR;
            m_zoomController.OperateControl(dir,
                new Point((int)(Width * 0.5),
                (int)(Height * 0.5)), 1.5);
        }

        /// <summary>
        /// zoom to the area of document .
        /// </summary>
        public void ZoomDocumentArea()
        {
            IActionRunner zoomAct =
                new ZoomDocumentAreaAction(this.m_figureCtner, this);

            bool moved = zoomAct.Run();

            // When the document-area action reports no camera movement, a full render with
            // visibility recalculation is still issued so the view is refreshed.
            if (moved == false)
            {
                RenderAll(true);
            }
        }

        /// <summary>
        /// 선택한 도형의 영역이 꽉 차도록 확대 한다.
        /// </summary>
        public void ZoomToFigureArea()
        {
            // 선택된 도형 개수 가져오기.
            List<IFigure> selectedFigures =
                new List<IFigure>(SelectionService.SelectionFigures.Values);

            // Zooming to the figure's area happens only with exactly one selected figure. Zero or
            // several selections do nothing.
            if (selectedFigures.Count == 1)
            {
                // 레이아웃 뷰에 활용하기 위하여 View 추가.
                IActionRunner ztfAct =
                    new ZoomToFigureAction(this, selectedFigures[0], Width, Height);
                ztfAct.Run();
            }
        }

        /// <summary>
        /// shows cross-hair mouse cursor style.
        /// </summary>
        public bool ShowCrossHair { get { return m_crossHairStyle != CrossHairStyle.None; } }

        /// <summary>
        /// gravity snap.
        /// </summary>
        /// <returns>return true if this was operated successully.</returns>
        public bool ShowGravitySnapbox { get; set; }

        /// <summary>
        /// gets or sets a cross-hair style mode.
        /// </summary>
        public CrossHairStyle CrossHairStyle
        {
            get { return m_crossHairStyle; }
            set
            {
                CrossHairStyle val = value;

                // The cursor is switched before the style is stored, so ShowCrossHair still
                // reports the old style during the switch.
                if (val != CrossHairStyle.None)
                {
                    // 커서들을 읽어 들임.
                    if (GraphicsFactory.ExistCursor("CrossHair") == false)
                        GraphicsFactory.AddCursor("CrossHair", new MemoryStream(Resource.CrossHair));

                    CurrentCursor = GraphicsFactory.GetCursor("CrossHair");
                }
                else
                {
                    // 커서들을 읽어 들임.
                    if (GraphicsFactory.ExistCursor("MainCursor") == false)
                        GraphicsFactory.AddCursor("MainCursor", new MemoryStream(Resource.MainCursor));

                    CurrentCursor = GraphicsFactory.GetCursor("MainCursor");
                }

                m_crossHairStyle = val;
            }
        }

        /// <summary>
        /// a color for cross-hair.
        /// </summary>
        public Color CrossHairColor { get; set; }

        /// <summary>
        /// 렌더링 함수.
        /// </summary>
        /// <param name="reCalculateVisibleFigure">
        /// HitTest이 가능한 도형에 대해 가시성을 다시 계산 할 것인지의 여부.
        /// </param>
        public void RenderAll(bool reCalculateVisibleFigure)
        {
            m_buffGraphics.Render(true, reCalculateVisibleFigure);
        }

        /// <summary>
        /// 실시간 효과를 위해 사용하는 렌더링 함수.
        /// </summary>
        public void RenderDynamic()
        {
            m_buffGraphics.Render(false, false);
        }

        /// <summary>
        /// 백버퍼만 그린다. 빠른 이동을 위해 사용.
        /// </summary>
        public void RenderBackbufferImage(float dx, float dy)
        {
            m_buffGraphics.DrawBackbufferImage(dx, dy);
        }

        /// <summary>
        /// control.Invlidate 를 호출한다.
        /// </summary>
        public void UpdateDynamicView()
        {
            Invalidate();
        }

        /// <summary>
        /// a handler of a view.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IViewHandler ViewHandler { get; set; }

        /// <summary>
        /// gets or sets the cursor show
        /// state.
        /// </summary>
        public bool CursorShown
        {
            get
            {
                return m_cursorShown;
            }
            set
            {
                // Cursor.Show and Cursor.Hide adjust a display counter rather than set a flag.
                // Skipping repeated values keeps every Hide matched by exactly one Show.
                if (value == m_cursorShown)
                    return;

                if (value)
                {
                    Cursor.Show();
                }
                else
                {
                    Cursor.Hide();
                }

                m_cursorShown = value;
            }
        }

        /// <summary>
        /// 계산 된 가시 영역 내의 도형들.
        /// </summary>
        /// <param name="callRender"></param>
        /// <returns></returns>
        public IList<IList<IFigure>> VisibleFigureLayers(bool callRender)
        {
            // 렌더 함수에서 호출된 것이 아니면 빈 객체 반환.
            if (callRender == false)
                return m_visibleFigureLayers;

            // With no cache slots registered there is nothing to fill. Returning here leaves the
            // previous contents untouched instead of clearing them.
            if (m_visibleFigureLayers.Count == 0)
            {
                Debug.WriteLine("Check Layer");
                return m_visibleFigureLayers;
            }

            if (GetHitTestableFiguresByLayers.Count == 0)
            {
                Debug.WriteLine("Check Layer");
                return m_visibleFigureLayers;
            }

            // The visible lists, the hit-test lists and the parent map are rebuilt from scratch on
            // every recalculation. Nothing is carried over from the previous frame.
            ClearAllVisibleComponents();

            // tree gathers the hit-testable figures of one layer at a time. It is copied into the
            // hit-test slot only when the layer is editable, and it is cleared after each layer. A
            // visible but locked layer is drawn but cannot be hit.
            List<IFigure> tree = new List<IFigure>();

            int layerCount = m_figureCtner.Layers.Count;
            int startIndex = 0;
            // A DotGridLayer at index 0 is never collected or hit-tested. Slot 0 is then filled
            // only by the default figures further down.
            if (layerCount > 0)
            {
                DotGridLayer dgLayer = m_figureCtner.Layers[0] as DotGridLayer;
                if (dgLayer != null)
                    startIndex = 1;
            }

            for (int i = layerCount - 1; i >= startIndex; i--)
            {
                // Layers are walked from the last index down to startIndex, and each layer writes
                // into the cache slot with the same index. m_visibleFigureLayers and
                // GetHitTestableFiguresByLayers therefore need at least as many slots as the
                // container has layers, or the indexing below throws.
                ILayer layer = m_figureCtner.Layers[i];

                bool canEdit = layer.CanEditFigure;
                bool canVisible = layer.CanVisible;

                // 도면 층이 비활성화 되지 않은 경우 처리함.
                if (canVisible)
                {
                    foreach (IFigure f in layer.Figures)
                    {
                        // 감추고 싶은 도형이면.
                        if (m_figureCtner.ContainsUnvisibleFigure(f.UniqueName))
                        {
                            continue;
                        }

                        AddVisibleFigure(f, m_visibleFigureLayers[i], tree);
                    }
                }

                // 도면 층이 수정이 가능하면 처리함.
                if (canEdit)
                {
                    GetHitTestableFiguresByLayers[i].AddRange(tree);
                }

                tree.Clear();
            }

            // default layer.
            foreach (IFigure f in m_figureCtner.DefaultFigures)
            {
                if (m_figureCtner.ContainsUnvisibleFigure(f.UniqueName))
                {
                    continue;
                }
                AddVisibleFigure(f, m_visibleFigureLayers[0], GetHitTestableFiguresByLayers[0]);
            }

            return m_visibleFigureLayers;
        }

        void ClearAllVisibleComponents()
        {
            foreach (var l in m_visibleFigureLayers)
            {
                l.Clear();
            }

            foreach (var l in GetHitTestableFiguresByLayers)
            {
                l.Clear();
            }

            IdToParentFigures.Clear();
        }

        void AddVisibleFigure(IFigure f, IList<IFigure> visibleFigures, List<IFigure> hitTestFigures)
        {
            // Figures whose VisibleBox falls outside the view region are dropped before any other
            // check. A compound figure that is off-screen is skipped without looking at its
            // children.
            if (!ViewHandler.IsVisibleRegion(f.VisibleBox))
                return;

            // panning 중이고 블록인 경우 캐슁 하지 않음.
            bool slip = false;

            var hint = m_buffGraphics.Hint;
            var skipBlocks = this.ApplySkipBlocksWhileCameraControlled;
            // && binds tighter than ||, so this reads (skipBlocks && Zoomming) || Panning. While
            // panning, compound figures are skipped even when ApplySkipBlocksWhileCameraControlled
            // is false. While zooming, they are skipped only when that flag is set.
            if (skipBlocks && hint == RenderingHint.Zoomming
                || hint == RenderingHint.Panning)
                slip = true;

            var blockInstance = f as ICompoundFigure;
            // A skipped compound figure is left out entirely, children included, until a later
            // pass recalculates with a different hint.
            if (blockInstance != null && slip == true)
            {
                return;
            }

            // A CustomHitFigure is hit-tested as one unit: the parent goes into the hit list and
            // its children are only drawn. For any other compound figure the children are
            // hit-tested and the parent is not.
            var isPureComp = !(f is CustomHitFigure);

            // Leaf figures, and compound figures with a null child list, are drawn and hit-tested
            // as themselves.
            if (blockInstance == null || blockInstance.Figures == null)
            {
                visibleFigures.Add(f);
                hitTestFigures.Add(f);
                return;
            }

            // 하위 도형 추가.
            if (!isPureComp)
                hitTestFigures.Add(f);

            foreach (IFigure compF in blockInstance.Figures)
            {
                AddVisibleCompoundFigure(compF, visibleFigures, hitTestFigures, f, isPureComp);
            }
        }

        void AddVisibleCompoundFigure(IFigure f, IList<IFigure> visibleFigures, List<IFigure> hitTestFigures,
            IFigure parentFigure, bool pureCompound)
        {
            if (!ViewHandler.IsVisibleRegion(f.VisibleBox))
                return;

            // Children are drawn even when they are not hit-tested. pureCompound only decides
            // whether they can be hit.
            visibleFigures.Add(f);


            if (pureCompound)
                hitTestFigures.Add(f);

            // Every descendant maps to the top-level figure passed in, not to its direct parent.
            // If a UniqueName repeats, the first mapping found is kept.
            if (!IdToParentFigures.ContainsKey(f.UniqueName))
                IdToParentFigures.Add(f.UniqueName, parentFigure);

            // Each nested level takes its own hit-test mode from its own type. A CustomHitFigure
            // deep inside a tree turns off child hit-testing only for its own subtree.
            var isPureComp = !(f is CustomHitFigure);

            var blockInstance = f as ICompoundFigure;
            if (blockInstance != null && blockInstance.Figures != null)
            {
                foreach (IFigure compF in blockInstance.Figures)
                {
                    AddVisibleCompoundFigure(compF, visibleFigures, hitTestFigures, parentFigure, isPureComp);
                }
            }
        }

        /// <summary>
        /// mouse enter event.
        /// </summary>
        /// <param name="e"></param>
        protected override void OnMouseEnter(EventArgs e)
        {
            // update a cursor.
            UpdateCursor();

            base.OnMouseEnter(e);
        }

        /// <summary>
        /// mouse leave event .
        /// </summary>
        /// <param name="e"></param>
        protected override void OnMouseLeave(EventArgs e)
        {
            // The leave event can fire while the pointer still lies inside the client area. The
            // cursor is shown again only when the actual screen position, converted to client
            // coordinates, is outside the control.
            POINT lpPoint = new POINT();
            lpPoint.X = Cursor.Position.X;
            lpPoint.Y = Cursor.Position.Y;
            WinAPI.ScreenToClient(Handle, ref lpPoint);
            Point clientPoint = new Point(lpPoint.X, lpPoint.Y);

            // 전달된 마우스 위치가 컨트롤 객체 범위내가 아니라면,
            if (!ClientRectangle.Contains(clientPoint))
            {
                // show cursor
                CursorShown = true;
            }

            base.OnMouseLeave(e);
        }

        /// <summary>
        /// 도형 레이어 층을 하나 추가함 . 레이어의 순서 기준으로 렌더 대상 도형을 판단함.
        /// </summary>
        /// <returns></returns>
        public bool AddVisibleFigureLayer()
        {
            m_visibleFigureLayers.Add(new List<IFigure>());
            GetHitTestableFiguresByLayers.Add(new List<IFigure>());
            return true;
        }

        /// <summary>
        /// 도형 레이어 층을 하나 제거함.
        /// </summary>
        /// <param name="layerIndex">도형 층의 인덱스</param>
        /// <returns></returns>
        public bool RemoveVisibleFigureLayer(int layerIndex)
        {
            // Indices outside the current slot count are rejected with false instead of throwing.
            int layerCount = m_visibleFigureLayers.Count;
            if (layerIndex < 0 || layerIndex >= layerCount)
                return false;

            m_visibleFigureLayers.RemoveAt(layerIndex);
            GetHitTestableFiguresByLayers.RemoveAt(layerIndex);
            return true;
        }

        /// <summary>
        /// 가시 대상 도형 개체들을 전부 제거함.
        /// </summary>
        public void ClearVisibleFigureLayers()
        {
            m_visibleFigureLayers.Clear();
            GetHitTestableFiguresByLayers.Clear();
            IdToParentFigures.Clear();
        }

        /// <summary>
        /// return a number of visible-layer count.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public int NumberOfVisibleLayerCount { get { return m_visibleFigureLayers.Count; } }

        /// <summary>
        /// Renderer에서 가시 도형들을 얻을 수 없는 경우 사용.
        /// </summary>
        /// <returns>도형</returns>
        public IEnumerable<IFigure> GetHitTestableVisibleFigures(int layerIndex)
        {
            // No bounds check is made here, so an invalid layerIndex throws.
            return GetHitTestableFiguresByLayers[layerIndex];
        }

        /// <summary>
        /// 가로, 세로에 임의의 픽셀을 5개씩 도합 25개를 추출하여 지정한 배경색(그래픽스 배경)과 같지를 비교함.
        /// 기준 픽셀 개수는 그전보다 훨씬 많으므로 보다 정확한 결과값을 얻을 수 있음.
        /// 모니터의 색상 설정이나 디스플레이 속도 문제로 보기엔 색이 같게 보여도 실제로는 픽셀 간에 색차이가 있을 수 있음.
        /// 문맥이 바뀌는 부분에서 사용할 것들임?
        /// </summary>
        /// <param name="sx">픽셀 x시작점</param>
        /// <param name="ex">픽셀 x 종료점</param>
        /// <param name="sy">픽셀 y시작점</param>
        /// <param name="ey">픽셀 y종료점</param>
        /// <returns></returns>
        public bool IsSameBackgroundPixelColor(int sx, int ex, int sy, int ey)
        {
            return m_buffGraphics.IsSamePixelColor(BackColor, sx, ex, sy, ey);
        }

        /// <summary>
        /// 캐슁 객체의 노드로 도형을 추가함.
        /// </summary>
        /// <param name="figure">도형</param>
        /// <param name="layerCategoryIndex">레이어 인덱스값</param>
        public void AddVisibleFigure(IFigure figure, int layerCategoryIndex)
        {
            // An out-of-range index falls back to slot 0. With no slots registered, slot 0 does
            // not exist and the call throws.
            int layerCount = m_visibleFigureLayers.Count;
            if (layerCategoryIndex >= 0 && layerCategoryIndex < layerCount)
            {
                m_visibleFigureLayers[layerCategoryIndex].Add(figure);
                GetHitTestableFiguresByLayers[layerCategoryIndex].Add(figure);
            }
            else
            {
                m_visibleFigureLayers[0].Add(figure);
                GetHitTestableFiguresByLayers[0].Add(figure);
            }
        }

        /// <summary>
        /// 캐슁 객체의 도형을 제거함.
        /// </summary>
        /// <param name="figure"></param>
        /// <param name="layerCategoryIndex"></param>
        public void RemoveVisibleFigure(IFigure figure, int layerCategoryIndex)
        {
            int layerCount = m_visibleFigureLayers.Count;
            if (layerCategoryIndex >= 0 && layerCategoryIndex < layerCount)
            {
                m_visibleFigureLayers[layerCategoryIndex].Remove(figure);
                GetHitTestableFiguresByLayers[layerCategoryIndex].Remove(figure);
            }
            else
            {
                m_visibleFigureLayers[0].Remove(figure);
                GetHitTestableFiguresByLayers[0].Remove(figure);
            }
        }

        /// <summary>
        /// 캐슁 객체에서 가시 도형들을 전부 제거함.
        /// </summary>
        public void ClearAllVisibleFigures()
        {
            foreach (var l in m_visibleFigureLayers)
            {
                l.Clear();
            }

            foreach (var l in GetHitTestableFiguresByLayers)
            {
                l.Clear();
            }
        }

        /// <summary>
        /// gets or sets a control width.
        /// </summary>
        public int SurfaceWidth { get { return Width; } }

        /// <summary>
        /// gets or sets a control height.
        /// </summary>
        public int SurfaceHeight { get { return Height; } }

        /// <summary>
        /// gets or sets control color.
        /// </summary>
        public Color SurfaceColor
        {
            get { return BackColor; }
            set { BackColor = value; }
        }

        /// <summary>
        /// gets a back buffer image .
        /// </summary>
        public Bitmap OffScreenBitmap { get { return m_buffGraphics.OffScreenBitmap; } }

        /// <summary>
        /// gets a hittest bitmap image .
        /// </summary>
        public Bitmap HitTestBitmap { get { return m_buffGraphics.HitTestBitmap; } }

        /// <summary>
        /// gets a color of hit-test bitmap backcolor.
        /// </summary>
        public Color HitTestBackColor { get { return m_buffGraphics.HitTestBackColor; } }

        /// <summary>
        /// gets or sets a current cursor shape .
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Cursor CurrentCursor { get { return Cursor; } set { Cursor = value; } }

        /// <summary>
        /// hilightable(selectable) figures setter.
        /// </summary>
        /// <param name="figures"></param>
        public void AddHilightableFigures(List<IFigure> figures)
        {
            HilightableFigures = figures;
        }

        /// <summary>
        /// gets hilightable (selectable) figures.
        /// </summary>
        public List<IFigure> HilightableFigures { get; private set; }

        /// <summary>
        /// 복합 도형에서 색 해쉬를 추가함.
        /// </summary>
        /// <param name="f">도형</param>
        public void MapFigureToGroup(IFigure f)
        {
            var figure = f as ICompoundFigure;
            if (figure != null && figure.Figures != null)
            {
                foreach (IFigure f2 in figure.Figures)
                {
                    MapFigureToGroupRecursive(f, f2);
                }
            }
        }

        /// <summary>
        /// MapFigureToGroup 의 서브 함수.
        /// </summary>
        /// <param name="rootF"></param>
        /// <param name="childF"></param>
        void MapFigureToGroupRecursive(IFigure rootF, IFigure childF)
        {
            // A child already mapped to another group is moved to this root, so the last root
            // mapped wins. The root's own HashId is never entered, only its descendants' ids.
            if (ToGroupColorHashIds.ContainsKey(childF.HashId) == true)
                ToGroupColorHashIds[childF.HashId] = rootF.HashId;
            else
                ToGroupColorHashIds.Add(childF.HashId, rootF.HashId);

            var figure = childF as ICompoundFigure;
            if (figure == null || figure.Figures == null)
                return;

            foreach (IFigure cf in figure.Figures)
            {
                MapFigureToGroupRecursive(rootF, cf);
            }
        }

        /// <summary>
        /// 복합 도형에 대한 색 해쉬 추가를 해제함.
        /// </summary>
        /// <param name="f">도형</param>
        public void ReleaseMapFigureToGroup(IFigure f)
        {
            var figure = f as ICompoundFigure;
            if (figure == null || figure.Figures == null)
                return;

            foreach (IFigure f2 in figure.Figures)
            {
                ReleaseMapFigureToGroupRecursive(f2);
            }
        }

        /// <summary>
        /// ReleaseMapFigureToGroup 서브 함수.
        /// </summary>
        /// <param name="childF"></param>
        void ReleaseMapFigureToGroupRecursive(IFigure childF)
        {
            // release color-hash.
            ToGroupColorHashIds.Remove(childF.HashId);

            var figure = childF as ICompoundFigure;
            if (figure == null || figure.Figures == null)
                return;

            foreach (IFigure cf in figure.Figures)
            {
                ReleaseMapFigureToGroupRecursive(cf);
            }
        }

        /// <summary>
        /// 색 해시로 매핑된 객체.
        /// </summary>
        public Dictionary<int, int> ToGroupColorHashIds { get; private set; }

        /// <summary>
        /// 객체 초기화.
        /// </summary>
        public void InitToGroupColorHashIds()
        {
            if (ToGroupColorHashIds != null)
                ToGroupColorHashIds.Clear();

            // A new dictionary instance replaces the old one, so anyone still holding the previous
            // reference keeps an empty map.
            ToGroupColorHashIds = null;
            ToGroupColorHashIds = new Dictionary<int, int>();
        }

        #region View에 관한 이벤트
        // enter & leave hover hint
        public void OnEnterHover(IFigure figure)
        {
            EnterHover?.Invoke(figure);
        }

        public void OnLeaveHover()
        {
            LeaveHover?.Invoke();
        }

        // selection hint
        public void OnSelect(IFigure figure)
        {
            SelectFigure?.Invoke(figure);
        }

        public void OnUnSelect(IFigure figure)
        {
            UnSelectFigure?.Invoke(figure);
        }

        public void OnClipSelect(List<IFigure> figures)
        {
            ClipSelect?.Invoke(figures);
        }

        public void OnClearSelect()
        {
            ClearSelect?.Invoke();
        }

        // after moving figures .
        public void OnEndFigureMove()
        {
            EndFigureMove?.Invoke();
        }

        // after mouse up action.
        public void OnCommitAfterMouseUpAction()
        {
            CommitAfterMouseUpAction?.Invoke();
        }
#endregion

        /// <summary>
        /// 테이블의 셀 선택된상태인지 확인하는 뷰 프로퍼티.
        /// </summary>
        public bool TableCellActivated
        {
            get
            {
                var currentControllerAsSel = this.m_currentController as ISelectionService;
                // Both table-cell checks apply only in selection mode. Under any other controller
                // they report false.
                if (currentControllerAsSel == null)
                    return false;

                foreach (var fc in SelectionService.FigureControllers.Values)
                {
                    // 선택 상태이면 리턴.
                    var tc = fc as TableFigureController;
                    if (tc != null)
                    {
                        if (tc.CellSelected == true || tc.CellEditing == true)
                            return true;
                    }
                }

                return false;
            }
        }

        /// <summary>
        /// 테이블의 셀 선택된상태인지 확인하는 뷰 프로퍼티.
        /// </summary>
        public bool TableCellEditing
        {
            get
            {
                var currentControllerAsSel = this.m_currentController as ISelectionService;
                if (currentControllerAsSel == null)
                    return false;

                foreach (var fc in SelectionService.FigureControllers.Values)
                {
                    // 선택 상태이면 리턴.
                    var tc = fc as TableFigureController;
                    if (tc != null)
                    {
                        if (tc.CellEditing == true)
                            return true;
                    }
                }

                return false;
            }
        }

        /// <summary>
        /// The background is left unpainted on purpose. The buffered renderer covers the whole
        /// surface, and erasing first would cause flicker.
        /// </summary>
        protected override void OnPaintBackground(PaintEventArgs e)
        {
        }

        protected override void OnMouseWheel(MouseEventArgs e)
        {
            // During clip selection or table cell editing the wheel is passed to the base control
            // and does not zoom.
            if (SelectionService.CanClipSelect == true || TableCellEditing)
            {
                base.OnMouseWheel(e);
                return;
            }

            var hint = m_buffGraphics.Hint;
            // Wheel input is ignored while a pan is in progress, so the two camera moves do not
            // overlap.
            if (hint == RenderingHint.Panning)
                return;

            WriteLineWrapper.Println("OnMouseWheel() Zoom!");
            // The wheel Delta is passed as the direction, with a fixed 1.5 factor.
            m_zoomController.OperateControl(e.Delta, e.Location, 1.5);
            m_buffGraphics.Hint = RenderingHint.Zoomming;

            // setting timer .
            m_wheelEndTimer.Stop();
            m_wheelEndTimer.Start();

            base.OnMouseWheel(e);
        }

        protected override bool IsInputKey(Keys keyData)
        {
            // The arrow keys are reported as input keys so they reach KeyDown and the controllers
            // instead of moving focus to another control.
            switch (keyData & Keys.KeyCode)
            {
                case Keys.Up:
                    {
                        return true;
                    }
                case Keys.Down:
                    {
                        return true;
                    }
                case Keys.Right:
                    {
                        return true;
                    }
                case Keys.Left:
                    {
                        return true;
                    }
                default:
                    return base.IsInputKey(keyData);
            }
        }

        /// <summary>
        /// doubleclick event.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void CadControl_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            WriteLineWrapper.Println("CadControl_MouseDoubleClick");

            m_currentController.OnMouseDoubleDown(e);
            // A middle double-click fits the document area unless a table cell is being edited.
            // The controller still receives the double-click first in every case.
            if (e.Button == MouseButtons.Middle)
            {
                if (TableCellEditing == false)
                    ZoomDocumentArea();
            }
        }

        private void CadControl_MouseDown(object sender, MouseEventArgs e)
        {
            ProcessMouseDown(e);
        }

        private void CadControl_MouseMove(object sender, MouseEventArgs e)
        {
            ProcessMouseMove(e);
        }

        private void CadControl_MouseUp(object sender, MouseEventArgs e)
        {
            ProcessMouseUp(e);
        }

        private void CadControl_Paint(object sender, PaintEventArgs e)
        {
            m_buffGraphics.Render(false, false);
        }

        private void CadControl_Resize(object sender, EventArgs e)
        {
            // Resize can fire from InitializeComponent before m_buffGraphics is assigned in the
            // constructor. This guard covers that case.
            if (m_buffGraphics == null)
                return;

            // When the buffers cannot be created, for example at zero size, the sizing render and
            // timer are skipped.
            if (m_buffGraphics.CreateGraphicsBuffers() == false)
                return;

            // Resize 타이머 띄움.
            ViewHandler.MaxControlSize = Math.Max(Width, Height);
            // The timer is restarted on every resize step, so the hit-test bitmap is rebuilt once,
            // 500 ms after the last step.
            m_sizeEndTimer.Stop();
            m_sizeEndTimer.Start();

            // Hint 세팅.
            m_buffGraphics.Hint = RenderingHint.Sizing;
            RenderAll(true);
        }

        private void CadControl_BackColorChanged(object sender, EventArgs e)
        {
        }

        // 컨트롤 사이즈 변경이 일어나면 타이머 얼마간 멈췄다가 백버퍼 렌더 호출 한다.
        private void m_sizeEndTimer_Tick(object sender, EventArgs e)
        {
            m_sizeEndTimer.Stop();
            WriteLineWrapper.Println("Size end~~~");
            m_buffGraphics.Hint = RenderingHint.SizingComplete;
            m_buffGraphics.RenderHitTestOffScreen();
        }

        private void m_wheelEndTimer_Tick(object sender, EventArgs e)
        {
            m_wheelEndTimer.Stop();
            WriteLineWrapper.Println("Wheel end~~~");
            m_buffGraphics.Hint = RenderingHint.ZoomComplete;

            var skipBlocks = this.ApplySkipBlocksWhileCameraControlled;
            // Blocks skipped during the zoom are brought back by a full render with visibility
            // recalculation before the hit-test bitmap is rebuilt.
            if (skipBlocks)
            {
                m_buffGraphics.Render(true, true);
            }
            m_buffGraphics.RenderHitTestOffScreen();
        }

        // process mouse down event.
        private void ProcessMouseDown(MouseEventArgs e)
        {
            // initialize this member variable.
            SizeControlTriggered = false;

            // panning .
            m_panningController.OnMouseDown(e);
            // current .
            m_currentController.OnMouseDown(e);

            // 마우스 드래그 체크 초기화.
            if (m_currentController == SelectionService)
            {
                // The drag cursor and crosshair are loaded here so that ProcessMouseMove can fetch
                // them during the drag without checking again.
                if (GraphicsFactory.ExistCursor("MainCursorMouseDrag") == false)
                    GraphicsFactory.AddCursor("MainCursorMouseDrag", new MemoryStream(Resource.MainCursorMouseDrag));

                if (GraphicsFactory.ExistCursor("CrossHair") == false)
                    GraphicsFactory.AddCursor("CrossHair", new MemoryStream(Resource.CrossHair));

                if (e.Button == MouseButtons.Left)
                {
                    m_dragValidator.SetStartPoint(e.X, e.Y);
                }
            }
        }

        // process mouse move event.
        private void ProcessMouseMove(MouseEventArgs e)
        {
            // it can redraw just now about cross-hair mouse cursor.
            var renderHint = m_buffGraphics.Hint;
            if (renderHint != RenderingHint.Panning &&
                renderHint != RenderingHint.Zoomming)
                m_buffGraphics.Hint = RenderingHint.MouseMoving;
            m_buffGraphics.CanDrawCrossHair = false;
            m_buffGraphics.MouseMoveX = e.X;
            m_buffGraphics.MouseMoveY = e.Y;

            // panning .
            m_panningController.OnMouseMove(e);

            // The current controller sees the move only when the panning controller is not in
            // control. Without a BasePanningController, every move is forwarded.
            bool panningStateLike = true;
            BasePanningController panningController =
                m_panningController as BasePanningController;
            if (panningController != null)
            {
                panningStateLike = !panningController.CanControl;
            }

            if (panningStateLike == true)
            {
                m_currentController.OnMouseMove(e);

                m_buffGraphics.CanDrawCrossHair = true;
            }

            // cross-hair mouse move processing.
            if (m_currentController.CanDraw == false &&
                m_buffGraphics.CanDrawCrossHair == true &&
                ShowCrossHair == true)
                m_buffGraphics.Render(false, false);

            if (panningController == null)
                return;

            // processing for a right mouse panning operation.
            bool panOp = panningController.CanControl;
            bool panning = panningController.IsPanning;
            if (panOp && panning)
            {
                m_buffGraphics.Hint = RenderingHint.Panning;
                // The context menu is locked once per pan, on the first move that actually pans.
                // ProcessMouseUp unlocks it on release.
                if (panningController.IsPanningTriggered == false)
                {
                    panningController.IsPanningTriggered = true;

                    // lock context menu
                    if (LockContextMenu != null)
                    {
                        WriteLineWrapper.Println("LockContextMenu");

                        LockContextMenu();
                    }
                }
            }

            // this is setting a cursor show a mode for protocal.
            if (m_currentController == SelectionService)
            {
                // The drag cursor is shown only after the left button has moved past the drag
                // validator's threshold from the point stored on mouse-down.
                if (e.Button == MouseButtons.Left
                    && m_dragValidator.IsDraggingTriggered(e.X, e.Y))
                {
                    if (ShowGravitySnapbox == true && SizeControlTriggered == true)
                        this.CursorShown = false;
                    else
                        // update cursor
                        CurrentCursor = GraphicsFactory.GetCursor("MainCursorMouseDrag");
                }
            }
        }

        // process mouse up event.
        private void ProcessMouseUp(MouseEventArgs e)
        {
            // initialize this member variable.
            SizeControlTriggered = false;

            // 마우스 드래그 체크 끄기.
            m_dragValidator.Initialize();

            m_buffGraphics.CanDrawCrossHair = false;

            // panning operating result.
            bool panningResult = false;

            // feature:::::
            // check out a panning operating status.
            bool panningTriggered = false;

            // Panning state is read before the controllers receive OnMouseUp, so these values
            // describe the drag that is ending.
            BasePanningController panningController = m_panningController as BasePanningController;
            if (panningController != null)
            {
                panningResult = panningController.CanControl;
                panningTriggered = panningController.IsPanningTriggered;
            }

            if (panningResult)
                m_buffGraphics.Hint = RenderingHint.PanningComplete;

            // panning end.
            m_panningController.OnMouseUp(e);
            m_currentController.OnMouseUp(e);

            //require a redraw operation.
            bool requireRedraw = true;
            // this sentense is direct cheat pattern duo to context menu
            // processing logic.
            if (m_currentController != SelectionService)
            {
                // A right-button release outside selection mode skips the unlock, so the context
                // menu stays locked for the active tool.
                if (e.Button == MouseButtons.Right)
                {
                    requireRedraw = false;
                }
            }

            if (requireRedraw == true && panningResult == true
                && panningTriggered == true)
            {
                // release context menu
                if (UnlockContextMenu != null)
                {
                    WriteLineWrapper.Println("UnlockContextMenu");

                    UnlockContextMenu();
                }
            }

            if (m_currentController == SelectionService)
            {
                // revert a cursor status .
                RestoreCursor();

                // cursor style update.
                UpdateCursor();
            }
        }

        /// <summary>
        /// load custom defined cursors.
        /// </summary>
        private void LoadCursorsAndSetDefualtCursor()
        {
            GraphicsFactory.AddCursor("LineSegmentTool", new MemoryStream(Resource.LineSegmentTool));
            GraphicsFactory.AddCursor("ArcTool", new MemoryStream(Resource.ArcTool));
            GraphicsFactory.AddCursor("RectangleTool", new MemoryStream(Resource.RectangleTool));
            GraphicsFactory.AddCursor("CircleTool", new MemoryStream(Resource.CircleTool));
            GraphicsFactory.AddCursor("EllipseTool", new MemoryStream(Resource.EllipseTool));
            GraphicsFactory.AddCursor("PolylineTool", new MemoryStream(Resource.PolylineTool));
            GraphicsFactory.AddCursor("CurveTool", new MemoryStream(Resource.CurveTool));
            GraphicsFactory.AddCursor("TextTool", new MemoryStream(Resource.TextTool));

            // for panning and moving operation cursor.
            GraphicsFactory.AddCursor("SpreadHand", new MemoryStream(Resource.SpreadHand));
            GraphicsFactory.AddCursor("GrapHand", new MemoryStream(Resource.GrapHand));
            GraphicsFactory.AddCursor("MainCursorMouseDrag", new MemoryStream(Resource.MainCursorMouseDrag));
            GraphicsFactory.AddCursor("MainCursor", new MemoryStream(Resource.MainCursor));

            CurrentCursor = GraphicsFactory.GetCursor("MainCursor");
        }

        /// <summary>
        /// revert cursor style .
        /// </summary>
        public void RestoreCursor()
        {
            if (GraphicsFactory.ExistCursor("MainCursor") == false)
                GraphicsFactory.AddCursor("MainCursor", new MemoryStream(Resource.MainCursor));

            if (GraphicsFactory.ExistCursor("CrossHair") == false)
                GraphicsFactory.AddCursor("CrossHair", new MemoryStream(Resource.CrossHair));

            // The cursor Tag records which named cursor is active, CrossHair or MainCursor.
            if (CrossHairStyle != CrossHairStyle.None)
            {
                CurrentCursor = GraphicsFactory.GetCursor("CrossHair");
                CurrentCursor.Tag = "CrossHair";
            }
            else
            {
                CurrentCursor = GraphicsFactory.GetCursor("MainCursor");
                CurrentCursor.Tag = "MainCursor";
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }

            // 그래픽팩토리의 리소스들 해제.
            GraphicsFactory.ClearResources();

            // 그래픽 메모리 해제.
            m_buffGraphics.Dispose();

            // 셀렉션 컨트롤러 해제.
            if (SelectionService is IDisposable)
            {
                (SelectionService as IDisposable).Dispose();
            }

            // 현재 컨트롤러 해제.
            if (m_currentController is IDisposable)
            {
                (m_currentController as IDisposable).Dispose();
            }

            // 팬닝 컨트롤러 해제.
            if (m_panningController is IDisposable)
            {
                (m_panningController as IDisposable).Dispose();
            }

            // 도형 컨테이너.
            if (FigureContainer is IDisposable)
            {
                (FigureContainer as IDisposable).Dispose();
            }

            // 컨테이너에 담긴 도형들 해제.
            if (FigureContainer != null)
            {
                // Every layer is cast to IDisposable, so a layer that does not implement it makes
                // this cast throw.
                foreach (ILayer x in FigureContainer.Layers)
                {
                    ((IDisposable)x).Dispose();
                }
                FigureContainer.Layers.Clear();
                FigureContainer.Layers = null;
                // This goes through the FigureContainer setter, which pushes null into the
                // selection service, the controller factory and the buffer renderer. The renderer
                // is disposed above before this happens.
                FigureContainer = null;
            }

            base.Dispose(disposing);
        }


#region Component Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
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

        // event handler types.
        public delegate void ClearSelectHandler();
        public delegate void ClipSelectHandler(List<IFigure> figures);
        public delegate void CommitAfterMouseUpActionHandler();
        public delegate void EndFigureMoveHandler();
        public delegate void EnterHoverHandler(IFigure figure);
        public delegate void LeaveHoverHandler();
        public delegate void LockContextMenuHandler();
        public delegate void SelectHandler(IFigure figure);
        public delegate void UnSelectHandler(IFigure figure);
        public delegate void UnlockContextMenuHandler();
    }
}
