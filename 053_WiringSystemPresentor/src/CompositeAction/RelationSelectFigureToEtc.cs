/*
 * Moves an Etc assignment's figure from its old parent to a new one. SetRelationExecutionItem
 * first detaches it: a non-negative old parent category is handled as a topology item whose fixing
 * is removed, a negative one as a part assignment whose associated part is deleted. It then swaps
 * the figure's one-to-one relation for a copy pointing at m_ParentId and attaches to the new
 * parent by the same sign rule. The getter also re-renders the view and restores selection mode
 * while building the list, before any action runs.
 */
using System.Collections.Generic;
using System.Linq;
using GuiLabs.Undo;
using ZenbeNex;
using Lemonade.Core;
using Lemonade.Core.Action;
using WiringSystem.Model;
using WiringSystem.Model.PartAssignments;
using Topology = WiringSystem.Model.Topology;
using WiringSystem.Presentor.SingleAction;

namespace WiringSystem.Presentor.CompositeAction
{
    public class RelationSelectFigureToEtc<T> : CompositeAction where T : BaseItem
    {
        #region fields
        private readonly string m_ParentId;
        private readonly IFigure m_SelEtcFigure;
        private readonly ItemCategory m_ParentCategory;
        #endregion fields

        #region constructor
        public RelationSelectFigureToEtc(IHarnessDesign design, string parentId, IFigure selectFigure, ItemCategory parentCategory)
            : base(design)
        {
            m_ParentId = parentId;
            m_SelEtcFigure = selectFigure;
            m_ParentCategory = parentCategory;
        }
        #endregion constructor

        #region methods
        public override IEnumerable<AbstractAction> ExecutionItems
        {
            get
            {
                var actions = new List<AbstractAction>();
                SetRelationExecutionItem(actions);
                m_design.Presentor.View.RenderAll(false);
                m_design.Presentor.View.RestoreSelectionMode();
                return actions;
            }
        }

        private void SetRelationExecutionItem(ICollection<AbstractAction> actions)
        {
            // The Etc assignment is looked up by the selected figure's UniqueName, which is also
            // the key of its relation.
            var selPartAssignId = m_design.Document.PartAssignments.FindItem<EtcAssignment>(m_SelEtcFigure.UniqueName).Id;
            var selPartcategory = m_SelEtcFigure.Category;
            var oldparentId = m_design.RelationContainer.OneToOneRelations[m_SelEtcFigure.UniqueName].ParentRelationId;
            // Category of the figure named by the old parent id; with no such figure
            // FirstOrDefault gives 0, which takes the topology branch.
            var oldParentFigure = m_design.Presentor.FigureContainer.AllFigures.Where(fig => fig.UniqueName == oldparentId).Select(fig => fig.Category).FirstOrDefault();
          
            // 기존 연결을 제거한다.
            if (oldParentFigure >= 0)
            {
                var oldparentAssignment = m_design.Document.Topologies.FindItem(oldparentId, oldParentFigure);
                if (oldparentAssignment != null)
                {
                    var removefix = new RemoveFixingOnTopologyAction(oldparentAssignment as Topology.TopologyItem, selPartAssignId);
                    actions.Add(removefix);
                }

            }
            else
            {
                var oldparentAssignment = m_design.Document.PartAssignments.FindItem(oldparentId, oldParentFigure);
                if (oldparentAssignment != null)
                {
                    var deleteaction = new DeleteAssociatePartAction(oldparentAssignment as PartAssignment, new AssignmentInfo(selPartAssignId, selPartcategory));
                    actions.Add(deleteaction);
                }

            }
            var relationContainer = m_design.RelationContainer;
            var oldrelation = m_design.RelationContainer.OneToOneRelations[m_SelEtcFigure.UniqueName];

            // Delete then create: the new relation copies the old one and changes only
            // ParentRelationId.
            actions.Add(new DeleteOneToOneRelation(relationContainer, oldrelation));
            var relation = new OneToOneRelation(oldrelation) { ParentRelationId = m_ParentId };
            actions.Add(new CreateOneToOneRelation(relationContainer, relation));

            // 새로운 할당을 한다.
            if ((int)m_ParentCategory >= 0)
            {
                var toponewparent = m_design.Document.Topologies.FindItem(m_ParentId, (int)m_ParentCategory);
                if (toponewparent != null)
                {
                    var fixingOnTopologyAction = new AddFixingOnTopologyAction(toponewparent as Topology.TopologyItem, new AssignmentInfo(selPartAssignId, selPartcategory));
                    actions.Add(fixingOnTopologyAction);
                }

            }
            else
            {
                var newassemblynumber = m_design.Document.PartAssignments.FindItem(m_ParentId, (int)m_ParentCategory);
                if (newassemblynumber != null)
                {
                    var editassemblypartaction = new AddAssociatePartAction(newassemblynumber as PartAssignment, new AssignmentInfo(selPartAssignId, selPartcategory));
                    actions.Add(editassemblypartaction);
                }
            }
        }
        #endregion
    }
}
