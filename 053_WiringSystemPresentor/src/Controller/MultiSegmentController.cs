/*
 * Interactive controller for a polyline segment figure. It supports dragging the whole segment,
 * dragging an interior vertex by its grip, and moving the first and last points when the segment's
 * ends are driven by connected nodes. Every mouse move edits a ghost copy: the ghost is
 * translated, or one of its vertices is shifted by the one-tick offset. Mouse-up compares the
 * ghost with the real figure to queue a move or size action. It then runs strategies that
 * reposition the segment's annotation and the parts on it. Initialize must run on each press,
 * because it resets the grabbed vertex index and both end-control modes before grips are re-placed
 * and hit-tested.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

using Lemonade.Mathmatics;
// using Lemonade.Geometry.Shape; (no file declares this namespace)
using ZenbeNex.Controller;
using ZenbeNex.Kernel;
using ZenbeNex.Util;
using ZenbeNex;
using ZenbeNex.View;
using Lemonade.Core;
using ZenbeNex.Command;

using WiringSystem.Presentor.Helper;
using WiringSystem.Model.PartAssignments;
using WiringSystem.Model.Topology;
using WiringSystem.Model.Connectivity;
using WiringSystem.Model;
// using WiringSystem.Model.Types; (no file declares this namespace)
using WiringSystem.Presentor;
using System.Collections;

namespace WiringSystem.Presentor.Controller
{
    public class MultiSegmentController:BaseHarnessController,ISegmentController
    {
        /// <summary>
        /// For a rich polyline these point at the base polylines of the figure and the ghost.
        /// Otherwise they point at the figures themselves viewed as point lists.
        /// </summary>
        private IPolyPoint m_poly;
        private IPolyPoint m_ghostPoly;
        private IDrawer m_rectGripsDrawer;
        private List<IGripPoint> m_controlGrips;

        /// <summary>
        /// Index of the vertex being dragged, taken from the grip's TagIndex. The value -1 means no
        /// interior grip was hit, so mouse moves change only the node-driven ends, or the whole
        /// body.
        /// </summary>
        private int m_currentUptPointIndex;
        /// <summary>
        /// Chooses whether a vertex edit goes through RichPolylineFigure.UpdatePointAt or directly
        /// through IPolyPoint.SetPointAt.
        /// </summary>
        private bool m_isRichPolyline;
        private readonly Pen m_selPen;
        private readonly Pen m_hiddenLinePen;
        /// <summary>
        /// Scratch point reused by UpdateMovePoint. It holds the candidate position of the vertex
        /// currently being updated.
        /// </summary>
        private PointD m_movePoint = new PointD(0.0d, 0.0d);
        public MultiSegmentController(IHarnessDesign design, IFigure figure)
            : base(design, figure)
        {
            // Init needs Figure and GhostFigure, which the base constructor provides. It builds
            // the grips before the pens are configured.
            Init();

            m_selPen = GraphicsFactory.GetPen("SegmentControllerSelectPen");
            m_selPen.Color = Color.Green;
            m_selPen.Width = 2.0f;
            m_selPen.StartCap = LineCap.Round;
            m_selPen.EndCap = LineCap.Round;

            m_hiddenLinePen= GraphicsFactory.GetPen("HiddenPolylinePen");
            m_hiddenLinePen.Color = Color.SlateGray;
            m_hiddenLinePen.Width = 1.2f;
            m_hiddenLinePen.DashStyle = DashStyle.Dash;
        }

        /// <summary>
        /// Clears any grabbed vertex and sets both ends to Static. A new press therefore starts
        /// with no vertex or end movement until grips or relations say otherwise.
        /// </summary>
        public override void Initialize()
        {
            base.Initialize();
            m_currentUptPointIndex = -1;
            StartPointControl = SegmentControlType.Static;
            EndPointControl = SegmentControlType.Static;
        }

        public override void SetRelationControllers()
        {
            HarnessControlAgent.SetSegmentToDefaultRelation(m_design, this, Figure);
            HarnessControlAgent.SetSegmentToConnectorRelation(m_design, this, Figure);
            HarnessControlAgent.SetSegmentToNodesRalation(m_design, this, Figure);
            HarnessControlAgent.SetSegmentToMultiSegmentLocationRelation(m_design, this, Figure);
        }

        /// <summary>
        /// Order matters here. Grips are first moved onto the current vertices and only then
        /// hit-tested against the click. Only if no grip was hit does a hit on the figure itself
        /// enable a body move.
        /// </summary>
        public override void OnMouseDown(MouseEventArgs e, IHitTestInfo hitInfo)
        {
            Initialize();
            SetGripPointsLocation();
            SetSizeCategory(e.Location);      
            if (this.IsNotSizeControlling)
            {
                if (Figure.HitTest(hitInfo, m_view.ViewHandler))
                {
                    CanBodyMove = true;
                }
            }
        }

        public override void OnKeyDown(KeyEventArgs e)
        {
            //Do Nothing
        }

        /// <summary>
        /// Works against the ghost. Because the ghost already holds the positions from earlier
        /// ticks, only the one-tick offset is added on each move.
        /// </summary>
        public override void OnMouseMove(MouseEventArgs e)
        {            
            if (IsNotControllingTriggered) return;

            // avoid constraint to move segment.
            if (HarnessControlAgent.FreezeSegmentConstraint) return;

            var movingOffset = m_selService.FigureMoveOffset;
            if (CanBodyMove)
            {     
                m_ghostFigure.Move(movingOffset.OneTickLogicalMovement);
            }
            else
            {
                // In point mode, dx and dy are the per-tick logical offsets. They are applied to
                // the node-driven ends first and then to the grabbed interior vertex.
                var pp = AppHelper.GetPolyPoint(GhostFigure);

                double dx = movingOffset.OneTickLogicalMovementX;
                double dy = movingOffset.OneTickLogicalMovementY;

                // The first point (index 0) and the last point (NumOfPoints - 1) follow the node
                // only when their control mode is MovingByNode.
                if (StartPointControl == SegmentControlType.MovingByNode) UpdatePointByNode(pp, 0, dx, dy);
                if (EndPointControl == SegmentControlType.MovingByNode) UpdatePointByNode(pp, pp.NumOfPoints - 1, dx, dy);
                               
                // With no grip grabbed, the work stops after the node-driven ends are handled.
                if (m_currentUptPointIndex < 0) return;

                //update Point
                UpdateMovePoint(pp, m_currentUptPointIndex, dx, dy);
                // The candidate point is written only if it does not coincide with a neighbouring
                // vertex. A rejected tick leaves the vertex where it was.
                if (CanUpdatePoint(m_ghostPoly, m_currentUptPointIndex, m_movePoint))
                {
                    if (m_isRichPolyline) UpdateRichPolylinePoint(m_ghostFigure, m_currentUptPointIndex, ref m_movePoint);
                    else UpdatePoint(m_ghostPoly, m_currentUptPointIndex, ref m_movePoint);
                }
            }
        }

        /// <summary>
        /// When an action can be added, it queues a move or size action and then realigns related
        /// annotations and parts. If CanAddAction is false, nothing happens.
        /// </summary>
        public override void OnMouseUp(MouseEventArgs e)
        {
            Vector2D mvVec = null;
            if (CanAddAction)
            {
                var fromPP = AppHelper.GetPolyPoint(GhostFigure);
                var toPP = AppHelper.GetPolyPoint(Figure);
                // The move vector is the displacement of the first point between ghost and figure.
                // For example, a ghost start at (12,4) and a figure start at (10,5) give (2,-1).
                mvVec = new Vector2D(fromPP.GetPointX(0) - toPP.GetPointX(0), fromPP.GetPointY(0) - toPP.GetPointY(0));

                if (CanBodyMove)
                {
                    AddMoveAction(mvVec);
                }
                else
                {
                    AddSizeAction();
                }
            }

            // This runs after the move or size action has been queued and uses the same
            // CanAddAction test, so mvVec is always set here.
            if(CanAddAction)
            {
                var seg = m_design.Document.Topologies.FindItem<Segment>(this.Figure.UniqueName);
                int n = 0, p = 1;
                // n and p start as 0 and 1 and are passed by reference. They come back as the
                // indices of the ghost's line segment near the virtual length text, so the same
                // pair can be read from the real figure.
                var lineSegment = m_design.GetLineSegmentNearVirtualLengthTxt(GhostFigure, seg, ref n, ref p);
                
                var sameLineSegment = Figure.GetLineSegment(n, p);

                double numResolution = m_design.SheetInformation.GridStepX * 0.0001;
                // If the text's line segment is the same before and after the edit, the annotation
                // stays where it is. Otherwise the annotation move strategy gets the move vector
                // and the new line segment.
                bool bSameline = AppHelper.AreSame(sameLineSegment, lineSegment);

                if(!bSameline)
                {
                    var segAnnotMvStg = new SegmentAnnotationMoveStrategy(m_design, this, mvVec, lineSegment);
                    segAnnotMvStg.Run();
                }
                
                
                // Parts placed on the segment are repositioned on every accepted mouse-up, whether
                // or not the annotation moved.
                var segPartMvStg = new SegmentOnPartMoveStrategy(m_design, this);
                segPartMvStg.Run();
            }
        }

        public override void Update()
        {
            SetGripPointsLocation();
        }

        /// <summary>
        /// The real figure is drawn with the green selection pen, and the interior grips are drawn
        /// when any exist. While controlling, the ghost is drawn with the default pen on top.
        /// </summary>
        public override void Redraw(Graphics graphics)
        {
            Figure.HighlightDraw(graphics, View.ViewHandler, m_selPen);
            if(m_rectGripsDrawer != null) m_rectGripsDrawer.Draw(graphics);

            var rp = Figure as RichPolylineFigure;
            if (rp != null)
            {
                // When a rich polyline hides its base line, the base polyline is still shown
                // dashed in slate gray while the segment is selected.
                if (!rp.ShowBaseLine) rp.BasePolyline.HighlightDraw(graphics, View.ViewHandler, m_hiddenLinePen);
            }

            if (IsControllingTriggered)
            {
                m_ghostFigure.HighlightDraw(graphics, View.ViewHandler, m_defaultPen);
            }
        }

        /// <summary>
        /// Set to MovingByNode for an end that should follow its node. OnMouseMove and the
        /// CanUpdate...ByNode checks read these values.
        /// </summary>
        public SegmentControlType StartPointControl { get; set; }
        public SegmentControlType EndPointControl { get; set; }
        public bool EnforcePointMoveByNodeDirty { get; set; }

        /// <summary>
        /// True only when the start point follows its node and the point p would not coincide with
        /// the ghost's second vertex.
        /// </summary>
        public bool CanUpdateStartPointByNode(PointD p)
        {
            if (StartPointControl == SegmentControlType.MovingByNode)
            {
                if (CanUpdatePoint(m_ghostPoly, 0, p)) return true;
            }
            return false;
        }

        /// <summary>
        /// True only when the end point follows its node and p would not coincide with the ghost's
        /// second-to-last vertex. The last index is taken from the real polyline's point count.
        /// </summary>
        public bool CanUpdateEndPointByNode(PointD p)
        {
            if (EndPointControl == SegmentControlType.MovingByNode)
            {
                var lastPtIndex = m_poly.NumOfPoints - 1;
                if (CanUpdatePoint(m_ghostPoly, lastPtIndex, p)) return true;
            }
            return false; 
        }


        /// <summary>
        /// True while the whole body moves. It is also true when both ends follow nodes and the
        /// segment is a plain two-point line. For a polyline with more points and both ends
        /// node-driven, it is false.
        /// </summary>
        public bool IsBothSideControlPointsMove
        {
            get
            {
                if (this.CanBodyMove) return true; // moving
                else if (StartPointControl == SegmentControlType.MovingByNode &&
                         EndPointControl == SegmentControlType.MovingByNode)
                {
                    var pp = AppHelper.GetPolyPoint(Figure);
                    if (pp.NumOfPoints == 2) return true; // line segment
                    else return false; // multisegment.
                }
                else return false;
            }
        }

        /// <summary>
        /// Shifts vertex uptIdx of pp by (dx, dy) and writes it back through the rich polyline's
        /// UpdatePointAt when the ghost is rich. Otherwise it writes directly into pp. The write
        /// happens only if the neighbour check on the ghost passes.
        /// </summary>
        private void UpdatePointByNode(IPolyPoint pp, int uptIdx, double dx, double dy)
        {
            UpdateMovePoint(pp, uptIdx, dx, dy);            
            if (CanUpdatePoint(m_ghostPoly, uptIdx, m_movePoint))
            {
                var rich = GhostFigure as RichPolylineFigure;
                if (rich != null)
                {
                    rich.UpdatePointAt(m_movePoint.X, m_movePoint.Y, uptIdx);
                }
                else
                {
                    pp.SetPointAt(m_movePoint, uptIdx);
                }
            }
        }

        /// <summary>
        /// Reads the vertex from pp and adds the offset. For example, vertex (10,5) with dx=2 and
        /// dy=-1 gives m_movePoint (12,4).
        /// </summary>
        private void UpdateMovePoint(IPolyPoint pp, int idx, double dx, double dy)
        {
            m_movePoint.X = pp.GetPointX(idx);
            m_movePoint.Y = pp.GetPointY(idx);
            m_movePoint.X += dx;
            m_movePoint.Y += dy;
        }

        /// <summary>
        /// Places each interior grip on the real polyline vertex its TagIndex refers to, so grips
        /// follow the committed figure and not the ghost.
        /// </summary>
        private void SetGripPointsLocation()
        {
            foreach(var g in m_controlGrips)
            {
                SetGripPointLocation(g, m_poly);
            }
        }

        /// <summary>
        /// The grip is centred on the point at its TagIndex in the given polyline.
        /// </summary>
        private void SetGripPointLocation(IGripPoint grip, IPolyPoint poly)
        {           
            PointD p = new PointD(poly.GetPointAt(grip.TagIndex));
            grip.SetCenterPoint(ref p);       
        }

        /// <summary>
        /// A grip hit switches the size category to point editing and records the grabbed vertex. A
        /// miss stores -1 and leaves the category unchanged.
        /// </summary>
        private void SetSizeCategory(Point clickPoint)
        {
            int gripTag = GetGripTagIndex(m_controlGrips, clickPoint);
            if (gripTag >= 0) SizeCatagory = HarnessSizeCategroy.Point;
            m_currentUptPointIndex = gripTag;
        }

        /// <summary>
        /// The grips are tested in list order and the first one containing the click wins. The
        /// result is its TagIndex, or -1 when none contains it.
        /// </summary>
        private int GetGripTagIndex(IEnumerable<IGripPoint> grips, Point clickPoint)
        {
            foreach(var grip in grips)
            {
                if (grip.Contains(m_view.ViewHandler, clickPoint.X, clickPoint.Y))
                return grip.TagIndex;
            }

            return -1;
        }

        /// <summary>
        /// Rejects a point that would land on the previous or next vertex. Index bounds are
        /// checked, so the first vertex has no previous neighbour and the last has no next one.
        /// </summary>
        private bool CanUpdatePoint(IPolyPoint poly, int pointIdx, PointD updatePoint)
        {
            // The tolerance scales with the sheet's horizontal grid step. For example, a GridStepX
            // of 5 gives 0.0005.
            var precision = m_design.SheetInformation.GridStepX * 0.0001;
            // Despite its name, this holds the point count, so nextIdx < lastIndex means a next
            // vertex exists.
            var lastIndex = poly.NumOfPoints;
            int preIdx = pointIdx - 1;
            int nextIdx = pointIdx + 1;

            if (preIdx >= 0)
            {
                PointD pre = poly.GetPointAt(preIdx);
                if (GeometryUtil.AreEqual(updatePoint, pre, precision)) return false;
            }

            if (nextIdx < lastIndex)
            {
                PointD next = poly.GetPointAt(nextIdx);
                if (GeometryUtil.AreEqual(updatePoint, next, precision)) return false;
            }

            return true;
        }

        /// <summary>
        /// Direct write used for plain polylines. Rich polylines go through UpdateRichPolylinePoint
        /// instead.
        /// </summary>
        private void UpdatePoint(IPolyPoint poly, int pointIdx, ref PointD updatePoint)
        {
            poly.SetPointAt(updatePoint, pointIdx);
        }

        /// <summary>
        /// A figure that is not a RichPolylineFigure is left unchanged.
        /// </summary>
        private void UpdateRichPolylinePoint(IFigure figure, int pointIdx, ref PointD updatePoint)
        {
            RichPolylineFigure rich = figure as RichPolylineFigure;
            if (rich != null)
            {
               rich.UpdatePointAt(updatePoint.X, updatePoint.Y, pointIdx);
            }
        }


        /// <summary>
        /// Resolves which point lists to edit, resets the drag state and builds the grips from the
        /// real polyline with size 12.
        /// </summary>
        private void Init()
        {
            var rich = Figure as RichPolylineFigure;
            if (rich != null)
            {
                m_isRichPolyline = true;
                // GhostFigure is assumed to be the same kind as Figure, so its base polyline is
                // taken by a direct cast.
                m_poly = rich.BasePolyline;
                m_ghostPoly = (GhostFigure as RichPolylineFigure).BasePolyline;
            }
            else
            {
                m_isRichPolyline = false;
                m_poly = Figure as IPolyPoint;
                m_ghostPoly = GhostFigure as IPolyPoint;
            }

            m_movePoint = PointD.Empty;
            m_currentUptPointIndex = -1;
            IGripCreator cgc = new PolylineGripCreator(m_poly, 12.0f);
            m_controlGrips = cgc.ControlGrips;  // ref copy
            //Must remove endGrip, otherwise updateGripPoint will not work
            m_controlGrips.RemoveAt(m_controlGrips.Count - 1);
            // Once both end grips are gone, only interior vertices can be dragged by grip. The
            // ends move only through MovingByNode control.
            m_controlGrips.RemoveAt(0);
            // The grip drawer is created only when interior grips remain. A two-point line has
            // none, so Redraw skips grip drawing.
            if(m_controlGrips.Count > 0) m_rectGripsDrawer = new PolylineRectGripsDrawer(m_view, m_controlGrips);
        }
    }
}
