/*
 * Builds the list of undoable actions that places circuit blocks on the connector cavities of a
 * harness design, one for each wire end read from the circuit table. Each wire becomes two end
 * records through FromList and ToList, and each end is matched to connector models by location
 * name and to a cavity by pin name. The first block on a cavity gets a colour block and, when the
 * housing data allows, a terminal insertion arrow. Later blocks on the same cavity are laid out in
 * rows per connector through a shared WireArrange and framed with a red check box. Figures are
 * built and moved while the list is assembled, but they reach the layers only through the
 * collected actions.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using GuiLabs.Undo;
using Lemonade;
using ZenbeNex;
using ZenbeNex.Command;
using Lemonade.Core;
using Lemonade.Core.Action;
using Lemonade.Mathmatics;
using WiringSystem.Model.Connectivity;
using WiringSystem.Model.Parts;
using WiringSystem.Presentor.Helper;
using WiringSystem.Presentor.Management;
using ConnectivityModel = WiringSystem.Model.Connectivity;
using PartAssignmentModel = WiringSystem.Model.PartAssignments;
using WiringSystem.Presentor.SingleAction;
using DevExpress.XtraEditors;

namespace WiringSystem.Presentor.CompositeAction
{
    public class CircuitBlockCreation : CompositeAction
    {
        /// <summary>
        /// Housing data keyed by connector part id; a connector whose PartId is missing here falls
        /// back to an empty ConnectorHousing.
        /// </summary>
        private Dictionary<string, ConnectorHousing> _conndbMap;
        public CircuitBlockCreation(IHarnessDesign design, Dictionary<string, ConnectorHousing> conndbMap)
            : base(design)
        {
            m_design = design;
            _conndbMap = conndbMap;
        }

        /// <summary>
        /// Each read of this property queries the design and the circuit table again and returns a
        /// new action list. The actions for each placed block are appended in a fixed order:
        /// contact point update, option and colour figures with their relations, the first-block or
        /// check-box figures, then the circuit model, the circuit text and its link to the cavity.
        /// </summary>
        public override IEnumerable<AbstractAction> ExecutionItems
        {
            get
            {
                // Circuit text, option text and colour-plating blocks go on the annotation layer,
                // while connector lookups, colour blocks, arrows and check boxes use the Others
                // layer.
                ILayer ann = AppHelper.GetLayer(m_design, HarnessLayerType.Annotation);
                ILayer layer = AppHelper.GetLayer(m_design, HarnessLayerType.Others);
                List<AbstractAction> items = new List<AbstractAction>();
                // Keyed and valued by cavity id; a cavity present here already has its first
                // circuit block, so any later block on it takes the check-box branch.
                Dictionary<string, string> existsCavityCheck = new Dictionary<string, string>();
                // One row layout per connector figure, keyed by its UniqueName, shared by every
                // cavity of that connector.
                Dictionary<string, WireArrange> wireArrangeList = new Dictionary<string, WireArrange>();

                WireArrange tmpWireArrange = new WireArrange();
                // The dictionary is passed by reference, so entries added by the helper mark
                // cavities before the loop adds its own.
                FBDHelper.SearchCircuitByCavityRelationInfoChk(m_design, ref existsCavityCheck);

                IList<WireList> wlist = FindHelper.GetDbWireListByIHarnessDesign(m_design, null);
                // A null table stops the build after the message box, and the caller receives null
                // rather than an empty list.
                if (wlist == null)
                {
                    XtraMessageBox.Show("CircuitTable can not be found. (DB connection error)");
                    return null;
                }
                Dictionary<string, WireList> wlistMap = FBDHelper.CreateWireListMap(wlist);
                List<WList> wires = new List<WList>();
                IList<CircuitReference> crefs = m_design.Document.Connectivities.GetItems<CircuitReference>();//회로블럭모델리스트
                Dictionary<string, List<CircuitReference>> crefByDesignNameMap = new Dictionary<string, List<CircuitReference>>();
                Pair<PartAssignmentModel.ConnectorAssignment, CavityAssignment> connectorWithCavityPair = new Pair<PartAssignmentModel.ConnectorAssignment, CavityAssignment>();

                //필드에 있는 커넥터Wire정보를 검색한다.
                foreach (WireList wl in wlist)
                {
                    // Null entries in the table are skipped, so they produce no end records.
                    WireList wire = wl;
                    if (wire != null)
                    {
                        // Both ends of a wire are queued, so a wire whose two ends sit on
                        // connectors in the design yields two circuit blocks.
                        wires.Add(FromList(wire));
                        wires.Add(ToList(wire));
                    }
                }

                //회로블럭리스트와 회로블럭이름에 따른 검색작업에 사용할 리스트 생성
                foreach (CircuitReference cRef in crefs)
                {
                    if (crefByDesignNameMap.ContainsKey(cRef.CircuitName) == false)
                    {
                        List<CircuitReference> sameNameCircuitModelList = new List<CircuitReference>();
                        sameNameCircuitModelList.Add(cRef);
                        crefByDesignNameMap.Add(cRef.CircuitName, sameNameCircuitModelList);
                    }
                    else
                    {
                        //검색 해쉬에 등록된 적이있다면 리스트에 추가한다
                        List<CircuitReference> sameNameCircuitModelList = crefByDesignNameMap[cRef.CircuitName];
                        sameNameCircuitModelList.Add(cRef);
                    }
                }

                //생성하려는 커넥터wireList를 검색하기 시작한다.
                foreach (WList wire in wires)
                {
                    // Only these fields of the end record drive placement; State is not read.
                    string connLoc = wire.ConnectorLocationName;
                    string pin = wire.Pin;
                    string netName = wire.WireName;
                    string option = wire.Option;
                    string platingType = wire.PinPlatingType;
                    string color = wire.Color;
                    double crossSectionArea = wire.CrossSectionArea;

                    // 커넥터의 정보를 이용해서 회로블록을 생성하려고 시작. 
                    bool hasProcess = true;

                    if (hasProcess)
                    {
                        // A location name can match several connector models, and the block is
                        // attempted on each of them.
                        Dictionary<string, PartAssignmentModel.ConnectorAssignment> connectorModelMapByName = FindHelper.GetConnectorModelMapByConnectorName(m_design, connLoc);
                        foreach (PartAssignmentModel.ConnectorAssignment connectorModel in connectorModelMapByName.Values)
                        {
                            // The connector figure is looked up on the Others layer by the model
                            // id.
                            var connectorFigure = layer.FindFigure(connectorModel.Id);

                            if (connectorFigure != null)
                            {
                                // The first end seen on a connector creates its layout; later ends
                                // on that connector reuse it, so row positions carry over between
                                // its cavities.
                                if (wireArrangeList.ContainsKey(connectorFigure.UniqueName) == false)
                                {
                                    //wire의 배열위치를 잡도록 값을 넣어준다.
                                    WireArrange wireArrange = new WireArrange();
                                    // Rows start at the connector's left edge and 3 units off its
                                    // bottom edge, and wrap once the running width passes the
                                    // connector width.
                                    wireArrange.standardX = connectorFigure.FitBox.Left;
                                    wireArrange.standardY = connectorFigure.FitBox.Bottom - 3;
                                    wireArrange.maxWidth = connectorFigure.FitBox.Width;

                                    wireArrangeList.Add(connectorFigure.UniqueName, wireArrange);
                                    tmpWireArrange = wireArrange;
                                }
                                else
                                {
                                    tmpWireArrange = wireArrangeList[connectorFigure.UniqueName];
                                }
                            }

                            //같은 캐비티에 같은 이름의 회로블럭이 있으면 추가하지 않는다.
                            bool hasAnotherSameCircuitNameInSameCavityInDesign = false;
                            // A block is skipped when the connector already holds a circuit with
                            // the same name whose cavity name equals this pin, so running the
                            // action again does not duplicate blocks.
                            Dictionary<string, CircuitReference> connectorWithCircuitMap = FindHelper.GetCircuitModelMapByConnectorModel(m_design, connectorModel);
                            foreach (var circuitRefModelOnConnector in connectorWithCircuitMap.Values)
                            {
                                if (circuitRefModelOnConnector.CircuitName.Equals(netName))
                                {
                                    CavityAssignment cavityModel = FindHelper.GetCavityModelByCircuitModel(m_design, circuitRefModelOnConnector);
                                    if (cavityModel.Name == pin)
                                    {
                                        hasAnotherSameCircuitNameInSameCavityInDesign = true;
                                        break;
                                    }
                                }
                            }

                            //이미 해당 캐비티에서 같은 네임의 회로가 검색된다면
                            if (hasAnotherSameCircuitNameInSameCavityInDesign)
                            {

                            }
                            else
                            {
                                Dictionary<string, CavityAssignment> cavityNameModelMap = FindHelper.GetCavityModelMapByConnectorModel(m_design, connectorModel);

                                //캐비티를 생성하는 정보가 캐버티에 없다면 조치가 없고, 캐비티가 있다면 캐비티 위치에 생성된다.
                                CavityAssignment cavityM = new CavityAssignment();

                                foreach (CavityAssignment cM in cavityNameModelMap.Values)
                                {
                                    if (cM.Name == pin)
                                    {
                                        cavityM = cM;
                                        break;
                                    }
                                }

                                // When no cavity matched the pin, cavityM is still the fresh
                                // instance from above, and a block is placed only if the
                                // annotation layer holds a figure with its id.
                                IFigure cavityFigure = ann.FindFigure(cavityM.Id);

                                if (cavityFigure != null)//캐비티중에서 같는 이름 캐비티를 발견하였을 경우 회로블럭을 배치하기 시작한다.
                                {
                                    ConnectorHousing conndb = new ConnectorHousing();
                                    if (_conndbMap.ContainsKey(connectorModel.PartId)) conndb = _conndbMap[connectorModel.PartId];

                                    bool isSplice = false;
                                    // A cavity number above 9 marks the circuit as a splice for
                                    // label creation. A non-numeric cavity name is not treated
                                    // as a splice.
                                    int cavityNumber;
                                    if (!string.IsNullOrEmpty(cavityM.Name) && int.TryParse(cavityM.Name, out cavityNumber) && cavityNumber > 9) isSplice = true;

                                    // The two marker characters are mapped to the letters G and V,
                                    // which are the values that trigger the colour-plating block
                                    // further down.
                                    if (platingType == "*") platingType = "G";
                                    if (platingType == "@") platingType = "V";

                                    CircuitReference circuitModel = new CircuitReference
                                    {
                                        Category = -9981,
                                        CircuitName = netName,
                                        OptionExpression = { Content = option },
                                        PlateMaterial = platingType
                                    };

                                    // The offset comes from circuits of the same name on this
                                    // housing; a zero offset is what later sends a repeated block
                                    // into the connector's row layout.
                                    Vector2D offsetPos = FBDHelper.GetVector2DBySameCircuitName(m_design, netName, conndb.InternalNumber);
                                    TextFigure circuitTxt = FBDHelper.CreateCircuitTextFigure(m_design, cavityFigure, netName, isSplice, offsetPos);
                                    // The text figure shares the model id, which is how the
                                    // contact point, relations and check box are tied back to this
                                    // circuit.
                                    circuitTxt.UniqueName = circuitModel.Id;

                                    ContactPoint point = m_design.Document.Connectivities.FindItem<ContactPoint>(cavityM.ContactPoint);
                                    // Queued first, so the contact point receives the new circuit
                                    // id before the model and figures are created.
                                    AddCircuitIdinContactPointAction action_1 = new AddCircuitIdinContactPointAction(point, circuitModel.Id);
                                    items.Add(action_1);

                                    IFigure optionFigure = null;
                                    if (!string.IsNullOrEmpty(option))
                                    {
                                        // The option text is built from the circuit text's current
                                        // position, so it is moved by the same offset if the text
                                        // is rearranged below.
                                        optionFigure = FBDHelper.CreateCircuitOptionTextFigure(m_design, circuitTxt, option);
                                        optionFigure.Tag = HarnessTags.CircuitOptionText;
                                        // The model records the option figure name so the option
                                        // text can be found from the circuit later.
                                        circuitModel.OptionExpression.AnnotationId = optionFigure.UniqueName;
                                        CreateFigureOnLayerAction action1_1 = new CreateFigureOnLayerAction(optionFigure, ann,
                                                                                                            m_design.Presentor.SelectionService);
                                        items.Add(action1_1);
                                        var action1_2 = new OneToOneRelation(optionFigure.UniqueName, circuitTxt.UniqueName, "");
                                        // The parent id ties this relation to the circuit model.
                                        action1_2.ParentRelationId = circuitModel.Id;
                                        var action1_3 = new CreateOneToOneRelation(m_design.RelationContainer, action1_2);
                                        items.Add(action1_3);
                                    }
                                    if (circuitModel.PlateMaterial == "G" || circuitModel.PlateMaterial == "V")
                                    {
                                        // Only plates mapped to G or V get this block; any other
                                        // plating value, including an empty one, adds nothing
                                        // here.
                                        TextFigure color_figure = FBDHelper.CreateTerminalColorBlock(m_design, circuitTxt, circuitModel.PlateMaterial);
                                        CreateFigureOnLayerAction action1_4 = new CreateFigureOnLayerAction(color_figure, ann,
                                                                                                            m_design.Presentor.SelectionService);
                                        items.Add(action1_4);

                                        var relte = new OneToOneRelation(color_figure.UniqueName, circuitTxt.UniqueName, "");
                                        var color_r = new CreateOneToOneRelation(m_design.RelationContainer, relte);
                                        items.Add(color_r);
                                    }

                                    //배치할 캐비티에 회로가 처음 생성되는 경우라면 회로블럭을 끄는 도트와 소선색상 블록을 배치할 정보를 생성할 수 있어야 함
                                    if (existsCavityCheck.ContainsKey(cavityM.Id) == false)
                                    {
                                        // Recorded before the figures are built, so a second end
                                        // on the same cavity within this same run already takes
                                        // the check-box branch.
                                        existsCavityCheck.Add(cavityM.Id, cavityM.Id);

                                        // The final true argument selects the first-block form of
                                        // the colour block; a null result skips both the colour
                                        // block and the insertion arrow.
                                        IFigure path = FBDHelper.GetColorBlock(color, crossSectionArea, circuitTxt, cavityFigure, true);
                                        if (path != null)
                                        {
                                            path.Tag = HarnessTags.CircuitBlock;
                                            CreateFigureOnLayerAction action1_5 = new CreateFigureOnLayerAction(path, layer,
                                                                                                                m_design.Presentor.SelectionService);
                                            items.Add(action1_5);

                                            var action_r5_2 = new OneToOneRelation(path.UniqueName, circuitTxt.UniqueName, "");
                                            var action_r5_21 = new CreateOneToOneRelation(m_design.RelationContainer, action_r5_2);
                                            items.Add(action_r5_21);

                                            //단말기 삽입방향 표시
                                            IFigure terminalMark = GetTerminalInsertFigure(circuitTxt, conndb, cavityM);
                                            if (terminalMark != null)
                                            {
                                                CreateFigureOnLayerAction insActMark = new CreateFigureOnLayerAction(terminalMark, layer,
                                                                                                                     m_design.Presentor.SelectionService);
                                                items.Add(insActMark);

                                                var insRltMark = new OneToOneRelation(terminalMark.UniqueName, circuitTxt.UniqueName, "");
                                                var insActRltMark = new CreateOneToOneRelation(m_design.RelationContainer, insRltMark);
                                                items.Add(insActRltMark);
                                            }
                                        }
                                    }
                                    //이미 캐비티에 회로블럭이 생성된 경우(중복된 회로명의 와이어가 추가되는 경우) : 체크박스 블록을 그림.
                                    else
                                    {
                                        // Only blocks without a same-name offset are rearranged.
                                        // With a connector width of 30, blocks go at running
                                        // widths 0, 12 and 24; the fourth sees 36 greater than 30,
                                        // shifts the row by 13 along Y and starts again at 0.
                                        if ((offsetPos.X == 0) && (offsetPos.Y == 0))
                                        {
                                            if (tmpWireArrange.sumOfWireWidth > tmpWireArrange.maxWidth)
                                            {
                                                tmpWireArrange.correctionValue = tmpWireArrange.correctionValue + 13;
                                                tmpWireArrange.sumOfWireWidth = 0;
                                            }

                                            // The offset moves the text's left and top edges to
                                            // the row origin plus the running width and row shift.
                                            Vector2D offset = new Vector2D(tmpWireArrange.standardX - circuitTxt.FitBox.Left + tmpWireArrange.sumOfWireWidth,
                                                                              tmpWireArrange.standardY - circuitTxt.FitBox.Top - tmpWireArrange.correctionValue);
                                            // The move must happen before the check box is built,
                                            // because the red frame is sized from the text's
                                            // bounds at that moment.
                                            circuitTxt.Move(offset);
                                            if (optionFigure != null) optionFigure.Move(offset);
                                            tmpWireArrange.sumOfWireWidth = tmpWireArrange.sumOfWireWidth + 12;
                                            tmpWireArrange.wireFigures.Add(circuitTxt);
                                        }

                                        List<IFigure> markBoxFigures = new List<IFigure>();

                                        // The cavity name is drawn in red next to the circuit text
                                        // as part of the check box.
                                        IFigure createCircuitNumTxt = FBDHelper.CreateCircuitNumberTextFigure(m_design, circuitTxt, cavityM.Name);
                                        createCircuitNumTxt.StrokeColor = System.Drawing.Color.Red;
                                        markBoxFigures.Add(createCircuitNumTxt);

                                        // This group exists only to measure the combined bounds of
                                        // the text and number; it is not added to any layer.
                                        var markFigures = new List<IFigure> { circuitTxt, createCircuitNumTxt };

                                        var markGrid = new CompoundFigure(markFigures);
                                        // The closed polyline traces the four corners of the
                                        // combined bounds, framing both the circuit text and its
                                        // number.
                                        var figureSquare = new PolylineFigure(new[] { new PointD(markGrid.FitBox.Left, markGrid.FitBox.Bottom), new PointD(markGrid.FitBox.Right, markGrid.FitBox.Bottom), new PointD(markGrid.FitBox.Right, markGrid.FitBox.Top), new PointD(markGrid.FitBox.Left, markGrid.FitBox.Top) }, true);
                                        figureSquare.StrokeColor = System.Drawing.Color.Red;
                                        figureSquare.SetBoundBoxes();
                                        markBoxFigures.Add(figureSquare);

                                        // The check box holds only the number and the frame, not
                                        // the circuit text, which is created separately below.
                                        CompoundFigure markMCompFigure = new CompoundFigure(markBoxFigures);
                                        markMCompFigure.SetBoundBoxes();
                                        markMCompFigure.Tag = HarnessTags.dtCheckBox;
                                        CreateFigureOnLayerAction actMarkM = new CreateFigureOnLayerAction(markMCompFigure, layer,
                                                                                                            m_design.Presentor.SelectionService);
                                        items.Add(actMarkM);

                                        var rltMarkM = new OneToOneRelation(markMCompFigure.UniqueName, circuitTxt.UniqueName, "");
                                        rltMarkM.ParentRelationId = circuitModel.Id;
                                        var actRltMarkM = new CreateOneToOneRelation(m_design.RelationContainer, rltMarkM);
                                        items.Add(actRltMarkM);

                                        // The false argument selects the repeated-block form of
                                        // the colour block; its result is tagged straight away
                                        // with no null check.
                                        IFigure path = FBDHelper.GetColorBlock(color, crossSectionArea, circuitTxt, cavityFigure, false);
                                        path.Tag = HarnessTags.CircuitBlock;
                                        CreateFigureOnLayerAction action_p = new CreateFigureOnLayerAction(path, layer, m_design.Presentor.SelectionService);
                                        items.Add(action_p);

                                        var action_rp = new OneToOneRelation(path.UniqueName, circuitTxt.UniqueName, "");
                                        var action_rp1 = new CreateOneToOneRelation(m_design.RelationContainer, action_rp);
                                        items.Add(action_rp1);
                                    }

                                    // These three actions run for every placed block, whichever of
                                    // the branches above was taken.
                                    var createModel_1 = new CreateConnectivityModelAction(m_design, circuitModel);
                                    items.Add(createModel_1);

                                    CreateFigureOnLayerAction action_2 = new CreateFigureOnLayerAction(circuitTxt, ann, m_design.Presentor.SelectionService);
                                    items.Add(action_2);
                                    // The circuit text is related to the cavity figure it was
                                    // placed on.
                                    var rel_1 = new OneToOneRelation(circuitTxt.UniqueName, cavityFigure.UniqueName, "");
                                    var action3_2 = new CreateOneToOneRelation(m_design.RelationContainer, rel_1);
                                    items.Add(action3_2);
                                }
                            }
                        }
                    }
                }
                return items;
            }
        }

        /// <summary>
        /// Returns the terminal insertion arrow for a cavity, or null when the cavity already has
        /// one, the cavity name is not numeric, no figure exists for the cavity, or the housing
        /// gives no U, D, L or R direction for that cavity number.
        /// </summary>
        private IFigure GetTerminalInsertFigure(TextFigure circuitTxt, ConnectorHousing conndb, CavityAssignment cavityM)
        {
            List<IFigure> childfigures = FindHelper.GetChildFigureListByParentId(m_design, cavityM.Id);
            foreach (IFigure fig in childfigures)
            {
                // Untagged child figures are passed over; any child tagged as a terminal direction
                // means an arrow is already present.
                if (fig.Tag == null)
                { }
                else if (fig.Tag.ToString() == HarnessTags.TerminalDirection)
                    return null;
            }

            // A non-numeric cavity name gets no direction arrow.
            int cvtyNum = 0;
            // A null name skips parsing, so cvtyNum stays 0 and the lookup below matches a
            // direction entry for cavity 0 if the housing has one.
            if (cavityM.Name != null && !int.TryParse(cavityM.Name, out cvtyNum)) return null;
            // The cavity figure is searched in the whole figure container, not just one layer.
            IFigure cavityfigure = m_design.Presentor.FigureContainer.FindFigure(cavityM.Id);
            if (cavityfigure == null) return null;

            string direction = "";
            // Only the first entry for the cavity number is used; its spaces are removed and its
            // first character is kept, so " R " becomes "R".
            foreach (InsertionDirection idir in conndb.TerminalInsertionDirection)
            {
                if (idir.CavityNumber == cvtyNum)
                {
                    direction = idir.Direction.Replace(" ", "");
                    if (!string.IsNullOrEmpty(direction))
                    {
                        direction = direction[0].ToString();
                    }
                    break;
                }
            }
            int direct = 0;
            // The letters map to codes 1 to 4; any other character or an empty direction leaves 0
            // and no arrow is made.
            if (direction == "U") direct = 1;
            else if (direction == "D") direct = 2;
            else if (direction == "L") direct = 3;
            else if (direction == "R") direct = 4;

            if (direct != 0)
            {
                // The arrow size scales with the sheet's horizontal grid step, so a step of 100
                // gives a size of 7.
                double graphSize = m_design.SheetInformation.GridStepX * 0.07;
                IFigure m_direction = FBDHelper.GetTerminalInsertDirection(direct, graphSize, cavityfigure);
                if (m_direction == null) return null; else return m_direction;
            }
            else
            {
                return null;
            }
        }

        /// <summary>
        /// Builds the end record for the wire's from side, copying the shared name, option, colour
        /// and area with the from connector, pin and plating.
        /// </summary>
        public WList FromList(WireList list)
        {
            WList from = new WList();
            from.WireName = list.WireName;
            from.Option = list.OptionExpression;
            from.ConnectorLocationName = list.FromConnectorId;
            from.Pin = list.FromPinId;
            from.Color = list.Color;
            from.CrossSectionArea = list.CrossSectionAreaVal;
            from.PinPlatingType = list.FromPinPlatingType;
            from.State = "";
            return from;
        }

        /// <summary>
        /// Mirror of FromList for the to side, using the to connector, pin and plating.
        /// </summary>
        public WList ToList(WireList list)
        {
            WList to = new WList();
            to.WireName = list.WireName;
            to.Option = list.OptionExpression;
            to.ConnectorLocationName = list.ToConnectorId;
            to.Pin = list.ToPinId;
            to.Color = list.Color;
            to.CrossSectionArea = list.CrossSectionAreaVal;
            to.PinPlatingType = list.ToPinPlatingType;
            to.State = "";
            return to;
        }

        /// <summary>
        /// One end of a wire as used for placement. The constructor gives the strings empty values
        /// except Color and Material, which stay null until set; FromList and ToList set Color but
        /// never Material.
        /// </summary>
        public class WList
        {
            public WList()
            {
                WireName = "";
                Option = "";
                ConnectorLocationName = "";
                Pin = "";
                PinPlatingType = "";
                CrossSectionArea = 0;
                State = "";
            }
            public string WireName { get; set; }
            public double CrossSectionArea { get; set; }
            public string Color { get; set; }
            public string Material { get; set; }
            public string ConnectorLocationName { get; set; }
            public string Pin { get; set; }
            public string PinPlatingType { get; set; }
            public string Option { get; set; }
            public string State { get; set; }
        }

        /// <summary>
        /// Row layout state for one connector. The standard point is the row origin, maxWidth the
        /// wrap limit, sumOfWireWidth the running X offset in steps of 12, and correctionValue the
        /// accumulated Y shift in steps of 13; wireFigures collects the texts placed through the
        /// layout.
        /// </summary>
        public class WireArrange
        {
            public WireArrange()
            {
                standardX = 0;
                standardY = 0;
                maxWidth = 0;
                sumOfWireWidth = 0;
                correctionValue = 0;
                wireFigures = new List<IFigure>();
            }
            public double standardX { get; set; }
            public double standardY { get; set; }
            public double maxWidth { get; set; }
            public double sumOfWireWidth { get; set; }
            public double correctionValue { get; set; }
            public List<IFigure> wireFigures { get; set; }
        }

    }
}
