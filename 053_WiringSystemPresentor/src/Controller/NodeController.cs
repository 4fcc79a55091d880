/*
 * Controls a circular node figure: it draws a red selection ring, drags a grid-snapped ghost, and,
 * as an ISegmentConstraint, reports through Triggered when connected segments cannot follow the
 * next step. On release it queues a move action, or a size action when no body move is armed, into
 * the selection service's after-mouse-up list. It then checks whether a single selected, dangling
 * node was dropped onto another node. If so, and the user confirms, the node-migration actions are
 * queued after the move.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using GuiLabs.Undo;
using ZenbeNex;
using ZenbeNex.Command;
using ZenbeNex.Controller;
using ZenbeNex.Kernel;
using ZenbeNex.Util;
using ZenbeNex.View;
using Lemonade.Core;
using Lemonade.Mathmatics;
using WiringSystem.Model;
using WiringSystem.Model.Topology;
using WiringSystem.Presentor.CompositeAction.UtilAction;
using WiringSystem.Presentor.Helper;
// using WiringSystem.Presentor.UIView; (no file declares this namespace)

namespace WiringSystem.Presentor.Controller
{
    public class NodeController : BaseHarnessController, ISegmentConstraint
    {
        private readonly ICircle m_orgNodeCircle;
        private readonly CircleFigure m_selectNodeFigure;
        private readonly Pen m_selectPen;
        /// <summary>
        /// Captured on each mouse down and read by MigrateNodeAction on release.
        /// </summary>
        private bool m_isOnlySelected = false;

        public NodeController(IHarnessDesign design, IFigure figure) : base(design, figure)
        {
            m_orgNodeCircle = figure as ICircle;
            Debug.Assert(m_orgNodeCircle != null);
            // The ring's radius is 1.2 times the node's radius, so a radius of 10 gives a ring of
            // 12; its centre is set on every Redraw.
            m_selectNodeFigure = new CircleFigure(0, 0, m_orgNodeCircle.Radius * 1.20f);
            m_selectPen = GraphicsFactory.GetPen("Node");
            m_selectPen.Color = Color.Red;
            m_selectPen.Width = 2;
        }

        public override void SetRelationControllers()
        {
            HarnessControlAgent.SetNodeToPartAssignmentsRelation(m_design, this, Figure);
            HarnessControlAgent.SetNodeToSegmentsRelation(m_design, this, Figure);
        }

        public override void Initialize()
        {
            base.Initialize();
        }

        public override void OnMouseDown(MouseEventArgs e, IHitTestInfo hitInfo)
        {
            Initialize();

            // This flag is set on each press and is true only when a single node is selected.
            m_isOnlySelected = m_design.Presentor.SelectionService.SelectionFigures.Count == 1;

            if (IsNotSizeControlling)
            {
                if (Figure.HitTest(hitInfo, View.ViewHandler))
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
            // While segment constraints are frozen, the ghost does not move at all.
            if (HarnessControlAgent.FreezeSegmentConstraint)
                return;
                        
            if (CanBodyMove)
            {
                IFigureMoveOffset moveOffset = m_selService.FigureMoveOffset;
                // The grid-snapped tick is used here, so the ghost stays on grid points.
                m_ghostFigure.Move(moveOffset.OneTickGridLogicalMovement);
            }
        }

        public override void OnMouseUp(MouseEventArgs e)
        {
            // The move is queued before any migration items, so migration runs after the node has
            // moved.
            AddNodeActions();
            MigrateNodeAction();
        }

        public override void Redraw(Graphics graphics)
        {
            // Recentring on the real node each time keeps the ring on the node after it moves.
            m_selectNodeFigure.CenterX = m_orgNodeCircle.CenterX;
            m_selectNodeFigure.CenterY = m_orgNodeCircle.CenterY;
            m_selectNodeFigure.HighlightDraw(graphics, View.ViewHandler, m_selectPen, null);
            if (IsControllingTriggered)
            {
                m_ghostFigure.HighlightDraw(graphics, View.ViewHandler, m_defaultPen, null);
            }
        }

        public bool Triggered
        {
            get
            {
                // Triggered is true when movement is blocked, so it is the negation of CanMoveNode
                // over the segment controllers chosen by the agent.
                var segs = HarnessControlAgent.GetEnforcedPointMoveSegmentsByNode(m_design, this, Figure);
                bool canMove = CanMoveNode(segs);
                return !canMove;
            }
        }

        private bool CanMoveNode(IEnumerable<IFigureController> segmentControllers)
        {
            IFigureMoveOffset moveOffset = m_selService.FigureMoveOffset;
            double oneTickMoveX = moveOffset.OneTickGridLogicalMovementX;
            double oneTickMoveY = moveOffset.OneTickGridLogicalMovementY;
            var ghost = m_ghostFigure as ICircle;
            // This is the position the ghost would reach after the current grid tick; for example,
            // a ghost at (10,10) with a tick of (5,0) gives (15,10).
            double newCenterX = ghost.CenterX + oneTickMoveX;
            double newCenterY = ghost.CenterY + oneTickMoveY;
            PointD refPoint = new PointD(newCenterX, newCenterY);

            bool canMove = true;
            // An empty list, or entries that are not ISegmentController, leave canMove true.
            foreach (var c in segmentControllers)
            {
                var controller = c as ISegmentController;
                if (controller != null)
                {
                    // A segment blocks the move only when it rejects the point as both its start
                    // and its end, and the first such segment ends the check.
                    if (!controller.CanUpdateStartPointByNode(refPoint) && !controller.CanUpdateEndPointByNode(refPoint))
                    {
                        canMove = false;
                        break;
                    }
                }
            }
            return canMove;
        }

        /// <summary>
        ///     SPEC : Node를 Ghost 노드 위치로 움직임.
        /// </summary>
        private void AddNodeActions()
        {
            if (CanAddAction)
            {
                if (CanBodyMove)
                {
                    var nGhost = GhostFigure as ICircle;
                    var n = Figure as ICircle;
                    // The offset is the ghost centre minus the node centre; for example, a ghost
                    // at (15,20) and a node at (10,20) give (5,0), so the snapped ghost position
                    // is applied.
                    double dx = nGhost.CenterX - n.CenterX;
                    double dy = nGhost.CenterY - n.CenterY;
                    var moveAction = new MoveAction((IMovable)Figure, new Vector2D(dx, dy));
                    m_selService.AfterMouseUpActions.Add(moveAction);
                }
                else
                {
                    // Without a body move, the press was a resize, so the base size action is
                    // queued instead.
                    AddSizeAction();
                }
            }
        }

        private void MigrateNodeAction()
        {
            if (!m_isOnlySelected) return;
            if (!CanAddAction) return;
            
            Node sourceNode = m_design.Document.Topologies.FindItem<Node>(Figure.UniqueName);
            bool isSourceIsolated = false;
            // A node counts as isolated only when it has no assignments and exactly one connected
            // segment, which makes it a dangling end.
            if(sourceNode.AssignmentMap.Count == 0 && sourceNode.ConnectedSegments.Count == 1) isSourceIsolated = true;
            if (!isSourceIsolated)  return;

            ILayer lyrNode = m_design.GetLayer(HarnessLayerType.Node);
            var nodeFigures = lyrNode.Figures;
            IFigure targetNode = null;
            var nGhost = GhostFigure as ICircle;
            double x = nGhost.CenterX;
            double y = nGhost.CenterY;
            // The first other node whose circle contains the ghost centre becomes the target, so
            // layer order decides between overlapping nodes.
            foreach (IFigure figure in nodeFigures)
            {
                if (Figure.UniqueName.Equals(figure.UniqueName)) continue;
                var node = figure as ICircle;
                if (node != null)
                {
                    if (GeometryUtil.IsPointInCircle(x, y, node))
                    {
                        targetNode = figure;
                        break;
                    }
                }
            }
            
            if(targetNode != null)
            {
                Node tgt = m_design.Document.Topologies.FindItem<Node>(targetNode.UniqueName);
                // The document must also report both nodes as isolated; otherwise no prompt is
                // shown.
                if (!m_design.TwoNodesAreIsolated(sourceNode, tgt)) return;

                // Migration needs the user's yes in a confirmation dialog.
                DialogResult result = XtraMessageBox.Show("두 노드가 연결 가능한 조건입니다. \n연결하시겠습니까?", "노드 연결", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                if (result == DialogResult.Yes)
                {
                    var nm = new NodeMigration(m_design, sourceNode, tgt);
                    // Each migration step is appended in its own order after the node move.
                    foreach (var item in nm.ExecutionItems)
                    {
                        m_selService.AfterMouseUpActions.Add(item);
                    }
                }
            }
        }
    }
}
