/*
 * Controller for dragging a table figure. It moves a ghost during the drag. Optionally it draws a
 * guide line from the table's unselected parent figure to the ghost's centre. On release it queues
 * move actions for the table, its one-to-many connections and the sub-materials of its parent
 * connector. All moves go through the selection service's AfterMouseUpActions with the total drag
 * vector.
 */
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using System.Diagnostics;

using Lemonade.Mathmatics;
using ZenbeNex;
using ZenbeNex.Kernel;
using ZenbeNex.Controller;
// using ZenbeNex.React; (no file declares this namespace)
using ZenbeNex.Util;
using ZenbeNex.View;
using ZenbeNex.Command;
using Lemonade.Core;
// using Lemonade.Geometry.Shape; (no file declares this namespace)
using WiringSystem.Model.PartAssignments;
using WiringSystem.Presentor.Helper;
using WiringSystem.Model.Connectivity;

namespace WiringSystem.Presentor.Controller
{
    /// <summary>
    /// Guide-line display and self-move are enabled only through SetRelationControllers, and
    /// Initialize clears both.
    /// </summary>
    public class TableController : BaseHarnessController, ISlaveMoveController
    {
        private readonly Brush m_highlightBrush;

        /// <summary>
        /// Layers cached in the constructor. Annotations live in _annoLyr, and parent and
        /// sub-material figures in _otherLyr.
        /// </summary>
        private ILayer _annoLyr;
        private ILayer _otherLyr;

        public TableController(IHarnessDesign design, IFigure figure)
            : base(design, figure)
        {
            m_highlightBrush = GraphicsFactory.GetSolidBrush("HighlightBrushID");

            // The brush fetched by id is expected to be a SolidBrush. It is recoloured to the
            // style's highlight colour.
            var sb = m_highlightBrush as SolidBrush;
            Debug.Assert(sb != null, "sb != null");
            sb.Color = GraphicsStyle.HighlightBrushColor;

            _annoLyr = m_design.GetLayer(HarnessLayerType.Annotation);
            _otherLyr = m_design.GetLayer(HarnessLayerType.Others);

            CanShowGuideLine = false;
            CanSelfMove = false;
        }

        /// <summary>
        /// Looks up the table's one-to-one parent. Guide line and self-move turn on only when that
        /// parent exists in the Others layer and is not selected.
        /// </summary>
        public override void SetRelationControllers()
        {
            var rl = m_design.RelationContainer;
            if (!rl.OneToOneRelations.ContainsKey(Figure.UniqueName)) return;
            IOneToOneRelation o2o = rl.OneToOneRelations[Figure.UniqueName];
            string pId = o2o.ParentRelationId;

            IFigure ppFigure = _otherLyr.FindFigure(pId);
            if (ppFigure == null) return;

            if (m_selService.NotSelected(pId))
            {
                CanShowGuideLine = true;
                CanSelfMove = true;

                // The guide segment runs from a start point taken from the parent figure to the
                // centre of the table's fit box.
                SetGuideSegmentStartPoint(ppFigure, this.m_guideSegment, Figure.Category);
                m_guideSegment.X2 = Figure.FitBox.CenterX;
                m_guideSegment.Y2 = Figure.FitBox.CenterY;
            }
        }

        /// <summary>
        /// Unlike segment controllers, no grips are tested here. A hit on the figure simply enables
        /// a body move.
        /// </summary>
        public override void OnMouseDown(MouseEventArgs e, IHitTestInfo hitInfo)
        {
            Initialize();
 
            if (this.IsNotSizeControlling)
            {
                if (Figure.HitTest(hitInfo, m_view.ViewHandler))
                {
                    CanBodyMove = true;
                }
            }
        }

        /// <summary>
        /// Only body moves have an effect. The ghost is translated one tick at a time, and the
        /// guide end follows the ghost's centre.
        /// </summary>
        public override void OnMouseMove(MouseEventArgs e)
        {
            if (IsNotControllingTriggered) return;

            if (CanBodyMove)
            {
                bool seoft =  !HarnessControlAgent.FreezeSegmentConstraint;

                // The move is skipped only when self-move is off and the segment constraint is
                // frozen. If either condition is false, the ghost moves.
                if (!CanSelfMove && !seoft) return;

                var movingOffset = m_selService.FigureMoveOffset;
                m_ghostFigure.Move(movingOffset.OneTickLogicalMovement);

                if (CanShowGuideLine)
                {
                    m_guideSegment.X2 = m_ghostFigure.FitBox.CenterX;
                    m_guideSegment.Y2 = m_ghostFigure.FitBox.CenterY;
                }
            }
        }

        /// <summary>
        /// The total drag vector is used here, not the per-tick one. Related figures receive a
        /// MoveAction with that same offset.
        /// </summary>
        public override void OnMouseUp(MouseEventArgs e)
        {
            var movingOffset = m_selService.FigureMoveOffset;

            Vector2D totalMovingVector = movingOffset.TotalLogicalMovement;
            // The move action is queued on the selection service rather than executed here.
            var mvAct = new MoveAction(Figure, new Vector2D(totalMovingVector));
            Debug.Assert(m_figureContainer != null);
            m_selService.AfterMouseUpActions.Add(mvAct);

            // Connected figures are queued before sub-materials. Each action is given a new
            // Vector2D constructed from the offset.
            MoveOneToManyRelation(totalMovingVector);
            MoveSubMaterial(totalMovingVector);
        }

        public override void Redraw(Graphics graphics)
        {
            Figure.HighlightDraw(graphics, m_view.ViewHandler, m_blockPen, m_highlightBrush);
            if (IsControllingTriggered)
            {
                m_ghostFigure.HighlightDraw(graphics, m_view.ViewHandler, m_defaultPen, m_highlightBrush);
                if (CanShowGuideLine)
                {
                    m_guideSegment.HighlightDraw(graphics, m_view.ViewHandler, m_linkPen);
                }
            }
        }

        /// <summary>
        /// For each connection id, the Annotation-layer figure is moved only if it is unselected.
        /// The Others-layer figure with the same id is queued without a selection check.
        /// </summary>
        private void MoveOneToManyRelation(Vector2D moveOffset)
        {
            if (m_design.RelationContainer.OneToManyRelations.ContainsKey(Figure.UniqueName))
            {
                var otm = m_design.RelationContainer.OneToManyRelations[Figure.UniqueName];
                foreach(var id in otm.ConnectionIds)
                {
                    if (m_design.Presentor.SelectionService.NotSelected(id))
                    {
                        var fig = _annoLyr.FindFigure(id);
                        if (fig != null)
                        {
                            var mvAct =new MoveAction(fig, new Vector2D(moveOffset));
                            m_selService.AfterMouseUpActions.Add(mvAct);
                        }
                    }

                    var otFigure = _otherLyr.FindFigure(id);
                    if (otFigure != null)
                    {
                        var mvAct = new MoveAction(otFigure, new Vector2D(moveOffset));
                        m_selService.AfterMouseUpActions.Add(mvAct);
                    }
                }
            }
        }

        /// <summary>
        /// Resolves the table's parent as a connector assignment. It then moves each associated
        /// part figure from the Others layer that is not selected, together with its unselected
        /// annotation texts.
        /// </summary>
        private void MoveSubMaterial(Vector2D moveOffset)
        {
            if (!m_design.RelationContainer.OneToOneRelations.ContainsKey(Figure.UniqueName)) return;
            IOneToOneRelation o2o = m_design.RelationContainer.OneToOneRelations[Figure.UniqueName];
            // If the parent is not a connector assignment in the part assignments, the lookup
            // yields null and no sub-material moves.
            var ca = m_design.Document.PartAssignments.FindItem<ConnectorAssignment>(o2o.ParentRelationId);

            if (ca == null) return;
            foreach (var apa in ca.AssociatedPartAssignments)
            {
                string annoId = apa.Key;
                if (m_design.Presentor.SelectionService.NotSelected(annoId))
                {
                    var fig = _otherLyr.FindFigure(annoId);
                    if (fig != null)
                    {
                        m_selService.AfterMouseUpActions.Add(new MoveAction(fig, new Vector2D(moveOffset)));

                        // Annotation texts are moved only through an unselected part figure. The
                        // texts of a selected part are skipped here.
                        if (m_design.RelationContainer.OneToOneRelations.ContainsKey(fig.UniqueName))
                        {
                            IOneToOneRelation child = m_design.RelationContainer.OneToOneRelations[fig.UniqueName];

                            foreach (string chId in child.AnnotationTextIds)
                            {
                                var childFig = _annoLyr.FindFigure(chId);
                                if (childFig != null && m_design.Presentor.SelectionService.NotSelected(chId))
                                {
                                    m_selService.AfterMouseUpActions.Add(new MoveAction(childFig, new Vector2D(moveOffset)));
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Zeroes the guide segment and copies the figure's fit and visible boxes onto the ghost.
        /// Each drag therefore starts from the committed position with guide and self-move
        /// disabled.
        /// </summary>
        public override void Initialize()
        {
            base.Initialize();
            m_guideSegment.X1 = 0.0d;
            m_guideSegment.Y1 = 0.0d;
            m_guideSegment.X2 = 0.0d;
            m_guideSegment.Y2 = 0.0d;

            m_ghostFigure.FitBox.Set(Figure.FitBox);
            m_ghostFigure.VisibleBox.Set(Figure.VisibleBox);

            CanShowGuideLine = false;
            CanSelfMove = false;
        }

        /// <summary>
        /// Both flags are reset by Initialize and raised only by SetRelationControllers when the
        /// parent is unselected.
        /// </summary>
        public bool CanShowGuideLine { get; set; }
        public bool CanSelfMove { get; set; }
    }
}
