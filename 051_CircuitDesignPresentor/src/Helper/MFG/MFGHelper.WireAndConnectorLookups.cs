/*
 * Static helpers for the manufacturing design view. They turn wire and connector names into
 * connectors, node schematic objects, segment figures and circuit-reference text figures. A few
 * actions also highlight a path, write harness values or open a wire list dialog. Most lookups
 * scan the whole wire report from ReportQueries.FindWireList, matching rows by WIRE,
 * FROM_CONNECTOR/TO_CONNECTOR or FROM_TYPE/TO_TYPE, then resolve names to SchmConn objects through
 * Whpa entities and FindQueries.Schm. Route helpers query once per unordered node pair and merge
 * results; the usedWires list passed by ref is the only state carried between calls.
 */
using CircuitDesignPackage;
using CircuitDesignPackage.Connectivity;
using CircuitDesignPackage.Document;
using CircuitDesignPackage.Entity;
using CircuitDesignPackage.Entity.MFG;
using CircuitDesignPackage.Report;
using CircuitDesignPresentor.Gui.MFG.Component;
// using CircuitDesignPresentor.Gui.MFG.Component.RepresentorTool; (no file declares this namespace)
// using CircuitDesignPresentor.Presentor.Store.Design.Eco; (no file declares this namespace)
using CircuitDesignPresentor.Sub;
using CommPackage;
using Lemonade;
using ZenbeNex;
using ZenbeNex.Controller;
// using ZenbeNex.CompoundOperation; (no file declares this namespace)
// using Lemonade.Geometry; (no file declares this namespace)
using WiringSystem.Presentor.Tool;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace CircuitDesignPresentor.Helper.MFG
{
    public static partial class MFGHelper
    {
        /// <summary>
        /// Highlights the path for a harness code: computes the figures, replaces the current
        /// selection with them and installs a HilightTool controller carrying the code.
        /// </summary>
        public static void ViewHnsCodePath(ICircuitDesign design, string HnsCode)
        {
            // The wait cursor covers only the path computation and is restored before any
            // selection work.
            Cursor.Current = Cursors.WaitCursor;

            var hilightList = GetHnsCodePath(design, HnsCode);
            
            Cursor.Current = Cursors.Default;

            // An empty path returns here, leaving the existing selection and controller untouched.
            bool CheckHilightList = hilightList.Count > 0;

            if (!CheckHilightList)
                return;

            // 선택 해제
            design.Presentor.SelectionService.ClearAllSelections();

            design.Presentor.SelectionService.Selects(hilightList);

            // Selection must be set before the tool is created, since the tool receives the same
            // list that was just selected.
            design.Presentor.Controller = new HilightTool(design, hilightList, null,null, HnsCode);
        }

        /// <summary>
        /// Writes a harness value onto every connector whose Name equals the grid row's
        /// LocationName and onto every wire that starts or ends there. It then pushes both
        /// collections back to their managers and refreshes the design and grid.
        /// </summary>
        public static void AddHarnessCode(IApp app, ConnectorDataGrid r)
        {
            //전체 Wire
            var mfgWires = app.ActiveDesign.CDocument.WireListMgr.Datas.Values;
            var mfgConns = app.ActiveDesign.CDocument.ConnectorListMgr.Datas.Values;

            //Conn 부분
            foreach (MFGConnectorData c in mfgConns)
            {
                if (c == null)
                    continue;

                if (c.Name == r.LocationName)
                {
                    // The same fixed literal is assigned to every matching connector; nothing from
                    // the row except LocationName is read.
                    c.Harness = "입력 받은 값";
                }
            }

            //Wire에 num_harn 데이터
            foreach (MFGWireData w in mfgWires)
            {
                if (w == null)
                    continue;

                // A wire matches if either end names the connector, so a wire between two rows'
                // locations is updated from either side.
                if (w.FROM_CONNECTOR.Equals(r.LocationName) || w.TO_CONNECTOR.Equals(r.LocationName))
                {
                    w.HARN = "입력 받은 값";
                }
            }

            //갱신
            app.ActiveDesign.CDocument.WireListMgr.Update(mfgWires);
            // Both managers are updated with the full value collections, not only the changed
            // entries.
            app.ActiveDesign.CDocument.ConnectorListMgr.Update(mfgConns);

            UpdateMFGDesignAndGrid(app, 1);
        }

        /// <summary>
        /// Opens a modal, topmost wire list dialog for the given wire names; a null design shows
        /// nothing.
        /// </summary>
        public static void ViewWireList(ICircuitDesign design, List<string> wires, string text = "")
        {
            if (design == null)
                return;

            var designCont = new FrmMFGSimpleWireList(design, wires, text);
            designCont.TopMost = true;
            designCont.ShowDialog();
        }

        /// <summary>
        /// Collects figures for the given wire names, using one of two strategies chosen by the
        /// active module.
        /// </summary>
        public static List<IFigure> GetCircuitTextFigureByWireNames(ICircuitDesign design, List<string> wireNames)
        {
            List<IFigure> result = new List<IFigure>();

            // In the HarnessCS module, figures come from the WHPA layer: Whpa entities of GND type
            // whose Name is a requested wire name, matched by Id to figure UniqueName.
            if (AccessConfigService.AccessConfiguration.ActiveModule == Apps.HarnessCS.ToString())
            {
                ILayer iLayer = AppHelper.GetLayer(design, MfgLayerCategory.WHPA);

                var entitys = design.CDocument.EntityMgr.Entities.Values;
                var whpas = entitys.Where(x => (x as Whpa) != null && ((Whpa)x).Type.Equals((int)MfgEntityType.GND)).Select(x => x as Whpa);
                var whpaIds = whpas.Where(x => wireNames.Contains(x.Name)).Select(x => x.Id);
                result = iLayer.Figures.Where(x => whpaIds.Contains(x.UniqueName)).ToList();
            }
            else
            {
                // Otherwise each wire's connectors are resolved to schematic objects, their
                // figures are looked up on the Assembly layer, and CircuitReference texts inside
                // them are gathered.
                ILayer mfgConnLayer = AppHelper.GetLayer(design, MfgLayerCategory.Assembly);   // the connector layer 051 ConnectorTool places a connector on (a table connector holds the CircuitReference texts)
                foreach (var wireName in wireNames)
                {
                    //Wire에 연결된 모든 커넥터
                    List<string> connNames = GetConnectorNamesByWireName(design, wireName);

                    foreach (var connName in connNames)
                    {
                        List<SchmConn> schms = GetConnectorSchmsByConnectorName(design, connName);

                        foreach (var connM in schms)
                        {
                            var connF = mfgConnLayer.FindFigure(connM.Id);
                            // Passing wireNames keeps only texts whose Text is one of the
                            // requested wires, not every circuit reference on the connector.
                            GetCircuitTextFigure_Recusive(result, connF, wireNames);
                        }
                    }
                }
            }
            
            return result;
        }
        /// <summary>
        /// Walks a figure tree depth-first, adding TextFigures tagged "CircuitReference" and
        /// descending into CompoundFigure children. When wireNames is null every such text is
        /// added; otherwise only texts naming a listed wire.
        /// </summary>
        public static void GetCircuitTextFigure_Recusive(List<IFigure> result, IFigure connF, List<string> wireNames = null)
        {
            if (connF == null)
                return;

            TextFigure textF = connF as TextFigure;

            //택스트 피규어 Tag가 CircuitReference인 것을 찾아서 리트턴
            if (textF != null && textF.Tag != null)
            {
                // A TextFigure with any other non-null tag stops the walk for that branch. A
                // TextFigure with a null Tag falls through to the compound check.
                if (textF.Tag.ToString() != "CircuitReference")
                    return;

                if (wireNames == null)
                {
                    result.Add(textF);
                }
                else
                {
                    if (wireNames.Contains(textF.Text))
                        result.Add(textF);
                }
            }

            CompoundFigure compF = connF as CompoundFigure;

            //하위에 컴파운드 피규어 동일 작업
            if (compF != null)
            {
                // A compound with a null child list ends this branch without error.
                if (compF.Figures == null)
                    return;

                foreach (var figure in compF.Figures)
                {
                    GetCircuitTextFigure_Recusive(result, figure, wireNames);
                }
            }
        }
        /// <summary>
        /// Resolves node ids to distinct schematic objects, skipping ids that do not resolve, then
        /// delegates to the segment lookup.
        /// </summary>
        public static List<IFigure> GetSegmentFiguresByNodeIds(ICircuitDesign design, List<string> nodeIds)
        {
            List<SchmConn> nodeSchms = new List<SchmConn>();
            foreach (var nodeId in nodeIds)
            {
                SchmConn nodeSchm = CircuitDesignPackage.FindQueries.Schm(design, nodeId);
                if (nodeSchm != null && !nodeSchms.Contains(nodeSchm))
                    nodeSchms.Add(nodeSchm);
            }
            return GetSegmentFiguresByNodeSchms(design, nodeSchms);
        }
        /// <summary>
        /// Returns segment-layer figures covering the routes between every pair of the given nodes,
        /// without duplicates.
        /// </summary>
        public static List<IFigure> GetSegmentFiguresByNodeSchms(ICircuitDesign design, List<SchmConn> nodeSchms)
        {
            List<IFigure> result = new List<IFigure>();
            ILayer segments = AppHelper.GetLayer(design, MfgLayerCategory.Segment);   // the layer NodeWithSegmentCreator draws a segment on
            if (segments == null)
                return result;

            // At least two nodes are needed to form a route; a single node returns empty, and an
            // empty list also yields nothing since the loops never run.
            if (nodeSchms == null || nodeSchms.Count == 1)
                return result;

            List<string> segmentIds = new List<string>();
            // Only pairs with i > k are queried, so each unordered pair is routed once. For 3
            // nodes that is (1,0), (2,0), (2,1): three RouteSegments calls.
            for (int i = 0; i < nodeSchms.Count; i++)
            {
                for (int k = 0; k < nodeSchms.Count; ++k)
                {
                    if (i <= k)
                        continue;

                    //자기 자신일 경우 패스
                    if (nodeSchms[i].Id == nodeSchms[k].Id)
                        continue;

                    segmentIds.AddRange(CircuitDesignPackage.FindQueries.RouteSegments(design, nodeSchms[i], nodeSchms[k]));
                }
            }
            // Segments shared by several routes are collapsed here before figure lookup.
            segmentIds = segmentIds.Distinct().ToList();

            foreach (var segmentId in segmentIds)
            {
                IFigure sf = segments.FindFigure(segmentId);
                if (sf == null)
                    continue;

                if (!result.Contains(sf))
                    result.Add(sf);
            }
            return result;
        }
        /// <summary>
        /// Lists, without duplicates and in first-seen order, the FROM and TO connectors of every
        /// wire row named wireName. For rows A→B and B→C of the same wire the result is [A, B, C].
        /// </summary>
        public static List<string> GetConnectorNamesByWireName(ICircuitDesign design, string wireName)
        {
            List<string> result = new List<string>();

            //param 체킹
            if (string.IsNullOrEmpty(wireName))
                return result;

            IEnumerable<MFGWireData> wires = ReportQueries.FindWireList<MFGWireData>(design);

            //모든 wire에서
            foreach (var wire in wires)
            {
                //wireName하고 일치하는 행만
                if (wireName != wire.WIRE)
                    continue;

                if (!result.Contains(wire.FROM_CONNECTOR))
                    result.Add(wire.FROM_CONNECTOR);

                if (!result.Contains(wire.TO_CONNECTOR))
                    result.Add(wire.TO_CONNECTOR);
            }
            return result;
        }
        /// <summary>
        /// Maps each wire name touching connName at either end to its wire row. When a wire has
        /// several such rows, the first row is kept.
        /// </summary>
        public static Dictionary<string, MFGWireData> GetWiresByConnName(ICircuitDesign design, string connName)
        {
            Dictionary<string, MFGWireData> result = new Dictionary<string, MFGWireData>();

            //param 체킹
            if (string.IsNullOrEmpty(connName))
                return result;

            IEnumerable<MFGWireData> wires = ReportQueries.FindWireList<MFGWireData>(design);

            //모든 wire에서
            foreach (var wire in wires)
            {
                if (wire.FROM_CONNECTOR != connName && wire.TO_CONNECTOR != connName)
                    continue;

                if (!result.ContainsKey(wire.WIRE))
                    result.Add(wire.WIRE, wire);
            }
            return result;
        }
        /// <summary>
        /// Same matching as GetWiresByConnName but returns only the distinct wire names in report
        /// order.
        /// </summary>
        public static List<string> GetWireNamesByConnName(ICircuitDesign design, string connName)
        {
            List<string> result = new List<string>();

            //param 체킹
            if (string.IsNullOrEmpty(connName))
                return result;

            IEnumerable<MFGWireData> wires = ReportQueries.FindWireList<MFGWireData>(design);

            //모든 wire에서
            foreach (var wire in wires)
            {
                if (wire.FROM_CONNECTOR != connName && wire.TO_CONNECTOR != connName)
                    continue;

                if (!result.Contains(wire.WIRE))
                    result.Add(wire.WIRE);
            }
            return result;
        }
        /// <summary>
        /// Returns wires from the joint's Dummy list whose FROM_TYPE or TO_TYPE contains both the
        /// joint name and "CS".
        /// </summary>
        public static List<string> GetWireNamesByJointEp(ICircuitDesign design, EntityPack ep)
        {
            List<string> result = new List<string>();

            //param 체킹
            if (string.IsNullOrEmpty(ep.Name))
                return result;

            IEnumerable<MFGWireData> wires = ReportQueries.FindWireList<MFGWireData>(design);
            string connName = ep.Name;

            //모든 wire에서
            foreach (var wire in wires)
            {
                // With a null Dummy the comparison is null == false, which is false, so no wire is
                // skipped by this filter and every row is tested against the type checks.
                if (ep.Dummy?.Split('/').Contains(wire.WIRE) == false)
                    continue;

                if (wire.FROM_TYPE?.Contains(connName) == true && wire.FROM_TYPE?.Contains("CS") == true)
                {
                    if (!result.Contains(wire.WIRE))
                        result.Add(wire.WIRE);
                }
                else if (wire.TO_TYPE?.Contains(connName) == true && wire.TO_TYPE?.Contains("CS") == true)
                {
                    if (!result.Contains(wire.WIRE))
                        result.Add(wire.WIRE);
                }
            }
            return result;
        }
        /// <summary>
        /// Returns the wires named in the joint's slash-separated Dummy that exist in the wire
        /// report, deduplicated, in report order. Dummy "W1/W2/W9" with rows only for W1 and W2
        /// gives [W1, W2].
        /// </summary>
        public static List<string> GetWireNamesByJointDummy(ICircuitDesign design, EntityPack ep)
        {
            List<string> result = new List<string>();

            //param 체킹
            if (string.IsNullOrEmpty(ep.Name))
                return result;

            if (string.IsNullOrEmpty(ep.Dummy))
                return result;

            IEnumerable<MFGWireData> wires = ReportQueries.FindWireList<MFGWireData>(design);

            //모든 wire에서
            foreach (var wire in wires)
            {
                if (!ep.Dummy.Split('/').Contains(wire.WIRE))
                    continue;

                if (!result.Contains(wire.WIRE))
                    result.Add(wire.WIRE);
            }
            return result;
        }
        /// <summary>
        /// For a figure tag containing "Joint", finds the first Dummy wire whose FROM_TYPE or
        /// TO_TYPE contains the joint name and "CS". It returns true with that side's connector
        /// name in CsName; otherwise false with CsName empty.
        /// </summary>
        public static bool CheckCenterStripAndReturnCsName(ICircuitDesign design, string fTag, EntityPack ep, out string CsName)
        {
            CsName = string.Empty;

            if (fTag.Contains("Joint") && !string.IsNullOrEmpty(ep.Dummy))
            {
                IEnumerable<MFGWireData> wires = ReportQueries.FindWireList<MFGWireData>(design);
                string connName = ep.Name;

                //모든 wire에서
                foreach (var wire in wires)
                {
                    if (!ep.Dummy.Split('/').Contains(wire.WIRE))
                        continue;

                    // The FROM side is tested first, so a wire matching on both ends yields its
                    // FROM_CONNECTOR.
                    if (wire.FROM_TYPE?.Contains(connName) == true && wire.FROM_TYPE?.Contains("CS") == true)
                    {
                        CsName = wire.FROM_CONNECTOR;
                        return true;
                    }
                    else if (wire.TO_TYPE?.Contains(connName) == true && wire.TO_TYPE?.Contains("CS") == true)
                    {
                        CsName = wire.TO_CONNECTOR;
                        return true;
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// Builds one detail grid row per distinct Dummy wire, taking values from the first
        /// matching report row.
        /// </summary>
        public static List<ConnectorDetailGrid> GetWireByJointDummy(ICircuitDesign design, EntityPack ep)
        {
            List<ConnectorDetailGrid> result = new List<ConnectorDetailGrid>();

            //param 체킹
            if (string.IsNullOrEmpty(ep.Name))
                return result;

            if (string.IsNullOrEmpty(ep.Dummy))
                return result;

            IEnumerable<MFGWireData> wires = ReportQueries.FindWireList<MFGWireData>(design);

            //모든 wire에서
            foreach (var wire in wires)
            {
                if (!ep.Dummy.Split('/').Contains(wire.WIRE))
                    continue;

                // Later rows for a wire already added are ignored.
                if (result.Any(x => x.Wire == wire.WIRE))
                    continue;

                var temp = new ConnectorDetailGrid();

                // Each field is copied only when non-null, so the grid keeps its own default for
                // missing values.
                if (wire.PIN_ID1 != null)
                    temp.Pin = wire.PIN_ID1;
                if (wire.WIRE != null)
                    temp.Wire = wire.WIRE;
                if (wire.SQUA != null)
                    temp.Sq = wire.SQUA;
                if (wire.T1 != null)
                    temp.Plt = wire.T1;
                if (wire.COL != null)
                    temp.Col = wire.COL;
                if (wire.Len != null)
                    temp.Len = wire.Len;
                if (wire.APPCODE != null)
                    temp.Opt = wire.APPCODE;

                result.Add(temp);
            }

            return result;
        }
        /// <summary>
        /// Returns the schematic object of the first Whpa whose Name equals connName and whose
        /// OptionExpression equals opt by ordinal string comparison. Whpas whose Id does not
        /// resolve are skipped; null is returned when none fits.
        /// </summary>
        public static SchmConn GetConnectorSchmByConnectorName(ICircuitDesign design, string connName, string opt)
        {
            if (string.IsNullOrEmpty(connName))
                return null;

            var whpas = SubExClass.Whpas(design);
            
            foreach (var w in whpas)
            {
                if (w.Name != connName || w.OptionExpression != opt)
                    continue;

                var connM = FindQueries.Schm(design, w.Id);
                if (connM != null)
                    return connM;
            }
            return null;
        }
        /// <summary>
        /// Resolves the joint directly by its entity Id; an empty ep.Name returns null before any
        /// lookup.
        /// </summary>
        public static SchmConn GetConnectorSchmByJointEp(ICircuitDesign design, EntityPack ep, string opt)
        {
            //param 체킹
            if (string.IsNullOrEmpty(ep.Name))
                return null;

            var connM = FindQueries.Schm(design, ep.Id);

            if (connM != null)
                return connM;

            return null;
        }

        /// <summary>
        /// connName에 해당하는 Schm 모두 얻어옴
        /// </summary>
        public static List<SchmConn> GetConnectorSchmsByConnectorName(ICircuitDesign design, string connName, IEnumerable<Whpa> connMs = null)
        {
            // Collects every resolvable schematic object for connName, from connMs when given or
            // else all Whpas in the design.
            List<SchmConn> result = new List<SchmConn>();

            //param 체킹
            if (string.IsNullOrEmpty(connName))
                return result;

            string updatewireNames = string.Empty;

            //조인트의 경우 아래와 같이 str_4, str_5 가종종있다 해당경우 현재 wire라인만 체킹하기위해
            //wire를 찾는 코드 현재 wire 라인은 to_conn, from_conn에 컬럼명을 붙히지 못하는 경우가 있어서 dummy로 검색 함.

            //하나의 조인트가 3개의 wire로 분기되어 있는 경우
            //str_10이 조인트명이고 level은 3이다.
            //1)	str_10	3
            //2)	str_10	3
            //3)	str_10	3
            //각각의 라인에서
            //1) A	str_10	str_10_3
            //2) str_10_1	str_10
            //3) str_10_2	str_10

            if (connName.Contains('_') && (connName.Length - connName.LastIndexOf('_') < 3))
            {
                IEnumerable<MFGWireData> wires = ReportQueries.FindWireList<MFGWireData>(design);

                foreach (var wire in wires)
                {
                    if (wire.FROM_CONNECTOR == connName || wire.TO_CONNECTOR == connName)
                    {
                        // Only the first wire row with connName at either end is used to pick the
                        // branch's wire.
                        updatewireNames = wire.WIRE;
                        break;
                    }
                }
            }


            IEnumerable<Whpa> conns = connMs ?? SubExClass.Whpas(design);

            foreach (var conn in conns)
            {
                if(conn.Name != connName)
                {
                    if(string.IsNullOrEmpty(updatewireNames))
                        continue;

                    if (!connName.Contains('_'))
                        continue;

                    // The branch suffix is removed ("str_10_3" → "str_10") so the joint entity
                    // itself can match by name.
                    string tempName = connName.Remove(connName.LastIndexOf('_'));

                    if (conn.Name != tempName)
                        continue;

                    // Dummy is tested with a substring Contains on the whole string, keeping only
                    // joint entities whose Dummy text includes the branch's wire name.
                    if (!conn.Dummy.Contains(updatewireNames))
                        continue;


                    var connM = FindQueries.Schm(design, conn.Id);
                    if (connM != null)
                        result.Add(connM);
                }
                else
                {
                    var connM = FindQueries.Schm(design, conn.Id);
                    if (connM != null)
                        result.Add(connM);
                }

            }
            return result;
        }

        /// <summary>
        /// Expands a wire's end nodes into all nodes on the routes between them. The usedWires list
        /// is passed on so already-visited wires are skipped.
        /// </summary>
        public static List<SchmConn> GetRouteAllNodeSchmByWireName(ICircuitDesign design, string wireName, ref List<string> usedWires)
        {
            List<SchmConn> result = new List<SchmConn>();

            if (string.IsNullOrEmpty(wireName))
                return result;

            List<SchmConn> nodeSchms = GetNodeSchmByWireName(design, wireName, ref usedWires);

            if (nodeSchms.Count > 1)
            {
                List<string> nodeSchmIds = new List<string>();

                for (int i = 0; i < nodeSchms.Count; i++)
                {
                    for (int j = 0; j < nodeSchms.Count; j++)
                    {
                        // Only pairs with i > j are routed, so each unordered node pair is queried
                        // once; node ids from different routes are not deduplicated.
                        if (i == j || i < j)
                            continue;


                        var temp = CircuitDesignPackage.FindQueries.RouteNodeAndSegment(design, nodeSchms[i], nodeSchms[j]);

                        nodeSchmIds.AddRange(temp.FirstItem);
                    }
                }

                foreach (var nodeSchmId in nodeSchmIds)
                {
                    SchmConn nodeSchm = FindQueries.Schm(design, nodeSchmId);
                    if (nodeSchm == null)
                        continue;

                    result.Add(nodeSchm);
                }
            }
            else if (nodeSchms.Count == 1)
            {
                result.Add(nodeSchms[0]);
            }

            return result;
        }

        /// <summary>
        /// Finds the parent node schematic objects of both end connectors of a wire, after mapping
        /// the wire and connectors to their joint main names.
        /// </summary>
        public static List<SchmConn> GetNodeSchmByWireNameForWirePath(ICircuitDesign design, string wireName, ref List<string> usedWires, IEnumerable<Whpa> connMs = null)
        {
            List<SchmConn> result = new List<SchmConn>();
            //param 체킹
            if (string.IsNullOrEmpty(wireName))
                return result;

            IEnumerable<MFGWireData> wires = ReportQueries.FindWireList<MFGWireData>(design);

            var newWireName = GetJointMainName(wireName, wires as List<MFGWireData>);

            // A main name already in usedWires returns empty, and a new one is recorded, so
            // repeated calls sharing the list visit each wire once.
            if (usedWires.Contains(newWireName))
                return result;
            else
                usedWires.Add(newWireName);

            MFGWireData targetWire = null;
            //모든 wire에서
            foreach (var wire in wires)
            {
                if (!newWireName.Equals(wire.WIRE))
                    continue;

                targetWire = wire;
                var from = GetJointMainName(targetWire.FROM_CONNECTOR, wires as List<MFGWireData>);
                var to = GetJointMainName(targetWire.TO_CONNECTOR, wires as List<MFGWireData>);

                var fConns = GetConnectorSchmsByConnectorName(design, from, connMs);

                foreach (var f in fConns)
                {
                    // Each connector is replaced by the schematic object of its ParentId;
                    // connectors whose parent does not resolve are dropped.
                    var newM = FindQueries.Schm(design, f.ParentId);
                    if (newM == null)
                        continue;

                    if (!result.Contains(newM))
                        result.Add(newM);
                }

                var tConns = GetConnectorSchmsByConnectorName(design, to, connMs);

                foreach (var t in tConns)
                {
                    var newM = FindQueries.Schm(design, t.ParentId);
                    if (newM == null)
                        continue;

                    if (!result.Contains(newM))
                        result.Add(newM);
                }

                // Only the first report row for the wire is used.
                break;
            }

            return result;
        }
    }
}
