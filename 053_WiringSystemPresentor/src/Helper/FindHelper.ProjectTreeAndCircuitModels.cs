/*
 * Static helpers on the partial FindHelper class that do several separate jobs: measuring the
 * distance between two strip-split joints along the harness topology, handling keys on a
 * DevExpress project tree, loading DWG or DXF files as figures, filling a route ListView from
 * circuit pairs, gathering child figures through one-to-one relations, copying a design, and
 * looking up circuits by name. Most methods read an IHarnessDesign through its Document
 * collections (Topologies, Connectivities), its RelationContainer and the layers returned by
 * AppHelper.GetLayer. The child-figure collectors follow ParentRelationId links recursively and
 * use List.Contains so each figure is added only once. The methods are static and keep no state
 * between calls.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
 
using WW.Cad.IO;
using DevExpress.XtraEditors;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Nodes;
using ZenbeNex;
using ZenbeNex.IO;
using Lemonade.Core;
// using Lemonade.Geometry; (no file declares this namespace)
using WiringSystem.Model;
using WiringSystem.Model.PartAssignments;
using WiringSystem.Model.Topology;
using WiringSystem.Presentor.Gui;
using WiringSystem.Presentor.Management;
using DevExpress.Utils;
// using Lemonade.Relation; (no file declares this namespace)
using WiringSystem.Model.Connectivity;

namespace WiringSystem.Presentor.Helper
{
    public partial class FindHelper
    {

        #region find joint interval

        /// <summary>
        /// Each joint lies on the segment whose two end nodes are its Left and Right HeadNodeId,
        /// and each JointInfo Length is the distance from the joint to that head node. The result
        /// uses one of three cases: both joints on the same segment, segments that share a node, or
        /// a path search through the segments in between. It returns -1 when either joint has no
        /// matching segment.
        /// </summary>
        public static double GetLengthJointToJoint(IHarnessDesign design, StripSplitJointAssignment joint1,StripSplitJointAssignment joint2)
        {
            // These four nodes are only used when the joints lie on different segments, where
            // their Ids are compared to find a shared node and a path start.
            Node joint1LeftNode = design.Document.Topologies.FindItem<Node>(joint1.LeftJointInfo.HeadNodeId);
            Node joint1RightNode = design.Document.Topologies.FindItem<Node>(joint1.RightJointInfo.HeadNodeId);
            Node joint2LeftNode = design.Document.Topologies.FindItem<Node>(joint2.LeftJointInfo.HeadNodeId);
            Node joint2RightNode = design.Document.Topologies.FindItem<Node>(joint2.RightJointInfo.HeadNodeId);
            Segment joint1Segment = null;
            Segment joint2Segment = null;
            IList<Segment> Segments = design.Document.Topologies.GetItems<Segment>();
            // A segment matches a joint when its end node ids equal the joint's left and right
            // head ids, in either direction. Every segment is checked, so if several match, the
            // last one wins.
            foreach (Segment s in Segments)
            {
                if (joint1.LeftJointInfo.HeadNodeId == s.StartNodeId && joint1.RightJointInfo.HeadNodeId == s.EndNodeId)
                {
                    joint1Segment = s;
                }
                else if (joint1.LeftJointInfo.HeadNodeId == s.EndNodeId && joint1.RightJointInfo.HeadNodeId == s.StartNodeId)
                {
                    joint1Segment = s;
                }
                if (joint2.LeftJointInfo.HeadNodeId == s.StartNodeId && joint2.RightJointInfo.HeadNodeId == s.EndNodeId)
                {
                    joint2Segment = s;
                }
                else if (joint2.LeftJointInfo.HeadNodeId == s.EndNodeId && joint2.RightJointInfo.HeadNodeId == s.StartNodeId)
                {
                    joint2Segment = s;
                }
            }
            // -1 marks a joint with no segment, so callers must check for it before using the
            // value as a length.
            if (joint1Segment == null || joint2Segment == null)
                return -1;
            //segment가 같으면 최단거리
            else if (joint1Segment == joint2Segment)
            {
                // On a shared segment lengths measured from the same end are compared, so their
                // difference is the gap: left lengths 200 and 50 give 150.
                if (joint1.LeftJointInfo.HeadNodeId == joint2.LeftJointInfo.HeadNodeId)
                    return Math.Abs(joint1.LeftJointInfo.Length.Component - joint2.LeftJointInfo.Length.Component);
                // When the left heads differ on a shared segment, joint2's right head must be
                // joint1's left head, so joint2's right length is measured from the same end. For
                // example, left 200 against right 30 gives 170.
                return Math.Abs(joint1.LeftJointInfo.Length.Component - joint2.RightJointInfo.Length.Component);
            }
            else
            {
                //same Node라면 segment를 더해준다
                if (joint1LeftNode.Id == joint2LeftNode.Id)
                {
                    // The segments meet at a node, so the distance is the sum of each joint's
                    // length to that node, for example 120 + 80 = 200. The four pairings are
                    // tested in order and the first match returns.
                    return joint1.LeftJointInfo.Length.Component + joint2.LeftJointInfo.Length.Component;
                }
                else if (joint1LeftNode.Id == joint2RightNode.Id)
                {
                    return joint1.LeftJointInfo.Length.Component + joint2.RightJointInfo.Length.Component;
                }
                else if (joint1RightNode.Id == joint2LeftNode.Id)
                {
                    return joint1.RightJointInfo.Length.Component + joint2.LeftJointInfo.Length.Component;
                }
                else if (joint1RightNode.Id == joint2RightNode.Id)
                {
                    return joint1.RightJointInfo.Length.Component + joint2.RightJointInfo.Length.Component;
                }
                else
                {
                    //path search 로직을 적용시킬때, 자기자신이 포인트가 된 joint node를 벗어난 segment들의 길이를 더해준다

                    IList<IList> pathFinderResult = PathFinder.FindPath(joint1LeftNode, joint2LeftNode, design);

                    // PathFinder.FindPath starts from joint1's left node and ends at joint2's left
                    // node. Element 0 of its result holds segment ids and element 1 holds node
                    // ids, and both are read as object arrays.
                    List<Segment> pathResultSegmentArray = new List<Segment>();
                    List<Node> pathResultNodeArray = new List<Node>();

                    // If no path comes back, both lists stay empty, no node is found in them
                    // below, and the result is just joint1's right length plus joint2's right
                    // length.
                    if (pathFinderResult != null)
                    {
                        // The joints' own segments are skipped because only part of each one lies
                        // on the route, and that part is added from the joint lengths instead.
                        foreach (object sId in (object[])pathFinderResult[0])
                        {
                            Segment seg = design.Document.Topologies.FindItem<Segment>((string)sId);
                            //자기자신 joint의 seg는 제외한다
                            if (seg.Id == joint1Segment.Id || seg.Id == joint2Segment.Id ) continue;
                            pathResultSegmentArray.Add(seg);
                        }
                        // Only path nodes that touch a kept segment are recorded. These are the
                        // points where the route leaves each joint's segment, and they decide
                        // which joint length is added below.
                        foreach (object nId in (object[])pathFinderResult[1])
                        {
                            bool isPathResultArray = false;
                            foreach (Segment path in pathResultSegmentArray)
                            {
                                if (path.StartNodeId == nId.ToString() || path.EndNodeId == nId.ToString())
                                {
                                    isPathResultArray = true;
                                    break;
                                }
                            }
                            if (!isPathResultArray) continue;
                            Node node = design.Document.Topologies.FindItem<Node>((string)nId);
                            pathResultNodeArray.Add(node);
                        }

                    }
                    // Each intermediate segment adds its full length, read from the VirtualLength
                    // of its first property only.
                    double distance = 0;
                    foreach (Segment path in pathResultSegmentArray)
                    {
                        distance += path.Properties[0].VirtualLength.Value.Component;
                    }
                    // If joint1's left node is on the kept path, the route leaves its segment at
                    // the left end, so the left length counts; otherwise the right length does.
                    // For example, middle segments of 500 and 300, a joint1 left length of 40 and
                    // a joint2 right length of 60 give 900.
                    if (pathResultNodeArray.Contains(joint1LeftNode)) distance += joint1.LeftJointInfo.Length.Component;
                    else distance += joint1.RightJointInfo.Length.Component;

                    if (pathResultNodeArray.Contains(joint2LeftNode)) distance += joint2.LeftJointInfo.Length.Component;
                    else distance += joint2.RightJointInfo.Length.Component;

                    return distance;
                }
            }
        }
        #endregion find joint interval

        #region Project Tree

        /// <summary>
        /// An empty id does nothing. Otherwise the first tree node whose ProjectTreeItem ID matches
        /// is scrolled into view and focused, and the search stops there.
        /// </summary>
        public static void ProjectTreeDesignAutoSelect(TreeList tl_Project,string designId)
        {
            if (string.IsNullOrEmpty(designId)) return;
            // ForceInitialize makes sure the tree's nodes exist before GetNodeList reads them.
            tl_Project.ForceInitialize();
            var projectNodeList = tl_Project.GetNodeList();
            foreach (var pn in projectNodeList)
            {
                // The direct cast means every data record in the tree must be a ProjectTreeItem.
                var item = (ProjectTreeItem)tl_Project.GetDataRecordByNode(pn);
                if (item.ID == designId)
                {
                    // The node is scrolled to the top of the view before it gets focus, so it is
                    // visible when selected.
                    tl_Project.TopVisibleNodeIndex = tl_Project.GetVisibleIndexByNode(pn);
                    tl_Project.SetFocusedNode(pn);
                    break;
                }
            }
        }
        
        /// <summary>
        /// Ctrl+Left collapses the focused node and all of its descendants, Ctrl+Right expands them
        /// all, and Ctrl+X copies the item's path. Without Ctrl, Left collapses only the focused
        /// node, and Right either opens it or, if it is already open, opens one more level below
        /// it. Return is accepted but does nothing.
        /// </summary>
        public static void ProjectTree_KeyDown(object sender, KeyEventArgs e)
        {
            // The handler expects sender to be a TreeList and returns early when no node has
            // focus, because every branch uses FocusedNode.
            var tl = (sender as TreeList);
            if (tl.FocusedNode == null) return;
            if (e.Control)
            {
                switch (e.KeyCode)
                {
                    case Keys.Left://closeAll
                        // Arrow cases set Handled so the tree's own arrow-key handling does not
                        // also run. Ctrl+X leaves Handled unset.
                        tl.FocusedNode.Expanded = false;
                        unexpandAll(tl.FocusedNode.Nodes);
                        e.Handled = true;
                        break;
                    case Keys.Right://expandAll
                        // The descendants are expanded first, then the focused node itself is
                        // opened.
                        expandAll(tl.FocusedNode.Nodes);
                        tl.FocusedNode.Expanded = true;
                        e.Handled = true;
                        break;
                    case Keys.X:
                        copyPath(tl);
                        break;
                    case Keys.Return:
                        break;
                }
            }
            else
            {
                switch (e.KeyCode)
                {
                    case Keys.Left://close
                        tl.FocusedNode.Expanded = false;
                        e.Handled = true;
                        break;
                    case Keys.Right:
                        if (tl.FocusedNode.Expanded)
                        {
                            // A second Right press on a node that is already open reveals the next
                            // closed level below it instead of doing nothing.
                            expandExceptDesign(tl.FocusedNode.Nodes);
                        }
                        else
                        {
                            tl.FocusedNode.Expanded = true;
                        }
                        e.Handled = true;
                        break;
                    case Keys.Return:
                        break;
                }
            }
        }

        /// <summary>
        /// Only Design, Revision and SectionItem items produce a path, joined with "/". Any other
        /// Type leaves the path empty and the method returns without a message.
        /// </summary>
        private static void copyPath(TreeList tl)
        {
            ProjectTreeItem pj = tl.GetDataRecordByNode(tl.FocusedNode) as ProjectTreeItem;
            string pathStr = "";
            string catePathStr = "";
            // Type holds the enum member's name as a string, so it is compared against ToString()
            // of the category.
            if (pj.Type == ProjectCategory.Design.ToString())
            {
                pathStr = HarnessProjectHelper.GetDesignInfoByDsnID(pj.ID, "/");
                catePathStr = "Design";
            }
            else if (pj.Type == ProjectCategory.Revision.ToString())
            {
                pathStr = HarnessProjectHelper.GetRevisionInfoByRevID(pj.ID, "/");
                catePathStr = "Revision";
            }
            else if (pj.Type == ProjectCategory.SectionItem.ToString())
            {
                pathStr = HarnessProjectHelper.GetSectionItemInfoBySectionItemID(pj.ID, "/");
                catePathStr = "Section Item";
            }
            if (string.IsNullOrEmpty(pathStr)) return;
            try
            {
                Clipboard.SetText(pathStr);
            }
            catch (Exception ex)
            {
                // A clipboard failure is only written to the console, and the confirmation message
                // below is still shown.
                Console.WriteLine(ex.Message);
            }
            XtraMessageBox.Show("The " + catePathStr + " path has been copied to the clipboard.");
        }

        /// <summary>
        /// A closed node at level 3 or less is opened and not descended into, while an open one is
        /// descended into, so each call reveals one more closed level. Nodes deeper than level 3
        /// are walked through but never opened.
        /// </summary>
        private static void expandExceptDesign(IEnumerable<TreeListNode> chiledNodes)
        {
            foreach (TreeListNode chiledNode in chiledNodes)
            {
                bool isContinue = false;
                if (chiledNode.Level <= 3)
                {
                    if (!chiledNode.Expanded) isContinue = true;
                    chiledNode.Expanded = true;
                }
                if (!isContinue) expandExceptDesign(chiledNode.Nodes);
            }
        }
        /// <summary>
        /// ExpandAll opens each child together with all of its descendants.
        /// </summary>
        private static void expandAll(IEnumerable<TreeListNode> chiledNodes)
        {
            foreach (TreeListNode chiledNode in chiledNodes)
            {
                chiledNode.ExpandAll();
            }
        }
        /// <summary>
        /// Each node is collapsed and then every node under it is collapsed, so a later expand
        /// shows only one level.
        /// </summary>
        private static void unexpandAll(IEnumerable<TreeListNode> chiledNodes)
        {
            foreach (TreeListNode chiledNode in chiledNodes)
            {
                chiledNode.Expanded = false;
                unexpandAll(chiledNode.Nodes);
            }
        }

        #endregion Project Tree

        /// <summary>
        /// Follows Parent links up to the outermost control. A control with no parent is returned
        /// as is.
        /// </summary>
        public static Control GetTopControlByChildControl(Control childControl)
        {
            Control topControl = childControl;
            while(topControl.Parent != null)
            {
                topControl = topControl.Parent;
            }
            return topControl;
        }

        /// <summary>
        /// Returns null for an empty name or when neither reader can load the file. The file is
        /// tried as DWG first, and any exception there falls back to reading it as DXF.
        /// </summary>
        public static List<IFigure> GetDxfFiguresByFileNames(string fileName)
        {
            if (string.IsNullOrEmpty(fileName)) return null;
            List<IFigure> figlist = new List<IFigure>();

            WW.Cad.Model.DxfModel model = null;
            try
            {
                model = WW.Cad.IO.DwgReader.Read(fileName);
            }
            catch
            {
                try
                {
                    model = WW.Cad.IO.DxfReader.Read(fileName);
                }
                catch
                {
                    return null;
                }
            }
            // The converter is given a new CadControl along with the loaded model, and its figures
            // are copied into a new list for the caller.
            CadControl cad = new CadControl();
            AutoCadFileToFigureConverter converter = new AutoCadFileToFigureConverter(cad, model);
            var figurelist = converter.Convert();

            foreach (IFigure fi in figurelist)
            {
                figlist.Add(fi);
            }

            return figlist;
        }

        /// <summary>
        /// Rebuilds the list with one row per circuit pair that has both circuit references. The
        /// columns are route number, circuit, option, from connector and pin, to connector and pin,
        /// length and routable, and pairs that cannot be routed are shown in red.
        /// </summary>
        public static void SetRouteListView(List<CircuitPair> circuitPairList, IHarnessDesign design, ref ListView routeListView, string focusIndex)
        {
            if (routeListView == null) return;
            routeListView.Items.Clear();
            // Update repaints the view right after clearing, before the rows are added again.
            routeListView.Update();
            int idx = 0;
            foreach (var cp in circuitPairList)
            {
                if (cp.FirstCircuitReference == null || cp.SecondCircuitReference == null)
                {
                    continue;
                }
                var displayRecord = new SetDlgRecord();
                displayRecord.CircuitName = cp.FirstCircuitReference.CircuitName;
                displayRecord.Length = cp.Length.ToString();
                displayRecord.Routable = cp.Routable.ToString();
                // The route number is the row index, not the position in circuitPairList. For
                // example, if pair 1 of three lacks a reference, pairs 0 and 2 become rows "0" and
                // "1".
                displayRecord.RouteNumber = idx.ToString();
                displayRecord.Option = GetOptionStringByOptionList_AND(cp.OptionExpressions);
                ConnectorAssignment hconnM1 = GetConnectorModelByCircuitModel(design, cp.FirstCircuitReference);
                CavityAssignment cavM1 = GetCavityModelByCircuitModel(design, cp.FirstCircuitReference);
                ConnectorAssignment hconnM2 = GetConnectorModelByCircuitModel(design, cp.SecondCircuitReference);
                CavityAssignment cavM2 = GetCavityModelByCircuitModel(design, cp.SecondCircuitReference);


                displayRecord.FromConnector = hconnM1.Name;
                displayRecord.FromPin = cavM1.Name;
                displayRecord.ToConnector = hconnM2.Name;
                displayRecord.ToPin = cavM2.Name;
                
                // Items.Add creates the first column with the route number. idx equals the row
                // count before the add, so Items[idx] is the row just added.
                routeListView.Items.Add(displayRecord.RouteNumber);
                routeListView.Items[idx].SubItems.Add(displayRecord.CircuitName);
                routeListView.Items[idx].SubItems.Add(displayRecord.Option);
                routeListView.Items[idx].SubItems.Add(displayRecord.FromConnector);
                routeListView.Items[idx].SubItems.Add(displayRecord.FromPin);
                routeListView.Items[idx].SubItems.Add(displayRecord.ToConnector);
                routeListView.Items[idx].SubItems.Add(displayRecord.ToPin);
                routeListView.Items[idx].SubItems.Add(displayRecord.Length);
                routeListView.Items[idx].SubItems.Add(displayRecord.Routable);
                if (!cp.Routable) routeListView.Items[idx].ForeColor = System.Drawing.Color.Red;

                idx++;
            }
            if (focusIndex != null)
            {
                // focusIndex is parsed as a row index, so it must name one of the rows added
                // above.
                int fIndex = System.Convert.ToInt32(focusIndex);
                routeListView.Items[fIndex].Selected = true;
                routeListView.Items[fIndex].Focused = true;
                routeListView.EnsureVisible(fIndex);
            }
        }

        /// <summary>
        /// Gathers only the direct children, meaning relations whose ParentRelationId equals
        /// parentId. Each child's figure is looked up in the annotation, node, others and segment
        /// layers in that order, and only the first one found is added.
        /// </summary>
        public static List<IFigure> GetOneLevelChildFigureListByParentId(IHarnessDesign design, string parentId)
        {
            List<IFigure> resultList = new List<IFigure>();
            ILayer annoLayer = AppHelper.GetLayer(design, HarnessLayerType.Annotation);
            ILayer pointLayer = AppHelper.GetLayer(design, HarnessLayerType.Node);
            ILayer figLayer = AppHelper.GetLayer(design, HarnessLayerType.Others);
            ILayer segLayer = AppHelper.GetLayer(design, HarnessLayerType.Segment);
            IDictionary<string, IOneToOneRelation> oneOne = design.RelationContainer.OneToOneRelations;

            foreach (var @or in oneOne.Values.Where(@or => @or.ParentRelationId.Equals(parentId)))
            {
                IFigure aFig = annoLayer.FindFigure(@or.Id);
                IFigure pFig = pointLayer.FindFigure(@or.Id);
                IFigure fFig = figLayer.FindFigure(@or.Id);
                IFigure sFig = segLayer.FindFigure(@or.Id);
 
                if (aFig != null)
                {
                    if (!resultList.Contains(aFig)) resultList.Add(aFig);
                }
                else if (pFig != null)
                {
                    if (!resultList.Contains(pFig)) resultList.Add(pFig);
                }
                else if (fFig != null)
                {
                    if (!resultList.Contains(fFig)) resultList.Add(fFig);
                }
                else if (sFig != null)
                {
                    if (!resultList.Contains(sFig)) resultList.Add(sFig);
                }
            }
            return resultList;
        }

        /// <summary>
        /// Like the one-level version, but it also searches the exterior-material layer and then
        /// the presentor's whole figure container, and it recurses into each child's children. The
        /// result is depth-first, with each figure listed before its descendants.
        /// </summary>
        public static List<IFigure> GetChildFigureListByParentId(IHarnessDesign design, string parentId)
        {
            List<IFigure> resultList = new List<IFigure>();
            ILayer annoLayer = AppHelper.GetLayer(design, HarnessLayerType.Annotation);
            ILayer pointLayer = AppHelper.GetLayer(design, HarnessLayerType.Node);
            ILayer figLayer = AppHelper.GetLayer(design, HarnessLayerType.Others);
            ILayer segLayer = AppHelper.GetLayer(design, HarnessLayerType.Segment);
            ILayer extLayer = AppHelper.GetLayer(design, HarnessLayerType.ExteriorMaterial);
            IDictionary<string, IOneToOneRelation> oneOne = design.RelationContainer.OneToOneRelations;

            foreach (var @or in oneOne.Values.Where(@or => @or.ParentRelationId.Equals(parentId)))
            {
                IFigure aFig = annoLayer.FindFigure(@or.Id);
                IFigure pFig = pointLayer.FindFigure(@or.Id);
                IFigure fFig = figLayer.FindFigure(@or.Id);
                IFigure sFig = segLayer.FindFigure(@or.Id);
                IFigure extFig = extLayer.FindFigure(@or.Id);
                 
                // This search of the whole figure container is used only when none of the five
                // layers holds the figure.
                IFigure cirFig = design.Presentor.FigureContainer.FindFigure(@or.Id);


                if (aFig != null)
                {
                    if (!resultList.Contains(aFig)) resultList.Add(aFig);
                }
                else if (pFig != null)
                {
                    if (!resultList.Contains(pFig)) resultList.Add(pFig);
                }
                else if (fFig != null)
                {
                    if (!resultList.Contains(fFig)) resultList.Add(fFig);
                }
                else if (sFig != null)
                {
                    if (!resultList.Contains(sFig)) resultList.Add(sFig);
                }
                else if (extFig != null)
                {
                    if (!resultList.Contains(extFig)) resultList.Add(extFig);
                }
                else if (cirFig != null)
                {
                    if (!resultList.Contains(cirFig)) resultList.Add(cirFig);
                }
                // A relation whose Id equals its own parent id is not recursed into, which stops
                // it from calling itself forever.
                if (parentId == @or.Id) continue;
                // Descendants are merged with a Contains check, so a figure reached through two
                // branches is listed once.
                var tempArray = GetChildFigureListByParentId(design, @or.Id);
                foreach (var f in tempArray)
                {
                    if (!resultList.Contains(f)) resultList.Add(f);
                }

            }
            return resultList;
        }

       /// <summary>
       /// Gathers descendants like GetChildFigureListByParentId, with two differences. An
       /// annotation figure is checked on its own, so a relation can add both an annotation and one
       /// other figure. Annotations tagged Location, SeriesName, InternalNumber or
       /// ManufactureNumber make the whole relation be skipped.
       /// </summary>
       public static List<IFigure> GetConnChildFigureListByParentId(IHarnessDesign design, string parentId)
        {
            List<IFigure> resultList = new List<IFigure>();
            ILayer annoLayer = AppHelper.GetLayer(design, HarnessLayerType.Annotation);
            ILayer pointLayer = AppHelper.GetLayer(design, HarnessLayerType.Node);
            ILayer figLayer = AppHelper.GetLayer(design, HarnessLayerType.Others);
            ILayer segLayer = AppHelper.GetLayer(design, HarnessLayerType.Segment);
            ILayer extLayer = AppHelper.GetLayer(design, HarnessLayerType.ExteriorMaterial);
            IDictionary<string, IOneToOneRelation> oneOne = design.RelationContainer.OneToOneRelations;

            foreach (var @or in oneOne.Values)
            {
                if (@or.ParentRelationId == parentId)
                {
                    IFigure aFig = annoLayer.FindFigure(@or.Id);
                    IFigure pFig = pointLayer.FindFigure(@or.Id);
                    IFigure fFig = figLayer.FindFigure(@or.Id);
                    IFigure sFig = segLayer.FindFigure(@or.Id);
                    IFigure extFig = extLayer.FindFigure(@or.Id);
                    IFigure cirFig = design.Presentor.FigureContainer.FindFigure(@or.Id);

                    if (aFig != null)
                    {
                        if (aFig.Tag != null)
                        {
                            if (aFig.Tag.Equals(HarnessTags.Location) ||
                                aFig.Tag.Equals(HarnessTags.SeriesName) ||
                                aFig.Tag.Equals(HarnessTags.InternalNumber) ||
                                aFig.Tag.Equals(HarnessTags.ManufactureNumber))
                            {
                                // continue skips the rest of this relation, including its other
                                // figures and its descendants, not just the tagged text.
                                continue;
                            }
                            if (!resultList.Contains(aFig)) resultList.Add(aFig);
                        }
                        else
                        {
                           if (!resultList.Contains(aFig)) resultList.Add(aFig);
                        }
                        if (!resultList.Contains(aFig)) resultList.Add(aFig);
                    }
                    // This chain starts fresh after the annotation check, so the first figure
                    // found among node, others, segment, exterior and container is added as well.
                    if (pFig != null)
                    {
                        if (!resultList.Contains(pFig)) resultList.Add(pFig);
                    }
                    else if (fFig != null)
                    {
                        if (!resultList.Contains(fFig)) resultList.Add(fFig);
                    }
                    else if (sFig != null)
                    {
                        if (!resultList.Contains(sFig)) resultList.Add(sFig);
                    }
                    else if (extFig != null)
                    {
                        if (!resultList.Contains(extFig)) resultList.Add(extFig);
                    }
                    else if (cirFig != null)
                    {
                        if (!resultList.Contains(cirFig)) resultList.Add(cirFig);
                    }

                    if (parentId == @or.Id) continue;
                    var tempArray = GetConnChildFigureListByParentId(design, @or.Id);
                    foreach (var f in tempArray)
                    {
                        if (!resultList.Contains(f)) resultList.Add(f);
                    }
                }
            }
            return resultList;
        }

       /// <summary>
       /// Returns the relation ids, not the figures, of the connector's direct children that have
       /// an annotation figure, with no duplicates. It does not recurse.
       /// </summary>
       public static List<string> GetConnectorChildTextFigureIdListByConnectorId(IHarnessDesign design, string connectorId, bool applyCavityF=false)
       {
           List<string> resultList = new List<string>();
           ILayer annoLayer = AppHelper.GetLayer(design, HarnessLayerType.Annotation);
           IDictionary<string, IOneToOneRelation> oneOne = design.RelationContainer.OneToOneRelations;

           foreach (var @or in oneOne.Values)
           {
               if (@or.ParentRelationId == connectorId)
               {
                   if (!applyCavityF)
                   {
                       // Unless applyCavityF is true, children that are cavity assignments are
                       // left out and only the connector's own text remains.
                       CavityAssignment cavity = design.Document.Connectivities.FindItem<CavityAssignment>(@or.Id);
                       if (cavity != null)
                           continue;
                   }
                   IFigure aFig = annoLayer.FindFigure(@or.Id);
                   if (aFig == null)
                       continue;
                   if (!resultList.Contains(@or.Id))
                       resultList.Add(@or.Id);
               }
           }
           return resultList;
       }
        /// <summary>
        /// Builds a new HarnessDesign with the same Id, copying the sheet info, the three document
        /// collections, the relation container and the figure container. A null design gives null.
        /// </summary>
        public static HarnessDesign DesignCopy(IHarnessDesign oriDesign)
        {
            if (oriDesign == null) return null;
            // The new CadControl takes the original Id and is passed to the figure container's
            // Copy. Because the container is cast with as, it must be a BasicFigureContainer for
            // that call to work.
            CadControl cadControl = new CadControl() { Id = oriDesign.Id };
            cadControl.FigureContainer = (oriDesign.Presentor.FigureContainer as BasicFigureContainer).Copy(cadControl);

            HarnessDesign copiedDesign = new HarnessDesign()
            {
                Id = oriDesign.Id,
                SheetInformation = new SheetInfo(oriDesign.SheetInformation),
                Document = new HarnessDocument()
                {
                    Connectivities = oriDesign.Document.Connectivities.Copy(),
                    PartAssignments = oriDesign.Document.PartAssignments.Copy(),
                    Topologies = oriDesign.Document.Topologies.Copy()
                },
                RelationContainer = oriDesign.RelationContainer.Copy(),
                Presentor = cadControl
            };
            return copiedDesign;
        }

       /// <summary>
       /// Maps reference Id to reference for every CircuitReference with exactly this name, using
       /// an ordinal comparison. Dictionary.Add throws if two references share an Id.
       /// </summary>
       public static Dictionary<string, CircuitReference> GetCircuitModelMapByCircuitName(IHarnessDesign design, string cirName)
       {
           Dictionary<string, CircuitReference> result = new Dictionary<string, CircuitReference>();
           IList<CircuitReference> circuitArray = design.Document.Connectivities.GetItems<CircuitReference>();
           foreach (var c in circuitArray.Where(c => c.CircuitName.Equals(cirName)))
           {
               result.Add(c.Id, c);
           }
           return result;
       }

       /// <summary>
       /// Same as GetCircuitModelMapByCircuitName, but it leaves out the reference whose cavity has
       /// the given id, leaving the circuit's other ends.
       /// </summary>
       public static Dictionary<string, CircuitReference> GetCircuitModelMapByCircuitNameWithoutCavityID(IHarnessDesign design, string cirName,string cavID)
       {
           Dictionary<string, CircuitReference> result = new Dictionary<string, CircuitReference>();
           IList<CircuitReference> circuitArray = design.Document.Connectivities.GetItems<CircuitReference>();
           foreach (var c in circuitArray.Where(c => c.CircuitName.Equals(cirName)))
           {
               var cav = GetCavityModelByCircuitModel(design, c);
               if (cav.Id == cavID) continue;
               result.Add(c.Id, c);
           }
           return result;
       }

       /// <summary>
       /// Null or empty names give null. Otherwise Enumerable.First returns the first reference
       /// with that name in collection order, and throws InvalidOperationException when there is
       /// none.
       /// </summary>
       public static CircuitReference GetCircuitModelByCircuitName(IHarnessDesign design, string cirName)
       {
           if (string.IsNullOrEmpty(cirName)) return null;
           IList<CircuitReference> circuitArray = design.Document.Connectivities.GetItems<CircuitReference>();
           return circuitArray.First(c => c.CircuitName.Equals(cirName));
       }

       /// <summary>
       /// Overload that filters an in-memory list instead of the design's collection, using the
       /// same ordinal name match.
       /// </summary>
       public static List<CircuitReference> GetCircuitModelMapByCircuitName(IList<CircuitReference> circuitModels, string circuitName)
       {
           return circuitModels.Where(c => c.CircuitName.Equals(circuitName)).ToList();
       }
       /// <summary>
       /// Overload for circuits already grouped by name. A missing name gives a new empty list, and
       /// a found name returns the stored list itself, so changes to it change the dictionary's
       /// entry.
       /// </summary>
       public static List<CircuitReference> GetCircuitModelMapByCircuitName(Dictionary<string,List<CircuitReference>> circuitModels, string circuitName)
       {
           if (circuitModels.ContainsKey(circuitName))
           {
               return circuitModels[circuitName];
           }
           else
           {
               return new List<CircuitReference>();
           }
       }

       /// <summary>
       /// Maps reference Id to annotation figure for references with this name, skipping references
       /// that have no figure in that layer.
       /// </summary>
       public static Dictionary<string, IFigure> GetCircuitFigureMapByCircuitName(IHarnessDesign design, string cirName)
       {
           Dictionary<string, IFigure> result = new Dictionary<string, IFigure>();
           IList<CircuitReference> circuitArray = design.Document.Connectivities.GetItems<CircuitReference>();
           ILayer annoLayer = AppHelper.GetLayer(design, HarnessLayerType.Annotation);
           foreach (var c in circuitArray.Where(c => c.CircuitName.Equals(cirName)))
           {
               IFigure fig = annoLayer.FindFigure(c.Id);
               if (fig == null) continue;
               result.Add(c.Id, fig);
           }
           return result;
       }

       /// <summary>
       /// Delegates to nodeMapbyCircuitName with false. GetNodeModelMapByCircuitNameWithoutJoint
       /// differs only by passing true.
       /// </summary>
       public static Dictionary<string, Node> GetNodeModelMapByCircuitName(IHarnessDesign design, string cirName)
       {
           return nodeMapbyCircuitName(design, cirName, false);
       }
       public static Dictionary<string, Node> GetNodeModelMapByCircuitNameWithoutJoint(IHarnessDesign design, string cirName)
       {
           return nodeMapbyCircuitName(design, cirName,true);
       }
    }
}
