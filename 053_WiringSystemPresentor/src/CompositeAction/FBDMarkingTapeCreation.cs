/*
 * Adds a prepared marking-tape figure to a node as undoable steps. A marking-tape part assignment
 * carrying the given name is created, the figure is renamed to its Id and put on the Others layer,
 * and a one-to-one relation links it to the node figure. A fixing on the node's topology is added
 * only when that topology is found. No annotation text is produced here.
 */
using GuiLabs.Undo;
using ZenbeNex;
using ZenbeNex.Command;
using Lemonade.Core;
using Lemonade.Core.Action;
using System.Collections.Generic;
using WiringSystem.Model;
using WiringSystem.Model.PartAssignments;
using WiringSystem.Model.Topology;
using WiringSystem.Presentor.Helper;
using WiringSystem.Presentor.SingleAction;

namespace WiringSystem.Presentor.CompositeAction
{
    /// <summary>
    /// 마킹테이프 작성
    /// </summary>
    public class FBDMarkingTapeCreation : CompositeAction
    {
        #region member

        /// <summary>
        /// txt
        /// </summary>
        private string m_txtName;

        /// <summary>
        /// 마킹테이프
        /// </summary>
        private IFigure m_markingtapeF = null;

        /// <summary>
        /// 노드
        /// </summary>
        private IFigure m_nodeF = null;

        #endregion member

        #region constructor

        /// <summary>
        /// 마킹테이프 작성
        /// </summary>
        /// <param name="design">Harness편집기 Docuement</param>
        public FBDMarkingTapeCreation(IHarnessDesign design, IFigure markingtapeF, IFigure nodeF, string txtName)
            : base(design)
        {
            this.m_markingtapeF = markingtapeF;
            this.m_nodeF = nodeF;
            this.m_txtName = txtName;
        }

        #endregion constructor

        #region implemented abstract members of CompositeAction

        /// <summary>
        /// 마킹테이프 작성
        /// </summary>
        public override IEnumerable<AbstractAction> ExecutionItems
        {
            get
            {
                List<AbstractAction> actions = new List<AbstractAction>();

                ILayer othersLayer = AppHelper.GetLayer(m_design, HarnessLayerType.Others);

                // 마킹테이프가 추가될 노드 topology.
                Node node = m_design.Document.Topologies.FindItem<Node>(m_nodeF.UniqueName);


                var markingtapeAssign = new MarkingTapeAssignment()
                {
                    Category = -9983,
                    Name = m_txtName,
                };

                // Category and UniqueName are copied from the assignment before the relation and
                // fixing below read them, so all of these refer to the assignment's Id. Each read
                // of ExecutionItems makes a new assignment and renames the figure again.
                m_markingtapeF.SetBoundBoxes();
                m_markingtapeF.Category = -9983;
                m_markingtapeF.UniqueName = markingtapeAssign.Id;

                // PartAssignment
                actions.Add(new CreatePartAssignmentAction(m_design, markingtapeAssign));

                // 마킹테이프
                CreateFigureOnLayerAction markingtapec = new CreateFigureOnLayerAction(m_markingtapeF, othersLayer,
                    m_design.Presentor.SelectionService);
                // In this list, the assignment step comes before the figure's creation step.
                actions.Add(markingtapec);

                // markingtape <--> Node 연계
                OneToOneRelation markingtape2NodeRel = new OneToOneRelation(m_markingtapeF.UniqueName, m_nodeF.UniqueName);
                actions.Add(new CreateOneToOneRelation(m_design.RelationContainer, markingtape2NodeRel));

                // When the node figure has no matching Node topology, the tape is still created
                // and related to the node figure, but it is not fixed.
                if (node != null)
                {
                    AddFixingOnTopologyAction afotAct =
                        new AddFixingOnTopologyAction(node, new AssignmentInfo(m_markingtapeF.UniqueName, m_markingtapeF.Category));
                    actions.Add(afotAct);
                }

                return actions;
            }
        }

        #endregion implemented abstract members of CompositeAction
    }
}
