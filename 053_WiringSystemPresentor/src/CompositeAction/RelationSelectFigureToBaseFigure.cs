/*
 * Attaches a new part assignment to a parent item as one composite. The assignment is created, a
 * one-to-one relation stores the parent's Id as its ParentRelationId, and the parent records the
 * child. The parent may be a topology item or another part assignment; the sign of the parent
 * category decides which store is searched and which action records the child.
 */
using System;
using System.Collections.Generic;
using WiringSystem.Presentor.SingleAction;
using Lemonade.Core;
using Lemonade.Core.Action;
using WiringSystem.Model;
using WiringSystem.Model.Topology;
using GuiLabs.Undo;
using WiringSystem.Model.PartAssignments;
using WiringSystem.Presentor.Helper;

namespace WiringSystem.Presentor.CompositeAction
{
    /// <summary>
    /// 파츠할당시, Relation정보가 있을 경우, Relation정보를 가지고 있는 파츠 Figure를 함께 가지고 있는 Composite Action.
    /// </summary>
    public class RelationSelectFigureToBaseFigure<T> : CompositeAction where T : BaseItem
    {
        /// <summary>
        /// Key of the parent item; it is also written into the relation's ParentRelationId.
        /// </summary>
        readonly string m_ParentId;
        readonly PartAdditionInfo m_Pai;
        readonly ItemCategory m_ParentCategory;

        public RelationSelectFigureToBaseFigure(IHarnessDesign design, string parentId, PartAdditionInfo pai, 
            ItemCategory parentCategory)
            : base(design)
        {
            m_ParentId = parentId;
            m_Pai = pai;
            m_ParentCategory = parentCategory;
        }

        public override IEnumerable<AbstractAction> ExecutionItems
        {
            get
            {
                List<AbstractAction> actions = new List<AbstractAction>();

                //assignment 파츠 생성
                actions.Add(new CreatePartAssignmentAction(m_design, m_Pai.AssignmentItem));

                //to one 생성
                var toOneChildId = m_Pai.AssignmentItem.Id;
                var toOneChildCategory = m_Pai.AssignmentItem.Category;

                var container = m_design.RelationContainer;
                // The relation is keyed by the new assignment's Id, the same key used for the
                // child in the assignment info below.
                var relation = new OneToOneRelation(m_Pai.AssignmentItem.Id) {ParentRelationId = m_ParentId};
                actions.Add(new CreateOneToOneRelation(container, relation));

                //Partassignment Topology 변정
                if ((int)m_ParentCategory >= 0) // category값이 0보다 크면 topology이다.
                {
                    // Example: category 0 or any positive value looks the parent up among
                    // topologies and adds a fixing; -1 or below looks it up among part assignments
                    // and adds an associated part.
                    var parentModel = m_design.Document.Topologies.FindItem(m_ParentId, (int)m_ParentCategory);
                    // This AssignmentInfo carries the assignment item itself along with its Id and
                    // category, unlike the two-argument form used by the FBD node actions.
                    var asAction = new AddFixingOnTopologyAction(parentModel as TopologyItem, new AssignmentInfo(toOneChildId, toOneChildCategory, m_Pai.AssignmentItem));
                    actions.Add(asAction);
                }
                else
                {
                    var parentModel = m_design.Document.PartAssignments.FindItem(m_ParentId, (int)m_ParentCategory);
                    var asAction = new AddAssociatePartAction(parentModel as PartAssignment, new AssignmentInfo(toOneChildId, toOneChildCategory, m_Pai.AssignmentItem));
                    actions.Add(asAction);
                }
                return actions;
            }
        }
    }
}
