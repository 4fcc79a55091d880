/*
 * Lets the user place a joint on a circuit's main wire and then a joint table for it, showing live
 * length previews while the cursor moves. Mouse moves call SplitText, which hit-tests the harness
 * segment under the cursor, computes the snapped left and right lengths and ghost figures, and has
 * SetMoveBrachFigures work out each branch wire's new length and its left, right or unknown side.
 * The first left click either inserts a node on the segment or reuses an end node, then builds a
 * table figure that follows the cursor. The second click commits the table, its position marker
 * and their connectivity records in one operation. Those recomputed lengths are pushed through
 * _rtLenMap to GridUpdateMFG_JointLen, which is started in initData and stopped on Escape or after
 * commit.
 */
using CadControl;
using CircuitDesignPackage;
using CircuitDesignPackage.Connectivity;
using CircuitDesignPackage.Document;
using CircuitDesignPackage.Entity.MFG;
using CircuitDesignPresentor.Collision;
using CircuitDesignPresentor.Edit;
using CircuitDesignPresentor.Helper.MFG;
using Lemonade;
using ZenbeNex;
using ZenbeNex.Controller;
using ZenbeNex.Kernel;
using ZenbeNex.Util;
using ZenbeNex.View;
using Lemonade.Mathmatics;
using LocalizationPackage;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Linq;
using System.Windows.Forms;
using CircuitDesignPresentor.Create.MFG;
using CircuitDesignPresentor.CompositeAction;
using CircuitDesignPresentor.Action;


namespace CircuitDesignPresentor.CreationTool
{
    public class JointTool : CreateHarnessTool, IController
    {
        #region private vars
        /// <summary>
        /// Grid step, in length units, that the left split length is snapped to.
        /// </summary>
        private const double OneStepLength = 5;

        private IApp _app;
        /// <summary>
        /// Reused buffer for the cursor in CAD coordinates, written by SplitText and by CanMove.
        /// </summary>
        private PointD _movePoint;
        /// <summary>
        /// Point on the hit segment where the split falls, at _lLen along the segment from its
        /// first end; it positions the ghost node and is passed to InsertNodeCreator.
        /// </summary>
        private PointD _intervalPoint = new PointD(0, 0);

        /// <summary>
        /// Ghost halves of the hit segment: _ghostLf runs from the segment's first end to the split
        /// point and _ghostRf from the split point to its second end.
        /// </summary>
        private SegmentFigure _ghostLf;
        private SegmentFigure _ghostRf;
        /// <summary>
        /// Segment under the cursor from the last SplitText call, or null when nothing usable was
        /// hit.
        /// </summary>
        private SegmentFigure _hitSegF = null;
        /// <summary>
        /// Whichever ghost half is nearer to the node that a branch's route reaches; it is added to
        /// the preview of moving segments.
        /// </summary>
        private SegmentFigure _virtualSegF = null;
        /// <summary>
        /// Preview of the joint node at the split point, drawn with five times the design's node
        /// radius.
        /// </summary>
        private CircleFigure _ghostNf;

        /// <summary>
        /// Length labels drawn at the middle of each ghost half; SetMoveBrachFigures parses their
        /// text back into numbers.
        /// </summary>
        private BackFillTextFigure _lenBftL;
        private BackFillTextFigure _lenBftR;

        /// <summary>
        /// Table figure created by the first click; while it is non-null, hovering no longer splits
        /// segments and the next click commits.
        /// </summary>
        private IFigure _jointTableF;
        /// <summary>
        /// Companion marker figure that JointCreator moves onto the joint node.
        /// </summary>
        private IFigure _jointPositionF;

        private DefaultCollisionChecker _dcc;

        /// <summary>
        /// Figures returned by the last hit test; index 0 is the segment that gets split.
        /// </summary>
        private List<IFigure> _hitSegments = new List<IFigure>();
        /// <summary>
        /// Node the joint attaches to: an existing end node when no split is needed, or the
        /// connector figure created by the insertion.
        /// </summary>
        private IFigure _divideNodeF = null;

        /// <summary>
        /// Connector where the current branch meets the main route, chosen anew for each branch in
        /// SetMoveBrachFigures.
        /// </summary>
        private SchmConn _baseNodeSchm = null;

        // 影響的支線段
        private List<SegmentFigure> _ghostMainSegFs;
        /// <summary>
        /// Ghost figures of the branch wires taken from _cji, drawn in red while hovering.
        /// </summary>
        private List<SegmentFigure> _ghostBranchSegFs;
        /// <summary>
        /// Segments to draw as moving with the joint, keyed by figure unique name so that each is
        /// drawn once.
        /// </summary>
        private Dictionary<string, SegmentFigure> _ghostMoveBranchSegFs;
        private List<string> _mainCircuitNodeList;
        private string _hitSegId = string.Empty;

        /// <summary>
        /// Wire names sorted by the side of the joint their branch lies on; they are handed to
        /// ConnectorTableFigureCreator. Branches without exactly two connectors go to _unknownTxts.
        /// </summary>
        private List<string> _leftTxts;
        private List<string> _rightTxts;
        private List<string> _unknownTxts;
        /// <summary>
        /// Split lengths: _lLen is measured geometrically from the segment's first end and snapped;
        /// _rLen is the bundle's model length minus _lLen.
        /// </summary>
        private double _lLen = 0.0;
        private double _rLen = 0.0;
        private SegmentFigure _guideSegment;
        /// <summary>
        /// True only when the cursor is on a splittable main segment and the branch preview could
        /// be computed.
        /// </summary>
        private bool CanShowGuideLine;
        private bool _canInsertNode = false;

        private List<NoteGraphics> _ngs;

        // 匯總線程時的資訊
        private CreateJointInfo _cji;
        // 邏輯層次
        private ILayer _segLyr;
        private ILayer _nodeLyr;

        /// <summary>
        /// Wire name to length text currently shown in the grid; it is only pushed to
        /// GridUpdateMFG_JointLen when an entry is added or changes.
        /// </summary>
        private Dictionary<string, string> _rtLenMap = new Dictionary<string, string>();
        #endregion
        #region Constructor,Initialize
        /// <summary>
        /// Stores the app and joint info before initData, because initData reads _cji to build the
        /// ghost lists.
        /// </summary>
        public JointTool(IApp app, ICircuitDesign design, CreateJointInfo cji)
            : base(design)
        {
            _app = app;
            _cji = cji;

            initData();
        }

        /// <summary>
        /// Builds the reusable ghost figures, the harness collision checker and the layer handles,
        /// starts the grid length updater, and copies the main and branch wire figures from _cji
        /// into typed lists. Every figure in those lists is cast straight to SegmentFigure.
        /// </summary>
        private void initData()
        {
            _movePoint = new PointD(0, 0);
            _ghostLf = new SegmentFigure(0, 0, 0, 0);
            _ghostRf = new SegmentFigure(0, 0, 0, 0);
            _ghostNf = new CircleFigure(0, 0, AppHelper.GetNodeRadius(_design) * 5);

            _dcc = new DefaultCollisionChecker(_design, (int)ExtendedFigureCategory.HarnessFigure);

            _ngs = NoteCreator.Create(_design.Project.Setting, MenuStrings.DesignModeShowCircuitNoteID, false);

            _segLyr = AppHelper.GetLayer(_design, CircuitLayerCategory.Harness.ToString());
            _nodeLyr = AppHelper.GetLayer(_design, CircuitLayerCategory.Connector.ToString());

            _ghostMainSegFs = new List<SegmentFigure>();
            _ghostBranchSegFs = new List<SegmentFigure>();
            _ghostMoveBranchSegFs = new Dictionary<string, SegmentFigure>();
            _mainCircuitNodeList = new List<string>();

            _guideSegment = new SegmentFigure(0, 0, 0, 0);
            _guideSegment.StrokeColor = Color.Red;
            _guideSegment.StrokeDashStyle = DashStyle.Dot;

            //更新虛線
            GridUpdateMFG_JointLen.Start(_app);

            // The first item of each wire info is its list of segment figures.
            SegmentFigure segF;
            // 產生影響的虛線
            foreach (IFigure f in _cji.mainWireInfo.FirstItem)
            {
                segF = (SegmentFigure)f;
                _ghostMainSegFs.Add(segF);
            }
            foreach (Triple<List<IFigure>, List<Pair<string, IFigure>>, List<SchmConn>> m in _cji.branchWireInfos)
            {
                foreach (IFigure f in m.FirstItem)
                {
                    segF = (SegmentFigure)f;
                    _ghostBranchSegFs.Add(segF);
                }
            }
        }
        #endregion
        /// <summary>
        /// No action on release: placement happens on press.
        /// </summary>
        public void OnMouseUp(MouseEventArgs e)
        {
        }

        /// <summary>
        /// Only the left button advances the tool.
        /// </summary>
        public void OnMouseDown(MouseEventArgs e)
        {
            if (e.Button != System.Windows.Forms.MouseButtons.Left)
                return;
            NodeJointCreator(e);
        }

        public void OnMouseDoubleDown(MouseEventArgs e)
        {
        }

        /// <summary>
        /// _canInsertNode is set before CanMove runs because CanMove decides from it whether to
        /// restore the stored wire lengths. Once a table exists, no hit test is done and the table
        /// follows the cursor instead.
        /// </summary>
        public void OnMouseMove(MouseEventArgs e)
        {
            _canInsertNode = _jointTableF == null && SplitText(e.Location);
            CanMove(e);
        }

        public void OnKeyDown(KeyEventArgs e)
        {
            // Escape runs the same teardown as the end of JointCreator without creating the table:
            // it stops the length updater, refreshes the manufacturing map and grid, and returns
            // the view to selection mode.
            if (e.KeyCode == Keys.Escape)
            {
                GridUpdateMFG_JointLen.Stop();
                MFGHelper.UpdateMfgMapAndGrid(_design, 1, true, false);
                _design.Presentor.View.RestoreSelectionMode();
                _design.Presentor.View.RenderAll(true);
            }
        }

        public void Update()
        {
        }

        /// <summary>
        /// Draws the circuit notes and then one of two states: after the table has been created,
        /// the table and the red dotted guide line from the joint to it; before that, the affected
        /// wires, the split preview and the marked table positions. The same _ghostPen is
        /// recoloured before each figure.
        /// </summary>
        public void Redraw(Graphics graphics)
        {
            // 顯示注解
            EditHelper.DrawNoteGraphics(graphics, _ngs);

            IViewHandler viewHandler = _design.Presentor.View.ViewHandler;
            // Pen width is saved so that the thick main-wire highlight does not carry over to
            // later drawing.
            float tmpW = _ghostPen.Width;

            if (CanShowGuideLine)
            {
                // gw and _brush are passed through unchanged for the table highlight.
                if (_jointTableF != null)
                    _jointTableF.HighlightDraw(graphics, viewHandler, gw, _brush);
                _guideSegment.HighlightDraw(graphics, viewHandler, _defaultPen);
            }
            else
            {
                //顯示主線段
                foreach (SegmentFigure s in _ghostMainSegFs)
                {
                    // Main-wire segments are drawn 12 px wide in translucent lime (alpha 100 of
                    // 255).
                    _ghostPen.Color = Color.FromArgb(100, Color.Lime);
                    _ghostPen.Width = 12f;
                    s.HighlightDraw(graphics, viewHandler, _ghostPen);
                }
                _ghostPen.Width = tmpW;
                //顯示支線段
                foreach (SegmentFigure s in _ghostBranchSegFs)
                {
                    _ghostPen.Color = Color.Red;
                    s.HighlightDraw(graphics, viewHandler, _ghostPen);
                }

                // The split preview is only drawn while the last hover found a valid split.
                if (_canInsertNode)
                {
                    // 游標所在位置產生的端子
                    if (_ghostNf != null)
                    {
                        _ghostPen.Color = Color.Red;
                        _ghostNf.HighlightDraw(graphics, viewHandler, _ghostPen);
                    }
                    // Moving-branch segments are only drawn while a segment is hit, because the
                    // dictionary is built from that hit.
                    if (_hitSegF != null)
                    {
                        //虛擬線段
                        foreach (KeyValuePair<string, SegmentFigure> pair in _ghostMoveBranchSegFs)
                        {
                            _ghostPen.Color = Color.Red;
                            pair.Value.HighlightDraw(graphics, viewHandler, _ghostPen);
                        }
                    }
                    if (_lenBftL != null)
                        _lenBftL.HighlightDraw(graphics, viewHandler, _ghostPen, Brushes.White);
                    if (_lenBftR != null)
                        _lenBftR.HighlightDraw(graphics, viewHandler, _ghostPen, Brushes.White);
                }
                // 匯總線程影響表格位置
                foreach (IFigure f in _cji.mainWireInfo.SecondItem)
                {
                    // The main wire's second list holds figures marking where its table entries
                    // are; text entries also get a lime ellipse 1.5 times their half size, so a
                    // 20×8 box gets a 15×6 half-axis ellipse.
                    _ghostPen.Color = Color.Purple;
                    f.HighlightDraw(graphics, _design.Presentor.View.ViewHandler, _ghostPen);
                    if (f is TextFigure)
                    {
                        //計算文字box長寬
                        double txtW = f.VisibleBox.HalfWidth * 1.5;
                        double txtH = f.VisibleBox.HalfHeight * 1.5;
                        EllipseFigure eF = new EllipseFigure(f.VisibleBox.CenterX, f.VisibleBox.CenterY, txtW, txtH);
                        _ghostPen.Color = Color.Lime;
                        eF.HighlightDraw(graphics, _design.Presentor.View.ViewHandler, _ghostPen);
                    }
                }
                // 匯總支線影響表格位置
                foreach (Triple<List<IFigure>, List<Pair<string, IFigure>>, List<SchmConn>> m in _cji.branchWireInfos)
                {
                    // Branch entries pair a wire name with an optional figure; entries without a
                    // figure have nothing to mark.
                    foreach (Pair<string, IFigure> p in m.SecondItem)
                    {
                        if (p.SecondItem == null)
                        {
                            continue;
                        }
                        _ghostPen.Color = Color.Purple;
                        p.SecondItem.HighlightDraw(graphics, _design.Presentor.View.ViewHandler, _ghostPen);
                        if (p.SecondItem is TextFigure)
                        {
                            //計算文字box長寬
                            double txtW = p.SecondItem.VisibleBox.HalfWidth * 1.5;
                            double txtH = p.SecondItem.VisibleBox.HalfHeight * 1.5;
                            EllipseFigure eF = new EllipseFigure(p.SecondItem.VisibleBox.CenterX, p.SecondItem.VisibleBox.CenterY, txtW, txtH);
                            _ghostPen.Color = Color.Red;
                            eF.HighlightDraw(graphics, _design.Presentor.View.ViewHandler, _ghostPen);
                        }
                    }
                }
            }
        }
        #region other method
        /// <summary>
        /// Anchors both ends of the guide line at the node centre and enables guide mode, which
        /// switches Redraw to the table-placement view. CanMove then drags the far end to the table
        /// centre.
        /// </summary>
        private void SetStartRelation(CircleFigure nodeF)
        {
            _guideSegment.X1 = nodeF.CenterX;
            _guideSegment.Y1 = nodeF.CenterY;
            _guideSegment.X2 = _guideSegment.X1;
            _guideSegment.Y2 = _guideSegment.Y1;

            this.CanShowGuideLine = true;
        }
        /// <summary>
        /// Clears the split state: the insert flag, fresh ghost halves and zeroed lengths.
        /// </summary>
        protected override void Initialize()
        {
            _canInsertNode = false;
            _ghostLf = new SegmentFigure(0, 0, 0, 0);
            _ghostRf = new SegmentFigure(0, 0, 0, 0);
            _lLen = 0.0;
            _rLen = 0.0;
        }

        /// <summary>
        /// Hit-tests the point and, when it lands on a segment of the main wire that is not
        /// currently selected for editing, computes the split. This updates _lLen, _rLen,
        /// _intervalPoint, the ghost halves, the ghost node and the length labels, and selects
        /// _divideNodeF when the split falls on an end. Returns false on any miss or when
        /// SetMoveBrachFigures fails; _hitSegF is left set for hits that are rejected later.
        /// </summary>
        private bool SplitText(System.Drawing.Point point)
        {
            _hitSegments = _dcc.Execute(point);
            if (_hitSegments == null || _hitSegments.Count == 0)
            {
                _hitSegF = null;
                return false;
            }
            ILineSegment hitLs = _hitSegments[0] as ILineSegment;
            if (hitLs == null)
            {
                _hitSegF = null;
                return false;
            }

            // A hit that is an ILineSegment but not a SegmentFigure yields null here, and the
            // Contains check below then rejects it.
            _hitSegF = hitLs as SegmentFigure;

            //確認擊中線段的所有支線是否符合條件（则必须是将分解的线段树干上的）
            if (!_cji.mainWireInfo.FirstItem.Contains(_hitSegF))
                return false;

            // 線段分枝上面不可加東西
            if (_design.Presentor.SelectionService.FigureControllers.ContainsKey(_hitSegments[0].UniqueName))
                return false;

            // Projects the cursor onto the segment, so the split point always lies on it.
            ViewUtil.ConvertToCadCoord(_design.Presentor.View, point, ref _movePoint);
            PointD closestPoint = GeometryUtil.ClosestPointOnLineSegment(_movePoint.X, _movePoint.Y, hitLs.X1, hitLs.Y1, hitLs.X2, hitLs.Y2, 1e-08);
            _lLen = GeometryUtil.GetDistance(closestPoint.X, closestPoint.Y, hitLs.X1, hitLs.Y1);
            // Example: if the projected distance snaps to 25 and the bundle's model length is 60,
            // then _lLen is 25 and _rLen is 35. Convert.ToInt32 rounds halves to even.
            _lLen = Convert.ToInt32(GeometryUtil.SnapToGrid(_lLen, OneStepLength));
            WhtBundle whtB = _design.CDocument.EntityMgr.Find<WhtBundle>(_hitSegments[0].UniqueName);
            _rLen = Convert.ToInt32(whtB.Length - _lLen);

            // _divideNodeF is reset on every hit so that a stale end node from an earlier hover
            // cannot be reused.
            List<IFigure> nodes = new List<IFigure>();
            _divideNodeF = null;
            SchmConn hitSegConn;
            // Both lengths are whole numbers, so this catches a split at or past either end. In
            // that case the joint goes on whichever of the segment's two connected nodes is nearer
            // the cursor, and no new node is inserted.
            if (_lLen < 0.005 || _rLen < 0.005) //线段不需截段
            {
                hitSegConn = FindQueries.Schm(_design, _hitSegF);
                foreach (KeyValuePair<string, string> p in hitSegConn.MatchIds)
                {
                    IFigure node = _nodeLyr.FindFigure(p.Key);
                    if (node == null)
                        continue;
                    else if (!nodes.Contains(node))
                        nodes.Add(node);
                }
                // Only a segment with exactly two distinct node figures picks an end node;
                // otherwise _divideNodeF stays null.
                if (nodes.Count == 2)
                {
                    IFigure nodeF1 = nodes[0];
                    IFigure nodeF2 = nodes[1];
                    PointD pD = new PointD();
                    ViewUtil.ConvertToCadCoord(_design.Presentor.View, point, ref pD);
                    double d1=GeometryUtil.GetDistance(new PointD(pD.X,pD.Y), new PointD(nodeF1.FitBox.CenterX,nodeF1.FitBox.CenterY));
                    double d2=GeometryUtil.GetDistance(new PointD(pD.X,pD.Y), new PointD(nodeF2.FitBox.CenterX,nodeF2.FitBox.CenterY));
                    if (d1 > d2)
                        _divideNodeF = nodeF2;
                    else
                        _divideNodeF = nodeF1;
                }
            }

            // 虛擬體長度
            Vector2D vec2d = new Vector2D(closestPoint.X - hitLs.X1, closestPoint.Y - hitLs.Y1);
            // The split point is placed at distance _lLen along the unit direction from the
            // segment's first end towards the projected cursor.
            vec2d.ToNormalize();
            _intervalPoint.X = hitLs.X1 + _lLen * vec2d.X;
            _intervalPoint.Y = hitLs.Y1 + _lLen * vec2d.Y;

            // 切割線段
            _ghostLf.X1 = hitLs.X1;
            _ghostLf.Y1 = hitLs.Y1;
            _ghostLf.X2 = _intervalPoint.X;
            _ghostLf.Y2 = _intervalPoint.Y;

            // 切割線段
            _ghostRf.X1 = _intervalPoint.X;
            _ghostRf.Y1 = _intervalPoint.Y;
            _ghostRf.X2 = hitLs.X2;
            _ghostRf.Y2 = hitLs.Y2;

            // 端子外型
            _ghostNf.CenterX = _intervalPoint.X;
            _ghostNf.CenterY = _intervalPoint.Y;

            // Bound boxes are refreshed after the coordinates change so that drawing and distance
            // checks see the new geometry.
            _ghostLf.SetBoundBoxes();
            _ghostRf.SetBoundBoxes();

            // Both labels use the same direction vector, because the two halves are collinear.
            _lenBftL = CreateLenText(_lLen, vec2d, _ghostLf);
            _lenBftR = CreateLenText(_rLen, vec2d, _ghostRf);

            //设定对应移动线段
            bool isLenChange= SetMoveBrachFigures();
            // SetMoveBrachFigures only returns false when it could not resolve the segment's end
            // nodes or a branch's base node.
            if (!isLenChange)
                return false;
            return true;
        }

        /// <summary>
        /// Creates a length label showing one decimal, with height 6, filled with the view's
        /// surface colour. The label is centred at len/2 along direction v from the segment's first
        /// end: for a right half starting at the split point with len 35, the label sits 17.5 units
        /// past the split.
        /// </summary>
        private BackFillTextFigure CreateLenText(double len, Vector2D v, ILineSegment ls)
        {

            IView view = _design.Presentor.View;
            BackFillTextFigure selfFigure = new BackFillTextFigure(len.ToString("0.0"), new PointD(0, 0), 6, view.SurfaceColor);
            Rectangle2D rect2d = FigureItemUtil.GetTextBoundBox(selfFigure, view.ViewHandler);
            selfFigure.SetBoundBoxes(rect2d);

            // 移動到正確位置 
            Vector2D vec = new Vector2D(ls.X1 + len * 0.5 * v.X - rect2d.CenterX,
                                        ls.Y1 + len * 0.5 * v.Y - rect2d.CenterY);
            selfFigure.Move(vec);
            selfFigure.Tag = "SegmentLength";
            return selfFigure;
        }

        /// <summary>
        /// For every branch wire, works out its length after the joint is inserted and which side
        /// of the joint it leaves on. It also collects the segments to preview as moving and
        /// records changed lengths in _rtLenMap, pushing them to the grid once at the end. Returns
        /// false and stops early if the hit segment's end nodes or a branch's base node cannot be
        /// found; branches after that one are then skipped.
        /// </summary>
        private bool SetMoveBrachFigures()
        {
            // The previews and side lists are rebuilt from scratch on each hover; _rtLenMap
            // persists so that only real changes reach the grid.
            _ghostMoveBranchSegFs = new Dictionary<string, SegmentFigure>();

            _rightTxts = new List<string>();
            _leftTxts = new List<string>();
            _unknownTxts = new List<string>();
            string txt = string.Empty;
            bool isLenChange = false;
            Pair<SchmConn, SchmConn> stEnds = MFGHelper.GetStartEndNodeBySegment(_app.ActiveDesign, _hitSegF);
            if (stEnds == null)
                return false;

            foreach (Triple<List<IFigure>, List<Pair<string, IFigure>>, List<SchmConn>> m in _cji.branchWireInfos)
            {
                // A branch's third item holds its connectors; only branches with exactly two are
                // measured, and the rest are listed as unknown.
                if (m.ThirdItem.Count == 2)
                {
                    // When both connectors are the same record, the base node is looked up again
                    // by id. Otherwise it is the connector that also lies on the main wire,
                    // falling back to the second one.
                    if (m.ThirdItem[0].Id.Equals(m.ThirdItem[1].Id))
                    {
                        _baseNodeSchm = FindQueries.Schm(_design, m.ThirdItem[0].Id);
                    }
                    else
                    {
                        if (_cji.mainWireInfo.ThirdItem.Contains(m.ThirdItem[0].Id))
                            _baseNodeSchm = m.ThirdItem[0];
                        else
                            _baseNodeSchm = m.ThirdItem[1];
                    }

                    if (_baseNodeSchm == null)
                        return false;

                    //获取线端子
                    IFigure nodeF = _nodeLyr.FindFigure(_baseNodeSchm.Id);
                    SchmConn sc1 = stEnds.FirstItem;
                    SchmConn sc2 = stEnds.SecondItem;
                    string rtId = string.Empty;
                    List<string> routeSegments = new List<string>();
                    // The new branch length starts as the route between its two connectors, plus
                    // the route from the base node to the nearer end of the hit segment (sc1 on a
                    // tie). Example: branch 40, base to sc1 30, base to sc2 70: sc1 is taken and
                    // the sum is 70.
                    double leftLen = FindQueries.RouteLength(_design, m.ThirdItem[0], m.ThirdItem[1]);
                    double rtLen = FindQueries.RouteLength(_design, _baseNodeSchm, sc1);
                    double rtLen2 = FindQueries.RouteLength(_design, _baseNodeSchm, sc2);
                    if (rtLen > rtLen2)
                    {
                        routeSegments = FindQueries.RouteSegments(_design, _baseNodeSchm, sc2);
                        rtId = sc2.Id;
                        leftLen = leftLen + rtLen2;
                    }
                    else
                    {
                        routeSegments = FindQueries.RouteSegments(_design, _baseNodeSchm, sc1);
                        rtId = sc1.Id;
                        leftLen = leftLen + rtLen;
                    }

                    // The ghost half whose midpoint is nearer to the chosen end node is the part
                    // the branch now runs along, and its label length is added. Continuing the
                    // example, a left label of 25.0 gives 95.
                    IFigure endNode = _nodeLyr.FindFigure(rtId);
                    // 起点Node坐标
                    PointD startPoint = new PointD(endNode.FitBox.CenterX, endNode.FitBox.CenterY);
                    PointD pl = new PointD(GeometryUtil.GetCenterPoint(_ghostLf));
                    PointD pr = new PointD(GeometryUtil.GetCenterPoint(_ghostRf));
                    double d1 = GeometryUtil.GetDistance(startPoint, pl);
                    double d2 = GeometryUtil.GetDistance(startPoint, pr);
                    if (d1 > d2)
                    {
                        // 虛線段
                        _virtualSegF = _ghostRf;
                        leftLen = leftLen + Convert.ToDouble(_lenBftR.Text);
                    }
                    else
                    {
                        _virtualSegF = _ghostLf;
                        leftLen = leftLen + Convert.ToDouble(_lenBftL.Text);
                    }
                    // Segments on the chosen route, the selected ghost half and all branch ghosts
                    // are collected for the red moving-branch preview.
                    foreach (string s in routeSegments)
                    {
                        IFigure f = _segLyr.FindFigure(s);
                        if (f != null)
                        {
                            if (!_ghostMoveBranchSegFs.ContainsKey(s))
                                _ghostMoveBranchSegFs.Add(s, f as SegmentFigure);
                        }
                    }

                    if (!_ghostMoveBranchSegFs.ContainsKey(_virtualSegF.UniqueName))
                        _ghostMoveBranchSegFs.Add(_virtualSegF.UniqueName, _virtualSegF);

                    foreach (SegmentFigure f in _ghostBranchSegFs)
                    {
                        if (!_ghostMoveBranchSegFs.ContainsKey(f.UniqueName))
                            _ghostMoveBranchSegFs.Add(f.UniqueName, f);
                    }

                    // The angle from the ghost joint to the base node decides the side. At exactly
                    // 90 or 270 degrees the base node's Y is compared; at any other angle its X is
                    // compared.
                    double angle = GeometryUtil.GetAngle(new PointD(_ghostNf.CenterX, _ghostNf.CenterY), new PointD(nodeF.FitBox.CenterX, nodeF.FitBox.CenterY));

                    foreach (Pair<string, IFigure> s in m.SecondItem)
                    {
                        txt = s.FirstItem;
                        if (!string.IsNullOrEmpty(txt))
                        {
                            if (angle == 90.0 || angle == 270)
                            { 
                                //向上或向下
                                if (nodeF.FitBox.CenterY > _ghostNf.CenterY)
                                {
                                    if (!_rightTxts.Contains(txt))
                                        _rightTxts.Add(txt);
                                }
                                else
                                {
                                    if (!_leftTxts.Contains(txt))
                                        _leftTxts.Add(txt);
                                }
                            }
                            else
                            {
                                
                                //向左或向右
                                if (nodeF.FitBox.CenterX < _ghostNf.CenterX)
                                {
                                    if (!_leftTxts.Contains(txt))
                                        _leftTxts.Add(txt);
                                }
                                else
                                {
                                    if (!_rightTxts.Contains(txt))
                                        _rightTxts.Add(txt);
                                }
                            } 
                            // Lengths are compared as their text form, so only a different printed
                            // value counts as a change.
                            if (!_rtLenMap.ContainsKey(txt))
                            {
                                _rtLenMap.Add(txt, leftLen.ToString());
                                isLenChange = true;
                            }
                            else
                            {
                                //检查是否为需要更新修改的
                                if (!_rtLenMap[txt].Equals(leftLen.ToString()))
                                {
                                    _rtLenMap[txt] = leftLen.ToString();
                                    isLenChange = true;
                                }
                            }
                        }
                    }
                }
                else 
                {
                    // Branches that cannot be measured keep their wire names only for the table's
                    // unknown column.
                    if (m.SecondItem.Count != 0)
                    {
                        foreach (Pair<string, IFigure> s in m.SecondItem)
                        {
                            if (string.IsNullOrEmpty(s.FirstItem))
                                continue;
                            if (!_unknownTxts.Contains(s.FirstItem))
                                _unknownTxts.Add(s.FirstItem);
                        }
                    }
                }
            }
            if (isLenChange)
                GridUpdateMFG_JointLen.Change(_rtLenMap, true);
            // Reached even when no length changed; the caller treats true as a valid split.
            return true;
        }

        /// <summary>
        /// First valid click mid-segment: inserts a node at the split point through
        /// InsertNodeCreator, builds the table figure named "CS" plus the design's joint number,
        /// and takes the created connector figure as the joint node. First click on a segment end:
        /// reuses that node and only builds the table. Any later click, once the table exists,
        /// commits through JointCreator.
        /// </summary>
        private void NodeJointCreator(MouseEventArgs e)
        {
            EntityOperationInfo opInfo;
            // SplitText is re-run here on the click point, so the split uses the click position
            // rather than the last hover.
            if (_jointTableF == null && SplitText(e.Location) && _divideNodeF == null)
            {
                //添加图面图形 & 改变模型
                opInfo = null;
                InsertNodeCreator inc = new InsertNodeCreator(_design, _hitSegments[0].UniqueName, _lLen, _rLen, _intervalPoint);
                opInfo = inc.Operate();
                if (opInfo != null)
                {
                    // The table figure and guide line are only set up when the insertion returned
                    // an operation.
                    int num = MFGHelper.GetJointNumber(_design);
                    ConnectorTableFigureCreator ctfc = new ConnectorTableFigureCreator(_app, "CS" + num, _cji.CircuitName, _leftTxts, _rightTxts, _unknownTxts); 
                    _jointTableF=ctfc.GetJointTableFigure();
                    _jointPositionF = ctfc.GetJointPositionFigure();
                    // The guide starts at the ghost node, which sits on the split point where the
                    // new node was inserted.
                    SetStartRelation(_ghostNf);
                    //找出分線端子
                    foreach (Pair<IFigure, string> p in opInfo.CreateFigures)
                    {
                        // The first created figure with the connector category is the inserted
                        // node; segment figures created by the split are skipped.
                        if (p.FirstItem.Category.Equals((int)ExtendedFigureCategory.ConnectorFigure))
                        {
                            _divideNodeF = p.FirstItem;
                            break;
                        }
                    }
                }
                // Fire Undo/Redo
                CircuitComponentCreation comp = new CircuitComponentCreation(_design, opInfo);
                // The insertion is executed as a component creation so that it becomes one
                // undoable step.
                comp.Execute();
                return;
            }

            // No joint node means the click found neither a split nor an end node, so nothing
            // happens.
            if (_divideNodeF == null)
                return;

            if (_jointTableF == null)
            {
                int num = MFGHelper.GetJointNumber(_design);
                ConnectorTableFigureCreator ctfc = new ConnectorTableFigureCreator(_app, "CS" + num, _cji.CircuitName, _leftTxts, _rightTxts, _unknownTxts);
                _jointTableF = ctfc.GetJointTableFigure();
                _jointPositionF = ctfc.GetJointPositionFigure();
                SetStartRelation(_ghostNf);
            }
            else
                JointCreator();
        }
        /// <summary>
        /// Commits the joint. It creates a Whpa model and a connectivity record for the table,
        /// parented to the joint node. It creates a record for the position marker, matched both
        /// ways with the table record. It adds the node's record update and a tree refresh, runs
        /// everything as one MfgComponentCreation, and then tears the tool down as Escape does.
        /// </summary>
        private void JointCreator()
        {
            // 圖層
            string layerName = MfgLayerCategory.MfgFigures.ToString();
            // 資料
            EntityOperationInfo opInfo = new EntityOperationInfo();
            // The node's record is fetched by the figure's unique name; the update is recorded as
            // the pair of this record and newSchm, which receives the new child id.
            SchmConn nodeSchm = FindQueries.Schm(_design, _divideNodeF.UniqueName);
            SchmConn newSchm = new SchmConn(nodeSchm);

            // The table model's Id is reused as the table record's Id and the table figure's
            // UniqueName, which links model, connectivity and figure.
            Whpa whpa = new Whpa
            {
                Name=_cji.CircuitName,
                Type=(int)ExtendedFigureCategory.JointTableFigure,
                OptionExpression=_cji.Option
            };

            SchmConn newSchm2 =new SchmConn();
            newSchm2.Id =whpa.Id;
            newSchm2.Type=(int)ExtendedFigureCategory.JointTableFigure;
            newSchm2.ParentId = newSchm.Id;
            opInfo.CreateModels.Add(whpa);
            // Bound boxes are refreshed before the table figure is handed over, since it was moved
            // while following the cursor.
            _jointTableF.SetBoundBoxes();
            _jointTableF.UniqueName = whpa.Id;
            _jointTableF.Category = (int)ExtendedFigureCategory.JointTableFigure;
            newSchm.AddChildId(newSchm2.Id);
            opInfo.CreateFigures.Add(new Pair<IFigure, string>(_jointTableF, layerName));


            // The marker is shifted by the offset between its first filled-circle child and the
            // joint node's centre, which puts that circle on the node. Only the first such child
            // is used.
            foreach (IFigure f in (_jointPositionF as CompoundFigure).Figures)
            {
                if (f.Category.Equals((int)ExtendedFigureCategory.FillCircleFigure))
                {
                    FillCircleFigure circleF=f as FillCircleFigure;
                    Vector2D v = new Vector2D(_divideNodeF.FitBox.CenterX - circleF.CenterX, _divideNodeF.FitBox.CenterY - circleF.CenterY);
                    _jointPositionF.Move(v);
                    _jointPositionF.Category = (int)CircuitDesignPackage.CircuitFigureCategory.BlackBox;
                    _jointPositionF.SetBoundBoxes();
                    break;
                }    
            }
            
            // The marker's record takes the marker figure's own UniqueName as Id.
            SchmConn newSchm3 = new SchmConn();
            newSchm3.Id = _jointPositionF.UniqueName;
            newSchm3.Type = (int)CircuitDesignPackage.CircuitFigureCategory.BlackBox;
            newSchm3.MatchIds.Add(newSchm2.Id, newSchm2.Id);
            opInfo.CreateSchemCvties.Add(newSchm3);
            newSchm2.MatchIds.Add(newSchm3.Id,newSchm3.Id);
            opInfo.CreateSchemCvties.Add(newSchm2);
            opInfo.CreateFigures.Add(new Pair<IFigure, string>(_jointPositionF, layerName));           
            opInfo.UpdateSchemCvties.Add(new Pair<CircuitDesignPackage.Document.ICircuitEntity, CircuitDesignPackage.Document.ICircuitEntity>(nodeSchm, newSchm));
            UpdateTreeAction updTrAct = new UpdateTreeAction(_design, true, false, false);
            opInfo.AddedObjectTreeNodeActions.Add(updTrAct);

            MfgComponentCreation comp = new MfgComponentCreation(_design, opInfo);
            comp.Execute();

            //删除提示虚线
            MFGHelper.UpdateMfgMapAndGrid(_design, 1, true, false);
            // Same teardown as Escape: stops the length updater and leaves placement mode.
            GridUpdateMFG_JointLen.Stop();
            _design.Presentor.View.RestoreSelectionMode();
            _design.Presentor.View.RenderAll(true);
        }
        /// <summary>
        /// Keeps the grid and the floating table in step with the cursor. When no split is possible
        /// and no table exists, every branch wire's length in _rtLenMap is reset to its stored
        /// manufacturing length, so moving off the wire undoes the preview lengths. Once the table
        /// exists, its centre is moved to the cursor and the guide line follows.
        /// </summary>
        private void CanMove(MouseEventArgs e)
        {
            //设定端子框实际长度
            //获取改变长度的线
            //连接的线一起动
            string txt;
            string len;
            if (!_canInsertNode && _jointTableF == null)
            {
                txt = string.Empty;
                len = string.Empty;
                bool changed = false;
                foreach (Triple<List<IFigure>, List<Pair<string, IFigure>>, List<SchmConn>> m in _cji.branchWireInfos)
                {
                    foreach (Pair<string, IFigure> p in m.SecondItem)
                    {
                        txt = p.FirstItem;
                        if (!string.IsNullOrEmpty(txt))
                        {
                            len = MFGHelper.GetMfgWireDataByWireName(_app.ActiveDesign, txt).Len;
                            // 檢查是否為需要更新修改的
                            if (!_rtLenMap.ContainsKey(txt))
                            {
                                _rtLenMap.Add(txt, len);
                                changed = true;
                            }
                            else
                            {
                                // The grid is only updated when some stored length differs from
                                // what it currently shows.
                                if (!_rtLenMap[txt].Equals(len))
                                {
                                    _rtLenMap[txt] = len;
                                    changed = true;
                                }
                            }
                        }
                    }
                }
                if (changed)
                    GridUpdateMFG_JointLen.Change(_rtLenMap, true);
            }
            if (_jointTableF != null)
            {
                // 取得游標所在之位置
                AppHelper.SetPoint(_design, e.Location, ref _movePoint);
                // The table is moved by the offset from its centre to the cursor, so its centre
                // lands on the cursor.
                Vector2D v = new Vector2D(
                    _movePoint.X - _jointTableF.FitBox.CenterX,
                    _movePoint.Y - _jointTableF.FitBox.CenterY);
                _jointTableF.Move(v);

                if (CanShowGuideLine)
                {
                    _guideSegment.X2 = _jointTableF.FitBox.CenterX;
                    _guideSegment.Y2 = _jointTableF.FitBox.CenterY;
                }
            }
            // The dynamic view is refreshed on every move so that the ghosts drawn by Redraw track
            // the cursor.
            _design.Presentor.View.UpdateDynamicView();
        }
        #endregion
    }

}
