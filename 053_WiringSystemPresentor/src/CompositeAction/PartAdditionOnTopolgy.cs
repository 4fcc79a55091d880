/*
 * Builds the undoable action list for attaching a part assignment to a topology item of type T. It
 * creates the assignment, and a connector also gets a new slot; a strip split joint additionally
 * gets one cavity and contact point. A relation to the owner, a fixing on the owner item and, when
 * a figure is supplied, a copy of that figure on the Others layer follow.
 */
using System.Collections.Generic;
using ZenbeNex;
using ZenbeNex.Command;
using ZenbeNex.Controller;
using Lemonade.Core;
using Lemonade.Core.Action;
using WiringSystem.Model;
using WiringSystem.Model.Connectivity;
using WiringSystem.Model.PartAssignments;
using WiringSystem.Model.Topology;
using WiringSystem.Presentor.Helper;
using WiringSystem.Presentor.SingleAction;
using LineSegment = ZenbeNex.Kernel.LineSegment;

namespace WiringSystem.Presentor.CompositeAction
{
    /// <summary>
    /// T fixes which topology type is looked up with PartAdditionInfo.OwnerId when the fixing is
    /// added.
    /// </summary>
    public class PartAdditionOnTopolgy<T> : CompositeAction
        where T : TopologyItem
    {
        readonly PartAdditionInfo m_pai;

        private double m_angle;
        public PartAdditionOnTopolgy(IHarnessDesign design, PartAdditionInfo pai)
            : base(design)
        {
            this.m_pai = pai;
            m_design = design;
        }

        public override IEnumerable<GuiLabs.Undo.AbstractAction> ExecutionItems
        {
            get
            {
                List<GuiLabs.Undo.AbstractAction> executionItems = new List<GuiLabs.Undo.AbstractAction>();

                BaseItem assignmentItem = this.m_pai.AssignmentItem;

                executionItems.Add(new CreatePartAssignmentAction(m_design, assignmentItem));

                // Connector assignments get exactly one fresh slot; its id is added to the
                // assignment's slot list as soon as the property is read.
                ConnectorAssignment connAssign = assignmentItem as ConnectorAssignment;

                if (connAssign != null)
                {
                    SlotAssignment slot = new SlotAssignment();

                    connAssign.SlotAssignments.Add(slot.Id);

                    executionItems.Add(new CreateConnectivityModelAction(m_design, slot));

                    // A strip split joint also gets one cavity named "1". It is cross-linked with
                    // a new contact point by id in both directions before the create actions are
                    // queued.
                    if (connAssign is StripSplitJointAssignment)
                    {
                        ContactPoint newItem = new ContactPoint();
                        CavityAssignment newCavity = new CavityAssignment()
                        {
                            ContactPoint = newItem.Id,
                            Name = "1"
                        };
                        newItem.CavityAssignment = newCavity.Id;

                        // 슬롯에 캐비티를 추가하는 화살표
                        executionItems.Add(new AddCavityOnSlotAction(newCavity, slot));


                        executionItems.Add(new CreateConnectivityModelAction(m_design, newCavity));
                        executionItems.Add(new CreateConnectivityModelAction(m_design, newItem));
                    }
                }

                IRelationContainer relationContainer = m_design.RelationContainer;
                string parentsID = this.m_pai.OwnerId;

                // The part's relation parent is the owner id, the same id that is used to find the
                // topology item below.
                OneToOneRelation ooRelation = new OneToOneRelation(assignmentItem.Id)
                {
                    ParentRelationId = parentsID
                };

                executionItems.Add(new CreateOneToOneRelation(relationContainer, ooRelation));

                int category = this.m_pai.AssignmentItem.Category;

                // The owner is looked up as type T at read time, and the fixing then records the
                // assignment's Id and category on it.
                var parentItem = m_design.Document.Topologies.FindItem<T>(parentsID);

                var addFixing = new AddFixingOnTopologyAction(parentItem, new AssignmentInfo(assignmentItem.Id, category));
                executionItems.Add(addFixing);

                // A figure is optional; without one only model-side actions are produced.
                if (m_pai.AssignmentFigure != null)
                {
                    // A copy is placed so the template stays untouched, and it takes the
                    // assignment Id and category to stay linked to the model.
                    IFigure newFigure = m_pai.AssignmentFigure.Copy();
                    newFigure.UniqueName = assignmentItem.Id;
                    newFigure.Category = category;
                    newFigure.RotationAngle = m_angle;

                    ILayer layer = AppHelper.GetLayer(m_design, HarnessLayerType.Others);

                    CreateFigureOnLayerAction action = new CreateFigureOnLayerAction(newFigure, layer, m_design.Presentor.SelectionService);
                    executionItems.Add(action);
                    
                    // view에 바로 추가
                    m_design.Presentor.View.AddVisibleFigure(newFigure, 3);
                }

                return executionItems;
            }
        }
    }
}
