/*
 * Collects the CAD figures that trace one wire, a set of wires, a wire material or a connector
 * through a circuit design, and hands them to the presentor for selection and highlighting. Path
 * building starts from a wire's schematic nodes, which GetNodeSchmByWireName returns.
 * GetSegmentFiguresByNodeSchms turns those nodes into segment figures, and
 * GetCircuitTextFigureByWireNames finds the wire labels. The figures of a joint main wire are
 * gathered in a separate list. Results travel as a Triple of path figures, text figures and joint
 * figures; the get methods return null when nothing usable is found, so the view methods check for
 * null first. Each view method clears the presentor's selection, selects the path figures,
 * installs a new HilightTool as the presentor's Controller and repaints.
 */
using CircuitDesignPackage;
// using CircuitDesignPackage.CircuitCategory; (no file declares this namespace)
using CircuitDesignPackage.Connectivity;
using CircuitDesignPackage.Document;
using CircuitDesignPackage.Entity;
using CircuitDesignPackage.Report;
// using CircuitDesignPresentor.Helper.UserControls; (no file declares this namespace)
using DevExpress.XtraTreeList;
using ZenbeNex;
using ZenbeNex.Controller;
// using Lemonade.Geometry; (no file declares this namespace)
using NLog;
// using Lemonade.Geometry.Abstractions; (no file declares this namespace)
using Localization;
using NetDataAccess;
using NetDataPkg;
// using nDoc = NetDataPkg.Document; (no file declares this namespace)
// using nPro = NetDataPkg.Project; (no file declares this namespace)
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using WiringSystem.Presentor.Tool;
// using NetDataPkg.ModalRepository; (no file declares this namespace)
// using DialogUI.Controls; (no file declares this namespace)

namespace CircuitDesignPresentor.Helper.MFG
{
    public static partial class MFGHelper
    {

        /// <summary>
        /// 依 wireName 所屬 wire 的端子，尋找線路上所有經過的 瑭子、線段、Connector。
        /// 如果該線為 Main wire，也會一起檢索被 JOINT 的 wire。
        /// </summary>
        /// <param name="design"></param>
        /// <param name="wireName"></param>
        /// <returns></returns>
        public static Lemonade.Triple<List<IFigure>, List<IFigure>, List<IFigure>> GetWirePath(ICircuitDesign design, string wireName)
        {

            // Every figure lookup in this method goes through this Assembly layer, including the
            // L_WIRE scan in the reverse-joint case below.
            ILayer layer = AppHelper.GetLayer(design, MfgLayerCategory.Assembly);   // the connector layer 051 ConnectorTool places a connector on

            // Callers select FirstItem and pass all three lists to HilightTool, so each list must
            // be non-null whenever a triple is returned.
            Lemonade.Triple<List<IFigure>, List<IFigure>, List<IFigure>> triFs = new Lemonade.Triple<List<IFigure>, List<IFigure>, List<IFigure>>();
            triFs.FirstItem = new List<IFigure>(); //線段 IFigure
            triFs.SecondItem = new List<IFigure>(); //文字 IFigure
            triFs.ThirdItem = new List<IFigure>(); //Connector IFigure

            List<string> entIds = new List<string>();
            // This node list may grow by one parent node in the reverse-joint branch before
            // segments are built from it further down.
            List<SchmConn> schmConns = GetNodeSchmByWireName(design, wireName, ref entIds);

            List<IFigure> jointFigures = new List<IFigure>();
            // An empty or null result means the wire is not a joint wire, and the branch below is
            // skipped.
            string jointMainWire = GetJointMainWireByWireName(design, wireName); //找到這條線的 main wire name
            if (!string.IsNullOrEmpty(jointMainWire))
            {
                //如果這條線是 joint wire，則要把他的 main wire 也呈現
                List<string> entIds2 = new List<string>();
                // The main wire's segments and labels go into jointFigures rather than figures, so
                // they end up in ThirdItem and are not part of the selection.
                List<SchmConn> schmConns2 = GetNodeSchmByWireName(design, jointMainWire, ref entIds2);
                List<IFigure> mainFs = GetSegmentFiguresByNodeSchms(design, schmConns2);
                List<IFigure> texts = GetCircuitTextFigureByWireNames(design, new List<string> { jointMainWire });
                jointFigures.AddRange(mainFs);
                jointFigures.AddRange(texts);
            }

            // The reverse lookup runs only when the wire has exactly one schematic node and has no
            // joint main wire of its own; with zero nodes or two or more, schmConns is used as
            // found.
            if (schmConns.Count == 1 && string.IsNullOrEmpty(jointMainWire))
            {
                string reJointMainWire = GetReJointMainWireByWireName(design, wireName);
                if (!string.IsNullOrEmpty(reJointMainWire))
                {
                    // Scans every entity for the main wire that names this wire in its Dummy
                    // field.
                    foreach (EntityPack ep in design.CDocument.EntityMgr.Entities.Values)
                    {
                        if (ep == null)
                            continue;
                        if (ep.Type != (int)CircuitType.L_WIRE)
                            continue;

                        IFigure f = layer.FindFigure(ep.Id);
                        // "Joint".Equals(f.Tag) is false for a null Tag, so untagged wire figures
                        // are still considered.
                        if (f == null || "Joint".Equals(f.Tag))
                            continue;
                        if (ep.Name.Equals(reJointMainWire))
                        {
                            // Example: a Dummy of "W1/W2" splits into ["W1","W2"], and wireName
                            // "W2" matches. A null Dummy leaves formatArray null, the ?. chain
                            // yields null, and == true rejects it.
                            string[] formatArray = ep.Dummy?.Split('/');
                            if (formatArray?.Contains(wireName) == true)
                            {
                                SchmConn jointMainSchmConn = FindQueries.Schm(design, ep.Id);
                                if (jointMainSchmConn != null)
                                {
                                    // Adding the main wire node's parent turns the one-node list
                                    // into two nodes, for example a count of 1 becomes 2, giving
                                    // the segment lookup below a pair of nodes to work from.
                                    SchmConn jointMainParentSchmConn = FindQueries.Schm(design, jointMainSchmConn.ParentId);
                                    schmConns.Add(jointMainParentSchmConn);
                                }

                                // The scan stops at the first entity that passes the name and
                                // Dummy tests, even when no schematic node was found for it.
                                break;
                            }
                        }
                    }
                }
            }

            List<IFigure> figures = GetSegmentFiguresByNodeSchms(design, schmConns);
            List<IFigure> texts2 = GetCircuitTextFigureByWireNames(design, new List<string> { wireName });

            // Null is returned only when all three lists are empty; a result with only joint
            // figures still returns a triple whose FirstItem is empty.
            if (figures.Count == 0 && texts2.Count == 0 && jointFigures.Count == 0)
                return null;

            triFs.FirstItem.AddRange(figures);
            triFs.SecondItem.AddRange(texts2);
            // ThirdItem receives the joint main wire's segment and text figures gathered above.
            triFs.ThirdItem.AddRange(jointFigures);

            return triFs;
        }

        /// <summary>
        /// Returns the L_WIRE figures that hang under the wire's schematic nodes; the result is
        /// empty, not null, when none are found.
        /// </summary>
        public static List<IFigure> GetConnectorFigureByWireName(ICircuitDesign design, string wireName)
        {
            List<IFigure> connFs = new List<IFigure>();

            ILayer layer = AppHelper.GetLayer(design, MfgLayerCategory.Assembly);   // the connector layer 051 ConnectorTool places a connector on

            List<string> entIds = new List<string>();
            List<SchmConn> schmConns = GetNodeSchmByWireName(design, wireName, ref entIds);
            foreach (SchmConn schmConn in schmConns)
            {
                Dictionary<string, string> childIds = schmConn.ChildIds;
                // Only the keys of ChildIds are used as figure ids; the values are ignored.
                foreach (string cId in childIds.Keys)
                {
                    IFigure cF = layer.FindFigure(cId);
                    if (cF == null)
                        continue;
                    // Children of any other category, or ids with no figure on the Assembly layer,
                    // are dropped.
                    if (cF.Category == (int)CircuitType.L_WIRE)
                    {
                        connFs.Add(cF);
                    }
                }
            }

            // No de-duplication is done here, so a child listed under two nodes appears twice;
            // ViewAllWirePath removes repeats with Distinct.
            return connFs;
        }

        /// <summary>
        /// Highlights one wire's path; when GetWirePath returns null, the selection and controller
        /// are left unchanged.
        /// </summary>
        public static void ViewWirePath(ICircuitDesign design, string wireName)
        {
            Lemonade.Triple<List<IFigure>, List<IFigure>, List<IFigure>> triFs = GetWirePath(design, wireName);
            List<IFigure> connFs = GetConnectorFigureByWireName(design, wireName);
            if (triFs != null)
            {
                // End-node figures are computed from the segment list before the connector figures
                // are appended. They are then added to the text list, so HilightTool receives them
                // with the labels rather than in the selection.
                List<IFigure> endNodeFs = GetEndNodeFsByPath(design, triFs.FirstItem);
                triFs.SecondItem.AddRange(endNodeFs);
                // The wire-category child figures join FirstItem, so they are selected together
                // with the segments.
                triFs.FirstItem.AddRange(connFs);

                design.Presentor.SelectionService.ClearAllSelections(); //先清除目前的
                design.Presentor.SelectionService.Selects(triFs.FirstItem); //選定線段
                // The wire name is passed as the tool's label.
                design.Presentor.Controller = new HilightTool(design, triFs.FirstItem, triFs.SecondItem, triFs.ThirdItem, wireName);
                //要慢半拍repaint，tool才會吃到正確圖層
                design.Presentor.View.RenderAll(true); //ensure new color
                (design.Presentor as ZenbeNex.CadControl).ZoomDocumentArea(); //畫面襯適
            }
        }

        /// <summary>
        /// Merges the paths of several wires into one highlight, labelled with an empty string.
        /// </summary>
        public static void ViewAllWirePath(ICircuitDesign design, List<string> wireNames)
        {
            Lemonade.Triple<List<IFigure>, List<IFigure>, List<IFigure>> triFsAll
               = new Lemonade.Triple<List<IFigure>, List<IFigure>, List<IFigure>>();
            triFsAll.FirstItem = new List<IFigure>();
            triFsAll.SecondItem = new List<IFigure>();
            triFsAll.ThirdItem = new List<IFigure>();

            foreach (string wireName in wireNames)
            {
                Lemonade.Triple<List<IFigure>, List<IFigure>, List<IFigure>> triFs = GetWirePath(design, wireName);
                List<IFigure> connFs = GetConnectorFigureByWireName(design, wireName);
                // Connector figures are added even for a wire whose GetWirePath result is null;
                // those wires contribute nothing else.
                triFsAll.FirstItem.AddRange(connFs);
                if (triFs == null)
                    continue;
                triFsAll.FirstItem.AddRange(triFs.FirstItem);
                triFsAll.SecondItem.AddRange(triFs.SecondItem);
                triFsAll.ThirdItem.AddRange(triFs.ThirdItem);
            }

            // Wires that share segments or labels would otherwise repeat figures; Distinct uses
            // the figures' default equality and keeps first-seen order.
            triFsAll.FirstItem = triFsAll.FirstItem.Distinct().ToList();
            triFsAll.SecondItem = triFsAll.SecondItem.Distinct().ToList();
            triFsAll.ThirdItem = triFsAll.ThirdItem.Distinct().ToList();

            // With no input wires, or none found, this still clears the selection and installs a
            // HilightTool with empty lists.
            design.Presentor.SelectionService.ClearAllSelections(); //先清除目前的
            design.Presentor.SelectionService.Selects(triFsAll.FirstItem); //選定線段
            design.Presentor.Controller = new HilightTool(design, triFsAll.FirstItem, triFsAll.SecondItem, triFsAll.ThirdItem, "");
            //要慢半拍repaint，tool才會吃到正確圖層
            design.Presentor.View.RenderAll(true); //ensure new color

            (design.Presentor as ZenbeNex.CadControl).ZoomDocumentArea(); //畫面襯適
        }

        /// <summary>
        /// Highlights every wire in the wire report whose material, cross-section and colour all
        /// match exactly.
        /// </summary>
        public static void ViewWireMatrialPath(ICircuitDesign design, string wireMatName, string sq, string col)
        {

            IEnumerable<MFGWireData> wireDatas = ReportQueries.FindWireList<MFGWireData>(design);

            List<IFigure> mainFs = new List<IFigure>();
            List<IFigure> txtFs = new List<IFigure>();
            foreach (MFGWireData wireData in wireDatas)
            {
                // Plain string inequality, so the comparison is ordinal and case-sensitive; a wire
                // must match all three fields.
                if (wireData.MAT != wireMatName || wireData.SQUA != sq || wireData.COL != col)
                    continue;

                List<string> entIds = new List<string>();
                // The reverse-joint and joint-main-wire handling of GetWirePath is not applied
                // here; only the wire's own nodes and labels are used.
                List<SchmConn> schmConns = GetNodeSchmByWireName(design, wireData.WIRE, ref entIds);

                mainFs.AddRange(GetSegmentFiguresByNodeSchms(design, schmConns));
                txtFs.AddRange(GetCircuitTextFigureByWireNames(design, new List<string> { wireData.WIRE }));
            }

            // When no wire matches, the method returns before touching the selection or
            // controller.
            if (mainFs.Count == 0 && txtFs.Count == 0)
                return;

            mainFs = mainFs.Distinct().ToList();
            txtFs = txtFs.Distinct().ToList();

            design.Presentor.SelectionService.ClearAllSelections(); //先清除目前的
            design.Presentor.SelectionService.Selects(mainFs); //選定線段
            design.Presentor.View.RenderAll(true); //ensure new color
            (design.Presentor as ZenbeNex.CadControl).ZoomDocumentArea(); //畫面襯適

            // The label joins the three filter values with spaces, e.g. "M 0.5 B" for material
            // "M", section "0.5" and colour "B". No joint list is passed, so the third argument is
            // null.
            design.Presentor.Controller = new HilightTool(design, mainFs, txtFs, null, $"{wireMatName} {sq} {col}"); //做閃爍
        }


        /// <summary>
        /// 依 connName 所狙的實體，尋找線路上所有經過的 瑭子、線段
        ///  如果該線為 Main wire，也會一起檢索被 JOINT 的 wire
        /// </summary>
        /// <param name="design"></param>
        /// <param name="connName"></param>
        /// <param name="opt"></param>
        /// <returns></returns>

        public static Lemonade.Triple<List<IFigure>, List<IFigure>, List<IFigure>> GetConnectorPathFigures(ICircuitDesign design, string connName, string opt = "")
        {
            // The connector figure and every child figure are looked up on this Assembly layer.
            ILayer layer = AppHelper.GetLayer(design, MfgLayerCategory.Assembly);   // the connector layer 051 ConnectorTool places a connector on
            ILayer connLayer = AppHelper.GetLayer(design, MfgLayerCategory.Connector);

            IFigure connF;

            List<string> entIds = new List<string>();
            // A connector with no schematic node, or with no figure on the layer, yields null, and
            // the view methods then do nothing.
            SchmConn connSchmConn = GetConnectorSchmByConnectorName(design, connName, opt);
            if (connSchmConn == null)
                return null;
            connF = layer.FindFigure(connSchmConn.Id);
            if (connF == null)
                return null;
            entIds.Add(connSchmConn.ParentId);

            // Each wire name becomes a dictionary key through Add, so this list must not repeat a
            // name, or Add throws ArgumentException.
            List<string> wireNames = GetWireNamesByConnName(design, connName);

            Dictionary<string, List<SchmConn>> wireSchmConns = new Dictionary<string, List<SchmConn>>();

            foreach (string wireName in wireNames)
            {
                List<string> entIds2 = new List<string>();
                wireSchmConns.Add(wireName, GetNodeSchmByWireName(design, wireName, ref entIds2));
            }
            //把這條線有連到瑭子以外的線也包成線段
            Dictionary<string, List<IFigure>> wireAllPathFigures = new Dictionary<string, List<IFigure>>();
            foreach (KeyValuePair<string, List<SchmConn>> kv in wireSchmConns)
            {
                // Only wires with at least two nodes get segment figures and labels here; a
                // one-node wire still contributes the child figures of its node in the later loop.
                if (kv.Value.Count < 2)
                    continue;
                wireAllPathFigures.Add(kv.Key, GetSegmentFiguresByNodeSchms(design, kv.Value));
            }
            List<IFigure> texts = GetCircuitTextFigureByWireNames(design, wireAllPathFigures.Keys.ToList());

            List<IFigure> jointFigures = new List<IFigure>();
            // Joint main wire figures are gathered per wire with no de-duplication, so two wires
            // sharing a main wire add its figures twice.
            foreach (string wireName in wireNames)
            {
                string jointMainWire = GetJointMainWireByWireName(design, wireName); //找到這條線的 main wire name
                if (!string.IsNullOrEmpty(jointMainWire))
                {
                    //如果這條線是 joint wire，則要把他的 main wire 也呈現
                    List<string> entIds3 = new List<string>();
                    List<SchmConn> schmConns3 = GetNodeSchmByWireName(design, jointMainWire, ref entIds3);
                    List<IFigure> mainFs = GetSegmentFiguresByNodeSchms(design, schmConns3);
                    List<IFigure> texts2 = GetCircuitTextFigureByWireNames(design, new List<string> { jointMainWire });
                    jointFigures.AddRange(mainFs);
                    jointFigures.AddRange(texts2);
                }

            }


            List<IFigure> figures = new List<IFigure>();
            //先把瑭子以外的有接到線段的值加入
            foreach (KeyValuePair<string, List<IFigure>> kv in wireAllPathFigures)
            {
                foreach (IFigure f in kv.Value)
                {
                    if (!figures.Contains(f))
                        figures.Add(f);
                    // A figure already on the connector's own path is taken out of the joint list.
                    // List.Remove drops only the first occurrence, so a figure added twice to
                    // jointFigures keeps one copy.
                    if (jointFigures.Contains(f))
                        jointFigures.Remove(f);
                }
            }
            //再把有接到瑭子的值加入
            foreach (List<SchmConn> schmConns in wireSchmConns.Values)
            {
                foreach (SchmConn schmConn in schmConns)
                {
                    Dictionary<string, string> childIds = schmConn.ChildIds;
                    foreach (string cId in childIds.Keys)
                    {
                        IFigure cF = layer.FindFigure(cId);
                        if (cF == null)
                            continue;
                        if (!figures.Contains(cF))
                            figures.Add(cF);
                    }
                }
            }

            // Both branches leave the connector figure exactly once, as the last element of the
            // path list.
            if (figures.Contains(connF))
            {
                figures.Remove(connF);
                figures.Add(connF);
            }
            else
            {
                figures.Add(connF);
            }


            // Once a connector figure is found, the result is never null, though the text and
            // joint lists may be empty.
            Lemonade.Triple<List<IFigure>, List<IFigure>, List<IFigure>> triFs = new Lemonade.Triple<List<IFigure>, List<IFigure>, List<IFigure>>();
            triFs.FirstItem = figures;
            triFs.SecondItem = texts;
            triFs.ThirdItem = jointFigures;
            return triFs;
        }


        /// <summary>
        /// Same path building as the name-based overload, but the connector node and wire names
        /// come from the entity pack.
        /// </summary>
        public static Lemonade.Triple<List<IFigure>, List<IFigure>, List<IFigure>> GetConnectorPathFigures(ICircuitDesign design, EntityPack ep, string opt = "")
        {
            // Here the connector figure and the child figures are looked up on the Schematic layer
            // rather than the Assembly layer.
            ILayer layer = AppHelper.GetLayer(design, MfgLayerCategory.Schematic);
            ILayer connLayer = AppHelper.GetLayer(design, MfgLayerCategory.Connector);

            IFigure connF;

            List<string> entIds = new List<string>();
            // Returns null when no connector node is found for the entity pack, or when its figure
            // is missing from the Schematic layer.
            SchmConn connSchmConn = GetConnectorSchmByJointEp(design, ep, opt);
            if (connSchmConn == null)
                return null;
            connF = layer.FindFigure(connSchmConn.Id);
            if (connF == null)
                return null;
            entIds.Add(connSchmConn.ParentId);

            // As in the name-based overload, a repeated wire name would make the dictionary Add
            // below throw.
            List<string> wireNames = GetWireNamesByJointEp(design, ep);

            Dictionary<string, List<SchmConn>> wireSchmConns = new Dictionary<string, List<SchmConn>>();

            foreach (string wireName in wireNames)
            {
                List<string> entIds2 = new List<string>();
                wireSchmConns.Add(wireName, GetNodeSchmByWireName(design, wireName, ref entIds2));
            }
            //把這條線有連到瑭子以外的線也包成線段
            Dictionary<string, List<IFigure>> wireAllPathFigures = new Dictionary<string, List<IFigure>>();
            foreach (KeyValuePair<string, List<SchmConn>> kv in wireSchmConns)
            {
                if (kv.Value.Count < 2)
                    continue;
                wireAllPathFigures.Add(kv.Key, GetSegmentFiguresByNodeSchms(design, kv.Value));
            }
            List<IFigure> texts = GetCircuitTextFigureByWireNames(design, wireAllPathFigures.Keys.ToList());

            List<IFigure> jointFigures = new List<IFigure>();
            foreach (string wireName in wireNames)
            {
                string jointMainWire = GetJointMainWireByWireName(design, wireName); //找到這條線的 main wire name
                if (!string.IsNullOrEmpty(jointMainWire))
                {
                    //如果這條線是 joint wire，則要把他的 main wire 也呈現
                    List<string> entIds3 = new List<string>();
                    List<SchmConn> schmConns3 = GetNodeSchmByWireName(design, jointMainWire, ref entIds3);
                    List<IFigure> mainFs = GetSegmentFiguresByNodeSchms(design, schmConns3);
                    List<IFigure> texts2 = GetCircuitTextFigureByWireNames(design, new List<string> { jointMainWire });
                    jointFigures.AddRange(mainFs);
                    jointFigures.AddRange(texts2);
                }

            }


            List<IFigure> figures = new List<IFigure>();
            //先把瑭子以外的有接到線段的值加入
            foreach (KeyValuePair<string, List<IFigure>> kv in wireAllPathFigures)
            {
                foreach (IFigure f in kv.Value)
                {
                    if (!figures.Contains(f))
                        figures.Add(f);
                    // Path figures are taken out of the joint list so they do not appear in both;
                    // only the first copy of a repeated figure is removed.
                    if (jointFigures.Contains(f))
                        jointFigures.Remove(f);
                }
            }
            //再把有接到瑭子的值加入
            foreach (List<SchmConn> schmConns in wireSchmConns.Values)
            {
                foreach (SchmConn schmConn in schmConns)
                {
                    Dictionary<string, string> childIds = schmConn.ChildIds;
                    foreach (string cId in childIds.Keys)
                    {
                        // Child ids are resolved on the Schematic layer, and ids with no figure
                        // there are skipped.
                        IFigure cF = layer.FindFigure(cId);
                        if (cF == null)
                            continue;
                        if (!figures.Contains(cF))
                            figures.Add(cF);
                    }
                }
            }

            // The connector figure always ends up as the final element of the path list.
            if (figures.Contains(connF))
            {
                figures.Remove(connF);
                figures.Add(connF);
            }
            else
            {
                figures.Add(connF);
            }


            Lemonade.Triple<List<IFigure>, List<IFigure>, List<IFigure>> triFs = new Lemonade.Triple<List<IFigure>, List<IFigure>, List<IFigure>>();
            triFs.FirstItem = figures;
            triFs.SecondItem = texts;
            triFs.ThirdItem = jointFigures;
            return triFs;
        }


        /// <summary>
        /// Selects and highlights the single given figure, with null text and joint lists and an
        /// empty label; it does not repaint or zoom.
        /// </summary>
        public static void ViewConnector(ICircuitDesign design, IFigure connF, string opt = "")
        {
            design.Presentor.SelectionService.ClearAllSelections(); //先清除目前的
            design.Presentor.SelectionService.Selects(new List<IFigure> { connF }); //選定瑭子
            design.Presentor.Controller = new HilightTool(design, new List<IFigure> { connF }, null, null, "");

        }


        /// <summary>
        /// Highlights the path of a connector found by name and option; a null result leaves the
        /// view unchanged.
        /// </summary>
        public static void ViewConnectorPath(ICircuitDesign design, string connName, string opt = "")
        {
            Lemonade.Triple<List<IFigure>, List<IFigure>, List<IFigure>> triFs = GetConnectorPathFigures(design, connName, opt);
            if (triFs == null)
                return;

            design.Presentor.SelectionService.ClearAllSelections(); //先清除目前的
            design.Presentor.SelectionService.Selects(triFs.FirstItem); //選定線段
            // Here the view is repainted and zoomed before the end nodes are added and the
            // controller is replaced.
            design.Presentor.View.RenderAll(true); //ensure new color
            (design.Presentor as ZenbeNex.CadControl).ZoomDocumentArea(); //畫面襯適

            // End nodes are computed from the full path list, which here already contains the
            // child figures and the connector itself.
            List<IFigure> endNodeFs = GetEndNodeFsByPath(design, triFs.FirstItem);
            triFs.SecondItem.AddRange(endNodeFs);


            // The connector name is used as the tool's label.
            design.Presentor.Controller = new HilightTool(design, triFs.FirstItem, triFs.SecondItem, triFs.ThirdItem, connName);

        }

        /// <summary>
        /// Like ViewConnectorPath, but the path is found through the entity pack; connName serves
        /// only as the label.
        /// </summary>
        public static void ViewConnectorPathByEntityPack(ICircuitDesign design, EntityPack ep, string connName, string opt = "")
        {
            Lemonade.Triple<List<IFigure>, List<IFigure>, List<IFigure>> triFs = GetConnectorPathFigures(design, ep, opt);
            if (triFs == null)
                return;

            design.Presentor.SelectionService.ClearAllSelections(); //先清除目前的
            design.Presentor.SelectionService.Selects(triFs.FirstItem); //選定線段
            design.Presentor.View.RenderAll(true); //ensure new color
            (design.Presentor as ZenbeNex.CadControl).ZoomDocumentArea(); //畫面襯適

            List<IFigure> endNodeFs = GetEndNodeFsByPath(design, triFs.FirstItem);
            triFs.SecondItem.AddRange(endNodeFs);


            // The highlight receives the path, the labels with end nodes added, and the joint
            // figures.
            design.Presentor.Controller = new HilightTool(design, triFs.FirstItem, triFs.SecondItem, triFs.ThirdItem, connName);

        }


        public static void ViewAllConnectorPath(ICircuitDesign design, string connName, string opt = "")
        {
            // Path gathering and highlighting are left to TopologyHelper, called with false; this
            // method only repaints and zooms afterwards.
            TopologyHelper.ViewAllConnPath_Topology(design, connName,false);
            design.Presentor.View.RenderAll(true); //ensure new color
            (design.Presentor as ZenbeNex.CadControl).ZoomDocumentArea(); //畫面襯適

        }

        /// <summary>
        /// Entity-pack counterpart of the overload above, with the same repaint and zoom.
        /// </summary>
        public static void ViewAllConnectorPath(ICircuitDesign design, EntityPack ep, string opt = "")
        {
            TopologyHelper.ViewAllConnPath_Topology(design, ep, false);
            design.Presentor.View.RenderAll(true); //ensure new color
            (design.Presentor as ZenbeNex.CadControl).ZoomDocumentArea(); //畫面襯適

        }

        /// <summary>
        /// Unions the path figures of every used connector row whose HnsCode matches; the result is
        /// never null and is empty when nothing matches.
        /// </summary>
        public static List<IFigure> GetHnsCodePath(ICircuitDesign design, string HnsCode)
        {
            List<IFigure> hFs = new List<IFigure>();

            // Reads the rows from the connector grid's current data source, so only rows loaded
            // there are searched. A data source of any other type, or an empty one, returns the
            // empty list.
            BindingList<ConnectorDataGrid> conns = MFGGuiHelper.Tree_GC_Conn.DataSource as BindingList<ConnectorDataGrid>;
            if (conns == null || conns.Count == 0) return hFs;

            foreach (ConnectorDataGrid conn in conns)
            {
                if (conn.HnsCode != HnsCode)
                {
                    continue;
                }

                // Rows without a location name or without a Used value are skipped.
                if (string.IsNullOrEmpty(conn.LocationName) || string.IsNullOrEmpty(conn.Used))
                {
                    continue;
                }

                // The row's LocationName and Opt pick the connector, the same way
                // ViewConnectorPath is called.
                var triFs = GetConnectorPathFigures(design, conn.LocationName, conn.Opt);
                if (triFs == null)
                {
                    continue;
                }

                // Only the path figures are kept; the text and joint lists are dropped, and
                // figures shared by connectors appear once.
                foreach (IFigure f in triFs.FirstItem)
                {
                    if (!hFs.Contains(f))
                        hFs.Add(f);
                }

            }
            return hFs;
        }

        /// <summary>
        /// Same union as GetHnsCodePath, but the rows come from the connector report and are
        /// matched on Item, using the connector Name.
        /// </summary>
        public static List<IFigure> GetItemPath(ICircuitDesign design, string itemName)
        {
            List<IFigure> hFs = new List<IFigure>();
            // This list comes from the report query, not from the grid, so it does not depend on
            // what the grid currently shows.
            List<MFGConnectorData> conns = ReportQueries.FindConnectorList<MFGConnectorData>(design).ToList();
            if (conns == null || conns.Count == 0) return hFs;

            foreach (MFGConnectorData conn in conns)
            {
                if (conn.Item != itemName)
                {
                    continue;
                }

                // Connectors without a name or without a Used value are skipped, as in
                // GetHnsCodePath.
                if (string.IsNullOrEmpty(conn.Name) || string.IsNullOrEmpty(conn.Used))
                {
                    continue;
                }

                Lemonade.Triple<List<IFigure>, List<IFigure>, List<IFigure>> triFs = GetConnectorPathFigures(design, conn.Name, conn.Opt);
                if (triFs == null)
                {
                    continue;
                }

                // Figures are appended in first-seen order across connectors, and duplicates are
                // skipped with Contains.
                foreach (IFigure f in triFs.FirstItem)
                {
                    if (!hFs.Contains(f))
                        hFs.Add(f);
                }

            }
            return hFs;
        }
    }
}
