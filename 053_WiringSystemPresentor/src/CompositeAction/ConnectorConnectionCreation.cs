/*
 * Builds the list of undoable actions that attaches connector wire figures to the node found from
 * a given node figure. For each wire that has a one-to-one relation, the old relation is replaced
 * by one whose parent is that node. The node assignment maps are edited on copies: the wire is
 * removed from its former parent node and added to the target node. The original nodes are then
 * deleted and their edited copies created under the same Ids. Finally each wire and its child
 * figures are moved by the offset to its matching copied figure.
 */
using System;
using System.Collections.Generic;
using GuiLabs.Undo;
using Lemonade.Core;
using Lemonade.Core.Action;
using WiringSystem.Model.Topology;
using ZenbeNex;
using WiringSystem.Model;
using WiringSystem.Presentor.Helper;
using WiringSystem.Model.PartAssignments;
using WiringSystem.Presentor.SingleAction;
using ZenbeNex.Command;
using Lemonade.Mathmatics;
// using Lemonade.Utility.Pair; (no file declares this namespace)

namespace WiringSystem.Presentor.CompositeAction
{
	/// <summary>
	/// 连接器连线的的创建对象
	/// </summary>
	public class ConnectorConnectionCreation : CompositeAction
	{
        /// <summary>
        /// Wire figures whose relations and assignments are reassigned and which are moved.
        /// </summary>
        private List<IFigure> _connFigureList;
        /// <summary>
        /// Copied figures matched by index to _connFigureList; only their box centres are read, as
        /// move targets.
        /// </summary>
        private List<IFigure> _copyConnFigureList;
        /// <summary>
        /// Figure whose UniqueName is used to look up the target Node.
        /// </summary>
        private IFigure _closestNodeF;
		/// <summary>
        /// ConnectorConnectionCreation类构造函数
		/// </summary>
		/// <param name="design">HarnessDesign</param>
		/// <param name="compFList">连线客户端</param>
		/// <param name="copyCompFList">copy后的连线对象</param>
        /// <param name="nodeF">连线Node</param>
        public ConnectorConnectionCreation(IHarnessDesign design, List<IFigure> compFList, List<IFigure> copyCompFList, IFigure nodeF)
			: base(design)
			{
                this._connFigureList = compFList;
                this._copyConnFigureList = copyCompFList;
                this._closestNodeF = nodeF;//所属的node
			}
		/// <summary>
        /// 执行连接器连线创建，取得操作的List对象集合
		/// </summary>
		public override IEnumerable<AbstractAction> ExecutionItems
		{
			get
			{
                List<AbstractAction> lstAction = new List<AbstractAction>();
                // Keyed by wire UniqueName; each entry's ParentRelationId names the node the wire
                // belongs to now, and its annotation ids are carried over to the new relation.
                IDictionary<string, IOneToOneRelation> o2 = this.m_design.RelationContainer.OneToOneRelations;        

                var layer = AppHelper.GetLayer(m_design, HarnessLayerType.Others);

                //存储编制数据用的变量
                var nodes = this.m_design.Document.Topologies.GetItems<Node>();

                // Edited copies of nodes keyed by node Id; every assignment change goes to these
                // copies, so several wires touching the same node share one copy.
                Dictionary<string, Node> nodesDic = new Dictionary<string, Node>();
                // Original nodes keyed by the same Ids as nodesDic; an entry is only added
                // together with a new nodesDic entry, so neither Add meets a duplicate key.
                Dictionary<string, Node> relatedNodes = new Dictionary<string, Node>();

                // When no target node is found, null is returned rather than an empty list.
                Node srcNode = this.m_design.Document.Topologies.FindItem<Node>(_closestNodeF.UniqueName);
                if (srcNode == null)
                {
                    return null;
                }

                foreach (var connFigure in this._connFigureList)
                {
                    // Wires without a relation get no relation or assignment change, but the move
                    // loop below still moves them.
                    if (!o2.ContainsKey(connFigure.UniqueName))
                        continue;
                    String parentId = o2[connFigure.UniqueName].ParentRelationId;

                    if (o2.ContainsKey(connFigure.UniqueName))
                    {
                        //Delete已有的
                        DeleteOneToOneRelation ffd = new DeleteOneToOneRelation(this.m_design.RelationContainer, o2[connFigure.UniqueName]);
                        lstAction.Add(ffd);
                    }

                    // The new relation keeps the wire name as child and uses the target node as
                    // parent; the delete is queued first, so the old and new relations for this
                    // key never exist together.
                    OneToOneRelation oneToOneRelation = new OneToOneRelation(connFigure.UniqueName, srcNode.Id, "");
                    oneToOneRelation.AddAnnotations(o2[connFigure.UniqueName].AnnotationTextIds);
                    CreateOneToOneRelation anno2ConnAction = new CreateOneToOneRelation(this.m_design.RelationContainer, oneToOneRelation);
                    lstAction.Add(anno2ConnAction);

                    //以下代码为编制线flatten代码
                    if (string.IsNullOrEmpty(parentId))
                    {
                        AssignmentInfo assInfo = new AssignmentInfo();
                        assInfo.Id = connFigure.UniqueName;                       
                        assInfo.Category = -9998;

                        if (!srcNode.AssignmentMap.ContainsKey(connFigure.UniqueName))
                        {                           
                            Node relatedNode;
                            // If an earlier wire already created a copy of the target, the
                            // assignment is added to that copy; the copy's own map is checked
                            // because a repeated wire name may already have put it there.
                            if (nodesDic.ContainsKey(srcNode.Id))
                            {
                                relatedNode = nodesDic[srcNode.Id];
                                if (!relatedNode.AssignmentMap.ContainsKey(connFigure.UniqueName))
                                {
                                    relatedNode.AssignmentMap.Add(connFigure.UniqueName, assInfo);
                                    nodesDic[relatedNode.Id] = relatedNode;
                                }
                            }
                            else
                            {
                                // First change to the target: copy it, add the assignment and keep
                                // the original Id, so the created copy takes the place of the
                                // deleted original.
                                Node nextSrc = srcNode.Copy() as Node;
                                nextSrc.AssignmentMap.Add(connFigure.UniqueName, assInfo);
                                nextSrc.Id = srcNode.Id;
                                if (!nodesDic.ContainsKey(nextSrc.Id))
                                {
                                    relatedNodes.Add(srcNode.Id, srcNode);
                                    nodesDic.Add(nextSrc.Id, nextSrc);
                                }
                            }
                        }
                    }
                    else
                    {
                        // The wire already belongs to the target, so assignments stay as they are,
                        // but the relation replacement queued above still runs.
                        if (srcNode.Id.Equals(parentId))
                        {
                            continue;
                        }
                        Node tmpNode = null;
                        Node currNode;
                        AssignmentInfo assInfo1;
                        // A parent Id that matches no node skips the assignment move for this
                        // wire.
                        tmpNode = this.m_design.Document.Topologies.FindItem<Node>(parentId);
                        if (tmpNode == null)
                            continue;
                        // On the parent's first change its copy drops the wire's assignment and
                        // the original is queued for deletion; later wires edit the existing copy.
                        if (!nodesDic.ContainsKey(tmpNode.Id))
                        {
                            Node nextTmp = tmpNode.Copy() as Node;
                            nextTmp.Id = tmpNode.Id;
                            nextTmp.RemoveAssignment(connFigure.UniqueName);
                            relatedNodes.Add(tmpNode.Id, tmpNode);
                            nodesDic.Add(nextTmp.Id, nextTmp);
                        }
                        else
                        {
                            currNode = nodesDic[tmpNode.Id];
                            if (currNode.AssignmentMap.ContainsKey(connFigure.UniqueName))
                            {
                                currNode.RemoveAssignment(connFigure.UniqueName);
                                nodesDic[currNode.Id] = currNode;
                            }
                        }

                        assInfo1 = new AssignmentInfo();
                        assInfo1.Id = connFigure.UniqueName;
                        
                        assInfo1.Category = -9998;

                        // The same add-to-target steps as the empty-parent branch, using the same
                        // category value.
                        if (!srcNode.AssignmentMap.ContainsKey(connFigure.UniqueName))
                        {
                            //存在
                            if (nodesDic.ContainsKey(srcNode.Id))
                            {
                                currNode = nodesDic[srcNode.Id];
                                if (!currNode.AssignmentMap.ContainsKey(connFigure.UniqueName))
                                {
                                    currNode.AssignmentMap.Add(connFigure.UniqueName, assInfo1);
                                    nodesDic[currNode.Id] = currNode;
                                }
                            }
                            else//不存在
                            {
                                Node nextSrc = srcNode.Copy() as Node;
                                nextSrc.AssignmentMap.Add(connFigure.UniqueName, assInfo1);
                                nextSrc.Id = srcNode.Id;
                                if (!nodesDic.ContainsKey(nextSrc.Id))
                                {
                                    relatedNodes.Add(srcNode.Id, srcNode);
                                    nodesDic.Add(nextSrc.Id, nextSrc);
                                }
                            }
                        }
                    }
                }

                // Deletes are queued before creates, so each original Node is removed before its
                // copy with the same Id is added.
                foreach (var deleteNode in relatedNodes)
                {
                    lstAction.Add(new DeleteTopologyModelAction(m_design, deleteNode.Value));
                }

                foreach (var createNode in nodesDic)
                {
                    lstAction.Add(new CreateTopologyModelAction(m_design, createNode.Value));
                }

                // Example: original centre (10, 20) and copy centre (15, 18) give vector (5, -2);
                // the wire and every child figure found by its UniqueName move by that amount.
                // _copyConnFigureList needs at least as many entries as _connFigureList.
                for (int m = 0; m < _connFigureList.Count; m++)
                {
                    //动过的原线对象与生成的复制原线对象向量
                    Vector2D vector = new Vector2D((this._copyConnFigureList[m].FitBox.CenterX - this._connFigureList[m].FitBox.CenterX), (this._copyConnFigureList[m].FitBox.CenterY - this._connFigureList[m].FitBox.CenterY));

                    lstAction.Add(new MoveAction(_connFigureList[m], vector));
                    //取得该IFigure标注信息

                    List<IFigure> figureList = FindHelper.GetChildFigureListByParentId(m_design, _connFigureList[m].UniqueName);

                    foreach (IFigure mimoFigure in figureList)
                    {
                        lstAction.Add(new MoveAction(mimoFigure, vector));
                    }                  
                }
                // The resulting order is relation delete/create pairs, node deletes, node creates,
                // then moves.
                return lstAction;
			}
		}
	}
}
