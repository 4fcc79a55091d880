/*
 * Gathers the actions that delete one grommet assignment. They cover the part assignment, its
 * Others-layer figure and relation, the fixing on its parent segment, its option-expression text,
 * and its label texts. Every child grommet assignment attached to one of its referenced segments
 * is deleted too, along with that segment's fixing. If no figure is found on the Others layer for
 * the assignment id, the list stays empty. The relation looked up once here feeds both the
 * parent-segment step and the label-text step.
 */
using System;
using System.Collections.Generic;
using GuiLabs.Undo;
using ZenbeNex;
using ZenbeNex.Command;
using ZenbeNex.Controller;
using Lemonade.Core;
using Lemonade.Core.Action;
// using Lemonade.LemonadeException; (no file declares this namespace)
using WiringSystem.Model;
using WiringSystem.Model.Connectivity;
using WiringSystem.Model.PartAssignments;
using WiringSystem.Model.Topology;
using WiringSystem.Presentor.Helper;
using WiringSystem.Presentor.SingleAction;

namespace WiringSystem.Presentor.CompositeAction.DeleteAction
{
    public class GrommetDeletion : CompositeAction
    {
        /// <summary>
        /// Id shared by the grommet assignment and its figure on the Others layer.
        /// </summary>
        private readonly string m_grommetAssignmentId;

        public GrommetDeletion(IHarnessDesign design, IFigure grommetFigure)
            : this(design, grommetFigure.UniqueName)
        {

        }

        public GrommetDeletion(IHarnessDesign design, string grommetAssignmentId)
            : base(design)
        {
            m_grommetAssignmentId = grommetAssignmentId;
        }

        public override IEnumerable<AbstractAction> ExecutionItems
        {
            get
            {
                var executionItems = new List<AbstractAction>();
                GrommetAssignment grommetAssignment = m_design.Document.PartAssignments.FindItem<GrommetAssignment>(m_grommetAssignmentId);

                DeleteGrommetAssignment(executionItems, grommetAssignment);
                return executionItems;
            }
        }

        /// <summary>
        /// Also relies on cr being non-null, since its Id is read before anything else.
        /// </summary>
        private void DeleteGrommetAssignment(List<AbstractAction> executionItems, GrommetAssignment cr)
        {
            ILayer othersLayer = m_design.GetLayer(HarnessLayerType.Others);
            ILayer annotationLayer = m_design.GetLayer(HarnessLayerType.Annotation);

            ISelectionService selectionService = m_design.Presentor.SelectionService;
            IRelationContainer relationContainer = m_design.RelationContainer;

            IFigure figure = othersLayer.FindFigure(cr.Id);
            // Without a figure nothing is queued at all, not even the part assignment deletion.
            if (figure == null) return;
            executionItems.Add(new DeletePartAssignmentAction(m_design, cr));

            executionItems.Add(new DeleteFigureOnLayerAction(figure, othersLayer, selectionService));

            // Looked up only when registered, and used again after that block when present.
            var oneToOneRelation = relationContainer.OneToOneRelations.ContainsKey(figure.UniqueName)
                ? relationContainer.OneToOneRelations[figure.UniqueName]
                : null;
            if (relationContainer.OneToOneRelations.ContainsKey(figure.UniqueName))
            {
                executionItems.Add(new DeleteOneToOneRelation(relationContainer, figure.UniqueName));

                // The parent is looked up as a Segment; a parent of another kind adds no fixing
                // removal.
                Segment oSegment = m_design.Document.Topologies.FindItem<Segment>(oneToOneRelation.ParentRelationId);

                if (oSegment != null)
                {
                    executionItems.Add(new RemoveFixingOnTopologyAction(oSegment, figure.UniqueName));
                }
            }



            // An empty or null AnnotationId means there is no option-expression text to delete.
            if (!string.IsNullOrEmpty(cr.OptionExpression.AnnotationId))
            {
                IFigure optExpText = annotationLayer.FindFigure(cr.OptionExpression.AnnotationId);
                executionItems.Add(new DeleteFigureOnLayerAction(optExpText, annotationLayer, selectionService));
                executionItems.Add(new DeleteOneToOneRelation(relationContainer, optExpText.UniqueName));
            }

            if (oneToOneRelation != null)
            {
                foreach (var relationshipId in oneToOneRelation.AnnotationTextIds)
                {
                    DeleteChildTextFigures(executionItems, relationshipId);
                }
            }

            // Child grommets are found through the segments this grommet references: each key in a
            // segment's AssignmentMap is tried as a ChildGrommetAssignment.
            foreach (var segmentId in cr.ReferenceSegments)
            {
                Segment reffSegment = m_design.Document.Topologies.FindItem<Segment>(segmentId);

                foreach (var subpart in reffSegment.AssignmentMap)
                {
                    ChildGrommetAssignment cgAssignment = m_design.Document.PartAssignments.FindItem<ChildGrommetAssignment>(subpart.Key);

                    // Keys that are not child grommet assignments are skipped.
                    if (cgAssignment == null)
                        continue;
                    // Only children whose ParentAssignmentId equals this grommet's id are deleted,
                    // together with their fixing on that segment.
                    if (cgAssignment.ParentAssignmentId.Equals(cr.Id))
                    {
                        executionItems.Add(new DeletePartAssignmentAction(m_design, cgAssignment));
                        executionItems.Add(new RemoveFixingOnTopologyAction(reffSegment, cgAssignment.Id));
                    }

                }
            }

        }

        /// <summary>
        /// Deletes one label text figure and, when registered, its relation under the same id.
        /// </summary>
        private void DeleteChildTextFigures(List<AbstractAction> executionItems, string textId)
        {
            ILayer annotationLayer = m_design.GetLayer(HarnessLayerType.Annotation);

            ISelectionService selectionService = m_design.Presentor.SelectionService;
            IRelationContainer relationContainer = m_design.RelationContainer;

            IFigure figure = annotationLayer.FindFigure(textId);

            executionItems.Add(new DeleteFigureOnLayerAction(figure, annotationLayer, selectionService));
            if (relationContainer.OneToOneRelations.ContainsKey(textId))
            {
                executionItems.Add(new DeleteOneToOneRelation(relationContainer, textId));
            }
        }
    }
}
