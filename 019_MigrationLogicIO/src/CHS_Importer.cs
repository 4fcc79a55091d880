/*
 * Builds the schematic side of one diagram from its stored XML. Each content element goes to a
 * matching convertor, and the resulting pins, containers, splices, conductors, segments, ports,
 * indicators and hooks are recorded in the diagram's schematic connectivity. Each is also linked
 * to its logical entity through references and occurrences. Returned figures are added to a new
 * CAD control after the loop, because the later passes look figures up by id there and match
 * coordinates within 0.0001. Those passes build nodes that join pins, ports, hooks and segment
 * ends, write the node ids back onto the members, hide pins sitting on conductor ends and draw net
 * junctions.
 */
using Lemonade;
using ZenbeNex;
using ZenbeNex.Kernel;
using ZenbeNex.Util;
using Lemonade.Mathmatics;
using Migration.Logic.Connectivity;
using Migration.Logic.Container;
using Migration.Logic.Model;
using Migration.Logic.SchemConnectivity;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Xml;

namespace Migration.Logic.IO
{
    /// <summary>
    /// CHS 파일을 로딩한다.
    /// </summary>
    public class CHS_Importer
    {
        /// <summary>
        /// Diagram을 Loading한다.
        /// </summary>
        /// <param name="project">Project Container.</param>
        /// <param name="design">Design Container.</param>
        /// <param name="diagram">Diagram Container.</param>
        /// <returns>Loading 성공여부 반환.</returns>
        public bool LoadDiagramGraphics(L_Project project, L_Design design, L_Diagram diagram)
        {
            // XML Diagrma Node를 알아보고, Node를 Find한다.
            XmlNode diagramNode = diagram.Tag as XmlNode;
            // Tag holds the diagram's XML element. Once it is cleared below, a second call on the
            // same diagram stops here and returns false.
            if (diagramNode == null) return false;
            // Only an element whose name equals the Diagram node name is accepted. Any other
            // element returns false before a CAD control is created.
            if (!diagramNode.Name.Equals(CHS_DiagramNodes.Diagram)) return false;

            // DiagramContent Node를 찾음.
            XmlNode contentNode = CHS_XmlHelper.FindNode(diagramNode, CHS_DiagramNodes.DiagramContent);
            // Nothing has been changed yet when DiagramContent is missing, so the diagram keeps
            // its Tag.
            if (contentNode == null) return false;

            // Tag를 Clear한다. Memory 저장 공간을 줄여준다.
            diagramNode = null;
            // The XML is released from the diagram here, and contentNode still holds the part the
            // loop below needs.
            diagram.Tag = null;

            // 반환할 결과.            
            L_ConnectivityDocument connectivity = design.ConnectivityDocument;
            // connectivity belongs to the design and is shared by its diagrams, so occurrences
            // added below are filed under this diagram's id. schemconn belongs to this diagram
            // only.
            L_SchemConnectivityDocument schemconn = diagram.SchemConnectivity;
            CadControl cad = this.CreateCAD(diagram.BaseId);
            // The control is attached before any node search, because
            // GetPinWithConductorConnectionNodes and GetIndicatorHookWithShiledConnectionNodes
            // read it back through diagram.GraphicPresentor and return an empty list when it is
            // not an ICadPresentor.
            diagram.GraphicPresentor = cad;

            // Wiring System에서 사용되는 형태를 조립하기 위한 Helper Instance 조합 한다.
            List<IFigure> additionalFigures = new List<IFigure>();
            // All five convertors receive the same project, design, diagram and CAD control. Each
            // is created once and reused for every element of its kind.
            CHS_PinContainerConvertor pincontainerConvertor = new CHS_PinContainerConvertor(project, design, diagram, cad);
            CHS_ConductorConvertor conductorConvertor = new CHS_ConductorConvertor(project, design, diagram, cad);
            CHS_SpliceConvertor spliceConvertor = new CHS_SpliceConvertor(project, design, diagram, cad);
            CHS_IndicatorConvertor indicatorConvertor = new CHS_IndicatorConvertor(project, design, diagram, cad);
            CHS_PropertiedGraphicConvertor propGraphicConvertor = new CHS_PropertiedGraphicConvertor(project, design, diagram, cad);

            // Wiring System에서 사용되는 Helper Dictionary Instance Conductor와 연결되는 Pin List와 Wire Connectivity와 Conductor(Segment, PORT)의 끝/시작의 
            // Connector Connectivity를 생성한다.
            Dictionary<string, List<string>> pinToWireMap = GetPinToWireMap(connectivity);
            // The maps are built from the logical connectivity before any element is read, so they
            // cover every pin of the design. pinConductorMap holds shield ids only, and nets go to
            // their own map. A pin not drawn on this diagram yields no schematic ids later and
            // adds nothing.
            Dictionary<string, List<string>> pinConductorMap = GetPinToConductorMap(connectivity, LC_Types.Shield);
            Dictionary<string, List<string>> pinNetMap = GetPinToConductorMap(connectivity, LC_Types.Net);
            // Collects net nodes with three or more members. Once all figures exist, these become
            // junction figures.
            List<LSC_Node> netconductorLocationConditions = new List<LSC_Node>();

            // Elements are handled in document order, and a name matching none of the branches
            // below is skipped.
            foreach (object obj in contentNode.ChildNodes)
            {
                // XmlNode로 형변환 시킨다.
                XmlNode fnode = obj as XmlNode;
                if (fnode == null) continue;

                // Node별로 처리를 시작한다.
                string nodename = fnode.Name;
                // GroundDevice takes the device branch below, since only the Connector name is
                // tested there.
                if (nodename.Equals(CHS_SchemNodes.Connector) || nodename.Equals(CHS_SchemNodes.Device) || nodename.Equals(CHS_SchemNodes.GroundDevice))
                {
                    // PinContainer를 변환시키고, LSC 구성에 사용되는 Dictionary를 생성한다.
                    CHS_SchemPinContainer lcContainer = pincontainerConvertor.ConvertSchem(fnode);
                    Dictionary<string, string> lcPinIdMap = lcContainer.SchemPinIdMap;
                    // containerType becomes each pin's parent type. SetConnectedPinVisibility
                    // later acts only on pins whose parent type equals the connector type.
                    string containerType = CHS_XmlHelper.ToSchemConnectivityName(fnode);

                    // Schem Pin 정보를 구성한다.
                    foreach (CHS_SchemPin lscPin in lcContainer.SchemPins)
                    {
                        // Schematic에서 사용하는 Pin 정보를 구성한다.
                        schemconn.LSC_Pins.Add(lscPin.Id, new LSC_Pin()
                        {
                            BaseId = lscPin.Id
                            ,
                            Parent = new LC_ParentInfo()
                            {
                                BaseId = lcContainer.Id
                                ,
                                TypeName = containerType
                            }
                        });

                        // Connectivity에서 사용하는 Pin 정보를 구성한다.
                        AddSchemReference(diagram, lscPin, LC_Types.Pin);
                        // Each pin gets a reference from its schematic id to its logical id, which
                        // FindSchemReference reads back later. It also gets an occurrence on the
                        // logical pin under this diagram id. A pin without a connection reference
                        // gets the reference but no occurrence.
                        AddSchemOccurence<LC_Pin>(connectivity, lscPin, diagram.BaseId, LC_Types.Pin);
                    }

                    // Connector 이면
                    if (nodename.Equals(CHS_SchemNodes.Connector))
                    {
                        AddSchemReference(diagram, lcContainer, LC_Types.Connector);
                        AddSchemOccurence<LC_Connector>(connectivity, lcContainer, diagram.BaseId, LC_Types.Connector);
                        // Connector entries keep the container's attachment id.
                        // SetConnectedPinVisibility compares it with a device pin's parent to
                        // decide whether a mating pin is hidden.
                        diagram.SchemConnectivity.LSC_Connectors.Add(lcContainer.Id, new LSC_Connector() { BaseId = lcContainer.Id, SchemAttachmentId = lcContainer.SchemAttachmentId, SchemPinIds = lcContainer.SchemPinIdMap });
                    }
                    // Device이면
                    else
                    {
                        // Devices and ground devices are recorded against the logical device
                        // collection and keep only their pin id map, with no attachment id.
                        AddSchemReference(diagram, lcContainer, LC_Types.Device);
                        AddSchemOccurence<LC_Device>(connectivity, lcContainer, diagram.BaseId, LC_Types.Device);
                        diagram.SchemConnectivity.LSC_Devices.Add(lcContainer.Id, new LSC_Device() { BaseId = lcContainer.Id, SchemPinIds = lcPinIdMap });
                    }

                    // 별도로 사용될 Figure를 저장한다.
                    additionalFigures.AddRange(lcContainer.Figures);
                }
                // Splice이면
                else if (nodename.Equals(CHS_SchemNodes.Splice))
                {
                    // 변환시킴.
                    CHS_SchemSplice schemSplice = spliceConvertor.ConvertSchem(fnode);
                    // The splice is recorded even when its schematic pin has no id. In that case
                    // SchemPinId is empty, and no pin, reference, occurrence or figure is added
                    // for it.
                    diagram.SchemConnectivity.LSC_Splices.Add(schemSplice.Id, new LSC_Splice() { BaseId = schemSplice.Id, SchemPinId = schemSplice.SchemPin.Id });

                    // SchemPin이 존재할 때
                    if (!string.IsNullOrEmpty(schemSplice.SchemPin.Id))
                    {
                        // LSC_Pin을 추가한다.
                        schemconn.LSC_Pins.Add(schemSplice.SchemPin.Id, new LSC_Pin() { BaseId = schemSplice.SchemPin.Id, Parent = new LC_ParentInfo() { BaseId = schemSplice.Id, TypeName = LSC_Types.Splice } });

                        // Referenece, Occurence를 추가한다.
                        AddSchemReference(diagram, schemSplice, LC_Types.Splice);
                        AddSchemOccurence<LC_Splice>(connectivity, schemSplice, diagram.BaseId, LC_Types.Splice);
                        AddSchemReference(diagram, schemSplice.SchemPin, LC_Types.Pin);
                        AddSchemOccurence<LC_Pin>(connectivity, schemSplice.SchemPin, diagram.BaseId, LC_Types.Pin);

                        // 별도로 쓰일 Figure를 저장한다.
                        additionalFigures.AddRange(schemSplice.Figures);
                    }
                }
                // Conductor를 정의하는 Node 들이면
                else if (nodename.Equals(CHS_SchemNodes.Wire) || nodename.Equals(CHS_SchemNodes.Shield) || nodename.Equals(CHS_SchemNodes.Net))
                {
                    // 변환한다.
                    CHS_SchemConductor schemConductor = conductorConvertor.ConvertSchem(fnode);
                    // One conductor conversion serves all three names; only the logical collection
                    // used for the reference and occurrence differs.
                    if (nodename.Equals(CHS_SchemNodes.Wire))
                    {
                        AddSchemReference(diagram, schemConductor, LC_Types.Wire);
                        AddSchemOccurence<LC_Wire>(connectivity, schemConductor, diagram.BaseId, LC_Types.Wire);
                    }
                    else if (nodename.Equals(CHS_SchemNodes.Shield))
                    {
                        AddSchemReference(diagram, schemConductor, LC_Types.Shield);
                        AddSchemOccurence<LC_Shield>(connectivity, schemConductor, diagram.BaseId, LC_Types.Shield);
                    }
                    else if (nodename.Equals(CHS_SchemNodes.Net))
                    {
                        AddSchemReference(diagram, schemConductor, LC_Types.Net);
                        AddSchemOccurence<LC_Net>(connectivity, schemConductor, diagram.BaseId, LC_Types.Net);
                    }

                    // Conductor를 추가한다.
                    schemconn.LSC_Conductors.Add(schemConductor.Id, new LSC_Conductor() { BaseId = schemConductor.Id, SegmentSchemIds = schemConductor.SchemSegmentIds });

                    // Segment 정보를 추가한다.
                    foreach (CHS_SchemSegment segment in schemConductor.SchemSegments)
                    {
                        // Each segment points back to its conductor by schematic id.
                        schemconn.LSC_Segments.Add(segment.Id, new LSC_Segment() { BaseId = segment.Id, ParentConductorSchemId = schemConductor.Id });
                    }

                    // Port 정보를 추가한다.
                    foreach (CHS_SchemPort port in schemConductor.SchemPorts)
                    {
                        schemconn.LSC_Ports.Add(port.Id, new LSC_Port() { BaseId = port.Id });
                    }

                    // Segments and ports are already registered at this point, which
                    // SetNodeConnectivity needs, since it writes node ids only onto members it
                    // finds in LSC_Segments or LSC_Ports. Nets join any segment ends that
                    // coincide, while wires and shields join only consecutive segments.
                    if (nodename.Equals(CHS_SchemNodes.Net))
                    {
                        // Example: three net segments whose starts all lie at (0,0) give one node
                        // of three components, which GetThreeMoreConnectionNodes passes on for a
                        // junction figure. A node of two ends is a plain joint and gets no
                        // junction.
                        List<LSC_Node> tconds = this.GetNetConnectionNodes(schemConductor);
                        foreach (LSC_Node node in tconds)
                        {
                            // Nodes are stored under their BaseId; port nodes use the port id.
                            diagram.SchemConnectivity.LSC_Nodes.Add(node.BaseId, node);
                        }
                        SetNodeConnectivity(diagram, tconds);
                        List<LSC_Node> tconds_more_3 = this.GetThreeMoreConnectionNodes(tconds);
                        netconductorLocationConditions.AddRange(tconds_more_3);
                    }
                    else
                    {
                        // Only each segment and the one after it in SchemSegments are tested for a
                        // shared end, so segments are expected in drawing order.
                        List<LSC_Node> tconds = this.GetConductorConnectionNodes(schemConductor);
                        foreach (LSC_Node node in tconds)
                        {
                            diagram.SchemConnectivity.LSC_Nodes.Add(node.BaseId, node);
                        }
                        SetNodeConnectivity(diagram, tconds);
                    }

                    // 별도로 쓰일 Figure을 저장한다.
                    additionalFigures.AddRange(schemConductor.Figures);
                }
                // Indicator이면
                else if (nodename.Equals(CHS_SchemNodes.Indicator))
                {
                    // 변환시킨다.
                    CHS_SchemIndicator indicator = indicatorConvertor.ConvertSchem(fnode);

                    // Schem Indicator를 추가한다.
                    diagram.SchemConnectivity.LSC_Indicators.Add(indicator.Id, new LSC_Indicator() { BaseId = indicator.Id, HookIds = indicator.SchemHookupIds });

                    // Connectivity Indicator가 존재하는지 여부를 파악한다.
                    if (connectivity.LC_Indicators.ContainsKey(indicator.ConnectionReferenceId))
                    {
                        // Connectivity를 선언한다.
                        LC_Indicator tempValue = connectivity.LC_Indicators[indicator.ConnectionReferenceId];

                        // Indicator가 null이 아니면
                        if (tempValue != null)
                        {
                            // Indicator Reference를 추가한다.
                            AddSchemReference(diagram, indicator, LC_Types.Indicator);
                            // The reference and occurrence are added only when the design knows
                            // the indicator's connection reference and the entry is not null. The
                            // schematic indicator and its hooks are recorded either way.
                            AddSchemOccurence<LC_Indicator>(connectivity, indicator, diagram.BaseId, LC_Types.Indicator);
                        }
                    }

                    // Schem Hook을 SchemHookupIds를 따라서 추가한다.
                    foreach (CHS_SchemHookup hook in indicator.SchemHookups)
                    {
                        // Hook line end points are copied onto LSC_Hook because the hook searches
                        // below match them against segment ends.
                        diagram.SchemConnectivity.LSC_Hooks.Add(hook.Id, new LSC_Hook() { BaseId = hook.Id, X1 = hook.HookLine.X1, Y1 = hook.HookLine.Y1, X2 = hook.HookLine.X2, Y2 = hook.HookLine.Y2 });
                    }
                    // 별도로 사용될 Figure를 추가한다.
                    additionalFigures.AddRange(indicator.Figures);
                }
                // PropertiedGraphic이면
                else if (nodename.Equals(CHS_SchemNodes.Propertiedgraphic))
                {
                    // 별도로 사용될 Figure들을 저장한다.
                    additionalFigures.AddRange(propGraphicConvertor.Convert(fnode));
                }
            }

            // All collected figures go into the control at once. The pin, hook and visibility
            // passes below find pins and segments by id in this container.
            this.AddFigures(cad, additionalFigures);

            // Pin Nodes Area
            Dictionary<string, string> conductorConnectedSchemPinIds = new Dictionary<string, string>();
            // PIN-WIRE
            List<LSC_Node> pinWireNodes = this.GetPinWithConductorConnectionNodes<LC_Wire>(design, diagram, pinToWireMap);
            // Node ids are written onto pins and segment ends before the nodes are stored. A later
            // pass touching the same segment end overwrites the id set by an earlier one, so the
            // order of these passes decides which node a shared end keeps.
            this.SetNodeConnectivity(diagram, pinWireNodes);
            // Each pin figure found on a wire end is hidden and its id recorded. The dictionary is
            // shared by the three pin passes and read by SetConnectedPinVisibility at the end.
            this.SetPinVisibility(pinWireNodes, cad.FigureContainer, conductorConnectedSchemPinIds);
            foreach (LSC_Node node in pinWireNodes)
            {
                diagram.SchemConnectivity.LSC_Nodes.Add(node.BaseId, node);
            }
            // PIN-SHIELD
            List<LSC_Node> pinShieldNodes = this.GetPinWithConductorConnectionNodes<LC_Shield>(design, diagram, pinConductorMap);
            this.SetNodeConnectivity(diagram, pinShieldNodes);
            this.SetPinVisibility(pinShieldNodes, cad.FigureContainer, conductorConnectedSchemPinIds);
            foreach (LSC_Node node in pinShieldNodes)
            {
                diagram.SchemConnectivity.LSC_Nodes.Add(node.BaseId, node);
            }
            // PIN-NET
            List<LSC_Node> pinNetNodes = this.GetPinWithConductorConnectionNodes<LC_Net>(design, diagram, pinNetMap);
            this.SetNodeConnectivity(diagram, pinNetNodes);
            this.SetPinVisibility(pinNetNodes, cad.FigureContainer, conductorConnectedSchemPinIds);
            foreach (LSC_Node node in pinNetNodes)
            {
                diagram.SchemConnectivity.LSC_Nodes.Add(node.BaseId, node);
            }

            // Indicator HOOK-SHIELD segment.   연결점 찾기.
            List<LSC_Node> indicatorHookShieldNodes = this.GetIndicatorHookWithShiledConnectionNodes(design, diagram);
            // Hooks of each indicator are joined to segments of the shield that belongs to the
            // indicator's multicore.
            this.SetNodeConnectivity(diagram, indicatorHookShieldNodes);
            foreach (LSC_Node node in indicatorHookShieldNodes)
            {
                diagram.SchemConnectivity.LSC_Nodes.Add(node.BaseId, node);
            }

            // Shield segment - Indicator HOOK.   연결을 찾기.
            List<LSC_Node> shieldIndicatorHookNodes = this.GetShieldWithIndicatorConnectionNodes(design, diagram, cad.FigureContainer);
            this.SetNodeConnectivity(diagram, shieldIndicatorHookNodes);
            foreach (LSC_Node node in shieldIndicatorHookNodes)
            {
                diagram.SchemConnectivity.LSC_Nodes.Add(node.BaseId, node);
            }

            // Conductor와 연결된 Connector Pin에 이어지는 SCHEM PIN의 Visible을 설정한다.
            this.SetConnectedPinVisibility(design, diagram, cad.FigureContainer, conductorConnectedSchemPinIds);

			// Net Junction Figure를 생성한다.
			List<IFigure> junctions = CHS_Convertor.GetNetJunctionFigures(diagram, netconductorLocationConditions);
			// Junction figures are added last, after every node of this diagram exists. They come
			// from the net nodes with three or more members gathered in the loop.
			this.AddFigures(cad, junctions);

            // Exceptions thrown by the convertors are not caught here and reach the caller.
            return true;
        }


        /// <summary>
        /// Creates the diagram's drawing control, named with the diagram id and docked to fill
        /// whatever container it is later placed in.
        /// </summary>
        private CadControl CreateCAD(string diagramId)
        {
            CadControl cad = new CadControl();
            cad.Id = diagramId;
            cad.Dock = DockStyle.Fill;

            return cad;
        }

        /// <summary>
        /// Hides the figure of each pin component in the given nodes and records its schematic id
        /// in connectedSchemPins. Segment, port and hook components are passed over. Pins whose
        /// figure is missing or not IVisible are neither hidden nor recorded. An id already present
        /// is not added again, so the three pin passes can share one dictionary.
        /// </summary>
        private void SetPinVisibility(List<LSC_Node> nodes, IFigureContainer figureCtner, Dictionary<string, string> connectedSchemPins)
        {
            foreach (LSC_Node node in nodes)
            {
                foreach (LSC_NodeComponent com in node.Components)
                {
                    // Pin
                    if (com.TypeName.Equals(LSC_Types.Pin))
                    {
                        string schemId = com.BaseId;
                        IVisible vis = figureCtner.FindFigure(schemId) as IVisible;
                        if (vis != null)
                        {
                            if (!connectedSchemPins.ContainsKey(schemId)) connectedSchemPins.Add(schemId, schemId);

							vis.CanSee = false;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// For each pin hidden on a conductor end that belongs to a connector, follows the logical
        /// pin to its mating pin through ConnectedPinId and sets the visibility of that mating
        /// pin's figures on this diagram. A figure is hidden when drawn on the same connector or on
        /// the device the connector is attached to, and shown otherwise.
        /// </summary>
        private void SetConnectedPinVisibility(L_Design design, L_Diagram diagram, IFigureContainer figureCtner, Dictionary<string, string> conductorConnectedSchemPins)
        {
            L_ConnectivityDocument connectDoc = design.ConnectivityDocument;
            L_SchemConnectivityDocument schemDoc = diagram.SchemConnectivity;
            string diagramId = diagram.BaseId;

            // Conductor하고 연결이 되는 Pin들은 Figure의 Visible을 False로 만든다..
            foreach (string connectorSchemPinId in conductorConnectedSchemPins.Values)
            {
                LSC_Pin schemPin = schemDoc.LSC_Pins[connectorSchemPinId];
                if (schemPin == null) continue;
                // Only connector pins take part; device and splice pins skip to the next id.
                if (!schemPin.Parent.TypeName.Equals(LSC_Types.Connector)) continue;

                L_SchemReference schemRef_Pin = diagram.FindSchemReference(connectorSchemPinId);
                if (schemRef_Pin == null) continue;

                // The reference added during loading maps the schematic pin back to its logical
                // pin.
                LC_Pin matchedPyPin = connectDoc.LC_Pins[schemRef_Pin.ConnectivityId];
                if (matchedPyPin == null) continue;
                // A pin with no mating pin ends here.
                if (string.IsNullOrEmpty(matchedPyPin.ConnectedPinId)) continue;

                string schemAttachId = schemPin.Parent.BaseId;
                LSC_Connector connector = schemDoc.LSC_Connectors[schemAttachId];
                // The connector entry supplies the attachment id used in the device test below.
                if (connector == null) continue;

                LC_Pin connectedPyPin = connectDoc.LC_Pins[matchedPyPin.ConnectedPinId];
                if (connectedPyPin == null) continue;

                // Only the mating pin's schematic copies on this diagram are considered.
                L_SchemOccurence wireConnOccr = connectedPyPin.FindSchemOccurence(diagramId);
                if (wireConnOccr == null) continue;

                foreach (string wireSchemPinId in wireConnOccr.SchemIds)
                {
                    // Pins already hidden because a conductor ends on them keep their state.
                    if (conductorConnectedSchemPins.ContainsKey(wireSchemPinId)) continue;

                    LSC_Pin schemPin_wire = schemDoc.LSC_Pins[wireSchemPinId];
                    if (schemPin_wire == null) continue;

                    string parentAttachId = schemPin_wire.Parent.BaseId;
                    string parentAttachType = schemPin_wire.Parent.TypeName;

                    IVisible wirePinVisible = figureCtner.FindFigure(wireSchemPinId) as IVisible;
                    if (wirePinVisible == null) continue;

                    bool isextendWire = false;
                    // Example: a connector pin on container C1 whose connector entry has
                    // attachment D1. A mating pin drawn on C1, or on device D1, is hidden. One
                    // drawn on device D2 or on another connector is set visible.
                    if (schemAttachId.Equals(parentAttachId))
                    {
                        isextendWire = true;
                    }
                    else
                    {
                        if (parentAttachType.Equals(LSC_Types.Device) && connector.SchemAttachmentId.Equals(parentAttachId))
                        {
                            isextendWire = true;
                        }
                    }

                    // Visibility is set both ways, so a mating pin hidden earlier can be made
                    // visible again here.
                    wirePinVisible.CanSee = !isextendWire;
                }
            }
        }

        /// <summary>
        /// Maps each logical pin id to the wires that start or end on it. Example: wire W1 from P1
        /// to P2 and wire W2 from P2 to P3 give P1→[W1], P2→[W1,W2] and P3→[W2]. A wire whose two
        /// ends are the same pin is listed twice, and empty end ids are skipped.
        /// </summary>
        private Dictionary<string, List<string>> GetPinToWireMap(L_ConnectivityDocument connectivity)
        {
            // Pin To Wire를 생성시킨다.
            Dictionary<string, LC_Wire>.ValueCollection wireCollection = connectivity.LC_Wires.Values;
            Dictionary<string, List<string>> pinToWireMap = new Dictionary<string, List<string>>();

            // 일단, WireList에서 Pin을 찾아 내어 pinToWireMap에 추가한다.
            foreach (LC_Wire wire in wireCollection)
            {
                string fromPinId = wire.FromPinId;
                this.AddPinToConductorMap(pinToWireMap, fromPinId, wire.BaseId);

                string toPinId = wire.ToPinId;
                this.AddPinToConductorMap(pinToWireMap, toPinId, wire.BaseId);
            }

            return pinToWireMap;
        }

        /// <summary>
        /// Maps each pin id to the shields or nets that list it, chosen by type, and any other type
        /// gives an empty map. A conductor listing a pin twice appears twice under it.
        /// </summary>
        private Dictionary<string, List<string>> GetPinToConductorMap(L_ConnectivityDocument connectivity, string type)
        {
            // Pin To Conductor를 생성시킨다.
            Dictionary<string, List<string>> pinToConductorMap = new Dictionary<string, List<string>>();

            if (LC_Types.IsShield(type))
            {
                Dictionary<string, LC_Shield>.ValueCollection shieldCollection = connectivity.LC_Shields.Values;
                foreach (LC_Shield shield in shieldCollection)
                {
                    foreach (string pinId in shield.PindIds)
                    {
                        this.AddPinToConductorMap(pinToConductorMap, pinId, shield.BaseId);
                    }
                }
            }
            else if (LC_Types.IsNet(type))
            {
                Dictionary<string, LC_Net>.ValueCollection netCollection = connectivity.LC_Nets.Values;
                foreach (LC_Net net in netCollection)
                {
                    foreach (string pinId in net.PinIds)
                    {
                        this.AddPinToConductorMap(pinToConductorMap, pinId, net.BaseId);
                    }
                }
            }


            return pinToConductorMap;
        }

        /// <summary>
        /// Files on the logical entity named by schem.ConnectionReferenceId that it is drawn on
        /// diagramId as schem.Id. The type string selects the collection. An id missing from that
        /// collection, or a null entry, adds nothing.
        /// </summary>
        private void AddSchemOccurence<T>(L_ConnectivityDocument connectivityDoc, CHS_Schem schem, string diagramId, string type) where T : class, L_ILogicEntity
        {
            // Splice
            if (LC_Types.IsSplice(type))
            {
                if (connectivityDoc.LC_Splices.ContainsKey(schem.ConnectionReferenceId))
                {
                    LC_Splice tempValue = connectivityDoc.LC_Splices[schem.ConnectionReferenceId];
                    // The entry is reached through LC_Base, whose AddSchemOccurence receives the
                    // diagram id and the schematic id.
                    if (tempValue != null) (tempValue as LC_Base)?.AddSchemOccurence(diagramId, schem.Id);
                }
            }
            // Wire
            else if (LC_Types.IsWire(type))
            {
                if (connectivityDoc.LC_Wires.ContainsKey(schem.ConnectionReferenceId))
                {
                    LC_Wire tempValue = connectivityDoc.LC_Wires[schem.ConnectionReferenceId];
                    if (tempValue != null) (tempValue as LC_Base)?.AddSchemOccurence(diagramId, schem.Id);
                }
            }
            // Shield
            else if (LC_Types.IsShield(type))
            {
                if (connectivityDoc.LC_Shields.ContainsKey(schem.ConnectionReferenceId))
                {
                    LC_Shield tempValue = connectivityDoc.LC_Shields[schem.ConnectionReferenceId];
                    if (tempValue != null) (tempValue as LC_Base)?.AddSchemOccurence(diagramId, schem.Id);
                }
            }
            // Net
            else if (LC_Types.IsNet(type))
            {
                if (connectivityDoc.LC_Nets.ContainsKey(schem.ConnectionReferenceId))
                {
                    LC_Net tempValue = connectivityDoc.LC_Nets[schem.ConnectionReferenceId];
                    if (tempValue != null) (tempValue as LC_Base)?.AddSchemOccurence(diagramId, schem.Id);
                }
            }
            // Indicator
            else if (LC_Types.IsIndicator(type))
            {
                if (connectivityDoc.LC_Indicators.ContainsKey(schem.ConnectionReferenceId))
                {
                    LC_Indicator tempValue = connectivityDoc.LC_Indicators[schem.ConnectionReferenceId];
                    if (tempValue != null) (tempValue as LC_Base)?.AddSchemOccurence(diagramId, schem.Id);
                }
            }
            // Pin
            else if (LC_Types.IsPin(type))
            {
                // Only the pin branch skips null or empty reference ids before the lookup.
                if (!string.IsNullOrEmpty(schem.ConnectionReferenceId))
                {
                    if (connectivityDoc.LC_Pins.ContainsKey(schem.ConnectionReferenceId))
                    {
                        LC_Pin tempValue = connectivityDoc.LC_Pins[schem.ConnectionReferenceId];
                        if (tempValue != null) (tempValue as LC_Base)?.AddSchemOccurence(diagramId, schem.Id);
                    }
                }
            }
            // Connector
            else if (LC_Types.IsConnector(type))
            {
                if (connectivityDoc.LC_Connectors.ContainsKey(schem.ConnectionReferenceId))
                {
                    LC_Connector tempValue = connectivityDoc.LC_Connectors[schem.ConnectionReferenceId];
                    if (tempValue != null) (tempValue as LC_Base)?.AddSchemOccurence(diagramId, schem.Id);
                }
            }
            // Device
            else if (LC_Types.IsDevice(type))
            {
                if (connectivityDoc.LC_Devices.ContainsKey(schem.ConnectionReferenceId))
                {
                    LC_Device tempValue = connectivityDoc.LC_Devices[schem.ConnectionReferenceId];
                    if (tempValue != null) (tempValue as LC_Base)?.AddSchemOccurence(diagramId, schem.Id);
                }
            }
        }

        /// <summary>
        /// Adds to the diagram a reference from the schematic id to the connection reference id and
        /// its logical type. FindSchemReference reads these back in SetConnectedPinVisibility and
        /// GetIndicatorHookWithShiledConnectionNodes.
        /// </summary>
        private void AddSchemReference(L_Diagram diagram, CHS_Schem schem, string connectivityType)
        {
            diagram.AddSchemReference(new L_SchemReference(schem.Id, schem.ConnectionReferenceId, connectivityType));
        }

        /// <summary>
        /// Null or empty pin ids are ignored. The list for a pin is created on first use, and
        /// conductor ids are appended in call order with duplicates kept.
        /// </summary>
        private void AddPinToConductorMap(Dictionary<string, List<string>> pinToConductorMap, string pinId, string conductorId)
        {
            if (string.IsNullOrEmpty(pinId)) return;

            // PinID가 없으면, 데이터를 만들어 준다.
            if (!pinToConductorMap.ContainsKey(pinId)) pinToConductorMap.Add(pinId, new List<string>());

            // PinID에 따른 WireID를 추가해준다.
            pinToConductorMap[pinId].Add(conductorId);
        }


        /// <summary>
        /// Builds one node for each combination of a schematic pin and a segment end it touches.
        /// The pins come from the map passed in, and the segments come from every wire occurrence
        /// in every diagram (those not drawn on this diagram are skipped). The type parameter T is not used; the segments are always taken from
        /// LC_Wires, so a shield or net id in the map adds a node only if a wire has the same id.
        /// </summary>
        private List<LSC_Node> GetPinWithConductorConnectionNodes<T>(L_Design design, L_Diagram diagram, Dictionary<string, List<string>> pinToConductorMap) where T : LC_Base
        {
            // Nodes need figure coordinates, so no node can be built without a CAD presentor.
            ICadPresentor p = diagram.GraphicPresentor as ICadPresentor;
            if (p == null) return new List<LSC_Node>();

            List<LSC_Node> nodes = new List<LSC_Node>();
            L_ConnectivityDocument connectivity = design.ConnectivityDocument;
            L_SchemConnectivityDocument schemconn = diagram.SchemConnectivity;
            PointD ptPin = new PointD(0.0, 0.0);
            PointD ptSegStart = new PointD(0.0, 0.0);
            PointD ptSegEnd = new PointD(0.0, 0.0);

            // 일단, WireList에서 주어진 Pin을 찾아 추출 시킨다.
            foreach (KeyValuePair<string, List<string>> pinConductor in pinToConductorMap)
            {
                // Wire connectivity에 정의된 Pin 식별자를 추출시킨다.
                string pinId = pinConductor.Key;
                // Pin 식별자에 연결된 Wire 식별자 목록을 추출시킨다.
                List<string> wireIds = pinConductor.Value;

                // The schematic pins drawn for this pin on this diagram (none when it is not drawn here).
                IEnumerable<string> schemPinIds = L_Helper.FindSchemIds(design, diagram, pinId, LC_Types.Pin);

                // Schematic에서 Pin 식별자를 추출시킨다.
                foreach (string schemPinId in schemPinIds)
                {
                    // Every schematic pin of the logical pin is tried against every wire id listed
                    // for it, so a pin drawn twice can gain a node for each drawing.
                    foreach (string wireId in wireIds)
                    {
                        // List를 선언한다.
                        List<string> segments = new List<string>();

                        // Wire Connectivity에서 Wire 식별자를 추출시킨다.
                        if (connectivity.LC_Wires.ContainsKey(wireId))
                        {
                            // Wire의 모든 Occurence에서 Schem ID를 모은다.
                            foreach (KeyValuePair<string, L_SchemOccurence> occur in connectivity.LC_Wires[wireId].OccurenceMap)
                            {
                                // The occurrence ids are used as conductor ids, since each one is
                                // looked up in LSC_Conductors below.
                                segments.AddRange(occur.Value.SchemIds);
                            }

                            // var Occurence Segment에 있는 Schem ID를 추출해 내어 Schem Conductor에 찾는다.
                            foreach (string segId in segments)
                            {
                                LSC_Conductor cond = L_Helper.FindItem(schemconn.LSC_Conductors, segId);
                                if (cond == null) continue;

                                // Schem Conductor 정보에서 Schem Segment 식별자를 뽑는다.에 추출시킨다.
                                // Segment 식별자에 Line 정보를 조합하고, Schem Pin 위치 정보를 가져와서 Line point별에 따라서 조건식에 따라서 node를 생성해 낸다.
                                // Conductor에 연결된 모든 Segment를 체크를 하게 된다.
                                foreach (string segmentSchemId in cond.SegmentSchemIds)
                                {
                                    ILineSegment segm = p.FigureContainer.FindFigure(segmentSchemId) as ILineSegment;
                                    if (segm == null) continue;

                                    // The pin figure is taken as a circle, and its centre is the
                                    // connection point.
                                    ICircle pin = p.FigureContainer.FindFigure(schemPinId) as ICircle;
                                    if (pin == null) continue;

                                    // 초기화를 시킨다.
                                    ptPin.X = pin.CenterX;
                                    ptPin.Y = pin.CenterY;

                                    // Pin과 Line의 시작점에 연결되어있는지 체크한다.
                                    LSC_PointLocation loc = LSC_PointLocation.None;

                                    ptSegStart.X = segm.X1;
                                    ptSegStart.Y = segm.Y1;
                                    // Example: pin centre (10,20) and segment (10,20)-(30,20)
                                    // match at the start within 0.0001, giving Start. The end is
                                    // tested only if the start failed, so a zero-length segment on
                                    // the pin counts as Start.
                                    if (GeometryUtil.AreEqual(ptPin, ptSegStart, 0.0001))
                                    {
                                        // Start Location에 놓는다.
                                        loc = LSC_PointLocation.Start;
                                    }

                                    // Pin과 Line의 끝점에 연결되어있는지 체크한다.
                                    if (loc == LSC_PointLocation.None)
                                    {
                                        ptSegEnd.X = segm.X2;
                                        ptSegEnd.Y = segm.Y2;
                                        if (GeometryUtil.AreEqual(ptPin, ptSegEnd, 0.0001))
                                        {
                                            // End Location에 놓는다.
                                            loc = LSC_PointLocation.End;
                                        }
                                    }

                                    if (loc != LSC_PointLocation.None)
                                    {
                                        LSC_Node node = new LSC_Node();
                                        node.AddComponent(new LSC_NodeComponent(schemPinId, LSC_Types.Pin, LSC_PointLocation.None));
                                        node.AddComponent(new LSC_NodeComponent(segmentSchemId, LSC_Types.Segment, loc));
                                        nodes.Add(node);
                                        // break leaves only the segment loop. Each pin and
                                        // conductor occurrence yields at most one node, from the
                                        // first touching segment in SegmentSchemIds order.
                                        break;
                                    }
                                }
                            }
                        }
                    }
                }
            }

            return nodes;
        }

        /// <summary>
        /// Builds the nodes of one net conductor: port nodes first, then one node for each group of
        /// segment ends lying on the same point.
        /// </summary>
        private List<LSC_Node> GetNetConnectionNodes(CHS_SchemConductor conductor)
        {
            // Port Node는 별도로 추가 시킨다.
            List<LSC_Node> nodes = new List<LSC_Node>();
            this.AddPortNodes(conductor, nodes);

            // With zero or one segment there are no two ends to join, so only port nodes are
            // returned.
            if (conductor.SchemSegments.Count <= 1) return nodes;

            // Segment 끝점들이 같은 위치에 있으면 Node로 정의한다.
            List<LSC_NodeComponent> coms = new List<LSC_NodeComponent>();
            List<PointD> lines = new List<PointD>();
            Dictionary<int, List<int>> coupleLineIndices = new Dictionary<int, List<int>>();
            foreach (CHS_SchemSegment segment in conductor.SchemSegments)
            {
                // Endpoint index 2k is the start of segment k and 2k+1 is its end. coms holds the
                // matching node component at the same index.
                lines.Add(new PointD(segment.Line.X1, segment.Line.Y1));
                coms.Add(new LSC_NodeComponent(segment.Id, LSC_Types.Segment, LSC_PointLocation.Start));

                lines.Add(new PointD(segment.Line.X2, segment.Line.Y2));
                coms.Add(new LSC_NodeComponent(segment.Id, LSC_Types.Segment, LSC_PointLocation.End));
            }

            // 라인을 추출시킨다.
            int count = lines.Count;
            // matchTypeIndex marks endpoints already placed in a group, so each endpoint joins at
            // most one node.
            Dictionary<int, bool> matchTypeIndex = new Dictionary<int, bool>();
            for (int i = 0; i < count; i++)
            {
                matchTypeIndex.Add(i, false);
            }

            int outerCount = count - 1;
            // Each unmatched endpoint i gathers every later unmatched endpoint equal to it within
            // 0.0001. Matching is against point i only and is not chained through j. Example:
            // starts of segments 0, 1 and 2 at (0,0) are indices 0, 2 and 4, grouped as {0,2,4}
            // under key 0.
            for (int i = 0; i < outerCount; i++)
            {
                // 연결된 라인을 찾는다.
                if (matchTypeIndex[i]) continue;

                for (int j = i + 1; j < count; j++)
                {
                    if (matchTypeIndex[j]) continue;

                    PointD pt1 = lines[i];
                    PointD pt2 = lines[j];

                    // 점이 같으면
                    if (GeometryUtil.AreEqual(pt1, pt2, 0.0001d))
                    {
                        matchTypeIndex[i] = true;
                        matchTypeIndex[j] = true;

                        // i is already a key once it has matched an earlier j in this same inner
                        // loop. A new group list starts as {i, j}.
                        if (coupleLineIndices.ContainsKey(i))
                        {
                            coupleLineIndices[i].Add(j);
                        }
                        else
                        {
                            List<int> indice = new List<int>() { i, j };
                            coupleLineIndices.Add(i, indice);
                        }
                    }
                }
            }

            // Node를 만든다.
            foreach (List<int> idices in coupleLineIndices.Values)
            {
                LSC_Node node = new LSC_Node();
                foreach (int idx in idices)
                {
                    node.AddComponent(coms[idx]);
                }

                if (node.NumOfComponents >= 2) nodes.Add(node);
            }

            return nodes;
        }

        /// <summary>
        /// Builds the nodes of a wire or shield conductor: port nodes, then one node for each pair
        /// of consecutive segments whose ends touch.
        /// </summary>
        private List<LSC_Node> GetConductorConnectionNodes(CHS_SchemConductor conductor)
        {
            List<LSC_Node> nodes = new List<LSC_Node>();

            // Conductor Pair가 만들어진다.
            List<Pair<int, int>> cindices = GetCondPairs(conductor);

            // Port Node는 별도로 추가 시킨다.
            this.AddPortNodes(conductor, nodes);

            // Schematic Conductor에 있는 Segment List를 추출시킨다.
            foreach (Pair<int, int> pair in cindices)
            {
                // 다음 시작점을 찾는다.
                CHS_SchemSegment lastSegment = conductor.SchemSegments[pair.FirstItem];
                CHS_SchemSegment nextSegment = conductor.SchemSegments[pair.SecondItem];

                // Four end pairings are tested in order: last end to next start, last start to
                // next end, start to start, then end to end. The first that matches within 0.0001
                // sets both locations. Example: last (0,0)-(10,0) and next (10,0)-(10,5) match on
                // the first test, giving End and Start.
                LSC_PointLocation lastLocation = LSC_PointLocation.None;
                LSC_PointLocation nextLocation = LSC_PointLocation.None;

                // 위치를 찾는다.
                if (!GeometryUtil.AreEqual(lastSegment.Line.X2, nextSegment.Line.X1, 0.0001) || !GeometryUtil.AreEqual(lastSegment.Line.Y2, nextSegment.Line.Y1, 0.0001))
                {
                    if (!GeometryUtil.AreEqual(lastSegment.Line.X1, nextSegment.Line.X2, 0.0001) || !GeometryUtil.AreEqual(lastSegment.Line.Y1, nextSegment.Line.Y2, 0.0001))
                    {
                        if (!GeometryUtil.AreEqual(lastSegment.Line.X1, nextSegment.Line.X1, 0.0001) || !GeometryUtil.AreEqual(lastSegment.Line.Y1, nextSegment.Line.Y1, 0.0001))
                        {
                            if (GeometryUtil.AreEqual(lastSegment.Line.X2, nextSegment.Line.X2, 0.0001) && GeometryUtil.AreEqual(lastSegment.Line.Y2, nextSegment.Line.Y2, 0.0001))
                            {
                                lastLocation = LSC_PointLocation.End;
                                nextLocation = LSC_PointLocation.End;
                            }
                        }
                        else
                        {
                            lastLocation = LSC_PointLocation.Start;
                            nextLocation = LSC_PointLocation.Start;
                        }
                    }
                    else
                    {
                        lastLocation = LSC_PointLocation.Start;
                        nextLocation = LSC_PointLocation.End;
                    }
                }
                else
                {
                    lastLocation = LSC_PointLocation.End;
                    nextLocation = LSC_PointLocation.Start;
                }

                // Consecutive segments that share no end within tolerance produce no node.
                if (lastLocation != LSC_PointLocation.None && nextLocation != LSC_PointLocation.None)
                {
                    LSC_Node node = new LSC_Node();
                    node.AddComponent(new LSC_NodeComponent(lastSegment.Id, LSC_Types.Segment, lastLocation));
                    node.AddComponent(new LSC_NodeComponent(nextSegment.Id, LSC_Types.Segment, nextLocation));
                    nodes.Add(node);
                }
            }

            return nodes;
        }

        /// <summary>
        /// Groups components by hook id, each group being a hook component followed by the shield
        /// segments touching it. Each group becomes one node.
        /// </summary>
        private List<LSC_Node> GetShieldWithIndicatorConnectionNodes(L_Design design, L_Diagram diagram, IFigureContainer figureCtner)
        {
            List<LSC_Node> nodes = new List<LSC_Node>();
            Dictionary<string, LC_Shield>.ValueCollection shieldCollection = design.ConnectivityDocument.LC_Shields.Values;
            Dictionary<string, List<LSC_NodeComponent>> list = new Dictionary<string, List<LSC_NodeComponent>>();
            PointD startPoint = new PointD(0.0, 0.0);
            PointD endPoint = new PointD(0.0, 0.0);

            foreach (LC_Shield shield in shieldCollection)
            {
                // Indicator Id 값이 있으면 다음으로 넘어간다.
                if (!string.IsNullOrEmpty(shield.IndicatorId)) continue;

                // Indicator Id 값이 비어 있으면.
                if (string.IsNullOrEmpty(shield.IndicatorId))
                {
                    // 다음으로 넘어간다.
                    continue;
                }

                // shield indicator Id 값을 찾아낸다.
                string s_ind_cid = shield.IndicatorId;

                // Indicator Occurence 정보를 보고 SchemConductor Id를 찾는다.
                LC_Indicator ind = design.ConnectivityDocument.LC_Indicators[s_ind_cid];
                if (ind == null)
                {
                    // 다음으로 넘어간다.
                    continue;
                }
                // Indicator Occurence Map이 있는지 체크한다.
                L_SchemOccurence id_occ = ind.FindSchemOccurence(diagram.BaseId);
                if (id_occ == null)
                {
                    // 다음으로 넘어간다.
                    continue;
                }

                // Shield Occurence Map이 있는지 체크한다.
                L_SchemOccurence sid_occ = shield.FindSchemOccurence(diagram.BaseId);
                if (sid_occ == null)
                {
                    // 다음으로 넘어간다.
                    continue;
                }

                // Line별 Figure를 LSC_SegmentId를 이용해 추출해 확보한다.
                List<IFigure> f_lss = new List<IFigure>();
                foreach (string lss_id in sid_occ.SchemIds)
                {
                    LSC_Conductor lsc_cond = diagram.SchemConnectivity.LSC_Conductors[lss_id];
                    if (lsc_cond == null) continue;

                    // Conductor를 조사한다.
                    foreach (string lss_lss_id in lsc_cond.SegmentSchemIds)
                    {
                        LSC_Segment lsc_segment = diagram.SchemConnectivity.LSC_Segments[lss_lss_id];
                        if (lsc_segment == null) continue;

                        IFigure fig = figureCtner.FindFigure(lss_lss_id);
                        if (fig == null) continue;

                        f_lss.Add(fig);
                    }
                }

                // Hook별로 Scheme Id를 찾아낸다.
                foreach (string indocc_ind_id in id_occ.SchemIds)
                {
                    LSC_Indicator lscind = diagram.SchemConnectivity.LSC_Indicators[indocc_ind_id];
                    if (lscind == null) continue;

                    foreach (string ind_hookid in lscind.HookIds)
                    {
                        // Schematic Hook ID를 찾는다.
                        LSC_Hook lsc_hook = diagram.SchemConnectivity.LSC_Hooks[ind_hookid];
                        if (lsc_hook == null) continue;

                        foreach (IFigure seg in f_lss)
                        {
                            ILineSegment segm = seg as ILineSegment;
                            if (segm == null) continue;

                            LSC_PointLocation location = LSC_PointLocation.None;

                            // Tests run hook end to segment start (Start), hook end to segment end
                            // (End), hook start to segment end (End), then hook start to segment
                            // start (Start). endPoint still holds the segment end when the third
                            // test runs.
                            startPoint.X = lsc_hook.X2;
                            startPoint.Y = lsc_hook.Y2;
                            endPoint.X = segm.X1;
                            endPoint.Y = segm.Y1;

                            // X2 Y2 , X1 Y1
                            if (GeometryUtil.AreEqual(startPoint, endPoint, 0.0001))
                            {
                                location = LSC_PointLocation.Start;
                            }

                            // X2 Y2 , X2 Y2
                            if (location == LSC_PointLocation.None)
                            {
                                endPoint.X = segm.X2;
                                endPoint.Y = segm.Y2;

                                if (GeometryUtil.AreEqual(startPoint, endPoint, 0.0001))
                                {
                                    location = LSC_PointLocation.End;
                                }
                            }

                            // X1 Y1 , X2 Y2
                            if (location == LSC_PointLocation.None)
                            {
                                startPoint.X = lsc_hook.X1;
                                startPoint.Y = lsc_hook.Y1;

                                if (GeometryUtil.AreEqual(startPoint, endPoint, 0.0001))
                                {
                                    location = LSC_PointLocation.End;
                                }
                            }

                            // X1 Y1, X1 Y1
                            if (location == LSC_PointLocation.None)
                            {
                                endPoint.X = segm.X1;
                                endPoint.Y = segm.Y1;

                                if (GeometryUtil.AreEqual(startPoint, endPoint, 0.0001))
                                {
                                    location = LSC_PointLocation.Start;
                                }
                            }

                            if (location != LSC_PointLocation.None)
                            {
                                if (!list.ContainsKey(ind_hookid))
                                {
                                    list.Add(ind_hookid, new List<LSC_NodeComponent>());
                                    list[ind_hookid].Add(new LSC_NodeComponent() { BaseId = ind_hookid, Location = LSC_PointLocation.None, TypeName = LSC_Types.Hook });
                                }

                                // The segment component is named by the figure's UniqueName.
                                list[ind_hookid].Add(new LSC_NodeComponent() { BaseId = seg.UniqueName, Location = location, TypeName = LSC_Types.Segment });
                            }
                        }
                    }
                }
            }

            foreach (var items in list)
            {
                LSC_Node node = new LSC_Node();
                foreach (LSC_NodeComponent com in items.Value)
                {
                    node.AddComponent(com);
                }

                nodes.Add(node);
            }

            return nodes;
        }

        /// <summary>
        /// Pairs each segment index with the next: 4 segments give (0,1), (1,2) and (2,3). One or
        /// no segment gives an empty list because the loop bound is count − 1.
        /// </summary>
        private List<Pair<int, int>> GetCondPairs(CHS_SchemConductor conductor)
        {
            List<Pair<int, int>> pairs = new List<Pair<int, int>>();

            int count = conductor.SchemSegments.Count - 1;
            for (int i = 0; i < count; i++)
            {
                pairs.Add(new Pair<int, int>(i, i + 1));
            }

            return pairs;
        }

        /// <summary>
        /// For each port, finds the first segment with an end at the port location and adds a node
        /// joining the port and that segment end. The node takes the port id as BaseId, which
        /// becomes its storage key and the NodeId written onto the port. A port touching no segment
        /// gets no node.
        /// </summary>
        private void AddPortNodes(CHS_SchemConductor conductor, List<LSC_Node> nodes)
        {
            Vector2D ptPort = new Vector2D(0.0, 0.0);

            // Port 값과 Schematic Conductor에 있는 Segment List를 추출시킨다.
            foreach (CHS_SchemPort port in conductor.SchemPorts)
            {
                // Conductors List를 추출시킨다.
                foreach (CHS_SchemSegment segment in conductor.SchemSegments)
                {
                    LSC_PointLocation loc = LSC_PointLocation.None;

                    // Point A1
                    ptPort.X = segment.Line.X1;
                    ptPort.Y = segment.Line.Y1;
                    if (GeometryUtil.AreEqual(port.Location, ptPort, 0.0001))
                    {
                        loc = LSC_PointLocation.Start;
                    }

                    // Point A2
                    ptPort.X = segment.Line.X2;
                    ptPort.Y = segment.Line.Y2;
                    if (GeometryUtil.AreEqual(port.Location, ptPort, 0.0001))
                    {
                        loc = LSC_PointLocation.End;
                    }

                    if (loc != LSC_PointLocation.None)
                    {
                        LSC_Node node = new LSC_Node();
                        node.AddComponent(new LSC_NodeComponent(port.Id, LSC_Types.Port, LSC_PointLocation.None));
                        node.AddComponent(new LSC_NodeComponent(segment.Id, LSC_Types.Segment, loc));
                        node.BaseId = port.Id;
                        nodes.Add(node);
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// Joins each hook of an indicator on this diagram to the shield of the multicore owning
        /// that indicator. The chain runs from the schematic indicator to its reference, the
        /// logical indicator, the parent multicore, ShieldConductorId, and the shield's schematic
        /// conductors here with their segment figures. Any missing link skips the indicator.
        /// </summary>
        private List<LSC_Node> GetIndicatorHookWithShiledConnectionNodes(L_Design design, L_Diagram diagram)
        {
            ICadPresentor p = diagram.GraphicPresentor as ICadPresentor;
            if (p == null) return new List<LSC_Node>();

            List<LSC_Node> nodes = new List<LSC_Node>();
            L_ConnectivityDocument connectivity = design.ConnectivityDocument;
            L_SchemConnectivityDocument schemconn = diagram.SchemConnectivity;
            PointD ptSegStart = new PointD(0.0, 0.0);
            PointD ptSegEnd = new PointD(0.0, 0.0);
            PointD ptHookStart = new PointD(0.0, 0.0);
            PointD ptHookEnd = new PointD(0.0, 0.0);

            Dictionary<string, LSC_Indicator>.ValueCollection lscIndCollection = diagram.SchemConnectivity.LSC_Indicators.Values;
            foreach (LSC_Indicator lscInd in lscIndCollection)
            {
                L_SchemReference lscIndRef = diagram.FindSchemReference(lscInd.BaseId);
                if (lscIndRef == null)
                {
                    // 다음으로 넘어간다.
                    continue;
                }

                // The reference added while loading maps the schematic indicator to its logical
                // id.
                LC_Indicator conInd = connectivity.LC_Indicators[lscIndRef.ConnectivityId];
                if (conInd == null)
                {
                    // 다음으로 넘어간다.
                    continue;
                }

                if (conInd.Parent == null)
                {
                    // 다음으로 넘어간다.
                    continue;
                }

                string multiCoreId = conInd.Parent.BaseId;
                // The indicator's parent id is looked up as a multicore id.
                LC_Multicore multicore = connectivity.LC_Multicores[multiCoreId];
                if (multicore == null)
                {
                    // 다음으로 넘어간다.
                    continue;
                }

                string shieldId = multicore.ShieldConductorId;
                if (string.IsNullOrEmpty(shieldId))
                {
                    // 다음으로 넘어간다.
                    continue;
                }

                // Only the shield's schematic conductors on this diagram are tried.
                IEnumerable<string> lscShieldIds = L_Helper.FindSchemIds(design, diagram, shieldId, LC_Types.Shield);
                foreach (string hookId in lscInd.HookIds)
                {
                    // Schematic Hook ID를 찾는다.
                    LSC_Hook lscHook = schemconn.LSC_Hooks[hookId];
                    if (lscHook == null) continue;

                    foreach (string shieldSchemId in lscShieldIds)
                    {
                        LSC_Conductor lscCon = schemconn.LSC_Conductors[shieldSchemId];
                        if (lscCon == null) continue;

                        foreach (string segmentId in lscCon.SegmentSchemIds)
                        {
                            // Schematic Hook ID를 찾는다.
                            ILineSegment segment = p.FigureContainer.FindFigure(segmentId) as ILineSegment;
                            if (segment == null) continue;

                            LSC_PointLocation location = LSC_PointLocation.None;

                            // Tests run hook end to segment start (Start), hook start to segment
                            // end (End), hook start to segment start (Start), then hook end to
                            // segment end (End). The location names the segment end, and the first
                            // match wins.
                            ptHookStart.X = lscHook.X1;
                            ptHookStart.Y = lscHook.Y1;
                            ptHookEnd.X = lscHook.X2;
                            ptHookEnd.Y = lscHook.Y2;
                            ptSegStart.X = segment.X1;
                            ptSegStart.Y = segment.Y1;
                            ptSegEnd.X = segment.X2;
                            ptSegEnd.Y = segment.Y2;

                            // 주어진 Location에 놓는다.
                            if (GeometryUtil.AreEqual(ptHookEnd, ptSegStart, 0.0001))
                                location = LSC_PointLocation.Start;

                            // 일종에 Else if ... X1 Y1 , X2 Y2
                            if (location == LSC_PointLocation.None)
                                if (GeometryUtil.AreEqual(ptHookStart, ptSegEnd, 0.0001))
                                    location = LSC_PointLocation.End;

                            // X1 Y1, X1 Y1
                            if (location == LSC_PointLocation.None)
                                if (GeometryUtil.AreEqual(ptHookStart, ptSegStart, 0.0001))
                                    location = LSC_PointLocation.Start;

                            // X2 Y2 , X2 Y2
                            if (location == LSC_PointLocation.None)
                                if (GeometryUtil.AreEqual(ptHookEnd, ptSegEnd, 0.0001))
                                    location = LSC_PointLocation.End;

                            // Location이 변경되면
                            if (location != LSC_PointLocation.None)
                            {
                                LSC_Node node = new LSC_Node();
                                node.AddComponent(new LSC_NodeComponent(hookId, LSC_Types.Hook, LSC_PointLocation.None));
                                node.AddComponent(new LSC_NodeComponent(segmentId, LSC_Types.Segment, location));
                                nodes.Add(node);
                                // break keeps one node per hook and shield conductor, taken from
                                // the first segment in SegmentSchemIds order that touches the
                                // hook.
                                break;
                            }
                        }
                    }
                }
            }

            return nodes;
        }

        /// <summary>
        /// Keeps nodes of three or more components, which are the branch points of a net;
        /// two-member nodes are plain joints.
        /// </summary>
        private List<LSC_Node> GetThreeMoreConnectionNodes(List<LSC_Node> nodes)
        {
            List<LSC_Node> results = new List<LSC_Node>();

            // Component가 3개 이상인 Node만 추출한다.
            foreach (var node in nodes)
            {
                if (node.NumOfComponents >= 3) results.Add(node);
            }

            return results;
        }


        /// <summary>
        /// Writes each node's BaseId onto its members, looking each component id up in segments,
        /// ports, pins and hooks in that order. The first collection holding the id wins, and ids
        /// found in none are ignored. For segments, Start sets StartNodeId and any other location
        /// sets EndNodeId. A later assignment overwrites, so the last node applied to a member
        /// keeps it.
        /// </summary>
        private void SetNodeConnectivity(L_Diagram diagram, List<LSC_Node> nodes)
        {
            // Connectivity가 업데이트.
            L_SchemConnectivityDocument conn = diagram.SchemConnectivity;
            foreach (LSC_Node node in nodes)
            {
                foreach (LSC_NodeComponent com in node.Components)
                {
                    // Check.
                    if (conn.LSC_Segments.ContainsKey(com.BaseId))
                    {
                        LSC_Segment segment = conn.LSC_Segments[com.BaseId];

                        if (com.Location == LSC_PointLocation.Start)
                            segment.StartNodeId = node.BaseId;
                        else
                            segment.EndNodeId = node.BaseId;
                    }
                    else if (conn.LSC_Ports.ContainsKey(com.BaseId))
                    {
                        LSC_Port port = conn.LSC_Ports[com.BaseId];
                        port.NodeId = node.BaseId;
                    }
                    else if (conn.LSC_Pins.ContainsKey(com.BaseId))
                    {
                        LSC_Pin pin = conn.LSC_Pins[com.BaseId];
                        pin.NodeId = node.BaseId;
                    }
                    else if (conn.LSC_Hooks.ContainsKey(com.BaseId))
                    {
                        LSC_Hook hook = conn.LSC_Hooks[com.BaseId];
                        hook.NodeId = node.BaseId;
                    }
                }
            }
        }

        /// <summary>
        /// Adds figures to the presentor's container in list order; the CAD control is passed in as
        /// its ICadPresentor.
        /// </summary>
        private void AddFigures(ICadPresentor cad, List<IFigure> figures)
        {
            foreach (IFigure fig in figures)
            {
                cad.FigureContainer.AddFigure(fig);
            }
        }
    }
}
