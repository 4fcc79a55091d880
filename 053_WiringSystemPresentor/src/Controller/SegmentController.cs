/*
 * Controls a segment line figure during mouse editing. Mouse down decides whether the whole
 * segment moves. Mouse move then drags a ghost copy, either whole or by shifting the endpoints
 * marked MovingByNode. Mouse up records a move or size action and runs strategies that carry the
 * segment's annotations and parts along. Both endpoint modes reset to Static in Initialize, which
 * runs on every mouse down; any MovingByNode mode comes from other code through the public
 * setters.
 */
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using ZenbeNex;
using ZenbeNex.Command;
using ZenbeNex.Controller;
using ZenbeNex.Kernel;
using ZenbeNex.Util;
using ZenbeNex.View;
using Lemonade.Mathmatics;
using WiringSystem.Presentor.Helper;

namespace WiringSystem.Presentor.Controller
{

    public class SegmentController : BaseHarnessController, ISegmentController
    {
        /// <summary>
        /// The ghost figure viewed as a line; it is null if the ghost is not an ILineSegment.
        /// </summary>
        private readonly ILineSegment m_ghostEdge;
        private readonly Pen m_selPen;
        public SegmentController(IHarnessDesign design, IFigure figure) : base(design, figure)
        {
            m_ghostEdge = m_ghostFigure as ILineSegment;
            // A blue 2-wide pen with round caps, used to highlight the real segment in Redraw.
            m_selPen = GraphicsFactory.GetPen("SegmentControllerSelectPen");
            m_selPen.Color = Color.Blue;
            m_selPen.Width = 2;
            m_selPen.StartCap = LineCap.Round;
            m_selPen.EndCap = LineCap.Round;
        }

        public override void Initialize()
        {
            base.Initialize();
            // Clears the freeze set elsewhere, so each new drag starts with ghost updates allowed.
            HarnessControlAgent.FreezeSegmentConstraint = false;
            StartPointControl = SegmentControlType.Static;
            EndPointControl = SegmentControlType.Static;
        }

        public override void SetRelationControllers()
        {
            // Registers the related controllers in this order: default relations, connectors,
            // nodes, then multi-segment location assignments.
            HarnessControlAgent.SetSegmentToDefaultRelation(m_design, this, Figure);
            HarnessControlAgent.SetSegmentToConnectorRelation(m_design, this, Figure);
            HarnessControlAgent.SetSegmentToNodesRalation(m_design, this, Figure);
            HarnessControlAgent.SetSegmentToMultiSegmentLocationRelation(m_design, this, Figure);
        }

        public override void OnMouseDown(MouseEventArgs e, IHitTestInfo hitInfo)
        { 
            Initialize();
            // The whole body moves only when no resize is in progress and the click hits the
            // segment itself.
            if (IsNotSizeControlling)
            {
                if (Figure.HitTest(hitInfo, m_view.ViewHandler))
                {
                    CanBodyMove = true;
                }
            }
        }

        public override void OnKeyDown(KeyEventArgs e)
        {
        }

        public override void OnMouseMove(MouseEventArgs e)
        {
            if (IsNotControllingTriggered) return;
            // While the constraint is frozen the ghost stays where it is.
            if (HarnessControlAgent.FreezeSegmentConstraint) return;
            IFigureMoveOffset offset = m_selService.FigureMoveOffset;
            // Per-tick movement, used only for endpoint shifts; body moves use the vector form.
            double dx = offset.OneTickLogicalMovementX;
            double dy = offset.OneTickLogicalMovementY;
            if (CanBodyMove)
            {
                m_ghostFigure.Move(m_selService.FigureMoveOffset.OneTickLogicalMovement);
            }
            else
            {
                // A RichSegmentFigure updates its start through UpdateStartPoint; a plain line has
                // X1 and Y1 set directly. Example: X1 = 10 and dx = 2 give a new start x of 12.
                RichSegmentFigure figure = m_ghostEdge as RichSegmentFigure;
                if (StartPointControl == SegmentControlType.MovingByNode)
                {
                    if (figure != null)
                    {
                        double x = m_ghostEdge.X1;
                        double y = m_ghostEdge.Y1;
                        x += dx;
                        y += dy;
                        figure.UpdateStartPoint(x, y);
                    }
                    else
                    {
                        m_ghostEdge.X1 += dx;
                        m_ghostEdge.Y1 += dy;
                    }
                }

                // Checked separately from the start, so both ends shift in the same tick when both
                // are MovingByNode.
                if (EndPointControl == SegmentControlType.MovingByNode)
                {
                    if (figure != null)
                    {
                        double x = m_ghostEdge.X2;
                        double y = m_ghostEdge.Y2;
                        x += dx;
                        y += dy;
                        figure.UpdateEndPoint(x, y);
                    }
                    else
                    {
                        m_ghostEdge.X2 += dx;
                        m_ghostEdge.Y2 += dy;
                    }
                }
            }
        } 

        public override void OnMouseUp(MouseEventArgs e)
        {
            Vector2D distance = null;
            if (CanAddAction)
            {
                ILineSegment newLine = GhostFigure as ILineSegment;
                ILineSegment oldLine = Figure as ILineSegment;
                // Distance is the start-point shift. For a body move this equals the whole
                // displacement; if only the end moved, it is (0,0).
                distance = new Vector2D(newLine.X1-oldLine.X1,newLine.Y1-oldLine.Y1);
                if (CanBodyMove)
                {
                    AddMoveAction(distance);
                }
                else
                {
                    AddSizeAction();
                }
            }

            // The strategies run after the move or size action has been added, and receive the
            // same distance.
            if (CanAddAction)
            {
                SegmentAnnotationMoveStrategy segmentAnnotationMoveStrategy = new SegmentAnnotationMoveStrategy(m_design, this, distance);
                segmentAnnotationMoveStrategy.Run();

                SegmentOnPartMoveStrategy segmentOnPartMoveStrategy = new SegmentOnPartMoveStrategy(m_design, this);
                segmentOnPartMoveStrategy.Run();
            }
        }

        public override void Redraw(Graphics graphics)
        {
            // The real segment is highlighted on every redraw; the ghost is drawn only while
            // control is active.
            Figure.HighlightDraw(graphics, View.ViewHandler, m_selPen, null);
            if (IsControllingTriggered)
            {              
                m_ghostFigure.HighlightDraw(graphics, View.ViewHandler, m_defaultPen,null);
            }
        }

        public SegmentControlType StartPointControl { get; set; }
        public SegmentControlType EndPointControl { get; set; }

        /// <summary>
        /// True when the whole body moves or when both endpoints follow their nodes.
        /// </summary>
        public bool IsBothSideControlPointsMove
        {
            get
            {
                if (CanBodyMove) return true;
                if (StartPointControl == SegmentControlType.MovingByNode && EndPointControl == SegmentControlType.MovingByNode)
                    return true;
                return false;
            }
        }

        /// <summary>
        /// Refuses the update when p coincides with the ghost's end point within 0.0001, so the
        /// start cannot collapse onto the end. Example: end (5,5) and p (5, 5.00005) give false.
        /// </summary>
        public bool CanUpdateStartPointByNode(PointD p)
        {
            if (StartPointControl == SegmentControlType.MovingByNode)
            {
                if (GeometryUtil.AreEqual(m_ghostEdge.X2, p.X, 0.0001) &&
                    GeometryUtil.AreEqual(m_ghostEdge.Y2, p.Y, 0.0001))
                    return false;
                return true;
            }
            return false;
        }

        /// <summary>
        /// Mirrors CanUpdateStartPointByNode: an end that would land on the start point within
        /// 0.0001 is refused.
        /// </summary>
        public bool CanUpdateEndPointByNode(PointD p)
        {
            if (EndPointControl == SegmentControlType.MovingByNode)
            {
                if (GeometryUtil.AreEqual(m_ghostEdge.X1, p.X, 0.0001) &&
                    GeometryUtil.AreEqual(m_ghostEdge.Y1, p.Y, 0.0001))
                    return false;
                return true;
            }
            return false;
        }
               
    }
}
