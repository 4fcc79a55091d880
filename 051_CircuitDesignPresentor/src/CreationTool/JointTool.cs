/*
 * Lets the user split a harness segment with a new node and then attach a joint table and a
 * position marker to that node. OnMouseMove calls SplitText, which finds the segment under the
 * cursor and works out the split point, the two snapped side lengths and the ghost figures.
 * SplitText then calls SetMoveBrachFigures, which sorts the branch wire texts into left, right and
 * unknown lists and pushes changed route lengths to the length grid. The first left click
 * (NodeJointCreator) inserts the node, or reuses an end node when the split falls within 0.005 of
 * a segment end, and sets _segmentClick so the split stays fixed. After that the table follows the
 * cursor with a guide line. The next click runs JointCreator, which commits the joint entities and
 * figures and restores selection mode. Escape stops the grid update and restores selection mode
 * without creating a joint.
 */
using CircuitDesignPresentor.CreationTool;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using CircuitDesignPresentor.Helper.MFG;
using CircuitDesignPresentor.CompositeAction;
using GuiLabs.Undo;
using CircuitDesignPresentor.Action;
using CircuitDesignPresentor.Create.MFG;
using CircuitDesignPresentor.Collision;
using ZenbeNex;
using CircuitDesignPackage;
using Lemonade.Mathmatics;
using ZenbeNex.Kernel;
using CircuitDesignPackage.Connectivity;
using ZenbeNex.Controller;
using ZenbeNex.View;
using CircuitDesignPackage.Document;
using CircuitDesignPackage.Entity.MFG;
using ZenbeNex.Util;
// using Lemonade.Utility; (no file declares this namespace)
using CircuitDesignPackage.Entity;
// using static CircuitDesignPresentor.Presentor; (no file declares this class)
using LocalizationPackage;
using CircuitDesignPresentor.Sub;
using System.Linq;
using CircuitDesignPackage.Report;
using CircuitDesignPresentor.Edit;
using System.Drawing.Drawing2D;
using Lemonade;

namespace CircuitDesignPresentor.CreationTool
{
    /// <summary>
    /// Works as a two-click state machine driven by _segmentClick, _divideNodeF and _jointTableF.
    /// With none of them set, the tool previews a split. With a divide node but no table, the next
    /// click creates the table. With both set, the next click commits the joint.
    /// </summary>
    public class JointTool : CreateHarnessTool, IController
    {
        /// <summary>
        /// Grid step used to snap the left-side length in SplitText, so previewed split points fall
        /// on multiples of this step along the segment.
        /// </summary>
        const double OneStepLength = 5.0;

        #region ==============>Member...

        private IApp _app;

        /// <summary>
        /// CAD-space split point on the hit segment, placed _lLen along the segment from its first
        /// end. It is passed to InsertNodeCreator as the new node's position.
        /// </summary>
        private PointD _intervalPoint = new PointD(0.0, 0.0);

        /// <summary>
        /// Cursor position in CAD coordinates. It is refilled by reference on every move and reused
        /// by SplitText and CanMove.
        /// </summary>
        private PointD _movePoint;

        /// <summary>
        /// Preview halves of the hit segment: the left half runs from the segment's first end to
        /// _intervalPoint, the right half from there to its second end.
        /// </summary>
        private SegmentFigure _ghostLf;
        private SegmentFigure _ghostRf;
        /// <summary>
        /// Ghost of the node to insert, centred on _intervalPoint. Its radius is five times the
        /// design's node radius so it stands out over the segment.
        /// </summary>
        private CircleFigure _ghostNf;
        /// <summary>
        /// Length labels drawn at the middle of each ghost half. SetMoveBrachFigures parses their
        /// Text back into numbers.
        /// </summary>
        private BackFillTextFigure _lenBftL;
        private BackFillTextFigure _lenBftR;
        /// <summary>
        /// Hit tester limited to the segment category. It returns the figures under a screen point,
        /// and only the first one is used.
        /// </summary>
        private DefaultCollisionChecker _dcc;

        private List<IFigure> _hitSegments = new List<IFigure>();
        private SegmentFigure _hitSegF = null;
        /// <summary>
        /// The ghost half (left or right) that lies nearer the chosen end of the hit segment. Its
        /// length is added to the branch route length.
        /// </summary>
        private SegmentFigure _virtualSegF = null;
        /// <summary>
        /// Node the joint attaches to. It is either an existing end node picked in SplitText or the
        /// node created by the first click, and it is reset to null on each SplitText call.
        /// </summary>
        private IFigure _divideNodeF = null;
        /// <summary>
        /// Connectivity record of the branch's base node for the triple being processed in
        /// SetMoveBrachFigures.
        /// </summary>
        private SchmConn _baseNodeSchm = null;
        private List<SegmentFigure> _ghostMainSegFs;
        private List<SegmentFigure> _ghostBranchSegFs;
        /// <summary>
        /// Figures drawn red while a split is previewed: the route segments from the base node, the
        /// chosen ghost half and all branch segments, keyed by UniqueName to avoid duplicates.
        /// </summary>
        private Dictionary<string, SegmentFigure> _ghostMoveBranchSegFs;
        private List<string> _mainCircuitNodeList;
        /// <summary>
        /// Snapped split lengths on each side of _intervalPoint. They are whole numbers after
        /// Convert.ToInt32.
        /// </summary>
        private double _lLen = 0.0;
        private double _rLen = 0.0;

        /// <summary>
        /// Joint table figure created on the first click. Once it is non-null, CanMove drags it
        /// with the cursor and the next click commits it.
        /// </summary>
        private IFigure _jointTableF;
        /// <summary>
        /// Branch wire texts sorted by which side of the ghost node their base node lies on. They
        /// are handed to ConnectorTableFigureCreator to fill the table.
        /// </summary>
        private List<string> _leftTxts;
        private List<string> _rightTxts;
        private List<string> _unknownTxts;

        /// <summary>
        /// Compound marker placed on the divide node in JointCreator. Its first FillCircle child is
        /// used as the anchor.
        /// </summary>
        private IFigure _jointPositionF;

        /// <summary>
        /// True when the last SplitText found a usable split. Redraw uses it to show the ghost node
        /// and labels, and CanMove uses it to decide whether to restore the stored lengths.
        /// </summary>
        private bool _canInsertNode = false;
        /// <summary>
        /// Once true, SplitText returns false straight away, which freezes the split and stops the
        /// preview from moving with the cursor.
        /// </summary>
        private bool _segmentClick = false;

        /// <summary>
        /// Dotted red line from the ghost node to the dragged table. It stays hidden until
        /// SetStartRelation turns on CanShowGuideLine.
        /// </summary>
        private SegmentFigure _guideSegment;
        private bool CanShowGuideLine;

        private List<NoteGraphics> _ngs;
        private string _hitSegId = string.Empty;
        /// <summary>
        /// Circuit text to length string, kept for the tool's lifetime. Only differing values set
        /// the flag that pushes the map to GridUpdateMFG_JointLen, so an unchanged cursor position
        /// does not refresh the grid.
        /// </summary>
        private Dictionary<string, string> _rtLenMap = new Dictionary<string, string>();
        private CreateJointInfo _cji;
        private ILayer _segLyr;
        private ILayer _nodeLyr;

        #endregion

        #region ==============>Initial...

        /// <summary>
        /// Stores the app and joint info before initData, because initData reads _cji to fill the
        /// ghost segment lists.
        /// </summary>
        public JointTool(IApp app, ICircuitDesign design, CreateJointInfo cji)
            : base(design)
        {
            _app = app;
            _cji = cji;

            initData();
        }

        private void initData()
        {
            _movePoint = new PointD(0.0, 0.0);
            _ghostLf = new SegmentFigure(0.0, 0.0, 0.0, 0.0);
            _ghostRf = new SegmentFigure(0.0, 0.0, 0.0, 0.0);
            _ghostNf = new CircleFigure(0.0, 0.0, AppHelper.GetNodeRadius(_design) * 5.0);
            _dcc = new DefaultCollisionChecker(_design, MfgConstant.CT_SEG);
            _ngs = NoteCreator.Create(_design.Project.Setting, MenuStrings.CreateMfgJoint, false);
            _segLyr = AppHelper.GetLayer(_design, Enum.GetName(typeof(CircuitLayerCategory), CircuitLayerCategory.SegmentFigure));
            _nodeLyr = AppHelper.GetLayer(_design, Enum.GetName(typeof(CircuitLayerCategory), CircuitLayerCategory.NodeFigure));
            _ghostMainSegFs = new List<SegmentFigure>();
            _ghostBranchSegFs = new List<SegmentFigure>();
            _ghostMoveBranchSegFs = new Dictionary<string, SegmentFigure>();
            _mainCircuitNodeList = new List<string>();

            _guideSegment = new SegmentFigure(0.0, 0.0, 0.0, 0.0);
            _guideSegment.StrokeColor = Color.Red;
            _guideSegment.StrokeDashStyle = DashStyle.Dot;

            // Starts the live length grid. It is stopped either on Escape or at the end of
            // JointCreator.
            GridUpdateMFG_JointLen.Start(_app);
            // Copies the main and branch wire segment figures into local lists so Redraw can
            // highlight them, in lime and red respectively.
            foreach (SegmentFigure segF in _cji.mainWireInfo.FirstItem)
            {
                _ghostMainSegFs.Add(segF);
            }
            foreach (Triple<List<IFigure>, List<Pair<string, IFigure>>, List<SchmConn>> triple in _cji.branchWireInfos)
            {
                foreach (SegmentFigure segF in triple.FirstItem)
                {
                    _ghostBranchSegFs.Add(segF);
                }
            }
        }

        #endregion

        #region ==============>IController...

        public void OnMouseUp(MouseEventArgs e)
        {


        }

        /// <summary>
        /// Only the left button advances the tool. Other buttons are ignored.
        /// </summary>
        public void OnMouseDown(MouseEventArgs e)
        {
            if (e.Button != MouseButtons.Left) return;
            NodeJointCreator(e);
        }

        public void OnMouseDoubleDown(MouseEventArgs e)
        {

        }

        /// <summary>
        /// SplitText must run first because CanMove reads the _canInsertNode value it sets.
        /// </summary>
        public void OnMouseMove(MouseEventArgs e)
        {
            _canInsertNode = SplitText(e.Location);
            CanMove(e);
        }

        /// <summary>
        /// Escape stops the length grid, refreshes the MFG map and grid, and restores selection
        /// mode. Any node already inserted is left as it is.
        /// </summary>
        public void OnKeyDown(KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Escape)
            {
                GridUpdateMFG_JointLen.Stop();
                MFGHelper.UpdateMfgMapAndGrid(_design, 1);
                _design.Presentor.View.RestoreSelectionMode();
                _design.Presentor.View.RenderAll();
            }
        }

        public void Update()
        {

        }

        /// <summary>
        /// Draws the notes first, then one of two layers: the table and guide line once a table
        /// exists, or otherwise the split preview with highlighted main and branch wires and their
        /// labels.
        /// </summary>
        public void Redraw(Graphics graphics)
        {
            EditHelper.DrawNoteGraphics(graphics, _ngs);

            IViewHandler viewHander = _design.Presentor.View.ViewHandler;
            // The width is saved so the 12-pixel main wire highlight does not carry over to the
            // figures drawn after it.
            float oldWidth = _ghostPen.Width;

            if (CanShowGuideLine)
            {
                // The table is drawn with the collision pen and brush inherited by the tool, and
                // the guide line with the default pen.
                if (_jointTableF != null)
                    _jointTableF.HighlightDraw(graphics, viewHander, _collistionPen, _brush);

                _guideSegment.HighlightDraw(graphics, viewHander, _defaultPen);
            }
            else
            {
                // Main wire segments get a translucent lime band (alpha 100, width 12) so the
                // thinner red branch highlight stays visible on top.
                foreach (SegmentFigure segF in _ghostMainSegFs)
                {
                    _ghostPen.Color = Color.FromArgb(100, Color.Lime);
                    _ghostPen.Width = 12f;
                    segF.HighlightDraw(graphics, viewHander, _ghostPen);
                }

                _ghostPen.Width = oldWidth;

                foreach (SegmentFigure segF in _ghostBranchSegFs)
                {
                    _ghostPen.Color = Color.Red;
                    segF.HighlightDraw(graphics, viewHander, _ghostPen);
                }

                // Ghost node, moved branch route and length labels appear only while the cursor is
                // over a segment where a split is possible.
                if (_canInsertNode)
                {
                    if (_ghostNf != null)
                    {
                        _ghostPen.Color = Color.Red;
                        _ghostNf.HighlightDraw(graphics, viewHander, _ghostPen);
                    }

                    if (_hitSegF != null)
                    {
                        foreach (KeyValuePair<string, SegmentFigure> kvp in _ghostMoveBranchSegFs)
                        {
                            _ghostPen.Color = Color.Red;
                            kvp.Value.HighlightDraw(graphics, viewHander, _ghostPen);
                        }
                    }

                    if (_lenBftL != null)
                        _lenBftL.HighlightDraw(graphics, viewHander, _ghostPen, Brushes.White);
                    if (_lenBftR != null)
                        _lenBftR.HighlightDraw(graphics, viewHander, _ghostPen, Brushes.White);
                }

                // Main wire figures are outlined in purple. Text figures also get a lime ellipse,
                // and branch texts further down get a red one.
                foreach (IFigure fig in _cji.mainWireInfo.SecondItem)
                {
                    _ghostPen.Color = Color.Purple;
                    fig.HighlightDraw(graphics, _design.Presentor.View.ViewHandler, _ghostPen);

                    if (fig is TextFigure)
                    {
                        // The ellipse is sized 1.5 times the text box's half-width and half-height
                        // and centred on the text. For a box with half-width 10 and half-height 4,
                        // it gets 15 and 6.
                        double width = fig.VisibleBox.HalfWidth * 1.5;
                        double height = fig.VisibleBox.HalfHeight * 1.5;
                        EllipseFigure ellipseF = new EllipseFigure(fig.VisibleBox.CenterX, fig.VisibleBox.CenterY, width, height);
                        _ghostPen.Color = Color.Lime;
                        ellipseF.HighlightDraw(graphics, _design.Presentor.View.ViewHandler, _ghostPen);
                    }
                }
                foreach (Triple<List<IFigure>, List<Pair<string, IFigure>>, List<SchmConn>> triple in _cji.branchWireInfos)
                {
                    foreach (Pair<string, IFigure> kvp in triple.SecondItem)
                    {
                        // Branch entries may pair a text with no figure. Those entries have
                        // nothing to draw and are skipped.
                        if (kvp.SecondItem == null) continue;
                        {
                            _ghostPen.Color = Color.Purple;
                            kvp.SecondItem.HighlightDraw(graphics, _design.Presentor.View.ViewHandler, _ghostPen);

                            if (kvp.SecondItem is TextFigure)
                            {
                                double width = kvp.SecondItem.VisibleBox.HalfWidth * 1.5;
                                double height = kvp.SecondItem.VisibleBox.HalfHeight * 1.5;
                                EllipseFigure ellipseF = new EllipseFigure(kvp.SecondItem.VisibleBox.CenterX, kvp.SecondItem.VisibleBox.CenterY, width, height);
                                _ghostPen.Color = Color.Red;
                                ellipseF.HighlightDraw(graphics, _design.Presentor.View.ViewHandler, _ghostPen);
                            }
                        }
                    }
                }
            }
        }


        /// <summary>
        /// Starts the guide line as a zero-length segment at the node centre. CanMove then
        /// stretches its end to the table centre.
        /// </summary>
        private void SetStartRelation(CircleFigure nodeF)
        {
            _guideSegment.X1 = nodeF.CenterX;
            _guideSegment.Y1 = nodeF.CenterY;

            _guideSegment.X2 = _guideSegment.X1;
            _guideSegment.Y2 = _guideSegment.Y1;

            CanShowGuideLine = true;
        }

        #endregion

        /// <summary>
        /// Clears the split state: no insert allowed, fresh ghost halves and zero lengths.
        /// </summary>
        protected override void Initialize()
        {
            _canInsertNode = false;
            _ghostLf = new SegmentFigure(0.0, 0.0, 0.0, 0.0);
            _ghostRf = new SegmentFigure(0.0, 0.0, 0.0, 0.0);
            _lLen = 0.0;
            _rLen = 0.0;
        }

        /// <summary>
        /// Computes the split for a screen point and fills the shared split state. It returns true
        /// only when a segment that is not selected is hit and SetMoveBrachFigures succeeds.
        /// Returning true does not mean a fresh node is needed; callers also check _divideNodeF.
        /// </summary>
        private bool SplitText(Point point)
        {
            // After the first click, the split is frozen and the method does nothing.
            if (_segmentClick) return false;
            _hitSegments = _dcc.Execute(point);
            if (_hitSegments == null || _hitSegments.Count == 0)
            {
                _hitSegF = null;
                return false;
            }
            // Only the first hit is used. A hit that is not a line segment clears _hitSegF and
            // gives no split.
            ILineSegment lineSegment = _hitSegments[0] as ILineSegment;
            if (lineSegment == null)
            {
                _hitSegF = null;
                return false;
            }
            _hitSegF = lineSegment as SegmentFigure;

            // _hitSegF is already set here, but a segment with an active selection controller is
            // not split.
            if (_design.Presentor.SelectionService.FigureControllers.ContainsKey(_hitSegments[0].UniqueName))
                return false;

            ViewUtil.ConvertToCadCoord(_design.Presentor.View, point, ref _movePoint);
            PointD p1 = GeometryUtil.ClosestPointOnLineSegment(_movePoint.X, _movePoint.Y, lineSegment.X1, lineSegment.Y1, lineSegment.X2, lineSegment.Y2, 1E-08);

            // The left length is the distance from the segment's first end to the closest point
            // under the cursor, snapped with step OneStepLength and rounded to an integer by
            // Convert.ToInt32.
            _lLen = GeometryUtil.GetDistance(p1.X, p1.Y, lineSegment.X1, lineSegment.Y1);
            _lLen = Convert.ToInt32(GeometryUtil.SnapToGrid(_lLen, OneStepLength));

            WhtBundle hitSegWhtBundle = _design.CDocument.EntityMgr.Find<WhtBundle>(_hitSegments[0].UniqueName);
            // The right length comes from the bundle entity's Length, not from the drawn geometry.
            // For a bundle of length 80 and a left length of 25, it is 55.
            _rLen = Convert.ToInt32(hitSegWhtBundle.Length - _lLen);

            List<IFigure> checkNodes = new List<IFigure>();
            _divideNodeF = null;
            // Splits closer than 0.005 to either end do not create a new node; the existing end
            // node is reused instead.
            double judgeLength = 5.0 / 1000.0;

            // Collects the distinct node figures matched to the hit segment. Only when exactly two
            // are found is the one nearer the cursor chosen. On a tie, the first one wins.
            if (_lLen < judgeLength || _rLen < judgeLength)
            {
                SchmConn hitSegSchm = FindQueries.Schm(_design, _hitSegF);
                foreach (KeyValuePair<string, string> kvp in hitSegSchm.MatchIds)
                {
                    IFigure node = _nodeLyr.FindFigure(kvp.Key);
                    if (node == null)
                        continue;
                    if (!checkNodes.Contains(node))
                        checkNodes.Add(node);
                }

                if (checkNodes.Count == 2)
                {
                    IFigure beforeCheckNode = checkNodes[0];
                    IFigure afterCheckNode = checkNodes[1];
                    PointD mainFigPoint = new PointD();
                    ViewUtil.ConvertToCadCoord(_design.Presentor.View, point, ref mainFigPoint);

                    double distance1 = GeometryUtil.GetDistance(new PointD(mainFigPoint.X, mainFigPoint.Y), new PointD(beforeCheckNode.FitBox.CenterX, beforeCheckNode.FitBox.CenterY));
                    double distance2 = GeometryUtil.GetDistance(new PointD(mainFigPoint.X, mainFigPoint.Y), new PointD(afterCheckNode.FitBox.CenterX, afterCheckNode.FitBox.CenterY));

                    if (distance1 > distance2)
                        _divideNodeF = afterCheckNode;
                    else
                        _divideNodeF = beforeCheckNode;
                }
            }

            // Unit direction from the first end toward the closest point. Moving _lLen along it
            // places the split on the snapped length rather than under the raw cursor. For a
            // segment from (0,0) to (100,0) and _lLen 25, the split point is (25,0).
            Vector2D v = new Vector2D(p1.X - lineSegment.X1, p1.Y - lineSegment.Y1);
            v.ToNormalize();

            _intervalPoint.X = lineSegment.X1 + _lLen * v.X;
            _intervalPoint.Y = lineSegment.Y1 + _lLen * v.Y;

            _ghostLf.X1 = lineSegment.X1;
            _ghostLf.Y1 = lineSegment.Y1;
            _ghostLf.X2 = _intervalPoint.X;
            _ghostLf.Y2 = _intervalPoint.Y;

            _ghostRf.X1 = _intervalPoint.X;
            _ghostRf.Y1 = _intervalPoint.Y;
            _ghostRf.X2 = lineSegment.X2;
            _ghostRf.Y2 = lineSegment.Y2;

            _ghostNf.CenterX = _intervalPoint.X;
            _ghostNf.CenterY = _intervalPoint.Y;

            // Bounding boxes are refreshed because the halves' endpoints were changed in place.
            _ghostLf.SetBoundBoxes();
            _ghostRf.SetBoundBoxes();

            // Each label is centred at half its length from its own half's start. Both halves
            // share the direction v.
            _lenBftL = CreateLenText(_lLen, v, _ghostLf);
            _lenBftR = CreateLenText(_rLen, v, _ghostRf);

            // The return value depends on the branch data being resolved. When it fails, no insert
            // is offered even though the ghosts were updated.
            bool mustApplyUpdate = SetMoveBrachFigures();

            if (!mustApplyUpdate)
                return false;

            return true;
        }

        /// <summary>
        /// Builds a length label formatted with one decimal (25 gives "25.0"), measures it in the
        /// view and moves its centre to the point len*0.5 along v from the segment start. With
        /// start (0,0), v=(1,0) and len 25, the centre is (12.5,0).
        /// </summary>
        private BackFillTextFigure CreateLenText(double len, Vector2D v, ILineSegment ls)
        {
            IView view = _design.Presentor.View;
            BackFillTextFigure textF = new BackFillTextFigure(len.ToString("0.0"), new PointD(0.0, 0.0), 6, view.SurfaceColor);
            Rectangle2D textBox = FigureItemUtil.GetTextBoundBox(textF, view.ViewHandler);
            textF.SetBoundBoxes(textBox);

            Vector2D vMove = new Vector2D(ls.X1 + len * 0.5 * v.X - textBox.CenterX, ls.Y1 + len * 0.5 * v.Y - textBox.CenterY);
            textF.Move(vMove);
            textF.Tag = "SegmentLength";
            return textF;
        }

        /// <summary>
        /// First-click and second-click handler. A fresh split inserts a node, a reused end node
        /// only creates the table, and a click with a table already present commits the joint.
        /// </summary>
        private void NodeJointCreator(MouseEventArgs e)
        {
            // A fresh split is taken only when SplitText succeeds and no end node was picked.
            // After _segmentClick is set, SplitText returns false, so later clicks fall through to
            // the else branch.
            if (SplitText(e.Location) && _divideNodeF == null)
            {
                EntityOperationInfo eo = null;
                // Splits the hit segment at _intervalPoint into the two snapped lengths.
                InsertNodeCreator nodeCreator = new InsertNodeCreator(_design, _hitSegments[0].UniqueName, _lLen, _rLen, _intervalPoint);

                eo = nodeCreator.Operate();

                if (eo != null)
                {
                    // The table is labelled "CS" followed by the design's joint number and uses
                    // the left, right and unknown text lists built by the last
                    // SetMoveBrachFigures.
                    int jointNumber = MFGHelper.GetJointNumber(_design);
                    var tableCreator = new ConnectorTableFigureCreator(_app, $"CS{jointNumber}", _cji.CircuitName, _leftTxts, _rightTxts, _unknownTxts);
                    _jointTableF = tableCreator.GetJointTableFigure();
                    _jointPositionF = tableCreator.GetJointPositionFigure();
                    SetStartRelation(_ghostNf);
                    foreach (Pair<IFigure, string> figure in eo.CreateFigures)
                    {
                        // The created figure with this category becomes the divide node. If none
                        // is found, _divideNodeF stays null and later clicks do nothing.
                        if (figure.FirstItem.Category.Equals(-7000))
                        {
                            _divideNodeF = figure.FirstItem;
                            break;
                        }
                    }
                }
                // The node insertion is executed as a component creation operation after the table
                // is prepared.
                var op = new CircuitComponentCreation(_design, eo);
                op.Execute();

                // Tube pieces reported by the node creator are recreated on the split segment, one
                // TubeCreator per tube info.
                if (nodeCreator.tube_Info_cti.Count != 0)
                {
                    foreach (CreateTubeInfo cti in nodeCreator.tube_Info_cti)
                    {
                        new TubeCreator(_design.App, nodeCreator.tube_Info_segF, cti);
                    }
                }
                _segmentClick = true;
            }
            else
            {
                // Without a divide node, a click that is not a split has nothing to attach to.
                if (_divideNodeF == null) return;
                // An end node was reused, so the first click here only builds the table and starts
                // the guide line.
                if (_jointTableF == null)
                {
                    int jointNumber = MFGHelper.GetJointNumber(_design);
                    var tableCreator = new ConnectorTableFigureCreator(_app, $"CS{jointNumber}", _cji.CircuitName, _leftTxts, _rightTxts, _unknownTxts);
                    _jointTableF = tableCreator.GetJointTableFigure();
                    _jointPositionF = tableCreator.GetJointPositionFigure();
                    SetStartRelation(_ghostNf);

                    _segmentClick = true;
                }
                else
                    JointCreator();
            }
        }

        /// <summary>
        /// Commits the joint. It builds a Whpa model parented under the divide node, the table and
        /// position figures on the sheath layer, and connectivity that links the joint marker and
        /// the Whpa in both directions. It then runs everything as one operation and refreshes the
        /// MFG grid.
        /// </summary>
        private void JointCreator()
        {
            string layerName = Enum.GetName(typeof(MfgLayerCategory),MfgLayerCategory.SheathLayer);
            EntityOperationInfo eo = new EntityOperationInfo();

            // The divide node's record is paired with a second record built from it; the second
            // one gains the Whpa child and both are submitted as an update.
            SchmConn beforConn = FindQueries.Schm(_design, _divideNodeF.UniqueName);
            SchmConn beforConn2 = new SchmConn(beforConn);

            // Joins the non-empty branch texts with "/". For texts W1 and W2, the result is
            // "W1/W2".
            string dummy = string.Empty;
            foreach (Triple<List<IFigure>, List<Pair<string, IFigure>>, List<SchmConn>> triple in _cji.branchWireInfos)
            {
                foreach (Pair<string, IFigure> pair in triple.SecondItem)
                {
                    if (!string.IsNullOrEmpty(pair.FirstItem))
                        dummy += dummy.Equals(string.Empty) ? pair.FirstItem : "/" + pair.FirstItem;
                }
            }

            Whpa whpaModel = new Whpa()
            {
                Name = _cji.CircuitName,
                Dummy = dummy,
                Type = (int)EntityType.Whpa,
                OptionExpression = _cji.Option
            };

            eo.CreateModels.Add(whpaModel);

            SchmConn newConn;
            newConn = new SchmConn
            {
                Id = whpaModel.Id,
                Type = (int)EntityType.Whpa
            };

            // The new Whpa record is parented to the divide node, and the node lists it as a
            // child, so the link is kept from both sides.
            newConn.ParentId = beforConn2.Id;

            // The table figure takes the Whpa id and category so the figure and the model resolve
            // to each other.
            _jointTableF.SetBoundBoxes();
            _jointTableF.UniqueName = whpaModel.Id;
            _jointTableF.Category = (int)EntityType.Whpa;
            beforConn2.AddChildId(newConn.Id);

            eo.CreateFigures.Add(new Pair<IFigure, string>(_jointTableF, layerName));

            // Only the first FillCircle child is used. The whole compound is shifted so that
            // circle's centre lands on the divide node's centre.
            foreach (IFigure fig in (_jointPositionF as CompoundFigure).Figures)
            {
                if (fig.Category.Equals((int)FigureCategory.FillCircle))
                {
                    FillCircleFigure fillCircleFigure = fig as FillCircleFigure;
                    // Example: a circle at (10,10) and a node at (40,25) give a move of (30,15).
                    Vector2D v = new Vector2D(_divideNodeF.FitBox.CenterX - fillCircleFigure.CenterX, _divideNodeF.FitBox.CenterY - fillCircleFigure.CenterY);
                    _jointPositionF.Move(v);
                    // The position marker is the joint's own figure (the 010 copy names its category
                    // apart from the table's; no reader tests it, MFGHelper finds it by its Tag).
                    _jointPositionF.Category = (int)EntityType.Joint;
                    _jointPositionF.SetBoundBoxes();
                    break;
                }
            }

            // The joint record takes its id from the position figure, so the figure and its
            // connectivity share one id.
            SchmConn schmCvty;
            schmCvty = new SchmConn
            {
                Id = _jointPositionF.UniqueName,
                Type = (int)EntityType.Joint
            };
            schmCvty.MatchIds.Add(newConn.Id, newConn.Id);//Tube <-> Circuit Parent

            eo.CreateSchemCvties.Add(schmCvty);

            newConn.MatchIds.Add(schmCvty.Id, schmCvty.Id);//Circuit Parent <-> Tube
            eo.CreateSchemCvties.Add(newConn);

            eo.CreateFigures.Add(new Pair<IFigure, string>(_jointPositionF, layerName));

            // The update pair is (old record, changed record), and the tree is refreshed through
            // the attached tree action.
            eo.UpdateSchemCvties.Add(new Pair<ICircuitEntity, ICircuitEntity>(beforConn, beforConn2));
            UpdateTreeAction tAction = new UpdateTreeAction(_design, true, false, false);
            eo.AddedObjectTreeNodeActions.Add(tAction);

            MfgComponentCreation op = new MfgComponentCreation(_design, eo);
            op.Execute();

            // Carries the circuit name and every branch text to the grid update. It is filled only
            // when a circuit name exists and there are branch infos; otherwise it stays as
            // constructed.
            Pair<string, List<string>> jStr = new Pair<string, List<string>>();
            if (!string.IsNullOrEmpty(_cji.CircuitName))
            {
                if(_cji.branchWireInfos.Count > 0)
                {
                    jStr.FirstItem = _cji.CircuitName;
                    jStr.SecondItem = new List<string>();
                    foreach (Triple<List<IFigure>, List<Pair<string, IFigure>>, List<SchmConn>> triple in _cji.branchWireInfos)
                    {
                        if(triple.SecondItem.Count > 0)
                        {
                            foreach (Pair<string,IFigure> a in triple.SecondItem)
                            {
                                jStr.SecondItem.Add(a.FirstItem);
                            }
                        }
                    }
                }
            }
            // The live length grid is stopped before the final map and grid refresh so the preview
            // values are not pushed again afterwards.
            GridUpdateMFG_JointLen.Stop();
            var a1 = ReportQueries.FindWireList<MFGWireData>(_design);
            MFGHelper.UpdateMfgMapAndGrid(_design, 1, false, false, jStr);
            _design.Presentor.View.RestoreSelectionMode();
            _design.Presentor.View.RenderAll();
        }

        /// <summary>
        /// Rebuilds the preview route and the side lists for the current split. It returns false
        /// when the hit segment's end nodes or a base node record cannot be found. For each branch,
        /// the route length is summed as base route + route to the nearer segment end + the nearer
        /// ghost half.
        /// </summary>
        private bool SetMoveBrachFigures()
        {
            // Rebuilt on every call, so values from an earlier split do not linger in the preview
            // or in the table lists.
            _ghostMoveBranchSegFs = new Dictionary<string, SegmentFigure>();

            _rightTxts = new List<string>();
            _leftTxts = new List<string>();
            _unknownTxts = new List<string>();
            string text = string.Empty;

            bool getItMfgLenData = false;
            var startEndNode = MFGHelper.GetStartEndNodeBySegment(_app.ActiveDesign, _hitSegF);
            if (startEndNode == null)
                return false;
            foreach (var triple in _cji.branchWireInfos)
            {
                // A branch with one connectivity record starts from that record. Its base length
                // is RouteLength from that record to itself.
                if (triple.ThirdItem.Count == 1)
                {
                    _baseNodeSchm = FindQueries.Schm(_design, triple.ThirdItem[0].Id);
                    if (_baseNodeSchm == null)
                        return false;
                    IFigure baseNodeF = _nodeLyr.FindFigure(_baseNodeSchm.Id);
                    var startNode = startEndNode.FirstItem;
                    var endNode = startEndNode.SecondItem;
                    var distanceNodeId = string.Empty;
                    List<string> ids = new List<string>();
                    // Example sum: a base length of 0, a route of 30 to the nearer end and a right
                    // label of "55.0" give 85.
                    double lenValue = FindQueries.RouteLength(_design, triple.ThirdItem[0], triple.ThirdItem[0]);
                    double lenValue2 = FindQueries.RouteLength(_design, _baseNodeSchm, startNode);
                    double lenValue3 = FindQueries.RouteLength(_design, _baseNodeSchm, endNode);
                    // Picks the segment end with the shorter route from the base node. On a tie,
                    // the start node is used.
                    if(lenValue2 > lenValue3)
                    {
                        ids = FindQueries.RouteSegments(_design, _baseNodeSchm, endNode);
                        distanceNodeId = endNode.Id;
                        lenValue += lenValue3;
                    }
                    else
                    {
                        ids = FindQueries.RouteSegments(_design, _baseNodeSchm, startNode);
                        distanceNodeId = startNode.Id;
                        lenValue += lenValue2;
                    }
                    // Chooses the ghost half whose midpoint lies nearer the chosen end node, and
                    // adds that half's label value.
                    IFigure farNodeF = _nodeLyr.FindFigure(distanceNodeId);
                    PointD m = new PointD(farNodeF.FitBox.CenterX, farNodeF.FitBox.CenterY);
                    PointD n = new PointD(GeometryUtil.GetCenterPoint(_ghostLf));

                    PointD leftPoint = new PointD(GeometryUtil.GetCenterPoint(_ghostRf));
                    double distance = GeometryUtil.GetDistance(m, n);
                    double distance2 = GeometryUtil.GetDistance(m, leftPoint);
                    if(distance > distance2)
                    {
                        _virtualSegF = _ghostRf;
                        lenValue += Convert.ToDouble(_lenBftR.Text);
                    }
                    else
                    {
                        _virtualSegF = _ghostLf;
                        lenValue += Convert.ToDouble(_lenBftL.Text);
                    }

                    // Route segments missing from the segment layer are skipped.
                    foreach (string str in ids)
                    {
                        IFigure figF = _segLyr.FindFigure(str);
                        if(figF != null)
                        {
                            if (!_ghostMoveBranchSegFs.ContainsKey(str))
                                _ghostMoveBranchSegFs.Add(str, figF as SegmentFigure);
                        }
                    }

                    if (!_ghostMoveBranchSegFs.ContainsKey(_virtualSegF.UniqueName))
                        _ghostMoveBranchSegFs.Add(_virtualSegF.UniqueName, _virtualSegF);

                    // Branch segments are added last, so a route segment with the same name keeps
                    // its earlier entry.
                    foreach (SegmentFigure branchWirelF in _ghostBranchSegFs)
                    {
                        if (!_ghostMoveBranchSegFs.ContainsKey(branchWirelF.UniqueName))
                            _ghostMoveBranchSegFs.Add(branchWirelF.UniqueName, branchWirelF);
                    }
                    // The side is taken from the angle between the ghost node and the base node.
                    // Exactly 90 or 270 is treated as vertical and split by Y; any other angle is
                    // split by X.
                    double angle = GeometryUtil.GetAngle(new PointD(_ghostNf.CenterX, _ghostNf.CenterY), new PointD(baseNodeF.FitBox.CenterX, baseNodeF.FitBox.CenterY));
                    foreach (Pair<string, IFigure> kvp in triple.SecondItem)
                    {
                        text = kvp.FirstItem;
                        if (!string.IsNullOrEmpty(text))
                        {
                            // Vertical case: a base node with greater Y goes to the right list,
                            // and any other goes to the left.
                            if (angle == 90.0 || angle == 270.0)
                            {
                                if (baseNodeF.FitBox.CenterY > _ghostNf.CenterY)
                                {
                                    if (!_rightTxts.Contains(text))
                                        _rightTxts.Add(text);
                                }
                                else
                                {
                                    if (!_leftTxts.Contains(text))
                                        _leftTxts.Add(text);
                                }
                            }
                            else
                            {
                                // Other angles: a base node with smaller X goes to the left list,
                                // and any other goes to the right. Equal X counts as right.
                                if (baseNodeF.FitBox.CenterX < _ghostNf.CenterX)
                                {
                                    if (!_leftTxts.Contains(text))
                                        _leftTxts.Add(text);
                                }
                                else
                                {
                                    if (!_rightTxts.Contains(text))
                                        _rightTxts.Add(text);
                                }
                            }
                            // The map records the string form of the summed length. The refresh
                            // flag is set only for a new text or a changed value.
                            if (!_rtLenMap.ContainsKey(text))
                            {
                                _rtLenMap.Add(text, lenValue.ToString());
                                getItMfgLenData = true;
                            }
                            else
                            {
                                if (!_rtLenMap[text].Equals(lenValue.ToString()))
                                {
                                    _rtLenMap[text] = lenValue.ToString();
                                    getItMfgLenData = true;
                                }
                            }
                        }
                    }
                }
                else if(triple.ThirdItem.Count == 2)
                {
                    // With two records, one shared id means that node is the base. Otherwise the
                    // one listed in the main wire's ids is used, and failing that the second. The
                    // base length is the route between the two records.
                    if (triple.ThirdItem[0].Id.Equals(triple.ThirdItem[1].Id))
                    {
                        _baseNodeSchm = FindQueries.Schm(_design, triple.ThirdItem[0].Id);
                    }
                    else
                    {
                        if (_cji.mainWireInfo.ThirdItem.Contains(triple.ThirdItem[0].Id))
                            _baseNodeSchm = triple.ThirdItem[0];
                        else
                            _baseNodeSchm = triple.ThirdItem[1];
                    }
                    if (_baseNodeSchm == null)
                        return false;
                    IFigure baseNodeF = _nodeLyr.FindFigure(_baseNodeSchm.Id);
                    var startNode = startEndNode.FirstItem;
                    var endNode = startEndNode.SecondItem;
                    var distanceNodeId = string.Empty;
                    List<string> ids = new List<string>();
                    double lenValue = FindQueries.RouteLength(_design, triple.ThirdItem[0], triple.ThirdItem[1]);
                    double lenValue2 = FindQueries.RouteLength(_design, _baseNodeSchm, startNode);
                    double lenValue3 = FindQueries.RouteLength(_design, _baseNodeSchm, endNode);
                    if (lenValue2 > lenValue3)
                    {
                        ids = FindQueries.RouteSegments(_design, _baseNodeSchm, endNode);
                        distanceNodeId = endNode.Id;
                        lenValue += lenValue3;
                    }
                    else
                    {
                        ids = FindQueries.RouteSegments(_design, _baseNodeSchm, startNode);
                        distanceNodeId = startNode.Id;
                        lenValue += lenValue2;
                    }
                    IFigure farNodeF = _nodeLyr.FindFigure(distanceNodeId);
                    PointD m = new PointD(farNodeF.FitBox.CenterX, farNodeF.FitBox.CenterY);
                    PointD n = new PointD(GeometryUtil.GetCenterPoint(_ghostLf));

                    PointD leftPoint = new PointD(GeometryUtil.GetCenterPoint(_ghostRf));
                    double distance = GeometryUtil.GetDistance(m, n);
                    double distance2 = GeometryUtil.GetDistance(m, leftPoint);
                    if (distance > distance2)
                    {
                        _virtualSegF = _ghostRf;
                        lenValue += Convert.ToDouble(_lenBftR.Text);
                    }
                    else
                    {
                        _virtualSegF = _ghostLf;
                        lenValue += Convert.ToDouble(_lenBftL.Text);
                    }

                    foreach (string str in ids)
                    {
                        IFigure figF = _segLyr.FindFigure(str);
                        if (figF != null)
                        {
                            if (!_ghostMoveBranchSegFs.ContainsKey(str))
                                _ghostMoveBranchSegFs.Add(str, figF as SegmentFigure);
                        }
                    }

                    if (!_ghostMoveBranchSegFs.ContainsKey(_virtualSegF.UniqueName))
                        _ghostMoveBranchSegFs.Add(_virtualSegF.UniqueName, _virtualSegF);

                    foreach (SegmentFigure branchWirelF in _ghostBranchSegFs)
                    {
                        if (!_ghostMoveBranchSegFs.ContainsKey(branchWirelF.UniqueName))
                            _ghostMoveBranchSegFs.Add(branchWirelF.UniqueName, branchWirelF);
                    }
                    double angle = GeometryUtil.GetAngle(new PointD(_ghostNf.CenterX, _ghostNf.CenterY), new PointD(baseNodeF.FitBox.CenterX, baseNodeF.FitBox.CenterY));
                    foreach (Pair<string, IFigure> kvp in triple.SecondItem)
                    {
                        text = kvp.FirstItem;
                        if (!string.IsNullOrEmpty(text))
                        {
                            if (angle == 90.0 || angle == 270.0)
                            {
                                if (baseNodeF.FitBox.CenterY > _ghostNf.CenterY)
                                {
                                    if (!_rightTxts.Contains(text))
                                        _rightTxts.Add(text);
                                }
                                else
                                {
                                    if (!_leftTxts.Contains(text))
                                        _leftTxts.Add(text);
                                }
                            }
                            else
                            {
                                if (baseNodeF.FitBox.CenterX < _ghostNf.CenterX)
                                {
                                    if (!_leftTxts.Contains(text))
                                        _leftTxts.Add(text);
                                }
                                else
                                {
                                    if (!_rightTxts.Contains(text))
                                        _rightTxts.Add(text);
                                }
                            }
                            if (!_rtLenMap.ContainsKey(text))
                            {
                                _rtLenMap.Add(text, lenValue.ToString());
                                getItMfgLenData = true;
                            }
                            else
                            {
                                if (!_rtLenMap[text].Equals(lenValue.ToString()))
                                {
                                    _rtLenMap[text] = lenValue.ToString();
                                    getItMfgLenData = true;
                                }
                            }
                        }
                    }
                }
                else
                {
                    // Branches with no record or more than two records only add their non-empty
                    // texts to the unknown list and take no part in the lengths.
                    if (triple.SecondItem.Count != 0)
                    {
                        foreach (Pair<string, IFigure> kvp in triple.SecondItem)
                        {
                            if (string.IsNullOrEmpty(kvp.FirstItem)) continue;
                            if (!_unknownTxts.Contains(kvp.FirstItem))
                                _unknownTxts.Add(kvp.FirstItem);
                        }
                    }
                }
            }
            // The grid gets the whole map, but only when at least one entry changed during this
            // call.
            if (getItMfgLenData)
                GridUpdateMFG_JointLen.Change(_rtLenMap, true);

            // Reaching here means all branches were handled, so the split is offered for
            // insertion.
            return true;
        }

        /// <summary>
        /// Runs after SplitText on each move. It resets the grid to stored lengths when no split is
        /// shown, drags the table once it exists, and requests a dynamic redraw.
        /// </summary>
        private void CanMove(MouseEventArgs e)
        {
            // With no split under the cursor and no table yet, each branch text gets its stored
            // MFG wire length back, undoing the preview values SetMoveBrachFigures wrote.
            if (!_canInsertNode && _jointTableF == null)
            {
                string key = string.Empty;
                string value = string.Empty;

                bool getItMfgLenData = false;
                foreach (var triple in _cji.branchWireInfos)
                {
                    foreach (Pair<string, IFigure> kvp in triple.SecondItem)
                    {
                        key = kvp.FirstItem;
                        if (!string.IsNullOrEmpty(key))
                        {
                            value = SubExClass.MfgWireData(_app.ActiveDesign, key).Len;
                            if (!_rtLenMap.ContainsKey(key))
                            {
                                _rtLenMap.Add(key, value);
                                getItMfgLenData = true;
                            }
                            else
                            {
                                if (!_rtLenMap[key].Equals(value))
                                {
                                    _rtLenMap[key] = value;
                                    getItMfgLenData = true;
                                }
                            }
                        }
                    }
                }
                if (getItMfgLenData)
                    GridUpdateMFG_JointLen.Change(_rtLenMap, true);
            }

            if (_jointTableF != null)
            {
                AppHelper.SetPoint(_design, e.Location, ref _movePoint);
                // Moves the table so its centre sits on the cursor's CAD point.
                Vector2D vector2D = new Vector2D(_movePoint.X - _jointTableF.FitBox.CenterX, _movePoint.Y - _jointTableF.FitBox.CenterY);
                _jointTableF.Move(vector2D);
                // The guide line's end follows the table centre, while its start stays at the
                // ghost node.
                if (CanShowGuideLine)
                {
                    _guideSegment.X2 = _jointTableF.FitBox.CenterX;
                    _guideSegment.Y2 = _jointTableF.FitBox.CenterY;
                }
            }

            // Redraw runs through the dynamic view update, so ghosts, table and guide line appear
            // without a full render.
            _design.Presentor.View.UpdateDynamicView();
        }
    }
}
