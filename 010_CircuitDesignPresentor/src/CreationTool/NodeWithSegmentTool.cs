/*
 * Interactive tool that draws harness segments from node to node in the circuit design view. While
 * no start point is picked, a click on an existing segment instead inserts a node that splits it.
 * Mouse moves rebuild a ghost segment snapped to whole-unit lengths and unit angles, plus a length
 * label. Clicks advance the base class's click counter, and its value selects the phase: negative
 * is idle, zero places the start point, positive places the end point. An end-phase click hands
 * the ghost to NodeWithSegmentCreator, runs the result as a composite action and chains the next
 * segment from the creator's next start point.
 */
using CircuitDesignPackage;
using CircuitDesignPackage.Connectivity;
using CircuitDesignPackage.Document;
using CircuitDesignPackage.Entity.MFG;
using CircuitDesignPresentor.Collision;
using CircuitDesignPresentor.CreationTool.MFG;
using LocalizationPackage;
using ZenbeNex;
using ZenbeNex.Controller;
using ZenbeNex.Kernel;
using ZenbeNex.Util;
using ZenbeNex.View;
using Lemonade.Mathmatics;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;
using CircuitDesignPresentor.Edit;
using CircuitDesignPresentor.Etc;
using Lemonade;

namespace CircuitDesignPresentor.CreationTool
{
    /// <summary>
    /// The base class supplies _clickCounter, _startPoint, _endPoint, _ghostPen, _brush and the
    /// Init/Increase counter calls; CanDraw and the CanSet/CanCreate properties below only read
    /// that counter.
    /// </summary>
    public class NodeWithSegmentTool : CreateHarnessTool, IController
    {
        /// <summary>
        /// Grid step for every drawn or split length; ProperMfgSegment also checks preview lengths
        /// against it.
        /// </summary>
        private const double OneStepLength = 1;
        /// <summary>
        /// Last cursor position in CAD coordinates, written by OnMouseMove and by Split and read
        /// again by the node hit test in OnMouseDown.
        /// </summary>
        private PointD _movePoint;
        /// <summary>
        /// Node figures at the ghost's two ends, handed to the creator; if both are set and equal,
        /// CanCreateSegment blocks creation.
        /// </summary>
        private IFigure _fromNodeFigure;
        private IFigure _toNodeFigure;
        /// <summary>
        /// Preview segment: X1/Y1 is the current start and X2/Y2 follows the snapped cursor, and
        /// these coordinates are what the creator receives.
        /// </summary>
        private readonly SegmentFigure _ghostSegment;
        /// <summary>
        /// Reference line for parallel snapping, copied from the last created ghost or, before any
        /// creation, from the single segment attached to the start node.
        /// </summary>
        private LineSegment _parallelLs;
        /// <summary>
        /// Scratch line rebuilt on each mouse move; the Ctrl branch of SetNodeFigureAndSegmentPoint
        /// reuses whatever the last move left here.
        /// </summary>
        private LineSegment _tempLs;
        private readonly double _checkNodeRadius;
        private bool _isActual;
        private bool _isInputLength;
        /// <summary>
        /// Also raised by SetInitParallelRefLine, so a reference taken from an existing segment
        /// enables the Ctrl-parallel branch too.
        /// </summary>
        private int _segmentCreationCount = 0;
        /// <summary>
        /// Snapped preview length, compared with a node's distance to decide whether a click lands
        /// on that node, and truncated when the segment ends on a node.
        /// </summary>
        private double _length = 0;
        private BackFillTextFigure _lenBFF;
        private MFGNodeCollisionChecker _dcc;
        private List<NoteGraphics> _ngs;
        private List<IFigure> _hitNodes = new List<IFigure>();
        /// <summary>
        /// Node under the cursor or the node just inserted; null when there is none.
        /// </summary>
        private IFigure _hitNode = null;
        /// <summary>
        /// Parallel-lock state: a value of 0 forces the preview parallel to _parallelLs in
        /// OnMouseMove, and Shift presses and node clicks change it.
        /// </summary>
        private int _shiftCnt = -1;

        private Pen _hilightPen_target;
        private Pen _hilightPen_nodes;

        /// <summary>
        /// Circle markers, four node radii wide, drawn over existing and newly created nodes so
        /// snap targets stand out.
        /// </summary>
        private List<IFigure> _ghodtNodeFs = new List<IFigure>();

        #region Insert Node
        /// <summary>
        /// Result of the last Split run during a mouse move; it gates click insertion and the
        /// insertion preview.
        /// </summary>
        private bool _canInsertNode = false;
        /// <summary>
        /// Lengths of the pending split: the left one is measured from the segment's first point
        /// and snapped, the right one is the bundle's stored length minus the left.
        /// </summary>
        private double _lLen = 0.0;
        private double _rLen = 0.0;
        /// <summary>
        /// Where the inserted node goes, _lLen along the segment from its first point.
        /// </summary>
        private PointD _intervalPoint = new PointD(0, 0);
        private CircleFigure _ghostNf;
        private SegmentFigure _ghostLf = new SegmentFigure(0, 0, 0, 0);
        private SegmentFigure _ghostRf = new SegmentFigure(0, 0, 0, 0);
        private BackFillTextFigure _lenBftL;
        private BackFillTextFigure _lenBftR;
        private List<IFigure> _hitSegments = new List<IFigure>();
        #endregion

        #region Split
        /// <summary>
        /// Segment hit tester used only by Split.
        /// </summary>
        private DefaultCollisionChecker _dcc_segment;
        #endregion

        /// <summary>
        /// Creates fresh preview figures and collision checkers and puts a marker on every figure
        /// already on the node layer.
        /// </summary>
        public NodeWithSegmentTool(ICircuitDesign design, bool isActual, bool isInputLength)
            : base(design)
        {
            _movePoint = new PointD(0, 0);
            _ghostSegment = new SegmentFigure(new PointD(0, 0), new PointD(0, 0));
            _checkNodeRadius = AppHelper.GetNodeRadius(design) * 1.2f;
            _isActual = isActual;
            _isInputLength = isInputLength;
            _dcc = new MFGNodeCollisionChecker(design);
            _parallelLs = new LineSegment(0, 0, 0, 0);
            _tempLs = new LineSegment(0, 0, 0, 0);
            // Note graphics for the harness-creation command; Redraw paints them first.
            _ngs = NoteCreator.Create(_design.Project.Setting, MenuStrings.COMMAND_CreateHarness, false);
            SetPen();
            CreateGhostNodeFigures();
            _dcc_segment = new DefaultCollisionChecker(design, -6999);
            // Insertion-preview node circle, six node radii wide, recentred by each successful
            // Split.
            _ghostNf = new CircleFigure(0, 0, AppHelper.GetNodeRadius(design) * 6);
        }
        /// <summary>
        /// Checks whether the point lies on a segment that may be divided and, if so, fills the
        /// insertion preview: both ghost halves, the node circle and two length labels. Returns
        /// false for no hit, a hit that is not a line, a connection without exactly two match ids,
        /// a segment held by a selection controller, or a split leaving either side under 0.001.
        /// </summary>
        private bool Split(System.Drawing.Point point)
        {
            _hitSegments = _dcc_segment.Execute(point);
            if (_hitSegments == null || _hitSegments.Count == 0) return false;
            ILineSegment pickedLs = _hitSegments[0] as ILineSegment;
            if (pickedLs == null) return false;

            // 커넥터 노드를 선택했으면 불가능함
            SchmConn pickedSchmConn = FindQueries.Schm(_design, _hitSegments[0]);
            if (pickedSchmConn.MatchIds.Count != 2) return false;

            // A segment that already has a figure controller in the selection service is being
            // edited, so it is not split.
            if (_design.Presentor.SelectionService.FigureControllers.ContainsKey(_hitSegments[0].UniqueName)) return false;

            // The point is projected onto the segment with tolerance 1e-8 to get the split
            // position.
            ViewUtil.ConvertToCadCoord(_design.Presentor.View, point, ref _movePoint);
            PointD splitPoint = GeometryUtil.ClosestPointOnLineSegment(_movePoint.X, _movePoint.Y, pickedLs.X1, pickedLs.Y1, pickedLs.X2, pickedLs.Y2, 1e-8);

            _lLen = GeometryUtil.GetDistance(splitPoint.X, splitPoint.Y, pickedLs.X1, pickedLs.Y1);
            // Only the left length is snapped. Example: segment (0,0)-(10,0) with bundle length 10
            // and a click projecting to (3.4,0); if SnapToGrid yields 3, _rLen is 7 and the node
            // lands at (3,0).
            _lLen = GeometryUtil.SnapToGrid(_lLen, OneStepLength);

            WhtBundle whtBundle = _design.CDocument.EntityMgr.Find<WhtBundle>(_hitSegments[0].UniqueName);
            // The right side comes from the bundle's stored Length rather than the drawn geometry,
            // so the two lengths always sum to the bundle length.
            _rLen = whtBundle.Length - _lLen;

            double zero = 0.001;
            if (_lLen < zero || _rLen < zero) return false;

            // Using the unit direction from the first point places the node exactly _lLen along
            // the segment, so the snapped length and the node position agree.
            Vector2D mv = new Vector2D(splitPoint.X - pickedLs.X1, splitPoint.Y - pickedLs.Y1);
            mv.ToNormalize();

            _intervalPoint.X = pickedLs.X1 + _lLen * mv.X;
            _intervalPoint.Y = pickedLs.Y1 + _lLen * mv.Y;

            _ghostLf.X1 = pickedLs.X1;
            _ghostLf.Y1 = pickedLs.Y1;
            _ghostLf.X2 = _intervalPoint.X;
            _ghostLf.Y2 = _intervalPoint.Y;

            _ghostRf.X1 = _intervalPoint.X;
            _ghostRf.Y1 = _intervalPoint.Y;
            _ghostRf.X2 = pickedLs.X2;
            _ghostRf.Y2 = pickedLs.Y2;

            _ghostNf.CenterX = _intervalPoint.X;
            _ghostNf.CenterY = _intervalPoint.Y;

            // Both labels are rebuilt on every successful call, each at the middle of its own
            // half.
            _lenBftL = CreateLenText(_lLen, mv, _ghostLf);
            _lenBftR = CreateLenText(_rLen, mv, _ghostRf);

            return true;
        }
        /// <summary>
        /// Builds a label showing len to one decimal and measures its text box in the current view.
        /// It then moves the label so the box centre sits len/2 along v from the segment's first
        /// point; for example, len 3, v (1,0) and start (2,0) put the centre at (3.5,0).
        /// </summary>
        private BackFillTextFigure CreateLenText(double len, Vector2D v, ILineSegment ls)
        {
            IView view = _design.Presentor.View;
            var bff = new BackFillTextFigure(len.ToString("0.0"), new PointD(0, 0), 7, view.SurfaceColor);
            var bb = FigureItemUtil.GetTextBoundBox(bff, view.ViewHandler);

            bff.SetBoundBoxes(bb);
            Vector2D mv = new Vector2D(ls.X1 + (len * 0.5f * v.X) - bb.CenterX, ls.Y1 + (len * 0.5f * v.Y) - bb.CenterY);
            bff.Move(mv);
            bff.Tag = "SegmentLength";
            return bff;
        }
        /// <summary>
        /// Fetches two named pens and styles both as semi-transparent red with round caps: width 10
        /// for the node under the cursor and width 3 for the node markers.
        /// </summary>
        private void SetPen()
        {
            _hilightPen_target = GraphicsFactory.GetPen("HilightPen_target");
            _hilightPen_target.Color = Color.FromArgb(200, Color.Red);
            _hilightPen_target.Width = 10;
            _hilightPen_target.StartCap = System.Drawing.Drawing2D.LineCap.Round;
            _hilightPen_target.EndCap = System.Drawing.Drawing2D.LineCap.Round;

            _hilightPen_nodes = GraphicsFactory.GetPen("HilightPen_nodes");
            _hilightPen_nodes.Color = Color.FromArgb(200, Color.Red);
            _hilightPen_nodes.Width = 3;
            _hilightPen_nodes.StartCap = System.Drawing.Drawing2D.LineCap.Round;
            _hilightPen_nodes.EndCap = System.Drawing.Drawing2D.LineCap.Round;
        }
        /// <summary>
        /// Seeds the markers from the node layer once; nodes created later get markers through
        /// AddGhostNode.
        /// </summary>
        private void CreateGhostNodeFigures()
        {
            ILayer _layer = AppHelper.GetLayer(_design, MfgLayerCategory.Node);

            foreach (IFigure f in _layer.Figures)
            {
                AddGhostNode(new PointD(f.FitBox.CenterX, f.FitBox.CenterY));
            }
        }
        private void AddGhostNode(PointD pt)
        {
            CircleFigure cf_ = new CircleFigure(pt, AppHelper.GetNodeRadius(_design) * 4);
            cf_.SetBoundBoxes();
            _ghodtNodeFs.Add(cf_);
        }


        /// <summary>
        /// Split And NodeWithSegmentTool
        /// </summary>
        public NodeWithSegmentTool(ICircuitDesign design, bool isActual, bool isInputLength, IFigure colNodeF)
            : this(design, isActual, isInputLength)
        {
            // Anchors the tool on colNodeF: the ghost collapses onto its centre, which also
            // becomes the start point and the from-node, so drawing continues from that node.
            _ghostSegment.X1 = colNodeF.FitBox.CenterX;
            _ghostSegment.Y1 = colNodeF.FitBox.CenterY;
            _ghostSegment.X2 = colNodeF.FitBox.CenterX;
            _ghostSegment.Y2 = colNodeF.FitBox.CenterY;
            _startPoint.X = colNodeF.FitBox.CenterX;
            _startPoint.Y = colNodeF.FitBox.CenterY;
            _fromNodeFigure = colNodeF;

            //이전 Node Insert 작업 이후 스타트 점 세팅
            IncreaseClickCounter();
        }

        #region Mouse & Keyboard Process

        /// <summary>
        /// Nothing happens on release; all picking is done in OnMouseDown.
        /// </summary>
        public void OnMouseUp(MouseEventArgs e)
        {
            ;
        }

        /// <summary>
        /// A left click runs an optional node insertion while idle, then picks a node and places
        /// the start or end point, then either creates and chains a segment or restarts the start
        /// phase. A right click restores the view's selection mode and rerenders before the
        /// left-button check returns.
        /// </summary>
        public void OnMouseDown(MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Right)
            {
                _design.Presentor.View.RestoreSelectionMode();
                _design.Presentor.View.RenderAll(true);
            }

            if (e.Button != MouseButtons.Left) return;

            #region NodeInsert Action

            // Insertion needs an idle counter, no node under the cursor and a divisible segment
            // from the last move; Split runs again with the click point so the lengths match the
            // click.
            if (_canInsertNode && _clickCounter < 0 && _hitNode == null)
            {
                bool isSplit = Split(e.Location);
                if (isSplit)
                {
                    var insertor = new Create.MFG.InsertNodeCreator(_design, _hitSegments[0].UniqueName, _lLen, _rLen, _intervalPoint);
                    EntityOperationInfo opInfo = insertor.Operate();
                    // A null result from InsertNodeCreator ends the click before the counter
                    // changes.
                    if (opInfo == null)
                        return;

                    CompositeAction.CircuitComponentCreation creation = new CompositeAction.CircuitComponentCreation(_design, opInfo);
                    creation.Execute();

                    AddGhostNode(_intervalPoint);

                    _design.Presentor.View.RenderAll(true);
                    // The inserted node is picked out by its layer category and becomes _hitNode,
                    // so the steps below use it as the start of the next segment.
                    foreach (var item in opInfo.CreateFigures)
                    {
                        if (item.SecondItem != MfgLayerCategory.Node.ToString())
                            continue;
                        _hitNode = item.FirstItem;
                        break;
                    }

                    // Resetting to 0 turns on parallel locking for the segment that starts at the
                    // new node.
                    _shiftCnt = 0;
                }
            }
            #endregion

            IncreaseClickCounter();
            SetNodeFigureAndSegmentPoint(e.Location);
            // This hit test uses _movePoint, the position from the last mouse move or Split, not
            // e.Location; a hit raises _shiftCnt by one, so 0 becomes 1 and the parallel lock goes
            // off.
            _hitNode = _dcc.Execute(_movePoint);
            if (_hitNode != null)
                _shiftCnt++;

            // In the start phase the ghost collapses onto the start point, so nothing visible is
            // drawn until the cursor moves.
            if (CanSetStartPoint)
            {
                _ghostSegment.X1 = _startPoint.X;
                _ghostSegment.Y1 = _startPoint.Y;
                _ghostSegment.X2 = _startPoint.X;
                _ghostSegment.Y2 = _startPoint.Y;
            }

            if (CanCreateSegment)
            {
                // The ghost is copied before creation to serve as the parallel reference for the
                // next segment.
                _parallelLs = new LineSegment(_ghostSegment);
                bool isCreate = CreateNodeSegment();

                // On success the counter is reset and advanced once, and the new start is the
                // ghost's start, which CreateNodeSegment moved to the creator's next start point;
                // segments chain without another start click.
                if (isCreate)
                {
                    _segmentCreationCount++;
                    InitClickCounter();
                    IncreaseClickCounter();
                    _startPoint.X = _ghostSegment.X1;
                    _startPoint.Y = _ghostSegment.Y1;
                    _endPoint.X = _startPoint.X;
                    _endPoint.Y = _startPoint.Y;
                    _ghostSegment.X2 = _endPoint.X;
                    _ghostSegment.Y2 = _endPoint.Y;
                    _design.Presentor.View.RenderAll(false);
                    return;
                }
            }

            // Reached in the end phase only when creation was skipped or failed; the state is
            // cleared and this click becomes a new start point.
            if (CanSetEndPoint)
            {
                InitClickCounter();
                Initialize();
                IncreaseClickCounter();

                SetNodeFigureAndSegmentPoint(e.Location);
                if (CanSetStartPoint)
                {
                    _ghostSegment.X1 = _endPoint.X;
                    _ghostSegment.Y1 = _endPoint.Y;
                    _ghostSegment.X2 = _endPoint.X;
                    _ghostSegment.Y2 = _endPoint.Y;
                }
                _design.Presentor.View.RenderAll(false);
            }

        }
        /// <summary>
        /// Builds the creator for the ghost. With a node under the cursor, the ghost end snaps to
        /// that node's centre, the node id is passed and the length is truncated (12.7 becomes 12).
        /// Otherwise the drawn length is used and the input-length flag comes from the constructor.
        /// </summary>
        private IOperation Operator()
        {
            var fromNodeInfo = new Pair<PointD, IFigure>(new PointD(_ghostSegment.X1, _ghostSegment.Y1), _fromNodeFigure);
            var toNodeInfo = new Pair<PointD, IFigure>(new PointD(_ghostSegment.X2, _ghostSegment.Y2), _toNodeFigure);

            string hitNodeId = string.Empty;
            if (_hitNode != null)
            {
                _toNodeFigure = _hitNode;
                _ghostSegment.X2 = _toNodeFigure.FitBox.CenterX;
                _ghostSegment.Y2 = _toNodeFigure.FitBox.CenterY;
                hitNodeId = _hitNode.UniqueName;
                toNodeInfo.SecondItem = _hitNode;
                _length = Math.Truncate(_length);
                return new Create.MFG.NodeWithSegmentCreator(_design, _ghostSegment, fromNodeInfo, toNodeInfo, false,
                                                        true, _isActual, _length, true, "", hitNodeId, true);
            }
            else
                return new Create.MFG.NodeWithSegmentCreator(_design, _ghostSegment, fromNodeInfo, toNodeInfo, false,
                                    _isInputLength, _isActual, _length, false, "", "", false);
        }
        /// <summary>
        /// A null operation result restores selection mode and returns false, so OnMouseDown falls
        /// back to a new start point. On success the creation runs as one composite action, and the
        /// creator's next start point and node become the ghost's start and from-node, with a
        /// marker added there.
        /// </summary>
        private bool CreateNodeSegment()
        {
            IOperation creationInfo = Operator();
            EntityOperationInfo opInfo = creationInfo.Operate();
            if (opInfo == null)
            {
                _design.Presentor.View.RestoreSelectionMode();
                _design.Presentor.View.RenderAll(true);
                return false;
            }
            else
            {
                CompositeAction.CircuitComponentCreation creation = new CompositeAction.CircuitComponentCreation(_design, opInfo);
                creation.Execute();
                Create.MFG.NodeWithSegmentCreator _creator = creationInfo as Create.MFG.NodeWithSegmentCreator;
                if (_creator != null)
                {
                    _ghostSegment.X1 = _creator.NextStartX;
                    _ghostSegment.Y1 = _creator.NextStartY;
                    _fromNodeFigure = _creator.NextStartCollisionNode;
                    _toNodeFigure = null;

                    AddGhostNode(new PointD(_creator.NextStartX, _creator.NextStartY));
                }

                _design.Presentor.View.RenderAll(true);
                return true;
            }
        }

        public void OnMouseDoubleDown(MouseEventArgs e)
        {

        }

        /// <summary>
        /// Refreshes the hit node and, while idle, the insertion preview. Once a start exists it
        /// rebuilds the ghost from start to cursor with angle snapping, an optional parallel lock,
        /// a validity check and unit-length fitting, then remakes the length label and the auto-ray
        /// guide.
        /// </summary>
        public void OnMouseMove(MouseEventArgs e)
        {
            ViewUtil.ConvertToCadCoord(_design.Presentor.View, e.Location, ref _movePoint);
            _hitNode = _dcc.Execute(_movePoint);

            // The insertion preview is recomputed only while idle and off nodes; otherwise
            // _canInsertNode keeps its last value, which is why Redraw and OnMouseDown test the
            // same conditions again.
            if (_clickCounter < 0 && _hitNode == null)
            {
                _canInsertNode = Split(e.Location);
                _design.Presentor.View.UpdateDynamicView();
            }

            if (CanDraw)
            {
                _tempLs.X1 = _ghostSegment.X1;
                _tempLs.Y1 = _ghostSegment.Y1;
                _tempLs.X2 = _movePoint.X;
                _tempLs.Y2 = _movePoint.Y;

                RotateParameter orgRp = new RotateParameter();
                // The end is first snapped to a unit rotation angle around the start.
                RotateParameter rp = GeometryUtil.GetUnitRotateAngleParam(_tempLs.X1, _tempLs.Y1, _tempLs.X2, _tempLs.Y2);
                _tempLs.X2 = rp.LocationX;
                _tempLs.Y2 = rp.LocationY;

                // With _shiftCnt at 0 the end is projected to run parallel to _parallelLs; a
                // zero-length projection falls back to the angle-snapped end.
                if (_shiftCnt == 0)
                {
                    PointD pt = EditHelper.ParallelPoint(_parallelLs, _tempLs, false);
                    _tempLs.X2 = pt.X;
                    _tempLs.Y2 = pt.Y;

                    if (_tempLs.Length == 0)
                    {
                        _tempLs.X2 = rp.LocationX;
                        _tempLs.Y2 = rp.LocationY;
                    }
                }

                // A length that fails the check returns before the ghost changes and without
                // UpdateDynamicView, so the previous preview stays on screen.
                if (!EditHelper.ProperMfgSegment(_tempLs.Length, OneStepLength))
                    return;

                EditHelper.SetLine(_tempLs, _ghostSegment);

                // Fitting the end to whole OneStepLength units makes _length the value later sent
                // to the creator.
                PointD ep = EditHelper.FitToUnitLengthPoint(_ghostSegment, OneStepLength, false);
                _ghostSegment.X2 = ep.X;
                _ghostSegment.Y2 = ep.Y;
                _length = _ghostSegment.Length;
                Vector2D slope = EditHelper.Slope(_ghostSegment);
                IView view = _design.Presentor.View;
                // A new label is made on every accepted move and centred on the ghost through
                // ToLineCenterMv.
                _lenBFF = new BackFillTextFigure(_length.ToString("0.0"), new PointD(0, 0), 3.5, view.SurfaceColor);
                var bb = FigureItemUtil.GetTextBoundBox(_lenBFF, view.ViewHandler);
                _lenBFF.SetBoundBoxes(bb);
                Vector2D mv = EditHelper.ToLineCenterMv(_ghostSegment, bb, _length);
                _lenBFF.Move(mv);
                _lenBFF.Tag = "SegmentLength";

                // The auto-ray guide follows the ghost end while drawing and the raw cursor
                // otherwise.
                AutoRayActor_MFG.Do(new PointFigure(_ghostSegment.X2, _ghostSegment.Y2), false);
            }
            else
            {
                AutoRayActor_MFG.Do(new PointFigure(_movePoint.X, _movePoint.Y), false);
            }
            _design.Presentor.View.UpdateDynamicView();
        }
        /// <summary>
        /// Each Shift key-down cycles _shiftCnt: -1 goes to 0 (lock on), and 0 goes to 1, which is
        /// reset to -1 (lock off), so repeated presses toggle the parallel lock.
        /// </summary>
        public void OnKeyDown(KeyEventArgs e)
        {
            if (e.KeyCode == Keys.ShiftKey)
            {
                _shiftCnt++;
                if (_shiftCnt > 0)
                    _shiftCnt = -1;
            }
        }

        #endregion

        public void Update()
        {
            ;
        }

        #region Redraw
        /// <summary>
        /// special figure ondraw
        /// </summary>
        public void Redraw(Graphics graphics)
        {
            // Items are painted in order: notes, insertion preview, hit node, ghost, length label,
            // node markers and the auto-ray guide, so later items cover earlier ones.
            EditHelper.DrawNoteGraphics(graphics, _ngs);
            // These are the same conditions as OnMouseDown's insertion branch, so the preview
            // shows exactly when a click would insert.
            if (_canInsertNode && _clickCounter < 0 && _hitNode == null)
            {
                var vh = _design.Presentor.View.ViewHandler;
                var color = _ghostPen.Color;
                _ghostLf.HighlightDraw(graphics, vh, _ghostPen, null);
                _ghostRf.HighlightDraw(graphics, vh, _ghostPen, null);
                // The shared ghost pen is recoloured only for the node circle and restored at
                // once, so the labels and later ghost drawing keep the original colour.
                _ghostPen.Color = Color.YellowGreen;
                _ghostNf.HighlightDraw(graphics, vh, _ghostPen, null);
                _ghostPen.Color = color;
                if (_lenBftL != null) _lenBftL.HighlightDraw(graphics, vh, _ghostPen, Brushes.Magenta);
                if (_lenBftR != null) _lenBftR.HighlightDraw(graphics, vh, _ghostPen, Brushes.Magenta);
            }

            if (_hitNode != null)
                _hitNode.HighlightDraw(graphics, _design.Presentor.View.ViewHandler, _hilightPen_target, _brush);

            if (CanDraw)
                _ghostSegment.HighlightDraw(graphics, _design.Presentor.View.ViewHandler, _ghostPen, null);


            // _lenBFF is not cleared by creation or Initialize, so the last label stays visible
            // until an accepted move replaces it.
            if (_lenBFF != null) _lenBFF.HighlightDraw(graphics, _design.Presentor.View.ViewHandler, _ghostPen, System.Drawing.Brushes.Magenta);
            if (_ghodtNodeFs != null)
            {
                foreach (IFigure f in _ghodtNodeFs)
                {
                    f.HighlightDraw(graphics, _design.Presentor.View.ViewHandler, _hilightPen_nodes, _brush);
                }
            }

            AutoRayActor_MFG.Draw(graphics, _design.Presentor.View.ViewHandler, _ghostSegment);
        }

        #endregion

        #region State
        /// <summary>
        /// A start point exists from counter 0 onward, so the ghost is drawn in both the start and
        /// end phases.
        /// </summary>
        public override bool CanDraw
        {
            get { return _clickCounter >= 0; }
        }
        #endregion

        /// <summary>
        /// Clears the end nodes, ghost and _length but not _parallelLs, _segmentCreationCount or
        /// the markers, so parallel snapping and markers carry over to the next start.
        /// </summary>
        protected override void Initialize()
        {
            _fromNodeFigure = null;
            _toNodeFigure = null;
            _ghostSegment.X1 = 0;
            _ghostSegment.Y1 = 0;
            _ghostSegment.X2 = 0;
            _ghostSegment.Y2 = 0;
            _length = 0;
        }
        /// <summary>
        /// Copies the base class's end point into the ghost end.
        /// </summary>
        protected void MakeGhostSegment()
        {
            _ghostSegment.X2 = _endPoint.X;
            _ghostSegment.Y2 = _endPoint.Y;
        }
        /// <summary>
        /// Places the start or end point for a click according to the phase. A hit node is taken
        /// directly as the start. As an end it is used only if its distance from the start equals
        /// the snapped _length within 0.0001; otherwise the end is refined from the raw cursor.
        /// </summary>
        private void SetNodeFigureAndSegmentPoint(System.Drawing.Point point)
        {
            PointD mousePoint = new PointD(0, 0);
            ViewUtil.ConvertToCadCoord(_design.Presentor.View, point, ref mousePoint);

            // 노드에 스냅됨
            if (_hitNode != null)
            {
                IFigure hitNode = _hitNode;
                // 노드도형은 Circle임
                ICircle circle = hitNode as ICircle;
                Debug.Assert(circle != null);

                // 시작점 아직 세팅 안됨 -> 시작점 설정
                if (CanSetStartPoint)
                {
                    _fromNodeFigure = hitNode;
                    _startPoint.X = circle.CenterX;
                    _startPoint.Y = circle.CenterY;

                    SetInitParallelRefLine(hitNode);
                }
                // 시작점은 세팅되어 있음 ==> 끝 점 설정
                if (CanSetEndPoint)
                {
                    double len = GeometryUtil.GetDistance(_startPoint, new PointD(circle.CenterX, circle.CenterY));
                    // Equal lengths mean the previewed end already lies on the node centre, so
                    // that node becomes the to-node; a mismatch leaves _toNodeFigure unchanged.
                    if (GeometryUtil.AreEqual(_length, len, 0.0001))
                    {
                        _endPoint.X = circle.CenterX;
                        _endPoint.Y = circle.CenterY;
                        _toNodeFigure = hitNode;
                    }
                    else
                    {
                        Refine(_startPoint, mousePoint);
                    }
                }
            }
            // 노드에 아무곳도 스냅되지 않음
            else
            {
                if (CanSetStartPoint)
                {
                    _startPoint = mousePoint;
                }
                if (CanSetEndPoint)
                {
                    // ModifierKeys is compared for equality, so Shift held with another modifier
                    // does not trigger this branch, and the same holds for Ctrl below.
                    if (Control.ModifierKeys == Keys.Shift)
                    {
                        PointD tempEndPoint = EditHelper.OrthogonalPoint(_startPoint, mousePoint);
                        mousePoint = tempEndPoint;
                    }
                    if (_segmentCreationCount > 0 && Control.ModifierKeys == Keys.Control)
                    {
                        // Uses _tempLs as the last mouse move left it.
                        PointD tempEndPoint = EditHelper.ParallelPoint(_parallelLs, _tempLs, false);
                        mousePoint.X = tempEndPoint.X;
                        mousePoint.Y = tempEndPoint.Y;
                    }

                    Refine(_startPoint, mousePoint);
                }
            }
        }
        /// <summary>
        /// Before any segment exists, a start node with exactly one attached segment supplies the
        /// parallel reference: a copy of that segment, reversed through RevSetLine when the node is
        /// glued at its end point. Raising _segmentCreationCount makes this run at most once and
        /// enables Ctrl-parallel.
        /// </summary>
        private void SetInitParallelRefLine(IFigure nodeF)
        {
            if (nodeF == null) return;
            if (_segmentCreationCount > 0) return;
            string id = nodeF.UniqueName;

            SchmConn cn = FindQueries.Schm(_design, nodeF);

            if (cn.SegmentConnectionCount == 1)
            {
                _segmentCreationCount++;
                List<string> conectedSegmentIds = new List<string>(cn.AttachSegmentSchmIds);
                var segF = _design.Presentor.FigureContainer.FindFigure(conectedSegmentIds[0]);
                PointType pt = cn.GetGluePointType(conectedSegmentIds[0]);

                ILineSegment ls = segF as ILineSegment;
                _parallelLs = new LineSegment(ls);

                if (pt == PointType.EndPoint)
                    EditHelper.RevSetLine(ls, _parallelLs);
            }
        }
        /// <summary>
        /// Snaps the start-to-cursor distance to OneStepLength and places the end that far along
        /// the same direction. Example: start (0,0) and cursor (3.2,4.1) give about 5.2; if that
        /// snaps to 5, the end is about (3.08,3.94).
        /// </summary>
        private void Refine(PointD sp, PointD ep)
        {
            _length = GeometryUtil.GetDistance(sp, ep);
            _length = GeometryUtil.SnapToGrid(_length, OneStepLength);

            Vector2D v = new Vector2D(ep.X - sp.X, ep.Y - sp.Y);
            v.ToNormalize();
            double ex = sp.X + _length * v.X;
            double ey = sp.Y + _length * v.Y;
            _endPoint.X = ex;
            _endPoint.Y = ey;
        }

        private bool CanSetStartPoint
        {
            get { return _clickCounter == 0; }
        }
        private bool CanSetEndPoint
        {
            get { return _clickCounter > 0; }
        }
        /// <summary>
        /// True in the end phase unless both ends are the same node; null end nodes do not block
        /// creation here.
        /// </summary>
        private bool CanCreateSegment
        {
            get
            {
                if (_clickCounter <= 0) return false;

                if (_fromNodeFigure != null && _toNodeFigure != null)
                {
                    if (_fromNodeFigure == _toNodeFigure)
                    {
                        Debug.WriteLine("픽킹된 두 노드가 같음");
                        return false;
                    }
                }
                return true;
            }
        }
    }
}
