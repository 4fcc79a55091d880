/*
 * Builds the undoable action list that adds a cavity from a PartAdditionInfo: the cavity
 * assignment and a new ContactPoint are linked to each other by id and both registered as
 * connectivity models, and a copy of the template figure becomes the cavity's label on the
 * annotation layer. When a ConnectorAssignment exists for the owner id, the cavity is also put on
 * that connector's first slot and a one-to-one relation to the owner is created. Without one, only
 * the models and the label are produced. The label is also added to the view's visible figures
 * while the list is built, not when the actions run.
 */
using System.Collections.Generic;
using WiringSystem.Presentor.Helper;
using WiringSystem.Presentor.SingleAction;
using WiringSystem.Model;
using WiringSystem.Model.PartAssignments;
using WiringSystem.Model.Connectivity;
using Lemonade.Core;
using Lemonade.Core.Action;
using ZenbeNex;
using ZenbeNex.Command;
// using ZenbeNex.Contract; (no file declares this namespace)
using GuiLabs.Undo;

namespace WiringSystem.Presentor.CompositeAction
{
    public class CavityAddition : CompositeAction
    {
        /// <summary>
        /// Both constants are stamped on the label figure in either path: the category on the
        /// figure itself, the group when it is added to the view.
        /// </summary>
        private const int CavityLabelCategory = -9995;
        private const int CavityDisplayGroup = 5;

        private readonly PartAdditionInfo m_creationInfo;
        public CavityAddition( IHarnessDesign design, PartAdditionInfo pai )
            : base( design )
        {
            m_creationInfo = pai;
        }

        #region IHarnessAction 成员

        /// <summary>
        /// The path is chosen by whether the owner id resolves to a ConnectorAssignment.
        /// </summary>
        public override IEnumerable<AbstractAction> ExecutionItems
        {
            get
            {
                // here as of now only one existing connector assignment for cavity is considered for the feature and is always taken at 0th index.
                ConnectorAssignment connAssignment = m_design.Document.PartAssignments.FindItem<ConnectorAssignment>(m_creationInfo.OwnerId);
                if (connAssignment != null)
                {
                    return nomalExecutionItems();
                }
                else
                {
                    return ExecutionItemsOnEmptyConnector();
                }
            }
        }

        /// <summary>
        /// This is only called after the getter found the connector, so connAssignment is assumed
        /// non-null here, and at least one slot id is assumed.
        /// </summary>
        private IEnumerable<AbstractAction> nomalExecutionItems()
        {
            ConnectorAssignment connAssignment = m_design.Document.PartAssignments.FindItem<ConnectorAssignment>(m_creationInfo.OwnerId);
            string slotId = connAssignment.SlotAssignments[0];
            SlotAssignment orgSlot = m_design.Document.Connectivities.FindItem<SlotAssignment>(slotId);

            List<AbstractAction> actions = new List<AbstractAction>();

            ContactPoint contactPoint = new ContactPoint();
            BaseItem cavity = m_creationInfo.AssignmentItem;
            CavityAssignment ca = cavity as CavityAssignment;
            // If AssignmentItem is not a CavityAssignment, no contact point or slot step is added,
            // but the relation and label below are still built from cavity.Id.
            if (ca != null)
            {
                // The ids are cross-linked before any action runs, so both models are created
                // already pointing at each other.
                ca.ContactPoint = contactPoint.Id;
                contactPoint.CavityAssignment = ca.Id;

                actions.Add(new AddCavityOnSlotAction(ca, orgSlot));
                actions.Add(new CreateConnectivityModelAction(m_design, ca));
                actions.Add(new CreateConnectivityModelAction(m_design, contactPoint));
            }
            IRelationContainer relationContainer = m_design.RelationContainer;
            string fatherRelation = m_creationInfo.OwnerId;
            // The relation is keyed by the cavity id, with the owner id as its parent.
            OneToOneRelation cavityRelation = new OneToOneRelation(cavity.Id) { ParentRelationId = fatherRelation };
            actions.Add(new CreateOneToOneRelation(relationContainer, cavityRelation));

            // The template figure is copied so it stays unchanged, and the label's UniqueName is
            // set to the cavity id.
            IFigure displayFigure = m_creationInfo.AssignmentFigure.Copy();
            displayFigure.UniqueName = cavity.Id;
            displayFigure.Category = CavityLabelCategory;
            ILayer cavityDisplayLayer = AppHelper.GetLayer(m_design, HarnessLayerType.Annotation);
            CreateFigureOnLayerAction createCavityDisplay = new CreateFigureOnLayerAction(displayFigure, cavityDisplayLayer, m_design.Presentor.SelectionService);
            actions.Add(createCavityDisplay);

            // This runs while the getter is evaluated, so each read of ExecutionItems creates a
            // new ContactPoint and label copy and adds another visible figure.
            m_design.Presentor.View.AddVisibleFigure(displayFigure, CavityDisplayGroup);

            return actions;
        }


        /// <summary>
        /// Same model and label steps as the connector path, with no slot placement and no
        /// relation.
        /// </summary>
        private IEnumerable<AbstractAction> ExecutionItemsOnEmptyConnector()
        {
            List<AbstractAction> actions = new List<AbstractAction>();

            ContactPoint contactPoint = new ContactPoint();
            BaseItem cavity = m_creationInfo.AssignmentItem;
            CavityAssignment ca = cavity as CavityAssignment;
            if (ca != null)
            {
                ca.ContactPoint = contactPoint.Id;
                contactPoint.CavityAssignment = ca.Id;
                actions.Add(new CreateConnectivityModelAction(m_design, ca));
                actions.Add(new CreateConnectivityModelAction(m_design, contactPoint));
            }

            IFigure displayFigure = m_creationInfo.AssignmentFigure.Copy();
            displayFigure.UniqueName = cavity.Id;
            displayFigure.Category = CavityLabelCategory;
            ILayer cavityDisplayLayer = AppHelper.GetLayer(m_design, HarnessLayerType.Annotation);
            CreateFigureOnLayerAction createCavityDisplay = new CreateFigureOnLayerAction(displayFigure, cavityDisplayLayer, m_design.Presentor.SelectionService);
            actions.Add(createCavityDisplay);

            m_design.Presentor.View.AddVisibleFigure(displayFigure, CavityDisplayGroup);

            return actions;
        }

        #endregion
    }
}
