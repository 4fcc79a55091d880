/*
 * Controls a circular node. Redraw puts a red ring around it, and during a body drag a private
 * ghost copy moves in grid steps. On mouse up, AddNodeActions records a MoveAction equal to the
 * offset between the ghost's center and the node's center, or a size action when the drag was not
 * a body move. SetRelationControllers links the node's segment and connector controllers through
 * CircuitControlAgent, and OnMouseMove stops moving the ghost while
 * CircuitControlAgent.FreezeSegmentConstraint is set.
 */
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;
using CircuitDesignPackage.Document;
using ZenbeNex;
using ZenbeNex.Command;
using ZenbeNex.Controller;
using ZenbeNex.Kernel;
using ZenbeNex.View;
using Lemonade.Mathmatics;

using GuiLabs.Undo;

namespace CircuitDesignPresentor.Controller.MFG
{
    public class MFGNodeController_fenviVo : BaseCircuitController, ISegmentConstraint
    {
        /// <summary>
        /// The figure is viewed as a circle, and the constructor asserts in debug builds that it is
        /// one.
        /// </summary>
        private readonly ICircle m_orgNodeCircle;
        /// <summary>
        /// Selection ring moved to the node's center on every Redraw.
        /// </summary>
        private readonly CircleFigure m_selectNodeFigure;
        private readonly Pen m_selectPen;
        private ICircuitDesign m_design;
        private ISelectionService m_selService;
        /// <summary>
        /// A private copy taken once at construction, apart from the base's _ghostFigure.
        /// OnMouseMove moves it, Redraw draws it, and the move action's offset is measured from it.
        /// </summary>
        private IFigure m_ghostFigure;
        /// <summary>
        /// Set to true at mouse down when exactly one figure is selected.
        /// </summary>
        private bool m_isOnlySelected = false;

        public MFGNodeController_fenviVo(ICircuitDesign design, IFigure figure)
            : base(design, figure)
        {
            m_design = design;
            m_selService = design.Presentor.SelectionService;
            m_ghostFigure = figure.Copy();

            m_orgNodeCircle = figure as ICircle;
            Debug.Assert(m_orgNodeCircle != null);

            // The ring's radius is 1.2 times the node's radius so it sits outside the node. A
            // radius of 5 gives 6.
            m_selectNodeFigure = new CircleFigure(0, 0, m_orgNodeCircle.Radius * 1.2f);
            // The "Node" pen is restyled to red with width 2 for the ring.
            m_selectPen = GraphicsFactory.GetPen("Node");
            m_selectPen.Color = Color.Red;
            m_selectPen.Width = 2;
        }

        public override void SetRelationControllers()
        {
            // Registers the controllers of the segments and connectors attached to this node.
            CircuitControlAgent.SetNodeToSegment(_design, this, Figure);
            CircuitControlAgent.SetNodeToConnector(_design, this, Figure);
        }

        public override void Initialize()
        {
            base.Initialize();
        }

        public override void OnMouseDown(MouseEventArgs e, IHitTestInfo hitInfo)
        {
            Initialize();

            if(m_design.Presentor.SelectionService.SelectionFigures.Count == 1)
                m_isOnlySelected = true;

            if (IsNotSizeControlling)
            {
                if (this.Figure.HitTest(hitInfo, this.View.ViewHandler))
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
            // While segment constraints are frozen, the ghost stays where it is.
            if (CircuitControlAgent.FreezeSegmentConstraint) return;

            if (CanBodyMove)
            {
                IFigureMoveOffset offset = m_selService.FigureMoveOffset;
                // Uses the grid-snapped offset, so the node moves in whole grid steps.
                m_ghostFigure.Move(offset.OneTickGridLogicalMovement);
            }
        }

        public override void OnMouseUp(MouseEventArgs e)
        {
            AddNodeActions();
            MigrateNodeAction();
        }

        public override void Redraw(Graphics graphics)
        {
            m_selectNodeFigure.CenterX = m_orgNodeCircle.CenterX;
            m_selectNodeFigure.CenterY = m_orgNodeCircle.CenterY;
            m_selectNodeFigure.HighlightDraw(graphics, View.ViewHandler, m_selectPen);

            if (IsControllingTriggered)
            {
                m_ghostFigure.HighlightDraw(graphics, View.ViewHandler, _ghostPen);
            }
        }

        /// <summary>
        /// As an ISegmentConstraint, this controller always reports itself as triggered.
        /// </summary>
        public bool Triggered
        {
            get { return true; }
        }

        /// <summary>
        /// Predicts the node's center one grid tick beyond the ghost, then asks every segment
        /// controller whether that point can become its start point, or failing that its end point.
        /// Entries that are not ISegmentController are ignored, and an empty set gives true. For
        /// example, a ghost at (10,10) with a tick of (1,0) asks about (11,10).
        /// </summary>
        private bool CanMoveNode(IEnumerable<IFigureController> segmentControllers)
        {
            IFigureMoveOffset offset = m_selService.FigureMoveOffset;
            double ofsX = offset.OneTickGridLogicalMovementX;
            double ofsY = offset.OneTickGridLogicalMovementY;

            ICircle gff = m_ghostFigure as ICircle;

            double x = gff.CenterX + ofsX;
            double y = gff.CenterY + ofsY;
            PointD movedPoint = new PointD(x, y);

            bool flag = true;
            foreach (IFigureController controller in segmentControllers)
            {
                ISegmentController segmentController = controller as ISegmentController;
                if (segmentController != null)
                {
                    if (!segmentController.CanUpdateStartPointByNode(movedPoint))
                    {
                        if (!segmentController.CanUpdateEndPointByNode(movedPoint))
                        {
                            flag = false;
                            break;
                        }
                    }
                }
            }
            return flag;
        }

        /// <summary>
        /// Actions are added only when CanAddAction allows. For example, a ghost center at (12,8)
        /// and an original at (10,8) record a move by (2,0).
        /// </summary>
        private void AddNodeActions()
        {
            if (CanAddAction)
            {
                if (CanBodyMove)
                {
                    ICircle gfe = m_ghostFigure as ICircle;
                    ICircle orf = Figure as ICircle;
                    double dx = gfe.CenterX - orf.CenterX;
                    double dy = gfe.CenterY - orf.CenterY;

                    MoveAction act = new MoveAction(Figure as IMovable, new Vector2D(dx, dy));
                    m_selService.AfterMouseUpActions.Add(act);
                }
                else
                {
                    AddSizeAction();
                }
            }
        }

        private void MigrateNodeAction()
        {

        }
    }
}
