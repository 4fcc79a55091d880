/*
 * Builds the list of undoable actions that re-attach a selected item to a different parent figure,
 * updating both its one-to-one relation and the topology fixings. ExecutionItems starts an empty
 * list and has ChangeRelation fill it. For terminals, connectors, tube assignments and materials,
 * the item is detached from its old node, attached to the chosen node, and its figure and child
 * figures are moved by the offset between the two parent figures. For tubes, the current placement
 * is deleted, the old segment's line type is restored, and a renamed copy is pasted onto the
 * target segment through PartAdditionOnTube. A connector's stroke colour is set directly on its
 * figure while the list is built, not through a queued action.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using ZenbeNex;
using Lemonade.Core;
using ZenbeNex.Kernel;
using GuiLabs.Undo;
using ZenbeNex.Command;
using Lemonade.Mathmatics;
using Lemonade.Core.Action;
using WiringSystem.Model;
using WiringSystem.Model.PartAssignments;
using WiringSystem.Model.Topology;
using WiringSystem.Presentor.SingleAction;
using WiringSystem.Presentor.Helper;
// using Lemonade.Utility; (no file declares this namespace)
using WiringSystem.Presentor.CompositeAction.DeleteAction;
using DevExpress.XtraEditors;
using WiringSystem.Model.Parts;
using Tube = WiringSystem.Model.Parts.Tube;

namespace WiringSystem.Presentor.CompositeAction
{
    /// <summary>
    /// 동일한 ParentFigure를 가진 Figure끼리 연관관계 변경 (부속품 ON 라인)
    /// </summary>
    public class ChangeRelationForFigure<T> :CompositeAction where T : BaseItem
    {
        /// <summary>
        /// Set once in the constructor. The parent figure's UniqueName is the key for finding the
        /// target Node, and the selected figure's UniqueName is the key for its current relation.
        /// </summary>
        private readonly string m_SelItmId;
        private readonly IFigure m_ParentFigure;
        private readonly IFigure m_SelFigure;
        private readonly ItemCategory m_SelItemCategory;
    
        public ChangeRelationForFigure(IHarnessDesign Design,  IFigure ParentFigure, IFigure SelFigure,string SelItemId, ItemCategory SelItemCategory)
            : base(Design)
        {
            m_SelItmId = SelItemId;
            m_ParentFigure = ParentFigure;
            m_SelFigure = SelFigure;
            m_SelItemCategory = SelItemCategory;
        }

        public override IEnumerable<AbstractAction> ExecutionItems
        {
            get
            {
                // A new list is built on every read, so each read of ExecutionItems inspects the
                // design again and returns fresh action objects.
                var actions = new List<AbstractAction>();

                ChangeRelation(actions);               
                
                return actions;
            }
        }

        /// <summary>
        /// 다른 부속품에서 해당 라인의 부속품으로 포지션 변경 시 관계, 토폴로지 정보에 대한 변경 액션
        /// </summary>
        /// <param name="actions"></param>
        private void ChangeRelation(List<AbstractAction> actions)
        {
            IRelationContainer relationContainer = m_design.RelationContainer;

            // The target parent is looked up as a topology Node, so for connectors it must be a
            // node of the topology.
            WiringSystem.Model.Topology.Node parentNode = m_design.Document.Topologies.FindItem<WiringSystem.Model.Topology.Node>(m_ParentFigure.UniqueName);

            if (m_SelItemCategory == ItemCategory.ConnectorAssignment)
            {
                // A connector may only go on a node with exactly one connected segment, which is
                // an end node of a line. Otherwise a message is shown and nothing is queued, so
                // ExecutionItems returns an empty list.
                if (!(parentNode.ConnectedSegments.Count == 1))
                {
                    XtraMessageBox.Show("해당 Node에는 커넥터를 연결 할 수 없습니다.  \n 처음 또는 끝 Node에 연결하세요.");
                    return;
                }
            }




            // The current relation is read before any action runs. Its ParentRelationId gives the
            // old parent used further down for the fixing removal and for the move offset.
            var currentRelation = m_design.RelationContainer.OneToOneRelations[m_SelFigure.UniqueName];

            //기존 관계 삭제 - 부속품이 부모로 관계 되있는 곳(커넥터)
            actions.Add(new DeleteOneToOneRelation(relationContainer, currentRelation));

            switch (m_SelItemCategory)
            {
                case ItemCategory.Terminal:
                case ItemCategory.ConnectorAssignment:
                case ItemCategory.TubeAssignment:
                case ItemCategory.Material:
                    {
                        //기존 토폴로지 삭제
                        var oldParentNode = m_design.Document.Topologies.FindItem<WiringSystem.Model.Topology.Node>(currentRelation.ParentRelationId);
                        if (oldParentNode != null)
                        {
                            actions.Add(new RemoveFixingOnTopologyAction(oldParentNode, m_SelItmId));
                        }
                        var relation = new OneToOneRelation(m_SelItmId);
                        relation.ParentRelationId = parentNode.Id;

                        actions.Add(new CreateOneToOneRelation(relationContainer, relation));
                        
                        // The assignment is looked up by id together with the category number, so
                        // the same id under another category would not match.
                        var assignInfo = m_design.Document.PartAssignments.FindItem(m_SelItmId, (int)m_SelItemCategory);

                        if (m_SelItemCategory == ItemCategory.ConnectorAssignment)
                        {
                            // Connector colouring is skipped for MFG designs. Elsewhere,
                            // changeFigureColor recolours the figure as soon as this list is
                            // built.
                            if (m_design.Category != (DesignCategory.MFG).ToString())
                            {
                                var conn = assignInfo as ConnectorAssignment;
                                changeFigureColor(m_SelFigure, conn);
                            }
                        }

                        //새 토폴로지 추가
                        actions.Add(new AddFixingOnTopologyAction(parentNode, new AssignmentInfo(m_SelItmId, m_SelFigure.Category, assignInfo)));
                        var parentFigure = m_design.Presentor.FigureContainer.FindFigure(currentRelation.ParentRelationId);
                        var selectedParentFigure = m_design.Presentor.FigureContainer.FindFigure(m_ParentFigure.UniqueName);

                        // 포지션 변경한 부모 노드와 현제 부모 노드의 이동 벡터
                        if (parentFigure != null && selectedParentFigure != null)
                        {
                            // The offset is the new parent's centre minus the old parent's centre.
                            // For example, an old centre of (10, 20) and a new one of (40, 5) give
                            // (30, -15), so every moved figure keeps its position relative to its
                            // parent.
                            var moveVector = new Vector2D(
                              selectedParentFigure.FitBox.CenterX - parentFigure.FitBox.CenterX,
                              selectedParentFigure.FitBox.CenterY - parentFigure.FitBox.CenterY);

                            // Figures whose parent is the selected figure are moved along with it.
                            // If either parent figure is missing, no move is queued.
                            var figures = FindHelper.GetChildFigureListByParentId(this.m_design, m_SelFigure.UniqueName);
                            // 선택된 피겨도 함께 이동
                            figures.Add(m_SelFigure);

                            actions.AddRange(figures.Select(figure => new MoveAction(figure, moveVector)));
                        }
                        //관계에 레벨링 정보 추가
                        relation.AddAnnotations(new List<string>(currentRelation.AnnotationTextIds));
                        break;
                    }
                case ItemCategory.Tube:
                    {
                        var assignInfo = m_design.Document.PartAssignments.FindItem(m_SelItmId, (int)m_SelItemCategory) ;
                        var layer = AppHelper.GetLayer(m_design, HarnessLayerType.Others);

                        // The tube's current placement is removed with the generic deletion for a
                        // TubeAssignment on a Segment, on the Others layer.
                        var tubeRelationDeletion = new HarnessItemDeletion<TubeAssignment, Segment>(m_design, layer, m_SelItmId);

                        actions.AddRange(tubeRelationDeletion.ExecutionItems);
                        // The relation container is read while the list is still being built, so
                        // the tube's relation still names the segment it sits on.
                        SegmentRestorationActions(m_SelItmId, actions);

                        var copyTubeFigure = m_SelFigure.Copy();
                        var tubeModel = (TubeAssignment)assignInfo;

                        // #열수축튜브 길이 40-A
                        var fixingTypes = tubeModel.TappingTypeCode + tubeModel.TappingMethodCode == "" ? "" : "-" + tubeModel.TappingTypeCode + tubeModel.TappingMethodCode;

                        // The label parts are, in order: width, "%" when clamped before or "x"
                        // otherwise, length, option expression text, fixing suffix, and a star
                        // when NotCombine is set.
                        var tubeTextLists = new List<string> { tubeModel.Width.ToString(), tubeModel.IsBeforeClampping ? "%" : "x", tubeModel.Length.ToString(), tubeModel.OptionExpression.Content, fixingTypes, tubeModel.NotCombine ? "★" : "" };

                        PasteTubeOnSegment(m_ParentFigure, copyTubeFigure, (TubeAssignment)assignInfo, tubeTextLists, actions);
                        break;
                    }
            }
        }
        private void PasteTubeOnSegment(IFigure segmentFigure, IFigure copyTubeFigure, TubeAssignment tubeModel, List<string> textList, List<AbstractAction> actions)
        {
            var tubeAssignList = m_design.Document.PartAssignments.GetItems<TubeAssignment>();
            // The new name counts the existing tube assignments plus one. With three existing
            // tubes, the new one is "Tube_4".
            var tubeModelCnt = tubeAssignList.Count + 1;
            var newTubeAssignModel = new TubeAssignment
                           {
                               Name = "Tube_" + tubeModelCnt,
                               Alias = tubeModel.Alias,
                               OptionExpression = tubeModel.OptionExpression,
                               Width = tubeModel.Width,
                               Length = tubeModel.Length,
                               TappingTypeCode = tubeModel.TappingTypeCode,
                               TappingMethodCode = tubeModel.TappingMethodCode,
                               notRoundDown = tubeModel.notRoundDown,
                               IsBeforeClampping = tubeModel.IsBeforeClampping,
                               NotCombine = tubeModel.NotCombine
                           };
            var partAddiInfo = new PartAdditionInfo
                                   {
                                       OwnerId = segmentFigure.UniqueName,
                                       AssignmentItem = newTubeAssignModel,
                                       AssignmentFigure = copyTubeFigure
                                   };
            // The copied figure gets a new GUID as its UniqueName so that it does not share the
            // original figure's identifier.
            partAddiInfo.AssignmentFigure.UniqueName = Guid.NewGuid().ToString();

            var ownerLine = AppHelper.GetLineSegment(segmentFigure);
            var eulerRadian = AppHelper.GetRotationAngleOnSegment(ownerLine);
            var partList = HarnessAppSettings.PartDB.Parts<Tube>();
            // The line type comes from the first catalogue tube with a matching alias. If no tube
            // matches, FirstOrDefault yields zero.
            var lineType = partList.Where(tube => tube.Alias == newTubeAssignModel.Alias).Select(tube => tube.LineType).FirstOrDefault();
            var action = new PartAdditionOnTube<Segment>(m_design, partAddiInfo, textList, segmentFigure, eulerRadian, lineType, new PointD());
            actions.AddRange(action.ExecutionItems);
        }

        private void SegmentRestorationActions(string tubeId, List<AbstractAction> actions)
        {
            IRelationContainer relationContainer = m_design.RelationContainer;
            ILayer segmentLayer = AppHelper.GetLayer(m_design, HarnessLayerType.Segment);
            // If the tube has no relation, the id stays empty, and when the segment lookup finds
            // nothing, no restoration is queued.
            string segmentId = "";
            if (relationContainer.OneToOneRelations.ContainsKey(tubeId))
            {
                IOneToOneRelation tubeOneTOner = relationContainer.OneToOneRelations[tubeId];
                segmentId = tubeOneTOner.ParentRelationId;
            }
            Segment segment = m_design.Document.Topologies.FindItem<Segment>(segmentId);
            
            if(segment==null)
                return;

            // The restored line type defaults to 1. Only the first other tube on the segment is
            // examined, because of the outer break. Its type is used only when the first catalogue
            // entry with that alias has a LineType of at least 1. For example, another tube whose
            // catalogue LineType is 3 gives 3, and no other tube gives 1.
            int linetype = 1;
            foreach (AssignmentInfo releaseInfo in segment.Assignments.Where(ass => ass.Id != tubeId && ass.Category == (int)ItemCategory.Tube))
            {
                var tubealias = m_design.Document.PartAssignments.FindItem<TubeAssignment>(releaseInfo.Id).Alias;
                var partList = HarnessAppSettings.PartDB.Parts<WiringSystem.Model.Parts.Tube>();
                foreach (var tube in partList.Where(tube => tube.Alias == tubealias).Where(tube => linetype <= tube.LineType))
                {
                    linetype = tube.LineType;
                    break;
                }
                break;
            }
            var segmentFigure = segmentLayer.FindFigure(segmentId);
            var restorationAction = new SegmentRestoration(m_design, segmentFigure, linetype);
            actions.AddRange(restorationAction.ExecutionItems);
        }


        private void changeFigureColor(IFigure connFigure, ConnectorAssignment conn)
        {

            // The colour is chosen by the first condition that holds: red for a virtual connector,
            // green (0, 176, 80) for one before crimp, light blue (155, 194, 230) when the
            // internal number contains "[", and blue otherwise.
            var color = conn.IsVirtual ? Color.Red : conn.IsBeforeCrimp ? Color.FromArgb(0, 176, 80) : conn.InternalNumber.Contains("[") ? Color.FromArgb(155, 194, 230) : Color.Blue;

            // The connector figure is cast to CompoundFigure. Every member except the slot-tagged
            // figures gets the new stroke colour.
            foreach (IFigure figure in ((CompoundFigure)connFigure).Figures)
            {
                if (figure.Tag != null && (figure.Tag).Equals(HarnessTags.Slot))
                {
                    continue;
                }
                figure.StrokeColor = color;
            }
        }       
    }
}
