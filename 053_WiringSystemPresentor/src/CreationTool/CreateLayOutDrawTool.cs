/*
 * Interactive tool that builds harness segments one at a time from a dialog-supplied length and
 * angle, chaining each new segment from the end of the last. Mouse clicks and the Return key both
 * call CreateLayout. CreateLayout commits a segment through NodeWithSegmentCreation, opens
 * DrawLayoutForm for the next length and angle, and moves the cursor to the proposed end point.
 * While the mouse moves, the shift-key mode can snap the pointer to angles of segments already at
 * the start node or to the helper's 90-gap angles, and an exact angle match switches on a
 * full-view guide line. Redraw paints the ghost segment, the length circle, an angle arc with its
 * value and a mode banner, using the shared point, counter and pen state.
 */
using System;
using System.Diagnostics;
using System.Linq;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Collections.Generic;
using System.Windows.Forms;

using ZenbeNex;
using ZenbeNex.View;
using ZenbeNex.Kernel;
using ZenbeNex.Controller;
// using ZenbeNex.Coordinate; (no file declares this namespace)
using ZenbeNex.Util;

using Lemonade.Mathmatics;

using Pair = Lemonade.Pair<Lemonade.Mathmatics.PointD, ZenbeNex.IFigure>;

using WiringSystem.Model;
// using WiringSystem.Model.Base; (no file declares this namespace)
// using WiringSystem.Model.Attribute; (no file declares this namespace)
// using WiringSystem.Model.Const; (no file declares this namespace)
// using WiringSystem.Model.Heaven; (no file declares this namespace)
// using WiringSystem.Model.Height; (no file declares this namespace)
using WiringSystem.Model.Topology;
// using WiringSystem.Model.Generic; (no file declares this namespace)

// using WiringSystem.Presentor.Common; (no file declares this namespace)
using WiringSystem.Presentor.Report;
using WiringSystem.Presentor.Helper;
// using WiringSystem.Presentor.FigureGui; (no file declares this namespace)
// using WiringSystem.Presentor.Command; (no file declares this namespace)
// using WiringSystem.Presentor.UserInput; (no file declares this namespace)
// using WiringSystem.Presentor.PropertyControl; (no file declares this namespace)
using WiringSystem.Presentor.Collision;
using WiringSystem.Presentor.CompositeAction;
using WiringSystem.Presentor.Gui.FBD_UI;



namespace WiringSystem.Presentor.CreationTool
{
    public class CreateLayOutDrawTool : CreateHarnessTool, IController
    {
        #region 메개 변수 및 프로퍼티
        /// <summary>
        /// Node figure snapped at the current start point, or null when the start was placed on
        /// empty space; it goes with the start point to NodeWithSegmentCreation and is the node
        /// whose segment angles fill _angleList.
        /// </summary>
        IFigure m_fromNodeFigure = null;


        /// <summary>
        /// Length and angle last confirmed in DrawLayoutForm; null until the first OK, and fed back
        /// into the form to prefill it.
        /// </summary>
        LayoutUIInfo m_layoutinfo;
        /// <summary>
        /// Preview segment: X1,Y1 hold the chain start and X2,Y2 follow the proposed end; the same
        /// figure is handed to NodeWithSegmentCreation.
        /// </summary>
        readonly SegmentFigure m_ghostSegment;
        /// <summary>
        /// Node figure snapped at the end point, passed with it to NodeWithSegmentCreation; null
        /// when the end is free.
        /// </summary>
        IFigure m_toNodeFigure;
        /// <summary>
        /// Angle of the segment being placed; CreateLayout(double) and OnMouseMove store radians
        /// here, and AngleHighlightDraw overwrites it with the arc's sweep.
        /// </summary>
        double m_sweepAngle = 0;
        double m_startAngle = 0;

        /// <summary>
        /// Circle around the chain start with the confirmed LayoutLength as its radius, showing
        /// where allowed end points lie; created only after the dialog returns OK.
        /// </summary>
        ICircle m_ghostCircle;
        /// <summary>
        /// Snap radius for picking an existing node: 1.2 times the design's node radius, so a click
        /// slightly outside a node still picks it.
        /// </summary>
        readonly double m_checkNodeRadius;

        /// <summary>
        /// CAD point that the pointer or the dialog result currently proposes as the segment
        /// direction; Redraw also resets it to the ghost segment end each frame.
        /// </summary>
        PointD m_movePoint = new PointD(0, 0);
        System.Drawing.Pen m_CirClehighlightPen;
        System.Drawing.Pen m_SegmenthighlightPen;

        Brush m_brush;

        /// <summary>
        /// Checker on the node layer, run at m_movePoint on each mouse move; its Success and
        /// CollisionFigure decide the red node highlight in Redraw.
        /// </summary>
        public ICollisionChecker CollisionChecker { get { return m_collCheck; } }
        readonly ICollisionChecker m_collCheck;

        /// <summary>
        /// Pen for that collision highlight, kept apart from the shared m_highlightPen that
        /// AngleHighlightDraw recolors.
        /// </summary>
        readonly Pen m_hilightPen;

         public delegate void CollisionOccurHandler(ICollisionChecker collCheck);

        /// <summary>
        /// Set after the dialog moves the cursor, so the next OnMouseMove keeps the computed point
        /// instead of reading it from the mouse.
        /// </summary>
        bool m_lockMovePoint = false;
        /// <summary>
        /// Shift-key snap mode cycled by OnKeyDown: 0 means no pointer tracking, 1 snaps to angles
        /// in _angleList, 2 uses the 90-gap snapping.
        /// </summary>
        int m_shiftCount = 0;

        /// <summary>
        /// True while the pointer angle exactly equals an angle in _angleList, which makes Redraw
        /// draw m_parallelLine.
        /// </summary>
        bool m_existParallelIntersectPoint = false;

        /// <summary>
        /// Angles of segments already joined to m_fromNodeFigure, refreshed on each dialog OK and
        /// compared in degrees with the pointer angle.
        /// </summary>
        List<double> _angleList =new List<double>();

        /// <summary>
        /// The base constructor runs first and provides Design; the preview figures start at the
        /// origin.
        /// </summary>
        public CreateLayOutDrawTool(IHarnessDesign design)
            : base(design)
        {
      
            m_ghostSegment = new SegmentFigure(new PointD(0, 0), new PointD(0, 0));

            m_checkNodeRadius = AppHelper.GetNodeRadius(design) * 1.2f;
            m_CirClehighlightPen = PenSettingHelper.HilightPen_200Red5Round();
            m_SegmenthighlightPen = PenSettingHelper.HilightPen_100Lime10Round();


            m_brush = Brushes.Red;

            // Hit tests only the node layer, through the view and its selection service.
            m_collCheck = new CollisionChecker2(Design.Presentor.View, design.Presentor.SelectionService, AppHelper.GetLayer(design, HarnessLayerType.Node), null);

            m_hilightPen = PenSettingHelper.HilightPen_200Red10Round();

            m_parallelLine = new SegmentFigure(new PointD(0, 0), new PointD(0, 0));
        }
        #endregion



        /// <summary>
        /// 왼쪽 마우스 버튼 누를때
        /// </summary>
        /// <param name="e"></param>
        public void OnMouseDown(MouseEventArgs e)
        {
            // Other buttons are ignored, so right or middle clicks never move the chain.
            if (e.Button != System.Windows.Forms.MouseButtons.Left)
                return;

            // The counter is raised before the checks, so CanSetStartPoint and CreateLayout see
            // the updated value.
            IncreaseClickCounter();

            // A new start is placed only at counter 0: it snaps to a nearby node center or takes
            // the raw click, and the ghost segment collapses onto it so nothing stale is drawn.
            if (CanSetStartPoint)
            {
                SetNodeFigureAndSegmentPoint(e.Location);

                m_ghostSegment.X1 = m_startPoint.X;
                m_ghostSegment.Y1 = m_startPoint.Y;
                m_ghostSegment.X2 = m_startPoint.X;
                m_ghostSegment.Y2 = m_startPoint.Y;
            }

            CreateLayout();
        }


        /// <summary>
        /// Commits the pending segment when the counter is positive, then asks for the next length
        /// and angle; the commit uses the confirmed LayoutAngle when the pointer lies within 2° of
        /// it, otherwise the direction from start to m_endPoint.
        /// </summary>
        private void CreateLayout()
        {
            if (CanSetEndPoint)
            {
                if (m_startAngle != 0)
                {
                    CreateLayout(MathUtil.DegreeToRadian(m_startAngle));
                }
                else
                {
                    //동적 각도 사용

                          
                        double ca = m_layoutinfo.LayoutAngle;
                        // Both values are in degrees: la is the pointer direction from the start,
                        // ca the confirmed layout angle.
                        double la = GeometryUtil.GetAngle(m_startPoint.X, m_startPoint.Y, m_movePoint.X, m_movePoint.Y);

                        // A negative layout angle counts as unset, so the pointer direction is
                        // adopted and stored for later calls.
                        if (ca < 0)
                        {
                            m_layoutinfo.LayoutAngle = la;
                            ca = la;
                        }


                        // Example: layout angle 30 and pointer at 31.5 give 1.5, so the segment
                        // follows 30°; a pointer at 35 gives 5, so the direction of m_endPoint is
                        // used.
                        double angleDiff = Math.Abs(la - ca);

                        //2도 이상 차이나면 layout각도를 무시함. 2도 이내만 layout각도를 따른다.
                        if (angleDiff > 2)
                        {
                            // m_endPoint here is the end computed by the last mouse move, so its
                            // direction from the start becomes the angle in radians.
                            double ra = GeometryUtil.GetRadian(m_endPoint.X - m_startPoint.X, m_endPoint.Y - m_startPoint.Y);
                            CreateLayout(ra);
                        }
                        else
                        { 
                        CreateLayout(MathUtil.DegreeToRadian(ca));
                        }
                }
                // With the counter at 1, a node found at the new end becomes m_fromNodeFigure and
                // its center the next start point, chaining segments; with no node there the start
                // point is left unchanged.
                SetNodeFigureAndSegmentRelationPoint(m_endPoint);
           

                // The ghost now runs from the committed end to the pointer, previewing the next
                // segment.
                m_ghostSegment.X1 = m_endPoint.X;
                m_ghostSegment.Y1 = m_endPoint.Y;
                m_ghostSegment.X2 = m_movePoint.X;
                m_ghostSegment.Y2 = m_movePoint.Y;
            }

            // A new dialog on every call, prefilled from the previous layout info and, when a
            // start node exists, from the angle FBDHelper reports for it, where -1 means none.
            DrawLayoutForm form = new DrawLayoutForm();

            if (m_layoutinfo != null)
                form.SetLayoutInfo(m_layoutinfo);

            if (m_fromNodeFigure != null)
            {
                double lenth = FBDHelper.SegmentAngleByNodeId(Design, m_fromNodeFigure.UniqueName);
                if (lenth != -1)
                    form.SetLayoutAngle(lenth);



            }


            if (form.ShowDialog() == DialogResult.OK)
            {

                // The angle list is refreshed only when the start node is still in the topology;
                // otherwise the previous list stays.
                if (m_fromNodeFigure != null)
                {
                    Model.Topology.Node node = Design.Document.Topologies.FindItem<Model.Topology.Node>(m_fromNodeFigure.UniqueName);

                    if (node != null)
                        _angleList = FBDHelper.GetSegmentAngleListByNodeM(Design, m_fromNodeFigure.UniqueName);

                }
                m_layoutinfo = form.GetLayoutInfo();

                // Centered on the ghost start, which after a commit is the previous end.
                m_ghostCircle = new CircleFigure(m_ghostSegment.X1, m_ghostSegment.Y1,m_layoutinfo.LayoutLength);

                // End proposed by the dialog: LayoutLength away from the ghost start along
                // LayoutAngle, converted from degrees to radians.
                PointD angleOnMovePoint = GeometryUtil.GetRotatePoint(new PointD(m_ghostSegment.X1, m_ghostSegment.Y1), m_layoutinfo.LayoutLength,  MathUtil.DegreeToRadian(m_layoutinfo.LayoutAngle));

                m_movePoint.X = angleOnMovePoint.X;
                m_movePoint.Y = angleOnMovePoint.Y;



                m_ghostSegment.X2 = angleOnMovePoint.X;
                m_ghostSegment.Y2 = angleOnMovePoint.Y;


                // Stops the next OnMouseMove from replacing this point with the old cursor
                // location.
                m_lockMovePoint = true;

                // The point goes from CAD to view pixels to screen coordinates of the presentor
                // control, so the cursor lands on the proposed end.
                System.Drawing.Point en = new System.Drawing.Point();
                ViewUtil.ConvertToPixelCoord(Design.Presentor.View, m_movePoint, ref en);
                Control wc = Design.Presentor as Control;
                Point mouseNewPosition = wc.PointToScreen(en);
                Cursor.Position = mouseNewPosition;



                // Counter back to 0 so CanDraw is true and the next click or Return starts a fresh
                // count; shift snapping is switched off.
                m_clickCounter = 0;
                m_shiftCount = 0;
                Design.Presentor.View.UpdateDynamicView();
            }

            // On Cancel the form is closed and the view returns to selection mode.
            if (form.DialogResult == DialogResult.Cancel)
            {
                form.Close();
                Design.Presentor.View.RestoreSelectionMode();           
            }

        }

        public void OnMouseDoubleDown(MouseEventArgs e)
        {

        }


        /// <summary>
        /// 마우스 드래딩
        /// </summary>
        /// <param name="e"></param>
        public void OnMouseMove(MouseEventArgs e)
        {
            Design.Presentor.SelectionService.SetupHitTestInfo(e.Location);

            // The check uses m_movePoint as it stood before this move updates it.
            m_collCheck.Execute(m_movePoint);

            // With shift mode 0 the pointer position is not tracked; only the view refreshes.
            if (m_shiftCount > 0)
            {
                if (!m_lockMovePoint)
                    ViewUtil.ConvertToCadCoord(Design.Presentor.View, e.Location, ref m_movePoint);


                if (CanDraw)
                { 
                    if (!m_lockMovePoint)
                        SetPoint(e.Location, ref m_movePoint);


                    // 드래그시 초기 포인트와 마우스 포인트사이의 각도를 구한다.
                    RotateParameter rp = new RotateParameter();

                    // Mode 1 moves the point so its direction matches an angle from _angleList, as
                    // chosen by the geometry helper.
                    if (m_shiftCount == 1)
                    {
                         rp = GeometryUtil.GetUnitRotateAngleByAppointParam(m_startPoint.X, m_startPoint.Y, m_movePoint.X, m_movePoint.Y, _angleList);
                        m_movePoint.X = rp.LocationX;
                        m_movePoint.Y = rp.LocationY;


                    }
                    // Mode 2 applies the helper's 90-gap snapping instead.
                    if (m_shiftCount == 2)
                    {
                        rp = GeometryUtil.GetUnitRotateAngleBy90GapParam(m_startPoint.X, m_startPoint.Y, m_movePoint.X, m_movePoint.Y);
                    
                    
                        m_movePoint.X = rp.LocationX;
                        m_movePoint.Y = rp.LocationY;
                
                    }
                    // a is in degrees; it is compared with the list and converted to radians for
                    // the sweep.
                    double a = GeometryUtil.GetAngle(m_startPoint.X, m_startPoint.Y, m_movePoint.X, m_movePoint.Y);

                  
                    m_sweepAngle = MathUtil.DegreeToRadian(a);

                    if (m_layoutinfo != null)
                    {



                        // The end keeps the confirmed length and takes only the pointer's
                        // direction, e.g. length 10 with the pointer 3 units away still gives an
                        // end 10 units from the start.
                        m_endPoint = GeometryUtil.GetRotatePoint(m_startPoint, m_layoutinfo.LayoutLength, m_sweepAngle);


                        m_ghostSegment.X2 = m_endPoint.X;
                        m_ghostSegment.Y2 = m_endPoint.Y;
                    }

                    // An exact match builds the guide line through start and pointer and stops;
                    // each non-matching angle clears the flag, and an empty list leaves it as it
                    // was.
                    foreach (double angle in _angleList)
                    {
                        if (angle == a)
                        {
                            //평행 라인 구하기
                            SegmentFigure seg = new SegmentFigure(new PointD(m_startPoint.X, m_startPoint.Y), new PointD(m_movePoint.X, m_movePoint.Y));

                            SetParallelLine(seg);

                            m_existParallelIntersectPoint = true;
                            break;
                        }
                        m_existParallelIntersectPoint = false;
                    }


                }
            
            
            // Unlocking happens only here, inside the shift-mode branch, so with mode 0 the lock
            // stays set.
            m_lockMovePoint = false;

            }

            // Repaint runs on every move, whatever the mode.
            Design.Presentor.View.UpdateDynamicView();

        }



        public void OnMouseUp(MouseEventArgs e)
        {
        }


        public void OnKeyDown(System.Windows.Forms.KeyEventArgs e)
        {

            // Keys are ignored while CanDraw is false, i.e. while the counter is exactly 1.
            if (!CanDraw)
                return;

     

            // Each Shift press advances the mode 0→1→2 and back to 0.
            if (e.KeyCode == System.Windows.Forms.Keys.ShiftKey)
            {
                m_shiftCount++;

                if (m_shiftCount == 3)
                    m_shiftCount = 0;
            }

            // Return commits like a click but raises the counter directly instead of through
            // IncreaseClickCounter.
            if (e.KeyCode == System.Windows.Forms.Keys.Return)
            {
                m_clickCounter++;
        

                CreateLayout();
            }


        }

        public void Update()
        {
        }


        public void Redraw(System.Drawing.Graphics graphics)
        {

            if (m_collCheck.Success)
            {
                m_collCheck.CollisionFigure.HighlightDraw(graphics, Design.Presentor.View.ViewHandler, m_hilightPen, null);
            }

            if (CanDraw)
            {
                if (m_ghostSegment != null)
                {//세크먼트 그리는 그리는 중...
                    // Each frame the move point is reset to the ghost end, so the angle arc below
                    // measures the ghost direction.
                    m_movePoint.X = m_ghostSegment.X2;
                    m_movePoint.Y = m_ghostSegment.Y2;

                    m_ghostSegment.HighlightDraw(graphics, Design.Presentor.View.ViewHandler, m_highlightPen, null);
          
        
                }
                // The angle arc and length circle appear only once a layout has been confirmed.
                if (m_ghostCircle != null)
                {
                    AngleHighlightDraw(graphics, Design.Presentor.View.ViewHandler);



                    IFigure figure = m_ghostCircle as IFigure;

                    figure.HighlightDraw(graphics, Design.Presentor.View.ViewHandler,m_CirClehighlightPen, null);
                }

                if (m_fromNodeFigure != null)
                {
                    // Ring at 1.5 times the start node's half width, marking where the chain
                    // begins.
                    CircleFigure circle = new CircleFigure(m_fromNodeFigure.FitBox.CenterX, m_fromNodeFigure.FitBox.CenterY, m_fromNodeFigure.FitBox.HalfWidth * 1.5);
                    circle.HighlightDraw(graphics, Design.Presentor.View.ViewHandler, m_CirClehighlightPen, null);
                }

                // The shared pen's color and dash style change only for this draw and are restored
                // afterward, so the ghost segment keeps its look.
                if (m_existParallelIntersectPoint)
                {

                   Color  originalColor = m_highlightPen.Color;


                   // Complementary color taken from the view, so the dashed guide contrasts with
                   // it.
                   Color complementaryColor = GraphicsHelper.GetComplementaryColor(Design.Presentor.View as ICadPresentor);
                   DashStyle originalDashStyle = m_highlightPen.DashStyle;
                   m_highlightPen.Color = complementaryColor;
                   m_highlightPen.DashStyle = DashStyle.Dash;

                   m_parallelLine.HighlightDraw(graphics, Design.Presentor.View.ViewHandler, m_highlightPen, null);
                   m_highlightPen.DashStyle = originalDashStyle;
                   m_highlightPen.Color = originalColor;
                }
            }

            // Text is drawn in a 15× scaled space, so the second line at 1.2 units sits just below
            // the first; ResetTransform then clears the scaling.
            graphics.ScaleTransform(15, 15);
            string strMsg = "[Segment Draw Mode]";
            graphics.DrawString(strMsg, GraphicsFactory.GetFont("Arial"), System.Drawing.Brushes.White, 0, 0);
            string strMsg3 = "Cancel : ESC";
            graphics.DrawString(strMsg3, GraphicsFactory.GetFont("Arial"), System.Drawing.Brushes.White, 0, 1.2f);

            graphics.ResetTransform();
        }

        public override bool CanDraw
        {
            get
            {

                // Only a counter of exactly 1 disables drawing; 0, 2 and higher all allow it.
                if (m_clickCounter==1)
                    return false;
                else
                    return true;
            }
        }


        protected override void Initialize()
        {
            // Clears the snapped nodes and collapses the ghost to the origin; the counter, layout
            // info, angle list and ghost circle are left unchanged.
            m_fromNodeFigure = null;
            m_toNodeFigure = null;
            m_ghostSegment.X1 = 0;
            m_ghostSegment.Y1 = 0;
            m_ghostSegment.X2 = 0;
            m_ghostSegment.Y2 = 0;
        }




        protected void MakeGhostSegment()
        {
            // Only the ghost end moves; its start stays where the chain began.
            m_ghostSegment.X2 = m_endPoint.X;
            m_ghostSegment.Y2 = m_endPoint.Y;
        }


        private bool CanSetStartPoint
        {
            get
            {
                return m_clickCounter == 0;
            }
        }
        private bool CanSetEndPoint
        {
            get
            {
                // Any positive count means an end point is pending; with CanSetStartPoint
                // requiring 0, the two are never both true.
                return m_clickCounter > 0;

            }
        }



        /// <summary>
        /// Allows a segment only after a click, and, when both ends snapped to nodes, only if those
        /// nodes differ and are not already joined.
        /// </summary>
        private bool CanCreateSegment
        {
            get
            {
                if (m_clickCounter <= 0)
                    return false;

                // With either end free, the pair checks are skipped and creation is allowed.
                if (m_fromNodeFigure != null && m_toNodeFigure != null)
                {
                    if (m_fromNodeFigure == m_toNodeFigure)
                    {
                        Debug.WriteLine("픽킹된 두 노드가 같음");
                        return false;
                    }

                    if (ExistDuplicatedSegment(m_fromNodeFigure.UniqueName, m_toNodeFigure.UniqueName))
                        return false;
                }

                return true;
            }
        }

        private bool ExistDuplicatedSegment(string fromNodeId, string toNodeId)
        {
            Debug.Assert(fromNodeId != null);
            Debug.Assert(toNodeId != null);

            Model.Topology.Node fromNode = Design.Document.Topologies.FindItem<Model.Topology.Node>(fromNodeId);
            Debug.Assert(fromNode != null);

            // Direction is ignored: a segment counts if either its start or end is the target
            // node, so an existing B→A blocks a new A→B.
            return fromNode.ConnectedSegments
                .Select(attachInfo => attachInfo.SegmentId)
                .Select(id => Design.Document.Topologies.FindItem<Model.Topology.Segment>(id))
                .Any(segment =>
                {
                    // Debug.Assert checks run only in debug builds.
                    Debug.Assert(segment != null);
                    return segment.StartNodeId.Equals(toNodeId) || segment.EndNodeId.Equals(toNodeId);
                });
        }

        /// <summary>
        /// 노드 피겨, 노드 포인트, 세그먼트 포인트 설정
        /// </summary>
        /// <param name="clickPoint"></param>
        private void SetNodeFigureAndSegmentPoint(System.Drawing.Point clickPoint)
        {
            // Picks reach m_checkNodeRadius, 1.2 node radii from the click.
            NodeCollisionChecker nodeCollisionChecker = new NodeCollisionChecker(Design, m_checkNodeRadius);
            PointD cadPoint = new PointD(0, 0);
            SetPoint(clickPoint, ref cadPoint);

            nodeCollisionChecker.Execute(cadPoint);

            // On a hit the point snaps to the node circle's center; CanSetStartPoint and
            // CanSetEndPoint exclude each other, so only one end is set.
            if (nodeCollisionChecker.Success)
            {
                IFigure figure = nodeCollisionChecker.CollisionFigure;
                ICircle circle = figure as ICircle;
                Debug.Assert(circle != null);

                if (CanSetStartPoint)
                {
                    m_fromNodeFigure = figure;
                    m_startPoint.X = circle.CenterX;
                    m_startPoint.Y = circle.CenterY;
                }
                if (CanSetEndPoint)
                {
                    m_toNodeFigure = figure;
                    m_endPoint.X = circle.CenterX;
                    m_endPoint.Y = circle.CenterY;
                }
            }
            else
            {
                // On a miss the raw CAD point is used and no node figure is recorded, leaving any
                // earlier figure in place.
                if (CanSetStartPoint)
                    m_startPoint = cadPoint;
                if (CanSetEndPoint)
                    m_endPoint = cadPoint;
            }
        }

        /// <summary>
        /// Same snapping as SetNodeFigureAndSegmentPoint but from a CAD point; on a hit, count 1
        /// sets the start node and point, 2 sets the end, and higher counts set nothing.
        /// </summary>
        private void SetNodeFigureAndSegmentRelationPoint(PointD clickPoint)
        {
            NodeCollisionChecker nodeCollisionChecker = new NodeCollisionChecker(Design, m_checkNodeRadius);
            PointD cadPoint = new PointD(0, 0);
            cadPoint = clickPoint;

            nodeCollisionChecker.Execute(cadPoint);

            if (nodeCollisionChecker.Success)
            {
                IFigure figure = nodeCollisionChecker.CollisionFigure;
                ICircle circle = figure as ICircle;
                Debug.Assert(circle != null);

                if (m_clickCounter == 1)
                {
                    m_fromNodeFigure = figure;
                    m_startPoint.X = circle.CenterX;
                    m_startPoint.Y = circle.CenterY;
                }
                if (m_clickCounter == 2)
                {
                    m_toNodeFigure = figure;
                    m_endPoint.X = circle.CenterX;
                    m_endPoint.Y = circle.CenterY;
                }
            }
            else
            {
                // On a miss only the end point can change, because the caller runs with a positive
                // counter.
                if (CanSetStartPoint)
                    m_startPoint = cadPoint;
                if (CanSetEndPoint)
                    m_endPoint = cadPoint;
            }
        }

        public void AngleHighlightDraw(System.Drawing.Graphics gfx, IViewHandler vh)
        {

            
            double sa = GeometryUtil.GetAngle(m_startPoint.X, m_startPoint.Y, m_movePoint.X, m_movePoint.Y);
            // Arc runs from 0 to sa degrees about the start; its 1.5-grid-step radius supplies
            // angles and the label, not the drawn size.
            ArcFigure arc = new ArcFigure(m_startPoint.X, m_startPoint.Y, Design.SheetInformation.GridStepX * 1.5f, 0, sa);

            ArcDrawer arcdrw = DrawingConverter.GetArcDrawer(arc, vh);


            // This is the shared highlight pen, not a copy, so the red color and arrow caps set
            // here stay on it for every later use of m_highlightPen, including the ghost segment drawn
            // next frame.
            Pen curveLinePen = this.m_highlightPen;
            curveLinePen.Color = Color.Red;
            curveLinePen.CustomStartCap = GraphicsFactory.CustomArrowCap;
            curveLinePen.CustomEndCap = GraphicsFactory.CustomArrowCap;

            // Arc center in pixels; all drawing below is in pixel space.
            float svpCtPtx = (float)(vh.XPositionToPixel(arc.CenterX));
            float svpCtPty = (float)(vh.YPositionToPixel(arc.CenterY));

            #region 화살표 각도 1
            PointD originalST = arc.StartPoint;
            float STx = (float)(vh.XPositionToPixel(originalST.X));
            float STy = (float)(vh.YPositionToPixel(originalST.Y));

            PointD originalED = arc.EndPoint;
            float EDx = (float)(vh.XPositionToPixel(originalED.X));
            float EDy = (float)(vh.YPositionToPixel(originalED.Y));


            // The arc's own start pixel is replaced by a point 100 pixels right of the center, the
            // 0° reference.
            STx = svpCtPtx + 100;
            STy = svpCtPty;

            float tstx = (float)vh.XPixelToPosition(STx);
            float tsty = (float)vh.YPixelToPosition(STy);


            // tstx minus the start X is that 100-pixel offset in CAD units, e.g. 25 units at 4
            // pixels per unit, used as the rotated line's length.
            PointD newEpoint = GeometryUtil.GetRotatePoint(m_startPoint, tstx-m_startPoint.X, MathUtil.DegreeToRadian(sa));

            EDx = (float)vh.XPositionToPixel(newEpoint.X);
            EDy = (float)vh.YPositionToPixel(newEpoint.Y);

            // Arc radius in pixels; the arc box is a 140-pixel square centered on the start.
            float calDis = 70;

            #endregion

            float radix = calDis * 2;



            if (radix > 8)
                gfx.DrawArc(curveLinePen, svpCtPtx - (calDis), svpCtPty - (calDis), radix, radix, arcdrw.StartAngle, arcdrw.SweepAngle);


            curveLinePen.StartCap = LineCap.NoAnchor;
            curveLinePen.EndCap = LineCap.NoAnchor;
            gfx.DrawLine(curveLinePen, svpCtPtx, svpCtPty, STx, STy);
            gfx.DrawLine(curveLinePen, svpCtPtx, svpCtPty, EDx, EDy);



            // Label offset 6 pixels right and 33 down from the center.
            float disx = 6 + svpCtPtx;
            float disy = 33 + svpCtPty;

       
 
            Font f = GraphicsFactory.GetFont("Arial");
            gfx.TranslateTransform(disx, disy);
            gfx.ScaleTransform(30, 30);
            // Prints one decimal between the angle sign and degree mark, e.g. 45 becomes ∠45.0˚;
            // the 30× scale enlarges the font.
            gfx.DrawString(arc.SweepAngle.ToString("∠0.0˚"),
                f,
                Brushes.Beige,
                0, 0);


            gfx.ResetTransform();

            // Replaces the radian value stored by OnMouseMove with the arc's sweep.
            m_sweepAngle = arc.SweepAngle;
        }

        /// <summary>
        /// Commits one segment of length LayoutLength at the given angle from the start point, then
        /// pans the view by the segment vector so the new end keeps its place on screen.
        /// </summary>
        void CreateLayout(double radian)
        {
            m_sweepAngle = radian;
            m_endPoint = GeometryUtil.GetRotatePoint(m_startPoint, m_layoutinfo.LayoutLength, m_sweepAngle);


            MakeGhostSegment();

            // Each end pairs its point with its snapped node figure, which is null when that end
            // is free.
            Pair startPair = new Pair(new PointD(m_startPoint.X, m_startPoint.Y), m_fromNodeFigure);
            Pair endPair = new Pair(new PointD(m_endPoint.X, m_endPoint.Y), m_toNodeFigure);
            Segment segment = CreateFBDSegmentProperty.CreateSegement(m_layoutinfo, "");
            NodeWithSegmentCreation action = new NodeWithSegmentCreation(Design,  startPair, endPair, segment, m_ghostSegment, m_layoutinfo, false);
            action.Execute();


            double dx = endPair.FirstItem.X - startPair.FirstItem.X;
            double dy = endPair.FirstItem.Y - startPair.FirstItem.Y;
            // Example: start (0,0) and end (8,6) shift every view bound by 8 in X and 6 in Y.
            RefreshViewPort(new Vector2D(dx, dy));
            Design.Presentor.View.RenderAll(true);
        }
        /// <summary>
        /// Moves all four view bounds by the vector and keeps the view size, e.g. an X range of
        /// 0..100 with vec.X 30 becomes 30..130.
        /// </summary>
        private void RefreshViewPort(Vector2D vec)
        {
            IViewHandler vh = Design.Presentor.View.ViewHandler;

            ViewPort vp = new ViewPort(
                       vh.MinX,
                       vh.MaxX,
                       vh.MinY,
                       vh.MaxY);

            vp.MinX = vp.MinX + vec.X;
            vp.MaxX = vp.MaxX + vec.X;
            vp.MinY = vp.MinY + vec.Y;
            vp.MaxY = vp.MaxY + vec.Y;

            Design.Presentor.View.ViewHandler.SetViewPort(vp);

        }

        /// <summary>
        /// Turns the segment into a guide line along the same direction through its midpoint,
        /// stretched to cross the whole visible view.
        /// </summary>
        protected void SetParallelLine(ILineSegment ls)
        {
            int viewWidth = Design.Presentor.View.SurfaceWidth;

            int viewHeight = Design.Presentor.View.SurfaceHeight;

            double startpointX = Design.Presentor.View.ViewHandler.XPixelToPosition(0);

            double startpointy = Design.Presentor.View.ViewHandler.YPixelToPosition(0);

            double endpointX = Design.Presentor.View.ViewHandler.XPixelToPosition(viewWidth);

            double endpointY = Design.Presentor.View.ViewHandler.YPixelToPosition(viewHeight);

            // hyp is the view diagonal in CAD units, the largest visible distance, so extending by
            // it both ways reaches past every edge.
            double hyp = GeometryUtil.GetDistance(startpointX, startpointy, endpointX, endpointY);

            double centerX = ls.CenterX;

            double centerY = ls.CenterY;

            // Opposite unit directions from the midpoint.
            Vector2D from = new Vector2D(ls.X2 - ls.X1, ls.Y2 - ls.Y1);

            Vector2D to = new Vector2D(ls.X1 - ls.X2, ls.Y1 - ls.Y2);

            from.ToNormalize();

            to.ToNormalize();

            double ls1x = centerX + hyp * to.X;

            double ls1y = centerY + hyp * to.Y;

            double ls2x = centerX + hyp * from.X;

            double ls2y = centerY + hyp * from.Y;

            // Example: segment (0,0)-(2,0) with hyp 10 gives midpoint (1,0) and a guide from
            // (-9,0) to (11,0).
            m_parallelLine.X1 = ls1x;
            m_parallelLine.Y1 = ls1y;
            m_parallelLine.X2 = ls2x;
            m_parallelLine.Y2 = ls2y;
        }
        /// <summary>
        /// Guide line figure reused for every match; Redraw draws it dashed while
        /// m_existParallelIntersectPoint is set.
        /// </summary>
        readonly SegmentFigure m_parallelLine;
    }
}
