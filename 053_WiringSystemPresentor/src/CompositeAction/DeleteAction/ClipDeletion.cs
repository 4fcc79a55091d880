/*
 * Gathers the actions that delete one clip assignment and everything hanging off it. That means
 * the part assignment, its Others-layer figure and relation, the fixing on its parent node, its
 * label texts, and its option-expression annotation. In FBD designs it also removes one related
 * figure of category -89. Constructors reduce a figure or item to the assignment id, and the
 * lookup runs on each read of ExecutionItems. The private helpers only append to the shared list
 * that the getter creates.
 */
using System.Collections.Generic;
using ZenbeNex;
using ZenbeNex.Controller;
using System;
using WiringSystem.Model;
using WiringSystem.Model.Topology;
using GuiLabs.Undo;
using WiringSystem.Presentor.SingleAction;
using Lemonade.Core.Action;
using Lemonade.Core;
using WiringSystem.Presentor.Helper;
using ZenbeNex.Command;
using WiringSystem.Model.PartAssignments;

namespace WiringSystem.Presentor.CompositeAction.DeleteAction
{
    public class ClipDeletion : CompositeAction
    {
        /// <summary>
        /// Id shared by the clip assignment, its figure on the Others layer and its one-to-one
        /// relation key.
        /// </summary>
        private readonly string m_clipAssignmentId;

        public ClipDeletion(IHarnessDesign design, IFigure clipFigure)
            : this(design, clipFigure.UniqueName)
        {

        }

        public ClipDeletion(IHarnessDesign design, BaseItem clipAssignment)
            : this(design, clipAssignment.Id)
        {

        }

        public ClipDeletion(IHarnessDesign design, string clipAssignmentId)
            : base(design)
        {
            m_clipAssignmentId = clipAssignmentId;
        }

        public override IEnumerable<AbstractAction> ExecutionItems
        {
            get
            {
                var executionItems = new List<AbstractAction>();
                ClipAssignment clipAssignment = m_design.Document.PartAssignments.FindItem<ClipAssignment>(m_clipAssignmentId);

                DeleteClipAssignment(executionItems, clipAssignment);

                return executionItems;
            }
        }

        /// <summary>
        /// Relies on the clip figure and its relation being present: both are dereferenced or
        /// indexed without a check.
        /// </summary>
        private void DeleteClipAssignment(List<AbstractAction> executionItems, ClipAssignment cr)
        {
            ILayer partsLayer = m_design.GetLayer(HarnessLayerType.Others);
            ILayer annotationLayer = m_design.GetLayer(HarnessLayerType.Annotation);

            ISelectionService selectionService = m_design.Presentor.SelectionService;
            IRelationContainer relationContainer = m_design.RelationContainer;

            executionItems.Add(new DeletePartAssignmentAction(m_design, cr));

            IFigure figure = partsLayer.FindFigure(cr.Id);

            executionItems.Add(new DeleteFigureOnLayerAction(figure, partsLayer, selectionService));
            executionItems.Add(new DeleteOneToOneRelation(relationContainer, figure.UniqueName));

            // Indexed directly, so a relation must exist for the clip id; its ParentRelationId
            // names the holding node and its AnnotationTextIds list the label figures.
            var oneToOneRelation = m_design.RelationContainer.OneToOneRelations[cr.Id];

            // Only a parent that resolves to a Node gets a fixing removal; any other parent adds
            // no step here.
            Node oNode = m_design.Document.Topologies.FindItem<Node>(oneToOneRelation.ParentRelationId);
            if (oNode != null)
            {
                executionItems.Add(new RemoveFixingOnTopologyAction(oNode, cr.Id));
            }

            foreach (var relationshipId in oneToOneRelation.AnnotationTextIds)
            {
                DeleteChildTextFigures(executionItems, relationshipId);
            }

            // An empty or null AnnotationId means the clip has no option-expression text, so
            // nothing is queued for it.
            if (!string.IsNullOrEmpty(cr.OptionExpression.AnnotationId))
            {
                IFigure optExpText = annotationLayer.FindFigure(cr.OptionExpression.AnnotationId);
                executionItems.Add(new DeleteFigureOnLayerAction(optExpText, annotationLayer, selectionService));
                executionItems.Add(new DeleteOneToOneRelation(relationContainer, optExpText.UniqueName));
            }

            // The category is compared as a string against the FBD enum name, so this step runs
            // only in FBD designs.
            if (m_design.Category.Equals(DesignCategory.FBD.ToString()))
            {
                if (figure != null)
                    this.DeleteRelationPrimitiveFigure(executionItems, figure);
            }
        }

        /// <summary>
        /// Deletes one label text figure from the annotation layer and, when registered, its
        /// relation.
        /// </summary>
        private void DeleteChildTextFigures(List<AbstractAction> executionItems, string textId)
        {
            ILayer annotationLayer = m_design.GetLayer(HarnessLayerType.Annotation);

            ISelectionService selectionService = m_design.Presentor.SelectionService;
            IRelationContainer relationContainer = m_design.RelationContainer;

            IFigure figure = annotationLayer.FindFigure(textId);

            executionItems.Add(new DeleteFigureOnLayerAction(figure, annotationLayer, selectionService));
            // A label id without a registered relation still gets its figure deletion, but no
            // relation step.
            if (relationContainer.OneToOneRelations.ContainsKey(textId))
            {
                executionItems.Add(new DeleteOneToOneRelation(relationContainer, textId));
            }
        }

        /// <summary>
        /// Searches relations for a figure whose parent is the clip figure and whose Category is
        /// -89. It queues that figure's relation removal before the figure deletion and stops after
        /// the first match, so at most one such figure is removed.
        /// </summary>
        private void DeleteRelationPrimitiveFigure(List<AbstractAction> executionItems, IFigure f)
        {
            var oneToOneRelations = m_design.RelationContainer.OneToOneRelations;
            foreach (var relation in oneToOneRelations)
            {
                if (relation.Value.ParentRelationId == f.UniqueName)
                {
                    IFigureContainer figureContainer = m_design.Presentor.FigureContainer;

                    IFigure figure = figureContainer.FindFigure(relation.Key);

                    if (figure != null && figure.Category == -89)
                    {
                        ISelectionService selectionService = m_design.Presentor.SelectionService;

                        IRelationContainer relationContainer = m_design.RelationContainer;
                        var oRelation = relationContainer.OneToOneRelations[figure.UniqueName];
                        // Uses the overload that takes the relation object rather than its key.
                        executionItems.Add(new DeleteOneToOneRelation(relationContainer, oRelation));
                        executionItems.Add(new DeleteFigureAction(figure, figureContainer, selectionService, -1));
                        break;
                    }
                }
            }
        }
    }
}
