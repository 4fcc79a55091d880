/*
 * Interactive tool that splits an existing wire segment by inserting a node where the user clicks.
 * On each mouse move, Split finds the segment under the cursor and checks that it may be split. It
 * then snaps the left length to whole steps and stores the lengths, the split point and the
 * preview figures. While _canInsertNode is set, Redraw shows the ghost segments, the ghost node
 * and the length labels. A left click reruns Split at the click location and passes the segment
 * name, lengths and point to InsertNodeCreator. It then executes the resulting creation, builds
 * the tubes the creator reports, and adds a marker for the new node.
 */
using CircuitDesignPackage;
using CircuitDesignPackage.Connectivity;
using CircuitDesignPackage.Document;
using CircuitDesignPackage.Entity.MFG;
using CircuitDesignPackage.Document.DataBase;
using CircuitDesignPresentor.CompositeAction;
using CircuitDesignPresentor.Collision;
using CircuitDesignPresentor.Create.MFG;
using CircuitDesignPresentor.Edit;
using CircuitDesignPresentor.Helper.MFG;
using ZenbeNex.Kernel;
using Lemonade.Mathmatics;
using System.Collections.Generic;
using System.Windows.Forms;
// using Lemonade.CollectionHelper; (no file declares this namespace)
// using Lemonade.Utility; (no file declares this namespace)
using ZenbeNex;
using System.Drawing;
using System.Drawing.Drawing2D;
using ZenbeNex.Controller;
using LocalizationPackage;
using ZenbeNex.View;
using ZenbeNex.Util;


namespace CircuitDesignPresentor.CreationTool
{
    public class InsertNodeTool : CreateHarnessTool, IController
    {
        /// <summary>
        /// Step for snapping the left length: the distance from the segment start is snapped to a
        /// multiple of this value before the split point is placed.
        /// </summary>
        private const double OneStepLength = 1.0d;

        private PointD _movePoint;
        private PointD _intervalPoint = new PointD(0, 0);
        /// <summary>
        /// Preview figures reused across moves: the left and right parts of the hit segment and a
        /// circle at the split point. Split rewrites their coordinates in place.
        /// </summary>
        private SegmentFigure _ghostLf;
        private SegmentFigure _ghostRf;
        private CircleFigure _ghostNf;
        /// <summary>
        /// Length labels are rebuilt by every successful Split and stay null until the first one.
        /// </summary>
        private BackFillTextFigure _lenBftL;
        private BackFillTextFigure _lenBftR;
        private double _lLen = 0;
        private double _rLen = 0;
        private DefaultCollisionChecker _dcc;
        /// <summary>
        /// Result of the last collision check. OnMouseDown reads its first entry only after Split
        /// has validated it.
        /// </summary>
        private List<IFigure> _hitSegments = new List<IFigure>();
        /// <summary>
        /// Circles marking every node position. They are filled at construction from the Node
        /// layer, extended after each insertion, and drawn on every Redraw.
        /// </summary>
        private List<IFigure> _ghodtNodeFs = new List<IFigure>();
        private bool _canInsertNode = false;
        private List<NoteGraphics> _ngs;
        private Pen _hilightPen_nodes;


        public InsertNodeTool(ICircuitDesign design)
            : base(design)
        {
            _movePoint = new PointD(0, 0);
            _ghostLf = new SegmentFigure(0, 0, 0, 0);
            _ghostRf = new SegmentFigure(0, 0, 0, 0);
            // The split-point preview circle uses six times the node radius, larger than the
            // four-times markers drawn around existing nodes.
            _ghostNf = new CircleFigure(0, 0, AppHelper.GetNodeRadius(design) * 6);
            _dcc = new DefaultCollisionChecker(design, -6999);

            _ngs = NoteCreator.Create(_design.Project.Setting, MenuStrings.InstallInsertUnit, false);

            SetPen();
            CreateGhostNodeFigures();
        }

        private void SetPen()
        {
            _hilightPen_nodes = GraphicsFactory.GetPen("HilightPen_nodes");
            _hilightPen_nodes.Color = Color.FromArgb(200, Color.Red);
            _hilightPen_nodes.Width = 3.0f;
            _hilightPen_nodes.StartCap = LineCap.Round;
            _hilightPen_nodes.EndCap = LineCap.Round;
        }

        private void CreateGhostNodeFigures()
        {
            ILayer nLayer = AppHelper.GetLayer(_design, MfgLayerCategory.Node);
            foreach (IFigure fig in nLayer.Figures)
            {
                // A marker is placed at the centre of each node figure's FitBox.
                AddGhostNode(new PointD(fig.FitBox.CenterX, fig.FitBox.CenterY));
            }
        }

        private void AddGhostNode(PointD pt)
        {
            CircleFigure gf = new CircleFigure(pt, AppHelper.GetNodeRadius(_design) * 4);
            // Bound boxes are computed right away, since the marker is not moved afterwards.
            gf.SetBoundBoxes();
            _ghodtNodeFs.Add(gf);
        }

        public void OnMouseUp(MouseEventArgs e)
        {
        }

        public void OnMouseDown(MouseEventArgs e)
        {
            if (e.Button != MouseButtons.Left)
                return;

            // Split is rerun at the click location instead of relying on the last hover, so the
            // inserted lengths and point match where the button went down.
            if (!Split(e.Location))
                return;

            InsertNodeCreator creator = new InsertNodeCreator(_design, _hitSegments[0].UniqueName, _lLen, _rLen, _intervalPoint);
            EntityOperationInfo eoc = creator.Operate();

            // A null result from Operate ends the click without running the creation action or
            // adding a marker.
            if (eoc == null)
                return;

            CircuitComponentCreation action = new CircuitComponentCreation(_design, eoc);
            action.Execute();

            // Tube data collected by the creator is passed to TubeCreator only after the node
            // creation has executed. Each instance shares creator.tube_Info_segF.
            if(creator.tube_Info_cti.Count!=0)
            {
                foreach (CreateTubeInfo nowCti in creator.tube_Info_cti)
                {
                    new TubeCreator(_design.App,creator.tube_Info_segF, nowCti);
                }
            }

            // The new node gets a marker like the existing ones, and RenderAll then repaints the
            // whole view.
            AddGhostNode(_intervalPoint);

            _design.Presentor.View.RenderAll(true);
        }



        public void OnMouseDoubleDown(MouseEventArgs e)
        {
        }

        public void OnMouseMove(MouseEventArgs e)
        {
            // The result of Split decides whether Redraw shows the preview. A failed Split leaves
            // the old ghost figures unchanged but hidden.
            _canInsertNode = Split(e.Location);
            _design.Presentor.View.UpdateDynamicView();
        }

        public void OnKeyDown(KeyEventArgs e)
        {
        }

        public void Update()
        {
        }

        public void Redraw(Graphics graphics)
        {
            EditHelper.DrawNoteGraphics(graphics, _ngs);
            if (_canInsertNode)
            {
                IViewHandler vh = _design.Presentor.View.ViewHandler;
                // _ghostPen comes from the base class and is shared. Its color is saved, switched
                // to YellowGreen only for the node circle, and restored before the labels are
                // drawn.
                Color oldColor = _ghostPen.Color;

                _ghostLf.HighlightDraw(graphics, vh, _ghostPen);
                _ghostRf.HighlightDraw(graphics, vh, _ghostPen);
                _ghostPen.Color = Color.YellowGreen;
                _ghostNf.HighlightDraw(graphics, vh, _ghostPen);
                _ghostPen.Color = oldColor;

                if (_lenBftL != null) _lenBftL.HighlightDraw(graphics, vh, _ghostPen, Brushes.Magenta);
                if (_lenBftR != null) _lenBftR.HighlightDraw(graphics, vh, _ghostPen, Brushes.Magenta);
            }

            // Node markers are drawn whether or not a split is previewed, using the base class
            // brush.
            if (_ghodtNodeFs != null)
            {
                foreach (IFigure fig in _ghodtNodeFs)
                {
                    fig.HighlightDraw(graphics, _design.Presentor.View.ViewHandler, _hilightPen_nodes,_brush);
                }
            }
        }

        /// <summary>
        /// Clears the preview flag, ghost segments and lengths. The label figures and the ghost
        /// node circle are left as they are.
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
        /// Returns true only when the first hit is a line segment whose SchmConn has exactly two
        /// match ids, the segment is not currently selected, and both resulting lengths are at
        /// least 0.001. On success it updates the lengths, the split point, the ghost figures and
        /// the labels.
        /// </summary>
        private bool Split(Point point)
        {
            _hitSegments = _dcc.Execute(point); //마우스 바로 위에 다른 와이어가 있는지 확인
            if (_hitSegments == null || _hitSegments.Count == 0)
                return false;
            ILineSegment li = _hitSegments[0] as ILineSegment; // 마우스 바로 위에 다른 와이어 중 첫번째
            if (li == null)
                return false;

            SchmConn sc = FindQueries.Schm(_design, _hitSegments[0]);
            if (sc.MatchIds.Count != 2)
                return false;


            if (_design.Presentor.SelectionService.FigureControllers.ContainsKey(_hitSegments[0].UniqueName)) // 이미 선택된 것은 나눌 수 없음
                return false;

            ViewUtil.ConvertToCadCoord(_design.Presentor.View, point, ref _movePoint);

            // The cursor is projected onto the segment. With a segment from (0,0) to (10,0) and
            // the cursor at (3.4,2), the projection is (3.4,0).
            PointD intervalPoint = GeometryUtil.ClosestPointOnLineSegment(_movePoint.X, _movePoint.Y, li.X1, li.Y1, li.X2, li.Y2);

            _lLen = GeometryUtil.GetDistance(intervalPoint.X, intervalPoint.Y, li.X1, li.Y1);
            _lLen = GeometryUtil.SnapToGrid(_lLen, OneStepLength);

            WhtBundle wht = _design.CDocument.EntityMgr.Find<WhtBundle>(_hitSegments[0].UniqueName);
            // The right length comes from the bundle's stored Length, not from the drawn geometry.
            // With Length 10 and a snapped left length of 3, _rLen is 7.
            _rLen = wht.Length - _lLen;

            double modTol = 0.001;
            // Rejects splits that would leave a part of near-zero length at either end of the
            // segment.
            if (_lLen < modTol || _rLen < modTol)
                return false;

            // The split point is rebuilt from the snapped length along the unit direction from
            // (X1,Y1). In the example, if the left length snaps to 3, the point moves from (3.4,0)
            // to (3,0).
            Vector2D v = new Vector2D(intervalPoint.X - li.X1, intervalPoint.Y - li.Y1);
            v.ToNormalize();
            _intervalPoint.X = li.X1 + _lLen * v.X;
            _intervalPoint.Y = li.Y1 + _lLen * v.Y;

            // Setup ghost
            _ghostLf.X1 = li.X1;
            _ghostLf.Y1 = li.Y1;
            _ghostLf.X2 = _intervalPoint.X;
            _ghostLf.Y2 = _intervalPoint.Y;

            _ghostRf.X1 = _intervalPoint.X;
            _ghostRf.Y1 = _intervalPoint.Y;
            _ghostRf.X2 = li.X2;
            _ghostRf.Y2 = li.Y2;

            _ghostNf.CenterX = _intervalPoint.X;
            _ghostNf.CenterY = _intervalPoint.Y;

            // Each label is placed at the midpoint of its ghost segment.
            _lenBftL = CreateLenText(_lLen, v, _ghostLf);
            _lenBftR = CreateLenText(_rLen, v, _ghostRf);

            return true;
        }

        /// <summary>
        /// Builds a label showing the length to one decimal, first at the origin, and passes the
        /// view's surface color. It measures the text box in the current view, then moves the label
        /// so the box centre sits at the segment start plus len/2 along v. For len 3, v (1,0) and a
        /// start of (0,0), the centre lands at (1.5,0).
        /// </summary>
        private BackFillTextFigure CreateLenText(double len, Vector2D v, ILineSegment ls)
        {
            IView view = _design.Presentor.View;
            BackFillTextFigure bft = new BackFillTextFigure(len.ToString("0.0"), new PointD(0, 0), 7.0d, view.SurfaceColor);
            Rectangle2D txtBound = bft.GetTextBoundBox(view.ViewHandler);
            bft.SetBoundBoxes(txtBound);
            Vector2D offset = new Vector2D((ls.X1 + len * 0.5d * v.X) - txtBound.CenterX, (ls.Y1 + len * 0.5d * v.Y) - txtBound.CenterY);
            bft.Move(offset);
            bft.Tag = "SegmentLength";
            return bft;
        }



    }
}
