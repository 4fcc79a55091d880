/*
 * Gathers the actions that delete one cross tape assignment by id. The part assignment and its
 * option-expression text are removed only when the assignment is found. The Others-layer figure,
 * its relation, the fixing on the parent node and the label texts are queued by id in any case.
 * Each constructor reduces its argument to the id used for all of these lookups.
 */
using System.Collections.Generic;
using GuiLabs.Undo;
using ZenbeNex;
using ZenbeNex.Command;
using ZenbeNex.Controller;
using Lemonade.Core;
using Lemonade.Core.Action;
using WiringSystem.Model;
using WiringSystem.Model.PartAssignments;
using WiringSystem.Model.Topology;
using WiringSystem.Presentor.Helper;
using WiringSystem.Presentor.SingleAction;

namespace WiringSystem.Presentor.CompositeAction.DeleteAction
{
    public class CrossTapeDeletion : CompositeAction
    {
        /// <summary>
        /// Id used as the assignment key, the Others-layer figure name and the one-to-one relation
        /// key.
        /// </summary>
        private readonly string m_cTapeAssignmentId;

        public CrossTapeDeletion(IHarnessDesign design, IFigure cTapeFigure):this(design,cTapeFigure.UniqueName)
        {

        }

        public CrossTapeDeletion(IHarnessDesign design, BaseItem cTapeAssignment)
            : this(design, cTapeAssignment.Id)
        {

        }

        public CrossTapeDeletion(IHarnessDesign design, string cTapeAssignmentId)
            : base(design)
        {
            m_cTapeAssignmentId = cTapeAssignmentId;
        }

        public override IEnumerable<AbstractAction> ExecutionItems
        {
            get 
            {
                var executionItems = new List<AbstractAction>();
                CrossTapeAssignment cTape = m_design.Document.PartAssignments.FindItem<CrossTapeAssignment>(m_cTapeAssignmentId);

                DeleteMTapeAssignment(executionItems, m_cTapeAssignmentId);

                return executionItems;
            }
        }

        /// <summary>
        /// Takes the raw id, so the figure, relation and label steps below do not depend on the
        /// assignment lookup succeeding.
        /// </summary>
        private void DeleteMTapeAssignment(List<AbstractAction> executionItems, string cr)
        {
            ILayer partsLayer = m_design.GetLayer(HarnessLayerType.Others);
            ILayer annotationLayer = m_design.GetLayer(HarnessLayerType.Annotation);

            ISelectionService selectionService = m_design.Presentor.SelectionService;
            IRelationContainer relationContainer = m_design.RelationContainer;

            CrossTapeAssignment oCrosstapeAssignment = m_design.Document.PartAssignments.FindItem<CrossTapeAssignment>(cr);
            if (oCrosstapeAssignment != null)
            {
                executionItems.Add(new DeletePartAssignmentAction(m_design, oCrosstapeAssignment));

                // An empty or null AnnotationId means there is no option-expression text to
                // delete.
                if (!string.IsNullOrEmpty(oCrosstapeAssignment.OptionExpression.AnnotationId))
                {
                    IFigure optExpText = annotationLayer.FindFigure(oCrosstapeAssignment.OptionExpression.AnnotationId);
                    executionItems.Add(new DeleteFigureOnLayerAction(optExpText, annotationLayer, selectionService));
                    executionItems.Add(new DeleteOneToOneRelation(relationContainer, optExpText.UniqueName));
                }
            }

            // The tape figure is keyed by the assignment id and is used without a null check.
            IFigure figure = partsLayer.FindFigure(cr);
            executionItems.Add(new DeleteFigureOnLayerAction(figure, partsLayer, selectionService));
            executionItems.Add(new DeleteOneToOneRelation(relationContainer, figure.UniqueName));

            // Indexed directly, so a relation must be registered under the id; it supplies both
            // the parent node and the label ids.
            var oneToOneRelation = m_design.RelationContainer.OneToOneRelations[cr];

            // Only a parent that resolves to a Node gets a fixing removal.
            Node oNode = m_design.Document.Topologies.FindItem<Node>(oneToOneRelation.ParentRelationId);
            if (oNode != null)
            {
                executionItems.Add(new RemoveFixingOnTopologyAction(oNode, cr));
            }

            foreach (var relationshipId in oneToOneRelation.AnnotationTextIds)
            {
                DeleteChildTextFigures(executionItems, relationshipId);
            }

        }

        /// <summary>
        /// Deletes one label text figure and its relation when one is registered under the same id.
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
