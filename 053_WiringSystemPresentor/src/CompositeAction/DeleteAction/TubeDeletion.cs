/*
 * Builds the list of actions that removes one tube, in this order: its annotation texts, the
 * connection annotations of an optional one-to-many relation, its fixing on the parent segment,
 * its one-to-one relation, its part assignment and its figure. A single id, either a figure's
 * unique name or one passed directly, keys the figure, the assignment and both relations.
 * DeleteConnectionAnnotation serves both annotation lists and skips ids that have no figure on the
 * Annotation layer.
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
    public class TubeDeletion : CompositeAction
    {

        /// <summary>
        /// Id shared by the tube figure, the tube assignment and its relations.
        /// </summary>
        private string m_tubeId;

        public TubeDeletion(IHarnessDesign design, IFigure tubeFigure)
            : this(design, tubeFigure.UniqueName)
        {
        }

        public TubeDeletion(IHarnessDesign design, string tubeId)
            : base(design)
        {
            m_tubeId = tubeId;
        }

        /// <summary>
        /// Each read builds a new list from the current design.
        /// </summary>
        public override IEnumerable<AbstractAction> ExecutionItems
        {
            get
            {
                List<AbstractAction> actions = new List<AbstractAction>();
                DeleteFigureAndModel(actions);
                return actions;
            }
        }

        private void DeleteFigureAndModel(List<AbstractAction> executionItems)
        {
            ILayer figureLayer = AppHelper.GetLayer(m_design, HarnessLayerType.Others);
            IFigure tubeFigure = figureLayer.FindFigure(m_tubeId);
            TubeAssignment tubeAssignment = m_design.Document.PartAssignments.FindItem<TubeAssignment>(m_tubeId);
            IOneToOneRelation tubeRelation = m_design.RelationContainer.OneToOneRelations[m_tubeId];
            IRelationContainer relationContainer = m_design.RelationContainer;
            ISelectionService selectionService = m_design.Presentor.SelectionService;

            // Annotation deletions are queued first, ahead of the deletion of the relation that
            // lists them.
            DeleteConnectionAnnotation(executionItems, tubeRelation.AnnotationTextIds);

            // A one-to-many relation under the same id is optional. Its connection ids go through
            // the same routine and so are treated as annotation figure ids.
            if (m_design.RelationContainer.OneToManyRelations.ContainsKey(m_tubeId))
            {
                IOneToManyRelation semiTubeRelation = m_design.RelationContainer.OneToManyRelations[m_tubeId];
                DeleteConnectionAnnotation(executionItems, semiTubeRelation.ConnectionIds);
            }
            Segment parentSegment = m_design.Document.Topologies.FindItem<Segment>(tubeRelation.ParentRelationId);

             // Fixing removal is queued only when the parent id resolves to a Segment.
             if (parentSegment != null)
            {
                executionItems.Add(new RemoveFixingOnTopologyAction(parentSegment, tubeAssignment.Id));
            }
            // The relation object itself is passed here rather than an id.
            executionItems.Add(new DeleteOneToOneRelation(relationContainer, tubeRelation));
            executionItems.Add(new DeletePartAssignmentAction(m_design, tubeAssignment));
            executionItems.Add(new DeleteFigureOnLayerAction(tubeFigure, figureLayer, selectionService));
        }

        /// <summary>
        /// For each id with a figure on the Annotation layer, queues the figure deletion and a
        /// relation deletion keyed by that id. Ids without a figure produce no actions.
        /// </summary>
        private void DeleteConnectionAnnotation(List<AbstractAction> executionItems, IEnumerable<string> TextIds)
        {
            ILayer annotationLayer = AppHelper.GetLayer(m_design, HarnessLayerType.Annotation);
            ISelectionService selection = m_design.Presentor.SelectionService;
            IRelationContainer relationContainer = m_design.RelationContainer;

            foreach (var Text in TextIds)
            {
                var annotation = annotationLayer.FindFigure(Text);
                if (annotation != null)
                {
                    executionItems.Add(new DeleteFigureOnLayerAction(annotation, annotationLayer, selection));
                    executionItems.Add(new DeleteOneToOneRelation(relationContainer, Text));
                }
            }
        }
    }
}
