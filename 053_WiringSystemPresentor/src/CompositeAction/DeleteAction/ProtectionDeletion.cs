/*
 * Builds the list of actions that removes one protection part assignment together with its figure,
 * relation, fixing on the parent segment, annotations and each child protection assignment that
 * points back to it. Both constructors reduce to an assignment id, and ExecutionItems resolves the
 * assignment by it on each read. Nothing at all is queued when the figure cannot be found.
 * Relations are keyed by the figure's unique name. After the main deletions, the referenced
 * segments are scanned for child assignments whose parent id matches, and each one is deleted and
 * unfixed from its segment.
 */
using System.Collections.Generic;
using GuiLabs.Undo;
using ZenbeNex;
using ZenbeNex.Controller;
using Lemonade.Core;
using WiringSystem.Model;
// using WiringSystem.Model.Worker; (no file declares this namespace)
using WiringSystem.Model.Topology;
using WiringSystem.Model.PartAssignments;
// using WiringSystem.Presentor.MVPInterface; (no file declares this namespace)
using WiringSystem.Presentor.Helper;
using WiringSystem.Presentor.SingleAction;
using ZenbeNex.Command;
using Lemonade.Core.Action;

namespace WiringSystem.Presentor.CompositeAction.DeleteAction
{
    public class ProtectionDeletion : CompositeAction
    {
        /// <summary>
        /// Assignment id passed through from either constructor, also used as the key to find the
        /// figure.
        /// </summary>
        private readonly string m_protectionAssignmentId;

        public ProtectionDeletion(IHarnessDesign design, IFigure protectionFigure)
            : this(design, protectionFigure.UniqueName)
        {
        }

        public ProtectionDeletion(IHarnessDesign design, string oTapeAssignmentId)
            : base(design)
        {
            m_protectionAssignmentId = oTapeAssignmentId;
        }

        /// <summary>
        /// A fresh list is built on each read.
        /// </summary>
        public override IEnumerable<AbstractAction> ExecutionItems
        {
            get
            {
                List<AbstractAction> actions = new List<AbstractAction>();

                var assignment = m_design.Document.PartAssignments.FindItem<ProtectionAssignment>(m_protectionAssignmentId);
                DeleteProtectionAssignment(actions, assignment);

                return actions;
            }
        }

        private void DeleteProtectionAssignment(List<AbstractAction> executionItems, ProtectionAssignment cr)
        {
            ILayer figureLayer = AppHelper.GetLayer(m_design, HarnessLayerType.Others);
            ILayer annotationLayer = AppHelper.GetLayer(m_design, HarnessLayerType.Annotation);
            ISelectionService selection = m_design.Presentor.SelectionService;
            IRelationContainer relationContainer = m_design.RelationContainer;

            // The figure acts as a guard: when it is missing from the Others layer, the method
            // returns before queuing anything, so even the assignment stays in place.
            var figure = figureLayer.FindFigure(cr.Id);
            if (figure == null) return;
            
            executionItems.Add(new DeletePartAssignmentAction(m_design, cr));
            executionItems.Add(new DeleteFigureOnLayerAction(figure, figureLayer, selection));

            // The relation is looked up only when one is registered for the figure.
            var childRelation = relationContainer.OneToOneRelations.ContainsKey(figure.UniqueName)
                ? relationContainer.OneToOneRelations[figure.UniqueName]
                : null;
          
            // Relation deletion and parent fixing removal both depend on a registered relation.
            // Here the parent must resolve to a Segment rather than a Node.
            if (relationContainer.OneToOneRelations.ContainsKey(figure.UniqueName))
            {
                executionItems.Add(new DeleteOneToOneRelation(relationContainer, figure.UniqueName));

                var parentSegment = m_design.Document.Topologies.FindItem<Segment>(childRelation.ParentRelationId);
                if (parentSegment != null)
                {
                    executionItems.Add(new RemoveFixingOnTopologyAction(parentSegment, figure.UniqueName));
                }
            }

            // A null or empty annotation id means there is no option annotation to remove.
            if (!string.IsNullOrEmpty(cr.OptionExpression.AnnotationId))
            {
                var auxFigure = annotationLayer.FindFigure(cr.OptionExpression.AnnotationId);
                executionItems.Add(new DeleteFigureOnLayerAction(auxFigure, annotationLayer, selection));
                executionItems.Add(new DeleteOneToOneRelation(relationContainer, auxFigure.UniqueName));
            }

            // Child texts are queued after the option annotation and are skipped when no relation
            // was found.
            if (childRelation != null)
                foreach (var annotatedTextId in childRelation.AnnotationTextIds)
                {
                    DeleteChildTextFigures(executionItems, annotatedTextId);
                }
            // The assignment is read as a multi-segment assignment to reach its referenced
            // segments. Every assignment id in each segment's map is tried as a child protection
            // assignment, and ids of other kinds resolve to null and are skipped. Only children
            // whose parent id equals this assignment's id are deleted and unfixed from that
            // segment.
            foreach (var id in (cr as MultiSegmentLocationAssignment).ReferenceSegments)
            {
                Segment segment = m_design.Document.Topologies.FindItem<Segment>(id);
                foreach (var pair in segment.AssignmentMap)
                {
                    ChildProtectionAssignment child = m_design.Document.PartAssignments.FindItem<ChildProtectionAssignment>(pair.Key);
                    if (child == null) continue;
                    else if (child.ParentAssignmentId.Equals(cr.Id))
                    {
                        executionItems.Add(new DeletePartAssignmentAction(m_design, child));
                        executionItems.Add(new RemoveFixingOnTopologyAction(segment, child.Id));
                    }
                }
            }
        }

        /// <summary>
        /// The text figure is always queued, its relation only when one is registered under the
        /// text id.
        /// </summary>
        private void DeleteChildTextFigures(List<AbstractAction> executionItems, string textId)
        {
            ILayer annotationLayer = AppHelper.GetLayer(m_design, HarnessLayerType.Annotation);
            ISelectionService selection = m_design.Presentor.SelectionService;
            IRelationContainer relationContainer = m_design.RelationContainer;

            var annotationFigure = annotationLayer.FindFigure(textId);
            executionItems.Add(new DeleteFigureOnLayerAction(annotationFigure, annotationLayer, selection));

            if (relationContainer.OneToOneRelations.ContainsKey(textId))
            {
                executionItems.Add(new DeleteOneToOneRelation(relationContainer, textId));
            }
        }
    }
}
