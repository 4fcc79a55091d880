/*
 * Inserts a splice joint on a harness bundle segment and attaches a joint table to it. Mouse moves
 * run SplitText, which previews the split and sorts branch wire bubbles into sides, then CanMove,
 * which refreshes grid lengths or drags the table. NodeJointCreator handles left clicks. The first
 * accepted click inserts a node, or picks an existing end node, and builds the table. A later
 * click reaches JointCreator, which commits it. Setting _segmentClick freezes the split state
 * between those clicks. Escape or a finished joint stops the joint-length grid updater and
 * restores selection mode.
 */
#region

using CircuitDesignPackage;
using CircuitDesignPackage.Connectivity;
using CircuitDesignPackage.Document;
using CircuitDesignPackage.Entity;
using CircuitDesignPackage.Entity.MFG;
using CircuitDesignPackage.Report;
using CircuitDesignPresentor.Action;
using CircuitDesignPresentor.Collision;
using CircuitDesignPresentor.CompositeAction;
using CircuitDesignPresentor.Create.MFG;
using CircuitDesignPresentor.Edit;
using CircuitDesignPresentor.Helper.MFG;
using CircuitDesignPresentor.Sub;
using GuiLabs.Undo;
using Lemonade;
using ZenbeNex;
using ZenbeNex.Controller;
using ZenbeNex.Kernel;
using ZenbeNex.Util;
using ZenbeNex.View;
// using Lemonade.Languages; (no file declares this namespace)
using Lemonade.Mathmatics;
using LocalizationPackage;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Pen = System.Drawing.Pen;
using Vector2D = Lemonade.Mathmatics.Vector2D;


#endregion

namespace CircuitDesignPresentor.CreationTool
{
    /// <summary>
    /// All interaction state lives in fields shared by the mouse, keyboard and redraw callbacks.
    /// _cji supplies the main wire figures and, per branch, the bubble texts with their figures and
    /// route start connections.
    /// </summary>
    public class SpliceJointTool : CreateHarnessTool, IController
    {
        private IApp _app;
        private PointD _movePoint;

        private const double OneStepLength = 1d;

        #region [移動貨架分支MFG]
        /// <summary>
        /// The split point in CAD coordinates, _lLen drawn units from the hit segment's first end.
        /// InsertNodeCreator receives it on click.
        /// </summary>
        private PointD _intervalPoint = new PointD(0, 0);

        /// <summary>
        /// Ghost halves of the hit segment on either side of the split point. SetMoveBrachFigures
        /// picks one of them as _virtualSegF and adds it to the highlighted route.
        /// </summary>
        private SegmentFigure _ghostLf;
        private SegmentFigure _ghostRf;
        private CircleFigure _ghostNf;

        private BackFillTextFigure _lenBftL;
        private BackFillTextFigure _lenBftR;

        private DefaultCollisionChecker _dcc;

        /// <summary>
        /// Collision result of the last tracked point. Only the first entry is used, both as the
        /// hit segment and as the bundle entity id.
        /// </summary>
        private List<IFigure> _hitSegments = new List<IFigure>();

        /// <summary>
        /// Route segment figures keyed by unique name. They are rebuilt on every
        /// SetMoveBrachFigures call and highlighted by Redraw while a node can be inserted.
        /// </summary>
        private Dictionary<string, SegmentFigure> _ghostMoveBranchSegFs;

        private SegmentFigure _hitSegF = null;
        private SegmentFigure _virtualSegF = null;
        /// <summary>
        /// Node the joint attaches to: an existing end node when the split lands on a segment end,
        /// or the Ewpt figure created by the insertion. NodeJointCreator branches on whether it is
        /// set.
        /// </summary>
        private IFigure _divideNodeF = null;
        private double _lLen = 0;
        private double _rLen = 0;
        /// <summary>
        /// _canInsertNode mirrors the last SplitText result and gates the ghost drawing.
        /// _segmentClick becomes true after the first accepted click and from then on makes
        /// SplitText return false without touching the split state.
        /// </summary>
        private bool _canInsertNode = false;
        private bool _segmentClick = false;

        // 右邊的導線氣泡
        private List<string> _rightTxts = new List<string>();
        // 左邊的導線氣泡
        private List<string> _leftTxts = new List<string>();

        /// <summary>
        /// Bubble texts of branches that have no route start connection, so no side can be computed
        /// for them.
        /// </summary>
        private List<string> _unknownTxts = new List<string>();

        /// <summary>
        /// Maps a wire bubble text to its route length as a string. Entries are only added or
        /// overwritten, and the whole map is passed to GridUpdateMFG_JointLen.Change.
        /// </summary>
        private Dictionary<string, string> _rtLenMap = new Dictionary<string, string>();

        // 指導線
        private SegmentFigure _guideSegment;
        /// <summary>
        /// Built by ConnectorTableFigureCreator. A non-null _jointTableF means the table follows
        /// the cursor and the next eligible click commits it.
        /// </summary>
        private IFigure _jointTableF;
        private IFigure _jointPositionF;
        /// <summary>
        /// Switches Redraw from the split preview to drawing the table and guide line. Only
        /// SetStartRelation sets it.
        /// </summary>
        private bool CanShowGuideLine;


        private List<NoteGraphics> _ngs;

        private CreateJointInfo _cji;

        #endregion


        /// <summary>
        /// _cji must be non-null with populated wire lists, because Redraw, SetMoveBrachFigures and
        /// JointCreator read it directly.
        /// </summary>
        public SpliceJointTool(IApp app, ICircuitDesign design, CreateJointInfo cji) : base(design)
        {
            _app = app;
            _cji = cji;

            initData();
        }
        ILayer _segLyr;
        ILayer _nodeLyr;
        /// <summary>
        /// Builds the ghost figures and helpers before any event arrives, and starts the grid
        /// updater that OnKeyDown and JointCreator later stop. The ghost node is drawn at five
        /// times the design's node radius.
        /// </summary>
        private void initData()
        {
            _movePoint = new PointD(0, 0);
            _ghostLf = new SegmentFigure(0, 0, 0, 0);
            _ghostRf = new SegmentFigure(0, 0, 0, 0);
            _ghostNf = new CircleFigure(0, 0, AppHelper.GetNodeRadius(_design) * 5);
            _dcc = new DefaultCollisionChecker(_design, -6999);

            _ngs = NoteCreator.Create(_design.Project.Setting, MenuStrings.CreateMFGJoin);

            // Layers are looked up by category number as text. _segLyr resolves route segment ids
            // and _nodeLyr resolves node ids.
            _segLyr = AppHelper.GetLayer(_design, ((int)CircuitLayerCategory.SchmSegment).ToString());
            _nodeLyr = AppHelper.GetLayer(_design, ((int)CircuitLayerCategory.SchmNode).ToString());

            // 給支線路
            _ghostMoveBranchSegFs = new Dictionary<string, SegmentFigure>();

            _guideSegment = new SegmentFigure(0, 0, 0, 0) {
                StrokeColor = Color.Red,
                StrokeDashStyle = System.Drawing.Drawing2D.DashStyle.Dot
            };
            GridUpdateMFG_JointLen.Start(_app);
        }

        public void OnMouseUp(MouseEventArgs e)
        {

        }

        /// <summary>
        /// Each left press advances the insert-then-commit sequence in NodeJointCreator.
        /// </summary>
        public void OnMouseDown(MouseEventArgs e)
        {
            if (e.Button != MouseButtons.Left) return;
            NodeJointCreator(e);
        }

        public void OnMouseDoubleDown(MouseEventArgs e)
        {
        }

        public void OnMouseMove(MouseEventArgs e)
        {
            // SplitText runs first so that CanMove sees the current _canInsertNode when deciding
            // whether to refresh lengths.
            _canInsertNode = SplitText(e.Location);
            CanMove(e);
        }

        public void OnKeyDown(KeyEventArgs e)
        {
            // Cancels the tool with the same grid stop and view restore that ends JointCreator,
            // without creating anything.
            if (e.KeyCode == Keys.Escape)
            {
                GridUpdateMFG_JointLen.Stop();
                MFGHelper.UpdateMfgMapAndGrid(_design, 1, true);
                _design.Presentor.View.RestoreSelectionMode();
                _design.Presentor.View.RenderAll(true);
            }
        }


        public void Update()
        {
        }

        /// <summary>
        /// Draws in one of two modes. Once a node is chosen, only the table and the guide line are
        /// drawn. Before that, the split preview appears when insertion is possible, and the main
        /// and branch wire figures of _cji are drawn every frame.
        /// </summary>
        public void Redraw(Graphics graphics)
        {
            EditHelper.DrawNoteGraphics(graphics, _ngs);
            IViewHandler vh = _design.Presentor.View.ViewHandler;
            float width = _ghostPen.Width;

            //指導線
            if (CanShowGuideLine)
            {
                _jointTableF?.HighlightDraw(graphics, vh, _collistionPen, _brush);
                _guideSegment.HighlightDraw(graphics, vh, _defaultPen, null);

            }
            else
            {
                _ghostPen.Width = width;
                if (_canInsertNode)
                {
                    if(_ghostNf != null)
                    {
                        _ghostPen.Color = Color.Red;
                        _ghostNf.HighlightDraw(graphics, vh, _ghostPen, null);
                    }
                    // Route segments are drawn only while a segment is hit, using the dictionary
                    // from the last rebuild.
                    if(_hitSegF != null)
                    {
                        foreach(KeyValuePair<string, SegmentFigure> kvp in _ghostMoveBranchSegFs)
                        { 
                            _ghostPen.Color = Color.Red;
                            kvp.Value.HighlightDraw(graphics, vh, _ghostPen, null);
                        }
                    }

                    // 線段長度
                    if(_lenBftL != null)
                        _lenBftL.HighlightDraw(graphics, vh, _ghostPen, Brushes.White);
                    if(_lenBftR != null)
                        _lenBftR.HighlightDraw(graphics, vh, _ghostPen, Brushes.White);

                }


                // Main wire figures are outlined in purple. Text figures also get a lime ellipse
                // at 1.5 times their half extents, so a 10 by 4 label box gets half axes 7.5 and
                // 3.
                foreach (var item in _cji.mainWireInfo.SecondItem)
                {
                    _ghostPen.Color = Color.Purple;
                    item.HighlightDraw(graphics, _design.Presentor.View.ViewHandler, _ghostPen, null);
                    if (item is TextFigure)
                    {
                        double hw = item.VisibleBox.HalfWidth * 1.5;
                        double hh = item.VisibleBox.HalfHeight * 1.5;
                        EllipseFigure ellipseFigure = new EllipseFigure(item.VisibleBox.CenterX, item.VisibleBox.CenterY, hw, hh);
                        _ghostPen.Color = Color.Lime;
                        ellipseFigure.HighlightDraw(graphics, _design.Presentor.View.ViewHandler, _ghostPen, null);
                    }
                }

         


                foreach (var branchWireInfo in _cji.branchWireInfos)
                {
                    foreach (Pair<string, IFigure> txtPair in branchWireInfo.SecondItem)
                    {
                        // Branch entries without a figure are skipped. Drawn branch texts get a
                        // red ellipse instead of a lime one.
                        if (txtPair.SecondItem == null)
                        {
                            continue;
                        }
                        _ghostPen.Color = Color.Purple;
                        txtPair.SecondItem.HighlightDraw(graphics, _design.Presentor.View.ViewHandler, _ghostPen, null);
                        if (txtPair.SecondItem is TextFigure)
                        {
                            double hw = txtPair.SecondItem.VisibleBox.HalfWidth * 1.5;
                            double hh = txtPair.SecondItem.VisibleBox.HalfHeight * 1.5;
                            EllipseFigure ellipseFigure = new EllipseFigure(txtPair.SecondItem.VisibleBox.CenterX, txtPair.SecondItem.VisibleBox.CenterY, hw, hh);
                            _ghostPen.Color = Color.Red;
                            ellipseFigure.HighlightDraw(graphics, _design.Presentor.View.ViewHandler, _ghostPen, null);
                        }
                    }
                }
            }


        }
        /// <summary>
        /// Anchors both guide line ends on the node center. CanMove later moves the second end to
        /// the table center.
        /// </summary>
        private void SetStartRelation(CircleFigure nodeF)
        {
            // 指導線
            _guideSegment.X1 = nodeF.CenterX;
            _guideSegment.Y1 = nodeF.CenterY;
            _guideSegment.X2 = _guideSegment.X1;
            _guideSegment.Y2 = _guideSegment.Y1;
            CanShowGuideLine = true;
        }


        /// <summary>
        /// Resets the preview to nothing insertable, with zero-length ghost halves and zero
        /// lengths.
        /// </summary>
        protected override void Initialize()
        {
            _canInsertNode = false;
            _ghostLf = new SegmentFigure(0, 0, 0, 0);
            _ghostRf = new SegmentFigure(0, 0, 0, 0);
            _lLen = 0;
            _rLen = 0;

        }

        /// <summary>
        /// Returns true only when the point hits a segment that is not selected and the branch
        /// figures can be built. Example: segment (0,0)-(40,0), cursor at CAD (13,3). The closest
        /// point is (13,0) and _lLen is 13. For a bundle length of 40, _rLen is 27.
        /// </summary>
        private bool SplitText(Point point)
        {
            // After a click fixes the node, tracking stops so that the preview and _divideNodeF
            // stay as chosen.
            if (_segmentClick) return false;
            
            // 計算出轉接點位置

            _hitSegments = _dcc.Execute(point);
            if (_hitSegments == null || _hitSegments.Count == 0)
            {
                _hitSegF = null;
                return false;
            }

            ILineSegment ls = _hitSegments[0] as ILineSegment;
            if (ls == null)
            {
                _hitSegF = null;
                return false;
            }
            _hitSegF = ls as SegmentFigure;

            // A segment that is currently selected is not offered for splitting.
            if (_design.Presentor.SelectionService.FigureControllers.ContainsKey(_hitSegF.UniqueName)) return false;


            ViewUtil.ConvertToCadCoord(_design.Presentor.View, point, ref _movePoint);
            PointD _cliosePointD = GeometryUtil.ClosestPointOnLineSegment(_movePoint.X, _movePoint.Y, ls.X1, ls.Y1, ls.X2, ls.Y2, 1.0e-008);
            // 實際的線段長度
            _lLen = GeometryUtil.GetDistance(_cliosePointD.X, _cliosePointD.Y, ls.X1, ls.Y1);
            // The left length is snapped with step 1 and stored as a whole number. The right
            // length comes from the bundle entity's length, not from the drawn geometry.
            _lLen = Convert.ToInt32(GeometryUtil.SnapToGrid(_lLen, 1));

            WhtBundle wb = _design.CDocument.EntityMgr.Find<WhtBundle>(_hitSegments[0].UniqueName);
            _rLen = Convert.ToInt32(wb.Length - _lLen);
            List<IFigure> nodeFList = new List<IFigure>();

            // 找出兩個端點
            _divideNodeF = null;
            double e = 0.001;
            // Both lengths are whole numbers, so this tests whether the split is at or past a
            // segment end. In that case an existing end node is reused instead of inserting one.
            if (_lLen < e || _rLen < e)
            {
                // End nodes are the connected ids found on the node layer, without duplicates. The
                // one nearer the cursor is chosen only when exactly two are found, and n1 wins on
                // equal distance.
                SchmConn conn = FindQueries.Schm(_design, _hitSegF);
                foreach (var item in conn.MatchIds)
                {
                    IFigure nodeF = _nodeLyr.FindFigure(item.Key);
                    if (nodeF == null)
                    {
                        continue;
                    }
                    if (!nodeFList.Contains(nodeF))
                        nodeFList.Add(nodeF);
                }


                if (nodeFList.Count == 2)
                {
                    IFigure n1 = nodeFList[0];
                    IFigure n2 = nodeFList[1];
                    PointD mousePoint;
                    mousePoint = new PointD();
                    ViewUtil.ConvertToCadCoord(_design.Presentor.View, point, ref mousePoint);
                    double d1 = GeometryUtil.GetDistance(new PointD(mousePoint.X, mousePoint.Y), new PointD(n1.FitBox.CenterX, n1.FitBox.CenterY));
                    double d2 = GeometryUtil.GetDistance(new PointD(mousePoint.X, mousePoint.Y), new PointD(n2.FitBox.CenterX, n2.FitBox.CenterY));
                    if (d1 > d2)
                        _divideNodeF = n2;
                    else
                        _divideNodeF = n1;

                }

            }

            // The split point lies _lLen units along the unit direction toward the closest point,
            // so (0,0)-(40,0) with _lLen 13 gives (13,0).
            Vector2D v = new Vector2D(_cliosePointD.X - ls.X1, _cliosePointD.Y - ls.Y1);
            v.ToNormalize();

            // 虛擬的線段長度
            _intervalPoint.X = ls.X1 + (_lLen) * v.X;
            _intervalPoint.Y = ls.Y1 + (_lLen) * v.Y;


            _ghostLf.X1 = ls.X1;
            _ghostLf.Y1 = ls.Y1;
            _ghostLf.X2 = _intervalPoint.X;
            _ghostLf.Y2 = _intervalPoint.Y;

            _ghostRf.X1 = _intervalPoint.X;
            _ghostRf.Y1 = _intervalPoint.Y;
            _ghostRf.X2 = ls.X2;
            _ghostRf.Y2 = ls.Y2;

            _ghostNf.CenterX = _intervalPoint.X;
            _ghostNf.CenterY = _intervalPoint.Y;

            _lenBftL = CreateLenText(_lLen, v, _ghostLf);
            _lenBftR = CreateLenText(_rLen, v, _ghostRf);

            // On failure, _canInsertNode becomes false and Redraw hides the preview, although the
            // ghost geometry has already moved.
            bool isSuccessful = SetMoveBrachFigures();
            if (!isSuccessful)
                return false;

            return true;
        }

        /// <summary>
        /// Builds a one-decimal label centered on the midpoint of a half, measured along v from the
        /// half's first end. The right half starting at (13,0) with length 27 centers at (26.5,0).
        /// The text is measured in the view first so its box center lands on that point.
        /// </summary>
        private BackFillTextFigure CreateLenText(double len, Vector2D v, ILineSegment ls)
        {
            IView view = _design.Presentor.View;
            BackFillTextFigure tf = new BackFillTextFigure(len.ToString("0.0"), new PointD(0, 0), 6, view.SurfaceColor);
            ZenbeNex.Kernel.Rectangle2D boundBox = FigureItemUtil.GetTextBoundBox(tf, view.ViewHandler);
            tf.SetBoundBoxes(boundBox);
            Vector2D moveOffset = new Vector2D(ls.X1 + (len * 0.5) * v.X - boundBox.CenterX, ls.Y1 + (len * 0.5) * v.Y - boundBox.CenterY);
            tf.Move(moveOffset);
            tf.Tag = "SegmentLength";
            return tf;
        }

        /// <summary>
        /// Rebuilds the route highlight and the left, right and unknown bubble lists, and records
        /// each branch wire's route length. Returns false if the hit segment has no end pair or a
        /// branch's first route connection is null. Lists built up to that point are kept.
        /// </summary>
        private bool SetMoveBrachFigures()
        {
            _ghostMoveBranchSegFs = new Dictionary<string, SegmentFigure>();
            _rightTxts = new List<string>();
            _leftTxts = new List<string>();
            _unknownTxts = new List<string>();
            string bubbleTxt = string.Empty;

            Pair<SchmConn, SchmConn> endPoints = MFGHelper.GetStartEndNodeBySegment(_app.ActiveDesign, _hitSegF);
            if (endPoints == null) return false;


            SchmConn routeConn = null;
            foreach (var branchWireInfo in _cji.branchWireInfos)
            {
                if (branchWireInfo.ThirdItem.Count == 0)
                {
                    foreach (var wire in branchWireInfo.SecondItem)
                    {
                        _unknownTxts.Add(wire.FirstItem);
                    }
                    continue;
                }
                routeConn = branchWireInfo.ThirdItem[0];
                if (routeConn == null) return false;
                IFigure routeNodeF = _nodeLyr.FindFigure(routeConn.Id);

                SchmConn sc1 = endPoints.FirstItem;
                SchmConn sc2 = endPoints.SecondItem;
                string targetNodeId = string.Empty;

                List<string> routeSegF = new List<string>();
                double routeLen = 0;

                // The route from the branch start is measured to both segment ends, and the
                // shorter one is used. With r1 50 and r2 30, the second end is chosen and routeLen
                // starts at 30. If the right half is nearer that end, _rLen 27 is added, giving
                // 57.
                double r1 = FindQueries.RouteLength(_design, routeConn, sc1);
                double r2 = FindQueries.RouteLength(_design, routeConn, sc2);
                if (r1 > r2)
                {
                    routeSegF = FindQueries.RouteSegments(_design, routeConn, sc2);
                    targetNodeId = sc2.Id;
                    routeLen += r2;
                }
                else
                {
                    routeSegF = FindQueries.RouteSegments(_design, routeConn, sc1);
                    targetNodeId = sc1.Id;
                    routeLen += r1;
                }

                IFigure targetNodeF = _nodeLyr.FindFigure(targetNodeId);
                PointD mfp1 = new PointD(targetNodeF.FitBox.CenterX, targetNodeF.FitBox.CenterY);
                PointD mfp2 = new PointD(GeometryUtil.GetCenterPoint(_ghostLf));
                PointD mfp3 = new PointD(GeometryUtil.GetCenterPoint(_ghostRf));
                double distance1 = GeometryUtil.GetDistance(mfp1, mfp2);
                double distance2 = GeometryUtil.GetDistance(mfp1, mfp3);

                // The half whose center is nearer the chosen end becomes _virtualSegF. Its label
                // value is parsed back and added, so the length runs up to the split point.
                if (distance1 > distance2)
                {
                    _virtualSegF = _ghostRf;
                    routeLen += Convert.ToDouble(_lenBftR.Text);
                }
                else
                {
                    _virtualSegF = _ghostLf;
                    routeLen += Convert.ToDouble(_lenBftL.Text);
                }
                // Route segment ids not found on the segment layer are skipped.
                foreach (string uid in routeSegF)
                {
                    IFigure uidF = _segLyr.FindFigure(uid);
                    if (uidF != null)
                    {
                        if (!_ghostMoveBranchSegFs.ContainsKey(uid))
                            _ghostMoveBranchSegFs.Add(uid, uidF as SegmentFigure);
                    }
                }

                // 如果已存在線段不需再次增加
                if (!_ghostMoveBranchSegFs.ContainsKey(_virtualSegF.UniqueName))
                    _ghostMoveBranchSegFs.Add(_virtualSegF.UniqueName, _virtualSegF);


                // The angle from the ghost node to the route start node picks the side. At exactly
                // 90 or 270 degrees, a greater Y goes right. Otherwise, a smaller X goes left.
                // Each text enters a list once.
                double nodeAngle = GeometryUtil.GetAngle(new PointD(_ghostNf.CenterX, _ghostNf.CenterY),
                    new PointD(routeNodeF.FitBox.CenterX, routeNodeF.FitBox.CenterY));

                foreach (var wire in branchWireInfo.SecondItem)
                {
                    bubbleTxt = wire.FirstItem;

                    if (string.IsNullOrEmpty(bubbleTxt))
                    {
                        continue;
                    }

                    if (nodeAngle == 90 || nodeAngle == 270)
                    {

                        if (routeNodeF.FitBox.CenterY > _ghostNf.CenterY)
                        {
                            if (!_rightTxts.Contains(bubbleTxt))
                                _rightTxts.Add(bubbleTxt);
                        }
                        else
                        {
                            if (!_leftTxts.Contains(bubbleTxt))
                                _leftTxts.Add(bubbleTxt);
                        }
                    }
                    else
                    {
                        if (routeNodeF.FitBox.CenterX < _ghostNf.CenterX)
                        {
                            if (!_leftTxts.Contains(bubbleTxt))
                                _leftTxts.Add(bubbleTxt);
                        }
                        else
                        {
                            if (!_rightTxts.Contains(bubbleTxt))
                                _rightTxts.Add(bubbleTxt);
                        }
                    }


                    // A wire shared by several branches ends up with the value from the last
                    // branch processed.
                    if (!_rtLenMap.ContainsKey(bubbleTxt))
                    {
                        _rtLenMap.Add(bubbleTxt, routeLen.ToString());
                    }
                    else
                    {
                        if (!_rtLenMap[bubbleTxt].Equals(routeLen.ToString()))
                        {
                            _rtLenMap[bubbleTxt] = routeLen.ToString();
                        }
                    }

                }

            }


            GridUpdateMFG_JointLen.Change(_rtLenMap, true);  // 是否更新Grid 
            return true;
        }


        /// <summary>
        /// Names the joint after the connector counted most often among FROM and TO connectors of
        /// wires listed in the bubbles. With W1 A→B and W2 A→C, A counts 2 and is chosen. With no
        /// matching wire, the name stays empty. A split away from segment ends inserts a node;
        /// other clicks create the table or commit the joint.
        /// </summary>
        private void NodeJointCreator(MouseEventArgs e)
        {
            var _ltxts = new List<string>();
            _ltxts.AddRange(_leftTxts);
            _ltxts.AddRange(_rightTxts);
            _ltxts.AddRange(_unknownTxts);

            IEnumerable<MFGWireData> allWires = CircuitDesignPresentor.Sub.SubExClass.WireList(_app.ActiveDesign);


            Dictionary<string, int> connectors = new Dictionary<string, int>();
            string mainConnctor = "";
            foreach (MFGWireData mfgWire in allWires)
            {

                if (!_ltxts.Contains(mfgWire.WIRE))
                {

                    continue;
                }
                if (connectors.ContainsKey(mfgWire.FROM_CONNECTOR))
                {
                    connectors[mfgWire.FROM_CONNECTOR]++;
                }
                else
                    connectors.Add(mfgWire.FROM_CONNECTOR, 1);

                if (connectors.ContainsKey(mfgWire.TO_CONNECTOR))
                {
                    connectors[mfgWire.TO_CONNECTOR]++;
                }
                else
                    connectors.Add(mfgWire.TO_CONNECTOR, 1);
            }
            // On equal counts, Aggregate keeps the earlier entry of the enumeration.
            if (connectors.Count > 0)
                mainConnctor = connectors.Aggregate((l, r) => l.Value > r.Value ? l : r).Key;


            // SplitText is re-run at the click point, so the insertion uses the lengths and split
            // point of this exact position.
            if (SplitText(e.Location) && _divideNodeF == null)
            {


                EntityOperationInfo entityOpInfo = null;
                // The node is inserted from the bundle id, both whole-number lengths and the split
                // point.
                InsertNodeCreator inc = new InsertNodeCreator(_design, _hitSegments[0].UniqueName, _lLen, _rLen, _intervalPoint);
                entityOpInfo = inc.Operate();

                if (entityOpInfo != null)
                {
                    ConnectorTableFigureCreator ctC = new ConnectorTableFigureCreator(_app, mainConnctor, "", _leftTxts, _rightTxts, _unknownTxts);
                    _jointTableF = ctC.GetJointTableFigure();
                    _jointPositionF = ctC.GetJointPositionFigure();


                    // The guide line starts at the ghost node center, which coincides with the
                    // inserted node.
                    SetStartRelation(_ghostNf);
                    // The created Ewpt figure becomes _divideNodeF, so the next click takes the
                    // commit path.
                    foreach (Pair<IFigure, string> item in entityOpInfo.CreateFigures)
                    {
                        var chk = item.FirstItem.Category;
                        if (chk.Equals((int)MfgLayerCategory.Ewpt))
                        {
                            _divideNodeF = item.FirstItem;
                            break;
                        }
                    }
                }

                CircuitComponentCreation componentCreator = new CircuitComponentCreation(_design, entityOpInfo);
                componentCreator.Execute();

                // One TubeCreator is constructed per tube info the insertion recorded, with the
                // insertion's segment figure info.
                if (inc.tube_Info_cti.Count != 0)
                {
                    foreach (CreateTubeInfo cti in inc.tube_Info_cti)
                    {
                        TubeCreator tbc = new TubeCreator(_design.App, inc.tube_Info_segF, cti);
                    }
                }
                // Freezes SplitText so that later moves only drag the table.
                _segmentClick = true;
            }
            else
            {
                // Without a chosen node the click does nothing. With _divideNodeF set, the first
                // click builds the table and freezes tracking, and the next click commits the
                // joint.
                if (_divideNodeF == null) return;
                if (_jointTableF == null)
                {
                    ConnectorTableFigureCreator ctC = new ConnectorTableFigureCreator(_app, mainConnctor, "", _leftTxts, _rightTxts, _unknownTxts);
                    _jointTableF = ctC.GetJointTableFigure();
                    _jointPositionF = ctC.GetJointPositionFigure();


                    SetStartRelation(_ghostNf);
                    _segmentClick = true;
                }
                else
                    JointCreator(mainConnctor);


            }
        }

        /// <summary>
        /// Commits everything as one entity operation: a Whpa model named spliceName, and the table
        /// figure renamed to that model's id. The position figure is moved onto the node, and two
        /// linked schematic connections are created. The node's connection is updated with the new
        /// child. _divideNodeF, _jointTableF and _jointPositionF must already be set, as
        /// NodeJointCreator ensures.
        /// </summary>
        private void JointCreator(string spliceName)
        {

            var category = ((int)MfgLayerCategory.Whtb).ToString();

            var enitityOpInfo = new EntityOperationInfo();

            // The node's connection is copied so the original and the modified copy can be
            // submitted as an update pair.
            SchmConn ksc = FindQueries.Schm(_design, _divideNodeF.UniqueName);
            SchmConn sc = new SchmConn(ksc);
            string mergBranches = string.Empty;
            foreach (var branchWireInfo in _cji.branchWireInfos)
            {
                foreach (Pair<string, IFigure> txtPair in branchWireInfo.SecondItem)
                {
                    if (string.IsNullOrEmpty(txtPair.FirstItem)) continue;
                    // Joins every nonempty branch bubble text with '/', so W1, an empty entry and
                    // W2 give "W1/W2".
                    mergBranches += mergBranches.Equals(string.Empty) ? txtPair.FirstItem : '/' + txtPair.FirstItem;
                }
            }
            Whpa whpa = new Whpa
            {
                Name = spliceName,
                Dummy = mergBranches,
                Type = (int)MfgLayerCategory.Whpa,
                OptionExpression = _cji.Option
            };




            enitityOpInfo.CreateModels.Add(whpa);
            SchmConn whpaConn = new SchmConn()
            {
                Id = whpa.Id,
                Type = (int)MfgLayerCategory.Whpa
            };
            // The Whpa connection becomes a child of the node's connection copy, and the copy
            // records its id.
            whpaConn.ParentId = sc.Id;
            _jointTableF.SetBoundBoxes();
            _jointTableF.UniqueName = whpa.Id;
            _jointTableF.Category = (int)MfgLayerCategory.Whpa;
            sc.AddChildId(whpaConn.Id);

            enitityOpInfo.CreateFigures.Add(new Pair<IFigure, string>(_jointTableF, category));


            // Shifts the position figure so its Position2dMark circle center lands on the node
            // center. A mark at (5,5) and a node at (13,0) give offset (8,-5). Only the first mark
            // is used.
            foreach (IFigure f in (_jointPositionF as CompoundFigure).Figures)
            {
                if (f.Category.Equals((int)MfgSymbolCategory.Position2dMark))
                {
                    FillCircleFigure ev2m = f as FillCircleFigure;
                    Vector2D moveOffset2 = new Vector2D(
                        _divideNodeF.FitBox.CenterX - ev2m.CenterX, _divideNodeF.FitBox.CenterY - ev2m.CenterY);
                    _jointPositionF.Move(moveOffset2);
                    _jointPositionF.Category = (int)SchmSymbolCategory.FlexHarnessPart;
                    _jointPositionF.SetBoundBoxes();
                    break;
                }
            }

            SchmConn jointConn = new SchmConn()
            {
                Id = _jointPositionF.UniqueName,
                Type = (int)SchmSymbolCategory.FlexHarnessPart
            };

            // The position connection and the Whpa connection each list the other in MatchIds.
            jointConn.MatchIds.Add(whpaConn.Id, whpaConn.Id);
            enitityOpInfo.CreateSchemCvties.Add(jointConn);

            whpaConn.MatchIds.Add(jointConn.Id, jointConn.Id);
            enitityOpInfo.CreateSchemCvties.Add(whpaConn);


            enitityOpInfo.CreateFigures.Add(new Pair<IFigure, string>(_jointPositionF, category));

            enitityOpInfo.UpdateSchemCvties.Add(new Pair<ICircuitEntity, ICircuitEntity>(ksc, sc));
            var treeAction = new UpdateTreeAction(_design, true, false, false);
            enitityOpInfo.AddedObjectTreeNodeActions.Add(treeAction);

            MfgComponentCreation componentCreator = new MfgComponentCreation(_design, enitityOpInfo);
            componentCreator.Execute();
            // After committing, the tool ends the same way Escape does.
            GridUpdateMFG_JointLen.Stop();
            MFGHelper.UpdateMfgMapAndGrid(_design, 1, true);
            _design.Presentor.View.RestoreSelectionMode();
            _design.Presentor.View.RenderAll(true);







        }

        /// <summary>
        /// 移動子端點接頭與Bundle氣泡，當有CALL到時再移動
        /// </summary>
        /// <param name="e"></param>
        private void CanMove(MouseEventArgs e)
        {
            // With no insertable segment and no table yet, the grid falls back to each branch
            // wire's stored length from the wire data. It notifies only when a value changed.
            if (!_canInsertNode && _jointTableF == null)
            {
                string bubbleTxt = string.Empty;

                string newLen = string.Empty;

                bool _isNotify = false;
                foreach (var branchWireInfo in _cji.branchWireInfos)
                {
                    foreach (Pair<string, IFigure> txtPair in branchWireInfo.SecondItem)
                    {
                        bubbleTxt = txtPair.FirstItem;
                        if (!string.IsNullOrEmpty(bubbleTxt))
                        {
                            newLen = SubExClass.MfgWireData(_app.ActiveDesign, bubbleTxt).Len;
                            if (!_rtLenMap.ContainsKey(bubbleTxt))
                            {
                                _rtLenMap.Add(bubbleTxt, newLen);
                                _isNotify = true;
                            }
                            else
                            {
                                if (!_rtLenMap[bubbleTxt].Equals(newLen))
                                {
                                    _rtLenMap[bubbleTxt] = newLen;
                                    _isNotify = true;
                                }
                            }
                        }
                    }

                }
                if (_isNotify)
                    GridUpdateMFG_JointLen.Change(_rtLenMap, true);

            }

            if (_jointTableF != null)
            {

                // The table is centered on the cursor's CAD point, and the guide line end follows
                // its center.
                AppHelper.SetPoint(_design, e.Location, ref _movePoint);

                Vector2D moveOffset = new Vector2D(_movePoint.X - _jointTableF.FitBox.CenterX, _movePoint.Y - _jointTableF.FitBox.CenterY);
                _jointTableF.Move(moveOffset);

                if (CanShowGuideLine)
                {
                    _guideSegment.X2 = _jointTableF.FitBox.CenterX;
                    _guideSegment.Y2 = _jointTableF.FitBox.CenterY;
                }
            }


            // Refreshed on every move so that the ghosts, the table and the guide line redraw.
            _design.Presentor.View.UpdateDynamicView();
        }



    }

}
