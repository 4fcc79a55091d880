/*
 * Lets the user draw a segment between two points on the harness view, taking an existing node at
 * either end or falling back to a snapped free point. OnMouseDown advances the base tool's click
 * counter. A click that finds the counter at zero fixes the start, and a later click fixes the
 * end, opens a segment property dialog and, on OK, runs NodeWithSegmentCreation with both
 * point/figure pairs. The end click then re-arms the tool from the same location, so segments can
 * be chained. OnMouseMove stretches the ghost segment to the cursor, and Redraw paints it together
 * with the mode notice.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Lemonade;
using ZenbeNex;
using ZenbeNex.Controller;
using ZenbeNex.Kernel;
using ZenbeNex.View;
using Lemonade.Mathmatics;
using WiringSystem.Model.Topology;
using WiringSystem.Presentor.Collision;
using WiringSystem.Presentor.CompositeAction;
using WiringSystem.Presentor.Gui;
using WiringSystem.Presentor.Helper;

namespace WiringSystem.Presentor.CreationTool
{
    public class CreateNodeWithSegmentTool : CreateHarnessTool, IController
    {
        #region Fields

        /// <summary>
        /// Reused snapped cursor position that OnMouseMove writes into on each move, so the ghost
        /// end can follow the mouse without a new point.
        /// </summary>
        private PointD m_movePoint;

        /// <summary>
        /// Node figure picked at the start click; it stays null when the click hit no node, and
        /// Initialize clears it.
        /// </summary>
        private IFigure m_fromNodeFigure;
        private IFigure m_toNodeFigure;

        /// <summary>
        /// Preview segment drawn by Redraw; on OK this same instance is handed to
        /// NodeWithSegmentCreation after its stroke colour is set.
        /// </summary>
        private readonly SegmentFigure m_ghostSegment;

        /// <summary>
        /// Pick radius for node hits, 20% larger than the design's node radius (radius 5 gives 6),
        /// so clicks just outside a node circle still grab it.
        /// </summary>
        private readonly double m_checkNodeRadius;

        /// <summary>
        /// Kept alongside the base Design to look up the revision that supplies the default tape
        /// material for the property dialog.
        /// </summary>
        private IHarnessDesign mDesign;

        #endregion

        #region ctor

        public CreateNodeWithSegmentTool(IHarnessDesign design)
            : base(design)
        {
            mDesign = design;

            m_movePoint = new PointD(0, 0);

            m_ghostSegment = new SegmentFigure(new PointD(0, 0), new PointD(0, 0));

            m_checkNodeRadius = AppHelper.GetNodeRadius(design) * 1.2f;
        }
        #endregion

        #region Event Handling

        public void OnMouseDown(MouseEventArgs e)
        {
            #region Right button -> Selection Mode, Rendering
            // A right click leaves the picked figures and counter untouched here; it only switches
            // the view back to selection mode and repaints.
            if (e.Button == MouseButtons.Right)
            {
                Design.Presentor.View.RestoreSelectionMode();
                Design.Presentor.View.RenderAll(true);
            }
            #endregion

            #region Left button ->

            if (e.Button == MouseButtons.Left)
            {
                // The counter is raised before picking, so SetNodeFigureAndSegmentPoint sees the
                // state this click belongs to: zero means start, above zero means end.
                IncreaseClickCounter();

                //클릭한 지점으로 부터 픽킹되는 FromNode 도형과 핵심 포인트를 찾는다.
                SetNodeFigureAndSegmentPoint(e.Location);

                //CanDraw 상태가 아니면 Segment를 화면에 표시하지 않는다.
                if (CanSetStartPoint)
                {
                    // On the start click the ghost collapses to a single point, so nothing visible
                    // is drawn until the mouse moves.
                    m_ghostSegment.X1 = m_startPoint.X;
                    m_ghostSegment.Y1 = m_startPoint.Y;
                    m_ghostSegment.X2 = m_startPoint.X;
                    m_ghostSegment.Y2 = m_startPoint.Y;
                }

                //선분을 그리기 시작한 상태이면 Segment를  생성한다.
                if (CanCreateSegment)
                {
                    // Moves the ghost end from the last cursor position to the picked end point (a
                    // node centre when a node was hit), so the created segment matches the click
                    // rather than the last move.
                    MakeGhostSegment();

                    // The dialog is seeded with one property row: the revision's default tape
                    // material, tapping method "B" only when a material is set, an empty option
                    // expression and a virtual length of 0.
                    var _std = WiringSystem.Presentor.Helper.HarnessProjectHelper.GetRevision(mDesign);
                    var tapeMat = _std.DefaultTapeMaterial;
                    var properties = new List<SegmentProperty>();
                    var _ssP = new SegmentProperty
                    {
                        OptionExpression = {Content = ""},
                        TappingMaterial = {Name = tapeMat},
                        TappingMethod = {Name =  string.IsNullOrEmpty(tapeMat)? "":"B"},
                        VirtualLength = {Value = new Model.Foundation.NumericalValue(0)}
                    };

                    properties.Add(_ssP);

                    var _tapeDB = new ModifySegmentForm(Design, properties);

                    if (_tapeDB.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                    {
                        // Each end pairs its coordinates with the picked figure; a null figure
                        // means that end lies on a snapped free point rather than an existing
                        // node.
                        Pair<PointD, IFigure> fromPair = new Pair<PointD, IFigure>(new PointD(m_ghostSegment.X1, m_ghostSegment.Y1), m_fromNodeFigure);
                        Pair<PointD, IFigure> toPair = new Pair<PointD, IFigure>(new PointD(m_ghostSegment.X2, m_ghostSegment.Y2), m_toNodeFigure);

                        Segment _segmentModel = new Segment();
                        _segmentModel.Properties = _tapeDB.segProperties;
                        m_ghostSegment.StrokeColor = m_highlightPen.Color;
                        NodeWithSegmentCreation creation = new NodeWithSegmentCreation(Design, fromPair, toPair, _segmentModel, m_ghostSegment);
                        creation.Execute();

                    }
                    else
                    {
                        // Cancelling the dialog creates nothing; the end-click branch below still
                        // runs and restarts the tool from this click.
                        Design.Presentor.View.RestoreSelectionMode();
                        Design.Presentor.View.RenderAll(true);

                    }                    
                }

                // Runs on every end click, whether the segment was created, refused as same-node
                // or duplicate, or cancelled.
                if (CanSetEndPoint)
                {
                    // 입력 카운터 초기화
                    InitClickCounter();

                    //ghost Node를 초기화 한다.
                    Initialize();

                    // After the reset, the counter is raised again and the same location is picked
                    // as a start, so the next segment begins where this one ended.
                    IncreaseClickCounter();
                    SetNodeFigureAndSegmentPoint(e.Location);

                    if (CanSetStartPoint)
                    {
                        // The ghost collapses onto the previous end point, which is the hit node's
                        // centre or this click's snapped point.
                        m_ghostSegment.X1 = m_endPoint.X;
                        m_ghostSegment.Y1 = m_endPoint.Y;
                        m_ghostSegment.X2 = m_endPoint.X;
                        m_ghostSegment.Y2 = m_endPoint.Y;
                    }

                    Design.Presentor.View.RenderAll(false);
                }
            }
            #endregion
        }

        public void OnMouseDoubleDown(MouseEventArgs e)
        {

        }

        public void OnMouseMove(MouseEventArgs e)
        {
            // Nothing is tracked while the counter is below zero.
            if (CanDraw == false) return;

            SetSnapPoint(e.Location, ref m_movePoint);

            //이동되는 위치의 Segment를 그린다.
            m_ghostSegment.X2 = m_movePoint.X;
            m_ghostSegment.Y2 = m_movePoint.Y;

            Design.Presentor.View.UpdateDynamicView();
        }

        public void OnMouseUp(MouseEventArgs e)
        {

        }


        public void OnKeyDown(KeyEventArgs e)
        {

        }
        #endregion

        #region IController 멤버

        public void Update()
        {
        }

        public void Redraw(Graphics graphics)
        {
            if (CanDraw)
            {
                // The ghost is painted with the highlight pen only while CanDraw holds.
                m_ghostSegment.HighlightDraw(graphics, Design.Presentor.View.ViewHandler, m_highlightPen, null);
            }

            #region Notice descriptions

            // Text is drawn under a 15× scale, so the second line at 1.2 sits 18 units below the
            // title; ResetTransform afterwards keeps the scale out of later drawing.
            graphics.ScaleTransform(15, 15);

            string title = "[Segment Draw Mode]";
            graphics.DrawString(title, GraphicsFactory.GetFont("Arial"), Brushes.White, 0, 0);


            string description = "Cancel : ESC";
            graphics.DrawString(description, GraphicsFactory.GetFont("Arial"), Brushes.White, 0, 1.2f);

            graphics.ResetTransform();
            #endregion
        }
        #endregion

        #region Properties

        public override bool CanDraw
        {
            // Drawing is enabled from zero upward; CanSetStartPoint and CanSetEndPoint split that
            // range into exactly zero and positive.
            get { return m_clickCounter >= 0; }
        }
        #endregion

        #region Methods

        /// <summary>
        /// ghost 도형들을 초기화한다. 
        /// </summary>
        protected override void Initialize()
        {
            // Clears both picked figures and the ghost coordinates; the click counter is left to
            // the caller.
            m_fromNodeFigure = null;
            m_toNodeFigure = null;

            m_ghostSegment.X1 = 0;
            m_ghostSegment.Y1 = 0;
            m_ghostSegment.X2 = 0;
            m_ghostSegment.Y2 = 0;
        }

        protected void MakeGhostSegment()
        {
            // Only the end moves; the start stays where the start click put it.
            m_ghostSegment.X2 = m_endPoint.X;
            m_ghostSegment.Y2 = m_endPoint.Y;
        }

        /// <summary>
        /// 클릭한 지점의 포인트와 node figure를 한다.
        /// </summary>		
        private void SetNodeFigureAndSegmentPoint(Point point)
        {
            // Each call builds a fresh checker with the enlarged pick radius.
            var figureFinder = new NodeCollisionChecker(Design, m_checkNodeRadius);

            PointD pickingPoint = new PointD(0, 0);

            // Snap된 지점으로 부터 Node가 있는지 확인
            SetSnapPoint(point, ref pickingPoint);
            // The snapped point is tried first; only if no node is found there is the raw click
            // position tried, and a hit there replaces the picking point.
            figureFinder.Execute(pickingPoint);

            // 없다면
            if (figureFinder.Success == false)
            {
                // 정확한 지점으로 부터 Node가 있는지 확인
                PointD exactPoint = new PointD(0, 0);
                SetPoint(point, ref exactPoint);
                figureFinder.Execute(exactPoint);

                if (figureFinder.Success)
                {
                    pickingPoint = exactPoint;
                }
            }

            // 노드를 찾았다면
            if (figureFinder.Success)
            {
                IFigure figure = figureFinder.CollisionFigure;
                ICircle circle = figure as ICircle;
                // Node figures are expected to be circles, and their centre, not the click,
                // becomes the endpoint.
                System.Diagnostics.Debug.Assert(circle != null);

                // Tool 초기화 모드
                if (CanSetStartPoint)
                {
                    m_fromNodeFigure = figure;
                    m_startPoint.X = circle.CenterX;
                    m_startPoint.Y = circle.CenterY;
                }

                // The two branches are exclusive because the counter is either zero or positive; a
                // negative counter sets nothing.
                if (CanSetEndPoint)
                {
                    m_toNodeFigure = figure;
                    m_endPoint.X = circle.CenterX;
                    m_endPoint.Y = circle.CenterY;
                }
            }
            // Snap 된 지점으로 부터 Node가 없다면
            else
            {
                // With no node hit, the endpoint comes from GetSnapPoint of the picking point, and
                // the figure field is not assigned, so it stays null after Initialize.
                if (CanSetStartPoint) m_startPoint = GetSnapPoint(pickingPoint);
                if (CanSetEndPoint) m_endPoint = GetSnapPoint(pickingPoint);
            }
        }

        #region  State

        private bool CanSetStartPoint
        {
            get { return m_clickCounter == 0; }
        }

        private bool CanSetEndPoint
        {
            get { return m_clickCounter > 0; }
        }

        /// <summary>
        /// Segment 생성을 시도 할 수 있는 조건인가?
        /// </summary>
        private bool CanCreateSegment
        {
            get
            {
                //값 조건 검사
                if (m_clickCounter <= 0) return false;

                // The same-node and duplicate checks apply only when both ends hit nodes; if
                // either end is a free point, creation is allowed.
                if (m_fromNodeFigure != null && m_toNodeFigure != null)
                {
                    if (m_fromNodeFigure == m_toNodeFigure)
                    {
                        System.Diagnostics.Debug.WriteLine("픽킹된 두 노드가 같음");
                        return false;
                    }

                    //이미 동일한 종류의 세그멘트가 존재하는지 검사
                    if (ExistDuplicatedSegment(m_fromNodeFigure.UniqueName, m_toNodeFigure.UniqueName)) return false;
                }

                return true;
            }
        }

        #endregion

        /// <summary>
        /// 동일한 출발 , 도착지점의 세그먼트가 존재하는지 조회한다.
        /// </summary>		
        /// <param name="fromNodeId">beginning node id</param>
        /// <param name="toNodeId">end node id</param>
        private bool ExistDuplicatedSegment(string fromNodeId, string toNodeId)
        {
            System.Diagnostics.Debug.Assert(fromNodeId != null);
            System.Diagnostics.Debug.Assert(toNodeId != null);

            Node fromNode = Design.Document.Topologies.FindItem<Node>(fromNodeId);
            System.Diagnostics.Debug.Assert(fromNode != null);

            // Walks every segment attached to the from-node and reports a duplicate if either of
            // its ends is the target node. An existing N2–N1 segment therefore blocks a new
            // N1-to-N2 segment just as N1–N2 would.
            foreach (var attached in from attachInfo in fromNode.ConnectedSegments
                                     select attachInfo.SegmentId
                                         into id
                                         select Design.Document.Topologies.FindItem<Segment>(id))
            {
                System.Diagnostics.Debug.Assert(attached != null);
                if (attached.StartNodeId.Equals(toNodeId) || attached.EndNodeId.Equals(toNodeId))
                {
                    return true;
                }
            }

            return false;
        }
        #endregion
    }
}
