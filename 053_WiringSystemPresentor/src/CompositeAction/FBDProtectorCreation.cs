/*
 * Builds the undoable steps that turn the current selection into a protector placed on a node. The
 * selected figures are grouped on the Others layer and a protection assignment is made. A
 * part-number label and a type label are added on the Annotation layer and tied to the group. The
 * group is then related to the node figure and recorded as a fixing on the topology node. m_nodeF
 * must be non-null, because its UniqueName is read without a check.
 */
using System.Collections.Generic;
using System.Drawing;
using GuiLabs.Undo;
using ZenbeNex;
using Lemonade.Mathmatics;
using ZenbeNex.Command;
// using ZenbeNex.Command.Policy; (no file declares this namespace)
using ZenbeNex.CompoundCommand;
// using ZenbeNex.CompoundCommand.Policy; (no file declares this namespace)
using Lemonade.Core;
using Lemonade.Core.Action;
// using ZenbeNex.Figures.Splines; (no file declares this namespace)
// using ZenbeNex.Figures.Geometries; (no file declares this namespace)
using System.Windows.Forms;
// using ZenbeNex.Detail; (no file declares this namespace)
using WiringSystem.Presentor.Helper;
using WiringSystem.Model.Parts;
using WiringSystem.Model;
using WiringSystem.Model.Topology;
// using WiringSystem.Model.Circuits; (no file declares this namespace)
using WiringSystem.Model.PartAssignments;
// using WiringSystem.Presentor.Serialize; (no file declares this namespace)
using WiringSystem.Presentor.SingleAction;
// using WiringSystem.Presentor.Details; (no file declares this namespace)
// using WiringSystem.Presentor.Models; (no file declares this namespace)
using WiringSystem.Model.Foundation;

namespace WiringSystem.Presentor.CompositeAction
{
    public class FBDProtectorCreation : CompositeAction
    {

        IFigure m_nodeF;
        /// <summary>
        /// Starts null and is not set by the constructor, so the first read of ExecutionItems
        /// builds the group. Later reads reuse the stored group instead of grouping again.
        /// </summary>
        IFigure m_protectorF = null;
        /// <summary>
        /// Stays null when the manufacturer number is empty, which keeps it out of the protector
        /// relation's annotations.
        /// </summary>
        TextFigure m_mfTxtF = null;
        ProtectorInfo m_protectorInfo;
        /// <summary>
        /// Used both as the group figure's Tag and as the text of the type label.
        /// </summary>
        private string _type = "Protector";

        public FBDProtectorCreation(IHarnessDesign design, IFigure nodeF, ProtectorInfo protectorinfo)
            : base(design)
        {
            m_nodeF = nodeF;
            m_protectorInfo = protectorinfo;
        }
        
        public override IEnumerable<AbstractAction> ExecutionItems
        {
            get
            {
                List<AbstractAction> actionList = new List<AbstractAction>();

                ILayer layerOthers = AppHelper.GetLayer(m_design, HarnessLayerType.Others);
                ILayer layerAnnotation = AppHelper.GetLayer(m_design, HarnessLayerType.Annotation);

                // Topology node matching the node figure's name. When it is null, the fixing step
                // is left out.
                Node pn = m_design.Document.Topologies.FindItem<Node>(m_nodeF.UniqueName) as Node;
                 
                //protector assignment
                ProtectionAssignment protet = new ProtectionAssignment
                {
                    Category = (int)ItemCategory.ProtectionAssignment,
                    ManufactureNumber = m_protectorInfo.ManufacturerNumber,
                    HoldDirection = m_protectorInfo.HoldDirection,
                };
 
                #region 그로밋으로만 만들경우
                if (m_protectorF == null)
                {
                    // Groups whatever figures are selected at the time of the read. The group's
                    // own actions go into the list first, and the following lines expect
                    // ResultObject to be an IFigure.
                    GroupAction ga = new GroupAction(m_design.Presentor, null, layerOthers,
                        null, m_design.Presentor.SelectionService.SelectionFigures.Values);
                    actionList.AddRange(ga.Actions());
                    m_protectorF = ga.ResultObject as IFigure;

                    m_protectorF.Tag = _type; 
                    m_protectorF.Category = protet.Category;
                    // The group figure takes the assignment's Id, so both relations and the fixing
                    // entry point to the assignment.
                    m_protectorF.UniqueName = protet.Id;
                    m_protectorF.SetBoundBoxes();

                }
                
                #endregion 

                //part number
                if (!string.IsNullOrEmpty(m_protectorInfo.ManufacturerNumber))
                {
                    PointD blTextpt = new PointD();
                    double yOffset = -3.5;
                     m_mfTxtF =AppHelper.CreatePartNumberFigure(m_design, blTextpt, m_protectorInfo.ManufacturerNumber, _type);
                    // Aligns the label's left edge with the group's and moves the label's top to
                    // the group's bottom plus yOffset. Example: group Bottom 10 and label Top 2
                    // give a vertical move of 10 - 2 - 3.5 = 4.5, so the label's new Top is 6.5.
                    Vector2D move = new Vector2D(m_protectorF.FitBox.Left- m_mfTxtF.FitBox.Left,
                         m_protectorF.FitBox.Bottom - m_mfTxtF.FitBox.Top + yOffset);
                    m_mfTxtF.Move(move);
                    m_mfTxtF.SetBoundBoxes();

                    CreateFigureOnLayerAction cof = new CreateFigureOnLayerAction(m_mfTxtF, layerAnnotation, m_design.Presentor.SelectionService);
                    actionList.Add(cof);
                    OneToOneRelation otor = new OneToOneRelation(m_mfTxtF.UniqueName, m_protectorF.UniqueName, "");
                    actionList.Add(new CreateOneToOneRelation(m_design.RelationContainer, otor));
                }

                TextFigure partNoTextF = AnnoTextCreator.CreateTextFigure(m_design, 
                    new PointD(0, 0), _type,HarnessTags.GrommetProtector, 0.56, "글림체", 0.6, Color.DodgerBlue);
                // Placed like the part-number label, but 0.15 further left and with its top at the
                // group's bottom plus 1 instead of minus 3.5.
                Vector2D pmove = new Vector2D(m_protectorF.FitBox.Left - partNoTextF.FitBox.Left-0.15,
                    m_protectorF.FitBox.Bottom - partNoTextF.FitBox.Top+1);
                partNoTextF.Move(pmove);

                CreateFigureOnLayerAction cot = new CreateFigureOnLayerAction(partNoTextF, layerAnnotation, m_design.Presentor.SelectionService);
                actionList.Add(cot);
                OneToOneRelation otor1 = new OneToOneRelation(partNoTextF.UniqueName, m_protectorF.UniqueName, "");
                actionList.Add(new CreateOneToOneRelation(m_design.RelationContainer, otor1));
             
                //최종 Protector part assignment 및 relation 설정
                actionList.Add(new CreatePartAssignmentAction(m_design, protet));
                
                // Protector-to-node relation. Both label ids are attached to it as annotations
                // before its creation action is queued.
                OneToOneRelation protectorRelation = new OneToOneRelation(m_protectorF.UniqueName,
                    m_nodeF.UniqueName, "");

                #region 리유얼베이션에 어노테이션 그로밋 파트넘버 텍스트 정보 추가
                 
                if (m_mfTxtF != null)
                {
                    protectorRelation.AddAnnotation(m_mfTxtF.UniqueName);
                } 
                
                if (partNoTextF != null)
                {
                    protectorRelation.AddAnnotation(partNoTextF.UniqueName);
                }
                #endregion 

                // Queued after the part assignment, so the list ends with the assignment, this
                // node relation and, when the node exists, the fixing entry.
                actionList.Add(new CreateOneToOneRelation(m_design.RelationContainer, protectorRelation));

                //Fixing assignment information related to Node
                if (pn != null)
                {
                    AddFixingOnTopologyAction addFAction = new AddFixingOnTopologyAction(pn, new AssignmentInfo(m_protectorF.UniqueName, m_protectorF.Category));
                    actionList.Add(addFAction);
                }

                

                return actionList;
            }
        }

    }
}
