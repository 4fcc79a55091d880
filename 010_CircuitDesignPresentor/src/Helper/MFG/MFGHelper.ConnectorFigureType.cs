/*
 * Rebuilds connector figures on the connector layer of the active design and highlights wire,
 * material and connector paths in the view. ChangeConnTableFigures gathers the table, symbol and
 * joint figures of the named connectors, builds a replacement for each, centres it on the old
 * figure and records delete/create action pairs inside one undo transaction. The path methods turn
 * wire names into node schematics, then into segment and text figures, and collect the figures of
 * a paired joint main wire as a third group. Each View method clears the selection, selects the
 * first group and installs a HilightTool controller that receives all the groups.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Lemonade;
using ZenbeNex;
using CircuitDesignPackage.Document;
using ZenbeNex.Command;
using GuiLabs.Undo;
using CircuitDesignPackage;
using CircuitDesignPackage.Report;
using ZenbeNex.View;
using ZenbeNex.Controller;
using CircuitDesignPresentor.Gui.PropertyM;
using Lemonade.Mathmatics;
using CircuitDesignPackage.Command;
using CircuitDesignPackage.Entity;
using CircuitDesignPackage.Connectivity;
using CircuitDesignPresentor.Create.MFG;
using System.ComponentModel;

namespace CircuitDesignPresentor.Helper.MFG
{
    public static partial class MFGHelper
    {
        /// <summary>
        /// Returns the number of table figures found, not how many were replaced, and symbol and
        /// joint figures are never counted; it returns 0 when there is no app or active design.
        /// createNew picks a freshly numbered table over an in-place change, changeJointF turns
        /// joint rebuilding on or off, addPreHistory picks which ActionManager recording call is
        /// used, and connSizeFix scales each replacement to its old figure's height.
        /// </summary>
        public static int ChangeConnTableFigures(IApp app, List<string> connNames, bool createNew = false, bool changeJointF = true, bool addPreHistory = true, bool connSizeFix = false)
        {
            if (app == null || app.ActiveDesign == null) return 0;
            var design = app.ActiveDesign;
            var mfgLayer = AppHelper.GetLayer(design, MfgLayerCategory.ConnLc);
            var tblFigDic = new Dictionary<IFigure, string>();
            var symbolFigDic = new Dictionary<IFigure, string>();
            var jointFigDic = new Dictionary<IFigure, EntityPack>();
            // Only entity packs whose Type equals -8000 and whose Name is in connNames are
            // considered. Tags are tested in order: anything containing "Table" goes to the table
            // group before "Symbol" is checked, while a joint needs the exact tag "Joint". Keying
            // the dictionaries by figure means that when two packs resolve to the same figure,
            // only the first pack is kept.
            foreach (var entityPack in design.CDocument.EntityMgr.Entities.Values)
            {
                if (entityPack == null) continue;
                if (entityPack.Type != -8000) continue;
                if (!connNames.Contains(entityPack.Name)) continue;
                var fig = mfgLayer.FindFigure(entityPack.Id);
                if (fig == null) continue;
                if (fig.Tag == null) continue;
                if (fig.Tag.ToString().Contains("Table"))
                {
                    if (!tblFigDic.ContainsKey(fig)) tblFigDic.Add(fig, entityPack.Name);
                }
                else if (fig.Tag.ToString().Contains("Symbol"))
                {
                    if (!symbolFigDic.ContainsKey(fig)) symbolFigDic.Add(fig, entityPack.Name);
                }
                else if (fig.Tag.ToString() == "Joint")
                {
                    if (!jointFigDic.ContainsKey(fig)) jointFigDic.Add(fig, entityPack);
                }
            }
            // Actions are only collected here and are applied later in one transaction. Each
            // replaced figure contributes a delete action followed by a create action.
            var actions = new List<AbstractAction>();
            foreach (var pair in tblFigDic)
            {
                var orgFig = pair.Key;
                CompoundFigure createdFig = null;
                if (createNew)
                {
                    // The table number is whatever follows "Table" in the tag, so "Table3" gives
                    // 3. A bare "Table" leaves an empty string, which makes Convert.ToInt32 throw,
                    // and the empty catch then keeps the default of 1.
                    int num = 1;
                    try
                    {
                        num = Convert.ToInt32(orgFig.Tag.ToString().Replace("Table", ""));
                    }
                    catch
                    {
                    }
                    var tableC = new ConnectorTableFigureCreator(app, pair.Value);
                    createdFig = tableC.GetTableFigure(num);
                }
                else
                {
                    var tableC = new ConnectorTableFigureCreator(app, pair.Value);
                    createdFig = tableC.ChangeTableFigure(orgFig as CompoundFigure);
                }

                if (createdFig == null) continue;
                // The scale factor is the old height divided by the new height, so an old height
                // of 20 and a new height of 40 give 0.5. Scaling is done about the origin, which
                // moves the figure; the centring step that follows puts it back in place.
                if (connSizeFix)
                {
                    var scale = orgFig.FitBox.Height / createdFig.FitBox.Height;
                    createdFig = createdFig.ScaleAt(scale, default(PointD)) as CompoundFigure;
                    createdFig.SetBoundBoxes();
                }
                // The figure is moved by the difference between the two centres. An old centre of
                // (100,50) and a new centre of (30,10) give a move of (70,40). SetBoundBoxes then
                // refreshes FitBox at the new position.
                createdFig.Move(new Vector2D(orgFig.FitBox.CenterX - createdFig.FitBox.CenterX, orgFig.FitBox.CenterY - createdFig.FitBox.CenterY));
                createdFig.SetBoundBoxes();
                // The old figure's name, category and tag are carried over. Keeping the tag means
                // the replacement falls into the same Table, Symbol or Joint group on the next
                // call.
                createdFig.UniqueName = orgFig.UniqueName;
                createdFig.Category = orgFig.Category;
                createdFig.Tag = orgFig.Tag;
                var deleteAction = new DeleteFigureOnLayerAction(orgFig, mfgLayer, design.Presentor.SelectionService);
                actions.Add(deleteAction);
                var createAction = new CreateFigureOnLayerAction(createdFig, mfgLayer, design.Presentor.SelectionService);
                actions.Add(createAction);
            }

            // Only wires with a non-empty Len are kept, and this same list is handed to every
            // rebuilt symbol.
            var wireDatas = ReportQueries.FindWireList<MFGWireData>(design).ToList();
            var colorWires = new List<MFGWireData>();
            foreach (var wireData in wireDatas)
            {
                if (String.IsNullOrEmpty(wireData.Len)) continue;
                colorWires.Add(wireData);
            }

            foreach (var pair in symbolFigDic)
            {
                var orgFig = pair.Key;
                // The old figure's bounds are refreshed first, because its FitBox is used below
                // for both the scale and the centring.
                SetBoundbox_Recusive(design.Presentor.View.ViewHandler as ViewHandler, orgFig);
                var connLId = GetConnLibraryIdByLocName(design, pair.Value);

                var connInfo = new CreateConnectorInfo();
                // This takes the grid row bound to Tree_GC_Conn whose LocationName matches the
                // connector name. If no row matches, connData is simply left unset.
                var dt = MFGGuiHelper.Tree_GC_Conn.DataSource as BindingList<ConnectorDataGrid>;
                foreach (var grid in dt)
                {
                    if (grid.LocationName == pair.Value)
                    {
                        connInfo.connData = grid;
                        break;
                    }
                }
                connInfo.WireDatas = colorWires;

                // Symbols are drawn by WireColorViewer with the cached colour library, unlike
                // tables, which come from ConnectorTableFigureCreator. Bounds are recomputed
                // through SetBoundbox_Recusive after each scale and move so that every nested
                // child is updated.
                var wireview = new WireColorViewer(design, MFGMemCachedLib.LibColor);
                var ccComp = wireview.CreateConnectorSymbol(connInfo, design.Presentor.View.ViewHandler);
                CompoundFigure createdFig = ccComp;
                SetBoundbox_Recusive(design.Presentor.View.ViewHandler as ViewHandler, createdFig);
                if (createdFig == null) continue;
                if (connSizeFix)
                {
                    var scale = orgFig.FitBox.Height / createdFig.FitBox.Height;
                    createdFig = createdFig.ScaleAt(scale, default(PointD)) as CompoundFigure;
                    SetBoundbox_Recusive(design.Presentor.View.ViewHandler as ViewHandler, createdFig);
                }
                createdFig.Move(new Vector2D(orgFig.FitBox.CenterX - createdFig.FitBox.CenterX, orgFig.FitBox.CenterY - createdFig.FitBox.CenterY));
                SetBoundbox_Recusive(design.Presentor.View.ViewHandler as ViewHandler, createdFig);
                createdFig.UniqueName = orgFig.UniqueName;
                createdFig.Category = orgFig.Category;
                createdFig.Tag = orgFig.Tag;
                var deleteAction = new DeleteFigureOnLayerAction(orgFig, mfgLayer, design.Presentor.SelectionService);
                actions.Add(deleteAction);
                var createAction = new CreateFigureOnLayerAction(createdFig, mfgLayer, design.Presentor.SelectionService);
                actions.Add(createAction);
            }

            // A joint is skipped when it has no schematic or its schematic has no ParentId. That
            // parent is taken as the main circuit the joint hangs from.
            if (changeJointF)
            {
                foreach (var pair in jointFigDic)
                {
                    var orgFig = pair.Key;
                    var schm = FindQueries.Schm(design, pair.Value.Id);
                    if (schm == null || String.IsNullOrEmpty(schm.ParentId)) continue;
                    var circuitName = pair.Value.Name;
                    var mainCircuitId = schm.ParentId;
                    var spName = GetJointSpName(orgFig);
                    var figList = new List<IFigure>();
                    // All text figures nested under the joint are collected. Every text except the
                    // joint's own circuit name is treated as a wire name and sorted into the left,
                    // right or unknown list; any other direction value drops the text.
                    GetCircuitTextFigure_Recusive(figList, orgFig, null);
                    var leftWireNames = new List<string>();
                    var rightWireNames = new List<string>();
                    var unkWireNames = new List<string>();
                    foreach (var fig in figList)
                    {
                        var tf = fig as TextFigure;
                        if (tf == null) continue;
                        if (String.IsNullOrEmpty(tf.Text)) continue;
                        string str = tf.Text;
                        if (str.Equals(circuitName)) continue;
                        var orgSchm = FindQueries.Schm(design, mainCircuitId);
                        var nameList = new List<string>();
                        var allNodeSchms = GetNodeSchmByWireName(app.ActiveDesign, str, ref nameList);
                        // The main circuit's schematic is removed from the wire's nodes, so
                        // GetJointDirect compares the main circuit only against the other nodes.
                        allNodeSchms.Remove(orgSchm);

                        string pos = GetJointDirect(design, orgSchm, allNodeSchms);
                        if (pos.Equals("Left")) leftWireNames.Add(str);
                        else if (pos.Equals("Right")) rightWireNames.Add(str);
                        else if (pos.Equals("Unknown")) unkWireNames.Add(str);
                    }
                    // The joint table is rebuilt from the circuit name, the name returned by
                    // GetJointSpName and the three sorted wire lists. It is then centred and given
                    // the old figure's name, category and tag, the same way as tables and symbols,
                    // but it is never scaled.
                    var createrJoint = new ConnectorTableFigureCreator(app, spName, circuitName, leftWireNames, rightWireNames, unkWireNames);
                    var createdFig = createrJoint.GetJointTableFigure();
                    if (createdFig == null) continue;
                    createdFig.Move(new Vector2D(orgFig.FitBox.CenterX - createdFig.FitBox.CenterX, orgFig.FitBox.CenterY - createdFig.FitBox.CenterY));
                    createdFig.SetBoundBoxes();
                    createdFig.UniqueName = orgFig.UniqueName;
                    createdFig.Category = orgFig.Category;
                    createdFig.Tag = orgFig.Tag;
                    var deleteAction = new DeleteFigureOnLayerAction(orgFig, mfgLayer, design.Presentor.SelectionService);
                    actions.Add(deleteAction);
                    var createAction = new CreateFigureOnLayerAction(createdFig, mfgLayer, design.Presentor.SelectionService);
                    actions.Add(createAction);
                }
            }
            // Every action is recorded inside one GuiLabs.Undo transaction, so they are committed
            // together when the using block ends. Actions keep their collection order: all tables
            // first, then symbols, then joints.
            using (var undo = Transaction.Create(design.ActionManager))
            {
                foreach (var act in actions)
                {
                    if (addPreHistory)
                    {
                        design.ActionManager.RecordActionInPreviousHistory(act);
                    }
                    else
                    {
                        design.ActionManager.RecordAction(act);
                    }
                }
            }
            // The whole view is redrawn once, after the transaction has closed.
            design.Presentor.View.RenderAll(true);
            return tblFigDic.Count;
        }

        /// <summary>
        /// Returns null as soon as any segment of the main wire has no start/end node pair.
        /// Otherwise it returns the main wire's segments, its texts and its distinct node ids, plus
        /// one entry for each joint wire name.
        /// </summary>
        public static CreateJointInfo GetJointWirePath(ICircuitDesign design, List<string> jointWireNames, string mainWireName, string option)
        {
            var sps = new List<string>();
            var jointInfo = new CreateJointInfo();
            jointInfo.CircuitName = mainWireName;
            jointInfo.Option = option;
            #region "구해진 circuit라인에 대해 노드를 찾음"
            //구해진 circuit라인에 대한 노드구성
            var wireNames = new List<string>();
            var nodeSchms = GetNodeSchmByWireName(design, mainWireName, ref wireNames);
            var segFigs = GetSegmentFiguresByNodeSchms(design, nodeSchms);
            var textFigs = GetCircuitTextFigureByWireNames(design, new List<string>() { mainWireName });
            foreach (var fig in segFigs)
            {
                var schm = FindQueries.Schm(design, fig);
                var nodePair = GetStartEndNodeBySegment(design, fig as SegmentFigure);
                if (nodePair == null) return null;

                // Node ids are collected without duplicates, in the order they are first met along
                // the segments.
                if (!sps.Contains(nodePair.FirstItem.Id)) sps.Add(nodePair.FirstItem.Id);
                if (!sps.Contains(nodePair.SecondItem.Id)) sps.Add(nodePair.SecondItem.Id);
            }
            jointInfo.mainWireInfo.FirstItem = segFigs;
            jointInfo.mainWireInfo.SecondItem = textFigs;
            jointInfo.mainWireInfo.ThirdItem = sps;
            #endregion
            #region "Joint라인에 대해 노드를 찾음."
            //Joint라인에 대한 분석, 노드구성 및 분기점 구성.
            foreach (var jointName in jointWireNames)
            {
                var wireNames2 = new List<string>();
                var nodeSchms2 = GetNodeSchmByWireName(design, jointName, ref wireNames2);
                var segFigs2 = GetSegmentFiguresByNodeSchms(design, nodeSchms2);
                var textFigs2 = GetCircuitTextFigureByWireNames(design, new List<string>() { jointName });
                var textFigNames2 = new List<Pair<string, IFigure>>();
                foreach (TextFigure tf in textFigs2)
                {
                    textFigNames2.Add(new Pair<string, IFigure>() { FirstItem = tf.Text, SecondItem = tf });
                }
                // A branch with no text figure still gets one entry that holds the joint name and
                // a null figure, so every branch has at least one name.
                if (textFigNames2.Count == 0) textFigNames2.Add(new Pair<string, IFigure>() { FirstItem = jointName, SecondItem = null });
                jointInfo.branchWireInfos.Add(new Triple<List<IFigure>, List<Pair<string, IFigure>>, List<SchmConn>>
                {
                    FirstItem = segFigs2,
                    SecondItem = textFigNames2,
                    ThirdItem = nodeSchms2
                });
            }
            #endregion
            return jointInfo;
        }

        /// <summary>
        /// The first list holds the wire's segments and the second its text figures. The third
        /// holds the segments and texts of the joint main wire found for this wire, if there is
        /// one. Returns null only when all three lists would be empty.
        /// </summary>
        public static Triple<List<IFigure>, List<IFigure>, List<IFigure>> GetWirePath(ICircuitDesign design, string wireName)
        {
            var figs = new Triple<List<IFigure>, List<IFigure>, List<IFigure>>();
            figs.FirstItem = new List<IFigure>();
            figs.SecondItem = new List<IFigure>();
            figs.ThirdItem = new List<IFigure>();
            //Circuit라인에 대한 분석, 노드구성.
            var nodeNames = new List<string>();
            var nodeSchms = GetNodeSchmByWireName(design, wireName, ref nodeNames);
            var segFigs = GetSegmentFiguresByNodeSchms(design, nodeSchms);
            var textFigs = GetCircuitTextFigureByWireNames(design, new List<string>() { wireName });

            //Joint라인 분석
            var jointSegFigs = new List<IFigure>();
            var pairWireName = GetJointMainWireByWireName(design, wireName);
            if (!String.IsNullOrEmpty(pairWireName))
            {
                var nodeNames2 = new List<string>();
                var nodeSchms2 = GetNodeSchmByWireName(design, pairWireName, ref nodeNames2);
                var segFigs2 = GetSegmentFiguresByNodeSchms(design, nodeSchms2);
                var textFigs2 = GetCircuitTextFigureByWireNames(design, new List<string>() { pairWireName });
                jointSegFigs.AddRange(segFigs2);
                jointSegFigs.AddRange(textFigs2);
            }

            if (segFigs.Count == 0 && textFigs.Count == 0 && jointSegFigs.Count == 0) return null;
            figs.FirstItem.AddRange(segFigs);
            figs.SecondItem.AddRange(textFigs);
            figs.ThirdItem.AddRange(jointSegFigs);
            return figs;
        }

        public static void ViewWirePath(ICircuitDesign design, string wireName)
        {
            var figs = GetWirePath(design, wireName);
            if (figs != null)
            {
                design.Presentor.SelectionService.ClearAllSelections();
                design.Presentor.SelectionService.Selects(figs.FirstItem);
                design.Presentor.Controller = new WiringSystem.Presentor.Tool.HilightTool(design, figs.FirstItem, figs.SecondItem, figs.ThirdItem, wireName, false);
            }
        }

        /// <summary>
        /// Paths are merged across all the given names, and wires with no figures are skipped.
        /// Distinct removes figures shared between wires before selecting. The highlight gets an
        /// empty label and is installed even when nothing was found.
        /// </summary>
        public static void ViewAllWirePath(ICircuitDesign design, List<string> wireNames)
        {
            var figs = new Triple<List<IFigure>, List<IFigure>, List<IFigure>>();
            figs.FirstItem = new List<IFigure>();
            figs.SecondItem = new List<IFigure>();
            figs.ThirdItem = new List<IFigure>();
            foreach (var name in wireNames)
            {
                var result = GetWirePath(design, name);
                if (result == null) continue;
                figs.FirstItem.AddRange(result.FirstItem);
                figs.SecondItem.AddRange(result.SecondItem);
                figs.ThirdItem.AddRange(result.ThirdItem);
            }
            figs.FirstItem = figs.FirstItem.Distinct().ToList();
            figs.SecondItem = figs.SecondItem.Distinct().ToList();
            figs.ThirdItem = figs.ThirdItem.Distinct().ToList();
            design.Presentor.SelectionService.ClearAllSelections();
            design.Presentor.SelectionService.Selects(figs.FirstItem);
            design.Presentor.Controller = new WiringSystem.Presentor.Tool.HilightTool(design, figs.FirstItem, figs.SecondItem, figs.ThirdItem, "", false);
        }

        /// <summary>
        /// A report wire matches only when MAT, SQUA and COL all equal the arguments exactly.
        /// Duplicates are removed before highlighting, the label joins the three values with
        /// spaces, and no third figure group is passed.
        /// </summary>
        public static void ViewWireMatrialPath(ICircuitDesign design, string wireMatName, string sq, string col)
        {
            var rptWires = ReportQueries.FindWireList<MFGWireData>(design);
            var segFigs = new List<IFigure>();
            var textFigs = new List<IFigure>();
            foreach (var rptWire in rptWires)
            {
                if (rptWire.MAT != wireMatName || rptWire.SQUA != sq || rptWire.COL != col) continue;
                var wireNames = new List<string>();
                var nodes = GetNodeSchmByWireName(design, rptWire.WIRE, ref wireNames);
                segFigs.AddRange(GetSegmentFiguresByNodeSchms(design, nodes));
                textFigs.AddRange(GetCircuitTextFigureByWireNames(design, new List<string>() { rptWire.WIRE }));
            }
            if (segFigs.Count == 0 && textFigs.Count == 0) return;
            segFigs = segFigs.Distinct().ToList();
            textFigs = textFigs.Distinct().ToList();
            design.Presentor.SelectionService.ClearAllSelections();
            design.Presentor.SelectionService.Selects(segFigs);
            design.Presentor.Controller = new WiringSystem.Presentor.Tool.HilightTool(design, segFigs, textFigs, null, wireMatName + " " + sq + " " + col, false);
        }

        /// <summary>
        /// Returns null when no connector schematic is found for the name and option, or when its
        /// figure is not on the connector layer. Otherwise the first list holds the segments of
        /// every wire on the connector plus the connector figure itself, appended last.
        /// </summary>
        public static Triple<List<IFigure>, List<IFigure>, List<IFigure>> GetConnectorPathFigures(ICircuitDesign design, string connName, string opt = "")
        {
            var connLayer = AppHelper.GetLayer(design, MfgLayerCategory.ConnLc);
            var strLayer = AppHelper.GetLayer(design, MfgLayerCategory.StrandGc);
            IFigure connFig = null;
            var spIds = new List<string>();
            var schm = GetConnectorSchmByConnectorName(design, connName, opt);
            if (schm == null) return null;
            connFig = connLayer.FindFigure(schm.Id);
            if (connFig == null) return null;
            spIds.Add(schm.ParentId);

            //같은 커넥터에 접속된 Wire검색
            var wireNames = GetWireNamesByConnName(design, connName);
            //Wire의 노드 검색(WireName->Node)
            var nodeDict = new Dictionary<string, List<SchmConn>>();
            foreach (var name in wireNames)
            {
                var wireNames2 = new List<string>();
                nodeDict.Add(name, GetNodeSchmByWireName(design, name, ref wireNames2));
            }
            //노드에 해당하는 선 검출(WireName-->Line)
            var segDict = new Dictionary<string, List<IFigure>>();
            foreach (var pair in nodeDict)
            {
                // A wire with fewer than two nodes gets no segments and is left out of segDict.
                // Because texts are looked up from segDict's keys, its text is not shown either.
                if (pair.Value.Count < 2) continue;
                segDict.Add(pair.Key, GetSegmentFiguresByNodeSchms(design, pair.Value));
            }
            //Wire텍스트 조회
            var wireTxtFigs = GetCircuitTextFigureByWireNames(design, segDict.Keys.ToList());
            //분기선 검출
            var figList = new List<IFigure>();
            // For each wire on the connector, the figures of its joint main wire, if one is found,
            // are collected as candidate branch figures.
            foreach (var name in wireNames)
            {
                var wireNames2 = new List<string>();
                var mainWireName = GetJointMainWireByWireName(design, name);
                if (!String.IsNullOrEmpty(mainWireName))
                {
                    var nodeSchms2 = GetNodeSchmByWireName(design, mainWireName, ref wireNames2);
                    var figs2 = GetSegmentFiguresByNodeSchms(design, nodeSchms2);
                    var tfigs2 = GetCircuitTextFigureByWireNames(design, new List<string> { mainWireName });
                    figList.AddRange(figs2);
                    figList.AddRange(tfigs2);
                }
            }

            // Each segment enters the first list once, and any figure already there is removed
            // from the branch list. This way the third group holds only joint figures that lie off
            // the connector's own wires.
            var srcFigs = new List<IFigure>();
            foreach (var pair in segDict)
            {
                foreach (var fig in pair.Value)
                {
                    if (!srcFigs.Contains(fig)) srcFigs.Add(fig);
                    if (figList.Contains(fig)) figList.Remove(fig);
                }
            }

            srcFigs.Add(connFig);
            return new Triple<List<IFigure>, List<IFigure>, List<IFigure>>()
            {
                FirstItem = srcFigs,
                SecondItem = wireTxtFigs,
                ThirdItem = figList
            };
        }

        /// <summary>
        /// Does nothing when GetConnectorPathFigures returns null; otherwise the connector name
        /// becomes the highlight label.
        /// </summary>
        public static void ViewConnectorPath(ICircuitDesign design, string connName, string opt = "")
        {
            var figs = GetConnectorPathFigures(design, connName, opt);
            if (figs == null) return;
            design.Presentor.SelectionService.ClearAllSelections();
            design.Presentor.SelectionService.Selects(figs.FirstItem);
            design.Presentor.Controller = new WiringSystem.Presentor.Tool.HilightTool(design, figs.FirstItem, figs.SecondItem, figs.ThirdItem, connName, false);
        }

        /// <summary>
        /// The whole job is handed to TopologyHelper.ViewAllConnPath_Topology, passing false as its
        /// third argument; opt is not used.
        /// </summary>
        public static void ViewAllConnectorPath(ICircuitDesign design, string connName, string opt = "")
        {
            TopologyHelper.ViewAllConnPath_Topology(design, connName, false);
        }
    }
}
