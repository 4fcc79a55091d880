/*
 * Builds the list of actions that removes one option tape part assignment with its figure,
 * relation, topology fixing and annotations. Both constructors reduce to an assignment id, and
 * ExecutionItems looks the assignment up by it on each read. DeleteOptionTapeAssignment always
 * queues the assignment and figure deletions. It adds the relation, node fixing and child text
 * steps only when a one-to-one relation is registered under the assignment id, and it finishes
 * with the option annotation. DeleteChildTextFigures handles a single annotation text.
 */
using System.Collections.Generic;
using GuiLabs.Undo;
using ZenbeNex;
using ZenbeNex.Controller;
using Lemonade.Core;
using WiringSystem.Model;
// using WiringSystem.Model.Worker; (no file declares this namespace)
// using WiringSystem.Presentor.MVPInterface; (no file declares this namespace)
using WiringSystem.Presentor.Helper;
using WiringSystem.Presentor.SingleAction;
using WiringSystem.Model.PartAssignments;
using WiringSystem.Model.Topology;
using ZenbeNex.Command;
using Lemonade.Core.Action;

namespace WiringSystem.Presentor.CompositeAction.DeleteAction
{
    public class OptionTapeDeletion : CompositeAction
    {

        /// <summary>
        /// Assignment id; the same value locates the figure and the relation.
        /// </summary>
        private readonly string m_oTapeAssignmentId;

        public OptionTapeDeletion(IHarnessDesign design, IFigure oTapeFigure)
            : this(design, oTapeFigure.UniqueName)
        {
        }

        public OptionTapeDeletion(IHarnessDesign design, string oTapeAssignmentId)
            : base(design)
        {
            m_oTapeAssignmentId = oTapeAssignmentId;
        }

        /// <summary>
        /// Rebuilt on each read from the current document, so no action list is kept between reads.
        /// </summary>
        public override IEnumerable<AbstractAction> ExecutionItems
        {
            get
            {
                List<AbstractAction> actions = new List<AbstractAction>();

                var assignment = m_design.Document.PartAssignments.FindItem<OptionTapeAssignment>(m_oTapeAssignmentId);
                DeleteOptionTapeAssignment(actions, assignment);

                return actions;
            }
        }

        private void DeleteOptionTapeAssignment(List<AbstractAction> executionItems, OptionTapeAssignment cr)
        {
            ILayer figureLayer = AppHelper.GetLayer(m_design, HarnessLayerType.Others);
            ILayer annotationLayer = AppHelper.GetLayer(m_design, HarnessLayerType.Annotation);
            ISelectionService selection = m_design.Presentor.SelectionService;
            IRelationContainer relationContainer = m_design.RelationContainer;

            executionItems.Add(new DeletePartAssignmentAction(m_design, cr));

            // The figure is found on the Others layer by the assignment id and is queued for
            // deletion whether or not a relation exists.
            var figure = figureLayer.FindFigure(cr.Id);
            executionItems.Add(new DeleteFigureOnLayerAction(figure, figureLayer, selection));

            // Without a relation there is no parent node or text list to consult, so this whole
            // block is skipped.
            if (relationContainer.OneToOneRelations.ContainsKey(cr.Id))
            {
       
                executionItems.Add(new DeleteOneToOneRelation(relationContainer, figure.UniqueName));
                
                var childRelation = m_design.RelationContainer.OneToOneRelations[cr.Id];

                // Only a parent id that resolves to a Node gets its fixing removed.
                var parentNode = m_design.Document.Topologies.FindItem<Node>(childRelation.ParentRelationId);
                if (parentNode != null)
                {
                    executionItems.Add(new RemoveFixingOnTopologyAction(parentNode, cr.Id));
                }
                
                foreach (var annotatedTextId in childRelation.AnnotationTextIds)
                {
                    DeleteChildTextFigures(executionItems, annotatedTextId);
                }
            }

            // Runs independently of the relation block, so the option annotation is removed even
            // when no relation was found.
            if (!string.IsNullOrEmpty(cr.OptionExpression.AnnotationId))
            {
                var auxFigure = annotationLayer.FindFigure(cr.OptionExpression.AnnotationId);
                executionItems.Add(new DeleteFigureOnLayerAction(auxFigure, annotationLayer, selection));
                executionItems.Add(new DeleteOneToOneRelation(relationContainer, auxFigure.UniqueName));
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
