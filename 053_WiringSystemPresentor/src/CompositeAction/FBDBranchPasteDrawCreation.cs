/*
 * Turns copied node, segment and material data into one ordered list of undoable actions that
 * pastes a branch into the target design. Reading ExecutionItems first queues each copied node
 * model with its first matching figure. It then walks each segment to queue its tube-info label,
 * its taping-material and taping-method figures with their relations and fixings, the segment
 * model, and the segment's node connections. All segment figures are queued last. Taping materials
 * are traced back through the copy design's figures and relations using the id map passed in, and
 * reading the property also changes figures and adds them to the view at once, outside the
 * returned actions.
 */
using GuiLabs.Undo;
using Lemonade;
using ZenbeNex;
using ZenbeNex.Command;
using ZenbeNex.Kernel;
using Lemonade.Core;
using Lemonade.Core.Action;
// using Lemonade.Document; (no file declares this namespace)
using Lemonade.Mathmatics;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
// using WiringSystem.Model.ConnectionCondition; (no file declares this namespace)
// using WiringSystem.Model.Harness; (no file declares this namespace)
using WiringSystem.Model.PartAssignments;
using WiringSystem.Model.Topology;
using WiringSystem.Presentor.Helper;
using WiringSystem.Presentor.SingleAction;

namespace WiringSystem.Presentor.CompositeAction
{
    /// <summary>
    /// All inputs are held by reference, and the action list is built only when ExecutionItems is
    /// read, so changes made to the lists before that read show up in the paste.
    /// </summary>
    public class FBDBranchPasteDrawCreation : CompositeAction
    {
        private List<Segment> m_copySegmentMList;
        private List<Node> m_copyNodeMList;
        private List<IFigure> m_copySegmentFList, m_copyNodeFList, m_segmentSubMatFList;
        /// <summary>
        /// Part-assignment models and their figures, keyed by ids on the copy side. These are
        /// reached directly through m_segProperty at the front location, and through the parent of
        /// a copy-design relation at other locations.
        /// </summary>
        private Dictionary<string, TubeAssignment> m_tappingMatMList;
        private Dictionary<string, IFigure> m_tappingMatFList;
        /// <summary>
        /// Ids of nodes that already got a point connection during the current read of
        /// ExecutionItems; the list is recreated on every read, so each read starts empty.
        /// </summary>
        private List<string> m_usingNodeChk;
        /// <summary>
        /// Maps annotation ids found on pasted segments to ids in the copy design; an annotation id
        /// that is not a key here gets no taping figure, method figure or part assignment.
        /// </summary>
        private Dictionary<string, string> m_segProperty;
        /// <summary>
        /// Design the data was copied from, used only to look up source figures and relations.
        /// </summary>
        private IHarnessDesign _copydesign;
        public FBDBranchPasteDrawCreation(IHarnessDesign copydesign,IHarnessDesign design, List<Segment> copySegmentMList, List<Node> copyNodeMList, List<IFigure> copySegmentFList, List<IFigure> copyNodeFList,Dictionary<string,string> segProperty , List<IFigure> segmentSubMatFList, Dictionary<string, TubeAssignment> tappingMatMList, Dictionary<string, IFigure> tappingMatFList)
            : base(design)
        {
            m_copySegmentMList = copySegmentMList;
            m_copyNodeMList = copyNodeMList;
            m_copySegmentFList = copySegmentFList;
            m_copyNodeFList = copyNodeFList;
            m_segmentSubMatFList = segmentSubMatFList;
            m_tappingMatMList = tappingMatMList;
            m_tappingMatFList = tappingMatFList;
            m_segProperty = segProperty;
            _copydesign = copydesign;
        }

        public override IEnumerable<AbstractAction> ExecutionItems
        {
            get
            {
                // Actions run in list order, so node models are queued before any segment action
                // that attaches to them.
                var result = new List<AbstractAction>();

                // 주석 레이어
                var tagLayer = m_design.GetLayer(HarnessLayerType.Annotation);
                var otherLayer = m_design.GetLayer(HarnessLayerType.Others);
                var segLayer = m_design.GetLayer(HarnessLayerType.Segment);
                var nodeLayer = m_design.GetLayer(HarnessLayerType.Node);
                var matLayer = m_design.GetLayer(HarnessLayerType.ExteriorMaterial);
                m_usingNodeChk = new List<string>();
                // Each node model is queued even when no figure carries its id; in that case no
                // figure action follows it.
                foreach (Node node in m_copyNodeMList)
                {
                    result.Add(new CreateTopologyModelAction(m_design, node));
                    foreach (IFigure nodeF in m_copyNodeFList)
                    {
                        // Only the first figure whose UniqueName equals the node id is used; the
                        // break ends the search, so later figures with the same name are left out.
                        if (node.Id == nodeF.UniqueName)//노드와 아이디가 같은걸로
                        {
                            nodeF.Category = (int)FigureCategory.Node;
                            // The figure is made visible in the view right away, before the
                            // returned action puts it on the node layer.
                            m_design.Presentor.View.AddVisibleFigure(nodeF, (int)HarnessLayerType.Node);
                            CreateFigureOnLayerAction createNodeF = new CreateFigureOnLayerAction(nodeF, nodeLayer, m_design.Presentor.SelectionService);
                            result.Add(createNodeF);
                            break;
                        }
                    }

                }
              
                foreach (Segment seg in m_copySegmentMList)
                {
                    // Tube info is looked up only at the front location, and only the first
                    // sub-material figure with that annotation id is queued, on the annotation
                    // layer, with a relation from that figure to the segment.
                    string tubeInfoAnnotationId = seg.PartProperties[(int)SegmentLocation.Front].VirtualLength.AnnotationId;
                    if (!string.IsNullOrEmpty(tubeInfoAnnotationId))
                    {
                        foreach (IFigure copyTubeInfoMat in m_segmentSubMatFList)
                        {
                            if (copyTubeInfoMat.UniqueName == tubeInfoAnnotationId)
                            {
                                CreateFigureOnLayerAction createTubeInfo = new CreateFigureOnLayerAction(copyTubeInfoMat, tagLayer, m_design.Presentor.SelectionService);
                                result.Add(createTubeInfo);
                                OneToOneRelation rel = new OneToOneRelation(copyTubeInfoMat.UniqueName, seg.Id, "");
                                CreateOneToOneRelation addTRel = new CreateOneToOneRelation(m_design.RelationContainer, rel);
                                result.Add(addTRel);
                                break;
                            }
                        }
                    }
                    // Each location of the segment is checked for a taping material, and locations
                    // with an empty annotation id are skipped; 원본TappingMatF starts as null again
                    // for every location.
                    for (int index = 0; index < (int)SegmentLocation.Count; index++)
                    {
                        PartProperty pp = seg.PartProperties[index];
                        string tappingMatAnnotationId = pp.TappingMaterial.AnnotationId;//테이핑
                        if (string.IsNullOrEmpty(tappingMatAnnotationId))
                            continue;
                        IFigure 원본TappingMatF = null;
                        // This new TubeAssignment is replaced before any use; a part assignment is
                        // queued only with a model taken from m_tappingMatMList.
                        TubeAssignment tappingMatM = new TubeAssignment();
                        // At the front, the annotation id maps straight to the source id. The
                        // material figure is taken from m_tappingMatFList under that id once the
                        // copy design still holds a figure with it, and the indexer throws if that
                        // key is missing.
                        if (index == (int)SegmentLocation.Front)
                        {
                            if (!string.IsNullOrEmpty(tappingMatAnnotationId))
                            {
                                if (m_segProperty.ContainsKey(tappingMatAnnotationId))
                                {
                                    string 원본Id = m_segProperty[tappingMatAnnotationId];
                                    IFigure 원본 = _copydesign.Presentor.FigureContainer.FindFigure(원본Id);
                                    if (원본 != null)
                                    {
                                        원본TappingMatF = m_tappingMatFList[원본Id];
                                        CreateFigureOnLayerAction act = new CreateFigureOnLayerAction(원본TappingMatF, matLayer, m_design.Presentor.SelectionService);
                                        result.Add(act);
                                        OneToOneRelation rel2 = new OneToOneRelation(원본TappingMatF.UniqueName, seg.Id, "");
                                        result.Add(new CreateOneToOneRelation(m_design.RelationContainer, rel2));
                                        if (seg != null)
                                        {
                                            AddFixingOnTopologyAction attachAction = new AddFixingOnTopologyAction(seg, new AssignmentInfo(원본TappingMatF.UniqueName, 원본TappingMatF.Category));
                                            result.Add(attachAction);
                                        }                                       
                                    }

                                    // The part assignment is queued whenever the model map has the
                                    // source id, whether or not a figure was found above.
                                    if (m_tappingMatMList.ContainsKey(원본Id))
                                    {
                                        tappingMatM = m_tappingMatMList[원본Id];
                                        result.Add(new CreatePartAssignmentAction(m_design, tappingMatM));
                                    }
                                }
                            }
                        }
                        else
                        {
                            //테이핑 생성
                            //테이핑선택하고 테이핑소재 테이핑방법 가져옴
                            foreach (IFigure 원본Mat in m_segmentSubMatFList)
                            {
                                if (원본Mat.UniqueName == tappingMatAnnotationId)
                                {
                                    TextFigure 원본TappingMaterial = 원본Mat as TextFigure;
                                    // Away from the front, the matching sub-material figure is the
                                    // taping-material label. The source material id is the
                                    // ParentRelationId of the copy design's one-to-one relation
                                    // stored under the mapped id, so that relation must exist
                                    // there.
                                    if (m_segProperty.ContainsKey(tappingMatAnnotationId))
                                    {
                                        string p원본Id = m_segProperty[tappingMatAnnotationId];
                                        string p원본TappingMatId = _copydesign.RelationContainer.OneToOneRelations[p원본Id].ParentRelationId;
                                        if (!string.IsNullOrEmpty(p원본TappingMatId))
                                        {
                                            if (m_tappingMatFList.ContainsKey(p원본TappingMatId))
                                            {
                                                원본TappingMatF = m_tappingMatFList[p원본TappingMatId];
                                                CreateFigureOnLayerAction act = new CreateFigureOnLayerAction(원본TappingMatF, matLayer, m_design.Presentor.SelectionService);
                                                result.Add(act);
                                                OneToOneRelation rel2 = new OneToOneRelation(원본TappingMatF.UniqueName, seg.Id, "");
                                                // The relation to the segment also carries the
                                                // label's name as an annotation when the label is a
                                                // TextFigure.
                                                if (!string.IsNullOrEmpty(원본TappingMatF.UniqueName))
                                                {
                                                    if (원본TappingMaterial != null)
                                                        rel2.AddAnnotation(원본TappingMaterial.UniqueName);
                                                }
                                                result.Add(new CreateOneToOneRelation(m_design.RelationContainer, rel2));
                                                if (seg != null)
                                                {
                                                    AddFixingOnTopologyAction attachAction = new AddFixingOnTopologyAction(seg, new AssignmentInfo(원본TappingMatF.UniqueName, 원본TappingMatF.Category));
                                                    result.Add(attachAction);
                                                }
                                            }

                                            if (m_tappingMatMList.ContainsKey(p원본TappingMatId))
                                            {
                                                tappingMatM = m_tappingMatMList[p원본TappingMatId];
                                                result.Add(new CreatePartAssignmentAction(m_design, tappingMatM));
                                            }                                           
                                        }
                                    }
                                    // The label is queued on the annotation layer only once a
                                    // material figure was found for this location, and it is
                                    // related to that material figure rather than to the segment.
                                    if (원본TappingMatF != null)
                                    {
                                        CreateFigureOnLayerAction SbcT1 = new CreateFigureOnLayerAction(원본TappingMaterial, tagLayer, m_design.Presentor.SelectionService);
                                        result.Add(SbcT1);
                                        OneToOneRelation rel = new OneToOneRelation(원본TappingMaterial.UniqueName, 원본TappingMatF.UniqueName, "");
                                        result.Add(new CreateOneToOneRelation(m_design.RelationContainer, rel));
                                    }
                                }
                                // The taping-method check runs for every figure in the list, not
                                // only for the material label; an empty method id skips straight
                                // to the next figure.
                                string tappingMethodAnnotationId = pp.TappingMethod.AnnotationId;
                                if (string.IsNullOrEmpty(tappingMethodAnnotationId))
                                    continue;
                                // When the method figure is found, it is queued on the material
                                // layer, related and fixed to the segment, and the break ends the
                                // search, so figures after it are not checked for the material
                                // label either.
                                if (원본Mat.UniqueName == tappingMethodAnnotationId)
                                {
                                    if (m_segProperty.ContainsKey(tappingMethodAnnotationId))
                                    {
                                        CreateFigureOnLayerAction act = new CreateFigureOnLayerAction(원본Mat, matLayer, m_design.Presentor.SelectionService);
                                        result.Add(act);
                                        OneToOneRelation rel2 = new OneToOneRelation(원본Mat.UniqueName, seg.Id, "");
                                        result.Add(new CreateOneToOneRelation(m_design.RelationContainer, rel2));
                                        if (seg != null)
                                        {
                                            AddFixingOnTopologyAction attachAction = new AddFixingOnTopologyAction(seg, new AssignmentInfo(원본Mat.UniqueName, 원본Mat.Category));
                                            result.Add(attachAction);
                                        }
                                    }
                                    break;
                                }
                            }
                        }
                    }
                    // The segment model is queued after all its material actions and before its
                    // node connections.
                    result.Add(new CreateTopologyModelAction(m_design, seg));
                    Node startNode = FindNodeM(seg, "start");
                    Node endNode = FindNodeM(seg, "end");
                    // A segment gets point connections only when neither end node was used by an
                    // earlier segment. For A (N1 to N2), B (N2 to N3) and C (N3 to N4) in that
                    // order, A attaches N1 and N2. B is skipped because N2 is used, and N3 stays
                    // unmarked, so C then attaches N3 and N4.
                    if (startNode == null || !m_usingNodeChk.Contains(startNode.Id))//같은 아이디의 노드면 다음 if문 스킵
                    {
                        if (endNode != null && m_usingNodeChk.Contains(endNode.Id))//같은 아이디의 노드면 다음 if문 스킵
                        {
                            continue;
                        }
                        if (startNode != null)
                        {
                            result.Add(new AddPointConnectionOnNodeAction(startNode, new SegmentAttachInfo(seg.Id, Position.Start)));
                            m_usingNodeChk.Add(startNode.Id);
                        }

                        if (endNode != null)
                        {
                            result.Add(new AddPointConnectionOnNodeAction(endNode, new SegmentAttachInfo(seg.Id, Position.End)));
                            m_usingNodeChk.Add(endNode.Id);
                        }
                    }
                }       
                // Segment figures are recolored dark gray, with the stroke style rebuilt from that
                // color and their current thickness, and made visible at once; their create
                // actions come after every model action.
                foreach (IFigure seg in m_copySegmentFList)
                {
                    seg.StrokeColor = Color.DarkGray;
                    seg.SetStrokeStyle(new PenStyle { Color = seg.StrokeColor, Width = seg.StrokeThickness });
                    seg.Category = (int)FigureCategory.Segment;
                    m_design.Presentor.View.AddVisibleFigure(seg, (int)HarnessLayerType.Segment);
                    CreateFigureOnLayerAction createSegF = new CreateFigureOnLayerAction(seg, segLayer, m_design.Presentor.SelectionService);
                    result.Add(createSegF);
                }    
                return result;
            }
        }
        /// <summary>
        /// NodeCreationInfo 를 생성한다. 
        /// node 와, circle을 만든다.
        /// </summary>
        /// <param name="item"></param>
        /// <returns></returns>
        private NodeCreationInfo CreateNodeCreationInfo(Pair<PointD, IFigure> item)
        {
            if (item.SecondItem != null)
            {
                return null;
            }

            NodeCreationInfo info = new NodeCreationInfo();
            double x = item.FirstItem.X;
            double y = item.FirstItem.Y;
            double radius = m_design.GetNodeRadius();
            info.Circle = new Circle(x, y, radius);
            info.Node = new Node();
            return info;
        }
        /// <summary>
        /// Linear search of the copied nodes for the segment's start or end node id. Any segmentLoc
        /// other than exactly "start" or "end", or an id not among the copied nodes, gives null.
        /// </summary>
        private Node FindNodeM(Segment segmentM, string segmentLoc)
        {
            foreach (Node nodeM in m_copyNodeMList)
            {
                if (segmentLoc == "start")
                {
                    if (nodeM.Id == segmentM.StartNodeId)
                    {
                        return nodeM;
                    }
                }
                else if (segmentLoc == "end")
                {
                    if (nodeM.Id == segmentM.EndNodeId)
                    {
                        return nodeM;
                    }
                }
            }
            return null;
        }
    }
}
