/*
 * Builds the ordered list of undoable steps that place a clip on a harness node. A clip part
 * assignment is made from the ClipInfo, and the clip figure takes that assignment's Id as its
 * name. Each supplied annotation text is added to the Annotation layer with a one-to-one relation
 * back to the clip, and the optional option-number image goes into the figure container instead of
 * a layer. The list ends with the assignment, the clip figure on the Others layer, a clip-to-node
 * relation carrying the text names as annotations and, when the node's topology is found, a fixing
 * on that topology. The getter only builds these actions; none of them is executed inside it.
 */
using GuiLabs.Undo;
using ZenbeNex;
using ZenbeNex.Command;
using Lemonade.Core;
using Lemonade.Core.Action;
using Lemonade.Mathmatics;
using System.Collections.Generic;
using WiringSystem.Model;
using WiringSystem.Model.PartAssignments;
using WiringSystem.Model.Topology;
using WiringSystem.Presentor.Helper;
using WiringSystem.Presentor.SingleAction;

namespace WiringSystem.Presentor.CompositeAction
{
    /// <summary>
    /// 클립 작성 액션
    /// </summary>
    public class FBDClipCreation : CompositeAction
    {
        #region member

        /// <summary>
        /// 클립
        /// </summary>
        private IFigure _clipF;

        /// <summary>
        /// node
        /// </summary>
        private IFigure _nodeF;

        /// <summary>
        /// 클립 정보
        /// </summary>
        private ClipInfo _clipInfo;

        /// <summary>
        /// 내부번호 텍스트
        /// </summary>
        private TextFigure _intTxtF;

        /// <summary>
        /// TALDAVEX 번호 텍스트
        /// </summary>
        private TextFigure _taldavexTxtF;

        /// <summary>
        ///  단면 A 텍스트
        /// </summary>
        private TextFigure _sectionATf;

        /// <summary>
        ///  단면 B 텍스트
        /// </summary>
        private TextFigure _sectionBTf;

        /// <summary>
        /// 클립코드 텍스트
        /// </summary>
        private TextFigure _clipcodeTxtF;

        /// <summary>
        /// 옵션번호 이미지
        /// </summary>
        private ImageFigure _imageF;

        #endregion member

        #region constructor

        /// <summary>
        /// 클립 작성 액션
        /// </summary>
        public FBDClipCreation(IHarnessDesign design, IFigure clipF, IFigure nodeF,
            ClipInfo clipInfo, TextFigure intTxtF, TextFigure taldavexTxtF,
            TextFigure sectionATf, TextFigure sectionBTf, TextFigure clipcodeTxtF, ImageFigure imageF)
            : base(design)
        {
            // The constructor only stores its arguments, and all figure preparation and action
            // building happen when ExecutionItems is read, so the figures are used in whatever
            // state they have at that moment.
            this._clipF = clipF;
            this._nodeF = nodeF;
            this._clipInfo = clipInfo;
            this._intTxtF = intTxtF;
            this._taldavexTxtF = taldavexTxtF;
            this._sectionATf = sectionATf;
            this._sectionBTf = sectionBTf;
            this._clipcodeTxtF = clipcodeTxtF;
            this._imageF = imageF;
        }

        #endregion constructor

        #region implemented abstract members of CompositeAction

        /// <summary>
        ///  클립 작성 액션
        /// </summary>
        public override IEnumerable<AbstractAction> ExecutionItems
        {
            // Each read builds a new list and a new ClipAssignment and renames the clip figure to
            // that assignment's Id, so two reads give actions that refer to different Ids.
            get
            {
                List<AbstractAction> actions = new List<AbstractAction>();

                // Text annotations go on the Annotation layer and the clip figure itself goes on
                // the Others layer.
                ILayer othersLayer = AppHelper.GetLayer(m_design, HarnessLayerType.Others);
                ILayer annLayer = AppHelper.GetLayer(m_design, HarnessLayerType.Annotation);

                // 클립이 추가될 노드 topology.
                Node node = m_design.Document.Topologies.FindItem<Node>(_nodeF.UniqueName);

                // Part assignment
                var clipAssign = new ClipAssignment()
                {
                    Category = -9997,
                    InternalNumber = _clipInfo.InternalNumber,
                    ManufactureNumber = _clipInfo.TALDAVEXPartNumber,
                    RazorType = _clipInfo.ClipType,
                    OptionExpression = { Content = _clipInfo.Option },
                    ClipCode = _clipInfo.ClipCode,
                    Section = _clipInfo.SectionCode,
                    HoldDirection = _clipInfo.HoldDirection
                };

                // Assignment를 Figure와 연계할 수 있도록 정보 갱신
                _clipF.SetBoundBoxes();
                // The figure takes the assignment's Category and its Id as UniqueName. Every
                // relation built below reads _clipF.UniqueName, so this renaming has to come first
                // or those relations would carry the figure's earlier name.
                _clipF.Category = -9997;
                _clipF.UniqueName = clipAssign.Id;


                // 글씨 생성 (1) 내부번호
                if (_intTxtF != null)
                {
                    // Each text follows the same pattern: a step creates it on the Annotation
                    // layer, then a step relates its name one-to-one with the clip.
                    var action = new CreateFigureOnLayerAction(_intTxtF, annLayer,
                        m_design.Presentor.SelectionService);
                    actions.Add(action);

                    var rel = new OneToOneRelation(_intTxtF.UniqueName, _clipF.UniqueName);
                    actions.Add(new CreateOneToOneRelation(m_design.RelationContainer, rel));
                }
                // 글씨 생성 (2) TALDAVEX 번호
                if (_taldavexTxtF != null)
                {
                    var action = new CreateFigureOnLayerAction(_taldavexTxtF, annLayer,
                        m_design.Presentor.SelectionService);
                    actions.Add(action);

                    var rel = new OneToOneRelation(_taldavexTxtF.UniqueName, _clipF.UniqueName);
                    actions.Add(new CreateOneToOneRelation(m_design.RelationContainer, rel));
                }
                // 글씨 생성 (3) 단면
                if (_sectionATf != null && _sectionBTf != null)
                {
                    // The two section texts are handled as a pair, and if either one is null,
                    // neither is created or related to the clip here.
                    var action1 = new CreateFigureOnLayerAction(_sectionATf, annLayer,
                        m_design.Presentor.SelectionService);
                    actions.Add(action1);

                    var rel1 = new OneToOneRelation(_sectionATf.UniqueName, _clipF.UniqueName);
                    actions.Add(new CreateOneToOneRelation(m_design.RelationContainer, rel1));

                    var action2 = new CreateFigureOnLayerAction(_sectionBTf, annLayer,
                        m_design.Presentor.SelectionService);
                    actions.Add(action2);

                    var rel2 = new OneToOneRelation(_sectionBTf.UniqueName, _clipF.UniqueName);
                    actions.Add(new CreateOneToOneRelation(m_design.RelationContainer, rel2));
                }
                // 글씨 생성 (4) 클립코드
                if (_clipcodeTxtF != null)
                {
                    var action = new CreateFigureOnLayerAction(_clipcodeTxtF, annLayer,
                        m_design.Presentor.SelectionService);
                    actions.Add(action);

                    var rel = new OneToOneRelation(_clipcodeTxtF.UniqueName, _clipF.UniqueName);
                    actions.Add(new CreateOneToOneRelation(m_design.RelationContainer, rel));
                }

                // 이미지 생성 (5) 옵션번호
                if (_imageF != null)
                {
                    // The image is added through the figure container with -1 rather than onto a
                    // layer. Unlike the texts, its relation also records the clip's name as
                    // ParentRelationId, and it is not listed among the clip-to-node annotations
                    // below.
                    _imageF.Category = -89;
                    var action = new CreateFigureAction(_imageF, m_design.Presentor.FigureContainer,
                        m_design.Presentor.SelectionService, -1);
                    actions.Add(action);

                    var rel = new OneToOneRelation(_imageF.UniqueName, _clipF.UniqueName);
                    rel.ParentRelationId = _clipF.UniqueName;
                    var action2 = new CreateOneToOneRelation(m_design.RelationContainer, rel);
                    actions.Add(action2);
                }

                // PartAssignment
                actions.Add(new CreatePartAssignmentAction(m_design, clipAssign));


                // Clip 그림
                CreateFigureOnLayerAction clipc
                    = new CreateFigureOnLayerAction(_clipF, othersLayer, m_design.Presentor.SelectionService);
                // The clip figure's creation step is placed after the text and image steps and
                // after the part assignment step.
                actions.Add(clipc);

                // Clip 과 Node 연결 정보
                OneToOneRelation clip2NodeRel = new OneToOneRelation(_clipF.UniqueName, _nodeF.UniqueName);

                // Each non-null text figure is recorded on the clip-to-node relation as an
                // annotation, while the image is not.
                if (_intTxtF != null)
                {
                    clip2NodeRel.AddAnnotation(_intTxtF.UniqueName);
                }
                if (_taldavexTxtF != null)
                {
                    clip2NodeRel.AddAnnotation(_taldavexTxtF.UniqueName);
                }
                if (_sectionATf != null)
                {
                    clip2NodeRel.AddAnnotation(_sectionATf.UniqueName);
                }
                if (_sectionBTf != null)
                {
                    clip2NodeRel.AddAnnotation(_sectionBTf.UniqueName);
                }
                if (_clipcodeTxtF != null)
                {
                    clip2NodeRel.AddAnnotation(_clipcodeTxtF.UniqueName);
                }

                actions.Add(new CreateOneToOneRelation(m_design.RelationContainer, clip2NodeRel));


                // When no Node topology matches the node figure's name, the clip is still drawn,
                // assigned and related to the node figure, but no fixing is added to the topology.
                if (node != null)
                {
                    AddFixingOnTopologyAction afotAct =
                        new AddFixingOnTopologyAction(node, new AssignmentInfo(_clipF.UniqueName, _clipF.Category));
                    actions.Add(afotAct);
                }

                // With only the internal-number text given, the list is: text creation,
                // text-to-clip relation, assignment, clip figure, clip-to-node relation, then the
                // fixing if the node was found.
                return actions;
            }
        }

        #endregion implemented abstract members of CompositeAction
    }
}
