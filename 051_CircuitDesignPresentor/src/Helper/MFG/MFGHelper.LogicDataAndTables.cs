/*
 * Converts MFG wire and connector records into the logic-side WireData and ConnectorData types.
 * The conversion is done either one record at a time, or filtered by an item key with the matching
 * ids appended to a caller's list. ChangeConnectorCavityColor walks the active design's connector
 * and symbol entities and builds a replacement for each figure found on the connector-table layer.
 * It centres the replacement on the old figure and records delete and create actions inside one
 * undo transaction. OptionExtraction uses SplitString to gather the distinct tokens of every
 * wire's APPCODE. DwgTest turns text figures that name connectors into tables of library sub-items
 * and wire pins, drawn with TableStyle and its two cell helpers.
 */
using CircuitDesignPackage;
using CircuitDesignPackage.Document;
using CircuitDesignPackage.Entity;
using CircuitDesignPackage.Report;
using CircuitDesignPresentor.CompositeAction;
using CircuitDesignPresentor.Create.MFG;
using CircuitDesignPresentor.Create.Text.MFG;
using CircuitDesignPresentor.Gui.PropertyM;
using CircuitDesignPresentor.Network;
using CommPackage;
using Lemonade;
using ZenbeNex;
using ZenbeNex.Command;
// using ZenbeNex.Figure; (no file declares this namespace)
using ZenbeNex.View;
// using Lemonade.Collection; (no file declares this namespace)
// using Lemonade.Geometry; (no file declares this namespace)
using Lemonade.Mathmatics;
using MongoDB.Driver;
using MongoDB.Driver.Builders;
using NetDataAccess;
using NetDataPkg;
using NetDataPkg.NewLibData;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace CircuitDesignPresentor.Helper.MFG
{
    public static partial class MFGHelper
    {
        /// <summary>
        /// Returns a WireData for each matching MFG wire, in list order, with HARN taken from
        /// item.Value rather than from the wire. The id of each returned wire is appended to
        /// changeWireList. The list is never cleared, so repeated calls accumulate ids, including
        /// duplicates. A null list throws only once a wire matches.
        /// </summary>
        public static List<WireData> MFGtoLogicWireData(KeyValuePair<string, string> item, List<MFGWireData> mfgWireList, ref List<string> changeWireList)
        {
            List<WireData> filteredWire = new List<WireData>();
            foreach (var w in mfgWireList)
            {
                // Only wires whose Item equals the key are taken; an empty key takes only wires
                // whose Item is also empty.
                // A key such as "A1" does not match "A10".
                if (!string.Equals(w.Item, item.Key)) continue;
                WireData wd = new WireData
                {
                    DesignId = w.DesignId,
                    Id = w.Id,
                    HARN = item.Value,
                    WIRE = w.WIRE,
                    SQUA = w.SQUA,
                    COL = w.COL,
                    MAT = w.MAT,
                    FROM_CONNECTOR = w.FROM_CONNECTOR,
                    FROM_DEVICE = w.FROM_DEVICE,
                    PIN_ID1 = w.PIN_ID1,
                    T1 = w.T1,
                    DEV_PIN_ID1 = w.DEV_PIN_ID1,
                    TO_CONNECTOR = w.TO_CONNECTOR,
                    TO_DEVICE = w.TO_DEVICE,
                    PIN_ID2 = w.PIN_ID2,
                    T2 = w.T2,
                    DEV_PIN_ID2 = w.DEV_PIN_ID2,
                    APPCODE = w.APPCODE,
                    Pair = w.Pair,
                    WireType = w.WireType,
                    FROM_CONN_LIBID = w.FROM_CONN_LIBID,
                    TO_CONN_LIBID = w.TO_CONN_LIBID,
                    FROM_TYPE = w.FROM_TYPE,
                    TO_TYPE = w.TO_TYPE,
                    EMC_Class = w.EMC_Class,
                    WireDescription = w.WireDescription,
                    MULTICORE_LIBID = w.MULTICORE_LIBID
                };
                // The result list and changeWireList grow together, so the ids in changeWireList
                // line up with the returned wires for this call.
                filteredWire.Add(wd);
                changeWireList.Add(wd.Id);
            }
            return filteredWire;
        }

        /// <summary>
        /// Copies one MFG wire field by field without any filtering. Unlike the keyed overload,
        /// HARN comes from the wire's own HARN.
        /// </summary>
        public static WireData MFGtoLogicWireData(MFGWireData w)
        {
            WireData wd = new WireData
            {
                DesignId = w.DesignId,
                Id = w.Id,
                HARN = w.HARN,
                WIRE = w.WIRE,
                SQUA = w.SQUA,
                COL = w.COL,
                MAT = w.MAT,
                FROM_CONNECTOR = w.FROM_CONNECTOR,
                FROM_DEVICE = w.FROM_DEVICE,
                PIN_ID1 = w.PIN_ID1,
                T1 = w.T1,
                DEV_PIN_ID1 = w.DEV_PIN_ID1,
                TO_CONNECTOR = w.TO_CONNECTOR,
                TO_DEVICE = w.TO_DEVICE,
                PIN_ID2 = w.PIN_ID2,
                T2 = w.T2,
                DEV_PIN_ID2 = w.DEV_PIN_ID2,
                APPCODE = w.APPCODE,
                Pair = w.Pair,
                WireType = w.WireType,
                FROM_CONN_LIBID = w.FROM_CONN_LIBID,
                TO_CONN_LIBID = w.TO_CONN_LIBID,
                FROM_TYPE = w.FROM_TYPE,
                TO_TYPE = w.TO_TYPE,
                EMC_Class = w.EMC_Class,
                WireDescription = w.WireDescription,
                MULTICORE_LIBID = w.MULTICORE_LIBID
            };
            return wd;
        }

        /// <summary>
        /// Works like the keyed wire overload: connectors whose Item equals item.Key become
        /// ConnectorData with Harness set to item.Value. Their ids are appended to changeConnList,
        /// which is never cleared.
        /// </summary>
        public static List<ConnectorData> MFGtoLogicConnectorData(KeyValuePair<string, string> item, List<MFGConnectorData> mfgConnList, ref List<string> changeConnList)
        {
            List<ConnectorData> filteredConn = new List<ConnectorData>();
            foreach (var p in mfgConnList)
            {
                // The same matching rule as for wires applies here: the Item must equal the key.
                if (!string.Equals(p.Item, item.Key)) continue;
                ConnectorData cd = new ConnectorData
                {
                    DesignId = p.DesignId,
                    Id = p.Id,
                    Harness = item.Value,
                    Name = p.Name,
                    Series = p.Series,
                    QUARIRENPartNumber = p.QUARIRENPartNumber,
                    VendorPartNumber = p.VendorPartNumber,
                    LogicLibraryId = p.LogicLibraryId
                };

                filteredConn.Add(cd);
                changeConnList.Add(cd.Id);
            }

            return filteredConn;
        }

        /// <summary>
        /// Copies one MFG connector without filtering; Harness comes from the connector itself.
        /// </summary>
        public static ConnectorData MFGtoLogicConnectorData(MFGConnectorData p)
        {
            ConnectorData cd = new ConnectorData
            {
                DesignId = p.DesignId,
                Id = p.Id,
                Harness = p.Harness,
                Name = p.Name,
                Series = p.Series,
                QUARIRENPartNumber = p.QUARIRENPartNumber,
                VendorPartNumber = p.VendorPartNumber,
                LogicLibraryId = p.LogicLibraryId
            };

            return cd;
        }

        /// <summary>
        /// Always returns true, including when there is no app or active design, so the result
        /// carries no success information. colCnt 0 lets each table keep or choose its own column
        /// count, and any other value forces that count on every table. color and colorText are
        /// passed on to the table and symbol builders.
        /// </summary>
        public static bool ChangeConnectorCavityColor(IApp app, int colCnt = 0, bool color = true, bool colorText = false)
        {
            List<string> Color = new List<string>();
            if (app == null || app.ActiveDesign == null)
                return true;

            // The wait cursor is restored only at the end of the method; an exception on the way
            // leaves it showing.
            Cursor.Current = Cursors.WaitCursor;

            ICircuitDesign currentDoc = app.ActiveDesign;
            var totalWireData = ReportQueries.FindWireList<MFGWireData>(currentDoc).ToList();

            List<MFGWireData> filter = new List<MFGWireData>();

            // Only wires with a non-empty Len are handed to the symbol builders as the wire data
            // for each connector.
            foreach (var w in totalWireData)
            {
                if (string.IsNullOrEmpty(w.Len)) continue;
                filter.Add(w);
            }

            var layer = AppHelper.GetLayer(currentDoc, MfgLayerCategory.connectorTable);

            List<GuiLabs.Undo.AbstractAction> actions = new List<GuiLabs.Undo.AbstractAction>();
            IFigure figure = null;

            // Each connector or symbol entity is matched to a figure on the connector-table layer
            // by entity id. Entities without such a figure, or whose figure is tagged "Joint", are
            // left alone.
            foreach (EntityPack item in currentDoc.CDocument.EntityMgr.Entities.Values)
            {
                if (item == null) continue;
                if (item.Type != (int)MFGEntityType.Connector && item.Type != (int)MFGEntityType.Symbol) continue;
                IFigure targetFigure = layer.FindFigure(item.Id);
                var compoundFigure = targetFigure as CompoundFigure;
                if (targetFigure == null) continue;
                if (targetFigure.Tag != null && targetFigure.Tag.ToString() == "Joint") continue;
                IFigure resFigure = null;

                if (targetFigure.Tag != null && targetFigure.Tag.ToString().Contains("Table"))
                {
                    // The tag with every "Table" removed must parse as an int, or int.Parse throws
                    // a FormatException. For example, "Table3" gives 3 columns.
                    int cnt = int.Parse(targetFigure.Tag.ToString().Replace("Table", ""));
                    if (colCnt != 0) cnt = colCnt;
                    var connTableCreator = new ConnectorTableFigureCreator(app, item.Name, color);
                    resFigure = connTableCreator.GetTableFigure(cnt);

                    // A table more than 2.5 times as tall as it is wide is rebuilt with 2 columns.
                    // For example, width 20 and height 60 exceed 50, so the table is rebuilt. This
                    // applies only when the caller did not force colCnt.
                    if (colCnt == 0 && resFigure.FitBox.Height > resFigure.FitBox.Width * 2.5)
                    {
                        cnt = 2;
                        resFigure = connTableCreator.GetTableFigure(2);
                    }
                    resFigure.UniqueName = targetFigure.UniqueName;
                    resFigure.Category = targetFigure.Category;
                    // Writing the chosen count back into the tag lets the next call rebuild the
                    // table with the same number of columns.
                    resFigure.Tag = "Table" + cnt;
                }
                else if (targetFigure.Tag != null && targetFigure.Tag.ToString() == "Symbol")
                {
                    string locLibid = GetConnLibraryIdByLocName(currentDoc, item.Name);

                    CreateConnectorInfo connInfo = new CreateConnectorInfo();
                    // The connector grid row is looked up by LocationName equal to the entity
                    // name, and the first match wins. With no match, connInfo.connData keeps its
                    // default.
                    var gridBind = MFGGuiHelper.Tree_GC_Conn.DataSource as BindingList<ConnectorDataGrid>;
                    foreach (var grid in gridBind)
                    {
                        if (grid.LocationName != item.Name) continue;
                        connInfo.connData = grid;
                        break;
                    }
                    connInfo.WireDatas = filter;
                    WireColorViewer dev = new WireColorViewer(currentDoc, MFGMemCachedLib.LibColor, color, colorText);
                    resFigure = dev.CreateConnectorSymbol(connInfo, currentDoc.Presentor.View.ViewHandler, ref Color);
                    // When no symbol can be built, the replacement is a compound holding just the
                    // entity name as MFG text.
                    if (resFigure == null)
                    {
                        MFGTextCreator mtc = new MFGTextCreator(currentDoc, currentDoc.Schm(item.Id), null);
                        resFigure = new CompoundFigure(new List<IFigure>() { mtc.Create(item.Name, null) });
                    }

                    resFigure.Category = targetFigure.Category;
                    resFigure.Tag = "Symbol";
                    resFigure.UniqueName = targetFigure.UniqueName;
                    resFigure.SetBoundBoxes();
                }
                else if (targetFigure.Category == (int)MFGEntityType.Symbol)
                {
                    // Here the grid lookup uses the name before the first "[": "X12 [A]" gives
                    // "X12". Names with no "[" are skipped. This branch does not set a Tag on the
                    // new figure.
                    int index = item.Name.IndexOf("[");
                    if (index < 0) continue;
                    string Name = item.Name.Substring(0, index).Trim();

                    CreateConnectorInfo connInfo = new CreateConnectorInfo();
                    var gridBind = MFGGuiHelper.Tree_GC_Conn.DataSource as BindingList<ConnectorDataGrid>;
                    foreach (var grid in gridBind)
                    {
                        if (grid.LocationName != Name) continue;
                        connInfo.connData = grid;
                        break;
                    }
                    connInfo.WireDatas = filter;
                    WireColorViewer dev = new WireColorViewer(currentDoc, MFGMemCachedLib.LibColor, color, colorText);
                    resFigure = dev.CreateConnectorSymbol(connInfo, currentDoc.Presentor.View.ViewHandler, ref Color);
                    if (resFigure == null)
                    {
                        MFGTextCreator mtc = new MFGTextCreator(currentDoc, currentDoc.Schm(item.Id), null);
                        resFigure = new CompoundFigure(new List<IFigure>() { mtc.Create(Name, null) });
                    }
                    resFigure.Category = targetFigure.Category;
                    resFigure.UniqueName = targetFigure.UniqueName;
                    resFigure.SetBoundBoxes();
                }
                if (resFigure == null) continue;
                // Moves the replacement by the difference of the two FitBox centres. With the old
                // centre at (100, 50) and the new centre at (10, 5), it moves by (90, 45), so the
                // replacement sits where the old figure was.
                resFigure.Move(new Vector2D(targetFigure.FitBox.CenterX - resFigure.FitBox.CenterX, targetFigure.FitBox.CenterY - resFigure.FitBox.CenterY));
                SetBoundbox_Recusive(currentDoc.Presentor.View.ViewHandler as ViewHandler, resFigure);
                // The delete of the old figure is queued before the create of its replacement.
                // Both actions use the same layer and selection service.
                DeleteFigureOnLayerAction deleteAction = new DeleteFigureOnLayerAction(targetFigure, layer, currentDoc.Presentor.SelectionService);
                actions.Add(deleteAction);

                CreateFigureOnLayerAction action = new CreateFigureOnLayerAction(resFigure, layer, currentDoc.Presentor.SelectionService);
                actions.Add(action);
                // Only the last replacement built is kept, and it becomes the selection after
                // recording.
                figure = resFigure;
            }

            // All queued delete and create pairs are recorded inside one transaction of the
            // design's action manager, so they are grouped together.
            using (GuiLabs.Undo.Transaction.Create(currentDoc.ActionManager))
            {
                foreach (var act in actions)
                {
                    currentDoc.ActionManager.RecordAction(act);
                }
            }

            if (figure != null) currentDoc.Presentor.SelectionService.Selects(new List<IFigure> { figure });
            currentDoc.Presentor.View.RenderAll(true);
            Cursor.Current = Cursors.Default;
            return true;
        }

        /// <summary>
        /// Collects every distinct non-empty APPCODE token across all wires, in the order first
        /// seen; the value is always true. A null APPCODE throws inside SplitString, because the
        /// code reads input.Length. For "A+(B*C)" and "B^D" the keys are A, B, C and D.
        /// </summary>
        public static Dictionary<string, bool> OptionExtraction(IEnumerable<MFGWireData> wirelist)
        {
            Dictionary<string, bool> result = new Dictionary<string, bool>();

            foreach (var wire in wirelist)
            {
                List<string> splitedString = SplitString(wire.APPCODE);
                foreach(var Itr in splitedString)
                {
                    if (string.IsNullOrEmpty(Itr))
                        continue;
                    if (result.ContainsKey(Itr))
                        continue;

                    result.Add(Itr, true);
                }
            }

            return result;
        }

        /// <summary>
        /// Splits only on the five delimiter characters and drops empty pieces, so runs of
        /// delimiters add nothing. Other characters, spaces included, stay in the tokens. "^A+B"
        /// gives "A" and "B", while "A + B" gives "A " and " B".
        /// </summary>
        private static List<string> SplitString(string input)
        {
            List<string> result = new List<string>();

            // '^', '*', '(', ')', '+'로 문자열 분할
            char[] delimiters = new[] { '^', '*', '(', ')', '+' };

            int startIndex = 0;

            for (int i = 0; i < input.Length; i++)
            {
                if (Array.IndexOf(delimiters, input[i]) == -1)
                    continue;

                if (startIndex < i)
                {
                    // 문자열 추가
                    string substring = input.Substring(startIndex, i - startIndex);
                    result.Add(substring);
                }

                // The next token starts just after the delimiter, so a delimiter at the start or
                // end of the input yields no empty token.
                startIndex = i + 1;
            }

            // 마지막 부분 추가
            if (startIndex < input.Length)
            {
                string lastSubstring = input.Substring(startIndex);
                result.Add(lastSubstring);
            }

            return result;
        }

        /// <summary>
        /// Returns false only when there is no app, active design or project, and true otherwise.
        /// Each matching connector text is restyled and becomes the top-left label of a new table
        /// created on the drawing-table layer. The table has PART NO and PART NAME columns for
        /// library sub-items, and PIN and WIRE NO columns for the wires leaving that connector.
        /// </summary>
        public static bool DwgTest(IApp app)
        {
            TableStyle tableStyle;
            tableStyle.fontName = "Arial";
            tableStyle.fontSize = 2.0;
            tableStyle.widthGap = 1.0;
            tableStyle.heightGap = 0.5;
            tableStyle.etcHelper = new EtcHelper(MFGMemCachedLib.LibColor);
            // The view handler built here is only used to measure text and build colour blocks for
            // the cells.
            tableStyle.vh = new ViewHandler((double)Math.Max(500, 500));

            if (app == null || app.ActiveDesign == null || app.ActiveDesign.Project == null)
                return false;

            var figures = app.ActiveDesign.Presentor.FigureContainer.AllFigures;
            List<IFigure> list = new List<IFigure>();
            // The foreach below casts every collected figure to TextFigure, so a figure of this
            // category that is not text throws an InvalidCastException.
            foreach (var figure in figures)
            {
                if (figure.Category == -86)
                    list.Add(figure);
            }

            var wires = ReportQueries.FindWireList<MFGWireData>(app.ActiveDesign);
            var connecs = ReportQueries.FindConnectorList<MFGConnectorData>(app.ActiveDesign).ToList();

            Dictionary<string, MFGConnectorData> connLocDict = new Dictionary<string, MFGConnectorData>();
            // Connectors are keyed by name, and the first connector with a given name wins;
            // unnamed connectors are skipped.
            foreach (var conn in connecs)
            {
                if (string.IsNullOrEmpty(conn.Name)) continue;
                if (connLocDict.ContainsKey(conn.Name)) continue;
                connLocDict.Add(conn.Name, conn);
            }

            List<MFGDwgConnData> ConnLocWithWireList = new List<MFGDwgConnData>();
            foreach (TextFigure tf in list)
            {
                if (connLocDict.ContainsKey(tf.Text))
                {
                    // Only wires whose FROM_CONNECTOR equals the text are taken, so wires that end
                    // at this connector through TO_CONNECTOR do not appear in its table.
                    List<MFGWireData> connWires = wires.Where(i => i.FROM_CONNECTOR == tf.Text).ToList();
                    var temp = new MFGDwgConnData(tf, connWires, connLocDict[tf.Text].Libraryid);
                    ConnLocWithWireList.Add(temp);
                }
            }

            foreach (MFGDwgConnData dcData in ConnLocWithWireList)
            {
                string connLibId = dcData.connLibId;

                // Connectors whose library id is not in the cached connector library get no table,
                // and their text is left unchanged.
                if (MFGMemCachedLib.LibConn.ContainsKey(connLibId))
                {
                    Connector lib_conn = MFGMemCachedLib.LibConn[connLibId];
                    List<string> lib_sub_ids = lib_conn.SubitemIds;
                    Dictionary<string, ETC> lib_ets = new Dictionary<string, ETC>();

                    string domainname = DatabaseNames.GetName(AccessConfigService.AccessConfiguration.Domain, Apps.Logic.ToString());
                    // The query matches ETC documents of type COVER, RETAINER or the wire-material
                    // part type. It runs once for every connector in the loop.
                    IMongoQuery query = Query.Or(Query.EQ("Type", "COVER"), Query.EQ("Type", "RETAINER"), Query.EQ("Type", PartType.MFGWireMaterial.ToString()));

                    lib_ets = NetObjGetter.FindDocuments<ETC>(domainname, CollectionNames.ETCCollection, query);

                    List<ETC> etcList = new List<ETC>();
                    // The sub-items keep the library's order, and any id not among the queried
                    // documents is dropped.
                    foreach (string subid in lib_sub_ids)
                    {
                        if (!lib_ets.ContainsKey(subid)) continue;
                        ETC temp = lib_ets[subid];
                        etcList.Add(temp);
                    }

                    dcData.TextFg.FontFamilyName = "Arial";
                    dcData.TextFg.Height = 3;
                    dcData.TextFg.FillColor = Color.White;
                    dcData.TextFg.Tag = "ConnLocation";

                    List<List<IFigure>> pairs = new List<List<IFigure>>();

                    var x = dcData.TextFg.X;
                    var maxX = dcData.TextFg.X;

                    // maxCnt is the larger of the wire count and the sub-item count, so both
                    // halves of the table end up with the same number of rows.
                    var maxCnt = dcData.wireData.Count();

                    if (maxCnt < etcList.Count())
                        maxCnt = etcList.Count();

                    string headerPartNo = "PART NO";
                    string headerPartName = "PART NAME";
                    string headerPin = "PIN";
                    string headerWireNo = "WIRE NO";

                    // Each column template is sized to the string with the most characters among
                    // its header and its values, not to the widest when drawn. For example, "PIN"
                    // (3 characters) beats a pin "12" (2 characters), so the header text sets that
                    // width.
                    foreach (ETC etc in etcList)
                    {
                        if (etc.PartNumber.Length > headerPartNo.Length)
                            headerPartNo = etc.PartNumber;
                        if (etc.Type.Length > headerPartName.Length)
                            headerPartName = etc.Type;
                    }

                    foreach (var wire in dcData.wireData)
                    {
                        if (wire.PIN_ID1.Length > headerPin.Length)
                            headerPin = wire.PIN_ID1;
                        if (wire.WIRE.Length > headerWireNo.Length)
                            headerWireNo = wire.WIRE;
                    }

                    PolylineFigure poly1 = CreateEmptyCell(headerPartNo, ref tableStyle);
                    PolylineFigure poly2 = CreateEmptyCell(headerPartName, ref tableStyle);
                    PolylineFigure poly3 = CreateEmptyCell(headerPin, ref tableStyle);
                    PolylineFigure poly4 = CreateEmptyCell(headerWireNo, ref tableStyle);

                    var y = dcData.TextFg.Y;
                    var tempList = new List<IFigure>();
                    // The header cells are chained left to right, each starting at the previous
                    // cell's right edge, with their tops at the text's Y.
                    var compoundPart = CreateCell(poly1, "PART NO", x, y, "", "header", null, ref tableStyle);
                    var compoundName = CreateCell(poly2, "PART NAME", compoundPart.FitBox.Right, y, "", "header", null, ref tableStyle);
                    var poly3Data = CreateCell(poly3, "PIN", compoundName.FitBox.Right, y, "", "header", null, ref tableStyle);
                    var compoundWire = CreateCell(poly4, "WIRE NO", poly3Data.FitBox.Right, y, "", "header", null, ref tableStyle);

                    tempList.Add(compoundPart);
                    tempList.Add(compoundName);
                    tempList.Add(poly3Data);
                    tempList.Add(compoundWire);
                    pairs.Add(tempList);

                    // The data rows start one header height below the text and move down by each
                    // cell's height.
                    y = dcData.TextFg.Y - compoundPart.FitBox.Height;
                    int cnt = 0;
                    foreach (var etc in etcList)
                    {
                        var endColumn = CreateCell(poly1, etc.PartNumber, x, y, "", null, null, ref tableStyle);
                        var typeName = CreateCell(poly2, etc.Type, endColumn.FitBox.Right, y, "CircuitReference", null, null, ref tableStyle);
                        y -= endColumn.FitBox.Height;

                        // maxX takes the right edge of the last PART NAME cell. With no sub-items
                        // it stays at the text's X, and the PIN column then starts there.
                        maxX = typeName.FitBox.Right;
                        List<IFigure> tempReverseList = new List<IFigure>();
                        tempReverseList.Add(endColumn);
                        tempReverseList.Add(typeName);

                        pairs.Add(tempReverseList);

                        cnt++;
                        // After the last sub-item, blank rows pad the left half up to maxCnt. For
                        // example, 2 sub-items and 5 wires give 3 blank rows. With no sub-items
                        // the loop never runs, so there is no padding.
                        if (cnt == etcList.Count && cnt != maxCnt)
                        {
                            cnt = etcList.Count;
                            for (; cnt < maxCnt; cnt++)
                            {
                                endColumn = CreateCell(poly1, " ", x, y, "", null, null, ref tableStyle);
                                typeName = CreateCell(poly2, " ", endColumn.FitBox.Right, y, "CircuitReference", null, null, ref tableStyle);
                                y -= endColumn.FitBox.Height;

                                tempReverseList = new List<IFigure>();
                                tempReverseList.Add(endColumn);
                                tempReverseList.Add(typeName);

                                pairs.Add(tempReverseList);
                            }
                        }
                    }

                    x = maxX;
                    // The PIN and WIRE NO columns restart at the first data row, so they line up
                    // row for row with the left half.
                    y = dcData.TextFg.Y - compoundPart.FitBox.Height;

                    foreach (var wire in dcData.wireData)
                    {
                        var endColumn = CreateCell(poly3, wire.PIN_ID1, x, y, "", null, null, ref tableStyle);
                        var typeName = CreateCell(poly4, wire.WIRE, endColumn.FitBox.Right, y, "CircuitReference", null, null, ref tableStyle);
                        y -= endColumn.FitBox.Height;

                        List<IFigure> tempReverseList = new List<IFigure>();
                        tempReverseList.Add(endColumn);
                        tempReverseList.Add(typeName);

                        pairs.Add(tempReverseList);
                    }

                    // The compound holds the restyled connector text first, then the header row,
                    // then every data row.
                    CompoundFigure resultFigure = new CompoundFigure(new List<IFigure>());

                    resultFigure.Figures.Add(dcData.TextFg);
                    foreach (List<IFigure> figures1 in pairs)
                    {
                        resultFigure.Figures.AddRange(figures1);
                    }
                    resultFigure.SetBoundBoxes();
                    resultFigure.Tag = "temp_Table1";

                    IFigure f = resultFigure;
                    f.SetBoundBoxes();
                    string prefix = MfgLayerCategory.dwgTable.ToString();
                    EntityOperationInfo info = new EntityOperationInfo();
                    info.CreateFigures.Add(new Pair<IFigure, string>(f, prefix));
                    // The creation runs at once through Execute with the drawing-table layer name
                    // as prefix; it is not recorded in an undo transaction here. The view is
                    // re-rendered after every table.
                    var act = new MfgComponentCreation(app.ActiveDesign, info);
                    act.Execute();
                    app.ActiveDesign.Presentor.View.RenderAll(true);
                }
            }
            return true;
        }

        // The table style DwgTest fills and its two cell builders: DwgTest calls them in the form of
        // local functions that share the style by reference; written here from that use because no
        // file of the tree held them.
        private struct TableStyle
        {
            public string fontName;
            public double fontSize;
            public double widthGap;
            public double heightGap;
            /// <summary>
            /// Read only by CreateCell, and only when a colour code is given; DwgTest never passes
            /// one.
            /// </summary>
            public EtcHelper etcHelper;
            /// <summary>
            /// Used to measure text bounds for cell sizes and to build colour blocks.
            /// </summary>
            public ViewHandler vh;
        }

        /// <summary>
        /// An empty cell (a closed rectangle with its bottom-left corner at the origin) wide enough
        /// for the given text in the table font plus widthGap on each side, and fontSize plus
        /// heightGap above and below high.
        /// </summary>
        private static PolylineFigure CreateEmptyCell(string text, ref TableStyle style)
        {
            TextFigure tf = new TextFigure(text ?? string.Empty, style.fontName, new PointD(0, 0), style.fontSize);
            var box = ZenbeNex.Kernel.FigureItemUtil.GetTextBoundBox(tf, style.vh);
            // The width follows the measured text, while the height depends only on the font size.
            // With a measured width of 10, fontSize 2, widthGap 1 and heightGap 0.5, the cell is
            // 12 by 3.
            double w = box.Width + style.widthGap * 2;
            double h = style.fontSize + style.heightGap * 2;
            return new PolylineFigure(new[] { new PointD(0, 0), new PointD(w, 0), new PointD(w, h), new PointD(0, h) }, true);
        }

        /// <summary>
        /// One table cell: a copy of the cell shape with its top-left corner at (x, y) and the text
        /// inside it, widthGap from the left edge. The text takes textTag as its tag, the cell
        /// cellTag ("header" for the header row). With a colour code the cell shows that
        /// wire colour block instead of the text.
        /// </summary>
        private static CompoundFigure CreateCell(PolylineFigure cell, string text, double x, double y, string textTag, string cellTag, string colorCode, ref TableStyle style)
        {
            // The template is copied so the same cell shape can be reused for every row without
            // moving the original.
            var box = (PolylineFigure)cell.Copy();
            // The copy is shifted so its top-left lands on (x, y). With the copy's left at 0, its
            // top at 3 and (x, y) = (10, 50), it moves by (10, 47).
            box.Move(new Vector2D(x - box.FitBox.Left, y - box.FitBox.Top));
            box.SetBoundBoxes();

            List<IFigure> figures = new List<IFigure> { box };
            if (!string.IsNullOrEmpty(colorCode) && style.etcHelper != null)
            {
                IFigure block = style.etcHelper.GetRectColorBlock(style.vh, box.FitBox, colorCode, text, "");
                if (block != null) figures.Add(block);
            }
            else
            {
                // The text is anchored widthGap right of the cell's left edge and heightGap above
                // its bottom edge. An empty textTag leaves the text untagged.
                TextFigure tf = new TextFigure(text ?? string.Empty, style.fontName, new PointD(box.FitBox.Left + style.widthGap, box.FitBox.Bottom + style.heightGap), style.fontSize);
                tf.Tag = string.IsNullOrEmpty(textTag) ? null : textTag;
                tf.SetBoundBoxes(ZenbeNex.Kernel.FigureItemUtil.GetTextBoundBox(tf, style.vh));
                figures.Add(tf);
            }

            CompoundFigure cf = new CompoundFigure(figures);
            cf.Tag = cellTag;
            cf.SetBoundBoxes();
            return cf;
        }
    }
}
