/*
 * Lets the user split a wire segment by inserting a node, then drop a joint table linked to that
 * node. On each mouse move before a table exists, SplitText hit-tests segments, works out snapped
 * left and right lengths and ghost figures, and SetMoveBrachFigures sorts branch wire names into
 * left and right lists. The first valid left click inserts the node, or reuses an end node, and
 * builds the table figure. Later moves drag the table along a guide line, and the next click runs
 * JointCreator to commit the table, the position marker and their connectivity. _jointTableF and
 * _divideNodeF hold which of these phases the tool is in.
 */
using CircuitDesignPackage;
using CircuitDesignPackage.Connectivity;
using CircuitDesignPackage.Document;
using CircuitDesignPackage.Entity;
using CircuitDesignPackage.Entity.MFG;
using CircuitDesignPresentor.Action;
using CircuitDesignPresentor.Collision;
using CircuitDesignPresentor.CompositeAction;
using CircuitDesignPresentor.Create.MFG;
using CircuitDesignPresentor.Edit;
using CircuitDesignPresentor.Helper.MFG;
using LocalizationPackage;
using Lemonade;
using ZenbeNex;
using ZenbeNex.Controller;
using ZenbeNex.Kernel;
using ZenbeNex.Util;
using ZenbeNex.View;
using Lemonade.Mathmatics;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace CircuitDesignPresentor.CreationTool
{
    public class SpliceJointTool : CreateHarnessTool, IController
    {
        /// <summary>
        /// Grid step passed to SnapToGrid when the left length is snapped, so split lengths land on
        /// whole steps.
        /// </summary>
        private const double OneStepLength = 1;
        /// <summary>
        /// Category passed to the collision checker; hit-testing only looks at figures of this
        /// category.
        /// </summary>
        private const int WireSegmentCategory = -6999;
        /// <summary>
        /// Used to pick the newly inserted node out of the figures returned by InsertNodeCreator.
        /// </summary>
        private const int NodeFigureCategory = -7000;
        /// <summary>
        /// Marks the circle inside the joint position figure that JointCreator centres on the joint
        /// node.
        /// </summary>
        private const int JointPointCategory = -95;
        private IApp _app;
        private PointD _movePoint;
        private SegmentFigure _ghostLf;
        private SegmentFigure _ghostRf;
        private CircleFigure _ghostNf;
        private BackFillTextFigure _lenBftL;
        private BackFillTextFigure _lenBftR;
        /// <summary>
        /// Split point in CAD coordinates, shared by the ghost figures and by InsertNodeCreator.
        /// </summary>
        private PointD _intervalPoint = new PointD(0, 0);
        private List<IFigure> _hitSegments = new List<IFigure>();
        private SegmentFigure _hitSegF = null;
        /// <summary>
        /// Whichever ghost half lies nearer the branch's matched end node; it is added to the
        /// branch ghost set.
        /// </summary>
        private SegmentFigure _virtualSegF = null;
        private double _lLen = 0.0;
        private double _rLen = 0.0;
        private bool _canInsertNode = false;
        private DefaultCollisionChecker _dcc;
        private Dictionary<string, SegmentFigure> _ghostMoveBranchSegFs;
        private IFigure _jointTableF;
        private IFigure _jointPositionF;
        private List<string> _leftTxts;
        private List<string> _rightTxts;
        private List<string> _unknownTxts; 
        private SegmentFigure _guideSegment;
        private List<NoteGraphics> _ngs;
        private CreateJointInfo _cji;
        /// <summary>
        /// Node the joint is attached to: either an existing end node found by SplitText or the
        /// node just inserted. While it is null, clicks cannot move on to table placement.
        /// </summary>
        private IFigure _divideNodeF = null;
        private ILayer _segLyr;
        private ILayer _nodeLyr;
        private bool CanShowGuideLine;
        /// <summary>
        /// Wire name to the last length string sent to the joint-length grid, so the grid only gets
        /// changes.
        /// </summary>
        private Dictionary<string, string> _rtLenMap = new Dictionary<string, string>();

        public SpliceJointTool(IApp app, ICircuitDesign design, CreateJointInfo cji)
            : base(design)
        {
            _app = app;
            _cji = cji;
            this.initData();
        }

        private void initData()
        {
            _movePoint = new PointD(0, 0);
            _ghostLf = new SegmentFigure(0, 0, 0, 0);
            _ghostRf = new SegmentFigure(0, 0, 0, 0);
            // The ghost node is drawn at five times the design's node radius so the split point
            // stands out while hovering.
            _ghostNf = new CircleFigure(0, 0, AppHelper.GetNodeRadius(_design) * 5);
            // Collision checker restricted to wire segment figures; SplitText uses only its first
            // hit.
            _dcc = new DefaultCollisionChecker(_design, WireSegmentCategory);
            _ngs = NoteCreator.Create(_design.Project.Setting, MenuStrings.訊_Rmk_DoubleLight_Shortcuts, false);
            _segLyr = AppHelper.GetLayer(_design, CircuitLayerCategory.WireSegment.ToString());
            _nodeLyr = AppHelper.GetLayer(_design, CircuitLayerCategory.SchmNode.ToString());

            _ghostMoveBranchSegFs = new Dictionary<string, SegmentFigure>();
            _guideSegment = new SegmentFigure(0, 0, 0, 0);
            _guideSegment.StrokeColor = Color.Red;
            _guideSegment.StrokeDashStyle = System.Drawing.Drawing2D.DashStyle.Dot;

            // The grid updater runs for the whole life of the tool; it is stopped on Escape or
            // after JointCreator commits.
            GridUpdateMFG_JointLen.Start(_app);
        }

        public void OnMouseUp(MouseEventArgs e)
        {
        }

        public void OnMouseDown(MouseEventArgs e)
        {
            // Only left clicks drive the insert-then-place sequence; other buttons are ignored.
            if (e.Button != MouseButtons.Left)
                return;

            this.NodeJointCreator(e);
        }

        public void OnMouseDoubleDown(MouseEventArgs e)
        {
        }

        public void OnMouseMove(MouseEventArgs e)
        {
            // Until a joint table exists, the hover result is recomputed on every move, so
            // _canInsertNode reflects the segment currently under the cursor.
            if (this._jointTableF == null)
                _canInsertNode = this.SplitText(e.Location);
            this.CanMove(e);
        }

        public void OnKeyDown(KeyEventArgs e)
        {
            // Escape ends the tool without creating a joint table. A node already inserted by an
            // earlier click was committed then and is not removed here.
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

        public void Redraw(Graphics graphics)
        {
            EditHelper.DrawNoteGraphics(graphics, _ngs);
            IViewHandler viewHandler = _design.Presentor.View.ViewHandler;
            // Pen width is read so the ghost branch below starts from the width the pen had when
            // the call began.
            float orgPenWidth = _ghostPen.Width;
            // Once a table exists, only the table and its guide line are drawn, not the hover
            // ghosts.
            if (this.CanShowGuideLine)
            {
                if (this._jointTableF != null)
                    this._jointTableF.HighlightDraw(graphics, viewHandler, this._collistionPen, this._brush);

                this._guideSegment.HighlightDraw(graphics, viewHandler, this._defaultPen, null);
            }
            else
            {
                this._ghostPen.Width = orgPenWidth;
                // Ghost node, branch segments and length labels appear only while the last hover
                // found a usable split.
                if (this._canInsertNode)
                {
                    if (this._ghostNf != null)
                    {
                        this._ghostPen.Color = System.Drawing.Color.Red;
                        this._ghostNf.HighlightDraw(graphics, viewHandler, _ghostPen, null);
                    }

                    if (this._hitSegF != null)
                    {
                        foreach (KeyValuePair<string, SegmentFigure> keyValue in this._ghostMoveBranchSegFs)
                        {
                            this._ghostPen.Color = System.Drawing.Color.Red;
                            keyValue.Value.HighlightDraw(graphics, viewHandler, _ghostPen, null);
                        }
                    }

                    if (this._lenBftL != null)
                        this._lenBftL.HighlightDraw(graphics, viewHandler, _ghostPen, Brushes.White);

                    if (this._lenBftR != null)
                        this._lenBftR.HighlightDraw(graphics, viewHandler, _ghostPen, Brushes.White);

                }

                // The main wire's figures are always outlined in purple. Text figures also get a
                // lime ellipse 1.5 times their half extents, so labels stay visible however small
                // they are.
                foreach (IFigure figure in this._cji.mainWireInfo.SecondItem)
                {
                    this._ghostPen.Color = System.Drawing.Color.Purple;
                    figure.HighlightDraw(graphics, _design.Presentor.View.ViewHandler, _ghostPen, null);
                    if (figure is TextFigure)
                    {
                        double x = figure.VisibleBox.HalfWidth * 1.5;
                        double y = figure.VisibleBox.HalfHeight * 1.5;
                        EllipseFigure ef = new EllipseFigure(figure.VisibleBox.CenterX, figure.VisibleBox.CenterY, x, y);
                        this._ghostPen.Color = System.Drawing.Color.Lime;
                        ef.HighlightDraw(graphics, _design.Presentor.View.ViewHandler, this._ghostPen, null);
                    }

                }

                // Branch wire labels are marked the same way but with a red ellipse. Pairs with no
                // figure are skipped.
                foreach (Triple<List<IFigure>, List<Pair<string, IFigure>>, List<SchmConn>> branchWireInfo in _cji.branchWireInfos)
                {
                    foreach (Pair<string, IFigure> pairInfo in branchWireInfo.SecondItem)
                    {
                        if (pairInfo.SecondItem == null)
                            continue;
                        this._ghostPen.Color = System.Drawing.Color.Purple;
                        pairInfo.SecondItem.HighlightDraw(graphics, _design.Presentor.View.ViewHandler, _ghostPen, null);
                        if (pairInfo.SecondItem is TextFigure)
                        {
                            double x = pairInfo.SecondItem.VisibleBox.HalfWidth * 1.5;
                            double y = pairInfo.SecondItem.VisibleBox.HalfHeight * 1.5;
                            EllipseFigure ef = new EllipseFigure(pairInfo.SecondItem.VisibleBox.CenterX, pairInfo.SecondItem.VisibleBox.CenterY, x, y);
                            this._ghostPen.Color = System.Drawing.Color.Red;
                            ef.HighlightDraw(graphics, _design.Presentor.View.ViewHandler, this._ghostPen, null);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Starts the guide line as a zero-length segment at the node centre. CanMove then
        /// stretches its far end to the table centre on each move.
        /// </summary>
        private void SetStartRelation(CircleFigure nodeF)
        {
            this._guideSegment.X1 = nodeF.CenterX;
            this._guideSegment.Y1 = nodeF.CenterY;
            this._guideSegment.X2 = this._guideSegment.X1;
            this._guideSegment.Y2 = this._guideSegment.Y1;
            this.CanShowGuideLine = true;
        }

        /// <summary>
        /// Clears hover results so no stale split is drawn. The ghost node figure is kept and
        /// simply repositioned by the next SplitText.
        /// </summary>
        protected override void Initialize()
        {
            this._canInsertNode = false;
            _ghostLf = new SegmentFigure(0, 0, 0, 0);
            _ghostRf = new SegmentFigure(0, 0, 0, 0);
            _lLen = 0.0;
            _rLen = 0.0;
        }

        /// <summary>
        /// Hit-tests the screen point and, on a usable wire segment, works out the split. Example:
        /// segment (0,0)-(30,0), bundle length 30, cursor projecting to x 12.4 gives _lLen 12,
        /// _rLen 18 and a split at (12,0). Returns false when nothing is hit, when the segment is
        /// being edited, or when the branch computation fails.
        /// </summary>
        private bool SplitText(Point point)
        {
            _hitSegments = this._dcc.Execute(point);
            if (this._hitSegments == null || this._hitSegments.Count == 0)
            {
                this._hitSegF = null;
                return false;
            }

            ILineSegment hitSeg = this._hitSegments[0] as ILineSegment;
            if (hitSeg == null)
            {
                this._hitSegF = null;
                return false;
            }

            this._hitSegF = hitSeg as SegmentFigure;
            // A segment that currently has a figure controller in the selection service cannot be
            // split.
            if (this._design.Presentor.SelectionService.FigureControllers.ContainsKey(this._hitSegF.UniqueName))
                return false;

            ViewUtil.ConvertToCadCoord(_design.Presentor.View, point, ref _movePoint);
            PointD pt = GeometryUtil.ClosestPointOnLineSegment(_movePoint.X, _movePoint.Y, hitSeg.X1, hitSeg.Y1, hitSeg.X2, hitSeg.Y2);
            _lLen = GeometryUtil.GetDistance(pt.X, pt.Y, hitSeg.X1, hitSeg.Y1);
            // The snapped distance is rounded to an integer; Convert.ToInt32 rounds halves to the
            // nearest even number.
            _lLen = Convert.ToInt32(GeometryUtil.SnapToGrid(_lLen, OneStepLength));
            WhtBundle whtBundle = _design.CDocument.EntityMgr.Find<WhtBundle>(_hitSegments[0].UniqueName);
            // The right length comes from the bundle entity's stored length, not from the drawn
            // geometry, so the two labels add up to the bundle length.
            _rLen = Convert.ToInt32(whtBundle.Length - _lLen);

            List<IFigure> nodeFs = new List<IFigure>();
            this._divideNodeF = null;
            // A split within this tolerance of either end would create a zero-length piece, so the
            // existing end node is reused instead of inserting a new one.
            double isUseToMinistrainOfValue = 0.001;
            if (_lLen < isUseToMinistrainOfValue ||
                _rLen < isUseToMinistrainOfValue)
            {
                // Node figures linked to the segment are gathered without duplicates. A node is
                // chosen only when exactly two are found; otherwise _divideNodeF stays null.
                var conn = FindQueries.Schm(_design, this._hitSegF);
                foreach (string matchId in conn.MatchIds.Keys)
                {
                    IFigure figure = this._nodeLyr.FindFigure(matchId);
                    if (figure == null)
                        continue;

                    if (!nodeFs.Contains(figure))
                        nodeFs.Add(figure);
                }

                if (nodeFs.Count == 2)
                {
                    IFigure figure1 = nodeFs[0];
                    IFigure figure2 = nodeFs[1];
                    PointD adjustNodePoint = new PointD();
                    ViewUtil.ConvertToCadCoord(_design.Presentor.View, point, ref adjustNodePoint);
                    double distance1 = GeometryUtil.GetDistance(new PointD(adjustNodePoint.X, adjustNodePoint.Y), new PointD(figure1.FitBox.CenterX, figure1.FitBox.CenterY));
                    double distance2 = GeometryUtil.GetDistance(new PointD(adjustNodePoint.X, adjustNodePoint.Y), new PointD(figure2.FitBox.CenterX, figure2.FitBox.CenterY));
                    if (distance1 > distance2)//兩個節點裡以較靠近點擊線段的端點作為共用節點
                        _divideNodeF = figure2;
                    else
                        _divideNodeF = figure1;
                }
            }

            // The split point is rebuilt from the snapped length along the segment's direction. It
            // therefore sits on a whole step rather than at the raw projected point.
            Vector2D vector = new Vector2D(pt.X - hitSeg.X1, pt.Y - hitSeg.Y1);
            vector.ToNormalize();
            this._intervalPoint.X = hitSeg.X1 + (this._lLen * vector.X);
            this._intervalPoint.Y = hitSeg.Y1 + (this._lLen * vector.Y);
            this._ghostLf.X1 = hitSeg.X1;
            this._ghostLf.Y1 = hitSeg.Y1;
            this._ghostLf.X2 = this._intervalPoint.X;
            this._ghostLf.Y2 = this._intervalPoint.Y;
            this._ghostRf.X1 = this._intervalPoint.X;
            this._ghostRf.Y1 = this._intervalPoint.Y;
            this._ghostRf.X2 = hitSeg.X2;
            this._ghostRf.Y2 = hitSeg.Y2;
            this._ghostNf.CenterX = this._intervalPoint.X;
            this._ghostNf.CenterY = this._intervalPoint.Y;
            // Each label is centred on the midpoint of its ghost half.
            this._lenBftL = this.CreateLenText(_lLen, vector, this._ghostLf);
            this._lenBftR = this.CreateLenText(_rLen, vector, this._ghostRf);

            bool success = this.SetMoveBrachFigures();
            if (!success)
                return false;
            return true;
        }

        /// <summary>
        /// Builds a one-decimal length label at font size 6 on the view's surface colour. It
        /// measures the text bounds first, then moves the label so its centre sits at X1 + len/2
        /// along the unit vector of the given ghost segment.
        /// </summary>
        private BackFillTextFigure CreateLenText(double len, Vector2D unitVector, ILineSegment hitSeg)
        {
            IView view = this._design.Presentor.View;
            BackFillTextFigure bft = new BackFillTextFigure(len.ToString("0.0"), new PointD(), 6.0, view.SurfaceColor);
            var tb = FigureItemUtil.GetTextBoundBox(bft, view.ViewHandler);
            bft.SetBoundBoxes(tb);
            Vector2D dVector = new Vector2D((hitSeg.X1 + (len * 0.5 * unitVector.X) - tb.CenterX), (hitSeg.Y1 + (len * 0.5 * unitVector.Y) - tb.CenterY));
            bft.Move(dVector);
            bft.Tag = "SegmentLength";
            return bft;
        }

        /// <summary>
        /// Recomputes the branch ghost set and the left and right name lists from scratch on each
        /// hover. Returns false when the segment's end nodes cannot be found or a branch's first
        /// node is null.
        /// </summary>
        private bool SetMoveBrachFigures()
        {
            this._ghostMoveBranchSegFs = new Dictionary<string, SegmentFigure>();
            this._rightTxts = new List<string>();
            this._leftTxts = new List<string>();
            this._unknownTxts = new List<string>();
            string content = string.Empty;
            // 找到與此線段相鄰的兩個節點
            var nodePair = MFGHelper.GetStartEndNodeBySegment(_app.ActiveDesign, this._hitSegF);
            if (nodePair == null)
                return false;

            SchmConn node = null;
            foreach (Triple<List<IFigure>, List<Pair<string, IFigure>>, List<SchmConn>> branchWireInfo in _cji.branchWireInfos)
            {
                // Branch infos with no node are skipped; the first node of each is taken as its
                // attachment point.
                if (branchWireInfo.ThirdItem.Count == 0)
                    continue;

                node = branchWireInfo.ThirdItem[0];
                if (node == null)
                    return false;

                IFigure branchNodeF = this._nodeLyr.FindFigure(node.Id);
                //兩個鄰近節點中，找出與此branch線路節點相隔路徑較短的節點
                SchmConn endNode1 = nodePair.FirstItem;
                SchmConn endNode2 = nodePair.SecondItem;
                string matchEndNodeId = string.Empty;
                List<string> branchSegmentIds = new List<string>();
                // The end node with the shorter route wins, and ties go to the first end node. Its
                // route segments are the ones drawn as moving with the split.
                double route1Len = FindQueries.RouteLength(_design, node, endNode1);
                double route2Len = FindQueries.RouteLength(_design, node, endNode2);
                if (route1Len > route2Len)
                {
                    branchSegmentIds = FindQueries.RouteSegments(_design, node, endNode2);
                    matchEndNodeId = endNode2.Id;
                }
                else
                {
                    branchSegmentIds = FindQueries.RouteSegments(_design, node, endNode1);
                    matchEndNodeId = endNode1.Id;
                }

                // Which ghost half is nearer the chosen end node is judged by the distance from
                // that node to each half's midpoint.
                IFigure endNodeF = this._nodeLyr.FindFigure(matchEndNodeId);
                PointD endNodePoint = new PointD(endNodeF.FitBox.CenterX, endNodeF.FitBox.CenterY);
                PointD cPoint1 = new PointD(GeometryUtil.GetCenterPoint(_ghostLf));
                PointD cPoint2 = new PointD(GeometryUtil.GetCenterPoint(_ghostRf));
                double distance1 = GeometryUtil.GetDistance(endNodePoint, cPoint1);
                double distance2 = GeometryUtil.GetDistance(endNodePoint, cPoint2);

                //距離該端點節點較近的 ghost 將為移動線路
                if (distance1 > distance2)
                    _virtualSegF = _ghostRf;
                else
                    _virtualSegF = _ghostLf;

                //計算branch線路
                foreach (string segId in branchSegmentIds)
                {
                    IFigure seg = this._segLyr.FindFigure(segId);
                    if (seg != null)
                    {
                        if (!this._ghostMoveBranchSegFs.ContainsKey(segId))
                            this._ghostMoveBranchSegFs.Add(segId, seg as SegmentFigure);
                    }
                }

                if (!this._ghostMoveBranchSegFs.ContainsKey(_virtualSegF.UniqueName))
                    this._ghostMoveBranchSegFs.Add(_virtualSegF.UniqueName, _virtualSegF);

                // Side assignment uses the angle from the new node to the branch node. Only an
                // angle of exactly 90 or 270 is treated as vertical and compared by Y, with a
                // larger Y meaning right. Any other angle compares X. Example: node (12,0) and
                // branch node (5,-20) are not vertical, and 5 < 12, so the names go left.
                double angle = GeometryUtil.GetAngle(new PointD(this._ghostNf.CenterX, this._ghostNf.CenterY), new PointD(branchNodeF.FitBox.CenterX, branchNodeF.FitBox.CenterY));
                foreach (Pair<string, IFigure> pairInfo in branchWireInfo.SecondItem)
                {
                    content = pairInfo.FirstItem;
                    if (!String.IsNullOrEmpty(content))
                    {
                        if (angle == 90 || angle == 270)
                        {
                            if (branchNodeF.FitBox.CenterY > this._ghostNf.CenterY)
                            {
                                if (!this._rightTxts.Contains(content))
                                    this._rightTxts.Add(content);
                            }
                            else
                            {
                                if (!this._leftTxts.Contains(content))
                                    this._leftTxts.Add(content);
                            }
                        }
                        else
                        {
                            if (branchNodeF.FitBox.CenterX < this._ghostNf.CenterX)
                            {
                                if (!this._leftTxts.Contains(content))
                                    this._leftTxts.Add(content);
                            }
                            else
                            {
                                if (!this._rightTxts.Contains(content))
                                    this._rightTxts.Add(content);
                            }

                        }
                    }
                }
            }

            // Sends the current length map to the grid after each successful recomputation.
            GridUpdateMFG_JointLen.Change(_rtLenMap, true);
         
            return true;
        }

        /// <summary>
        /// Handles a left click in three phases: insert a node, or reuse an end node, and build the
        /// table; then commit with JointCreator once a table exists.
        /// </summary>
        private void NodeJointCreator(MouseEventArgs e)
        {
            // SplitText runs only while no table exists, so the click refreshes the hit. This
            // branch applies only when the split is away from both ends.
            if (this._jointTableF == null && this.SplitText(e.Location) && this._divideNodeF == null)
            {
                EntityOperationInfo info = null;
                // The node is inserted into the first hit segment at the snapped lengths and split
                // point computed by SplitText.
                InsertNodeCreator creator = new InsertNodeCreator(_design, this._hitSegments[0].UniqueName, this._lLen, this._rLen, this._intervalPoint);
                info = creator.Operate();
                if(info!=null)
                {
                    // The new joint is labelled "SP" followed by the number returned by MFGHelper.
                    int jointNumber = MFGHelper.GetJointNumber(_design);
                    ConnectorTableFigureCreator ctbCreator = new ConnectorTableFigureCreator(_app, "SP" + jointNumber, _cji.CircuitName, _leftTxts, _rightTxts, _unknownTxts);
                    this._jointTableF = ctbCreator.GetJointTableFigure();
                    this._jointPositionF = ctbCreator.GetJointPositionFigure();
                    // The guide line starts at the ghost node, which sits on the split point just
                    // inserted.
                    this.SetStartRelation(this._ghostNf);
                    //取得剛新增的分支節點
                    foreach (Pair<IFigure, string> pair in info.CreateFigures)
                    {
                        if (pair.FirstItem.Category.Equals(NodeFigureCategory))
                        {
                            this._divideNodeF = pair.FirstItem;
                            break;
                        }
                    }
                }
               
                // The insertion operation is executed after the table figure has been built.
                CircuitComponentCreation cCreaction = new CircuitComponentCreation(_design, info);
                cCreaction.Execute();
            }
            else
            {
                // Reached when the hover failed, the split was at an end, or a table already
                // exists. Without a node there is nothing to attach a table to.
                if (this._divideNodeF == null)
                    return;

                // End-of-segment case: the existing node chosen by SplitText is reused, and only
                // the table is built, without inserting a node.
                if (_jointTableF == null)
                {
                    int jointNumber = MFGHelper.GetJointNumber(_design);
                    ConnectorTableFigureCreator ctbCreator = new ConnectorTableFigureCreator(_app, "SP" + jointNumber, _cji.CircuitName, _leftTxts, _rightTxts, _unknownTxts);
                    this._jointTableF = ctbCreator.GetJointTableFigure();
                    this._jointPositionF = ctbCreator.GetJointPositionFigure();
                    this.SetStartRelation(this._ghostNf);
                }
                else
                    this.JointCreator();
            }
        }

        /// <summary>
        /// Commits the joint. It builds one operation holding the Whpa entity, the table figure,
        /// the joint position figure, and connectivity linking them to the joint node, then
        /// executes it and closes the tool. Requires _divideNodeF and both table figures to be set
        /// by NodeJointCreator.
        /// </summary>
        private void JointCreator()
        {
            string layerName = MfgLayerCategory.CON.ToString();
            EntityOperationInfo info = new EntityOperationInfo();
            SchmConn nodeSchm = FindQueries.Schm(_design, this._divideNodeF.UniqueName);
            // The copy receives the new child link, and the original is kept so the update below
            // pairs the old and new node connectivity.
            SchmConn prevNodeSchm = new SchmConn(nodeSchm);
            // The table and its position marker take the kinds JointTool gives them.
            Whpa pa = new Whpa() { Name = _cji.CircuitName, Type = (int)EntityType.Whpa, OptionExpression = _cji.Option };
            //會簽表資訊 create
            info.CreateModels.Add(pa);
            // With no circuit name, the entity is named from the left names followed by the right
            // names, joined with "|".
            if(string.IsNullOrEmpty(pa.Name))
            {
                List<string> connectorTableTexts = new List<string>();
                connectorTableTexts.AddRange(this._leftTxts);
                connectorTableTexts.AddRange(this._rightTxts);
                string pName = TopologyHelper.ListToString(connectorTableTexts, "|");
                pa.Name= pName;
            }

            //會簽表位置Schem create
            SchmConn jointPositionSchm = new SchmConn() { Id = pa.Id, Type = (int)EntityType.Whpa };
            // The table's position record hangs under the joint node as a child, and the node
            // records it back.
            jointPositionSchm.ParentId = prevNodeSchm.Id;
            this._jointTableF.SetBoundBoxes();
            // The table figure takes the new entity's id and category, so figure and entity match.
            this._jointTableF.UniqueName = pa.Id;
            this._jointTableF.Category = (int)EntityType.Whpa;
            prevNodeSchm.AddChildId(jointPositionSchm.Id);
            info.CreateFigures.Add(new Pair<IFigure, string>(this._jointTableF, layerName));

            // The joint position figure is shifted so its joint-point circle sits exactly on the
            // node centre, then it is recategorised as a joint. Only the first such circle is
            // used.
            foreach (IFigure figure in (this._jointPositionF as CompoundFigure).Figures)
            {
                if (figure.Category.Equals(JointPointCategory))
                {
                    FillCircleFigure fcf = figure as FillCircleFigure;
                    Vector2D dvector = new Vector2D(this._divideNodeF.FitBox.CenterX - fcf.CenterX, this._divideNodeF.FitBox.CenterY - fcf.CenterY);
                    this._jointPositionF.Move(dvector);
                    this._jointPositionF.Category = (int)EntityType.Joint;
                    this._jointPositionF.SetBoundBoxes();
                    break;
                }
            }

            // Connectivity
            SchmConn con = new SchmConn() { Id = this._jointPositionF.UniqueName, Type = (int)EntityType.Joint };
            con.MatchIds.Add(jointPositionSchm.Id, jointPositionSchm.Id);
            info.CreateSchemCvties.Add(con);
            jointPositionSchm.MatchIds.Add(con.Id, con.Id);
            info.CreateSchemCvties.Add(jointPositionSchm);
            info.CreateFigures.Add(new Pair<IFigure, string>(this._jointPositionF, layerName));
            // The node update is recorded as the pair (original, updated).
            info.UpdateSchemCvties.Add(new Pair<ICircuitEntity, ICircuitEntity>(nodeSchm, prevNodeSchm));
            var action = new UpdateTreeAction(_design,true, false, false);
            info.AddedObjectTreeNodeActions.Add(action);
            MfgComponentCreation creation = new MfgComponentCreation(_design, info);
            creation.Execute();
            // After committing, the grid is refreshed and stopped, and the view returns to
            // selection mode, which ends this tool.
            MFGHelper.UpdateMfgMapAndGrid(_design, 1, true, false);
            GridUpdateMFG_JointLen.Stop();
            _design.Presentor.View.RestoreSelectionMode();
            _design.Presentor.View.RenderAll(true);
        }

        /// <summary>
        /// Keeps the grid and the dragged table current on every move.
        /// </summary>
        private void CanMove(MouseEventArgs e)
        {
            // While the hover found no split and no table exists, each branch wire's total length
            // is read again. The grid is pushed only when a name is new or its length string has
            // changed.
            if (_canInsertNode == false && this._jointTableF == null)
            {
                string content = string.Empty;
                string totalMfgWireLen = string.Empty;
                bool gridContent = false;

                foreach (Triple<List<IFigure>, List<Pair<string, IFigure>>, List<SchmConn>> branchWireInfo in _cji.branchWireInfos)
                {
                    foreach (Pair<string, IFigure> pairInfo in branchWireInfo.SecondItem)
                    {
                        content = pairInfo.FirstItem;
                        if (!String.IsNullOrEmpty(content))
                        {
                            totalMfgWireLen=MFGHelper.GetMfgWireDataByWireName(_app.ActiveDesign, content).Len;
                            if(!this._rtLenMap.ContainsKey(content))
                            {
                                this._rtLenMap.Add(content, totalMfgWireLen);
                                gridContent = true;
                            }
                            else
                            {
                                if(!this._rtLenMap[content].Equals(totalMfgWireLen))
                                {
                                    this._rtLenMap[content] = totalMfgWireLen;
                                    gridContent = true;
                                }
                            }
                        }
                    }
                }

                if (gridContent)
                    GridUpdateMFG_JointLen.Change(_rtLenMap, true);
            }

            // Once a table exists, its centre follows the cursor and the guide line's far end
            // follows the table centre.
            if (this._jointTableF != null)
            {
                AppHelper.SetPoint(this._design, e.Location, ref this._movePoint);
                Vector2D dVector = new Vector2D(this._movePoint.X - this._jointTableF.FitBox.CenterX, this._movePoint.Y - this._jointTableF.FitBox.CenterY);
                this._jointTableF.Move(dVector);
                if (this.CanShowGuideLine)
                {
                    this._guideSegment.X2 = this._jointTableF.FitBox.CenterX;
                    this._guideSegment.Y2 = this._jointTableF.FitBox.CenterY;
                }
            }

            // Redraws the dynamic layer so the ghosts, table and guide line track the mouse.
            _design.Presentor.View.UpdateDynamicView();
        }
    }
}
