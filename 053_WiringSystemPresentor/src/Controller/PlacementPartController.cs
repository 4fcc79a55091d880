/*
 * Lets a user drag or rotate a placed part figure on a harness drawing, and carries the figures
 * that hang off it along with it. A mouse-down resets a ghost copy of the figure and arms a body
 * move on a hit. Mouse-move slides the ghost either freely or in grid ticks. Mouse-up turns the
 * total offset into MoveAction entries queued on the selection service's AfterMouseUpActions list:
 * first for the figure, then for its texts, slots, images, sub-materials and attached fuse, relay,
 * diode and retainer parts. SetRelationControllers reads the design's relation container to decide
 * whether the part may move freely and whether a guide line from its owner is drawn. These flags,
 * the ghost and the guide segment are shared with Redraw, and Initialize clears them before each
 * drag.
 */
using System.Linq;
using WiringSystem.Model.Connectivity;
using WiringSystem.Presentor.Helper;

namespace WiringSystem.Presentor.Controller
{
    using System;
    using WiringSystem.Model.PartAssignments;
    using System.Collections.Generic;
    using ZenbeNex.Command;
    using Lemonade.Mathmatics;
    // using WiringSystem.Controller.Helper; (no file declares this namespace)
    // using WiringSystem.Model.Util; (no file declares this namespace)


    using GuiLabs.Undo;
    using Lemonade.Core;
    using ZenbeNex;
    using ZenbeNex.View;
    using DevExpress.XtraEditors;
    using ZenbeNex.Util;

    /// <summary>
    /// PlacementPartController.
    /// </summary>
    public class PlacementPartController : BaseHarnessController, ISlaveMoveController
    {
        /// <summary>
        /// Fill brush passed to every HighlightDraw call in Redraw, for both the figure and the
        /// ghost; its colour is set once in the constructor.
        /// </summary>
        private readonly System.Drawing.Brush m_highlightBrush;

        /// <summary>
        /// Both movement flags start false here; SetRelationControllers later decides which of them
        /// become true.
        /// </summary>
        public PlacementPartController(IHarnessDesign design, IFigure figure)
            : base(design, figure)
        {
            this.m_highlightBrush = GraphicsFactory.GetSolidBrush("HighlightBrushID");
            // The brush must be a SolidBrush, because the next lines cast it with 'as' and set its
            // Color without a null check.
            System.Diagnostics.Debug.Assert(this.m_highlightBrush is System.Drawing.SolidBrush, "sb != null");

            var solidBrush = this.m_highlightBrush as System.Drawing.SolidBrush;
            // This changes the Color of the brush object returned by the factory, so every later
            // highlight fill uses GraphicsStyle.HighlightBrushColor.
            solidBrush.Color = GraphicsStyle.HighlightBrushColor;

            this.CanShowGuideLine = false;
            this.CanSelfMove = false;
        }

        /// <summary>
        /// SetRelationControllers.
        /// </summary>
        public override void SetRelationControllers()
        {
            // Works out the movement flags from this figure's one-to-one relation. With no
            // relation, the part moves freely. With a relation but an empty parent id, the part
            // also moves freely and the guide segment shrinks to a point at its centre. With a
            // parent id, the owner is looked up, and the parent's selection state decides the
            // outcome.
            var relationContainer = this.m_design.RelationContainer;
            if (relationContainer.OneToOneRelations.ContainsKey(this.Figure.UniqueName))
            {
                var rel = relationContainer.OneToOneRelations[this.Figure.UniqueName];
                var id = rel.ParentRelationId;
                // An empty parent id means there is no owner. Both guide segment ends are set to
                // the figure's centre, so a zero-length segment is kept. CanShowGuideLine stays as
                // it was, so Redraw does not normally draw this segment.
                if (String.IsNullOrEmpty(id))
                {
                    this.m_guideSegment.X1 = this.Figure.FitBox.CenterX;
                    this.m_guideSegment.Y1 = this.Figure.FitBox.CenterY;
                    this.m_guideSegment.X2 = this.m_guideSegment.X1;
                    this.m_guideSegment.Y2 = this.m_guideSegment.Y1;
                    this.CanSelfMove = true;
                }
                else
                {
                    // The owner is searched as a topology figure first. Only if that returns null
                    // is it searched as an associated part figure of the same category.
                    // isOwerTopology records which search succeeded.
                    var owerFigure = AppHelper.GetOwnerTopologyFigure(this.m_design, id);
                    var isOwerTopology = true;
                    if (owerFigure == null)
                    {
                        isOwerTopology = false;
                        owerFigure = AppHelper.GetOwnerAssociatedPartFigure(this.m_design, id, this.Figure.Category);
                    }

                    // When the owner is not selected, only this part moves. It then gets a guide
                    // line from the owner's start point to its own centre, and it may move freely.
                    if (AppHelper.NotSelected(this.m_selService, id))
                    {
                        this.CanShowGuideLine = true;
                        this.CanSelfMove = true;

                        // If neither search finds an owner, the flags are still set, but the guide
                        // segment keeps its previous coordinates.
                        if (owerFigure != null)
                        {
                            this.SetGuideSegmentStartPoint(owerFigure, this.m_guideSegment, this.Figure.Category);
                            this.m_guideSegment.X2 = this.Figure.FitBox.CenterX;
                            this.m_guideSegment.Y2 = this.Figure.FitBox.CenterY;
                        }
                    }
                    else
                    {
                        // When the owner is selected, the part may move freely only if the owner
                        // is not a topology figure. With a selected topology owner, CanSelfMove
                        // keeps its current value. After Initialize that value is false, which
                        // makes OnMouseMove and OnMouseUp use grid movement.
                        if (!isOwerTopology)
                        {
                            this.CanSelfMove = true;
                        }
                    }
                }
            }
            else
            {
                this.CanSelfMove = true;
            }

            // Runs in every branch above, after the flags are settled.
            HarnessControlAgent.SetConnectorToTableRelation(this.m_design, this, this.Figure);
        }

        /// <summary>
        /// OnMouseDown.
        /// </summary>
        /// <param name="e">e.</param>
        /// <param name="hitInfo">hitInfo.</param>
        public override void OnMouseDown(System.Windows.Forms.MouseEventArgs e, IHitTestInfo hitInfo)
        {
            // Resets the ghost and clears both flags on each press. After this call, any flags set
            // earlier by SetRelationControllers are false again.
            this.Initialize();
            if (this.IsNotSizeControlling)
            {
                // A body move is armed only on a hit, and only when no size handle is being
                // dragged. OnMouseMove does nothing to the ghost unless CanBodyMove is set.
                if (this.Figure.HitTest(hitInfo, this.m_view.ViewHandler))
                {
                    this.CanBodyMove = true;
                }
            }
        }

        /// <summary>
        /// OnKeyDown.
        /// </summary>
        /// <param name="e">e.</param>
        public override void OnKeyDown(System.Windows.Forms.KeyEventArgs e)
        {
            // The Space key rotates parts of category -9983 around the centre of their owner node,
            // and rotates their annotation texts with them. Other keys and categories are ignored.
            if (e.KeyCode == System.Windows.Forms.Keys.Space)
            {
                if (Figure.Category == -9983)
                {
                    // This uses the dictionary indexer directly, so the figure is expected to have
                    // a one-to-one relation. Its parent id is looked up only on the Node layer.
                    var rel = m_design.RelationContainer.OneToOneRelations[Figure.UniqueName];
                    var nodeFigure = AppHelper.GetLayer(m_design, HarnessLayerType.Node);
                    var ownerNodeFigure = nodeFigure.FindFigure(rel.ParentRelationId);
                    // RotateAt returns a new rotated figure. The change is applied through a
                    // recorded ChangeGeometryAction, which places it in the action manager's undo
                    // history.
                    var rotateFigure = Figure.RotateAt(-90, new PointD(ownerNodeFigure.FitBox.CenterX, ownerNodeFigure.FitBox.CenterY));
                    var acm = m_design.ActionManager;
                    using (GuiLabs.Undo.Transaction.Create(m_design.ActionManager))
                    {
                        acm.RecordAction(new ZenbeNex.Command.ChangeGeometryAction(this.Figure, rotateFigure));
                    }

                    var annoLayer = AppHelper.GetLayer(m_design, HarnessLayerType.Annotation);
                    // Each annotation is turned by the same -90 around the same node centre, so
                    // the texts keep their position relative to the part. Each rotation is
                    // recorded in a transaction of its own, not one shared with the part.
                    foreach (var textId in rel.AnnotationTextIds)
                    {
                        var annotation = annoLayer.FindFigure(textId);
                        var rotateAnno = annotation.RotateAt(-90, new PointD(ownerNodeFigure.FitBox.CenterX, ownerNodeFigure.FitBox.CenterY));
                        using (GuiLabs.Undo.Transaction.Create(m_design.ActionManager))
                        {
                            acm.RecordAction(new ZenbeNex.Command.ChangeGeometryAction(annotation, rotateAnno));
                        }
                    }

                    // A full re-render is requested because these geometry changes are applied
                    // directly, not through the AfterMouseUpActions queue.
                    m_design.Presentor.View.RenderAll(true);
                }
            }
        }

        /// <summary>
        /// OnMouseMove.
        /// </summary>
        /// <param name="e">e.</param>
        public override void OnMouseMove(System.Windows.Forms.MouseEventArgs e)
        {
            // Nothing happens until the base controller reports that a drag is under way.
            if (this.IsNotControllingTriggered) return;

            if (this.CanBodyMove)
            {
                // When FreezeSegmentConstraint is on, a part that may not move freely is held in
                // place; its ghost does not follow the mouse.
                var enable = !HarnessControlAgent.FreezeSegmentConstraint;
                if (!this.CanSelfMove && !enable) return;
                
                var offset = this.m_selService.FigureMoveOffset;
                // Free parts follow the mouse by the raw logical movement of this tick.
                // Constrained parts move in whole grid steps.
                this.m_ghostFigure.Move(this.CanSelfMove ? offset.OneTickLogicalMovement : offset.OneTickGridLogicalMovement);

                // With a guide line shown, its end point tracks the ghost's centre, while the
                // start stays at the owner.
                if (this.CanShowGuideLine)
                {
                    this.m_guideSegment.X2 = this.m_ghostFigure.FitBox.CenterX;
                    this.m_guideSegment.Y2 = this.m_ghostFigure.FitBox.CenterY;
                }
            }
        }

        /// <summary>
        /// OnMouseUp.
        /// </summary>
        /// <param name="e">e.</param>
        public override void OnMouseUp(System.Windows.Forms.MouseEventArgs e)
        {
            // On release, the drag becomes queued MoveAction entries; nothing is moved directly
            // here. CanAddAction comes from the base controller.
            if (this.CanAddAction)
            {
                var runOffset = this.m_selService.FigureMoveOffset;
                // Free parts use the total raw movement, and constrained parts use the total grid
                // movement. The chosen vector is the one every dependent move below uses.
                var vector = this.CanSelfMove ? runOffset.TotalLogicalMovement : runOffset.TotalGridLogicalMovement;
                var olyrcVector = new Vector2D(vector.X, vector.Y);
                // Constrained parts instead use the offset between the ghost and figure centres,
                // snapped to the sheet's grid step on each axis. For example, a ghost centre X of
                // 130 against a figure centre X of 100 gives a diffX of 30 before it goes to
                // SnapToGrid with GridStepX.
                if (!this.CanSelfMove)
                {
                    var diffX = this.GhostFigure.FitBox.CenterX - this.Figure.FitBox.CenterX;
                    var diffY = this.GhostFigure.FitBox.CenterY - this.Figure.FitBox.CenterY;

                    diffX = GeometryUtil.SnapToGrid(diffX, this.m_design.SheetInformation.GridStepX);
                    diffY = GeometryUtil.SnapToGrid(diffY, this.m_design.SheetInformation.GridStepY);

                    olyrcVector.X = diffX;
                    olyrcVector.Y = diffY;
                }

                // The part's own move is queued first, ahead of every dependent move added below.
                var action = new MoveAction(this.Figure, new Vector2D(olyrcVector));
                System.Diagnostics.Debug.Assert(this.m_figureContainer != null);
                this.m_selService.AfterMouseUpActions.Add(action);

                ConnectorAssignment connAssignment = null;
                // The part may be a connector, a strip split joint or an ultrasonic assignment.
                // The first non-null result of the three lookups, in that order, becomes
                // connAssignment, which is null if none match.
                var conn = this.m_design.Document.PartAssignments.FindItem<ConnectorAssignment>(this.Figure.UniqueName);
                var ssj = this.m_design.Document.PartAssignments.FindItem<StripSplitJointAssignment>(this.Figure.UniqueName);
                var usonicAssignment = m_design.Document.PartAssignments.FindItem<UltraSonicAssignment>(this.Figure.UniqueName);
                connAssignment = conn ?? (ConnectorAssignment)ssj;
                connAssignment = connAssignment ?? usonicAssignment;

                // Texts, cavities, circuit references and option expressions are looked up on the
                // Annotation layer. Slots, images, sub-materials and attached parts are looked up
                // on the Others layer.
                var annoLyr = AppHelper.GetLayer(m_design, HarnessLayerType.Annotation);
                var otherLyr = AppHelper.GetLayer(m_design, HarnessLayerType.Others);
                // Texts
                MoveConnectedTexts(annoLyr, olyrcVector);

                // Slots
                MoveSlots(otherLyr, olyrcVector, connAssignment);

                // Cavity & CircuitRef
                MoveCavitiesAndCircuitRefs(annoLyr, olyrcVector, connAssignment);

                // Move the sub materials of this connector and their texts
                MoveReferencedAssignments(otherLyr, annoLyr, connAssignment, olyrcVector);

                // connector, clip and splice image
                MoveConnectorAndClipImage(otherLyr, olyrcVector);

                // Primitive
                MoveConnectedPrimitiveFigure(olyrcVector);

                // Fuse relay etc assignments
                // fuse
                var fuAssignment = m_design.Document.PartAssignments.FindItem<FuseAssignment>(this.Figure.UniqueName);
                // Each of the following four calls returns at once when its lookup found no
                // assignment of that type for this figure. Each one moves only the assignment's
                // option expression figure.
                MoveFuseAssignmentRefs(annoLyr, olyrcVector, fuAssignment);

                // relay
                var reAssignment = m_design.Document.PartAssignments.FindItem<RelayAssignment>(Figure.UniqueName);
                MoveRelayAssignmentRefs(annoLyr, olyrcVector, reAssignment);

                // Diode
                var diAssignment = m_design.Document.PartAssignments.FindItem<DiodeAssignment>(Figure.UniqueName);
                MoveDiodeAssignmentRefs(annoLyr, olyrcVector, diAssignment);

                // Retainer
                var deAssignment = m_design.Document.PartAssignments.FindItem<DefaultAssignment>(Figure.UniqueName);
                // The retainer is looked up as a DefaultAssignment under the same figure name.
                MoveRetainerAssignmentRefs(annoLyr, olyrcVector, deAssignment);


                // Move the fuse, relay etc assignment which has been connected by low end of this joint assignment
                MoveConnectorHasConnectedFuseRelayDiodeRefs(annoLyr, otherLyr, olyrcVector, connAssignment);

                // Move the fuse,relay... have connected this PlacementPart
                MoveFuseRealyEtcAssignment(otherLyr, olyrcVector, Figure);
            }
        }

        /// <summary>
        /// The figure is always drawn highlighted. The ghost and, when enabled, the guide line are
        /// added only while a drag is under way, so the user sees the original and the pending
        /// position together.
        /// </summary>
        public override void Redraw(System.Drawing.Graphics graphics)
        {
            // The figure is drawn with the block pen, the ghost with the default pen, and the
            // guide line with the link pen and no fill.
            this.Figure.HighlightDraw(graphics, this.m_view.ViewHandler, this.m_blockPen, this.m_highlightBrush);

            if (this.IsControllingTriggered)
            {
                this.m_ghostFigure.HighlightDraw(graphics, this.m_view.ViewHandler, this.m_defaultPen, this.m_highlightBrush);
                if (this.CanShowGuideLine)
                {
                    this.m_guideSegment.HighlightDraw(graphics, this.m_view.ViewHandler, this.m_linkPen, null);
                }
            }
        }

        /// <summary>
        /// Initialize.
        /// </summary>
        public override void Initialize()
        {
            // Prepares a fresh drag: the guide segment collapses to the origin, and the ghost
            // takes the figure's current fit and visible boxes. Both flags are cleared.
            base.Initialize();

            this.m_guideSegment.X1 = 0;
            this.m_guideSegment.Y1 = 0;
            this.m_guideSegment.X2 = 0;
            this.m_guideSegment.Y2 = 0;

            // The boxes are copied with Set, so the ghost starts exactly on top of the figure;
            // later ghost moves do not change the figure's boxes.
            this.m_ghostFigure.FitBox.Set(this.Figure.FitBox);
            this.m_ghostFigure.VisibleBox.Set(this.Figure.VisibleBox);

            this.CanShowGuideLine = false;
            this.CanSelfMove = false;
        }

        /// <summary>
        /// When true, OnMouseMove keeps the guide segment's end on the ghost's centre and Redraw
        /// draws the segment.
        /// </summary>
        public bool CanShowGuideLine { get; set; }

        /// <summary>
        /// Chooses raw rather than grid movement in OnMouseMove and OnMouseUp. When false, it also
        /// lets FreezeSegmentConstraint stop the ghost from moving.
        /// </summary>
        public bool CanSelfMove { get; set; }

        /// <summary>
        /// Queues moves for texts tied to this figure. One-to-one relation texts are looked up by
        /// AnnotationTextIds, and one-to-many relation items by ConnectionIds, all on the
        /// Annotation layer. Ids with no figure on that layer, and selected ones, are skipped.
        /// </summary>
        private void MoveConnectedTexts(ILayer annoLyr, Vector2D moveOffset)
        {
            if (this.m_design.RelationContainer.OneToOneRelations.ContainsKey(Figure.UniqueName))
            {
                IOneToOneRelation rel = m_design.RelationContainer.OneToOneRelations[Figure.UniqueName];
                foreach (var textId in rel.AnnotationTextIds)
                {
                    var annotation = annoLyr.FindFigure(textId);
                    // Only unselected texts are queued, so a text that is part of the selection is
                    // not given a second move by this controller.
                    if (annotation != null && AppHelper.NotSelected(m_design.Presentor.SelectionService, textId))
                    {
                        m_selService.AfterMouseUpActions.Add(new MoveAction(annotation, new Vector2D(moveOffset)));

                        // sub material figure's texts and lines
                        if (m_design.Category.Equals("FBD"))
                        {
                            // Only in designs whose Category is "FBD" do sub-material texts also
                            // bring their one-level child figures along. Those children are queued
                            // without a selection check.
                            if (annotation.Tag != null && annotation.Tag.Equals(HarnessTags.SubMaterial))
                            {
                                var childFigureList = FindHelper.GetOneLevelChildFigureListByParentId(m_design, annotation.UniqueName);
                                if (childFigureList.Count > 0)
                                {
                                    foreach (var figure in childFigureList)
                                    {
                                        m_selService.AfterMouseUpActions.Add(new MoveAction(figure, new Vector2D(moveOffset)));
                                    }
                                }
                            }
                        }
                    }
                }
            }

            // Move clip's texts etc assignments
            if (m_design.RelationContainer.OneToManyRelations.ContainsKey(Figure.UniqueName))
            {
                IOneToManyRelation rel = m_design.RelationContainer.OneToManyRelations[Figure.UniqueName];
                // Connection ids of a one-to-many relation are checked for selection before the
                // layer lookup, the reverse of the order used above.
                foreach (string conid in rel.ConnectionIds)
                {
                    if (AppHelper.NotSelected(m_design.Presentor.SelectionService, conid))
                    {
                        var annotation = annoLyr.FindFigure(conid);
                        if (annotation != null)
                        {
                            var action = new MoveAction(annotation, new Vector2D(moveOffset));
                            m_selService.AfterMouseUpActions.Add(action);
                        }
                    }
                }
            }
        }
        
        /// <summary>
        /// Moves the figures of the connector's slots, which are looked up by SlotAssignments id on
        /// the Others layer. A null assignment or an empty slot list queues nothing.
        /// </summary>
        private void MoveSlots(ILayer otherLyr, Vector2D moveOffset, ConnectorAssignment connAssignment)
        {
            if (connAssignment == null) return;
            if (connAssignment.SlotAssignments.Count > 0)
            {
                foreach (var slotId in connAssignment.SlotAssignments)
                {
                    // The slot assignment found here is not used by the code that follows; the
                    // move depends only on the figure found on the layer.
                    SlotAssignment slotAss = m_design.Document.Connectivities.FindItem<SlotAssignment>(slotId);
                    var slotFigure = otherLyr.FindFigure(slotId);
                    if (slotFigure != null && AppHelper.NotSelected(m_design.Presentor.SelectionService, slotId))
                    {
                        m_selService.AfterMouseUpActions.Add(new MoveAction(slotFigure, new Vector2D(moveOffset)));
                    }
                }
            }
        }
        

        /// <summary>
        /// MoveConnectorAndClipImage.
        /// </summary>
        /// <param name="otherLyr">otherLyr.</param>
        /// <param name="moveOffset">moveOffset.</param>
        void MoveConnectorAndClipImage(ILayer otherLyr, Vector2D moveOffset)
        {
            // Children are found by scanning every one-to-one relation for a parent id equal to
            // this figure's name. The cost is therefore linear in the size of the relation
            // container on each release.
            var rcons = this.m_design.RelationContainer.OneToOneRelations;
            var reConImageQuery = from conImg in rcons
                                  where conImg.Value.ParentRelationId == this.Figure.UniqueName
                                  select conImg;
            foreach (var imgIdpair in reConImageQuery)
            {
                var conImage = otherLyr.FindFigure(imgIdpair.Key);
                if (conImage == null) continue;
                // Figures without a tag, or with an empty tag string, are skipped before the
                // substring tests, so ToString is never called on a null tag.
                if (conImage.Tag == null) continue;
                if (string.IsNullOrEmpty(conImage.Tag.ToString())) continue;

                // A tag only needs to contain either marker, so tags that carry extra text around
                // the marker still match.
                if (conImage.Tag.ToString().Contains("ConnectorImage") || 
                   (conImage.Tag.ToString().Contains(HarnessTags.ClipImage)))
                {
                    if (AppHelper.NotSelected(this.m_design.Presentor.SelectionService, imgIdpair.Key))
                    {
                        this.m_selService.AfterMouseUpActions.Add(new MoveAction(conImage, new Vector2D(moveOffset)));
                    }
                }
            }
        }

        /// <summary>
        /// Moves child figures of category -89 whose one-to-one parent is this figure. They are
        /// searched in the whole figure container, not one layer, and they are queued without a
        /// selection check.
        /// </summary>
        void MoveConnectedPrimitiveFigure(Vector2D moveOffset)
        {
            if (this.Figure == null) return;

            var rcons = this.m_design.RelationContainer.OneToOneRelations;
            var relPrimitiveQuery = from priRel in rcons
                                  where priRel.Value.ParentRelationId == this.Figure.UniqueName
                                  select priRel;
            foreach (var priIdpair in relPrimitiveQuery)
            {
                var fConterner = this.m_design.Presentor.FigureContainer;
                var priFigure = fConterner.FindFigure(priIdpair.Key);
                // Relation entries whose figure no longer exists in the container are skipped.
                if (priFigure == null) continue;

                if (priFigure.Category == -89)
                {
                    this.m_selService.AfterMouseUpActions.Add(new MoveAction(priFigure, new Vector2D(moveOffset)));
                }                
            }
        }

        // Move sub material assignment.
        void MoveConnectorSubMaterial(ILayer otherLyr, ILayer annoLyr, Vector2D moveOffset, ConnectorAssignment connAss)
        {
            // Collects figures whose one-to-one parent is the given assignment's id, not the
            // figure name. Each id is tried on the Annotation layer first and then on Others, and
            // ids found on neither are skipped.
            if (connAss == null) return;

            var rcons = m_design.RelationContainer.OneToOneRelations;
            ILayer projectFigLyr = null;
            IFigure projectFig = null;
            
            // sub-material
            var subMatQuery = from lead in rcons where lead.Value.ParentRelationId == connAss.Id select lead;
            foreach (var subMatIdPair in subMatQuery)
            {
                var annotation = annoLyr.FindFigure(subMatIdPair.Key);
                if (annotation != null)
                {
                    projectFig = annotation;
                    projectFigLyr = annoLyr;
                }
                else
                {
                    var leaderLine = otherLyr.FindFigure(subMatIdPair.Key);
                    if (leaderLine != null)
                    {
                        projectFig = leaderLine;
                        projectFigLyr = otherLyr;
                    }
                    else
                    {
                        continue;
                    }
                }

                // The tag is cast directly to string. Only figures tagged exactly "SubMaterial"
                // are queued, with no selection check.
                string tag = (string) projectFig.Tag;
                if (string.IsNullOrEmpty(tag)) continue;

                if (!tag.Equals("SubMaterial")) continue;

                var mvAction = new MoveAction(projectFig, new Vector2D(moveOffset));
                m_selService.AfterMouseUpActions.Add(mvAction);
            }
        }

        // Clip annotation
        void MoveClipAnnotation(ILayer annoLyr, Vector2D moveOffset)
        {
            // Moves unselected Annotation-layer children of this figure whose tag is exactly
            // "ClipAnnotation". Children are found through one-to-one relations whose parent id
            // equals the figure name.
            var rcons = m_design.RelationContainer.OneToOneRelations;
            var claQuery = from cla in rcons
                           where cla.Value.ParentRelationId == this.Figure.UniqueName
                           select cla;
            foreach (var claIdPair in claQuery)
            {
                var annotation = annoLyr.FindFigure(claIdPair.Key);
                if (annotation != null && (string)annotation.Tag == "ClipAnnotation")
                {
                    if (AppHelper.NotSelected(m_design.Presentor.SelectionService, claIdPair.Key))
                    {
                        this.m_selService.AfterMouseUpActions.Add(new MoveAction(annotation, new Vector2D(moveOffset)));
                    }
                }
            }
        }

        // Cavity,CircuitRef...
        void MoveCavitiesAndCircuitRefs(ILayer annoLyr, Vector2D moveOffset, ConnectorAssignment connAssignment)
        {
            // Everything FindConnectorChilds returns is queued without a selection check.
            // connAssignment is passed as is, including when it is null.
            var cavities = HarnessControllerHelper.FindConnectorChilds(this.m_design, connAssignment);
            foreach (var cav in cavities)
            {
                m_selService.AfterMouseUpActions.Add(new MoveAction(cav, new Vector2D(moveOffset)));
            }
        }

        /// <summary>
        /// Decides whether sub-materials move. A connector that references no other connectors
        /// always moves them. Otherwise they move only when none of the referenced ids resolves to
        /// a figure of category -20000 on the Others layer.
        /// </summary>
        void MoveReferencedAssignments(ILayer otherLyr, ILayer annoLyr, ConnectorAssignment connAssignment, Vector2D moveOffset)
        {
            if (connAssignment == null) return;

            if (connAssignment.ReferencedConnectorAssignments.Count == 0)
            {
                MoveSubMaterial(otherLyr, annoLyr, moveOffset);
            }
            else
            {
                // if is shielding connector
                bool isShielding = false;
                foreach (var refAssId in connAssignment.ReferencedConnectorAssignments)
                {
                    // FindFigure returns null for an id not on the Others layer; such ids are
                    // skipped.
                    var refFigure = otherLyr.FindFigure(refAssId);
                    // One matching figure is enough to set isShielding, and the flag is never
                    // cleared again during the loop.
                    if (refFigure != null && refFigure.Category == -20000) isShielding = true;
                }

                if (!isShielding)
                    MoveSubMaterial(otherLyr, annoLyr, moveOffset);
            }
        }

        /// <summary>
        /// Looks up the ConnectorAssignment again by the figure name, so this works only from that
        /// lookup and not from the assignment chosen in OnMouseUp. For each associated part key it
        /// moves the unselected Others-layer figure along with its unselected relation texts.
        /// </summary>
        void MoveSubMaterial(ILayer otherLyr, ILayer annoLyr, Vector2D moveOffset)
        {
            var connAss = m_design.Document.PartAssignments.FindItem<ConnectorAssignment>(Figure.UniqueName);
            if (connAss == null) return;

            foreach (var asswo in connAss.AssociatedPartAssignments)
            {
                var refId = asswo.Key;
                // if not selected, move else do nothing
                if (AppHelper.NotSelected(m_design.Presentor.SelectionService, refId))
                {
                    var refFigure = otherLyr.FindFigure(refId);
                    if (refFigure != null)
                    {
                        m_selService.AfterMouseUpActions.Add(
                            new MoveAction(refFigure, new Vector2D(moveOffset)));
                        // Move addinfo partassignment realtion text
                        if (m_design.RelationContainer.OneToOneRelations.ContainsKey(refFigure.UniqueName))
                        {
                            IOneToOneRelation annoRel = m_design.RelationContainer.OneToOneRelations[refFigure.UniqueName];
                            foreach (var txtId in annoRel.AnnotationTextIds)
                            {
                                var annotation = annoLyr.FindFigure(txtId);
                                if (annotation != null && AppHelper.NotSelected(m_design.Presentor.SelectionService, txtId))
                                {
                                    m_selService.AfterMouseUpActions.Add(
                                        new MoveAction(annotation, new Vector2D(moveOffset)));
                                }
                            }
                        }
                    }
                }
            }
        }

        #region Fuse,Relay,Etc,Diode,Retainer etc assignments

        // Move the fuse, relay, diode etc assignment which has been connected by low end of this joint assignment
        void MoveConnectorHasConnectedFuseRelayDiodeRefs(ILayer annoLyr, ILayer otherLyr, Vector2D moveOffset, ConnectorAssignment connAssignment)
        {
            // Moves parts that hang under this connector's slots. For each slot id, every fuse,
            // relay and diode whose ParentSlotId matches is handled, together with every retainer
            // whose ParentId matches. Each match moves its own figure, its relation texts and its
            // option expression figure, and each is skipped if missing or selected.
            if (connAssignment == null) return;

            if (connAssignment.SlotAssignments.Count > 0)
            {
                // The four assignment lists are fetched once and then filtered per slot, so the
                // work grows with slots times assignments.
                var fuAssignments = m_design.Document.PartAssignments.GetItems<FuseAssignment>();
                var reAssignments = m_design.Document.PartAssignments.GetItems<RelayAssignment>();
                var diAssignments = m_design.Document.PartAssignments.GetItems<DiodeAssignment>();
                var deAssignments = m_design.Document.PartAssignments.GetItems<DefaultAssignment>();

                foreach (var slotId in connAssignment.SlotAssignments)
                {
                    // find all related fuse
                    if (fuAssignments != null)
                    {
                        // Where is lazy, so each slot's filter runs as its foreach starts.
                        var fuRelAssignments = fuAssignments.Where(fuAss => fuAss.ParentSlotId == slotId);
                        foreach (var fuAss in fuRelAssignments)
                        {
                            // move self
                            var fuFigure = otherLyr.FindFigure(fuAss.Id);
                            if (fuFigure != null)
                            {
                                if (AppHelper.NotSelected(m_design.Presentor.SelectionService, fuFigure.UniqueName))
                                {
                                    m_selService.AfterMouseUpActions.Add(new MoveAction(fuFigure, new Vector2D(moveOffset)));
                                }
                            }
                            // The relation lookup runs only when a figure was found and has a
                            // relation entry; otherwise no texts are moved.
                            var fuAnnoIds = fuFigure != null && m_design.RelationContainer.OneToOneRelations.ContainsKey(fuFigure.UniqueName) ? m_design.RelationContainer.OneToOneRelations[fuFigure.UniqueName].AnnotationTextIds : null;
                            if (fuAnnoIds != null)
                            {
                                foreach (var aid in fuAnnoIds)
                                {
                                    var fuAnnoFigure = annoLyr.FindFigure(aid);
                                    if (fuAnnoFigure != null)
                                    {
                                        if (AppHelper.NotSelected(m_design.Presentor.SelectionService, fuAnnoFigure.UniqueName))
                                        {
                                            m_selService.AfterMouseUpActions.Add(new MoveAction(fuAnnoFigure, new Vector2D(moveOffset)));
                                        }
                                    }
                                }
                            }
                            // The option expression is checked even when the fuse's own figure was
                            // not found, because it is looked up by id on the Annotation layer.
                            if (fuAss.OptionExpressionId != null)
                            {
                                var fuExpFigure = annoLyr.FindFigure(fuAss.OptionExpressionId);
                                if (fuExpFigure != null)
                                {
                                    if (AppHelper.NotSelected(m_design.Presentor.SelectionService, fuExpFigure.UniqueName))
                                    {
                                        m_selService.AfterMouseUpActions.Add(new MoveAction(fuExpFigure, new Vector2D(moveOffset)));
                                    }
                                }

                            }
                        }
                    }

                    // find all related relay
                    if (reAssignments != null)
                    {
                        // Same steps as for fuses: figure on Others, relation texts and option
                        // expression on Annotation.
                        var reRelAssignments = reAssignments.Where(reAss => reAss.ParentSlotId == slotId);
                        foreach (var reAss in reRelAssignments)
                        {
                            // move self
                            var reFigure = otherLyr.FindFigure(reAss.Id);
                            if (reFigure != null)
                            {
                                if (AppHelper.NotSelected(m_design.Presentor.SelectionService, reFigure.UniqueName))
                                {
                                    m_selService.AfterMouseUpActions.Add(new MoveAction(reFigure, new Vector2D(moveOffset)));
                                }
                            }
                            var reAnnoIds = reFigure != null && m_design.RelationContainer.OneToOneRelations.ContainsKey(reFigure.UniqueName) ? m_design.RelationContainer.OneToOneRelations[reFigure.UniqueName].AnnotationTextIds : null;
                            if (reAnnoIds != null)
                            {
                                foreach (var aid in reAnnoIds)
                                {
                                    var reAnnoFigure = annoLyr.FindFigure(aid);
                                    if (reAnnoFigure != null)
                                    {
                                        if (AppHelper.NotSelected(m_design.Presentor.SelectionService, reAnnoFigure.UniqueName))
                                        {
                                            m_selService.AfterMouseUpActions.Add(new MoveAction(reAnnoFigure, new Vector2D(moveOffset)));
                                        }
                                    }
                                }
                            }
                            if (reAss.OptionExpressionId != null)
                            {
                                var reExpFigure = annoLyr.FindFigure(reAss.OptionExpressionId);
                                if (reExpFigure != null)
                                {
                                    if (AppHelper.NotSelected(m_design.Presentor.SelectionService, reExpFigure.UniqueName))
                                    {
                                        m_selService.AfterMouseUpActions.Add(new MoveAction(reExpFigure, new Vector2D(moveOffset)));
                                    }
                                }

                            }
                        }
                    }


                    // find all related diode
                    if (diAssignments != null)
                    {
                        // Same steps again for diodes.
                        var diRelAssignments = diAssignments.Where(diAss => diAss.ParentSlotId == slotId);
                        foreach (var diAss in diRelAssignments)
                        {
                            // move self
                            var diFigure = otherLyr.FindFigure(diAss.Id);
                            if (diFigure != null)
                            {
                                if (AppHelper.NotSelected(m_design.Presentor.SelectionService, diFigure.UniqueName))
                                {
                                    m_selService.AfterMouseUpActions.Add(new MoveAction(diFigure, new Vector2D(moveOffset)));
                                }
                            }
                            var diAnnoIds = diFigure != null && m_design.RelationContainer.OneToOneRelations.ContainsKey(diFigure.UniqueName) ? m_design.RelationContainer.OneToOneRelations[diFigure.UniqueName].AnnotationTextIds : null;
                            if (diAnnoIds != null)
                            {
                                foreach (var aid in diAnnoIds)
                                {
                                    var diAnnoFigure = annoLyr.FindFigure(aid);
                                    if (diAnnoFigure != null)
                                    {
                                        if (AppHelper.NotSelected(m_design.Presentor.SelectionService, diAnnoFigure.UniqueName))
                                        {
                                            m_selService.AfterMouseUpActions.Add(new MoveAction(diAnnoFigure, new Vector2D(moveOffset)));
                                        }
                                    }
                                }
                            }
                            if (diAss.OptionExpressionId != null)
                            {
                                var diExpFigure = annoLyr.FindFigure(diAss.OptionExpressionId);
                                if (diExpFigure != null)
                                {
                                    if (AppHelper.NotSelected(m_design.Presentor.SelectionService, diExpFigure.UniqueName))
                                    {
                                        m_selService.AfterMouseUpActions.Add(new MoveAction(diExpFigure, new Vector2D(moveOffset)));
                                    }
                                }
                            }
                        }
                    }

                    // find all related retainer
                    if (deAssignments != null)
                    {
                        // Retainers are matched on ParentId, not ParentSlotId as used for the
                        // other three kinds.
                        var deRelAssignments = deAssignments.Where(diAss => diAss.ParentId == slotId);
                        foreach (var deAss in deRelAssignments)
                        {
                            // move self
                            var deFigure = otherLyr.FindFigure(deAss.Id);
                            if (deFigure != null)
                            {
                                if (AppHelper.NotSelected(m_design.Presentor.SelectionService, deFigure.UniqueName))
                                {
                                    m_selService.AfterMouseUpActions.Add(new MoveAction(deFigure, new Vector2D(moveOffset)));
                                }
                            }
                            var deAnnoIds = deFigure != null && m_design.RelationContainer.OneToOneRelations.ContainsKey(deFigure.UniqueName) ? m_design.RelationContainer.OneToOneRelations[deFigure.UniqueName].AnnotationTextIds : null;
                            if (deAnnoIds != null)
                            {
                                foreach (var aid in deAnnoIds)
                                {
                                    var deAnnoFigure = annoLyr.FindFigure(aid);
                                    if (deAnnoFigure != null)
                                    {
                                        if (AppHelper.NotSelected(m_design.Presentor.SelectionService, deAnnoFigure.UniqueName))
                                        {
                                            m_selService.AfterMouseUpActions.Add(new MoveAction(deAnnoFigure, new Vector2D(moveOffset)));
                                        }
                                    }
                                }
                            }
                            if (deAss.OptionExpressionId != null)
                            {
                                var deExpFigure = annoLyr.FindFigure(deAss.OptionExpressionId);
                                if (deExpFigure != null)
                                {
                                    if (AppHelper.NotSelected(m_design.Presentor.SelectionService, deExpFigure.UniqueName))
                                    {
                                        m_selService.AfterMouseUpActions.Add(new MoveAction(deExpFigure, new Vector2D(moveOffset)));
                                    }
                                }

                            }
                        }
                    }
                }
            }
        }


        /// <summary>
        /// Moves only the fuse's option expression figure from the Annotation layer, and only if it
        /// exists and is unselected. A null assignment or a null expression id does nothing.
        /// </summary>
        void MoveFuseAssignmentRefs(ILayer annoLyr, Vector2D moveOffset, FuseAssignment fuAssignment)
        {
            if (fuAssignment == null) return;
            
            // if OptionExpressionId is not null, move also
            {
                if (fuAssignment.OptionExpressionId != null)
                {
                    var optExpressionFigure = annoLyr.FindFigure(fuAssignment.OptionExpressionId);
                    if (optExpressionFigure != null)
                    {
                        if (AppHelper.NotSelected(m_design.Presentor.SelectionService, optExpressionFigure.UniqueName))
                        {
                            m_selService.AfterMouseUpActions.Add(
                                new MoveAction(optExpressionFigure, new Vector2D(moveOffset)));
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Same rule as for fuses: only the relay's own option expression figure is moved.
        /// </summary>
        void MoveRelayAssignmentRefs(ILayer annoLyr, Vector2D moveOffset, RelayAssignment reAssignment)
        {
            if (reAssignment == null) return;

            // if OptionExpressionId is not null, move also
            {
                if (reAssignment.OptionExpressionId != null)
                {
                    var optExpressionFigure = annoLyr.FindFigure(reAssignment.OptionExpressionId);
                    if (optExpressionFigure != null)
                    {
                        if (AppHelper.NotSelected(m_design.Presentor.SelectionService, optExpressionFigure.UniqueName))
                        {
                            m_selService.AfterMouseUpActions.Add(
                                new MoveAction(optExpressionFigure, new Vector2D(moveOffset)));
                        }
                    }
                }
            }
        }


        /// <summary>
        /// Same rule for a diode assignment found under this figure's name.
        /// </summary>
        void MoveDiodeAssignmentRefs(ILayer annoLyr, Vector2D moveOffset, DiodeAssignment diAssignment)
        {
            if (diAssignment == null) return;

            // if OptionExpressionId is not null, move also
            {
                if (diAssignment.OptionExpressionId != null)
                {
                    var optExpressionFigure = annoLyr.FindFigure(diAssignment.OptionExpressionId);
                    if (optExpressionFigure != null)
                    {
                        if (AppHelper.NotSelected(m_design.Presentor.SelectionService, optExpressionFigure.UniqueName))
                        {
                            m_selService.AfterMouseUpActions.Add(
                                new MoveAction(optExpressionFigure, new Vector2D(moveOffset)));
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Same rule for the DefaultAssignment treated as a retainer.
        /// </summary>
        void MoveRetainerAssignmentRefs(ILayer annoLyr, Vector2D moveOffset, DefaultAssignment deAssignment)
        {
            if (deAssignment == null) return;

            // if OptionExpressionId is not null, move also
            {
                if (deAssignment.OptionExpressionId != null)
                {
                    var optExpressionFigure = annoLyr.FindFigure(deAssignment.OptionExpressionId);
                    if (optExpressionFigure != null)
                    {
                        if (AppHelper.NotSelected(m_design.Presentor.SelectionService, optExpressionFigure.UniqueName))
                        {
                            m_selService.AfterMouseUpActions.Add(
                                new MoveAction(optExpressionFigure, new Vector2D(moveOffset)));
                        }
                    }
                }
            }
        }
        #endregion

        // When moving the connector, move the parts which are connected to its slots
        void MoveFuseRealyEtcAssignment(ILayer otherLyr, Vector2D moveOffset, IFigure figure)
        {
            // Applies only to figures of category -9998 that are also CompoundFigure instances;
            // any other figure returns at once.
            if (figure.Category != -9998) return;

            var cpsFigure = figure as CompoundFigure;
            if (cpsFigure == null) return;

            // foreach the cps, find the slot id
            var slotIdList = new List<string>();
            // Slot ids are taken from the compound's direct children tagged HarnessTags.Slot.
            // Contains keeps each name once, so one part is not queued twice through a repeated
            // slot.
            foreach (var icps in cpsFigure.Figures)
            {
                if(icps.Tag == null)continue;
                if (icps.Tag.ToString() != HarnessTags.Slot) continue;

                if (!slotIdList.Contains(icps.UniqueName)) slotIdList.Add(icps.UniqueName);
            }
            
            // A compound without slot children has nothing attached and ends here.
            if (slotIdList.Count == 0) return;

            // collet the fuse etc assignment from part list
            var oneToOneRelation = m_design.RelationContainer.OneToOneRelations;
            var fuseEtc = m_design.Document.PartAssignments.GetItems<EtcAssignment>();
            foreach (var fuAss in fuseEtc)
            {
                // Each EtcAssignment counts only if its one-to-one relation's parent is one of the
                // collected slot ids. Assignments without a relation entry are skipped before the
                // indexer is used.
                if (!oneToOneRelation.ContainsKey(fuAss.Id)) continue;

                if (!slotIdList.Contains(oneToOneRelation[fuAss.Id].ParentRelationId)) continue;

                // find the figure
                var fuFigure = otherLyr.FindFigure(fuAss.Id);
                if (fuFigure == null) continue;

                // move the fuse compound figure, and childs
                var figures = new List<IFigure>();
                // The part figure is moved together with the child figures that FindHelper lists
                // for it. Null entries and selected figures are skipped one by one, so a selected
                // child stays while its unselected siblings still move.
                var refLeadLines = FindHelper.GetChildFigureListByParentId(m_design, fuFigure.UniqueName);
                figures.Add(fuFigure);
                figures.AddRange(refLeadLines);
                foreach (var moveFig in figures)
                {
                    if(moveFig == null)continue;
                    if (AppHelper.NotSelected(m_design.Presentor.SelectionService, moveFig.UniqueName))
                        m_selService.AfterMouseUpActions.Add(new MoveAction(moveFig, new Vector2D(moveOffset)));
                }
            }
        }
    }
}
