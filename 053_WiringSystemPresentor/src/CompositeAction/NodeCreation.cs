/*
 * Turns a NodeCreationInfo into actions that add a topology node model and draw it as a filled
 * circle on the Node layer. The circle's unique name is the node's Id, which ties the figure to
 * the model, and its tag marks divide nodes. Each read of ExecutionItems also makes a new circle,
 * appends it to the figure list and adds it to the view straight away, outside the returned
 * actions. A list passed to the second constructor is shared with the caller, so the caller sees
 * each circle made here.
 */
using ZenbeNex.Command;
using ZenbeNex.Kernel;
using GuiLabs.Undo;
using WiringSystem.Model.Topology;
using WiringSystem.Presentor.SingleAction;
using System.Collections.Generic;
using Lemonade.Core;
using WiringSystem.Presentor.Controller.CompositeAction;
using ZenbeNex;
using WiringSystem.Presentor.Gui.FBD_UI;
using Lemonade.Mathmatics;
using WiringSystem.Presentor.Helper;
// using WiringSystem.Model.Constants; (no file declares this namespace)
using WiringSystem.Model;
using System.Windows.Forms;

namespace WiringSystem.Presentor.CompositeAction
{
    public class NodeCreation : CompositeAction
    {
        private readonly NodeCreationInfo m_creationInfo;
        
        private List<IFigure> m_NodeFigureList;

        
        public NodeCreation(IHarnessDesign design, NodeCreationInfo nci)
            : base(design)
        {
            m_creationInfo = nci;            
            m_NodeFigureList = new List<IFigure>();
        }

        public NodeCreation(IHarnessDesign design, NodeCreationInfo nci, List<IFigure> NodeFigureList)
            : base(design)
        {
            m_creationInfo = nci;
            m_NodeFigureList = NodeFigureList;
        }



        public override IEnumerable<AbstractAction> ExecutionItems
        {
            get
            {
                List<AbstractAction> actions = new List<AbstractAction>();

                Node node = m_creationInfo.Node;

                // The model action comes before the figure action so the node with this Id is
                // created first when the list runs in order.
                actions.Add(new CreateTopologyModelAction(m_design, node));

                FillCircleFigure Tmp_FillCircleFigure = null;
                // The two branches differ only in Tag: "Divide" when isDivide is set, an empty
                // string otherwise.
                if (m_creationInfo.isDivide == false)
                {
                    Tmp_FillCircleFigure = new FillCircleFigure(m_creationInfo.Circle, m_creationInfo.NodeColor)
                    {
                        Category = (int)HarnessCategory.Node,
                        UniqueName = node.Id,
                        Tag = ""
                    };
                }
                else
                {
                    Tmp_FillCircleFigure = new FillCircleFigure(m_creationInfo.Circle, m_creationInfo.NodeColor)
                    {
                        Category = (int)HarnessCategory.Node,
                        UniqueName = node.Id,
                        Tag = "Divide"
                    };

                }


                m_NodeFigureList.Add(Tmp_FillCircleFigure);


                // This call runs while the list is built, not when the actions execute.
                m_design.Presentor.View.AddVisibleFigure(Tmp_FillCircleFigure, 4);


                //#2 노드를 레이어에 그림
                ILayer layerarr = m_design.GetLayer(HarnessLayerType.Node);
                CreateFigureOnLayerAction nodecreate = new CreateFigureOnLayerAction(Tmp_FillCircleFigure, layerarr, m_design.Presentor.SelectionService);
                actions.Add(nodecreate);





                return actions;
            }
        }
    }
}
