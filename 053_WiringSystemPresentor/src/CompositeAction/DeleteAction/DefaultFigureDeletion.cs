/*
 * Gathers the actions that delete a single figure that has no more specific deletion. When the
 * figure is registered as a child in a one-to-one relation, it first detaches the figure from its
 * parent. That parent is a topology item or a part assignment, chosen by the parent figure's
 * category. Then it removes the relation and finally the figure itself.
 */
using GuiLabs.Undo;
using ZenbeNex;
using ZenbeNex.Command;
using ZenbeNex.Controller;
using Lemonade.Core;
using Lemonade.Core.Action;
using System.Collections.Generic;
using System.Linq;
using WiringSystem.Model.PartAssignments;
using WiringSystem.Presentor.SingleAction;

namespace WiringSystem.Presentor.CompositeAction.DeleteAction
{
    public class DefaultFigureDeletion : CompositeAction
    {
        /// <summary>
        /// Resolved when the object is built; with the string constructor it is whatever the figure
        /// container returns for that name.
        /// </summary>
        IFigure m_figure;
        public DefaultFigureDeletion(IHarnessDesign design, IFigure figure)
            : this(design, figure.UniqueName)
        {
            m_figure = figure;
        }

        /// <summary>
        /// The figure is fetched at construction time, not when ExecutionItems is read.
        /// </summary>
        public DefaultFigureDeletion(IHarnessDesign design, string figureUniqueName)
            : base(design)
        {
            m_figure = m_design.Presentor.FigureContainer.FindFigure(figureUniqueName);
        }

        public override IEnumerable<AbstractAction> ExecutionItems
        {
            get
            {
                var executionItems = new List<AbstractAction>();
                DeleteFigure(executionItems, m_figure);
                return executionItems;
            }
        }

        private void DeleteFigure(List<AbstractAction> executionItems, IFigure figure)
        {

            ISelectionService selectionService = m_design.Presentor.SelectionService;
            IFigureContainer figureContainer = m_design.Presentor.FigureContainer;

            // Figures without a relation skip the detach steps and go straight to the figure
            // deletion.
            if (m_design.RelationContainer.OneToOneRelations.ContainsKey(figure.UniqueName))
            {
                string oldparentId = m_design.RelationContainer.OneToOneRelations[figure.UniqueName].ParentRelationId;
                // The parent's category is read from the figure with the parent's name;
                // FirstOrDefault gives 0 when no such figure exists, which sends it down the
                // topology branch.
                int oldparentcategory = m_design.Presentor.FigureContainer.AllFigures.Where(fig => fig.UniqueName == oldparentId).Select(fig => fig.Category).FirstOrDefault();

                // A category of 0 or more is looked up as a topology item, and a negative one as a
                // part assignment. For example, category 3 goes to Topologies and -5 to
                // PartAssignments.
                if (oldparentcategory >= 0)
                {
                    var itemv = m_design.Document.Topologies.FindItem(oldparentId, oldparentcategory);
                    if (itemv != null)
                    {
                        RemoveFixingOnTopologyAction removeFixingaction = new RemoveFixingOnTopologyAction(itemv as WiringSystem.Model.Topology.TopologyItem, figure.UniqueName);
                        executionItems.Add(removeFixingaction);
                    }
                }
                else
                {
                    var itemp = m_design.Document.PartAssignments.FindItem(oldparentId, oldparentcategory);
                    if (itemp != null)
                    {
                        // The part keeps its link to this figure as an AssignmentInfo of name and
                        // category, so both are passed to drop that entry.
                        DeleteAssociatePartAction deletepartaction = new DeleteAssociatePartAction(itemp as WiringSystem.Model.PartAssignments.PartAssignment, new AssignmentInfo(figure.UniqueName, figure.Category));
                        executionItems.Add(deletepartaction);
                    }
                }

                IRelationContainer relationContainer = m_design.RelationContainer;
                var oRelation = relationContainer.OneToOneRelations[figure.UniqueName];
                // The relation is removed after the parent detach step and before the figure
                // deletion.
                executionItems.Add(new DeleteOneToOneRelation(relationContainer, oRelation));
            }

            executionItems.Add(new DeleteFigureAction(figure, figureContainer, selectionService, -1));
        }
    }
}
