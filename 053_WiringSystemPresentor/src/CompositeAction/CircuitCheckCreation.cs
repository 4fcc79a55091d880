/*
 * Builds the undoable action list that places circuit-check symbols and jigs on a harness design,
 * driven by the flags in a CircuitCheckList. ExecutionItems calls AllCircuitCheckCreation, which
 * walks a fixed sequence of symbol kinds. For each selected kind, Auto mode queues create, relate
 * and delete actions, and Manual mode hands the symbol to an interactive tool at once. A shared
 * horizontal offset lines up the auto-placed interface and multi-connector symbols in one row
 * beside a template figure. The method always ends by replacing jigs whose name contains "SL" with
 * the jig looked up by name, whatever the flags say.
 */
using Lemonade;
using ZenbeNex;
using ZenbeNex.Command;
using ZenbeNex.Controller;
// using ZenbeNex.Rendering; (no file declares this namespace)
// using Lemonade.CollectionHelper; (no file declares this namespace)
// using Lemonade.Geometry; (no file declares this namespace)
// using Lemonade.Geometry.Shapes; (no file declares this namespace)
using Lemonade.Mathmatics;
// using Lemonade.Relation; (no file declares this namespace)
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Xml.Schema;
using System.Xml.Serialization;
using WiringSystem.Model;
// using WiringSystem.Model.AssistDocuments; (no file declares this namespace)
// using WiringSystem.Model.Design; (no file declares this namespace)
using WiringSystem.Model.Parts;
using WiringSystem.Model.PartAssignments;
using WiringSystem.Model.Topology;
// using WiringSystem.Presentor.CompositeAction.CreateAction; (no file declares this namespace)
using WiringSystem.Presentor.CompositeAction.DeleteAction;
using WiringSystem.Presentor.CreationTool;
// using WiringSystem.Presentor.GUI.Part; (no file declares this namespace)
using WiringSystem.Presentor.Helper;
using WiringSystem.Presentor.Management;
using WiringSystem.Presentor.SingleAction;
// using WiringSystem.Presentor.UserItem; (no file declares this namespace)
// using WiringSystem.Presentor.View; (no file declares this namespace)
using Lemonade.Core;
using WiringSystem.Presentor.Gui.FBD_UI;

namespace WiringSystem.Presentor.CompositeAction
{
    /// <summary>
    /// Composite action whose undo list is recomputed from the constructor inputs on every read of
    /// ExecutionItems.
    /// </summary>
    public class CircuitCheckCreation : CompositeAction
    {
        /// <summary>
        /// Selection source: the Fulldetails flags pick which symbol kinds are handled, and
        /// CreationType chooses between queued (Auto) and interactive (Manual) placement.
        /// </summary>
        private CircuitCheckList _ccl;
        /// <summary>
        /// Anchor figure whose FitBox positions the auto-placed LED controller and the row of
        /// interface and multi-connector symbols.
        /// </summary>
        private IFigure _templateF;
        /// <summary>
        /// Passed only to the kimil count helpers, which derive how many multi-connector and
        /// interface symbols to place.
        /// </summary>
        private Dictionary<string, List<Cavity>> _connCavityMap;
        /// <summary>
        /// Keyed by connector figure name, which must also be a key of the design's one-to-one
        /// relations. The housing picks the jig symbol, and the assignment name screens out earth
        /// connectors.
        /// </summary>
        private Dictionary<string, Pair<ConnectorHousing, ConnectorAssignment>> _connDBMap;
        /// <summary>
        /// Only its Count is used, as input to the interface-circuit count helpers.
        /// </summary>
        private IList<WireList> _wirelist;

        /// <summary>
        /// Unique names of node figures that already got a connector circuit-check jig in this run,
        /// so a second connector on the same node is skipped. It is a field and is never cleared,
        /// so names stay for later reads of ExecutionItems.
        /// </summary>
        private List<string> _nodeUseList = new List<string>();

        /// <summary>
        /// Stores the given references without copying them; no work happens until ExecutionItems
        /// is read.
        /// </summary>
        public CircuitCheckCreation(IHarnessDesign design, CircuitCheckList ccl, IFigure templateF, Dictionary<string, List<Cavity>> connCavityMap, Dictionary<string, Pair<ConnectorHousing, ConnectorAssignment>> connDBMap, IList<WireList> wirelist)
            : base(design)
        {
            _ccl = ccl;
            _templateF = templateF;
            _connCavityMap = connCavityMap;
            _connDBMap = connDBMap;
            _wirelist = wirelist;
        }

        /// <summary>
        /// Returns a new list on each read. Manual branches set the presenter's Controller during
        /// this get rather than queuing an action, so reading the property has that side effect.
        /// </summary>
        public override IEnumerable<GuiLabs.Undo.AbstractAction> ExecutionItems
        {
            get
            {
                List<GuiLabs.Undo.AbstractAction> executionItems = new List<GuiLabs.Undo.AbstractAction>();

                #region All_FBD
                AllCircuitCheckCreation(executionItems);

                #endregion

                return executionItems;
            }
        }

        #region All_FBD_Creation
        /// <summary>
        /// Appends actions to executionItems in section order: LED controller, first and second
        /// interface circuits, multi-connectors, common interface, earth jigs, connector jigs, clip
        /// jigs, then the segment jig swap. Deletions for a node are queued before the creation
        /// that replaces them.
        /// </summary>
        private void AllCircuitCheckCreation(List<GuiLabs.Undo.AbstractAction> executionItems)
        {
            // Running x offset shared by the interface and multi-connector sections, so each
            // section continues the row where the previous one stopped.
            double tempX = 0;

            IFigureContainer figureContainer = m_design.Presentor.FigureContainer;
            ZenbeNex.Controller.ISelectionService selectionService = m_design.Presentor.SelectionService;
            IRelationContainer relationContainer = m_design.RelationContainer;

            ILayer nodeLayer = AppHelper.GetLayer(m_design, HarnessLayerType.Node);
            ILayer segmentLayer = AppHelper.GetLayer(m_design, HarnessLayerType.Segment);
            ILayer otherlayer = AppHelper.GetLayer(m_design, HarnessLayerType.Others);

            // Keyed by figure unique name; each value's ParentRelationId links a figure to the
            // node or item it belongs to.
            IDictionary<string, IOneToOneRelation> oneToOneRealtions = m_design.RelationContainer.OneToOneRelations;

            IFigure tempF;

            #region LED Controller
            // In this section the symbol returned by the helper is moved and added itself, with no
            // copy, unlike the repeated symbols below.
            if (_ccl.Fulldetails.LEDController)
            {
                tempF = FBDHelper.GetCircuitCheckSymbol(HarnessTags.LEDController);

                if (tempF != null)
                {
                    if (_ccl.CreationType.Auto)
                    {
                        // Puts the symbol's top-left at the template's left plus 50 and top minus
                        // 50; e.g. template (100,400) and symbol (10,20) give a move of (140,330),
                        // landing at (150,350).
                        Vector2D changeValue = new Vector2D(_templateF.FitBox.Left - tempF.FitBox.Left + 50, _templateF.FitBox.Top - tempF.FitBox.Top - 50);
                        tempF.Move(changeValue);

                        CreateFigureAction namingFigureAction = new CreateFigureAction(tempF, figureContainer, selectionService, -1);
                        executionItems.Add(namingFigureAction);
                    }
                    else if (_ccl.CreationType.Manual)
                    {
                        // Manual mode queues nothing; the tool placed on the presenter takes over
                        // placement of this symbol.
                        m_design.Presentor.Controller = new CircuitCheckManualCreationTool(m_design, tempF);
                    }
                }
            }
            #endregion
            #region 1_Interface circuit_160P
            if (_ccl.Fulldetails.FirstInterface_circuit_160P)
            {
                IFigure tempF1 = FBDHelper.GetCircuitCheckSymbol(HarnessTags.FirstInterface_circuit_160P);
                IFigure tempF2 = FBDHelper.GetCircuitCheckSymbol(HarnessTags.FirstInterface_circuit_80P);

                if (_ccl.CreationType.Auto)
                {
                    // FirstItem is the number of 160P symbols to place and SecondItem the number
                    // of 80P symbols, both derived from the design and the wire list count.
                    Pair<int, int> countValue = FBDHelper.Cal_1InterfaceCircuit(m_design, _wirelist.Count);
                    // With both counts zero nothing is queued, even when the symbols were found.
                    if (countValue.FirstItem != 0 || countValue.SecondItem != 0)
                    {
                        // Both symbols must resolve; if either is missing, neither kind is placed.
                        if (tempF1 != null && tempF2 != null)
                        {
                            for (int i = 0; i < countValue.FirstItem; i++)
                            {
                                IFigure findF = tempF1.Copy();
                                findF.StrokeColor = Color.Yellow;

                                // Moves the copy so its left edge sits at the template's half
                                // width plus tempX and its top 50 above the template top. E.g.
                                // HalfWidth 200, copy Left 30, tempX 0 gives dx 170, so the left
                                // lands at 200.
                                Vector2D changeValue = new Vector2D(_templateF.FitBox.HalfWidth - findF.FitBox.Left + tempX, _templateF.FitBox.Top - findF.FitBox.Top - 50);
                                findF.Move(changeValue);

                                CreateFigureAction namingFigureAction = new CreateFigureAction(findF, figureContainer, selectionService, -1);
                                executionItems.Add(namingFigureAction);

                                // Advances the row by this copy's width; with width 80 the next
                                // symbol's left lands at 280.
                                tempX += findF.FitBox.Width;
                            }

                            // The 80P copies continue the same row after the 160P copies because
                            // tempX keeps growing.
                            for (int i = 0; i < countValue.SecondItem; i++)
                            {
                                IFigure findF = tempF2.Copy();
                                findF.StrokeColor = Color.Yellow;

                                Vector2D changeValue = new Vector2D(_templateF.FitBox.HalfWidth - findF.FitBox.Left + tempX, _templateF.FitBox.Top - findF.FitBox.Top - 50);
                                findF.Move(changeValue);

                                CreateFigureAction namingFigureAction = new CreateFigureAction(findF, figureContainer, selectionService, -1);
                                executionItems.Add(namingFigureAction);

                                tempX += findF.FitBox.Width;
                            }
                        }
                    }
                }
                else if (_ccl.CreationType.Manual)
                {
                    // Manual placement uses only the 160P symbol; the 80P symbol is not offered
                    // here.
                    if (tempF1 != null)
                        m_design.Presentor.Controller = new CircuitCheckManualCreationTool(m_design, tempF1);
                }
            }
            else if (_ccl.Fulldetails.FirstInterface_circuit_80P)
            {
                IFigure findF = FBDHelper.GetCircuitCheckSymbol(HarnessTags.FirstInterface_circuit_80P);
                if (findF != null)
                {
                    IFigure copyF = findF.Copy();
                    copyF.StrokeColor = Color.Yellow;
                    m_design.Presentor.Controller = new CircuitCheckManualCreationTool(m_design, copyF);
                }
            }
            #endregion

            #region 2_Interface circuit
            if (_ccl.Fulldetails.SecondInterface_circuit)
            {
                // The count is computed before the symbol lookup, and if it is zero the Auto loop
                // simply adds nothing.
                int countValue = FBDHelper.Cal_2InterfaceCircuit(m_design, _wirelist.Count);
                IFigure tempF2 = FBDHelper.GetCircuitCheckSymbol(HarnessTags.SecondInterface_circuit);

                if (tempF2 != null)
                {
                    if (_ccl.CreationType.Auto)
                    {
                        // Same row layout as the first interface circuit, continuing from the
                        // current tempX.
                        for (int i = 0; i < countValue; i++)
                        {
                            IFigure findF = tempF2.Copy();
                            findF.StrokeColor = Color.Yellow;

                            Vector2D changeValue = new Vector2D(_templateF.FitBox.HalfWidth - findF.FitBox.Left + tempX, _templateF.FitBox.Top - findF.FitBox.Top - 50);
                            findF.Move(changeValue);

                            CreateFigureAction namingFigureAction = new CreateFigureAction(findF, figureContainer, selectionService, -1);
                            executionItems.Add(namingFigureAction);

                            tempX += findF.FitBox.Width;
                        }
                    }
                    else if (_ccl.CreationType.Manual)
                    {
                        m_design.Presentor.Controller = new CircuitCheckManualCreationTool(m_design, tempF2);
                    }
                }
            }
            #endregion

            #region MultiConnector_kimil_20CH
            if (_ccl.Fulldetails.MultiConnector_kimil_20CH)
            {
                IFigure tempF1 = FBDHelper.GetCircuitCheckSymbol(HarnessTags.MultiConnector_kimil_20CH);
                IFigure tempF2 = FBDHelper.GetCircuitCheckSymbol(HarnessTags.MultiConnector_kimil_10CH);

                if (_ccl.CreationType.Auto)
                {
                    // FirstItem counts 20-channel symbols and SecondItem counts 10-channel
                    // symbols, both derived from the connector cavity map.
                    Pair<int, int> countValue = FBDHelper.Cal_MultiConnectorkimil(m_design, _connCavityMap);
                    if (countValue.FirstItem != 0 || countValue.SecondItem != 0)
                    {
                        if (tempF1 != null && tempF2 != null)
                        {
                            for (int i = 0; i < countValue.FirstItem; i++)
                            {
                                // Unlike the interface sections, these copies keep the symbol's
                                // own stroke colour.
                                IFigure findF = tempF1.Copy();

                                Vector2D changeValue = new Vector2D(_templateF.FitBox.HalfWidth - findF.FitBox.Left + tempX, _templateF.FitBox.Top - findF.FitBox.Top - 50);
                                findF.Move(changeValue);

                                CreateFigureAction namingFigureAction = new CreateFigureAction(findF, figureContainer, selectionService, -1);
                                executionItems.Add(namingFigureAction);

                                tempX += findF.FitBox.Width;
                            }

                            for (int i = 0; i < countValue.SecondItem; i++)
                            {
                                IFigure findF = tempF2.Copy();

                                Vector2D changeValue = new Vector2D(_templateF.FitBox.HalfWidth - findF.FitBox.Left + tempX, _templateF.FitBox.Top - findF.FitBox.Top - 50);
                                findF.Move(changeValue);

                                CreateFigureAction namingFigureAction = new CreateFigureAction(findF, figureContainer, selectionService, -1);
                                executionItems.Add(namingFigureAction);

                                tempX += findF.FitBox.Width;
                            }
                        }
                    }
                }
                else if (_ccl.CreationType.Manual)
                {
                    if (tempF1 != null)
                        m_design.Presentor.Controller = new CircuitCheckManualCreationTool(m_design, tempF1);
                }
            }

            else if (_ccl.Fulldetails.MultiConnector_kimil_10CH)
            {
                IFigure tempF2 = FBDHelper.GetCircuitCheckSymbol(HarnessTags.MultiConnector_kimil_10CH);
                if (tempF2 != null)
                    m_design.Presentor.Controller = new CircuitCheckManualCreationTool(m_design, tempF2);
            }
            #endregion
            #region Interfacekimil
            if (_ccl.Fulldetails.CommonInterface_kimil)
            {
                // Count derived from the connector cavity map, placed in the same shared row.
                int countValue = FBDHelper.Cal_Interfacekimil(m_design, _connCavityMap);
                IFigure tempF2 = FBDHelper.GetCircuitCheckSymbol(HarnessTags.CommonInterface_kimil);

                if (tempF2 != null)
                {
                    if (_ccl.CreationType.Auto)
                    {
                        for (int i = 0; i < countValue; i++)
                        {
                            IFigure findF = tempF2.Copy();
                            findF.StrokeColor = Color.Yellow;

                            Vector2D changeValue = new Vector2D(_templateF.FitBox.HalfWidth - findF.FitBox.Left + tempX, _templateF.FitBox.Top - findF.FitBox.Top - 50);
                            findF.Move(changeValue);

                            CreateFigureAction namingFigureAction = new CreateFigureAction(findF, figureContainer, selectionService, -1);
                            executionItems.Add(namingFigureAction);

                            tempX += findF.FitBox.Width;
                        }
                    }
                    else if (_ccl.CreationType.Manual)
                    {
                        m_design.Presentor.Controller = new CircuitCheckManualCreationTool(m_design, tempF2);
                    }
                }
            }
            #endregion

            #region EarthCheckjig
            if (_ccl.Fulldetails.EarthCheckJig)
            {
                // From here tempX is reused as a vertical offset of 19.4 below each node centre.
                // It is no longer used for the horizontal row.
                tempX = 19.4;
                // Maps node figure names to the angle used to rotate the earth jig around that
                // node.
                Dictionary<string, double> nodeMap = FBDHelper.GetNodeSegMapByEarthConnectorInfo(m_design);

                IFigure tempF3 = FBDHelper.GetCircuitCheckSymbol(HarnessTags.EarthCheckJig);
                if (tempF3 != null)
                {
                    if (_ccl.CreationType.Auto)
                    {
                        foreach (var p in nodeMap)
                        {
                            // Nodes with no figure in the container are skipped, so no jig or
                            // relation is created for them.
                            IFigure nodeF = figureContainer.FindFigure(p.Key);
                            if (nodeF == null)
                                continue;

                            // When CreateCheck reports true for this node and tag, the node is
                            // skipped and nothing is queued for it.
                            bool ischeck = FBDHelper.CreateCheck(m_design, p.Key, HarnessTags.EarthCheckJig);
                            if (ischeck)
                                continue;

                            IFigure findF = tempF3.Copy();

                            // Centres the copy on the node centre shifted by tempX in y. E.g. node
                            // centre (500,300) and symbol centre (40,20) give a move of
                            // (460,299.4), putting the centre at (500,319.4).
                            Vector2D changeValue = new Vector2D((nodeF.FitBox.CenterX - tempF3.FitBox.CenterX), (nodeF.FitBox.CenterY - tempF3.FitBox.CenterY + tempX));
                            findF.Move(changeValue);

                            // RotateAt returns a figure that replaces findF, rotated about the
                            // node centre rather than the symbol's own centre, so the 19.4 offset
                            // swings with the angle.
                            findF = findF.RotateAt(p.Value, new PointD(nodeF.FitBox.CenterX, nodeF.FitBox.CenterY));
                            // The tag is set again on the returned figure so it carries the
                            // template symbol's tag.
                            findF.Tag = tempF3.Tag;

                            CreateFigureAction namingFigureAction = new CreateFigureAction(findF, figureContainer, selectionService, -1);
                            executionItems.Add(namingFigureAction);

                            // Relates the new jig figure's name to the node figure's name, queued
                            // right after the figure so undo removes both.
                            OneToOneRelation createOneToOneRelation = new OneToOneRelation(findF.UniqueName, nodeF.UniqueName, "");

                            executionItems.Add(new Lemonade.Core.Action.CreateOneToOneRelation(m_design.RelationContainer, createOneToOneRelation));
                        }
                    }
                    else if (_ccl.CreationType.Manual)
                    {
                        // Manual mode passes the symbol with angle 90 and the negated offset
                        // (-19.4) to the node-with-segment helper; no action is queued.
                        CCNodeWithSegmentInfo cn = new CCNodeWithSegmentInfo(m_design, tempF3, 90, -tempX);
                    }
                }
            }
            #endregion
            #region ConnectorCircuitCheckJig
            if (_ccl.Fulldetails.ConnectorCircuitCheckJig)
            {
                if (_ccl.CreationType.Auto)
                {
                    foreach (var p in _connDBMap)
                    {
                        string figureName = p.Key;
                        // Precondition: every key of _connDBMap must be present in the relations
                        // dictionary, or the indexer throws instead of skipping.
                        IOneToOneRelation iOneToOneRealtion = oneToOneRealtions[figureName];
                        // The connector's parent relation id is read as a topology Node id;
                        // connectors with no parent are ignored.
                        string deparentrelationId = iOneToOneRealtion.ParentRelationId;

                        if (!string.IsNullOrEmpty(deparentrelationId))
                        {
                            Node node = m_design.Document.Topologies.FindItem<Node>(deparentrelationId);
                            if (node == null)
                                continue;
                            IFigure nodeF = nodeLayer.FindFigure(node.Id);

                            if (nodeF != null)
                            {
                                // Only end nodes (exactly one connected segment) not already used
                                // in this run get a jig, which ties each jig to a single segment
                                // direction.
                                if (node.ConnectedSegments.Count == 1 && !_nodeUseList.Contains(nodeF.UniqueName))
                                {
                                    // Assignments whose name contains "EARTH" (case-sensitive) are
                                    // left to the earth jig section.
                                    if (p.Value.SecondItem.Name.Contains("EARTH"))
                                        continue;

                                    bool ischeck = FBDHelper.CreateCheck(m_design, deparentrelationId, HarnessTags.ConnectorCircuitCheckJig);

                                    if (ischeck) continue;

                                    // The single attached segment's figure is needed to orient the
                                    // new jig; without it the node is skipped.
                                    SegmentAttachInfo segInfo = node.ConnectedSegments[0];
                                    IFigure segF = segmentLayer.FindFigure(segInfo.SegmentId);

                                    if (segF == null) continue;

                                    // Scans every relation for items whose parent is this node.
                                    // Any jig assignment figure found on the others layer is
                                    // queued for removal before the new jig is created.
                                    foreach (var ID in oneToOneRealtions)
                                    {
                                        if (ID.Value.ParentRelationId.Equals(node.Id))
                                        {
                                            string othersId = ID.Value.Id;
                                            IFigure delF = otherlayer.FindFigure(othersId);

                                            // Category is compared against the JigAssignment item
                                            // category, so other figures attached to the node,
                                            // such as the connector itself, are kept.
                                            if (delF != null && delF.Category.Equals((int)ItemCategory.JigAssignment))
                                            {
                                                JigAssignment ja = m_design.Document.PartAssignments.FindItem<JigAssignment>(delF.UniqueName);
                                                if (ja == null)
                                                    continue;

                                                // The same id is looked up in both topologies and
                                                // part assignments, and each hit gets its own delete
                                                // action.
                                                JigAssignment source = m_design.Document.Topologies.FindItem<JigAssignment>(ja.Id);
                                                JigAssignment target = m_design.Document.PartAssignments.FindItem<JigAssignment>(ja.Id);

                                                if (source != null)
                                                    executionItems.Add(new DeleteTopologyModelAction(m_design, source));
                                                if (target != null)
                                                    executionItems.Add(new DeletePartAssignmentAction(m_design, target));
                                                // The figure and its relation are deleted last,
                                                // after the model entries.
                                                executionItems.Add(new DeleteFigureOnLayerAction(delF, otherlayer, selectionService));
                                                executionItems.Add(new Lemonade.Core.Action.DeleteOneToOneRelation(relationContainer, delF.UniqueName));
                                            }
                                        }
                                    }

                                    // The housing picks the jig symbol. SecondItem is passed with
                                    // the fixed 90 to the creation step as its second numeric
                                    // argument.
                                    Pair<IFigure, double> result = FBDHelper.GetCircuitCheckJigSymbol(p.Value.FirstItem, _ccl);
                                    if (result != null)
                                    {
                                        // Like the other steps, this creation is queued after
                                        // the deletions and is part of this composite's undo list.
                                        CCNodeWithSegmentCreation cn = new CCNodeWithSegmentCreation(m_design, result.FirstItem, nodeF, segF, 90, result.SecondItem);
                                        executionItems.AddRange(cn.ExecutionItems);

                                        // The node is marked used only when a jig was actually
                                        // created, so a later connector on the same node can still
                                        // try if this lookup returned null.
                                        if (!_nodeUseList.Contains(nodeF.UniqueName))
                                            _nodeUseList.Add(nodeF.UniqueName);
                                    }
                                }
                            }
                        }
                    }
                }
                else if (_ccl.CreationType.Manual)
                {
                    // Manual mode has no real connector to inspect, so a new empty housing is used
                    // to obtain the symbol and its numeric value.
                    ConnectorHousing templateConnector = new ConnectorHousing();
                    if (templateConnector != null)
                    {
                        Pair<IFigure, double> result = FBDHelper.GetCircuitCheckJigSymbol(templateConnector, _ccl);
                        if (result != null)
                            new CCNodeWithSegmentInfo(m_design, result.FirstItem, 90, result.SecondItem);
                    }
                }
            }
            #endregion

            #region ClipCheckJig_horizontal
            if (_ccl.Fulldetails.ClipCheckJig_horizontal)
            {
                // Maps node names to an angle and a placement point; unlike the earth section, no
                // node figure lookup is made.
                Dictionary<string, Pair<double, PointD>> nodeMap = FBDHelper.GetNodeAngleMapByClipInfo(m_design);
                IFigure tempF3 = FBDHelper.GetCircuitCheckSymbol(HarnessTags.ClipCheckJig_horizontal);
                if (tempF3 != null)
                {
                    if (_ccl.CreationType.Auto)
                    {
                        foreach (var p in nodeMap)
                        {
                            bool ischeck = FBDHelper.CreateCheck(m_design, p.Key, HarnessTags.ClipCheckJig_horizontal);

                            if (ischeck) continue;

                            IFigure findF = tempF3.Copy();

                            // Centres the copy on the mapped point, then rotates it about that
                            // same point by the mapped angle.
                            Vector2D changeValue = new Vector2D((p.Value.SecondItem.X - tempF3.FitBox.CenterX), (p.Value.SecondItem.Y - tempF3.FitBox.CenterY));
                            findF.Move(changeValue);

                            findF = findF.RotateAt(p.Value.FirstItem, new PointD(p.Value.SecondItem.X, p.Value.SecondItem.Y));
                            findF.Tag = tempF3.Tag;

                            CreateFigureAction namingFigureAction = new CreateFigureAction(findF, figureContainer, selectionService, -1);
                            executionItems.Add(namingFigureAction);

                            // Relates the new figure to the map key directly, so the key must be
                            // the name the relation expects.
                            OneToOneRelation createOneToOneRelation = new OneToOneRelation(findF.UniqueName, p.Key, "");

                            executionItems.Add(new Lemonade.Core.Action.CreateOneToOneRelation(m_design.RelationContainer, createOneToOneRelation));
                        }
                    }
                    else if (_ccl.CreationType.Manual)
                    {
                        CCNodeWithSegmentInfo cn = new CCNodeWithSegmentInfo(m_design, tempF3, 0, 0);
                    }
                }
            }
            #endregion
            #region ClipCheckJig_vertical
            // Vertical clip jigs are handled only in Manual mode; Auto mode queues nothing for
            // them.
            if (_ccl.Fulldetails.ClipCheckJig_vertical)
            {
                if (_ccl.CreationType.Manual)
                {
                    IFigure tempF3 = FBDHelper.GetCircuitCheckSymbol(HarnessTags.ClipCheckJig_vertical);
                    if (tempF3 != null)
                    {
                        // When horizontal is also selected, its manual step has already run, so
                        // the vertical symbol is not offered.
                        if (!_ccl.Fulldetails.ClipCheckJig_horizontal)
                        {
                            CCNodeWithSegmentInfo cn = new CCNodeWithSegmentInfo(m_design, tempF3, 0, 0);
                        }
                    }
                }
            }
            #endregion

            #region Segment Jig Move
            // Name of the jig fetched below to replace each matched jig.
            string securityJigName = "IP-09";

            List<IFigure> jigs = new List<IFigure>();

            // Runs on every read regardless of flags or creation type, collecting figures on the
            // others layer for assignments whose JigName contains "SL".
            IList<JigAssignment> list = m_design.Document.PartAssignments.GetItems<JigAssignment>();
            foreach (JigAssignment l in list)
            {
                if (l.JigName.Contains("SL"))
                {
                    IFigure findJigF = otherlayer.FindFigure(l.Id);
                    if (findJigF != null)
                        jigs.Add(findJigF);
                }
            }

            foreach (IFigure jigF in jigs)
            {
                // Jigs without a relation entry are left unchanged; the relation's parent id must
                // name a figure on the node layer.
                if (oneToOneRealtions.ContainsKey(jigF.UniqueName))
                {
                    IOneToOneRelation iOneToOneRealtion = oneToOneRealtions[jigF.UniqueName];
                    IFigure nodeF = nodeLayer.FindFigure(iOneToOneRealtion.ParentRelationId);

                    if (nodeF == null)
                        continue;

                    // Queues the full removal of the old jig before its replacement is created,
                    // using the old jig's name.
                    HarnessItemDeletion<JigAssignment, Node> jigDeleteAction = new HarnessItemDeletion<JigAssignment, Node>(m_design, otherlayer, jigF.UniqueName);
                    executionItems.AddRange(jigDeleteAction.ExecutionItems);

                    Pair<Jig, CompoundFigure> findMetaJigDatabaseInfo = FBDHelper.GetJigFigureByJigName(m_design, securityJigName, false);

                    if (findMetaJigDatabaseInfo != null)
                    {
                        // The old jig must be a CompoundFigure or this cast throws. The
                        // replacement is translated by the old jig's pivot coordinates.
                        Vector2D changeValue = new Vector2D(((CompoundFigure)jigF).PivotX, ((CompoundFigure)jigF).PivotY);
                        findMetaJigDatabaseInfo.SecondItem.Move(changeValue);
                        // Bounds are recomputed after the move so the creation step sees the moved
                        // position.
                        findMetaJigDatabaseInfo.SecondItem.SetBoundBoxes();

                        // Reuses the old jig's rotation angle and node, tagged Manual, so the
                        // replacement takes the old jig's orientation.
                        FBDJigCreation fbdJigCreation = new FBDJigCreation(m_design, findMetaJigDatabaseInfo.FirstItem, findMetaJigDatabaseInfo.SecondItem, nodeF, jigF.RotationAngle, HarnessTags.Manual);
                        executionItems.AddRange(fbdJigCreation.ExecutionItems);
                    }
                }
            }
            #endregion
        }
        #endregion
    }
}
