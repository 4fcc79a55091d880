/*
 * An interactive drawing tool that lets the user lay out harness nodes joined by straight segments
 * by clicking a start point and then an end point. It can also insert a new node into an existing
 * two-node segment when the user clicks on that segment. Mouse moves keep a ghost segment and its
 * length label current, snapped to whole OneStepLength steps and optionally held parallel to a
 * reference line. Mouse downs pick or place the ends and hand the ghost segment to a
 * NodeWithSegmentCreator, whose result runs through CircuitComponentCreation; each success
 * restarts the tool at the creator's next start point, so segments chain. The inherited click
 * counter selects the phase: negative for the insertion preview, zero for picking a start point
 * and positive for picking an end point.
 */
#region

using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using CircuitDesignPackage;
using CircuitDesignPackage.Connectivity;
using CircuitDesignPackage.Document;
using CircuitDesignPackage.Entity.MFG;
using CircuitDesignPresentor.CompositeAction;
using CircuitDesignPresentor.Edit;
using CircuitDesignPresentor.Etc;
using CircuitDesignPresentor.Collision;
using CircuitDesignPresentor.Create.MFG;
using CircuitDesignPresentor.Helper.MFG;
using Lemonade;
using ZenbeNex;
using ZenbeNex.Controller;
using ZenbeNex.Kernel;
using ZenbeNex.Util;
using ZenbeNex.View;
using Lemonade.Mathmatics;

#endregion

namespace CircuitDesignPresentor.CreationTool
{
    /// <summary>
    /// 노드와 세그먼트를 만든다.
    /// 토폴로지에서 부품을 선택하지 않아도 만들어지는 ^ 모양 도형(세그먼트)
    /// </summary>
    public class NodeWithSegmentTool : CreateHarnessTool, IController
    {
        
        /// <summary>
        /// Last cursor position in CAD coordinates. OnMouseMove and Split write it, and OnMouseDown
        /// uses it for the node hit test after a click.
        /// </summary>
        private PointD _movePoint = new PointD(0, 0);
        /// <summary>
        /// Node figures at the ghost segment's start and end; either one stays null when that end
        /// is a free point rather than an existing node.
        /// </summary>
        private IFigure _fromNodeFigure;
        private IFigure _toNodeFigure;
        /// <summary>
        /// The segment being previewed. Its X1/Y1 is the fixed start, and after each creation it
        /// becomes the start of the next chained segment.
        /// </summary>
        private readonly SegmentFigure _ghostSegment = new SegmentFigure(new PointD(0, 0), new PointD(0, 0));
        /// <summary>
        /// Reference line for the parallel constraint. It holds a copy of the last ghost segment
        /// handed to the creator, or of the single segment already attached to the picked start
        /// node.
        /// </summary>
        private LineSegment _parallelLs;
        /// <summary>
        /// Scratch line from the ghost start toward the cursor, rebuilt on every move; a Ctrl-click
        /// reads its last value.
        /// </summary>
        private LineSegment _tempLs;
        private readonly double _checkNodeRadius;
        /// <summary>
        /// Above zero, Ctrl-clicks are held parallel to _parallelLs and SetInitParallelRefLine
        /// stops looking for a reference segment.
        /// </summary>
        int _segmentCreationCount = 0;
        /// <summary>
        /// Snapped length of the ghost segment, used to build the label, to check whether a clicked
        /// node lies exactly at this distance, and as the length passed to the creator.
        /// </summary>
        private double _length = 0;
        private const double OneStepLength = 1;     // 1mm 씩 늘려준다.
        List<IFigure> _hitNodes = new List<IFigure>();
        IFigure _hitNode = null;
        /// <summary>
        /// Parallel-mode switch: 0 means the preview is held parallel to _parallelLs. The Shift key
        /// moves it between -1 and 0 (0 goes to 1, which is reset to -1), and clicking on a node
        /// advances it by one.
        /// </summary>
        int _shiftCnt = -1;
        bool _isActual;                         // 화살표 실체 생성 or 점선 생성     
        bool _isInputLength;                    // 수기로 길이를 입력받느냐?
        BackFillTextFigure _lenBFF = null; 
        /// <summary>
        /// Rings drawn around node positions: one for each node at construction, plus one for each
        /// node this tool inserts or creates.
        /// </summary>
        List<IFigure> _ghodtNodeFs = new List<IFigure>();
        /// <summary>
        /// Hit test that returns the node figure under a CAD point, or null.
        /// </summary>
        MFGNodeCollisionChecker _dcc = null; 
        /// <summary>
        /// Split-preview state: whether a click would insert a node, the snapped left and right
        /// lengths, and the insertion point.
        /// </summary>
        private bool _canInsertNode = false;
        private double _lLen = 0;
        private double _rLen = 0;
        private PointD _intervalPoint = new PointD(0, 0);
        SegmentFigure _ghostLf = new SegmentFigure(0, 0, 0, 0);
        SegmentFigure _ghostRf = new SegmentFigure(0, 0, 0, 0);
        List<IFigure> _hitSegments = new List<IFigure>();
        List<NoteGraphics> _ngs = null;
        Pen _hilightPen_target = null; Pen _hilightPen_nodes = null;
        CircleFigure _ghostNf = null;
        BackFillTextFigure _lenBftL = null; BackFillTextFigure _lenBftR = null;
        DefaultCollisionChecker _dcc_segment = null; 

        /// <summary>
        /// 생성자
        /// </summary>
        /// <param name="design"></param>
        public NodeWithSegmentTool(ICircuitDesign design, bool isActual, bool isInputLength) : base(design)
        {
            _checkNodeRadius = AppHelper.GetNodeRadius(design) * 1.2f;
            _isActual = isActual;
            _isInputLength = isInputLength;
            _dcc = new MFGNodeCollisionChecker(design);
            _parallelLs = new LineSegment(0, 0, 0, 0);
            _tempLs = new LineSegment(0, 0, 0, 0);
            // Note graphics built once here and painted on every Redraw.
            _ngs = NoteCreator.Create(_design.Project.Setting, LocalizationPackage.MenuStrings.CREATE_NODESEGMENT_TOOL, false);
            SetPen();
            // Rings are built here for the nodes already on the NODE layer; later nodes are added
            // through AddGhostNode.
            CreateGhostNodeFigures();
            _dcc_segment = new DefaultCollisionChecker(design, -6999);
            _ghostNf = new CircleFigure(0, 0, AppHelper.GetNodeRadius(design)*6);
        }

        /// <summary>
        /// Tests whether the screen point lies on a segment that can be split and, if so, fills the
        /// preview state: the left and right halves, the marker circle, both length labels, _lLen,
        /// _rLen and _intervalPoint. It returns false and leaves the previous preview values in
        /// place whenever a check fails.
        /// </summary>
        private bool Split(Point point)
        {
            _hitSegments = _dcc_segment.Execute(point);
            if (_hitSegments == null || _hitSegments.Count == 0) return false;
            ILineSegment ls = _hitSegments[0] as ILineSegment;
            if (ls == null) return false;
            SchmConn schmConn = FindQueries.Schm(_design, _hitSegments[0]);
            // Only segments whose schematic connection matches exactly two ids qualify.
            if (schmConn.MatchIds.Count != 2) return false;             // 2개의 node가 연결된 것에서만 동작
            // A segment that currently has a selection controller is skipped.
            if(_design.Presentor.SelectionService.FigureControllers.ContainsKey(_hitSegments[0].UniqueName)) return false;

            ViewUtil.ConvertToCadCoord(_design.Presentor.View, point, ref _movePoint);
            // The cursor is projected onto the segment, so the split point always lies on the line
            // even when the click is slightly off it.
            PointD fitPt = GeometryUtil.ClosestPointOnLineSegment(_movePoint.X, _movePoint.Y, ls.X1, ls.Y1, ls.X2, ls.Y2, 0.00000001);
            _lLen = GeometryUtil.GetDistance(fitPt.X, fitPt.Y, ls.X1, ls.Y1);
            // The left length is measured from X1 and snapped to OneStepLength steps. The right
            // length is taken from the bundle entity's stored Length, not from the drawn geometry;
            // for example, a bundle Length of 100 with _lLen 37 gives _rLen 63.
            _lLen = GeometryUtil.SnapToGrid(_lLen, OneStepLength);
            var wb = _design.CDocument.EntityMgr.Find<WhtBundle>(_hitSegments[0].UniqueName);
            _rLen = wb.Length - _lLen;
            double apx = 0.001;
            // A split at or next to either end would leave a zero-length part, so the split is
            // refused when either side is under 0.001.
            if (_lLen < apx || _rLen < apx) return false;
            // The unit vector from X1 toward the projected point is used to place the snapped
            // split point on the line, because the snapped length can differ from the raw
            // projected distance.
            Vector2D v = new Vector2D(fitPt.X - ls.X1, fitPt.Y - ls.Y1);
            v.ToNormalize();

            _intervalPoint.X = ls.X1 + _lLen * v.X;
            _intervalPoint.Y = ls.Y1 + _lLen * v.Y;

            _ghostLf.X1 = ls.X1;               _ghostLf.Y1 = ls.Y1;
            _ghostLf.X2 = _intervalPoint.X;    _ghostLf.Y2 = _intervalPoint.Y;

            _ghostRf.X1 = _intervalPoint.X;    _ghostRf.Y1 = _intervalPoint.Y;
            _ghostRf.X2 = ls.X2;               _ghostRf.Y2 = ls.Y2;

            _ghostNf.CenterX = _intervalPoint.X;    _ghostNf.CenterY = _intervalPoint.Y;

            // Each label is centred at half its own length along v, measured from the start of its
            // half.
            _lenBftL = CreateLenText(_lLen, v, _ghostLf);
            _lenBftR = CreateLenText(_rLen, v, _ghostRf);
            return true;
        }

        /// <summary>
        /// Builds a size-7 length label showing one decimal place. Its bounding box is measured in
        /// the current view, and the label is then moved so the box centre sits at ls start + len/2
        /// along v.
        /// </summary>
        BackFillTextFigure CreateLenText(double len, Vector2D v, ILineSegment ls)
        {
            IView view = _design.Presentor.View;
            BackFillTextFigure bft = new BackFillTextFigure(len.ToString("0.0"), new PointD(0, 0), 7, view.SurfaceColor);
            Rectangle2D box = FigureItemUtil.GetTextBoundBox(bft, view.ViewHandler);
            bft.SetBoundBoxes(box);
            Vector2D tm = new Vector2D(((ls.X1) + len * 0.5 * v.X) - box.CenterX, (ls.Y1 + len * 0.5 * v.Y) - box.CenterY);
            bft.Move(tm);
            bft.Tag = "SegmentLength";
            return bft;
        }

        /// <summary>
        /// Both highlight pens are red at alpha 200 with round caps. The width-10 pen marks the
        /// node under the cursor, and the width-3 pen draws the node rings.
        /// </summary>
        private void SetPen()
        {
            _hilightPen_target = GraphicsFactory.GetPen("HilightPen_target");
            _hilightPen_target.Color = Color.FromArgb(200, Color.Red);
            _hilightPen_target.Width = 10;
            _hilightPen_target.StartCap = LineCap.Round;
            _hilightPen_target.EndCap = LineCap.Round;

            _hilightPen_nodes = GraphicsFactory.GetPen("HilightPen_nodes");
            _hilightPen_nodes.Color = Color.FromArgb(200, Color.Red);
            _hilightPen_nodes.Width = 3;
            _hilightPen_nodes.StartCap = LineCap.Round;
            _hilightPen_nodes.EndCap = LineCap.Round;
        }


        // Node 도형만 Ghost로 만든다 
        private void CreateGhostNodeFigures()
        {
            // Each figure on the NODE layer gets a ring at the centre of its fit box.
            ILayer harnessLayer = AppHelper.GetLayer(_design, MfgLayerCategory.NODE);
            foreach (IFigure fig in harnessLayer.Figures)
            {
                AddGhostNode(new PointD(fig.FitBox.CenterX, fig.FitBox.CenterY));
            }
        }

        private void AddGhostNode(PointD pt)
        {
            // The ring radius is four node radii, which is larger than the split marker's six? No:
            // the split marker uses six node radii, so the ring is smaller than it and sits around
            // the node itself.
            CircleFigure nodeFigure = new CircleFigure(pt, AppHelper.GetNodeRadius(_design) * 4);
            nodeFigure.SetBoundBoxes();
            _ghodtNodeFs.Add(nodeFigure);
        }


        /// <summary>
        /// 노드와 세그먼트를 연결해서 만들 때. 동력선 or 신호선 만들 때 
        /// </summary>
        /// <param name="design"></param>
        /// <param name="isActual"></param>
        /// <param name="isInputLength"></param>
        /// <param name="colNodeF"></param>
        public NodeWithSegmentTool(ICircuitDesign design, bool isActual, bool isInputLength, IFigure colNodeF) : this(design, isActual, isInputLength)
        {
            // This constructor starts drawing from an existing node. The ghost collapses onto the
            // node centre, that node becomes the start node, and the counter moves one step, as if
            // the first click had already picked it.
            _ghostSegment.X1 = colNodeF.FitBox.CenterX; _ghostSegment.Y1 = colNodeF.FitBox.CenterY;
            _ghostSegment.X2 = colNodeF.FitBox.CenterX; _ghostSegment.Y2 = colNodeF.FitBox.CenterY;
            _startPoint.X = colNodeF.FitBox.CenterX; _startPoint.Y = colNodeF.FitBox.CenterY;
            _fromNodeFigure = colNodeF;
            IncreaseClickCounter();
        }

        public void OnMouseUp(MouseEventArgs e)
        {
        }

        public void OnMouseDown(MouseEventArgs e)
        {
            // A right click restores selection mode and repaints; it does not reset this tool's
            // fields.
            if (e.Button == MouseButtons.Right)
            {
                _design.Presentor.View.RestoreSelectionMode();
                _design.Presentor.View.RenderAll(true);
            }

            if (e.Button == MouseButtons.Left)
            {
                // The same condition that shows the split preview in Redraw: no drawing in
                // progress, no node under the cursor, and the last Split call succeeded. Split
                // runs again here on the click location before anything is inserted.
                if (_canInsertNode && _clickCounter < 0 && _hitNode == null)
                {
                    bool istarget = Split(e.Location);
                    if (istarget)
                    {
                        // The creator receives the segment id, both snapped lengths and the split
                        // point. A null result aborts the whole click.
                        InsertNodeCreator cr = new InsertNodeCreator(_design, _hitSegments[0].UniqueName, _lLen, _rLen, _intervalPoint);
                        EntityOperationInfo opt = cr.Operate();
                        if (opt == null) return;
                        CircuitComponentCreation op = new CircuitComponentCreation(_design, opt);
                        op.Execute();
                        // Tube information collected by the insert creator is passed to a
                        // TubeCreator, one per entry.
                        if (cr.tube_Info_cti.Count != 0)
                        {
                            foreach (CreateTubeInfo item in cr.tube_Info_cti)
                            {
                                TubeCreator nm = new TubeCreator(_design.App, cr.tube_Info_segF, item);
                            }
                        }
                        // The inserted node gets a ring, and the first created figure on the NODE
                        // layer becomes _hitNode, so the rest of this click starts the new segment
                        // from that node.
                        AddGhostNode(_intervalPoint);
                        _design.Presentor.View.RenderAll(true);
                        foreach (Pair<IFigure, string> item in opt.CreateFigures)
                        {
                            if (item.SecondItem != MfgLayerCategory.NODE.ToString()) continue;
                            _hitNode = item.FirstItem;
                            break;
                        }
                        // After an insertion, the next segment starts in parallel mode.
                        _shiftCnt = 0;
                    }
                }
                // From here on, every left click advances the phase. SetNodeFigureAndSegmentPoint
                // reads the _hitNode found before the click, and only afterwards is _hitNode
                // refreshed at _movePoint.
                IncreaseClickCounter();
                SetNodeFigureAndSegmentPoint(e.Location);
                _hitNode = _dcc.Execute(_movePoint);
                // Clicking on a node also advances the Shift toggle, for example from -1 to 0,
                // which turns the parallel constraint on.
                if (_hitNode != null) _shiftCnt++;

                if (CanSetStartPoint)
                {
                    _ghostSegment.X1 = _startPoint.X; _ghostSegment.Y1 = _startPoint.Y;
                    _ghostSegment.X2 = _startPoint.X; _ghostSegment.Y2 = _startPoint.Y;
                }

                // When creation succeeds, the counter is reset and advanced once, so the tool sits
                // in the start phase. The start point moves to the creator's next start, and the
                // ghost collapses there, ready for the next segment of the chain.
                if (CanCreateSegment)
                {
                    // The ghost is copied before creation, so the segment just drawn becomes the
                    // reference for the parallel constraint on the next segment.
                    _parallelLs = new LineSegment((ILineSegment) _ghostSegment);
                    bool res = CreateNodeSegment();
                    if (res)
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

                        // 만들어진 지점에 기준이 되는 노드가 있음(피킹)
                        _design.Presentor.View.RenderAll(false);

                        // The manufacturing map and grid are updated only when the click ended on
                        // an existing node.
                        if (_hitNode != null)
                            MFGHelper.UpdateMfgMapAndGrid(_design, 3, true, true);

                        return;
                    }
                }

                // This is reached when creation failed or both ends were the same node. The tool
                // restarts with this click as the new start, and the ghost collapses onto
                // _endPoint.
                if (CanSetEndPoint)
                {
                    // 원하던 노드를 선택하지 못했거나 클릭한 mouse pointing과 너무 멀 경우
                    InitClickCounter();
                    Initialize();
                    IncreaseClickCounter();
                    SetNodeFigureAndSegmentPoint(e.Location);
                    if (CanSetStartPoint)
                    {
                        _ghostSegment.X1 = _endPoint.X; _ghostSegment.Y1 = _endPoint.Y;
                        _ghostSegment.X2 = _endPoint.X; _ghostSegment.Y2 = _endPoint.Y;
                    }
                    _design.Presentor.View.RenderAll(false);
                }
            }
        }


        private IOperation Operator()
        {
            // Both end records are taken before the hit-node branch changes _ghostSegment and
            // _toNodeFigure, so toInfo keeps the unsnapped end point.
            Pair<PointD, IFigure> fromInfo = new Pair<PointD, IFigure>(new PointD(_ghostSegment.X1, _ghostSegment.Y1), _fromNodeFigure);
            Pair<PointD, IFigure> toInfo = new Pair<PointD, IFigure>(new PointD(_ghostSegment.X2, _ghostSegment.Y2), _toNodeFigure);
            string removeId = string.Empty;
            // When the end lands on an existing node, the ghost end snaps to that node's centre
            // and the node's id is passed as removeId. The length is truncated, for example 12.7
            // becomes 12, and the call uses a different flag set from the free-end call.
            if (_hitNode != null)
            {
                _toNodeFigure = _hitNode;
                _ghostSegment.X2 = _toNodeFigure.FitBox.CenterX; _ghostSegment.Y2 = _toNodeFigure.FitBox.CenterY;
                removeId = _hitNode.UniqueName;
                toInfo.SecondItem = _hitNode;
                _length = Math.Truncate(_length);
                return new NodeWithSegmentCreator(_design, _ghostSegment, fromInfo, toInfo, false, true, _isActual, _length, true, "", removeId, true);
            }
            // A free end uses _isInputLength and the current _length without truncating it.
            return new NodeWithSegmentCreator(_design, _ghostSegment, fromInfo, toInfo, false, _isInputLength, _isActual, _length, false);
        }

        private bool CreateNodeSegment()
        {
            IOperation op = Operator();
            EntityOperationInfo opt = op.Operate();
            // A null operation result ends the tool the same way a right click does.
            if (opt == null)
            {
                _design.Presentor.View.RestoreSelectionMode();
                _design.Presentor.View.RenderAll(true);
                return false;
            }

            CircuitComponentCreation circuitComponentCreation = new CircuitComponentCreation(_design, opt);
            circuitComponentCreation.Execute();

            // After a NodeWithSegmentCreator runs, its next-start point and node become the new
            // ghost start and start node, and a ring is added there.
            NodeWithSegmentCreator nodeSegment = op as NodeWithSegmentCreator;
            if (nodeSegment != null)
            {
                _ghostSegment.X1 = nodeSegment.NextStartX;
                _ghostSegment.Y1 = nodeSegment.NextStartY;
                _fromNodeFigure = nodeSegment.NextStartCollisionNode;
                _toNodeFigure = null;
                AddGhostNode(new PointD(nodeSegment.NextStartX, nodeSegment.NextStartY));
            }

            _design.Presentor.View.RenderAll(true);
            return true;
        }

        public void OnMouseDoubleDown(MouseEventArgs e)
        {
        }

        /// <summary>
        /// Every move refreshes the node hit test. With no drawing in progress and no node under
        /// the cursor, the split preview is recomputed. Otherwise the ghost segment follows the
        /// cursor under the angle, parallel and length-step constraints.
        /// </summary>
        public void OnMouseMove(MouseEventArgs e)
        {
            ViewUtil.ConvertToCadCoord(_design.Presentor.View, e.Location, ref _movePoint);
            _hitNode = _dcc.Execute(_movePoint);
            if (_clickCounter < 0 && _hitNode == null)
            {
                _canInsertNode = Split(e.Location);
                _design.Presentor.View.UpdateDynamicView();
            }

            if (CanDraw)
            {
                // The raw line runs from the ghost start to the cursor and is then replaced by the
                // position that GetUnitRotateAngleParam returns; pp_rotPara is not used.
                _tempLs.X1 = _ghostSegment.X1;
                _tempLs.Y1 = _ghostSegment.Y1;
                _tempLs.X2 = _movePoint.X;
                _tempLs.Y2 = _movePoint.Y;

                var pp_rotPara = new RotateParameter();
                RotateParameter rotPara = GeometryUtil.GetUnitRotateAngleParam(_tempLs.X1, _tempLs.Y1, _tempLs.X2, _tempLs.Y2);
                _tempLs.X2 = rotPara.LocationX;
                _tempLs.Y2 = rotPara.LocationY;

                // In parallel mode the end is moved by EditHelper.ParallelPoint using _parallelLs.
                // If that gives a zero-length line, the angle-snapped end is used instead.
                if (_shiftCnt == 0)
                {
                    // 평행이동 조건
                    PointD temp = EditHelper.ParallelPoint(_parallelLs, _tempLs, false);
                    _tempLs.X2 = temp.X; _tempLs.Y2 = temp.Y;
                    if (_tempLs.Length == 0)
                    {
                        _tempLs.X2 = rotPara.LocationX;
                        _tempLs.Y2 = rotPara.LocationY;
                    }
                }
                
                // If EditHelper.ProperMfgSegment rejects the length for this step size, the method
                // returns before UpdateDynamicView, and the ghost and label keep their previous
                // values.
                if (!EditHelper.ProperMfgSegment(_tempLs.Length, OneStepLength)) return;
                EditHelper.SetLine(_tempLs, _ghostSegment);
                // The end point is refitted by FitToUnitLengthPoint, and the label shows the
                // refitted length.
                PointD newEndP = EditHelper.FitToUnitLengthPoint(_ghostSegment, OneStepLength, false);
                _ghostSegment.X2 = newEndP.X; _ghostSegment.Y2 = newEndP.Y;
                _length = _ghostSegment.Length;
                Vector2D v = EditHelper.Slope(_ghostSegment);
                IView view = _design.Presentor.View;
                // A new size-3.5 label is built on every move and positioned by
                // EditHelper.ToLineCenterMv over the ghost segment.
                _lenBFF = new BackFillTextFigure(_length.ToString("0.0"), new PointD(0, 0), 3.5, view.SurfaceColor);
                Rectangle2D box = FigureItemUtil.GetTextBoundBox(_lenBFF, view.ViewHandler);
                _lenBFF.SetBoundBoxes(box);
                Vector2D tm = EditHelper.ToLineCenterMv(_ghostSegment, box, _length);
                _lenBFF.Move(tm);
                _lenBFF.Tag = "SegmentLength";

                // The helper rays follow the ghost end while drawing, and the raw cursor
                // otherwise.
                AutoRayActor_MFG.Do(new PointFigure(_ghostSegment.X2, _ghostSegment.Y2), false);
            }
            else
            {
                AutoRayActor_MFG.Do(new PointFigure(_movePoint.X, _movePoint.Y), false);
            }
            _design.Presentor.View.UpdateDynamicView();
        }

        public void OnKeyDown(KeyEventArgs e)
        {
            // Each Shift press steps _shiftCnt: -1 becomes 0 (parallel on), and 0 becomes 1, which
            // is reset to -1 (parallel off).
            if (e.KeyCode == Keys.ShiftKey)          // 해제
            {
                _shiftCnt++;
                if(_shiftCnt > 0) _shiftCnt = -1;
            }
        }

        public void Update()
        {
        }

        public void Redraw(Graphics graphics)
        {
            EditHelper.DrawNoteGraphics(graphics, _ngs);
            // The split preview is drawn only under the same condition OnMouseDown uses to insert
            // a node.
            if (_canInsertNode && _clickCounter < 0 && _hitNode == null)
            {
                IViewHandler vh = _design.Presentor.View.ViewHandler;
                Color colr = _ghostPen.Color;
                _ghostLf.HighlightDraw(graphics, vh, _ghostPen);
                _ghostRf.HighlightDraw(graphics, vh, _ghostPen);
                // _ghostPen is shared, so its colour is switched to YellowGreen only for the
                // marker circle and restored right after. Without the restore, the labels and the
                // ghost segment would also be drawn in that colour.
                _ghostPen.Color = Color.YellowGreen;
                _ghostNf.HighlightDraw(graphics, vh, _ghostPen);
                _ghostPen.Color = colr;
                if (_lenBftL != null) _lenBftL.HighlightDraw(graphics, vh, _ghostPen, Brushes.Magenta);
                if (_lenBftR != null) _lenBftR.HighlightDraw(graphics, vh, _ghostPen, Brushes.Magenta);
            }

            // The node under the cursor gets the thick target pen; the rings get the thin node
            // pen.
            if (_hitNode != null) _hitNode.HighlightDraw(graphics, _design.Presentor.View.ViewHandler, _hilightPen_target, _brush);
            if (CanDraw) _ghostSegment.HighlightDraw(graphics, _design.Presentor.View.ViewHandler, _ghostPen);
            if (_lenBFF != null) _lenBFF.HighlightDraw(graphics, _design.Presentor.View.ViewHandler, _ghostPen, Brushes.Magenta);
            if (_ghodtNodeFs != null)
            {
                foreach (IFigure item in _ghodtNodeFs)
                {
                    item.HighlightDraw(graphics, _design.Presentor.View.ViewHandler, _hilightPen_nodes, _brush);
                }
            }
            AutoRayActor_MFG.Draw(graphics, _design.Presentor.View.ViewHandler, _ghostSegment);
        }

        public override bool CanDraw
        {
            // Drawing is active from the start phase onward, whenever the counter is zero or more.
            get { return _clickCounter >= 0; }
        }


        /// <summary>
        /// Clears the node links, the ghost geometry and the length. _startPoint, _endPoint and the
        /// parallel state are left unchanged.
        /// </summary>
        protected override void Initialize()
        {
            _fromNodeFigure = null;
            _toNodeFigure = null;
            _ghostSegment.X1 = 0; _ghostSegment.Y1 = 0;
            _ghostSegment.X2 = 0; _ghostSegment.Y2 = 0;
            _length = 0;
        }

        protected void MakeGhostSegment()
        {
            _ghostSegment.X2 = _endPoint.X;
            _ghostSegment.Y2 = _endPoint.Y;
        }

        /// <summary>
        /// Converts the click to CAD coordinates and fills the start or end point for the current
        /// phase, using the node found on the last hit test when there is one.
        /// </summary>
        private void SetNodeFigureAndSegmentPoint(Point point)
        {
            PointD workpoint = new PointD(0, 0);
            ViewUtil.ConvertToCadCoord(_design.Presentor.View, point, ref workpoint);
            if (_hitNode != null)
            {
                IFigure figure = _hitNode;
                ICircle nodeF = figure as ICircle;
                Debug.Assert(nodeF != null);
                // Picking a node as the start uses the node's centre and may set the parallel
                // reference from that node's existing segment.
                if (CanSetStartPoint)
                {
                    _fromNodeFigure = figure;
                    _startPoint.X = nodeF.CenterX;
                    _startPoint.Y = nodeF.CenterY;
                    SetInitParallelRefLine(figure);
                }
                if (CanSetEndPoint)
                {
                    double distanceStartToNode = GeometryUtil.GetDistance(_startPoint, new PointD(nodeF.CenterX, nodeF.CenterY));
                    // The node becomes the end only when its distance from the start equals the
                    // snapped preview length. Otherwise the end is placed by Refine toward the
                    // click, and _toNodeFigure keeps its old value.
                    if (GeometryUtil.AreEqual(_length, distanceStartToNode))             // 노드를 길이 한계내서 정확히 선택했을 경우 
                    {
                        _endPoint.X = nodeF.CenterX;
                        _endPoint.Y = nodeF.CenterY;
                        _toNodeFigure = figure;
                    }
                    else
                    {
                        Refine(_startPoint, workpoint);
                    }
                }
            }
            else
            {
                if (CanSetStartPoint)
                {
                    _startPoint = workpoint;
                }
                if (CanSetEndPoint)
                {
                    // Shift alone, with no other modifier, forces an orthogonal end.
                    if (Control.ModifierKeys == Keys.Shift)
                    {
                        PointD ortPoint = EditHelper.OrthogonalPoint(_startPoint, workpoint);
                        workpoint = ortPoint;
                    }
                    // Ctrl alone, after a segment or a reference line exists, replaces the click
                    // with the parallel point taken from the last _tempLs.
                    if (_segmentCreationCount > 0 && Control.ModifierKeys == Keys.Control)
                    {
                        PointD temp = EditHelper.ParallelPoint(_parallelLs, _tempLs, false);
                        workpoint.X = temp.X;  // x
                        workpoint.Y = temp.Y;  // y
                    }
                    Refine(_startPoint, workpoint);
                }
            }
        }

        private void SetInitParallelRefLine(IFigure nodeF)
        {
            // Runs only until a reference is found or a segment is made. A node with exactly one
            // attached segment supplies a copy of that segment, and the count increment turns on
            // Ctrl-parallel clicks.
            if (nodeF == null || _segmentCreationCount > 0) return;
            string nodeId = nodeF.UniqueName;
            SchmConn schmConn = FindQueries.Schm(_design, nodeF);
            if (schmConn.SegmentConnectionCount == 1)
            {
                _segmentCreationCount++;
                List<string> attachSegmentSchmIds = new List<string>(schmConn.AttachSegmentSchmIds);
                IFigure segmentF = _design.Presentor.FigureContainer.FindFigure(attachSegmentSchmIds[0]);
                PointType pointType = schmConn.GetGluePointType(attachSegmentSchmIds[0]);
                ILineSegment segmentFLs = segmentF as ILineSegment;
                _parallelLs = new LineSegment(segmentFLs);

                // When the node is glued at the segment's END point, the copy is rewritten by
                // EditHelper.RevSetLine.
                if (pointType == PointType.END)
                    EditHelper.RevSetLine(segmentFLs, _parallelLs);
            }
        }

        /// <summary>
        /// Puts _endPoint on the start-to-click direction at the snapped distance. For example,
        /// start (0,0) and click (3.1,4.1) give a distance of about 5.14; if SnapToGrid returns 5,
        /// the end becomes about (3.02, 3.99).
        /// </summary>
        private void Refine(PointD sp, PointD ep)
        {
            _length = GeometryUtil.GetDistance(sp, ep);
            _length = GeometryUtil.SnapToGrid(_length, OneStepLength);
            Vector2D v = new Vector2D(ep.X - sp.X, ep.Y - sp.Y);
            v.ToNormalize();
            double newx = sp.X + _length * v.X;
            double newy = sp.Y + _length * v.Y;
            _endPoint.X = newx;
            _endPoint.Y = newy;
        }

        private bool CanSetStartPoint
        {
            get { return _clickCounter == 0; }
        }

        private bool CanSetEndPoint
        {
            get { return _clickCounter > 0; }
        }

        private bool CanCreateSegment
        {
            get
            {
                // A segment is attempted from the end phase onward. It is refused only when both
                // ends are set to the same node figure, which would make a zero-length segment.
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
