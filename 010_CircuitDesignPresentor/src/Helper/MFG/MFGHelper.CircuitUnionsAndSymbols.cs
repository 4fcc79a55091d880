/*
 * Turns a design's manufacturing wire data into grouped circuit records and connector symbol
 * drawings. GetJointDic indexes wires that other wires name as their endpoint. GetCirUnionDic
 * takes that index together with contact and pair dictionaries and calls GetUnionWires recursively
 * to merge wires that share a contact, joint or pair into one union. It then looks up a routed
 * path and lengths for every wire in the union. CreateBasicConnSymbol and MFGCreateTextFigure
 * build a numbered cavity grid. AddSymbolDrawings lays connector symbols out in columns inside a
 * sheet frame and records every created figure in one undo transaction.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.LookAndFeel;
using System.Media;
using System.Windows;

using Lemonade;
using ZenbeNex.Kernel;
using ZenbeNex;
using ZenbeNex.View;
// using Lemonade.Database; (no file declares this namespace)
using Lemonade.Mathmatics;
// using Lemonade.Geometry; (no file declares this namespace)
// using Lemonade.Utility; (no file declares this namespace)
// using Lemonade.Collections; (no file declares this namespace)
using ZenbeNex.Command;

using GuiLabs.Undo;
using NetDataPkg.LibBaseData;

using CircuitDesignPackage;
using CircuitDesignPackage.Connectivity;
using CircuitDesignPackage.Signal;
using CircuitDesignPackage.Signal.Bus;
using CircuitDesignPackage.Document;
using CircuitDesignPackage.Report;
using CircuitDesignPackage.DesignBuilder;

using ConnectorPropertyGrid;
using CircuitDesignPackage.DrawingTools;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using CircuitDesignPresentor.Gui.PropertyM;
using CircuitDesignPresentor.Util;
using DevExpress.Spreadsheet;

namespace CircuitDesignPresentor.Helper.MFG
{
    public static partial class MFGHelper
    {
        #region [ GET FUNC ]
        /// <summary>
        /// Returns a dictionary keyed by a string of bracketed wire names, for example "[W1][W2]",
        /// with one SublistRouteInfo per wire that has a route. Every wire name reached through the
        /// three dictionaries must also exist in wireList, because the First lookup below throws
        /// when it does not.
        /// </summary>
        public static Dictionary<string, List<SublistRouteInfo>> GetCirUnionDic(ICircuitDesign _design, IEnumerable<MFGWireData> wireList, Dictionary<string, ContactInfo> contactDic, Dictionary<string, ContactInfo> jointDic, Dictionary<string, List<string>> pairWireDic)
        {
            //  ConntorName단위로 Union되는 Wire를 구한다
            Dictionary<int, List<string>> dicConnInfo = new Dictionary<int, List<string>>();

            // Visited set shared by reference with every GetUnionWires call, so a wire is never
            // placed in more than one union.
            List<string> chkWires = new List<string>();
            int idx = 1;
            foreach (MFGWireData MFGWireData in wireList)
            {
                // Wires already absorbed into an earlier union are skipped, so each new group
                // starts only from a wire no earlier union has claimed.
                if (chkWires.Contains(MFGWireData.WIRE)) continue;
                List<string> unionWires = GetUnionWires(new List<string>() { MFGWireData.WIRE }, contactDic, jointDic, pairWireDic, ref chkWires);
                // The integer key only keeps insertion order until the size sort below and is not
                // returned.
                dicConnInfo.Add(idx, unionWires);
                idx++;
            }

            // 정렬
            var sortCirUnionList = dicConnInfo.OrderBy(c => c.Value.Count());

            //CIR별 Wire정보를 정리한다.
            Dictionary<string, List<SublistRouteInfo>> dicCirInfo = new Dictionary<string, List<SublistRouteInfo>>();
            // WirName단위로 정리
            // ConnValue = Wire name list
            foreach (KeyValuePair<int, List<string>> ConnValue in sortCirUnionList)
            {
                // Built from every wire in the union, including wires skipped later for lacking
                // two schematic connectors. Because the unions are disjoint, the keys stay
                // distinct.
                string chkCirName = "";
                List<SublistRouteInfo> sublist = new List<SublistRouteInfo>();
                foreach (string wName in ConnValue.Value)
                {
                    chkCirName += "[" + wName + "]";
                    MFGWireData MFGWireData = wireList.First(w => w.WIRE == wName);

                    // Schm Name을 Conn Library ID로 바꾼다.
                    List<string> extList = new List<string>();
                    // extList is filled by the call but not read afterwards; only the returned
                    // schematic connectors matter here.
                    List<SchmConn> schmList = GetNodeSchmByWireName(_design, wName, ref extList);
                    // A wire needs two endpoints to be routed, so a wire with fewer gets no
                    // SublistRouteInfo while its name stays in the key.
                    if (schmList.Count < 2) continue;

                    // Only the node list (FirstItem) of the returned pair is used; the segment
                    // list is ignored.
                    Pair<List<string>, List<string>> rnsPair = FindQueries.RouteNodeAndSegment(_design, schmList[0], schmList[1]);
                    // ToList copies the node list, so the Reverse below does not change the pair
                    // returned by the query.
                    List<string> routing = rnsPair.FirstItem.ToList();
                    // side가 다른 경우 뒤집어준다
                    if (routing.Count > 0 && routing.First() == schmList[1].Id && routing.Last() == schmList[0].Id) routing.Reverse();

                    // The left endpoint prefers a pin-level contact key "connector|pin". If there
                    // is none, it falls back to the connector name when that name is a joint, and
                    // otherwise to an empty string. Example: FROM_CONNECTOR "C1", PIN_ID1 "3"
                    // gives "C1|3" when contactDic holds that key.
                    string L_ciID = contactDic.ContainsKey(MFGWireData.FROM_CONNECTOR + "|" + MFGWireData.PIN_ID1) ? MFGWireData.FROM_CONNECTOR + "|" + MFGWireData.PIN_ID1 : jointDic.ContainsKey(MFGWireData.FROM_CONNECTOR) ? MFGWireData.FROM_CONNECTOR : "";
                    // Same resolution as the left endpoint, applied to TO_CONNECTOR and PIN_ID2.
                    string R_ciID = contactDic.ContainsKey(MFGWireData.TO_CONNECTOR + "|" + MFGWireData.PIN_ID2) ? MFGWireData.TO_CONNECTOR + "|" + MFGWireData.PIN_ID2 : jointDic.ContainsKey(MFGWireData.TO_CONNECTOR) ? MFGWireData.TO_CONNECTOR : "";
                    double routeLength = 0;
                    // A length that cannot be parsed becomes 0 instead of aborting the whole
                    // grouping.
                    try
                    {
                        routeLength = StringToDouble(MFGWireData.Len);
                    }
                    catch
                    {
                        routeLength = 0;
                    }
                    // Empty adjustments count as 0; only non-empty values are parsed.
                    double f_adj = string.IsNullOrEmpty(MFGWireData.F_adj) ? 0 : StringToDouble(MFGWireData.F_adj);
                    double t_adj = string.IsNullOrEmpty(MFGWireData.T_adj) ? 0 : StringToDouble(MFGWireData.T_adj);

                    // Cutting length adds both end adjustments to the route length. Example: Len
                    // 1200, F_adj 15, T_adj 20 gives cuttingLength 1235 with RouteLength 1200.
                    SublistRouteInfo srInfo = new SublistRouteInfo
                    {
                        wireName = wName,
                        pair = MFGWireData.Pair,
                        HV_pair = "",

                        L_ciID = L_ciID,
                        R_ciID = R_ciID,
                        Path = routing,
                        RouteLength = routeLength,
                        cuttingLength = routeLength + f_adj + t_adj,
                    };
                    sublist.Add(srInfo);
                }
                // A union whose wires were all skipped is still added, with an empty list.
                dicCirInfo.Add(chkCirName, sublist);
            }
            return dicCirInfo;
        }
        /// <summary>
        /// A joint here is a wire whose name appears as another wire's FROM_CONNECTOR or
        /// TO_CONNECTOR. The result is keyed by that wire name and holds the attached wires and a
        /// summed cross-section. Example: W1 (SQUA 0.5) referenced by W2 (0.3) and W3 (0.85) gives
        /// wireNames [W2, W3] and sumOfCSA 1.65.
        /// </summary>
        public static Dictionary<string, ContactInfo> GetJointDic(IEnumerable<MFGWireData> wireList)
        {
            //  key: Joint ID, Value: Joint의 정보 (Joint에 결선된 Wire정보등)
            Dictionary<string, ContactInfo> dicRTN = new Dictionary<string, ContactInfo>();

            // Names are collected first so that either endpoint field of any wire can be tested
            // against all wire names.
            List<string> wireNames = new List<string>();
            foreach (MFGWireData MFGWireData in wireList)
                wireNames.Add(MFGWireData.WIRE);

            foreach (MFGWireData MFGWireData in wireList)
            {
                if (wireNames.Contains(MFGWireData.FROM_CONNECTOR))
                {
                    string jntMain = MFGWireData.FROM_CONNECTOR;

                    // The joint's own wire cross-section is added only once, when the entry is
                    // first created. Attached wires add theirs on every match.
                    if (!dicRTN.ContainsKey(jntMain))
                    {
                        dicRTN.Add(jntMain, new ContactInfo());
                        dicRTN[jntMain].jointMain = jntMain;
                        dicRTN[jntMain].Type = "JOINT";

                        MFGWireData mainWire = wireList.First(w => w.WIRE == jntMain);
                        dicRTN[jntMain].sumOfCSA += StringToDouble(mainWire.SQUA);
                    }
                    dicRTN[jntMain].wireNames.Add(MFGWireData.WIRE);
                    dicRTN[jntMain].sumOfCSA += StringToDouble(MFGWireData.SQUA);
                }

                // Checked independently of the FROM side, so a wire whose both ends name the same
                // joint is added twice and its SQUA counted twice.
                if (wireNames.Contains(MFGWireData.TO_CONNECTOR))
                {
                    string jntMain = MFGWireData.TO_CONNECTOR;

                    if (!dicRTN.ContainsKey(jntMain))
                    {
                        dicRTN.Add(jntMain, new ContactInfo());
                        dicRTN[jntMain].jointMain = jntMain;
                        dicRTN[jntMain].Type = "JOINT";

                        MFGWireData mainWire = wireList.First(w => w.WIRE == jntMain);
                        dicRTN[jntMain].sumOfCSA += StringToDouble(mainWire.SQUA);
                    }
                    dicRTN[jntMain].wireNames.Add(MFGWireData.WIRE);
                    dicRTN[jntMain].sumOfCSA += StringToDouble(MFGWireData.SQUA);
                }
            }

            return dicRTN;
        }
        //  Wire이름 리스트를 받아 단방향으로 연결된 Wire(즉 Input, Output명에 등장하는 Wire명중 같은 Wire를 조회해 Union된 Wire 리스트)리스트를 반환
        private static List<string> GetUnionWires(List<string> wireNames, Dictionary<string, ContactInfo> contactDic, Dictionary<string, ContactInfo> jointDic, Dictionary<string, List<string>> pairWireDic, ref List<string> chkWires)
        {
            // Depth-first merge: it marks a wire visited, then recurses into every contact, joint
            // and pair list containing it. Results are appended without duplicates, so the
            // returned order is discovery order. Recursion depth grows with the length of a chain
            // of linked wires.
            List<string> unionWires = new List<string>();

            foreach (string Wire in wireNames)
            {
                // This check stops cycles, such as two wires in each other's pair lists, from
                // recursing forever.
                if (chkWires.Contains(Wire)) continue;

                chkWires.Add(Wire);
                unionWires.Add(Wire);

                // 정션으로 묶인 Wire
                foreach (ContactInfo contactInfo in contactDic.Values)
                {
                    // Any contact whose wire list includes this wire pulls in all of that
                    // contact's wires.
                    if (!contactInfo.wireNames.Contains(Wire)) continue;

                    List<string> subUnionWires = GetUnionWires(contactInfo.wireNames, contactDic, jointDic, pairWireDic, ref chkWires);

                    foreach (string wire in subUnionWires)
                    {
                        string wName = wire;
                        if (unionWires.Contains(wName)) continue;
                        unionWires.Add(wName);
                    }
                }

                // The joint lookup only fires when this wire is itself a joint key. So this step
                // follows links from a joint's wire to the wires attached to it, not from an
                // attached wire back to the joint.
                if (jointDic.ContainsKey(Wire))
                {
                    List<string> subUnionWires = GetUnionWires(jointDic[Wire].wireNames, contactDic, jointDic, pairWireDic, ref chkWires);
                    foreach (string wire in subUnionWires)
                    {
                        string wName = wire;
                        if (unionWires.Contains(wName)) continue;
                        unionWires.Add(wName);
                    }
                }

                // Pair선으로 묶인 Wire
                foreach (List<string> pairWireNames in pairWireDic.Values)
                {
                    // Pair lists are searched by membership, so reaching either wire of a pair
                    // brings in the whole list.
                    if (!pairWireNames.Contains(Wire)) continue;

                    List<string> subUnionWires = GetUnionWires(pairWireNames, contactDic, jointDic, pairWireDic, ref chkWires);
                    foreach (string wire in subUnionWires)
                    {
                        string wName = wire;
                        if (unionWires.Contains(wName)) continue;
                        unionWires.Add(wName);
                    }
                }
            }
            return unionWires;
        }
        /// <summary>
        /// Linear scan over the design's connectors. The first whose Name equals locName supplies
        /// the result, and an empty string is returned when none matches.
        /// </summary>
        public static string GetConnLibraryIdByLocName(ICircuitDesign design, string locName)
        {
            IEnumerable<MFGConnectorData> conns = ReportQueries.FindConnectorList<MFGConnectorData>(design);
            foreach (MFGConnectorData conn in conns)
            {
                if (conn.Name != locName) continue;
                return conn.Libraryid;
            }
            return string.Empty;
        }
        public static TextFigure MFGCreateTextFigure(ICircuitDesign design, string txt, double size, string tag, Color color)
        {
            String TextFont = "Airal";
            Double TextHeight = size;
            IViewHandler viewhandler = design.Presentor.View.ViewHandler;

            // The figure starts at the origin; callers position it afterwards with Move.
            TextFigure retTxt = new TextFigure(txt, TextFont, new PointD(0, 0), TextHeight);
            retTxt.FillColor = color;

            // Bounds are measured through the view handler, so FitBox is only valid after this
            // call. Callers rely on it to align the text.
            retTxt.SetBoundBoxes(FigureItemUtil.GetTextBoundBox(retTxt, viewhandler));
            retTxt.Tag = tag;

            return retTxt;
        }
        /// <summary>
        /// Builds a grid of 12-by-12 cavity cells, ten per row, growing leftward and downward. Each
        /// cell gets a number label and a dotted highlight area. The dictionary maps the cavity
        /// number text to its (label, area) pair. Returns null only when nothing was produced.
        /// </summary>
        public static Pair<List<IFigure>, Dictionary<string, Pair<IFigure, IFigure>>> CreateBasicConnSymbol(ICircuitDesign design, ETCData LibConnETC)
        {
            List<IFigure> orgSymbols = new List<IFigure>();
            List<IFigure> coverSymbols = new List<IFigure>();
            List<IFigure> returnFigures = new List<IFigure>();

            Dictionary<string, Pair<IFigure, IFigure>> ret = new Dictionary<string, Pair<IFigure, IFigure>>();

            // Number of cells in the last row; the inner loop breaks once it reaches this cell on
            // the final row.
            double count = LibConnETC.CavityNum;

            double Rownum = 1;
            double XPoint = 0;
            double YPoint = 0;
            int countInt = 0;

            // Example: CavityNum 23 gives Rownum 2 and count 3, then 3 rows, with the last
            // stopping after 3 cells, 23 in total. For 20, count is 0 and Rownum stays 2, giving
            // two full rows. With CavityNum 0, count stays 0 and the break never fires, so one
            // full row of 10 is drawn.
            if (LibConnETC.CavityNum > 10)
            {
                Rownum = Math.Truncate(Convert.ToDouble(LibConnETC.CavityNum / 10));
                count = LibConnETC.CavityNum % 10;
                if (count > 0) Rownum++;
            }

            #region create basic symbol
            PointD[] symbolpoints = new PointD[]
            {
                new PointD(0,0),
                new PointD(12,0),
                new PointD(12,12),
                new PointD(0,12)
            };

            // Inner outline slightly narrower and shorter than the cell. Only its bounding box is
            // used, to size the highlight rectangle.
            PointD[] symbolpoints2 = new PointD[]
            {
                new PointD(0.1,0),
                new PointD(11.9,0),
                new PointD(11.9,9.8),
                new PointD(0.1,9.8)
            };
            #endregion

            #region draw org
            PolylineFigure pFig1 = new PolylineFigure(symbolpoints, true);
            pFig1.StrokeColor = Color.Red;
            pFig1.SetBoundBoxes();

            orgSymbols.Add(pFig1);

            CompoundFigure orgSym = new CompoundFigure(orgSymbols);
            orgSym.SetBoundBoxes();

            PolylineFigure pFig12 = new PolylineFigure(symbolpoints2, true);
            pFig12.SetBoundBoxes();
            coverSymbols.Add(pFig12);

            // coverSym is not returned; it exists so its FitBox can give the rectangle's extents.
            CompoundFigure coverSym = new CompoundFigure(coverSymbols);
            coverSym.SetBoundBoxes();
            #endregion


            #region draw holeNum, holeArea
            for (int a = 1; a < (Rownum + 1); a++)
            {
                // Each new row starts 12 units below the previous one.
                if (a > 1) YPoint -= 12;

                for (int b = 1; b < 11; b++)
                {
                    // X resets at the start of each row and then steps 12 to the left before every
                    // cell, so cell 1 sits at x -12.
                    if (b == 1) XPoint = 0;
                    XPoint -= 12;
                    countInt++;

                    #region horizontalsymbols
                    var HRow = orgSym.Copy();
                    HRow.SetBoundBoxes();
                    // The copy is shifted by its own origin plus the running offsets, placing it
                    // in its grid slot.
                    HRow.Move(new Vector2D(HRow.FitBox.X + XPoint, HRow.FitBox.Y + YPoint));
                    HRow.SetBoundBoxes();
                    returnFigures.Add(HRow);
                    #endregion

                    TextFigure tF = MFGHelper.MFGCreateTextFigure(design, countInt.ToString(), 2.2, "SymbolHoleNum", Color.Red);
                    // Aligns the label's top-left corner to the cell's top-left corner, nudged 0.2
                    // upward.
                    tF.Move(new Vector2D(HRow.FitBox.Left - tF.FitBox.Left, HRow.FitBox.Top - tF.FitBox.Top + 0.2));
                    tF.SetBoundBoxes();

                    returnFigures.Add(tF);

                    #region cover symbol
                    // cover symbol
                    
                    RectangleFigure rect = new RectangleFigure(coverSym.FitBox.Left, coverSym.FitBox.Bottom, coverSym.FitBox.Right, coverSym.FitBox.Top);
                    rect.SetBoundBoxes();
                    rect.StrokeColor = Color.Yellow;
                    rect.StrokeDashStyle = System.Drawing.Drawing2D.DashStyle.Dot;
                    rect.StrokeThickness = 3.0f;
                    rect.Category = -4000;
                    rect.Tag = "SymbolHoleArea";

                    // Aligns the highlight's bottom-left corner to the cell's bottom-left corner,
                    // offset 0.1 inward on both axes.
                    rect.Move(new Vector2D(HRow.FitBox.Left - rect.FitBox.Left + 0.1, HRow.FitBox.Bottom - rect.FitBox.Bottom + 0.1));
                    rect.SetBoundBoxes();

                    returnFigures.Add(rect);

                    #endregion

                    // Labels are unique running numbers, so this guard only matters if numbering
                    // ever repeats.
                    if (!ret.ContainsKey(tF.Text))
                        ret.Add(tF.Text, new Pair<IFigure, IFigure>(tF, rect));

                    if (a == Rownum && b == count)
                    {
                        break;
                    }
                }
            }
            #endregion

            if (returnFigures.Count == 0 || ret.Count == 0) return null;

            Pair<List<IFigure>, Dictionary<string, Pair<IFigure, IFigure>>> retpair = new Pair<List<IFigure>, Dictionary<string, Pair<IFigure, IFigure>>>(returnFigures, ret);
            return retpair;
        }
        #endregion

        #region [ CREATE FUNC ]
        /// <summary>
        /// Adds a sheet frame and a symbol for every connector that produces one. The symbols are
        /// packed into columns inside the frame, recorded as a single undoable transaction, and the
        /// view is redrawn with a count message at the end.
        /// </summary>
        public static void AddSymbolDrawings(IApp _app)
        {
            if (_app == null || _app.ActiveDesign == null) return;

            ICircuitDesign design = _app.ActiveDesign;
            IFigure connectorSymbolComp;

            // SymbleDrawing 생성
            ILayer symbolLayer = design.Presentor.FigureContainer.GetLayer(CircuitLayerCategory.SymbolDrawing.ToString());
            List<IFigure> sheetList = symbolLayer.Figures.ToList();
            // With an existing drawing, the first figure on the layer is copied and placed one
            // grid step to its right, top-aligned. Otherwise a fresh sheet frame is built.
            if (sheetList.Count != 0)
            {
                IFigure existingCellGroup = sheetList[0];
                connectorSymbolComp = existingCellGroup.Copy();
                connectorSymbolComp.Move(new Vector2D(existingCellGroup.FitBox.Right + design.Sheet.GridStepX - connectorSymbolComp.FitBox.Left, existingCellGroup.FitBox.Top - connectorSymbolComp.FitBox.Top));
                connectorSymbolComp.SetBoundBoxes();
            }
            else
            {


                SheetFrameCreator sfc = new SheetFrameCreator(design.Presentor, _app.ActiveDesign.CDocument.Sheet);
                List<IFigure> sheet = sfc.Create();


                connectorSymbolComp = new CompoundFigure(sheet);
                connectorSymbolComp.SetBoundBoxes();
            }

            // Conn Symble 생성
            IEnumerable<MFGConnectorData> connList = ReportQueries.FindConnectorList<MFGConnectorData>(design);
            WireColorViewer wireColorViewer = new WireColorViewer(design, MFGMemCachedLib.LibColor);

            Dictionary<string, IFigure> symbolComps = new Dictionary<string, IFigure>();
            List<Pair<string, double>> connList_Width = new List<Pair<string, double>>();

            foreach (MFGConnectorData conn in connList)
            {
                CreateConnectorInfo cci = new CreateConnectorInfo();
                // Grid row data is matched by LocationName against the connector name. Without a
                // match, connData keeps the default of a new CreateConnectorInfo.
                BindingList<ConnectorDataGrid> bl = MFGGuiHelper.Tree_GC_Conn.DataSource as BindingList<ConnectorDataGrid>;
                foreach (ConnectorDataGrid cdg in bl)
                {
                    if (cdg.LocationName != conn.Name) continue;
                    cci.connData = cdg;
                    break;
                }

                // The full wire list is queried again for every connector; the symbol builder
                // receives all wires, not only this connector's.
                cci.WireDatas = ReportQueries.FindWireList<MFGWireData>(design).ToList();

                CompoundFigure symbol = wireColorViewer.CreateConnectorSymbol(cci, design.Presentor.View.ViewHandler);
                // Connectors without a symbol are left out here and reported as incomplete at the
                // end.
                if (symbol == null) continue;

                // Keyed by UniqueName, so two symbols with the same unique name make Add throw.
                symbolComps.Add(symbol.UniqueName, symbol);
                connList_Width.Add(new Pair<string, double> { FirstItem = symbol.UniqueName, SecondItem = symbol.FitBox.Width });
            }

            // Conn Symbol 너비 순으로 정렬
            connList_Width.Sort((p1, p2) => p1.SecondItem.CompareTo(p2.SecondItem));


            // Symbol 배치
            List<IFigure> createSymbolList = new List<IFigure>();

            // Placement cursor starts 10 units inside the frame's top-left corner.
            double g_l = connectorSymbolComp.FitBox.Left + 10;
            double g_t = connectorSymbolComp.FitBox.Top - 10;

            double max_width = 0;
            double max_height = 0;

            foreach (Pair<string, double> pair in connList_Width)
            {
                IFigure symbol = symbolComps[pair.FirstItem];
                // Each symbol gets a 5-unit margin on all sides, which is also where its white
                // outline is drawn.
                double fb_l = symbol.FitBox.Left - 5;
                double fb_r = symbol.FitBox.Right + 5;
                double fb_t = symbol.FitBox.Top + 5;
                double fb_b = symbol.FitBox.Bottom - 5;
                double fb_w = fb_r - fb_l;
                double fb_h = fb_t - fb_b;
                
                List<IFigure> SymbolGrp = new List<IFigure>();
                SymbolGrp.Add(symbol);

                List<PointD> rectPoints = new List<PointD>();
                PointD p1 = new PointD(fb_l, fb_t);
                PointD p2 = new PointD(fb_r, fb_t);
                PointD p3 = new PointD(fb_r, fb_b);
                PointD p4 = new PointD(fb_l, fb_b);
                rectPoints.Add(p1);
                rectPoints.Add(p2);
                rectPoints.Add(p3);
                rectPoints.Add(p4);
                
                PolylineFigure pFig = new PolylineFigure(rectPoints.ToArray(), true);
                pFig.StrokeColor = Color.White;
                SymbolGrp.Add(pFig);

                // When the padded symbol would extend below 10 units above the frame bottom, a new
                // column starts. It is offset by the widest symbol of the column just finished.
                // Example: a frame top of 500 and padded heights of 200 place symbols at 490 and
                // 290, and the third (90-200 below 10) starts the next column.
                if (g_t - fb_h < connectorSymbolComp.FitBox.Bottom + 10)
                {
                    g_l += max_width;
                    max_width = 0;
                    g_t = connectorSymbolComp.FitBox.Top - 10;
                }

                if (max_height < fb_h) max_height = fb_h;
                // Widths are updated after the column check, so a symbol that starts a new column
                // counts toward that column's width.
                if (max_width < fb_w) max_width = fb_w;

                // Moves the padded box's top-left onto the cursor; the symbol and its outline move
                // together.
                Vector2D moveVec = new Vector2D(g_l - fb_l, g_t - fb_t);

                foreach (IFigure fig in SymbolGrp)
                {
                    fig.Move(moveVec);
                    fig.SetBoundBoxes();
                }
                // The next symbol in this column starts directly below this one's padded box.
                g_t -= fb_h;

                createSymbolList.AddRange(SymbolGrp);

            }

            // figure 실제 생성
            List<IAction> undoList = new List<IAction>();
            // The frame is recorded before the symbols, so it is created first.
            undoList.Add(new CreateFigureAction(connectorSymbolComp, design.Presentor.FigureContainer, design.Presentor.SelectionService));
            foreach (IFigure fig in createSymbolList)
            {
                undoList.Add(new CreateFigureAction(fig, design.Presentor.FigureContainer, design.Presentor.SelectionService));
            }

            // Grouping every action in one transaction lets a single undo remove the frame and all
            // symbols together.
            using (Transaction trans = Transaction.Create(design.ActionManager))
            {
                foreach (IAction act in undoList)
                {
                    design.ActionManager.RecordAction(act);
                }                
            }

            design.Presentor.View.RenderAll();
            (design.Presentor as CadControl).ZoomDocumentArea();
            
            // Failures are the connectors whose symbol builder returned null.
            int fail_count = connList.Count() - symbolComps.Count();
            XtraMessageBox.Show("Complete symbol : " + symbolComps.Count().ToString() + " EA" + "\r\nUncomplete : " + fail_count.ToString() + " EA");
        }
        #endregion



    }
}
