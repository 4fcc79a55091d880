/*
 * Rebuilds how connector entities are drawn on the wire layer, as plain text, a connector table or
 * a wire-colour symbol. It also refreshes existing table, symbol and joint figures, and gathers
 * the wire paths that meet at a joint. Both rebuild methods first collect delete/create action
 * pairs, then record them inside one action-manager transaction, then re-render the view. Each
 * replacement figure keeps the old figure's UniqueName and Category and is moved so its centre
 * matches the old one, so the swap is in place. Symbol building reads the wire list and the
 * connector grid bound to MFGGuiHelper.Tree_GC_Conn.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using CircuitDesignPackage.Document;
using CircuitDesignPackage.Entity;
using ZenbeNex;
using ZenbeNex.Command;
using GuiLabs.Undo;
using CircuitDesignPackage;
using CircuitDesignPackage.Connectivity;
using CircuitDesignPackage.Schematic;
using CircuitDesignPresentor.Create.MFG;
using CircuitDesignPresentor.Create.Text.MFG;
using CircuitDesignPresentor.Gui.PropertyM;
using CircuitDesignPresentor.Sub;
using static CircuitDesignPresentor.Sub.SubExClass;
using Lemonade.Mathmatics;
using CircuitDesignPackage.Report;
// using CircuitDesignPresentor.Report; (no file declares this namespace)
using Lemonade;

namespace CircuitDesignPresentor.Helper.MFG
{
    public static partial class MFGHelper
    {
        /// <summary>
        /// Converts connector figures to the drawing form named by type ("Text", "Table" or
        /// "Symbol"). A non-empty uniqueName limits this to the connector whose Id matches. colCnt
        /// fixes the table line count; 0 means choose it automatically. Returns the glued wire
        /// names reported while building symbols, or an empty list when there is no active design.
        /// </summary>
        public static List<string> ChangeConnectorFigureType(IApp app, string type, string uniqueName = "", int colCnt = 0)
        {
            List<string> gluedWireNames = new List<string>();
            if (app == null || app.ActiveDesign == null) return gluedWireNames;

            // The wait cursor stays on through the rebuild and is set back to Default just before
            // the return.
            System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;

            ICircuitDesign design = app.ActiveDesign;

            // Only wires with a non-empty Len are passed on to symbol creation.
            List<MFGWireData> entireWireDataList = ReportQueries.FindWireList<MFGWireData>(design).ToList();
            List<MFGWireData> symbolWireDataList = new List<MFGWireData>();
            foreach (var wire in entireWireDataList)
            {
                if (string.IsNullOrEmpty(wire.Len)) continue;
                symbolWireDataList.Add(wire);
            }

            var wireLayer = AppHelper.GetLayer(design, MfgLayerCategory.Wire);
            var actions = new List<IAction>();
            IFigure f = null;
            foreach (EntityPack entity in design.CDocument.EntityMgr.Entities.Values)
            {
                if (entity == null) continue;
                if (entity.Type != (int)MFGEntityType.Connector) continue;
                if (!string.IsNullOrEmpty(uniqueName) && entity.Id != uniqueName) continue;

                IFigure fig = wireLayer.FindFigure(entity.Id);
                CompoundFigure prevCompF = fig as CompoundFigure;
                if (fig == null) continue;
                // A figure with no tag is treated as a text figure, and the tag is written back
                // onto the figure.
                if (fig.Tag == null) fig.Tag = "Text";
                // Joint figures are never converted by this method.
                if (fig.Tag.ToString() == "Joint") continue;
                // Outside the RoutingCatia module, a figure already in the requested form is
                // skipped. For tables the match is exact: with colCnt 3, a "Table3" figure is
                // skipped but a "Table2" figure is rebuilt. In RoutingCatia every matching
                // connector is rebuilt.
                if (AccessConfigService.AccessConfiguration.ActiveModule != CommPackage.Apps.RoutingCatia.ToString())
                {
                    if (type != "Table" && fig.Tag.ToString().Contains(type)) continue;
                    if (type == "Table" && fig.Tag.ToString().Equals("Table" + colCnt.ToString())) continue;
                }

                IFigure newFig = null;
                string libId = "";
                if (type == "Text")
                {
                    MFGTextCreator creator = new MFGTextCreator(design, FindQueries.Schm(design, entity.Id), null);
                    newFig = new CompoundFigure(new List<IFigure>() { creator.Create(entity.Name, null) });
                    newFig.UniqueName = fig.UniqueName;
                    newFig.Category = fig.Category;
                    newFig.Tag = "Text";

                    (newFig as CompoundFigure).ScaleFactor = prevCompF.ScaleFactor;
                }
                else if (type == "Table")
                {
                    int linecnt = 1;
                    if (colCnt != 0) linecnt = colCnt;
                    ConnectorTableFigureCreator ctfc = new ConnectorTableFigureCreator(app, entity.Name, true);
                    newFig = ctfc.GetTableFigure(linecnt);
                    // Automatic layout only: a one-line table taller than 2.5 times its width is
                    // rebuilt with two lines. For example, width 40 and height 120 gives 120 >
                    // 100, so the tag becomes "Table2".
                    if (colCnt == 0 && newFig.FitBox.Height > newFig.FitBox.Width * 2.5)
                    {
                        linecnt = 2;
                        newFig = ctfc.GetTableFigure(2);
                    }
                    newFig.UniqueName = fig.UniqueName;
                    newFig.Category = fig.Category;
                    // The line count is kept in the tag so later calls can compare against it or
                    // parse it back.
                    newFig.Tag = "Table" + linecnt.ToString();
                }
                else if (type == "Symbol")
                {
                    libId = GetConnLibraryIdByLocName(design, entity.Name);

                    CreateConnectorInfo info = new CreateConnectorInfo();
                    // Finds the grid row whose LocationName equals the connector name. If none
                    // matches, info.connData is left unset.
                    var data_gcs = MFGGuiHelper.Tree_GC_Conn.DataSource as BindingList<ConnectorDataGrid>;
                    foreach (var data in data_gcs)
                    {
                        if (data.LocationName == entity.Name)
                        {
                            info.connData = data;
                            break;
                        }
                    }
                    info.WireDatas = symbolWireDataList;

                    WireColorViewer wcv = new WireColorViewer(design, MFGMemCachedLib.LibColor, true, false);
                    // gluedWireNames is passed by ref and accumulates across every connector
                    // handled in this call.
                    CompoundFigure symbol = wcv.CreateConnectorSymbol(info, design.Presentor.View.ViewHandler, ref gluedWireNames);
                    newFig = symbol;
                    // If no symbol can be built, a text figure stands in, but it is still tagged
                    // "Symbol".
                    if (newFig == null)
                    {
                        MFGTextCreator creator = new MFGTextCreator(design, FindQueries.Schm(design, entity.Id), null);
                        newFig = new CompoundFigure(new List<IFigure>() { creator.Create(entity.Name, null) });
                    }
                    newFig.Category = fig.Category;
                    newFig.Tag = "Symbol";
                    newFig.UniqueName = fig.UniqueName;
                    newFig.SetBoundBoxes();
                }

                // A type other than the three handled values leaves newFig null, so the connector
                // is left unchanged.
                if (newFig == null) continue;
                string newUniqueName = newFig.UniqueName;
                // Aligns centres: old centre (100, 50) and new centre (10, 10) give a move of (90,
                // 40).
                newFig.Move(new Vector2D(fig.FitBox.CenterX - newFig.FitBox.CenterX, fig.FitBox.CenterY - newFig.FitBox.CenterY));
                SetBoundbox_Recusive(design.Presentor.View.ViewHandler as ZenbeNex.View.ViewHandler, newFig);

                // The old figure is deleted and its replacement created as a pair. Both take
                // effect only when recorded below.
                var deleteAction = new DeleteFigureOnLayerAction(fig as IFigure, wireLayer, design.Presentor.SelectionService);
                actions.Add(deleteAction);
                var createAction = new CreateFigureOnLayerAction(newFig as IFigure, wireLayer, design.Presentor.SelectionService);
                actions.Add(createAction);
                // Only the last replacement is remembered, and it becomes the selection after the
                // batch.
                f = newFig;

            }
            // The transaction groups every recorded delete/create pair, so a single undo restores
            // all converted connectors.
            using (Transaction.Create(design.ActionManager))
            {
                foreach (var action in actions)
                    design.ActionManager.RecordAction(action);
            }
            if(f!=null)
                design.Presentor.SelectionService.Selects(new List<IFigure>() { f });
            design.Presentor.View.RenderAll(true);

            System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.Default;
            return gluedWireNames;
        }
        /// <summary>
        /// Refreshes the figures of the connectors named in connNames. Table and symbol figures are
        /// always rebuilt, and joint figures are rebuilt when changeJointF is true. connSizeFix
        /// rescales each new figure to the old figure's height. addPreHistory selects which
        /// ActionManager recording method is used. Returns only the number of table figures queued,
        /// not the symbols or joints.
        /// </summary>
        public static int ChangeConnTableFigures(IApp app, List<string> connNames, bool createNew = false, bool changeJointF = true, bool addPreHistory = true, bool connSizeFix = false)
        {
            if (app == null || app.ActiveDesign == null) return 0;

            ICircuitDesign design = app.ActiveDesign;

            var wireLayer = AppHelper.GetLayer(design, MfgLayerCategory.Wire);
            Dictionary<IFigure, string> connTableFigures = new Dictionary<IFigure, string>();
            Dictionary<IFigure, string> connSymbolFigures = new Dictionary<IFigure, string>();
            Dictionary<IFigure, EntityPack> jointSymbolFigures = new Dictionary<IFigure, EntityPack>();
            foreach (EntityPack entity in design.CDocument.EntityMgr.Entities.Values)
            {
                if (entity == null) continue;
                if (entity.Type != (int)MFGEntityType.Connector) continue;

                if (connNames.Contains(entity.Name))
                {
                    IFigure fig = wireLayer.FindFigure(entity.Id);
                    if (fig == null) continue;
                    // Unlike ChangeConnectorFigureType, figures without a tag are skipped here
                    // instead of being treated as text.
                    if (fig.Tag == null) continue;
                    // "Table" is tested before "Symbol". "Joint" must match exactly, while the
                    // other two only need to appear in the tag.
                    if (fig.Tag.ToString().Contains("Table"))
                    {
                        if (!connTableFigures.ContainsKey(fig)) connTableFigures.Add(fig, entity.Name);
                    }
                    else if (fig.Tag.ToString().Contains("Symbol"))
                    {
                        if (!connSymbolFigures.ContainsKey(fig)) connSymbolFigures.Add(fig, entity.Name);
                    }
                    else if (fig.Tag.ToString() == "Joint")
                    {
                        if (!jointSymbolFigures.ContainsKey(fig)) jointSymbolFigures.Add(fig, entity);
                    }
                }
            }

            var actions = new List<IAction>();
            foreach (var data in connTableFigures)
            {
                IFigure fig = data.Key;
                CompoundFigure newTable;
                // createNew builds a fresh table, using the line count parsed from the tag.
                // Otherwise ChangeTableFigure derives the new table from the existing compound
                // figure.
                if (createNew == true)
                {
                    int linecnt = 1;
                    try
                    {
                        // "Table3" parses to 3. A bare "Table" becomes an empty string, which
                        // Convert.ToInt32 rejects, so the default of 1 line is kept.
                        linecnt = Convert.ToInt32(fig.Tag.ToString().Replace("Table", ""));
                    }
                    catch { }

                    ConnectorTableFigureCreator ctfc = new ConnectorTableFigureCreator(app, data.Value, true);
                    newTable = ctfc.GetTableFigure(linecnt);
                }
                else
                {
                    ConnectorTableFigureCreator ctfc = new ConnectorTableFigureCreator(app, data.Value, true);
                    newTable = ctfc.ChangeTableFigure(fig as CompoundFigure);
                }

                if (newTable == null) continue;
                if(connSizeFix == true)
                {
                    // Matches heights: old height 30 and new height 60 give a factor of 0.5.
                    // Scaling is about the default PointD, and the move that follows re-centres
                    // the figure, so the scale origin does not affect the final position.
                    double ChangeScal = fig.FitBox.Height / newTable.FitBox.Height;
                    newTable = newTable.ScaleAt(ChangeScal, new PointD()) as CompoundFigure;
                    newTable.SetBoundBoxes();
                }
                newTable.Move(new Vector2D(fig.FitBox.CenterX - newTable.FitBox.CenterX, fig.FitBox.CenterY - newTable.FitBox.CenterY));
                newTable.SetBoundBoxes();

                newTable.UniqueName = fig.UniqueName;
                newTable.Category = fig.Category;
                // Copying the old tag keeps the "TableN" line count for later refreshes.
                newTable.Tag = fig.Tag;

                var deleteAction = new DeleteFigureOnLayerAction(fig, wireLayer, design.Presentor.SelectionService);
                actions.Add(deleteAction);
                var createAction = new CreateFigureOnLayerAction(newTable, wireLayer, design.Presentor.SelectionService);
                actions.Add(createAction);
            }


            // The wire and connector lists are read once and shared by all symbol rebuilds below.
            List<MFGWireData> entireWireDataList = ReportQueries.FindWireList<MFGWireData>(design).ToList();
            List<MFGConnectorData> entireConnDataList = ReportQueries.FindConnectorList<MFGConnectorData>(design).ToList();

            List<MFGWireData> symbolWireDataList = new List<MFGWireData>();
            var data_gcs = MFGGuiHelper.Tree_GC_Conn.DataSource as BindingList<ConnectorDataGrid>;
            foreach (var wire in entireWireDataList)
            {
                if (string.IsNullOrEmpty(wire.Len)) continue;
                symbolWireDataList.Add(wire);
            }

            foreach (var data in connSymbolFigures)
            {
                IFigure fig = data.Key;
                SetBoundbox_Recusive(design.Presentor.View.ViewHandler as ZenbeNex.View.ViewHandler, fig);
                string libId = GetConnLibraryIdByLocName(design, data.Value);

                CreateConnectorInfo info = new CreateConnectorInfo();
                string libraryId = "";
                string vendorPartNumber = "";
                // Takes the library id and vendor part number from the first connector whose Name
                // matches. If none matches, both stay empty strings.
                foreach (var data_globalConn in entireConnDataList)
                {
                    if (data_globalConn.Name == data.Value)
                    {
                        libraryId = data_globalConn.Libraryid;
                        vendorPartNumber = data_globalConn.VendorPartNumber;
                        break;
                    }
                }
                // Copies those values into the Id and PartName of the matching grid row assigned
                // to info.connData, so the symbol is built with the connector list's values.
                foreach (var data_gc in data_gcs)
                {
                    if (data_gc.LocationName == data.Value)
                    {
                        info.connData = data_gc;
                        info.connData.Id = libraryId;
                        info.connData.PartName = vendorPartNumber;
                        break;
                    }
                }

                info.WireDatas = symbolWireDataList;

                WireColorViewer wcv = new WireColorViewer(design, MFGMemCachedLib.LibColor, true, false);
                // Glued wire names reported during a refresh are not needed, so they go to a
                // throwaway list.
                List<string> dummy = new List<string>();
                var symbol = wcv.CreateConnectorSymbol(info, design.Presentor.View.ViewHandler, ref dummy);
                CompoundFigure newFig = symbol;
                SetBoundbox_Recusive(design.Presentor.View.ViewHandler as ZenbeNex.View.ViewHandler, newFig);
                if (newFig == null) continue;
                // Same height-matching rescale as for tables, with bound boxes recomputed before
                // the move uses FitBox.
                if (connSizeFix == true)
                {
                    double ChangeScal = fig.FitBox.Height / newFig.FitBox.Height;
                    newFig = newFig.ScaleAt(ChangeScal, new PointD()) as CompoundFigure;
                    SetBoundbox_Recusive(design.Presentor.View.ViewHandler as ZenbeNex.View.ViewHandler, newFig);
                }
                newFig.Move(new Vector2D(fig.FitBox.CenterX - newFig.FitBox.CenterX, fig.FitBox.CenterY - newFig.FitBox.CenterY));
                SetBoundbox_Recusive(design.Presentor.View.ViewHandler as ZenbeNex.View.ViewHandler, newFig);

                newFig.UniqueName = fig.UniqueName;
                newFig.Category = fig.Category;
                newFig.Tag = fig.Tag;

                var deleteAction = new DeleteFigureOnLayerAction(fig, wireLayer, design.Presentor.SelectionService);
                actions.Add(deleteAction);
                var createAction = new CreateFigureOnLayerAction(newFig, wireLayer, design.Presentor.SelectionService);
                actions.Add(createAction);
            }

            if (changeJointF == true)
            {
                foreach (var data in jointSymbolFigures)
                {
                    // Joints are rebuilt only when their schematic connection exists and has a
                    // parent id. That parent id identifies the schematic the joint belongs to.
                    SchmConn sc = FindQueries.Schm(design, data.Value.Id);
                    if (sc == null || string.IsNullOrEmpty(sc.ParentId)) continue;

                    IFigure fig = data.Key;
                    // When no wire is named after the joint, connName is empty. Since empty texts
                    // are already skipped, no wire text is then excluded as the joint's own name.
                    int TableWireCnt = Sub.SubExClass.WireList(design).Count(x => x.WIRE.Equals(data.Value.Name));
                    string connName = TableWireCnt == 0 ? "" : data.Value.Name;

                    string sp_name = sc.ParentId;
                    string sheetFigId = GetJointSpName(fig);

                    List<IFigure> nodeFigs = new List<IFigure>();
                    // Collects the text figures nested in the joint figure. Each non-empty text is
                    // taken as a wire name passing through the joint.
                    GetCircuitTextFigure_Recusive(nodeFigs, fig);

                    List<string> rightWireNames = new List<string>();
                    List<string> leftWireNames = new List<string>();
                    List<string> unknownWireNames = new List<string>();

                    foreach (IFigure f in nodeFigs)
                    {
                        TextFigure tf = f as TextFigure;
                        if (tf == null) continue;
                        if (string.IsNullOrEmpty(tf.Text)) continue;
                        string temp_spName = tf.Text;
                        if (temp_spName.Equals(connName)) continue;

                        SchmConn connterm_Freeglue = FindQueries.Schm(design, sp_name);

                        List<string> dummy = new List<string>();
                        // Finds the schematics carrying this wire, removes the joint's own parent
                        // schematic, and lets GetJointDirect classify the wire relative to it.
                        // Statuses other than "Left", "Right" and "Unknown" drop the wire.
                        var detectedSheets = GetNodeSchmByWireName(app.ActiveDesign, temp_spName, ref dummy);
                        detectedSheets.Remove(connterm_Freeglue);

                        string status = GetJointDirect(design, connterm_Freeglue, detectedSheets);
                        if (status.Equals("Left")) leftWireNames.Add(temp_spName);
                        else if (status.Equals("Right")) rightWireNames.Add(temp_spName);
                        else if (status.Equals("Unknown")) unknownWireNames.Add(temp_spName);
                    }

                    // The joint table is rebuilt from the three side lists, then placed and tagged
                    // like the figure it replaces.
                    ConnectorTableFigureCreator ctfc = new ConnectorTableFigureCreator(app, sheetFigId, connName, leftWireNames, rightWireNames, unknownWireNames);
                    CompoundFigure newFig = ctfc.GetJointTableFigure();
                    if (newFig == null) continue;
                    newFig.Move(new Vector2D(fig.FitBox.CenterX - newFig.FitBox.CenterX, fig.FitBox.CenterY - newFig.FitBox.CenterY));
                    newFig.SetBoundBoxes();
                    newFig.UniqueName = fig.UniqueName;
                    newFig.Category = fig.Category;
                    newFig.Tag = fig.Tag;

                    var deleteAction = new DeleteFigureOnLayerAction(fig, wireLayer, design.Presentor.SelectionService);
                    actions.Add(deleteAction);
                    var createAction = new CreateFigureOnLayerAction(newFig, wireLayer, design.Presentor.SelectionService);
                    actions.Add(createAction);
                }
            }
            // Every action in this batch is recorded the same way: through
            // RecordActionInPreviousHistory when addPreHistory is true, otherwise through
            // RecordAction, all inside one transaction.
            using (Transaction.Create(design.ActionManager))
            {
                foreach (var action in actions)
                {
                    if (addPreHistory == true)
                        design.ActionManager.RecordActionInPreviousHistory(action);
                    else
                        design.ActionManager.RecordAction(action);
                }
            }
            design.Presentor.View.RenderAll(true);
            return connTableFigures.Count;
        }

        /// <summary>
        /// Collects the schematic segments, circuit text figures and nodes for a main wire and for
        /// each branch wire at a joint. The results go into a CreateJointInfo along with the option
        /// string. Returns null if any main-wire segment has no start/end node pair.
        /// </summary>
        public static CreateJointInfo GetJointWirePath(ICircuitDesign design, List<string> jointWireNames, string mainWireName, string option)
        {
            var schmLayer = AppHelper.GetLayer(design, MfgLayerCategory.Schem);

            List<string> thirdWire = new List<string>();
            CreateJointInfo jointInfo = new CreateJointInfo();

            //Main WirePath
            jointInfo.CircuitName = mainWireName;
            jointInfo.Option = option;

            List<string> dummy1 = new List<string>();
            List<SchmConn> foundNodes = GetNodeSchmByWireName(design, mainWireName, ref dummy1);
            List<IFigure> wireFigures = GetSegmentFiguresByNodeSchms(design, foundNodes);
            List<IFigure> textFigures = GetCircuitTextFigureByWireNames(design, new List<string>() { mainWireName });
            // When the main wire has no segments but exactly one node, segments are taken from
            // that node's glue points of type SchemTermPoint. This covers a wire that ends
            // directly on a schematic terminal.
            if (wireFigures.Count == 0 && foundNodes.Count() == 1)
            {
                foreach (GluePoint pt in foundNodes[0].GluePoints)
                {
                    foreach (GlueElement tg in pt.Glueiers)
                    {
                        if (tg.GluePointType != PointType.SchemTermPoint) continue;
                        IFigure tempFig = schmLayer.FindFigure(tg.SchemSegmentId);
                        if (tempFig != null) wireFigures.Add(tempFig);
                    }
                }
            }
            // Builds a list of the distinct ids of the start and end nodes of the main wire's
            // segments.
            foreach (var fig in wireFigures)
            {
                SchmConn nodeSchm = FindQueries.Schm(design, fig);
                var nodes = GetStartEndNodeBySegment(design, fig as SegmentFigure);
                // One segment without nodes aborts the whole method, and partial results are
                // discarded.
                if (nodes == null) return null;
                if (!thirdWire.Contains(nodes.FirstItem.Id)) thirdWire.Add(nodes.FirstItem.Id);
                if (!thirdWire.Contains(nodes.SecondItem.Id)) thirdWire.Add(nodes.SecondItem.Id);
            }

            // The main wire triple holds segment figures, text figures and node ids, in that
            // order.
            jointInfo.mainWireInfo.FirstItem = wireFigures;
            jointInfo.mainWireInfo.SecondItem = textFigures;
            jointInfo.mainWireInfo.ThirdItem = thirdWire;

            //Sub WirePath
            foreach (var brname in jointWireNames)
            {
                List<string> dummy2 = new List<string>();
                List<SchmConn> foundNodes1 = GetNodeSchmByWireName(design, brname, ref dummy2);
                List<IFigure> wireFigures1 = GetSegmentFiguresByNodeSchms(design, foundNodes1);
                List<IFigure> textFigures1 = GetCircuitTextFigureByWireNames(design, new List<string>() { brname });

                List<Pair<string, IFigure>> textfigures = new List<Pair<string, IFigure>>();
                // Branch fallback is stricter than the main-wire one. It applies only with one
                // node, one glue point and one glue element of type SchemTermPoint.
                if (wireFigures1.Count == 0 && foundNodes1.Count() == 1)
                {
                    if (foundNodes1[0].GluePoints.Count == 1)
                    {
                        if (foundNodes1[0].GluePoints[0].Glueiers.Count == 1)
                        {
                            if (foundNodes1[0].GluePoints[0].Glueiers[0].GluePointType == PointType.SchemTermPoint)
                            {
                                string wireId = foundNodes1[0].GluePoints[0].Glueiers[0].SchemSegmentId;
                                IFigure wireFig = schmLayer.FindFigure(wireId);
                                if (wireFig != null) wireFigures1.Add(wireFig);
                            }
                        }
                    }
                }
                foreach (TextFigure fig in textFigures1)
                {
                    textfigures.Add(new Pair<string, IFigure>() { FirstItem = fig.Text, SecondItem = fig });
                }
                // A branch without any text figure gets a placeholder pair holding its own name
                // and a null figure, so each branch has at least one entry.
                if (textfigures.Count == 0) textfigures.Add(new Pair<string, IFigure>() { FirstItem = brname, SecondItem = null });
                // Each branch triple holds segment figures, (text, figure) pairs and the found
                // nodes.
                jointInfo.branchWireInfos.Add(new Triple<List<IFigure>, List<Pair<string, IFigure>>, List<SchmConn>>() { FirstItem = wireFigures1, SecondItem = textfigures, ThirdItem = foundNodes1 });
            }
            return jointInfo;
        }      
    }
}
