/*
 * Drives mouse dragging of a joint block figure in a harness design by moving a ghost copy and
 * queueing move actions for when the drag ends. SetRelationControllers reads the design's
 * one-to-one relations to decide whether the block moves freely (CanSelfMove) and whether a guide
 * line from its parent figure is shown. On mouse down, Initialize resets the flags and the guide,
 * and copies the figure's boxes to the ghost. Mouse move shifts the ghost by raw or grid-aligned
 * ticks, and mouse up queues moves for the block, its annotation texts and its connector children.
 * If the block lands near a different segment of its parent joint, JointMoveStrategy also runs.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

using GuiLabs.Undo;

using Lemonade.Core;
using ZenbeNex.View;
using ZenbeNex.Command;
using ZenbeNex.Kernel;
using ZenbeNex.Util;
using Lemonade.Mathmatics;

using WiringSystem.Presentor;
using WiringSystem.Presentor.Controller;
using WiringSystem.Presentor.Helper;

using WiringSystem.Model.PartAssignments;


namespace ZenbeNex.Controller
{
    /// <summary>
    /// Until SetRelationControllers evaluates the relations, the constructor leaves both the guide
    /// line and self movement turned off.
    /// </summary>
    public class JointBlockController : BaseHarnessController, ISlaveMoveController
    {
        /// <summary>
        /// The highlight brush, fetched by id from GraphicsFactory and used to fill both the figure
        /// and the ghost in Redraw.
        /// </summary>
        readonly Brush          m_highlightBrush;

        /// <summary>
        /// The same figure passed to the base constructor; it is used as the target of the block's
        /// move action and as the key for assignment and relation lookups.
        /// </summary>
        readonly IFigure        m_jntBlockFigure;


        public JointBlockController(IHarnessDesign design, IFigure figure) : base(design, figure)
        {
            m_jntBlockFigure = figure;
            m_highlightBrush = GraphicsFactory.GetSolidBrush("HighlightBrushID");
            var brush = m_highlightBrush as SolidBrush;

            CanShowGuideLine    = false;
            CanSelfMove         = false;
        }

        public override void SetRelationControllers()
        {
            IRelationContainer  relationContainer = m_design.RelationContainer;

            // There are three outcomes. With no relation entry, the block moves freely. With an
            // entry but no parent id, it moves freely and the guide collapses to the block's
            // center. With a parent, the result depends on whether that parent is selected.
            if (relationContainer.OneToOneRelations.ContainsKey(Figure.UniqueName) == true)
            {
                IOneToOneRelation   oneToOneRelation = relationContainer.OneToOneRelations[Figure.UniqueName];
                string              parentConnectionId = oneToOneRelation.ParentRelationId;
                        
                if (String.IsNullOrEmpty(parentConnectionId) == true)
                {
                    // Setting both ends to the block's center gives a zero-length guide segment.
                    m_guideSegment.X1 = Figure.FitBox.CenterX;
                    m_guideSegment.Y1 = Figure.FitBox.CenterY;
                    m_guideSegment.X2 = m_guideSegment.X1;
                    m_guideSegment.Y2 = m_guideSegment.Y1;
                    CanSelfMove       = true;
                }
                else
                {
                    IFigure     jntParentFigure         = null;
                    bool        isTopologyJointFigure   = true;

                    // The parent is looked up among topology figures first, then among associated
                    // part figures of the same category. isTopologyJointFigure is false whenever
                    // the topology lookup fails, even if the second lookup also returns null.
                    jntParentFigure = AppHelper.GetOwnerTopologyFigure(m_design, parentConnectionId);
                    
                    if (jntParentFigure == null)
                    {
                        isTopologyJointFigure = false;
                        jntParentFigure = AppHelper.GetOwnerAssociatedPartFigure(m_design, parentConnectionId, Figure.Category);
                    }

                    

                    // If the parent is not selected, the block moves on its own with a guide drawn
                    // toward its center. If the parent is selected, only a block whose parent was
                    // not found as a topology figure gets CanSelfMove.
                    if (AppHelper.NotSelected(m_selService, parentConnectionId) == true)
                    {
                        CanShowGuideLine = true;
                        CanSelfMove      = true;
                        if (jntParentFigure != null)
                        {
                            // The guide's start point comes from SetGuideSegmentForJointFigure,
                            // and its end point is then pinned to the block's center.
                            SetGuideSegmentForJointFigure(jntParentFigure, m_guideSegment);
                            //set Axis2 coordinates
                            m_guideSegment.X2 = Figure.FitBox.CenterX;
                            m_guideSegment.Y2 = Figure.FitBox.CenterY;
                        }
                    }
                    else
                    {
                        if (isTopologyJointFigure == false)
                        {
                            CanSelfMove   = true;
                        }

                    }

                }
            }
            else
            {
                CanSelfMove       = true;
            }

            // Called on every path, after the flags and guide segment are settled.
            SetAssociatedPartController();
        }

        #region IController overrides
        public override void OnMouseDown(MouseEventArgs e, IHitTestInfo hitInfo)
        {
            // Resetting on each press makes the ghost start at the figure's current boxes and
            // clears both flags.
            Initialize();
            // A body move starts only when no size handle is active and the press hits the figure
            // itself.
            if (IsNotSizeControlling == true)
            {
                if (Figure.HitTest(hitInfo, m_view.ViewHandler) == true)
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
            if (IsNotControllingTriggered == true) return;

            if (CanBodyMove == true)
            {
                IFigureMoveOffset   figureMoveOffset = m_selService.FigureMoveOffset;
                // A self-moving block follows the raw per-tick movement, while any other block
                // follows the grid-aligned movement.
                m_ghostFigure.Move((CanSelfMove == true) ? figureMoveOffset.OneTickLogicalMovement : figureMoveOffset.OneTickGridLogicalMovement);

                if (CanShowGuideLine == true)
                {
                    // The guide's end tracks the ghost's center, so the line stretches from the
                    // parent to where the block would land.
                    m_guideSegment.X2 = m_ghostFigure.FitBox.CenterX;
                    m_guideSegment.Y2 = m_ghostFigure.FitBox.CenterY;
                }
            }


        }


        public override void OnMouseUp(MouseEventArgs e)
        {
            if (CanAddAction == true)
            {
                IFigureMoveOffset   figureMoveOffset = m_selService.FigureMoveOffset;
                // The result is the raw total movement for a self-moving block and the grid total
                // movement otherwise.
                Vector2D            tempMovement     = (CanSelfMove == true) ? figureMoveOffset.TotalLogicalMovement : figureMoveOffset.TotalGridLogicalMovement;
                tempMovement = figureMoveOffset.TotalGridLogicalMovement;
                if (CanSelfMove == true)
                {
                    tempMovement = figureMoveOffset.TotalLogicalMovement;
                }
                
                Vector2D            moveOffset       = new Vector2D(tempMovement.X, tempMovement.Y);
                MoveAction          moveAction;

                // For a block that cannot self-move, the offset is recomputed as the ghost's
                // center minus the block's center. Each axis is then snapped with the sheet's
                // GridStepX or GridStepY.
                if (CanSelfMove == false)
                {
                    //새로운 Figure의 중심과 원래의 Figure의 중심과의 거리벡터를 구함
                    double  xDist = GhostFigure.FitBox.CenterX - m_jntBlockFigure.FitBox.CenterX;
                    double  yDist = GhostFigure.FitBox.CenterY - m_jntBlockFigure.FitBox.CenterY;
                    //xDist, yDist를 그리드 단위로 정렬함.
                    xDist = GeometryUtil.SnapToGrid(xDist, m_design.SheetInformation.GridStepX);
                    yDist = GeometryUtil.SnapToGrid(yDist, m_design.SheetInformation.GridStepY);

                    moveOffset.X = xDist;
                    moveOffset.Y = yDist;
                }
                moveAction = new MoveAction(m_jntBlockFigure, new Vector2D(moveOffset));

                System.Diagnostics.Debug.Assert(m_figureContainer != null);
                // Actions are added to AfterMouseUpActions rather than run here, so the block and
                // its dependents are moved together later.
                m_selService.AfterMouseUpActions.Add(moveAction);

                ILayer  annoLayer = null;
                ConnectorAssignment connAssignment;
                {
                    // The block's assignment is looked up as a connector, a strip-split-joint and
                    // an ultrasonic assignment; the first non-null result is used, and the
                    // ultrasonic one is cast to ConnectorAssignment.
                    ConnectorAssignment         tempConnAssignment  = m_design.Document.PartAssignments.FindItem<ConnectorAssignment>(m_jntBlockFigure.UniqueName);
                    StripSplitJointAssignment   tempSSJAssignment   = m_design.Document.PartAssignments.FindItem<StripSplitJointAssignment>(m_jntBlockFigure.UniqueName);
                    UltraSonicAssignment        tempUltraSonicAssignment = m_design.Document.PartAssignments.FindItem<UltraSonicAssignment>(m_jntBlockFigure.UniqueName);
                    connAssignment = tempConnAssignment ?? tempSSJAssignment ?? (ConnectorAssignment)tempUltraSonicAssignment;
                    annoLayer = AppHelper.GetLayer(m_design, HarnessLayerType.Annotation);
                    // Linked annotation texts and the connector's child figures get move actions
                    // with the same offset as the block.
                    MoveConnectedTexts(annoLayer, moveOffset);
                    MoveCavitiesAndCircuitRefs(annoLayer, moveOffset, connAssignment);
                }
                // Drops this block's controller from the factory cache once its moves are queued.
                m_design.Presentor.SelectionService.FigureControllerFactory.RemoveControllerInCache(m_jntBlockFigure.UniqueName);

                // As in SetRelationControllers, a block with no one-to-one relation entry has no
                // parent id and moves freely, so its move action is all there is to do.
                string  parentRelationId = m_design.RelationContainer.OneToOneRelations.ContainsKey(m_jntBlockFigure.UniqueName) ? m_design.RelationContainer.OneToOneRelations[m_jntBlockFigure.UniqueName].ParentRelationId : null;
                if (String.IsNullOrEmpty(parentRelationId) == true)
                    return;
                // With the parent selected, the block's own move action is withdrawn, while the
                // text and child moves stay queued.
                if (AppHelper.Selected(m_selService, parentRelationId))
                    m_selService.AfterMouseUpActions.Remove(moveAction);

                IFigure     jointFigure = m_design.Presentor.FigureContainer.FindFigure(parentRelationId);

                // lineSegment1 is the parent segment nearest the ghost (the new position), and
                // lineSegment2 is the one nearest the block (the old position).
                ILineSegment    lineSegment1 = AppHelper.GetLineSegmentNearJointFigure(jointFigure, m_ghostFigure);
                ILineSegment    lineSegment2 = AppHelper.GetLineSegmentNearJointFigure(jointFigure, m_jntBlockFigure);

                // The strategy runs only when the nearest segment changes and the block may
                // self-move. It is built with a zero offset plus the old and new figures and
                // segments.
                if (AppHelper.AreSame(lineSegment2, lineSegment1) == false && CanSelfMove == true)
                {

                    JointMoveStrategy   jmStrategy = new JointMoveStrategy(m_design, new Vector2D(0, 0),
                                                                            m_jntBlockFigure, m_ghostFigure,
                                                                            jointFigure,
                                                                            lineSegment2, lineSegment1);
                    jmStrategy.Run();
                }

            }
        }

        public override void Redraw(Graphics graphics)
        {
            // The figure is always highlighted. The ghost, and the guide when it is enabled, are
            // drawn only while a control action is active.
            Figure.HighlightDraw(graphics, m_view.ViewHandler, m_blockPen, m_highlightBrush);
            if (IsControllingTriggered == true)
            {
                m_ghostFigure.HighlightDraw(graphics, m_view.ViewHandler, m_defaultPen, m_highlightBrush);

                if (CanShowGuideLine == true)
                {
                    m_guideSegment.HighlightDraw(graphics, m_view.ViewHandler, m_linkPen, null);
                }
            }
        }

        #endregion

        #region IResetable Members

        public override void Initialize()
        {
            base.Initialize();

            // The guide is cleared to the origin until SetRelationControllers or a mouse move sets
            // it again.
            m_guideSegment.X1 = 0;
            m_guideSegment.Y1 = 0;
            m_guideSegment.X2 = 0;
            m_guideSegment.Y2 = 0;

            m_ghostFigure.FitBox.Set(Figure.FitBox);
            m_ghostFigure.VisibleBox.Set(Figure.VisibleBox);

            CanShowGuideLine = false;
            CanSelfMove      = false;
        }

        #endregion

        public bool CanShowGuideLine { get; set; }
        public bool CanSelfMove      { get; set; }

        #region Other methods

        private IFigure GetOwnerFigure(string parentConnectionId)
        {
            // Searches the layer of each HarnessLayerType value in enum order and returns the
            // first figure with the given id. Layers that are missing are skipped, and null is
            // returned if no layer holds the id.
            HarnessLayerType[]      layerTypes = (HarnessLayerType[])Enum.GetValues(typeof(HarnessLayerType));
            foreach (HarnessLayerType layerType in layerTypes)
            {
                ILayer  layer = AppHelper.GetLayer(m_design, layerType);
                if (layer != null)
                {
                    IFigure ownerFigure = layer.FindFigure(parentConnectionId);
                    if (ownerFigure != null) return ownerFigure;
                }
            }
            return null;
 
        }

        private void MoveConnectedTexts(ILayer annoLyr, Vector2D moveOffset)
        {
            // Only a block with a relation entry has linked texts. Texts that are themselves
            // selected get no action here, and ids not found in the annotation layer are skipped.
            if (m_design.RelationContainer.OneToOneRelations.ContainsKey(Figure.UniqueName) == true)
            {
                IOneToOneRelation   oneToOneRelation = m_design.RelationContainer.OneToOneRelations[Figure.UniqueName];
                
                foreach (string textId in oneToOneRelation.AnnotationTextIds)
                {
                    IFigure     figure = annoLyr.FindFigure(textId);

                    if (figure != null && AppHelper.NotSelected(m_design.Presentor.SelectionService, textId))
                    {
                        m_selService.AfterMouseUpActions.Add(new MoveAction(figure, new Vector2D(moveOffset)));
                    }
                }
     
            }
        }

        private void MoveCavitiesAndCircuitRefs(ILayer annoLyr, Vector2D moveOffset, ConnectorAssignment connAssignment)
        {

            // Each child returned for the assignment gets its own move action with the block's
            // offset.
            var connFigures = HarnessControllerHelper.FindConnectorChilds(m_design, connAssignment);

            foreach (var figure in connFigures)
            {
                m_selService.AfterMouseUpActions.Add(new MoveAction(figure, new Vector2D(moveOffset)));
            }
        }

        #endregion

    }
}
