/*
 * Merges a selected node into a target node as one undoable composite, after first replaying the
 * geometry moves of the dragged figures. Every segment attached to the selected node is replaced
 * by a copy whose matching end names the target. The target node itself is replaced by a copy that
 * keeps its Id but gains those attachments and the selected node's fixings of four categories,
 * with their one-to-one relations re-parented. Segments and the target are never edited in place:
 * each old model is deleted and a modified copy with the same Id is created. Last, the selected
 * node's model and figure are deleted.
 */
using System;
using System.Collections.Generic;
using System.Linq;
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
	public class FBDNodeConnectionCreation : CompositeAction
	{
		/// <summary>
		/// Paired by index with m_copyFigureList; each pair becomes one ChangeGeometryAction.
		/// </summary>
		private List<IFigure> m_oriFigureList = new List<IFigure>();
		private List<IFigure> m_copyFigureList = new List<IFigure>();
		/// <summary>
		/// Node figure that absorbs the merge; when null, only the geometry steps are produced.
		/// </summary>
		private IFigure m_targetNodeF = null;
		/// <summary>
		/// Node figure merged away; its UniqueName is the key for its Node model and the value
		/// compared against segment ends.
		/// </summary>
		private IFigure m_selectNodeFigure = null;
		public FBDNodeConnectionCreation(IHarnessDesign design
										, List<IFigure> oriFigureList
										, List<IFigure> copyFigureList
										, IFigure targetNodeF
										, IFigure selNodeFigure)
			: base(design)
		{
			this.m_oriFigureList = oriFigureList;
			this.m_copyFigureList = copyFigureList;
			this.m_targetNodeF = targetNodeF;
			this.m_selectNodeFigure = selNodeFigure;

		}


		public override IEnumerable<GuiLabs.Undo.AbstractAction> ExecutionItems
		{
			get
			{
				List<AbstractAction> actions = new List<AbstractAction>();
				List<SegmentAttachInfo> segmentConnectedList = new List<SegmentAttachInfo>();
				List<AssignmentInfo> assignmentInfoList = new List<AssignmentInfo>();
				//기존 노드 위치 image파일로 들고있는곳을 ondo 기록에서 올바르게 실행되게 makeclone만듬
				if (m_oriFigureList.Count == m_copyFigureList.Count)
				{
					// Pairs are replayed only when both lists have the same length; otherwise no
					// geometry step is added, not even for the matching prefix.
					for (int i = 0; i < m_oriFigureList.Count; i++)
					{
						actions.Add(new ChangeGeometryAction(m_oriFigureList[i], m_copyFigureList[i]));
					}
				}
				if (m_targetNodeF != null)
				{
					string selNodeName = m_selectNodeFigure.UniqueName;
					Node selNodeModel = this.m_design.Document.Topologies.FindItem<Node>(selNodeName);
					if (selNodeModel != null)
					{
						// Both lists are copied out of the selected node. If it has no Node model,
						// they stay empty and no segment or assignment is moved.
						if (selNodeModel.ConnectedSegments.Count != 0)
						{
							segmentConnectedList.AddRange(selNodeModel.ConnectedSegments);
						}
						if (selNodeModel.Assignments != null)
						{
							assignmentInfoList.AddRange(selNodeModel.Assignments);
						}
					}
					string targetName = m_targetNodeF.UniqueName;
					Node targetNode = this.m_design.Document.Topologies.FindItem<Node>(targetName);
					// A target figure with no node model is not merged into; only the moves are kept.
					if (targetNode == null)
						return actions;
					// The copy's Id is set back to the original's, so the node created after the
					// loops takes the same key as the one deleted.
					Node targetNodeModel = targetNode.Copy() as Node;
					targetNodeModel.Id = targetNode.Id;
					if (targetNode != null)
					{
						// Each attachment is added to the target copy even when its segment model
						// is not found; only segments that are found get a replaced model.
						foreach (SegmentAttachInfo sai in segmentConnectedList)
						{
							Segment segModel = this.m_design.Document.Topologies.FindItem<Segment>(sai.SegmentId) as Segment;
							if (segModel != null)
							{
								Segment segModelClone = segModel.Copy() as Segment;
								segModelClone.Id = segModel.Id;
								// Example: with selected node N2, target N7 and a segment from N2
								// to N5, the copy runs from N7 to N5. The old segment is deleted
								// and the copy created under the same Id.
								if (segModel.StartNodeId == selNodeName)
								{
									segModelClone.StartNodeId = targetName;
								}
								else if (segModel.EndNodeId == selNodeName)
								{
									segModelClone.EndNodeId = targetName;
								}
								actions.Add(new DeleteTopologyModelAction(this.m_design, segModel));
								actions.Add(new CreateTopologyModelAction(this.m_design, segModelClone));
							}
							targetNodeModel.ConnectedSegments.Add(sai);
						}
						// Only the four categories tested below are carried to the target;
						// assignments of any other category are not moved.
						foreach (AssignmentInfo assignItem in assignmentInfoList)
						{
							// All four branches do the same. If a one-to-one relation is stored
							// under the assignment's Id, it is deleted, the assignment is removed
							// from the selected node, and the relation that ChangeParentId returns
							// for the target's Id is created. The assignment is then added to the
							// target copy whether or not a relation was found.
							if (assignItem.Category == -9998)
							{
								List<string> relationIdList = new List<string>();

								//to one의 경우 파츠의 id를 알아 두고 remove topology를 해야함.
								OneToOneRelation oneOneRelation = m_design.RelationContainer.OneToOneRelations.ContainsKey(assignItem.Id) ? m_design.RelationContainer.OneToOneRelations[assignItem.Id] as OneToOneRelation : null;
								if (oneOneRelation != null)
								{
									if (oneOneRelation != null)
									{
										actions.Add(new DeleteOneToOneRelation(m_design.RelationContainer, oneOneRelation));

										// The selected node loses this entry only when a relation
										// exists; without one, only the add on the target runs.
										RemoveFixingOnTopologyAction asAction = new RemoveFixingOnTopologyAction(selNodeModel, assignItem.Id);
										actions.Add(asAction);
									}
								}

								if (oneOneRelation != null)
								{
									// The delete comes earlier in the list, so when the steps run
									// the old relation is removed before the re-parented one is
									// added.
									OneToOneRelation relation = oneOneRelation.ChangeParentId(targetNodeModel.Id);
									actions.Add(new CreateOneToOneRelation(m_design.RelationContainer, relation));
								}

								// 부모쪽 파츠 서보 업데이트 : add Assoicate Part
								AddFixingOnTopologyAction asAction1 = new AddFixingOnTopologyAction(targetNodeModel, new AssignmentInfo(assignItem.Id, assignItem.Category));
								actions.Add(asAction1);
							}
							else if (assignItem.Category == -9997)
							{
								//to one의 경우 파츠의 id를 알아 두고 remove topology를 해야함.
								OneToOneRelation oneOneRelation = m_design.RelationContainer.OneToOneRelations.ContainsKey(assignItem.Id) ? m_design.RelationContainer.OneToOneRelations[assignItem.Id] as OneToOneRelation : null;
								if (oneOneRelation != null)
								{
									if (oneOneRelation != null)
									{
										actions.Add(new DeleteOneToOneRelation(m_design.RelationContainer, oneOneRelation));

										RemoveFixingOnTopologyAction asAction = new RemoveFixingOnTopologyAction(selNodeModel, assignItem.Id);
										actions.Add(asAction);
									}
								}

								if (oneOneRelation != null)
								{
									OneToOneRelation relation = oneOneRelation.ChangeParentId(targetNodeModel.Id);
									actions.Add(new CreateOneToOneRelation(m_design.RelationContainer, relation));
								}

								// 부모쪽 파츠 서보 업데이트 : add Assoicate Part
								AddFixingOnTopologyAction asAction1 = new AddFixingOnTopologyAction(targetNodeModel, new AssignmentInfo(assignItem.Id, assignItem.Category));
								actions.Add(asAction1);
							}
							else if (assignItem.Category == -9964)
							{
								//to one의 경우 파츠의 id를 알아 두고 remove topology를 해야함.
								OneToOneRelation oneOneRelation = m_design.RelationContainer.OneToOneRelations.ContainsKey(assignItem.Id) ? m_design.RelationContainer.OneToOneRelations[assignItem.Id] as OneToOneRelation : null;
								if (oneOneRelation != null)
								{
									if (oneOneRelation != null)
									{
										actions.Add(new DeleteOneToOneRelation(m_design.RelationContainer, oneOneRelation));

										RemoveFixingOnTopologyAction asAction = new RemoveFixingOnTopologyAction(selNodeModel, assignItem.Id);
										actions.Add(asAction);
									}
								}

								if (oneOneRelation != null)
								{
									OneToOneRelation relation = oneOneRelation.ChangeParentId(targetNodeModel.Id);
									actions.Add(new CreateOneToOneRelation(m_design.RelationContainer, relation));
								}

								// 부모쪽 파츠 서보 업데이트 : add Assoicate Part
								AddFixingOnTopologyAction asAction1 = new AddFixingOnTopologyAction(targetNodeModel, new AssignmentInfo(assignItem.Id, assignItem.Category));
								actions.Add(asAction1);

							}
							else if (assignItem.Category == -9978)
							{
								//to one의 경우 파츠의 id를 알아 두고 remove topology를 해야함.
								OneToOneRelation oneOneRelation = m_design.RelationContainer.OneToOneRelations.ContainsKey(assignItem.Id) ? m_design.RelationContainer.OneToOneRelations[assignItem.Id] as OneToOneRelation : null;
								// Category -9978 is the one FBDCrossTapeCreation gives cross
								// tapes, so tapes on the selected node follow the merge.
								if (oneOneRelation != null)
								{
									//fixing on topology relation이 항상 있는건 아니다.
									OneToOneRelation oneOneTopologyRelation = new OneToOneRelation(assignItem.Id, selNodeModel.Id, "");
									actions.Add(new DeleteOneToOneRelation(m_design.RelationContainer, oneOneRelation));

									RemoveFixingOnTopologyAction asAction = new RemoveFixingOnTopologyAction(selNodeModel, assignItem.Id);
									actions.Add(asAction);
								}

								if (oneOneRelation != null)
								{
									OneToOneRelation relation = oneOneRelation.ChangeParentId(targetNodeModel.Id);
									actions.Add(new CreateOneToOneRelation(m_design.RelationContainer, relation));
								}

								// 부모쪽 파츠 서보 업데이트 : add Assoicate Part
								AddFixingOnTopologyAction asAction1 = new AddFixingOnTopologyAction(targetNodeModel, new AssignmentInfo(assignItem.Id, assignItem.Category));
								actions.Add(asAction1);
							}
						}
					}

					// delete이후에 create action으로 전체 relation으로 전체가 활성화 되지 않기 때문에 topology action이후 relation을 연결한다.
					actions.Add(new DeleteTopologyModelAction(this.m_design, targetNode));
					actions.Add(new CreateTopologyModelAction(this.m_design, targetNodeModel));


					ILayer layer = AppHelper.GetLayer(this.m_design, HarnessLayerType.Node);

					// The selected node's model and its figure on the Node layer go last, after
					// everything attached to them has been moved.
					actions.Add(new DeleteTopologyModelAction(m_design, selNodeModel));
					actions.Add(new DeleteFigureOnLayerAction(m_selectNodeFigure, layer, m_design.Presentor.SelectionService));
				}
				// Without a target figure, only the geometry steps, if any, are returned.
				return actions;
			}
		}

	}
}
