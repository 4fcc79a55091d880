/*
 * Abstract base for controllers that drag or resize harness-drawing figures. Each controller keeps
 * the real figure plus a ghost copy that can be edited during a drag, pens that follow the view's
 * background colour, and the selection service. Subclasses override the empty mouse, key and
 * redraw hooks. Initialize resets the state flags and copies the real figure into the ghost. On
 * mouse up, AddAction queues a move or geometry-change undo action in the selection service's
 * AfterMouseUpActions. Related figures get their own controllers through the selection service,
 * tracked in a list that ClearRelationControllers empties again.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using GuiLabs.Undo;
using ZenbeNex;
using ZenbeNex.Command;
using ZenbeNex.Controller;
using ZenbeNex.Kernel;
using ZenbeNex.Util;
using ZenbeNex.View;
using Lemonade.Mathmatics;
using WiringSystem.Presentor.GraphicsConfig;
using WiringSystem.Presentor.Helper;
using WiringSystem.Model;
// using WiringSystem.Model.BaseColumns; (no file declares this namespace)
using WiringSystem.Model.PartAssignments;

namespace WiringSystem.Presentor.Controller {
    public abstract class BaseHarnessController : IFigureController {

        #region Constructor

        /// <summary>
        /// The ghost copy is made before Figure is assigned, and m_Figure also points at the ghost.
        /// SizeCatagory starts at -1, meaning no sizing handle is active. Each instance gets its
        /// own random GUID string as m_id.
        /// </summary>
        protected BaseHarnessController(IHarnessDesign design, IFigure figure) {
            m_figureContainer = design.Presentor.FigureContainer;
            m_design = design;
            m_view = design.Presentor.View;
            // The ghost is a copy of the incoming figure; SaveGhostControlFigure refreshes it from
            // Figure later.
            m_ghostFigure = figure.Copy();
            m_selService = design.Presentor.SelectionService;
            m_Figure = m_ghostFigure;

            NodeDic = new Dictionary<string, IFigure>();
            NodeCopyDic = new Dictionary<string, IFigure>();

            Control ctrl = design.Presentor as Control;
            string resourceId = GraphicsHelper.GetResourceId(ctrl, "HarnessControllerID");
            // The pen comes from the resource id found for the presentor control, and its width is
            // then fixed at 1.2 whatever the resource gives.
            m_defaultPen = GraphicsFactory.GetPen(resourceId);
            m_defaultPen.Width = 1.2f;

            m_coerciveRelationControllers = new List<IFigureController>();

            Figure = figure;
            GhostFigure = m_ghostFigure;

            CanBodyMove = false;
            SizeCatagory = -1;
            FigureLayerIndex = (int)AppHelper.GetLayerCategory(figure);
            // Debug-only check: a negative layer category is not caught in release builds.
            System.Diagnostics.Debug.Assert(FigureLayerIndex > -1);
            m_id = Guid.NewGuid().ToString();
            m_guideSegment = new SegmentFigure(0, 0, 0, 0);
        }
        #endregion Constructor

        #region IFigureController Members
        public IHarnessDesign Sheet {
            set { m_design = value; }
            get { return m_design; }
        }

        public virtual void OnMouseDown(MouseEventArgs e, IHitTestInfo hitInfo) { }
        public virtual void OnMouseMove(MouseEventArgs e) { }
        public virtual void OnMouseUp(MouseEventArgs e) { }
        public virtual void OnKeyDown(KeyEventArgs e) { }

        /// <summary>
        /// Call before each new drag or resize. It clears both motion flags, so CanAddAction stays
        /// false until a subclass sets IsValidMove again, and it resyncs the ghost so the gesture
        /// starts from the figure's current geometry.
        /// </summary>
        public virtual void Initialize() {
            CanBodyMove = false;
            IsValidMove = false;

            // sizing
            SizeCatagory = -1;

            SaveGhostControlFigure();
        }

        /// <summary>
        /// 곡면 요구사항을 위한 연관 관계 연결 
        /// </summary>
        public virtual void SetRelationControllers() { }

        /// <summary>
        /// Removes every controller this one registered, looking each up by its figure, then
        /// empties the list so a later Set call starts fresh.
        /// </summary>
        public virtual void ClearRelationControllers() {
            foreach (ZenbeNex.Controller.IFigureController ctrl in m_coerciveRelationControllers) {
                m_selService.DeleteFigureController(ctrl.Figure);
            }
            m_coerciveRelationControllers.Clear();
        }

        /// <summary>
        /// The pens are fetched again from the graphics configuration under the view's handle id on
        /// every call. The ghost pen uses the colour complementary to the control's background, or
        /// the style default when the presentor is not a Control.
        /// </summary>
        public virtual void Update() {
            Control ctrl = m_design.Presentor as Control;
            if (ctrl != null) {
                Color clr = ctrl.BackColor;
                m_defaultPen.Color = GraphicsHelper.GetComplementaryColor(clr);
            }
            else {
                m_defaultPen.Color = GraphicsStyle.GhostFigurePenColor;
            }

            string viewHandleId = AppHelper.GetViewHandleId(m_design);
            m_blockPen = GraphicsConfigHelper.GetPenAndConfig(viewHandleId, "HarnessBlockPenID");
            m_txtSelectionPen = GraphicsConfigHelper.GetPenAndConfig(viewHandleId, "HarnessTextSelectionPenID");
            m_linkPen = GraphicsConfigHelper.GetPenAndConfig(viewHandleId, "HarnessGuidePenID");
            // The back colour is only checked when the presentor is a Control, as above.
            if (ctrl != null && FindHelper.isWhiteColor(ctrl.BackColor)) {
                // On a white background the guide segment is drawn black, and the black guide pen
                // replaces the link pen fetched just above.
                m_guideSegment.StrokeColor = Color.Black;
                m_linkPen = GraphicsConfigHelper.GetPenAndConfig(viewHandleId, "HarnessGuideBlackPenID");
            }
        }

        /// <summary>
        /// Invalidated 영역에 포함될 때만 redraw 되므로 Invalidate() 중 고스트만 그려지는 경우에는 해당 함
        /// Invalidated 영역에 포함되지 않더라도 그림.
        /// </summary>
        public virtual void Redraw(System.Drawing.Graphics graphics) { }
        /// <summary>
        /// Copies the real figure's state into the existing ghost object rather than making a new
        /// one, so the readonly ghost reference stays valid.
        /// </summary>
        public virtual void SaveGhostControlFigure() { m_ghostFigure.Save(Figure); }
        public virtual void ChangeSizeMethod() { }

        public bool CanBodyMove { get; set; }
        public bool IsValidMove { get; set; }
        /// <summary>
        /// Sizing counts only for SizeCatagory above zero, so a value of 0 is neither sizing nor
        /// "not sizing".
        /// </summary>
        public bool IsControllingTriggered {
            get {
                if (SizeCatagory > 0 || CanBodyMove == true) return true;
                else return false;
            }
        }

        public bool IsNotSizeControlling {
            get {
                return (SizeCatagory < 0);
            }
        }

        /// <summary>
        /// This is not the plain negation of IsControllingTriggered. With SizeCatagory 0 and
        /// CanBodyMove false, both properties return false.
        /// </summary>
        public bool IsNotControllingTriggered {
            get {
                if (SizeCatagory < 0 && CanBodyMove == false) return true;
                else return false;
            }
        }
        public int SizeCatagory { get; set; }
        public int FigureLayerIndex { get; set; }
        Dictionary<string, IFigure> nodeDic;
        public Dictionary<string, IFigure> NodeDic { get { return nodeDic; } set { nodeDic = value; } }
        Dictionary<string, IFigure> nodeCopyDic;
        public Dictionary<string, IFigure> NodeCopyDic { get { return nodeCopyDic; } set { nodeCopyDic = value; } }
        /// <summary>
        /// Static, so every controller instance shares this one dictionary.
        /// </summary>
        static Dictionary<double, string> nodeOrder;
        public static Dictionary<double, string> NodeOrder { get { return nodeOrder; } set { nodeOrder = value; } }
        Dictionary<double, string> copynodeOrder;
        public Dictionary<double, string> NodeCopyOrder { get { return copynodeOrder; } set { copynodeOrder = value; } }
        public IFigure Figure { get; set; } // 제어 대상 메인 피겨
        public IFigure GhostFigure { get; set; }
        public IView View { get { return m_view; } set { m_view = value; } }
        #endregion IFigureController Members

        #region Methods for Undo&Redo
        /// <summary>
        /// Queues the action; it does not run it. A body move takes priority over sizing. Nothing
        /// is queued unless a controlling mode is active and IsValidMove has been set.
        /// </summary>
        public void AddAction() {
            if (CanAddAction == true) {
                if (CanBodyMove == true) {
                    AddGridMoveAction();
                }
                else {
                    AddSizeAction();
                }
            }
        }

        public void AddGridMoveAction() {
            // The offset is the total grid-snapped movement that the selection service has
            // accumulated for the current drag.
            MoveAction moveAction = new MoveAction(Figure, new Vector2D(m_selService.FigureMoveOffset.TotalGridLogicalMovement));
            System.Diagnostics.Debug.Assert(m_figureContainer != null);
            m_selService.AfterMouseUpActions.Add(moveAction);
        }

        /// <summary>
        /// Use this overload for an explicit offset that does not come from the grid-snapped drag
        /// total.
        /// </summary>
        public void AddMoveAction(Vector2D mv) {
            MoveAction moveAction = new MoveAction(Figure, mv);
            System.Diagnostics.Debug.Assert(m_figureContainer != null);
            m_selService.AfterMouseUpActions.Add(moveAction);
        }

        public void AddMoveAction(IFigure figure, Vector2D mv) {
            MoveAction moveAction = new MoveAction(figure, mv);
            System.Diagnostics.Debug.Assert(m_figureContainer != null);
            m_selService.AfterMouseUpActions.Add(moveAction);
        }

        public void AddGridMoveAction(IFigure figure) {
            MoveAction moveAction = new MoveAction(figure, new Vector2D(m_selService.FigureMoveOffset.TotalGridLogicalMovement));
            System.Diagnostics.Debug.Assert(m_figureContainer != null);
            m_selService.AfterMouseUpActions.Add(moveAction);
        }

        public void AddSizeAction() {
            // The new geometry is a fresh copy of the ghost taken now, so the action records the
            // ghost as it is at this moment.
            ChangeGeometryAction sizeAction = new ChangeGeometryAction(Figure, m_ghostFigure.Copy());
            System.Diagnostics.Debug.Assert(m_figureContainer != null);
            m_selService.AfterMouseUpActions.Add(sizeAction);
        }

        /// <summary>
        /// These two helpers only build actions; the caller decides whether and where to queue
        /// them.
        /// </summary>
        public GuiLabs.Undo.AbstractAction GetMoveAction(IFigure figure, Vector2D moveOffset) {
            return new MoveAction(figure, new Vector2D(moveOffset));
        }

        public AbstractAction GetSizeAction(IFigure originFigure, IFigure sizedFigure) {
            return new ChangeGeometryAction(originFigure, sizedFigure);
        }

        #endregion Methods for Undo&Redo

        #region Methods for Controllers
        /// <summary>
        /// Adds a controller for the figure, then looks it up by UniqueName, so the selection
        /// service's FigureControllers must be keyed by that name. The new controller is
        /// initialised as a body mover and tracked for later clearing. When
        /// canSetRelationOtherController is true, it also links its own related controllers, which
        /// can cascade.
        /// </summary>
        public void SetFigureControllerByBodyMoving(IFigure figure, bool canSetRelationOtherController) {
            string nodeName = figure.UniqueName;
            m_selService.AddFigureController(figure);
            IFigureController ctrl = m_selService.FigureControllers[nodeName];
            ctrl.Initialize();
            ctrl.CanBodyMove = true;
            m_coerciveRelationControllers.Add(ctrl);
            if (canSetRelationOtherController == true) {
                ctrl.SetRelationControllers(); // 연계 컨트롤 수행
            }
        }

        /// <summary>
        /// Like SetFigureControllerByBodyMoving but never chains further relations. A controller
        /// implementing ISlaveMoveController is also allowed to move itself.
        /// </summary>
        protected void SetFigureControllerByFreeBodyMoving(IFigure figure) {
            string nodeName = figure.UniqueName;
            m_selService.AddFigureController(figure);
            IFigureController ctrl = m_selService.FigureControllers[nodeName];
            ctrl.Initialize();
            ctrl.CanBodyMove = true;
            if (ctrl as ISlaveMoveController != null) {
                ((ISlaveMoveController)ctrl).CanSelfMove = true;
            }
            m_coerciveRelationControllers.Add(ctrl);
        }

        /// <summary>
        /// Finds the part assignment stored under Figure's UniqueName in its category. For each
        /// associated name that is not already selected, it looks in the Others layer first, then
        /// the Annotation layer. An annotation figure whose Tag text equals HarnessTags.SubMaterial
        /// is skipped. Each figure found gets a free-moving controller, so it follows Figure's
        /// drag.
        /// </summary>
        protected void SetAssociatedPartController() {
            ILayer assignedPartLayer = AppHelper.GetLayer(m_design, HarnessLayerType.Others);
            ILayer AnnotationLayer = AppHelper.GetLayer(m_design, HarnessLayerType.Annotation);
            string uniqueName = Figure.UniqueName;
            IDictionary<string, BaseItem> dic = m_design.Document.PartAssignments.GetItemContainer(Figure.Category);
            if (dic != null) {
                if (dic.ContainsKey(uniqueName)) {
                    PartAssignment pa = dic[uniqueName] as PartAssignment;
                    if (pa != null) {
                        foreach (KeyValuePair<string, AssignmentInfo> button_KV in pa.AssociatedPartAssignments) {
                            string textFigureUniqueName = button_KV.Key;
                            if (AppHelper.NotSelected(m_design.Presentor.SelectionService, textFigureUniqueName) == true) {
                                IFigure RelatedTextFigure = assignedPartLayer.FindFigure(textFigureUniqueName);
                                if (RelatedTextFigure == null) {
                                    IFigure textFigure = AnnotationLayer.FindFigure(textFigureUniqueName);
                                    if (textFigure != null) {
                                        RelatedTextFigure = AnnotationLayer.FindFigure(textFigureUniqueName);
                                        if (textFigure.Tag != null) {
                                            if (textFigure.Tag.ToString().Equals(HarnessTags.SubMaterial))
                                                RelatedTextFigure = null;
                                        }
                                    }
                                }
                                if (RelatedTextFigure != null)
                                    SetFigureControllerByFreeBodyMoving(RelatedTextFigure);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Sizing categories must be positive, which only a debug build checks. If a controller
        /// already exists for the name, nothing happens, so the existing controller keeps its
        /// state.
        /// </summary>
        public void SetFigureControllerBySizing(IFigure figure, int sizeCategory) {
            System.Diagnostics.Debug.Assert(sizeCategory > 0);
            string nodeName = figure.UniqueName;
            if (m_selService.FigureControllers.ContainsKey(nodeName) == false) {
                m_selService.AddFigureController(figure);
                IFigureController ctrl = m_selService.FigureControllers[nodeName];
                ctrl.Initialize();
                ctrl.SizeCatagory = sizeCategory;
                m_coerciveRelationControllers.Add(ctrl);
            }
        }

        /// <summary>
        /// Sets only the start point of ls. The default is f's fit-box centre. If f has poly points
        /// and the category is not -9974, the start is instead the midpoint of f's segment nearest
        /// Figure's centre. Example: points (0,0),(10,0),(10,10) with Figure centred at (9,6) give
        /// midpoints (5,0) at about 7.2 and (10,5) at about 1.41, so (10,5) wins. A single-point
        /// polyline keeps the centre.
        /// </summary>
        protected void SetGuideSegmentStartPoint(IFigure f, ILineSegment ls, int ownerFigureCategory = 0) {
            IPolyPoint pp = AppHelper.GetPolyPoint(f);

            double cx = f.FitBox.CenterX;
            double cy = f.FitBox.CenterY;

            if (pp != null && !(ownerFigureCategory == -9974)) {
                int n = pp.NumOfPoints;
                double min_dist = double.MaxValue;
                //--Circuit Centor 
                double cx2 = Figure.FitBox.CenterX;
                double cy2 = Figure.FitBox.CenterY;
                // 중앙 세그멘트 구하기. 
                for (int i = 0; i < n - 1; i++) {
                    int j = i;
                    int k = i + 1;
                    PointD f_pt = pp.GetPointAt(j);
                    PointD s_pt = pp.GetPointAt(k);

                    double x1 = f_pt.X + (s_pt.X - f_pt.X) * 0.5;
                    double y1 = f_pt.Y + (s_pt.Y - f_pt.Y) * 0.5;

                    double dist = GeometryUtil.GetDistance(x1, y1, cx2, cy2);

                    if (dist < min_dist) {
                        min_dist = dist;
                        cx = x1;
                        cy = y1;
                    }
                }
            }

            ls.X1 = cx;
            ls.Y1 = cy;
        }

        /// <summary>
        /// Like SetGuideSegmentStartPoint, but "nearest" is the perpendicular distance from a
        /// reference point, filtered by AppHelper.changeNearDist. The reference is the first point
        /// of Figure's first polyline child, so Figure must be a CompoundFigure whenever f has poly
        /// points.
        /// </summary>
        protected void SetGuideSegmentForJointFigure(IFigure f, ILineSegment ls) {
            int pointDst = 70;
            IPolyPoint pp = AppHelper.GetPolyPoint(f);
            double cx = f.FitBox.CenterX;
            double cy = f.FitBox.CenterY;

            if (pp != null) {

                int n = pp.NumOfPoints;
                double min_dist = double.MaxValue;
                double min_dist2 = double.MaxValue;
                int minindex = 0;

                // Stays at (0,0) if Figure has no PolylineFigure child.
                PointD preDragHarnessLine = new PointD(0, 0);

                CompoundFigure comFig = Figure as CompoundFigure;
                foreach (IFigure dgr in comFig.Figures) {
                    PolylineFigure workDr = dgr as PolylineFigure;
                    if (workDr == null) continue;
                    preDragHarnessLine = workDr.GetPointAt(0);
                    break;
                }

                // 중앙 세그멘트 구하기. 
                for (int i = 0; i < n - 1; i++) {
                    int j = i;
                    int k = i + 1;
                    PointD f_pt = pp.GetPointAt(j);
                    PointD s_pt = pp.GetPointAt(k);

                    double x1 = f_pt.X + (s_pt.X - f_pt.X) * 0.5;
                    double y1 = f_pt.Y + (s_pt.Y - f_pt.Y) * 0.5;

                    double dist = GetPerpendicularDistanceJNT(f_pt.X, f_pt.Y, s_pt.X, s_pt.Y, preDragHarnessLine.X, preDragHarnessLine.Y);

                    // When changeNearDist accepts the segment, its midpoint becomes the current
                    // candidate.
                    if (AppHelper.changeNearDist(dist, min_dist, f_pt.X, f_pt.Y, s_pt.X, s_pt.Y, preDragHarnessLine.X, preDragHarnessLine.Y, pointDst)) {
                        min_dist = dist;
                        cx = x1;
                        cy = y1;

                    }
                    else {

                        // For a rejected segment, a polygon offset by pointDst around it is built.
                        // Its edges 0→3 and 1→2 are tested in the same way, and the segment index
                        // of the best match is kept. Points 0 to 3 are read, so the offset polygon
                        // needs at least four points.
                        PointD[] PointArray = new PointD[2];

                        PointArray[0].X = f_pt.X; PointArray[0].Y = f_pt.Y;
                        PointArray[1].X = s_pt.X; PointArray[1].Y = s_pt.Y;

                        PointD[] PointArray2 = GeometryUtil.CreateOffsettedPolygon(PointArray, pointDst);
                        PolylineFigure pf = new PolylineFigure(PointArray2, true);

                        IPolyPoint pp2 = AppHelper.GetPolyPoint(pf);
                        int n2 = pp2.NumOfPoints;

                        for (int ij = 0; ij < n2 - 1; ij++) {
                            if (ij != 0 && ij != 1) continue;
                            int j2 = ij == 0 ? 3 : 2;
                            PointD f_pt2 = pp2.GetPointAt(ij);
                            PointD s_pt2 = pp2.GetPointAt(j2);

                            double dist2 = GetPerpendicularDistanceJNT(f_pt2.X, f_pt2.Y, s_pt2.X, s_pt2.Y, preDragHarnessLine.X, preDragHarnessLine.Y);

                            if (AppHelper.changeNearDist(dist2, min_dist2, f_pt2.X, f_pt2.Y, s_pt2.X, s_pt2.Y, preDragHarnessLine.X, preDragHarnessLine.Y, pointDst)) {
                                min_dist2 = dist2;
                                minindex = i;
                            }
                        }
                    }
                }

                // Fallback when no segment was accepted directly: use the midpoint of the segment
                // recorded as minindex. minindex defaults to 0, so this is the first segment if
                // the offset test never matched either.
                if (min_dist == double.MaxValue) {
                    PointD f_pt = pp.GetPointAt(minindex);
                    PointD s_pt = pp.GetPointAt(minindex + 1);
                    cx = f_pt.X + (s_pt.X - f_pt.X) * 0.5;
                    cy = f_pt.Y + (s_pt.Y - f_pt.Y) * 0.5;
                }
            }

            ls.X1 = cx;
            ls.Y1 = cy;
        }




        /// <summary>
        /// Returns an absolute distance. For a vertical segment (sx == ex) it is the x difference;
        /// for a horizontal one it is the y difference, and the y check wins when both hold.
        /// Example: s=(0,0), e=(10,0), j=(3,-4) gives -4, returned as 4. Any other segment uses
        /// GeometryUtil's perpendicular distance.
        /// </summary>
        private double GetPerpendicularDistanceJNT(double sx, double sy, double ex, double ey, double jx, double jy) {

            double result = 0;

            if (sx == ex || sy == ey) {

                if (sx == ex) result = jx - sx;
                if (sy == ey) result = jy - sy;

            }
            else  //out of area condition
            {
                result = GeometryUtil.GetPerpendicularDistance(sx, sy, ex, ey, jx, jy);
            }


            if (result < 0) return result * -1;
            return result;
        }
        #endregion Methods for Controllers

        #region Protected Properties
        /// <summary>
        /// Both conditions are needed: a body move or sizing must be active, and a subclass must
        /// have marked the move valid after Initialize cleared it.
        /// </summary>
        protected bool CanAddAction {
            get {
                if (IsControllingTriggered == true && IsValidMove == true) return true;
                else return false;
            }
        }
        #endregion Protected Properties

        #region Protected Member Variables
        protected IView m_view = null;
        protected readonly IFigureContainer m_figureContainer;
        protected readonly ISelectionService m_selService;
        protected readonly IFigure m_ghostFigure;
        /// <summary>
        /// Controllers this instance created for related figures; ClearRelationControllers removes
        /// them from the selection service.
        /// </summary>
        protected readonly List<IFigureController> m_coerciveRelationControllers;
        protected IHarnessDesign m_design;
        protected string m_id;
        /// <summary>
        /// Starts as a zero-length segment at the origin. The guide-segment helpers set only its
        /// start point, and Update may recolour it.
        /// </summary>
        protected SegmentFigure m_guideSegment;
        #endregion Protected Member Variables

        #region Private Member Variables
        /// <summary>
        /// Holds the ghost copy given in the constructor, not the controlled Figure.
        /// </summary>
        protected readonly IFigure m_Figure;
        protected Pen m_defaultPen;
        protected Pen m_linkPen = null;
        protected Pen m_blockPen = null;
        protected Pen m_txtSelectionPen = null;
        #endregion
    }
}
