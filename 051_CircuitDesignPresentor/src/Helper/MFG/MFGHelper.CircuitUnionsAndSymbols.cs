/*
 * Builds manufacturing-drawing data and figures for a circuit design. GetJointDic collects joint
 * and splice contacts from the wire list. GetUnionWires links wires through shared contacts,
 * joints and pair groups, and GetCirUnionDic turns each linked group into per-wire route records
 * with end contacts, path and lengths. CreateBasicConnSymbol lays out a numbered grid of cavity
 * cells. AddSymbolDrawings generates a symbol for each connector, stacks the symbols into columns
 * inside a start frame, and records all the new figures in one undo transaction.
 */
namespace CircuitDesignPresentor.Helper.MFG
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using ZenbeNex;
    using ZenbeNex.Kernel;
    using Lemonade.Mathmatics;
    using DevExpress.XtraEditors;
    using Lemonade;
    using System.Drawing;
    using System.ComponentModel;
    // using CircuitDesignPackage.Report.Extension; (no file declares this namespace)
    // using CircuitDesignPackage.Library.LibGenerator; (no file declares this namespace)
    using CircuitDesignPackage;
    using CircuitDesignPackage.Report;
    using CircuitDesignPackage.Connectivity;
    using CircuitDesignPackage.Document;
    using CircuitDesignPresentor.Gui.PropertyM;
    using GuiLabs.Undo;

    public static partial class MFGHelper
    {
        #region Create Drawing Element
        /// <summary>
        /// Returns the contact stored under the "connLoc|connPin" key, creating a NORMAL contact
        /// with that location and cavity the first time the key is seen. A repeated key therefore
        /// returns the same instance, so any state later added to it is shared by every caller that
        /// uses that key. The key format matches the contact keys that GetCirUnionDic looks up.
        /// </summary>
        static ContactInfo setNormalCpInfo(ref System.Collections.Generic.Dictionary<string, ContactInfo> cpMap, string connLoc, string connPin)
        {
            string newKey = connLoc + "|" + connPin;
            if (cpMap.ContainsKey(newKey))
                return cpMap[newKey];

            ContactInfo c = new ContactInfo();
            c.Type = "NORMAL";
            c.ConnLoc = connLoc;
            c.CavityNo = connPin;
            cpMap.Add(newKey, c);
            return c;
        }

        /// <summary>
        /// Produces one entry per group of connected wires, keyed by the bracketed wire names in
        /// discovery order, for example "[W1][W2]". Each value holds a route record for every wire
        /// in the group that resolves to at least two schematic nodes. Groups are emitted from
        /// smallest to largest.
        /// </summary>
        public static Dictionary<string, List<SublistRouteInfo>> GetCirUnionDic(ICircuitDesign _design, IEnumerable<MFGWireData> wireList, Dictionary<string, ContactInfo> contactDic, Dictionary<string, ContactInfo> jointDic, Dictionary<string, List<string>> pairWireDic)
        {
            //1. List up union-wires
            Dictionary<int, List<string>> unionDic = new Dictionary<int, List<string>>();
            // Shared visited list: a wire already pulled into an earlier group is skipped here, so
            // each wire belongs to exactly one group and no group is empty.
            List<string> chkWires = new List<string>();
            int key = 1;
            foreach (var wire in wireList)
            {
                if (chkWires.Contains(wire.WIRE)) continue;
                List<string> unionWires = GetUnionWires(new List<string> { wire.WIRE }, contactDic, jointDic, pairWireDic, ref chkWires);
                unionDic.Add(key++, unionWires);
            }

            // OrderBy is stable, so groups of equal size keep their discovery order.
            var unionDicSorted = unionDic.OrderBy(c => c.Value.Count());

            // 2. 전선드로윙정보 생성
            Dictionary<string, List<SublistRouteInfo>> retDic = new Dictionary<string, List<SublistRouteInfo>>();
            foreach (var kv in unionDicSorted)
            {
                string partID = "";
                List<SublistRouteInfo> srInfoList = new List<SublistRouteInfo>();
                foreach (string wName in kv.Value)
                {
                    // The name is appended before the node check below, so a wire skipped for
                    // having too few nodes still appears in the key.
                    partID = partID + "[" + wName + "]";
                    // First throws if a name gathered through the contact, joint or pair
                    // dictionaries has no matching entry in wireList.
                    CircuitDesignPackage.Report.MFGWireData wireData = wireList.First(w => w.WIRE.Equals(wName));
                    List<string> visitedNodes = new List<string>();

                    var nodes = GetNodeSchmByWireNameForSublist(_design, wName, ref visitedNodes, null);
                    // A route needs both end nodes, so wires with fewer than two nodes get no
                    // route record.
                    if (nodes.Count < 2) continue;

                    var routeNodeAndSegment = CircuitDesignPackage.FindQueries.RouteNodeAndSegment(_design, nodes[0], nodes[1]);
                    List<string> path = routeNodeAndSegment.FirstItem.ToList();

                    // Only a route returned exactly end-to-start is reversed, so the path runs
                    // from nodes[0] to nodes[1]. A route that matches neither orientation is kept
                    // as returned.
                    if (path.Count > 0 && path.First() == nodes[1].Id && path.Last() == nodes[0].Id)
                    {
                        path.Reverse(); // 경로 구간이 도면상 역순으로 잡혀 있으면 변경함
                    }
                    // When no route is found, the path becomes the start node alone, so Path is
                    // never empty.
                    if (path.Count == 0)
                        path.Add(nodes[0].Id);

                    // Left-Right 구분함
                    var leftMainJNTWName = GetJointMainName(wireData.FROM_CONNECTOR, wireList.ToList());
                    // The left end prefers a normal contact keyed "name|PIN_ID1", falls back to a
                    // joint keyed by the name alone, and is "" when neither exists. For example,
                    // name "C1" with pin "3" is looked up as "C1|3".
                    string L_ciID = (contactDic.ContainsKey(leftMainJNTWName + "|" + wireData.PIN_ID1)) ? leftMainJNTWName + "|" + wireData.PIN_ID1 : ((jointDic.ContainsKey(leftMainJNTWName)) ? leftMainJNTWName : "");

                    // Left-Right 구분함
                    var rightMainJNTWName = GetJointMainName(wireData.TO_CONNECTOR, wireList.ToList());
                    string R_ciID = (contactDic.ContainsKey(rightMainJNTWName + "|" + wireData.PIN_ID2)) ? rightMainJNTWName + "|" + wireData.PIN_ID2 : ((jointDic.ContainsKey(rightMainJNTWName)) ? rightMainJNTWName : "");

                    double len = 0;
                    // An unparseable length is treated as 0, so the wire still gets a record.
                    try
                    {
                        len = StringToDouble(wireData.Len);
                    }
                    catch
                    {
                        len = 0;
                    }
                    // Missing end adjustments count as zero. Cutting length is route length plus
                    // both adjustments, for example 1000 + 15 + 20 = 1035.
                    double F_adj = string.IsNullOrEmpty(wireData.F_adj) ? 0 : StringToDouble(wireData.F_adj);
                    double T_adj = string.IsNullOrEmpty(wireData.T_adj) ? 0 : StringToDouble(wireData.T_adj);

                    SublistRouteInfo srInfo = new SublistRouteInfo()
                    {
                        wireName = wName,
                        pair = wireData.Pair,
                        HV_pair = "",
                        L_ciID = L_ciID,
                        R_ciID = R_ciID,
                        Path = path,
                        RouteLength = len,
                        cuttingLength = len + F_adj + T_adj
                    };

                    srInfoList.Add(srInfo);
                }
                retDic.Add(partID, srInfoList);
            }
            return retDic;
        }
        /// <summary>
        /// Builds the joint and splice contacts for the wire list. Joint contacts are keyed by the
        /// main wire name and sum the cross-sections of the main wire and each attached wire.
        /// Splice contacts are keyed by the connector name whose end type is "SP".
        /// </summary>
        public static Dictionary<string, ContactInfo> GetJointDic(ICircuitDesign _design, List<MFGWireData> wireList)
        {
            Dictionary<string, ContactInfo> jntDic = new Dictionary<string, ContactInfo>();
            foreach (var wd in wireList)
            {
                // The FROM and TO ends are checked separately, so a wire that reaches the same
                // joint at both ends is added, and its cross-section summed, twice.
                if (isJointMain(wd.WIRE, wd.FROM_CONNECTOR, wireList))  // From Cavity Main Joint
                {
                    string jntKey = GetJointMainName(wd.FROM_CONNECTOR, wireList);
                    if (!jntDic.ContainsKey(jntKey))
                    {
                        // The main wire's own cross-section is added only once, when the joint is
                        // first created. Each attached wire then adds its own. For example, main
                        // 0.5 plus members 0.35 and 0.35 gives 1.2.
                        jntDic.Add(jntKey, new ContactInfo());
                        jntDic[jntKey].jointMain = jntKey;
                        jntDic[jntKey].Type = "JOINT";
                        // First throws if the joint's main name is not a wire in the list.
                        var jntWData = wireList.First(w => w.WIRE == jntKey);
                        jntDic[jntKey].sumOfCSA += StringToDouble(jntWData.SQUA);
                    }
                    jntDic[jntKey].wireNames.Add(wd.WIRE);
                    jntDic[jntKey].sumOfCSA += StringToDouble(wd.SQUA);
                }

                if (isJointMain(wd.WIRE, wd.TO_CONNECTOR, wireList))  // To Cavity Main Joint
                {
                    string jntKey = GetJointMainName(wd.TO_CONNECTOR, wireList);
                    if (!jntDic.ContainsKey(jntKey))
                    {
                        jntDic.Add(jntKey, new ContactInfo());
                        jntDic[jntKey].jointMain = jntKey;
                        jntDic[jntKey].Type = "JOINT";

                        var jntWData = wireList.First(w => w.WIRE == jntKey);
                        jntDic[jntKey].sumOfCSA += StringToDouble(jntWData.SQUA);
                    }
                    jntDic[jntKey].wireNames.Add(wd.WIRE);
                    jntDic[jntKey].sumOfCSA += StringToDouble(wd.SQUA);
                }

                if (wd.FROM_TYPE == "SP")
                {
                    // Splices use the connector name as both key and location, with cavity "1".
                    // They collect wire names but do not sum cross-sections.
                    string jntKey = wd.FROM_CONNECTOR;
                    if (!jntDic.ContainsKey(jntKey))
                    {
                        jntDic.Add(jntKey, new ContactInfo());
                        jntDic[jntKey].jointMain = string.Empty;
                        jntDic[jntKey].Type = "SPLICE";
                        jntDic[jntKey].ConnLoc = jntKey;
                        jntDic[jntKey].CavityNo = "1";
                    }
                    jntDic[jntKey].wireNames.Add(wd.WIRE);
                }
                if (wd.TO_TYPE == "SP")
                {
                    string jntKey = wd.TO_CONNECTOR;
                    if (!jntDic.ContainsKey(jntKey))
                    {
                        jntDic.Add(jntKey, new ContactInfo());
                        jntDic[jntKey].jointMain = string.Empty;
                        jntDic[jntKey].Type = "SPLICE";
                        jntDic[jntKey].ConnLoc = jntKey;
                        jntDic[jntKey].CavityNo = "1";
                    }
                    jntDic[jntKey].wireNames.Add(wd.WIRE);
                }
            }

            return jntDic;
        }
        /// <summary>
        /// Depth-first flood fill from the given names. It follows every contact that lists the
        /// wire, the main wire of a joint contact, the joint whose main is the wire, and every pair
        /// group containing the wire. Names are returned in the order they are first reached.
        /// </summary>
        static List<string> GetUnionWires(List<string> wireNames, Dictionary<string, ContactInfo> contactDic, Dictionary<string, ContactInfo> jointDic, Dictionary<string, List<string>> pairWireDic, ref List<string> chkWires)
        {
            List<string> unions = new List<string>();

            foreach (string wireName in wireNames)
            {
                // chkWires is the visited set shared across all recursive calls and across groups.
                // It stops cycles between contacts and pairs from recursing forever.
                if (chkWires.Contains(wireName)) continue;

                // The wire is marked before recursing, so lookups that lead back to it return
                // without adding it again.
                chkWires.Add(wireName);
                unions.Add(wireName);

                foreach (var cp in contactDic.Values)
                {
                    if (!cp.wireNames.Contains(wireName)) continue;

                    List<string> unionsCp = GetUnionWires(cp.wireNames, contactDic, jointDic, pairWireDic, ref chkWires);
                    foreach (string w in unionsCp)
                    {
                        if (unions.Contains(w)) continue;
                        unions.Add(w);
                    }

                    // The joint's main wire may not be listed in its own wire names, so it is
                    // pulled in explicitly.
                    if (cp.Type == "JOINT" && !chkWires.Contains(cp.jointMain))
                    {
                        List<string> unionsJnt = GetUnionWires(new List<string>() { cp.jointMain }, contactDic, jointDic, pairWireDic, ref chkWires);
                        foreach (string w in unionsJnt)
                        {
                            if (unions.Contains(w)) continue;
                            unions.Add(w);
                        }
                    }
                }

                // Reverse direction: when this wire is itself a joint main, every wire attached to
                // that joint joins the group.
                if (jointDic.Values.Any(j => j.jointMain == wireName))
                {
                    List<string> unionsJnt = GetUnionWires(jointDic.Values.First(j => j.jointMain == wireName).wireNames, contactDic, jointDic, pairWireDic, ref chkWires);
                    foreach (string w in unionsJnt)
                    {
                        if (unions.Contains(w)) continue;
                        unions.Add(w);
                    }
                }

                // Pair groups bind wires together even when they share no contact.
                foreach (var p in pairWireDic.Values)
                {
                    if (!p.Contains(wireName)) continue;

                    List<string> pUnions = GetUnionWires(p, contactDic, jointDic, pairWireDic, ref chkWires);
                    foreach (string w in pUnions)
                    {
                        if (unions.Contains(w)) continue;
                        unions.Add(w);
                    }
                }
            }

            return unions;
        }
        /// <summary>
        /// Returns the library id of the first connector whose name equals locName, or an empty
        /// string when none matches.
        /// </summary>
        public static string GetConnLibraryIdByLocName(ICircuitDesign design, string locName)
        {
            var cnpadDatas = ReportQueries.FindConnectorList<MFGConnectorData>(design);
            foreach (var conn in cnpadDatas)
            {
                if (conn.Name != locName) continue;
                return conn.Libraryid;
            }
            return string.Empty;
        }
        /// <summary>
        /// Creates a text figure at the origin. Its bounding boxes are measured through the active
        /// view handler, so callers can position it by its FitBox straight away.
        /// </summary>
        public static TextFigure MFGCreateTextFigure(ICircuitDesign design, string txt, double size, string tag, Color color)
        {
            var fontName = "Airal";
            var fontSize = size;
            var viewHandler = design.Presentor.View.ViewHandler;
            TextFigure text = new TextFigure(txt, fontName, new PointD(0, 0), fontSize);

            text.FillColor = color;
            text.SetBoundBoxes(FigureItemUtil.GetTextBoundBox(text, viewHandler));
            text.Tag = tag;

            return text;
        }
        /// <summary>
        /// Builds a cavity grid of 12×12 plate cells in rows of ten. Each cell has a number label
        /// and a selectable hole area. The result pairs all figures with a map from hole number
        /// text to its label and area.
        /// </summary>
        public static Pair<List<IFigure>, Dictionary<string, Pair<IFigure, IFigure>>> CreateBasicConnSymbol(ICircuitDesign design, int cavityNum)
        {
            List<IFigure> plateElements = new List<IFigure>();
            List<IFigure> topCavities = new List<IFigure>();
            List<IFigure> figureParts = new List<IFigure>();
            Dictionary<string, Pair<IFigure, IFigure>> holeAreas = new Dictionary<string, Pair<IFigure, IFigure>>();
            // divider is the row count and remainder is the number of cells in the last row. Up to
            // ten cavities give one row of cavityNum cells.
            double remainder = cavityNum, divider = 1, xRef = 0, yRef = 0;
            int holeCnt = 0;
            if (cavityNum > 10)
            {
                // cavityNum / 10 is integer division. For example, 23 gives 2 full rows plus a
                // remainder of 3, so there are 3 rows. 20 gives 2 rows with a remainder of 0.
                divider = System.Math.Truncate(Convert.ToDouble(cavityNum / 10));
                remainder = cavityNum % 10;
                if (remainder > 0) divider++;
            }

            PointD[] vertices = new PointD[] { new PointD(0, 0), new PointD(12, 0), new PointD(12, 12), new PointD(0, 12) };
            // The hole outline is inset 0.1 from each side and 9.8 high, which leaves a strip at
            // the top of the 12-unit cell.
            PointD[] holes = new PointD[] { new PointD(0.1, 0), new PointD(11.9, 0), new PointD(11.9, 9.8), new PointD(0.1, 9.8) };

            PolylineFigure pf = new PolylineFigure(vertices, true);
            pf.StrokeColor = Color.Red;
            pf.SetBoundBoxes();
            plateElements.Add(pf);

            var plateFigures = new CompoundFigure(plateElements);
            plateFigures.SetBoundBoxes();

            PolylineFigure ph = new PolylineFigure(holes, true);
            ph.SetBoundBoxes();

            topCavities.Add(ph);
            var cavitiesFigures = new CompoundFigure(topCavities);
            cavitiesFigures.SetBoundBoxes();

            // The inner loop stops at the cell where j equals remainder in the last row. With a
            // remainder of 0 that never happens, so every row fills to ten cells. For example, 20
            // gives 20 cells and a cavityNum of 0 gives ten.
            for (int i = 1; i < divider + 1; i++)
            {
                if (i > 1) yRef = yRef - 12;
                for (int j = 1; j < 11; j++)
                {
                    // Each row restarts at x = -12, and each following cell is placed 12 further
                    // left. Each new row is 12 lower.
                    if (j == 1) xRef = 0;
                    xRef = xRef - 12;
                    holeCnt++;
                    // Each cell is a copy of the template plate, so the template itself is never
                    // added to the result.
                    var newplateFigures = plateFigures.Copy();
                    newplateFigures.SetBoundBoxes();
                    newplateFigures.Move(new Vector2D(newplateFigures.FitBox.X + xRef, newplateFigures.FitBox.Y + yRef));
                    newplateFigures.SetBoundBoxes();
                    figureParts.Add(newplateFigures);

                    var holeNumber = MFGCreateTextFigure(design, holeCnt.ToString(), 2.2, "SymbolHoleNum", Color.Red);
                    // Places the number at the cell's top-left corner, offset 0.2 in Y.
                    holeNumber.Move(new Vector2D(newplateFigures.FitBox.Left - holeNumber.FitBox.Left, (newplateFigures.FitBox.Top - holeNumber.FitBox.Top) + 0.2));
                    holeNumber.SetBoundBoxes();
                    figureParts.Add(holeNumber);
                    // The selection area is a rectangle over the hole outline. Category -4000, the
                    // SymbolHoleArea tag and a DataId holding the hole number identify it. A
                    // transparent stroke keeps it invisible.
                    RectangleFigure selArea = new RectangleFigure(cavitiesFigures.FitBox.Left, cavitiesFigures.FitBox.Bottom, cavitiesFigures.FitBox.Right, cavitiesFigures.FitBox.Top);
                    selArea.SetBoundBoxes();
                    selArea.Category = -4000;
                    selArea.Tag = "SymbolHoleArea";
                    selArea.DataId = holeCnt.ToString();
                    selArea.StrokeThickness = 1f;
                    selArea.StrokeColor = Color.Transparent;
                    selArea.Move(new Vector2D(newplateFigures.FitBox.Left - selArea.FitBox.Left + 0.1, newplateFigures.FitBox.Bottom - selArea.FitBox.Bottom + 0.1));
                    selArea.SetBoundBoxes();
                    figureParts.Add(selArea);
                    // Hole numbers are unique within one call, so this guard only skips a repeated
                    // label text.
                    if (!holeAreas.ContainsKey(holeNumber.Text))
                        holeAreas.Add(holeNumber.Text, new Pair<IFigure, IFigure>(holeNumber, selArea));
                    if (i == divider && j == remainder)
                    {
                        break;
                    }
                }
            }
            if (figureParts.Count == 0 || holeAreas.Count == 0)
                return null;

            var ret = new Pair<List<IFigure>, Dictionary<string, Pair<IFigure, IFigure>>>(figureParts, holeAreas);

            return ret;
        }
        /// <summary>
        /// Generates a symbol for every connector of the active design and places the symbols on
        /// the Symbol layer, next to the existing symbol content or inside a new sheet frame. It
        /// then reports how many connectors produced a symbol.
        /// </summary>
        public static void AddSymbolDrawings(IApp _app)
        {
            if (_app == null || _app.ActiveDesign == null) return;

            var design = _app.ActiveDesign;

            IFigure startFigure;
            var connSymbolLayer = design.Presentor.FigureContainer.GetLayer(CircuitLayerCategory.Symbol.ToString());
            var layerFigures = connSymbolLayer.Figures.ToList();
            // With existing symbol-layer content, the first figure is copied one grid step to its
            // right with tops aligned, and the new symbols are laid out inside that copy.
            if (layerFigures.Count != 0)
            {
                var pFirstFigure = layerFigures[0];
                startFigure = pFirstFigure.Copy();
                startFigure.Move(new Vector2D(pFirstFigure.FitBox.Right + design.Sheet.GridStepX - startFigure.FitBox.Left, pFirstFigure.FitBox.Top - startFigure.FitBox.Top));
                startFigure.SetBoundBoxes();
            }
            else
            {
                var frameCreator = new CircuitDesignPresentor.Util.SheetFrameCreator(design.Presentor, _app.ActiveDesign.CDocument.Sheet);
                var frameItems = frameCreator.Create();
                startFigure = new CompoundFigure(frameItems);
                startFigure.SetBoundBoxes();
            }

            var connectorDatas = ReportQueries.FindConnectorList<MFGConnectorData>(design);
            var gridV = new WireColorViewer(design, MFGMemCachedLib.LibColor, true, false);

            var symbolDic = new Dictionary<string, IFigure>();
            var symbolWidthList = new List<Pair<string, double>>();
            foreach (var conn in connectorDatas)
            {
                var wireColorViewGridData = new CreateConnectorInfo();
                // Finds the GUI grid row whose location name matches this connector. If none
                // matches, connData stays unset.
                var connectorDatagrid = MFGGuiHelper.Tree_GC_Conn.DataSource as BindingList<ConnectorDataGrid>;
                foreach (var viewConn in connectorDatagrid)
                {
                    if (viewConn.LocationName == conn.Name)
                    {
                        wireColorViewGridData.connData = viewConn;
                        break;
                    }
                }
                // The full wire list is queried again for every connector and handed to the symbol
                // builder.
                wireColorViewGridData.WireDatas = ReportQueries.FindWireList<MFGWireData>(design).ToList();

                List<string> idxs = new List<string>();
                var connSymbol = gridV.CreateConnectorSymbol(wireColorViewGridData, design.Presentor.View.ViewHandler, ref idxs);
                // A connector whose symbol cannot be built is skipped, and it is counted as
                // uncomplete in the final message.
                if (connSymbol == null) continue;
                // Add throws if two connectors produce symbols with the same UniqueName.
                symbolDic.Add(connSymbol.UniqueName, connSymbol);
                symbolWidthList.Add(new Pair<string, double>() { FirstItem = connSymbol.UniqueName, SecondItem = connSymbol.FitBox.Width });
            }

            // Symbols are placed in ascending width order.
            symbolWidthList.Sort((p1, p2) => { return p1.SecondItem.CompareTo(p2.SecondItem); }); // 심볼 넓이에 따라 오름차순 정렬하자.

            List<IFigure> alignSymbols = new List<IFigure>();
            // Layout starts 10 inside the start figure's left and top edges. Symbols stack
            // downward in columns.
            double xRef = startFigure.FitBox.Left + 10, yRef = startFigure.FitBox.Top - 10, maxSymbolWidth = 0d, maxSymbolHeight = 0;
            foreach (var kv in symbolWidthList)
            {
                var symbol = symbolDic[kv.FirstItem];
                // Each symbol gets a white frame padded 5 on every side. Layout uses the padded
                // size, so neighbouring frames touch.
                double empty = 5;
                double symbolFBLeft = symbol.FitBox.Left - empty;
                double symbolFBRight = symbol.FitBox.Right + empty;
                double symbolFBTop = symbol.FitBox.Top + empty;
                double symbolFBBottom = symbol.FitBox.Bottom - empty;
                double symbolWidth = symbolFBRight - symbolFBLeft;
                double symbolHeight = symbolFBTop - symbolFBBottom;
                List<IFigure> symbolFigures = new List<IFigure>();
                symbolFigures.Add(symbol);

                List<PointD> vertices = new List<PointD>();
                Lemonade.Mathmatics.PointD lt = new Lemonade.Mathmatics.PointD(symbolFBLeft, symbolFBTop);
                Lemonade.Mathmatics.PointD rt = new Lemonade.Mathmatics.PointD(symbolFBRight, symbolFBTop);
                Lemonade.Mathmatics.PointD rb = new Lemonade.Mathmatics.PointD(symbolFBRight, symbolFBBottom);
                Lemonade.Mathmatics.PointD lb = new Lemonade.Mathmatics.PointD(symbolFBLeft, symbolFBBottom);
                vertices.Add(lt);
                vertices.Add(rt);
                vertices.Add(rb);
                vertices.Add(lb);
                PolylineFigure frame = new PolylineFigure(vertices.ToArray(), true);
                frame.StrokeColor = Color.White;
                symbolFigures.Add(frame);

                // When the next symbol would pass 10 above the start figure's bottom, a new column
                // starts to the right, offset by the widest padded symbol of the previous column.
                // For example, with top 200 and bottom 0, a first 100-high symbol fills 190 to 90.
                // A second one would end at -10, below 10, so it starts a new column. For the
                // first symbol, maxSymbolWidth is 0, so an oversized symbol stays in the first
                // column.
                if (yRef - symbolHeight < startFigure.FitBox.Bottom + 10)
                {
                    xRef += maxSymbolWidth;
                    maxSymbolWidth = 0;
                    yRef = startFigure.FitBox.Top - 10;
                }
                if (maxSymbolHeight < symbolHeight)
                    maxSymbolHeight = symbolHeight;
                if (maxSymbolWidth < symbolWidth)
                    maxSymbolWidth = symbolWidth;

                // Moves the symbol and its frame together so the padded top-left corner lands at
                // (xRef, yRef).
                Vector2D offset = new Vector2D(xRef - symbolFBLeft, yRef - symbolFBTop);
                foreach (var f in symbolFigures)
                {
                    f.Move(offset);
                    f.SetBoundBoxes();
                }

                yRef = yRef - symbolHeight;
                alignSymbols.AddRange(symbolFigures);
            }
            // The start figure is created first, then the symbols in layout order.
            List<AbstractAction> actions = new List<AbstractAction>();
            actions.Add(new ZenbeNex.Command.CreateFigureAction(startFigure, design.Presentor.FigureContainer, design.Presentor.SelectionService, -1));
            foreach (var f in alignSymbols)
            {
                actions.Add(new ZenbeNex.Command.CreateFigureAction(f, design.Presentor.FigureContainer, design.Presentor.SelectionService, -1));
            }
            // Recording every creation inside one transaction lets a single undo remove the frame
            // and all symbols together.
            using (GuiLabs.Undo.Transaction tx = GuiLabs.Undo.Transaction.Create(design.ActionManager))
            {
                foreach (var action in actions)
                {
                    design.ActionManager.RecordAction(action);
                }
            }

            design.Presentor.View.RenderAll(true);
            (design.Presentor as ZenbeNex.CadControl).ZoomDocumentArea();
            
            // Uncomplete counts the connectors for which no symbol was built.
            var conn_uncomplete = connectorDatas.Count() - symbolDic.Count();
            XtraMessageBox.Show("Complete symbol : " + symbolDic.Count().ToString() + " EA" + "\r\nUncomplete : " + conn_uncomplete.ToString() + " EA");
        }
        #endregion
    }
}
