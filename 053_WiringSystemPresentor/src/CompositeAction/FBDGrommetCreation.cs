/*
 * Builds the undoable steps that turn the currently selected figures into a grommet on a node. The
 * selection is grouped into one figure, which is tagged "Grommet" and named after a new grommet
 * part assignment. Text figures are then placed relative to the group's fit box, each on the
 * Annotation layer with a one-to-one relation to the grommet: the manufacturer number when one is
 * given, an oil note when OilCheck is set, and a type label. The assignment, a grommet-to-node
 * relation listing all the texts as annotations, and a topology fixing when the node is found
 * complete the list.
 */
using GuiLabs.Undo;
using ZenbeNex;
using ZenbeNex.Command;
using ZenbeNex.CompoundCommand;
using Lemonade.Core;
using Lemonade.Core.Action;
using Lemonade.Mathmatics;
using System.Collections.Generic;
using WiringSystem.Model;
using WiringSystem.Model.PartAssignments;
using WiringSystem.Model.Topology;
using WiringSystem.Presentor.Gui.FBD_UI;
using WiringSystem.Presentor.Helper;
using WiringSystem.Presentor.SingleAction;

namespace WiringSystem.Presentor.CompositeAction
{
    /// <summary>
    /// 그로밋 작성 액션
    /// </summary>
    public class FBDGrommetCreation : CompositeAction
    {
        #region member

        /// <summary>
        /// 그로밋
        /// </summary>
        private IFigure m_grommetF = null;

        /// <summary>
        /// 그로밋 정보
        /// </summary>
        private GrommetInfo m_grommetInfo;

        /// <summary>
        /// 선택된 노드
        /// </summary>
        private IFigure m_nodeF;

        /// <summary>
        /// 메이커번호
        /// </summary>
        private TextFigure m_mfTxtF = null;

        /// <summary>
        /// 오일체크 텍스트생성
        /// </summary>
        private TextFigure m_oilTxtF = null;

        /// <summary>
        /// _type is used as the grommet figure's Tag, as the type argument for the part-number
        /// figure and as the content of the label text.
        /// </summary>
        private string _type = "Grommet";

        /// <summary>
        /// 그로밋 Part assignment
        /// </summary>
        private GrommetAssignment m_grommetAssign = null;

        #endregion member

        #region constructor

        /// <summary>
        /// 그로밋 작성 액션
        /// </summary>
        /// <param name="design">Harness편집기 Docuement</param>
        public FBDGrommetCreation(IHarnessDesign design, IFigure nodeF,
            GrommetInfo grommetinfo)
            : base(design)
        {
            // No grommet figure is passed in; it is produced from the current selection when
            // ExecutionItems is first read.
            this.m_nodeF = nodeF;
            this.m_grommetInfo = grommetinfo;
        }

        #endregion constructor

        #region implemented abstract members of CompositeAction

        /// <summary>
        /// 그로밋 작성 액션
        /// </summary>
        public override IEnumerable<AbstractAction> ExecutionItems
        {
            // The assignment and the grouped figure are cached in fields, so later reads reuse
            // them, while the text figures are built anew on every read.
            get
            {
                List<AbstractAction> actions = new List<AbstractAction>();

                ILayer othersLayer = AppHelper.GetLayer(m_design, HarnessLayerType.Others);
                ILayer annLayer = AppHelper.GetLayer(m_design, HarnessLayerType.Annotation);

                // 그로밋이 추가될 노드 topology.
                Node node = m_design.Document.Topologies.FindItem<Node>(m_nodeF.UniqueName);

                // Part assignment
                if (m_grommetAssign == null)
                {
                    // The assignment is created once, and the null check keeps the same Id on
                    // later reads, which the grommet figure's UniqueName depends on.
                    m_grommetAssign = new GrommetAssignment()
                    {
                        Category = -9985,
                        ManufactureNumber = m_grommetInfo.ManufacturerNumber,
                        HoldDirection = m_grommetInfo.HoldDirection
                    };
                }
                var grommetAssign = m_grommetAssign;

                // 그로밋 투영도
                if (m_grommetF == null)
                {
                    // This groups whatever is selected in the presentor at the first read onto the
                    // Others layer. The grouping steps go into the list ahead of every other step,
                    // and the group's result becomes the grommet figure.
                    GroupAction groupAction =
                        new GroupAction(m_design.Presentor, null, othersLayer, null,
                            m_design.Presentor.SelectionService.SelectionFigures.Values);
                    actions.AddRange(groupAction.Actions());

                    // The result must be an IFigure, because the lines below dereference it
                    // without a check.
                    m_grommetF = groupAction.ResultObject as IFigure;

                    m_grommetF.Tag = _type;
                    m_grommetF.Category = grommetAssign.Category;
                    m_grommetF.UniqueName = grommetAssign.Id;
                    // Bound boxes are set here because the text placement below reads the
                    // grommet's FitBox.
                    m_grommetF.SetBoundBoxes();
                }

                // 메이커 번호
                if (!string.IsNullOrEmpty(m_grommetInfo.ManufacturerNumber))
                {
                    PointD basePoint = new PointD();
                    double offset = -3.5;
                    m_mfTxtF = AppHelper.CreatePartNumberFigure(m_design, basePoint,
                        m_grommetInfo.ManufacturerNumber, _type);

                    // This aligns the text's left edge with the grommet's left edge and moves its
                    // top to the grommet's bottom plus offset. For example, with grommet Bottom 10
                    // and text Top 2, the vertical move is 10 - 2 - 3.5 = 4.5, leaving the text's
                    // top at 6.5.
                    Vector2D deltaMove = new Vector2D(
                        m_grommetF.FitBox.Left - m_mfTxtF.FitBox.Left,
                        m_grommetF.FitBox.Bottom - m_mfTxtF.FitBox.Top + offset);
                    m_mfTxtF.Move(deltaMove);
                    // Bounds are refreshed after the move so that the stored boxes match the new
                    // position.
                    m_mfTxtF.SetBoundBoxes();

                    var action1 = new CreateFigureOnLayerAction(m_mfTxtF, annLayer, m_design.Presentor.SelectionService);
                    actions.Add(action1);

                    var r21 = new OneToOneRelation(m_mfTxtF.UniqueName, m_grommetF.UniqueName);
                    actions.Add(new CreateOneToOneRelation(m_design.RelationContainer, r21));
                }

                // 오일체크시 텍스트 생성
                if (m_grommetInfo.OilCheck)
                {
                    // The oil note starts 3 units left of the grommet's left edge and 3 beyond its
                    // Top value, and is drawn in white.
                    PointD basePoint = new PointD(m_grommetF.FitBox.Left - 3, m_grommetF.FitBox.Top + 3);
                    m_oilTxtF = AnnoTextCreator.CreateTextFigure(m_design, basePoint,
                        "오일 도포 할 것", HarnessTags.GrommetProtector, 0.56, "글림체", 0.6,
                        System.Drawing.Color.White);

                    m_oilTxtF.SetBoundBoxes();
                    var action1 = new CreateFigureOnLayerAction(m_oilTxtF, annLayer, m_design.Presentor.SelectionService);
                    actions.Add(action1);

                    var r21 = new OneToOneRelation(m_oilTxtF.UniqueName, m_grommetF.UniqueName);
                    actions.Add(new CreateOneToOneRelation(m_design.RelationContainer, r21));
                }

                // 보호체 텍스트 생성
                var txtF = AnnoTextCreator.CreateTextFigure(m_design, new PointD(0, 0), _type,
                    HarnessTags.GrommetProtector, 0.56, "글림체", 0.6, System.Drawing.Color.DodgerBlue);

                // This puts the label's left edge 0.15 left of the grommet's and its top at the
                // grommet's bottom plus 1. For example, grommet Left 5 and Bottom 10 with a label
                // at Left 0 and Top 2 give a move of (4.85, 9).
                Vector2D deltaMove2 = new Vector2D(m_grommetF.FitBox.Left - txtF.FitBox.Left - 0.15,
                    m_grommetF.FitBox.Bottom - txtF.FitBox.Top + 1);
                txtF.Move(deltaMove2);

                var action = new CreateFigureOnLayerAction(txtF, annLayer, m_design.Presentor.SelectionService);
                actions.Add(action);

                var r2 = new OneToOneRelation(txtF.UniqueName, m_grommetF.UniqueName);
                actions.Add(new CreateOneToOneRelation(m_design.RelationContainer, r2));

                // PartAssignment
                actions.Add(new CreatePartAssignmentAction(m_design, grommetAssign));

                // 그로밋 <--> Node 연계
                OneToOneRelation grommet2NodeRel = new OneToOneRelation(m_grommetF.UniqueName, m_nodeF.UniqueName);

                // Texts are added as annotations only when they were created, and m_mfTxtF and
                // m_oilTxtF stay null when their conditions are false.
                if (m_mfTxtF != null)
                {
                    grommet2NodeRel.AddAnnotation(m_mfTxtF.UniqueName);
                }
                if (m_oilTxtF != null)
                {
                    grommet2NodeRel.AddAnnotation(m_oilTxtF.UniqueName);
                }
                if (txtF != null)
                {
                    grommet2NodeRel.AddAnnotation(txtF.UniqueName);
                }

                actions.Add(new CreateOneToOneRelation(m_design.RelationContainer, grommet2NodeRel));

                // Without a matching Node topology, the grommet is still created and related to
                // the node figure, but it is not fixed onto the topology.
                if (node != null)
                {
                    AddFixingOnTopologyAction afotAct = new AddFixingOnTopologyAction(node,
                        new AssignmentInfo(m_grommetF.UniqueName, m_grommetF.Category));
                    actions.Add(afotAct);
                }

                return actions;
            }
        }

        #endregion implemented abstract members of CompositeAction
    }
}
