/*
 * Builds the list of actions that removes one marking tape part assignment together with its
 * figure, relations, topology fixing and annotation texts. The three constructors all reduce to an
 * id, taken from a figure's unique name or an assignment's Id. ExecutionItems looks the assignment
 * up by that id each time it is read. DeleteMTapeAssignment queues deletions in a fixed order: the
 * assignment, the figure and its relation, the fixing on the parent node, the child texts, then
 * the option annotation. DeleteChildTextFigures handles a single annotation text.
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
    public class MarkingTapeDeletion : CompositeAction
    {
        /// <summary>
        /// Id used to find the assignment and, through it, the figure and the relation.
        /// </summary>
        private readonly string m_mTapeAssignmentId;

        public MarkingTapeDeletion(IHarnessDesign design, IFigure mTapeFigure)
            : this(design, mTapeFigure.UniqueName)
        {
        }

        public MarkingTapeDeletion(IHarnessDesign design, BaseItem mTapeAssignment)
            : this(design, mTapeAssignment.Id)
        {
        }

        public MarkingTapeDeletion(IHarnessDesign design, string mTapeAssignmentId)
            : base(design)
        {
            m_mTapeAssignmentId = mTapeAssignmentId;
        }

        /// <summary>
        /// A new list is built on every read from the document state at that moment, so two reads
        /// yield separate action objects.
        /// </summary>
        public override IEnumerable<AbstractAction> ExecutionItems
        {
            get
            {
                List<AbstractAction> actions = new List<AbstractAction>();

                var assignment = m_design.Document.PartAssignments.FindItem<MarkingTapeAssignment>(m_mTapeAssignmentId);
                DeleteMTapeAssignment(actions, assignment);

                return actions;
            }
        }

        /// <summary>
        /// The figure is found on the Others layer by the assignment id. Annotation texts and the
        /// option annotation live on the Annotation layer.
        /// </summary>
        private void DeleteMTapeAssignment(List<AbstractAction> executionItems, MarkingTapeAssignment cr)
        {
            ILayer figureLayer = AppHelper.GetLayer(m_design, HarnessLayerType.Others);
            ILayer annotationLayer = AppHelper.GetLayer(m_design, HarnessLayerType.Annotation);
            ISelectionService selection = m_design.Presentor.SelectionService;
            IRelationContainer relationContainer = m_design.RelationContainer;

            executionItems.Add(new DeletePartAssignmentAction(m_design, cr));

            var figure = figureLayer.FindFigure(cr.Id);
            executionItems.Add(new DeleteFigureOnLayerAction(figure, figureLayer, selection));
            executionItems.Add(new DeleteOneToOneRelation(relationContainer, figure.UniqueName));

            // The child relation, keyed by the assignment id, supplies both the parent node id and
            // the annotation text ids.
            var childRelation = m_design.RelationContainer.OneToOneRelations[cr.Id];

            var parentNode = m_design.Document.Topologies.FindItem<Node>(childRelation.ParentRelationId);
            // Fixing removal is queued only when the parent id resolves to a Node; otherwise that
            // step is skipped and the rest continues.
            if (parentNode != null)
            {
                executionItems.Add(new RemoveFixingOnTopologyAction(parentNode, cr.Id));
            }
            foreach (var annotatedTextId in childRelation.AnnotationTextIds)
            {
                DeleteChildTextFigures(executionItems, annotatedTextId);
            }
            // A null or empty annotation id means no option annotation exists, so nothing more is
            // queued.
            if (!string.IsNullOrEmpty(cr.OptionExpression.AnnotationId))
            {
                var auxFigure = annotationLayer.FindFigure(cr.OptionExpression.AnnotationId);
                executionItems.Add(new DeleteFigureOnLayerAction(auxFigure, annotationLayer, selection));
                executionItems.Add(new DeleteOneToOneRelation(relationContainer, auxFigure.UniqueName));
            }
        }

        /// <summary>
        /// The text figure is always queued for deletion, but its relation only when one is
        /// registered under the text id.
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
