/*
 * Builds the undoable steps that place a cross-tape figure on a node. A new CrossTapeAssignment
 * model and the supplied figure both get category -9978 and one shared key: the model's Id becomes
 * the figure's UniqueName. That key is then one end of a one-to-one relation whose other end is
 * the node figure's name. When that name finds a Node in the topology, AddFixingOnTopologyAction
 * also records the tape on that node.
 */
using System.Collections.Generic;
using GuiLabs.Undo;
using ZenbeNex.Command;
using ZenbeNex;
using WiringSystem.Model.PartAssignments;
using WiringSystem.Model.Topology;
using WiringSystem.Presentor.SingleAction;
using WiringSystem.Presentor.Helper;
using Lemonade.Core.Action;
using Lemonade.Core;

namespace WiringSystem.Presentor.CompositeAction
{
    public class FBDCrossTapeCreation : CompositeAction
    {
        private IFigure m_crossTapeFigure = null;
        private IFigure m_nodeF = null;

        public FBDCrossTapeCreation(IHarnessDesign design
                                        , IFigure crossTapeFigure
                                        , IFigure nodeF)
            : base(design)
        {
            this.m_crossTapeFigure = crossTapeFigure;
            this.m_nodeF = nodeF;
        }


        public override IEnumerable<AbstractAction> ExecutionItems
        {
            get
            {

                List<AbstractAction> actions = new List<AbstractAction>();


                ILayer otherLayer = AppHelper.GetLayer(m_design, HarnessLayerType.Others);

                //assignment 파츠 생성
                Node node = m_design.Document.Topologies.FindItem<Node>(m_nodeF.UniqueName);
                // -9978 is one of the four categories that FBDNodeConnectionCreation carries over
                // when a node is merged, so a tape placed here moves with its node.
                var crossTapeModel = new CrossTapeAssignment() { Category = -9978 };
                this.m_crossTapeFigure.SetBoundBoxes();
                this.m_crossTapeFigure.Category = -9978;
                // The relation and the assignment info below read the figure's UniqueName back, so
                // the model Id has to be copied onto the figure before they are built.
                this.m_crossTapeFigure.UniqueName = crossTapeModel.Id;

                actions.Add(new CreatePartAssignmentAction(m_design, crossTapeModel));

                // The figure goes on the Others layer; the Node layer holds the node figures
                // themselves.
                CreateFigureOnLayerAction cfa = new CreateFigureOnLayerAction(this.m_crossTapeFigure, otherLayer, m_design.Presentor.SelectionService);
                actions.Add(cfa);

                //to one 생성
                OneToOneRelation relation = new OneToOneRelation(m_crossTapeFigure.UniqueName, m_nodeF.UniqueName, "");
                actions.Add(new CreateOneToOneRelation(this.m_design.RelationContainer, relation));

                //node 모델 바꾸기
                if (node != null)
                {
                    // When no Node model carries the node figure's name, this step is skipped, but
                    // the part, the figure and the relation are still created.
                    AddFixingOnTopologyAction asAction = new AddFixingOnTopologyAction(node, new AssignmentInfo(m_crossTapeFigure.UniqueName, m_crossTapeFigure.Category));
                    actions.Add(asAction);
                }

                return actions;
                
            }
        }

    }
}
