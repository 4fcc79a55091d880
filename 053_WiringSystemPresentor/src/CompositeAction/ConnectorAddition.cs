/*
 * Turns a connector or other part addition into an ordered list of undoable actions. The actions
 * create the part assignment and, for a connector, an empty slot assignment. They then relate the
 * assignment to its owning node or segment, register it as a fixing on that topology item and
 * create a copy of its figure on the Others layer. The owner is found by id, first among nodes and
 * then among segments.
 */
using System.Collections.Generic;
using GuiLabs.Undo;
using WiringSystem.Presentor.SingleAction;
using ZenbeNex;
using ZenbeNex.Command;
using WiringSystem.Presentor.Helper;
using WiringSystem.Model.PartAssignments;
using WiringSystem.Model;
using WiringSystem.Model.Connectivity;
using WiringSystem.Model.Topology;
using Lemonade.Core;
using Lemonade.Core.Action;


namespace WiringSystem.Presentor.CompositeAction
{
    public class ConnectorAddition : CompositeAction
    {
        private readonly PartAdditionInfo m_pai; // owner is a node or segment

        public ConnectorAddition(IHarnessDesign design, PartAdditionInfo pai)
            : base(design)
        {
            m_pai = pai;
        }              

        public override IEnumerable<AbstractAction> ExecutionItems
        {
            get 
            {
                List<AbstractAction> actions = new List<AbstractAction>();
                
                // Add assignment item
                BaseItem assignement = m_pai.AssignmentItem;
                actions.Add(new CreatePartAssignmentAction(m_design, assignement));

                ConnectorAssignment connectorAssignment = assignement as ConnectorAssignment;
                if (connectorAssignment != null)
                {
                    SlotAssignment slotAssignment = new Model.Connectivity.SlotAssignment();
                    // The slot id is added to the connector's list directly, before any action
                    // runs; only the slot's own creation is recorded.
                    connectorAssignment.SlotAssignments.Add(slotAssignment.Id);
                    actions.Add(new CreateConnectivityModelAction(m_design,slotAssignment));
                }
                
                // Add One2One relation
                IRelationContainer relationContainer = m_design.RelationContainer;
                string ownerId = m_pai.OwnerId;

                OneToOneRelation oneToOne = new OneToOneRelation(assignement.Id)
                {
                    ParentRelationId = ownerId
                };
                actions.Add(new CreateOneToOneRelation(relationContainer, oneToOne));

                // Add assignment item on owner element
                TopologyItem node = (TopologyItem)m_design.Document.Topologies.FindItem<Node>(ownerId) ?? m_design.Document.Topologies.FindItem<Segment>(ownerId);
                AddFixingOnTopologyAction addFixingAction = new AddFixingOnTopologyAction(node, new AssignmentInfo(assignement.Id, (int)ItemCategory.ConnectorAssignment));
                actions.Add(addFixingAction);

                // A copy of the supplied figure is used. It is renamed to the assignment id so
                // that figure and assignment share one name, and tagged with the connector
                // category.
                IFigure targetFigure = m_pai.AssignmentFigure.Copy();
                targetFigure.UniqueName = assignement.Id;
                targetFigure.Category = (int)ItemCategory.ConnectorAssignment;
                ILayer layerTopology = AppHelper.GetLayer(m_design, HarnessLayerType.Others);
                CreateFigureOnLayerAction cfola = new CreateFigureOnLayerAction(targetFigure, layerTopology, m_design.Presentor.SelectionService);
                actions.Add(cfola);
                m_design.Presentor.View.AddVisibleFigure(targetFigure, (int)HarnessLayerType.Others);

                return actions;
            }
        }
    }
}
