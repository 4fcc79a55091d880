/*
 * Builds the undoable actions that redraw bundle-size annotations on segments, and runs a set of
 * design-rule checks over circuits, connectors and jigs. BundleInfoExecutionItems reads the
 * relation container, the topologies and the figure layers, and only adds figure, relation and
 * fixing actions to the caller's list, with one exception: it edits segment assignment maps
 * directly. GetCalibrationValue and GetAdjustmentLengthByMaterialName are pure band lookups. Each
 * DRCCircuit method builds its own map of DRCErrorListDataGrid rows keyed by an element id or
 * name, so a key appears only once per method and the caller can merge the maps.
 * GetParentIdListByChildId walks one-to-one relations upward through recursion.
 */
using System;
using System.Linq;
using System.Xml.Schema;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;

using Npgsql;
using NpgsqlTypes;
using MongoDB.Bson;
using MongoDB.Bson.Serialization;
using MongoDB.Driver;
using MongoDB.Driver.Builders;
using MongoRepository;
using Microsoft.WindowsAPICodePack.Dialogs;
using Microsoft.WindowsAPICodePack.Shell;
using GuiLabs.Undo;
using WW.Cad.Model;
using WW.Cad.Model.Entities;
using Color = System.Drawing.Color;

using WiringSystem.Model;
using WiringSystem.Model.Topology;
// using WiringSystem.Model.Geometry; (no file declares this namespace)
using WiringSystem.Model.Connectivity;
// using WiringSystem.Model.Symbology; (no file declares this namespace)
// using WiringSystem.Model.Formboard; (no file declares this namespace)
using WiringSystem.Model.PartAssignments;
// using WiringSystem.Model.Catalog; (no file declares this namespace)
// using WiringSystem.Model.Logical; (no file declares this namespace)
// using WiringSystem.Model.Administration; (no file declares this namespace)
// using WiringSystem.Model.Logical.Derived; (no file declares this namespace)
// using WiringSystem.Model.Logical.Rule; (no file declares this namespace)

using WiringSystem.Presentor.Management;
using WiringSystem.Presentor.Gui;
// using WiringSystem.Presentor.Gui.AbstractUIBase; (no file declares this namespace)
// using WiringSystem.Presentor.Gui.FileImportExport; (no file declares this namespace)
using WiringSystem.Presentor.Gui.Dialog;
// using WiringSystem.Presentor.Gui.Catalog_UI; (no file declares this namespace)
using WiringSystem.Presentor.Gui.FBD_UI;
// using WiringSystem.Presentor.Documentation; (no file declares this namespace)
// using WiringSystem.Presentor.Gui.CommandMenu; (no file declares this namespace)
// using WiringSystem.Presentor.Gui.ImportCable; (no file declares this namespace)
// using WiringSystem.Presentor.Calculato; (no file declares this namespace)
// using WiringSystem.Presentor.Executor; (no file declares this namespace)
// using WiringSystem.Presentor.Reporting; (no file declares this namespace)
// using WiringSystem.Presentor.Importing; (no file declares this namespace)
// using WiringSystem.Presentor.Working; (no file declares this namespace)
using WiringSystem.Presentor.SingleAction;
// using WiringSystem.Presentor.AlgorithmProcess; (no file declares this namespace)
// using WiringSystem.Presentor.Files; (no file declares this namespace)

using Lemonade;
using Lemonade.Core;
using Lemonade.Core.Action;
using ZenbeNex;
using ZenbeNex.Command;
using ZenbeNex.Kernel;
using ZenbeNex.Util;
// using ZenbeNex.Exporting; (no file declares this namespace)
// using ZenbeNex.Presentation; (no file declares this namespace)
// using ZenbeNex.WinForm; (no file declares this namespace)
// using ZenbeNex.WinForm.BaseObject; (no file declares this namespace)
// using Lemonade.RuleEngine; (no file declares this namespace)
// using Lemonade.ErrorMessages; (no file declares this namespace)
using Lemonade.Mathmatics;
// using Lemonade.DataAccessHelper; (no file declares this namespace)
// using Lemonade.CollectionHelper; (no file declares this namespace)
// using Lemonade.Serialization.Binary; (no file declares this namespace)
// using Lemonade.Relation; (no file declares this namespace)

using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Mask;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Nodes;
using DevExpress.Utils;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using DevExpress.XtraLayout.Utils;

namespace WiringSystem.Presentor.Helper
{
    public partial class FBDHelper
    {
        /// <summary>
        /// 세그먼트 Bara al 번들 정보를 도면에 표출한다
        /// </summary>
        /// <param name="design"></param>
        /// <param name="segIdBundleSizeMap">세그먼트 key value</param>
        /// <param name="executionItems"></param>
        public static void BundleInfoExecutionItems(IHarnessDesign design, Dictionary<string, double> segIdBundleSizeMap, Dictionary<string, Dictionary<string, string>> segIdcircuitListMap, ref List<AbstractAction> executionItems)
        {
            ILayer layer = AppHelper.GetLayer(design, HarnessLayerType.Others);
            // The segment layer resolves segment figures from the map keys. The annotation layer
            // receives the new texts and is also passed to the delete actions for the old ones.
            ILayer segmentLayer = AppHelper.GetLayer(design, HarnessLayerType.Segment);
            ILayer annoLayer = AppHelper.GetLayer(design, HarnessLayerType.Annotation);

            //기존 Bundlesize 정보 Annotation 삭제
            foreach (ILayer l in design.Presentor.FigureContainer.Layers)
            {
                // Old annotations are found by the layer name "Annotation" and by the BundleInfo
                // tag. Each call therefore clears every earlier bundle text before new ones are
                // queued, so repeated runs do not stack duplicates.
                if (l.Name.Equals("Annotation"))
                {
                    // Figures are only queued for deletion here, not removed, so this collection
                    // is not changed while it is being enumerated.
                    foreach (IFigure fig in l.Figures)
                    {
                        string tag = "";
                        // A figure with a null or non-string tag is treated as an empty tag, so
                        // the Equals check below cannot throw and simply does not match.
                        var strTag = fig.Tag as string;
                        if (strTag != null) tag = strTag;
                        if (tag.Equals(HarnessTags.BundleInfo))
                        {
                            // The relation recorded for an annotation text points to its segment
                            // figure. Following it lets the text's unique name be removed from
                            // that segment's AssignmentMap, which undoes the fixing that was added
                            // when the text was created.
                            IDictionary<string, IOneToOneRelation> o2oMap = design.RelationContainer.OneToOneRelations;
                            if (o2oMap.ContainsKey(fig.UniqueName))
                            {
                                IOneToOneRelation o2o = o2oMap[fig.UniqueName];
                                string parnetId = o2o.ParentRelationId;
                                if (!string.IsNullOrEmpty(parnetId))
                                {
                                    Segment parentSegment = design.Document.Topologies.FindItem<Segment>(parnetId);
                                    if (parentSegment != null)
                                    {
                                        // This removal happens immediately when the method runs.
                                        // The figure and relation removals that follow are only
                                        // queued as actions.
                                        parentSegment.AssignmentMap.Remove(fig.UniqueName);
                                    }
                                }
                            }
                            // The figure delete is queued before its relation delete, so both stay
                            // in step when the actions run in list order.
                            executionItems.Add(new DeleteFigureOnLayerAction(fig, annoLayer, design.Presentor.SelectionService));
                            executionItems.Add(new DeleteOneToOneRelation(design.RelationContainer, fig.UniqueName));
                        }
                    }
                }
            }

            // A null map still leaves the removal actions queued above, so a caller can pass null
            // to clear all bundle texts.
            if (segIdBundleSizeMap != null)
            {
                foreach (var segInfo in segIdBundleSizeMap)
                {
                    // Segment ids that have no figure on the segment layer, or no Segment topology
                    // item under the figure's unique name, are skipped without any error.
                    IFigure segFigure = segmentLayer.FindFigure(segInfo.Key);
                    if (segFigure == null) continue;
                    Segment segment = design.Document.Topologies.FindItem<Segment>(segFigure.UniqueName);
                    if (segment == null) continue;
                    // Both texts are anchored at the centre of the segment figure's fit box and
                    // then shifted so that they stack around it.
                    PointD pos = new PointD(segFigure.FitBox.CenterX, segFigure.FitBox.CenterY);

                    // Text heights scale with the sheet grid. For example, a GridStepX of 10 gives
                    // an 11-unit bundle-size text and an 8-unit wire-count text.
                    double textBigHeight = design.SheetInformation.GridStepX * 1.1;
                    TextFigure bundleSizeTextFigure = new TextFigure(segInfo.Value.ToString(), pos, textBigHeight);
                    bundleSizeTextFigure.FillColor = Color.Red;
                    bundleSizeTextFigure.Category = (int)HarnessCategory.BundleInfo;
                    bundleSizeTextFigure.Tag = HarnessTags.BundleInfo;
                    // The bound box must be set from the view before FitBox is read for centring.
                    // Without it, the Move offsets would be computed from the wrong box.
                    bundleSizeTextFigure.SetBoundBoxes(FigureItemUtil.GetTextBoundBox(bundleSizeTextFigure, design.Presentor.View.ViewHandler));
                    // The move sets the text's centre to pos on X. On Y it sets the centre to pos
                    // shifted by a quarter of the text's own height (HalfHeight / 2) in the
                    // negative direction.
                    bundleSizeTextFigure.Move(new Vector2D(pos.X - bundleSizeTextFigure.FitBox.CenterX,
                        (pos.Y - bundleSizeTextFigure.FitBox.CenterY) - bundleSizeTextFigure.FitBox.HalfHeight / 2));

                    // The indexer needs every key of segIdBundleSizeMap to also exist in
                    // segIdcircuitListMap, or a KeyNotFoundException is thrown. The count of inner
                    // entries is what gets displayed.
                    int circuitCnt = segIdcircuitListMap[segInfo.Key].Count;
                    double textHeight = design.SheetInformation.GridStepX * 0.8;
                    TextFigure numberofWireTextFigure = new TextFigure(circuitCnt.ToString(), pos, textHeight);
                    numberofWireTextFigure.FillColor = Color.Blue;
                    numberofWireTextFigure.Category = (int)HarnessCategory.BundleInfo;
                    numberofWireTextFigure.Tag = HarnessTags.BundleInfo;
                    numberofWireTextFigure.SetBoundBoxes(FigureItemUtil.GetTextBoundBox(numberofWireTextFigure, design.Presentor.View.ViewHandler));
                    // The wire-count text is centred on pos.Y plus half the bundle-size text's
                    // height. This places it on the opposite side of pos from the bundle text.
                    numberofWireTextFigure.Move(new Vector2D(pos.X - numberofWireTextFigure.FitBox.CenterX,
                        (pos.Y - numberofWireTextFigure.FitBox.CenterY) + bundleSizeTextFigure.FitBox.HalfHeight));

                    // For each text the actions are queued in this order: create the figure, then
                    // create the relation, then add the fixing. The relation and the fixing refer
                    // to a figure that must already exist when they run.
                    CreateFigureOnLayerAction cfoa1 = new CreateFigureOnLayerAction(bundleSizeTextFigure, annoLayer,
                        design.Presentor.SelectionService);
                    executionItems.Add(cfoa1);
                    // The text is the child and the segment figure is the parent. The removal pass
                    // relies on this direction when it reads ParentRelationId to find the segment.
                    OneToOneRelation o2o1 = new OneToOneRelation(bundleSizeTextFigure.UniqueName, segFigure.UniqueName, "");
                    executionItems.Add(new CreateOneToOneRelation(design.RelationContainer, o2o1));

                    CreateFigureOnLayerAction cfoa2 = new CreateFigureOnLayerAction(numberofWireTextFigure, annoLayer,
                        design.Presentor.SelectionService);
                    executionItems.Add(cfoa2);
                    OneToOneRelation o2o2 = new OneToOneRelation(numberofWireTextFigure.UniqueName,
                        segFigure.UniqueName, "");
                    executionItems.Add(new CreateOneToOneRelation(design.RelationContainer, o2o2));

                    // The fixing registers each text on the segment under its unique name and
                    // category. The removal pass clears it from AssignmentMap by that same name.
                    AddFixingOnTopologyAction actionFixe = new AddFixingOnTopologyAction(segment,
                        new AssignmentInfo(bundleSizeTextFigure.UniqueName, bundleSizeTextFigure.Category));
                    executionItems.Add(actionFixe);
                    AddFixingOnTopologyAction actionFixe2 = new AddFixingOnTopologyAction(segment,
                        new AssignmentInfo(numberofWireTextFigure.UniqueName, numberofWireTextFigure.Category));
                    executionItems.Add(actionFixe2);
                }
            }
        }

        /// <summary>
        /// 부모 id 목록 가져온다.
        /// </summary>
        /// <param name="design"></param>
        /// <param name="id"></param>
        /// <returns></returns>
        public static List<string> GetParentIdListByChildId(IHarnessDesign design, string id)
        {
            // The result lists ancestors nearest-first. For example, if C relates to parent B and
            // B to parent A, then calling with C returns [B, A]. An id with no relation, or with
            // an empty parent id, returns an empty list.
            List<string> result = new List<string>();
            IDictionary<string, IOneToOneRelation> o2oRelationMap = design.RelationContainer.OneToOneRelations;
            if (o2oRelationMap.ContainsKey(id))
            {
                string parentId = o2oRelationMap[id].ParentRelationId;
                if (!string.IsNullOrEmpty(parentId))
                {
                    result.Add(parentId);

                    // The recursive call returns the parent's own ancestors, which are appended
                    // only when they are not already in the list. This avoids repeated ids if the
                    // chains join.
                    var copyList = GetParentIdListByChildId(design, parentId);
                    foreach (var s in copyList)
                    {
                        if (!result.Contains(s)) result.Add(s);
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// 특정 Node에서 연결된 Segment에 길이 조건이 맞는 Segment가 있는지 체크
        /// </summary>
        /// <param name="design"></param>
        /// <param name="nodeM">선택된 Node</param>
        /// <param name="length">비교할 길이</param>
        /// <returns></returns>
        public static bool SegmentLengthCheck(IHarnessDesign design, Node nodeM, double length)
        {
            // Nodes with zero or one connected segment are not checked and always pass.
            if (nodeM.ConnectedSegments.Count > 1)
            {
                foreach (SegmentAttachInfo sai in nodeM.ConnectedSegments)
                {
                    Segment segM = design.Document.Topologies.FindItem<Segment>(sai.SegmentId);
                    if (segM != null)
                    {
                        // The length is read from the first part property's virtual length, so
                        // every checked segment must have at least one part property. Segment ids
                        // not found in the topologies are ignored.
                        double segLength = segM.PartProperties[0].VirtualLength.Value.Component;
                        // One segment shorter than the limit fails the whole node, and a segment
                        // of equal length passes. For example, with a limit of 100, segments of
                        // 120 and 80 give false.
                        if (segLength < length) return false;
                    }
                }
            }
            return true;
        }
     
        /// <summary>
        /// 와이어 높이에 따른 보정 계산
        /// </summary>
        /// <param name="height"></param>
        /// <returns></returns>
        public static double GetCalibrationValue(double height)
        {
            // The correction grows by 5 for each 5-wide height band, starting at 10 for 0–5. For
            // example, a height of 12 gives 20 and a height of 51 gives 60. Negative heights and
            // values between the integer bands, such as 5.5, match no band and give 0.
            if (0 <= height && height <= 5) return 10d;
            else if (6 <= height && height <= 10) return 15d;
            else if (11 <= height && height <= 15) return 20d;
            else if (16 <= height && height <= 20) return 25d;
            else if (21 <= height && height <= 25) return 30d;
            else if (26 <= height && height <= 30) return 35d;
            else if (31 <= height && height <= 35) return 40d;
            else if (36 <= height && height <= 40) return 45d;
            else if (41 <= height && height <= 45) return 50d;
            else if (46 <= height && height <= 50) return 55d;
            else if (50 < height) return 60d;
            
            else return 0d;
        }

        /// <summary>
        /// 자재별 보정 계산
        /// </summary>
        /// <param name="matName"></param>
        /// <param name="bundleValue"></param>
        /// <returns></returns>
        public static double GetAdjustmentLengthByMaterialName(string matName, double bundleValue, bool materialChk)
        {
            // The extra length stays 0 unless materialChk is set. In that case every material name
            // below returns the bundle value unchanged.
            double wireCalibration = 0;
            if (materialChk)
            {
                // "CSPAD" is tested before "SPAD", so a name containing "CSPAD" gets 2 even though
                // it also contains "SPAD". For example, "SPAD" with a bundle of 10 gives 14, while
                // "CSPAD" gives 12.
                if (matName.Contains("VS") || matName.Contains("CSPAD") || matName.Contains("PVC"))
                {
                    wireCalibration = 2;
                }
                else if (matName.Contains("SPAD") || matName.Contains("FA"))
                {
                    wireCalibration = 4;
                }
            }

            // The first matching substring wins, in the order listed. A name containing both "VS"
            // and "COT" takes the fixed addition, not the COT table.
            if (matName.Contains("VS")) return bundleValue + wireCalibration;
            else if (matName.Contains("CSPAD")) return bundleValue + wireCalibration;

            else if (matName.Contains("SPAD")) return bundleValue + wireCalibration;

            else if (matName.Contains("PVC")) return bundleValue + wireCalibration;

            else if (matName.Contains("FA")) return bundleValue + wireCalibration;

            else if (matName.Contains("COT"))
            {
                if (materialChk)
                {
                    // COT uses a lookup table instead of a fixed addition. For example, a bundle
                    // of 9 gives 11, and a bundle of 40 gives 46. Values between the integer
                    // bands are not matched by any band and reach the return below, which gives
                    // the bundle unchanged.
                    if (0 <= bundleValue && bundleValue <= 5) return 6d;
                    else if (6 <= bundleValue && bundleValue <= 7) return 9d;
                    else if (8 <= bundleValue && bundleValue <= 10) return 11d;
                    else if (11 <= bundleValue && bundleValue <= 12) return 14d;
                    else if (13 <= bundleValue && bundleValue <= 15) return 16d;
                    else if (16 <= bundleValue && bundleValue <= 17) return 19d;
                    else if (18 <= bundleValue && bundleValue <= 20) return 22d;
                    else if (21 <= bundleValue && bundleValue <= 22) return 24d;
                    else if (23 <= bundleValue && bundleValue <= 25) return 28d;
                    else if (26 <= bundleValue && bundleValue <= 27) return 30d;
                    else if (28 <= bundleValue && bundleValue <= 30) return 32d;
                    else if (30 < bundleValue) return bundleValue + 6d;
                }
                // This is reached for COT when materialChk is false, or when the bundle value
                // falls between the table's integer bands.
                return bundleValue;
            }
            else return bundleValue;         
        }

       
        /// <summary>
        /// 회로 리스트와 작번 내의 회로를 비교 확인한다.
        /// </summary>
        public static Dictionary<string, DRCErrorListDataGrid> DRCCircuit1(IHarnessDesign design, IList<WireList> wirelist, Dictionary<string, WireList> arrangeWireMap, Dictionary<string, Dictionary<string, CavityAssignment>> connectorCavityModelMap)
        {
            // Only arrangeWireMap and connectorCavityModelMap drive this check. Each wire is
            // examined at its From end and then at its To end, and both ends write into the same
            // map keyed by cavity unique name.
            Dictionary<string, DRCErrorListDataGrid> drcMap = new Dictionary<string, DRCErrorListDataGrid>();
            ILayer annoLayer = AppHelper.GetLayer(design,HarnessLayerType.Annotation);
            foreach (KeyValuePair<string, WireList> keyValuePair in  arrangeWireMap)
            {
                #region Formboard Circuit 체크
                // An end is checked only when its connector id is not itself a key of
                // arrangeWireMap.
                if (!arrangeWireMap.ContainsKey(keyValuePair.Value.FromConnectorId))
                {
                    // Connector ids containing ',', ':' or ';' hold more than one value and are
                    // skipped, because they cannot be resolved to a single cavity.
                    if (!keyValuePair.Value.FromConnectorId.Contains(",") && !keyValuePair.Value.FromConnectorId.Contains(":") && !keyValuePair.Value.FromConnectorId.Contains(";"))
                    {
                        // An empty or null cavity key means the wire end could not be matched in
                        // connectorCavityModelMap, and that end is skipped.
                        string key = GetCavityUniquenameByWireinfo(keyValuePair.Value, "From", connectorCavityModelMap);
                        if(!string.IsNullOrEmpty(key)){

                            // Only the two string results handled in the switch produce rows. Any
                            // other return value is ignored by the default branch.
                            string drcTypeFrom = CavityContainsCheckByCircuitName(design, keyValuePair.Value, key);
                            switch (drcTypeFrom)
                            {
                                // The first error on a cavity creates a red row built from the
                                // cavity key, the "Cavity" label, the connector and pin ids, and
                                // the message "<wire name> <result>".
                                case "회로 누락":
                                    if (!drcMap.ContainsKey(key))
                                    {
                                        DRCErrorListDataGrid dl = new DRCErrorListDataGrid(key, "Cavity", keyValuePair.Value.FromConnectorId, keyValuePair.Value.FromPinId, keyValuePair.Value.WireName + " " + drcTypeFrom, "Red", "", "");
                                        drcMap.Add(key, dl);
                                    }
                                    else
                                    {
                                        // Later errors on the same cavity are appended on a new
                                        // line. For example, wires W1 and W2 failing on cavity K
                                        // give one row listing W1 and then W2.
                                        drcMap[key].ErrorList = drcMap[key].ErrorList + System.Environment.NewLine + keyValuePair.Value.WireName + " " + drcTypeFrom;
                                    }

                                    break;
                                // This case uses the same row layout and the same append rule as
                                // the previous one, so both kinds of error can collect in one
                                // cavity row.
                                case "심볼 누락":
                                    if (!drcMap.ContainsKey(key))
                                    {
                                        DRCErrorListDataGrid dl = new DRCErrorListDataGrid(key, "Cavity", keyValuePair.Value.FromConnectorId, keyValuePair.Value.FromPinId, keyValuePair.Value.WireName + " " + drcTypeFrom, "Red", "", "");
                                        drcMap.Add(key, dl);
                                    }
                                    else
                                    {
                                        drcMap[key].ErrorList = drcMap[key].ErrorList + System.Environment.NewLine + keyValuePair.Value.WireName + " " + drcTypeFrom;
                                    }
                                    break;
                                default:
                                   break;
                            }
                        }
                    }
                }

                #endregion

                // The To end repeats the From logic with the To connector and pin. A cavity
                // reached from both ends of different wires gathers all their messages in one row.
                if (!arrangeWireMap.ContainsKey(keyValuePair.Value.ToConnectorId))
                {
                    if (!keyValuePair.Value.ToConnectorId.Contains(",") && !keyValuePair.Value.ToConnectorId.Contains(":") && !keyValuePair.Value.ToConnectorId.Contains(";"))
                    {
                        string key = GetCavityUniquenameByWireinfo(keyValuePair.Value, "To", connectorCavityModelMap);
                        if (!string.IsNullOrEmpty(key))
                        {

                            string drcTypeFrom = CavityContainsCheckByCircuitName(design, keyValuePair.Value, key);
                            switch (drcTypeFrom)
                            {
                                case "회로 누락":
                                    if (!drcMap.ContainsKey(key))
                                    {
                                        DRCErrorListDataGrid dl = new DRCErrorListDataGrid(key, "Cavity", keyValuePair.Value.ToConnectorId, keyValuePair.Value.ToPinId, keyValuePair.Value.WireName + " " + drcTypeFrom, "Red", "", "");
                                        drcMap.Add(key, dl);
                                    }
                                    else
                                    {
                                        drcMap[key].ErrorList = drcMap[key].ErrorList + System.Environment.NewLine + keyValuePair.Value.WireName + " " + drcTypeFrom;
                                    }

                                    break;
                                case "심볼 누락":
                                    if (!drcMap.ContainsKey(key))
                                    {
                                        DRCErrorListDataGrid dl = new DRCErrorListDataGrid(key, "Cavity", keyValuePair.Value.ToConnectorId, keyValuePair.Value.ToPinId, keyValuePair.Value.WireName + " " + drcTypeFrom, "Red", "", "");
                                        drcMap.Add(key, dl);
                                    }
                                    else
                                    {
                                        drcMap[key].ErrorList = drcMap[key].ErrorList + System.Environment.NewLine + keyValuePair.Value.WireName + " " + drcTypeFrom;
                                    }
                                    break;
                                default:
                                    break;
                            }
                        }
                    }
                }
            }
            
            // A cavity that passes appears nowhere in the result, so an empty map means no cavity
            // errors were found.
            return drcMap;
        }

        #region DRC WireList와 작번에 속해 있는 회로 비교
        /// <summary>
        /// 회로 리스트와 작번 내의 회로를 비교 확인한다.
        /// </summary>
        /// <param name="wirelist">회로 리스트</param>
        public static Dictionary<string, DRCErrorListDataGrid> DRCCircuit22(IHarnessDesign design, IList<WireList> wirelist)
        {
            // Every circuit reference in the connectivity data is checked against the wire names
            // in wirelist.
            Dictionary<string, DRCErrorListDataGrid> drcMap = new Dictionary<string, DRCErrorListDataGrid>();
            ILayer annoLayer = AppHelper.GetLayer(design, HarnessLayerType.Annotation);

            IList<CircuitReference> circuitAssignment = (from c in design.Document.Connectivities.GetItems<CircuitReference>() select c).ToList();
            
            //회로 리스트가 있을 경우에만

            Dictionary<string, WireList> circuitanems = (from f in wirelist select f).ToDictionary(f => f.WireName);

            // ToDictionary keys the wires by WireName and throws ArgumentException if two wires
            // share a name. An empty wire list skips the check entirely and returns no rows.
            if (circuitanems.Count == 0)
            {
                return drcMap;
            }

            foreach (CircuitReference cir in circuitAssignment)
            {
                // A circuit with no wire of the same name gets one red row keyed by the circuit
                // name. Repeated circuit names are reported once.
                if (!circuitanems.ContainsKey(cir.CircuitName))
                {
                        DRCErrorListDataGrid dl = new DRCErrorListDataGrid("", "", cir.CircuitName, "", "와이어 누락", "Red", "", "");
                        if(!drcMap.ContainsKey(cir.CircuitName))
                        drcMap.Add(cir.CircuitName, dl);
                }
            }
            return drcMap;
        }
        #endregion

        #region DRC WireList와 커텍터비교
        /// <summary>
        /// 커넥터 목록과 작번 내의 커넥터를 비교 확인한다.
        /// </summary>
        /// <param name="wirelist">회로 리스트</param>
        public static Dictionary<string, DRCErrorListDataGrid> DRCCircuit2(IHarnessDesign design, IList<WireList> wirelist, List<string> connectorLoactionList)
        {
            // Each expected connector location name is compared with the Name of every connector
            // assignment in the design.
            Dictionary<string, DRCErrorListDataGrid> drcMap = new Dictionary<string, DRCErrorListDataGrid>();

            IList<ConnectorAssignment> connectorAssignments = design.Document.PartAssignments.GetItems<ConnectorAssignment>();

            foreach (string connectorLoaction in connectorLoactionList)
            {
                // The check flag stops at the first assignment whose name matches exactly. The
                // Equals comparison is case-sensitive.
                bool check = false;
                foreach (ConnectorAssignment connectorAssignment in connectorAssignments)
                {
                    if (connectorAssignment.Name.Equals(connectorLoaction))
                    {
                        check = true;
                        break;
                    }
                }

                // A location with no matching assignment gets a red row keyed by the location
                // name. Duplicate locations in the input list produce one row.
                if (!check)
                {
                    if (!drcMap.ContainsKey(connectorLoaction))
                    {
                        DRCErrorListDataGrid dl = new DRCErrorListDataGrid("", "", connectorLoaction, "", "커넥터 누락", "Red", "", "");
                        if (!drcMap.ContainsKey(connectorLoaction))
                        drcMap.Add(connectorLoaction, dl);
                    }
                }
            }
            return drcMap;
        }
        #endregion

        #region 회로 중복 체크
        /// <summary>
        /// 회로 중복 체크
        /// </summary>
        /// <param name="arrangeWireMap">회로 리스트</param>
        public static Dictionary<string, DRCErrorListDataGrid> DRCCircuit3(IHarnessDesign design, Dictionary<string, WireList> arrangeWireMap)
        {
            // This method counts, for each wire key, how many Formboard-category text figures on
            // the annotation layer show exactly that key as their text.
            Dictionary<string, DRCErrorListDataGrid> drcMap = new Dictionary<string, DRCErrorListDataGrid>();

            ILayer annoLayer = AppHelper.GetLayer(design,HarnessLayerType.Annotation);

            foreach (KeyValuePair<string, WireList> keyValuePair in arrangeWireMap)
            {
                int count = 0;
                TextFigure textfigure = new TextFigure();
                // Figures that are not TextFigures, or that have empty text, are skipped before
                // their text is compared.
                foreach (IFigure fig in annoLayer.Figures)
                {
                    textfigure = fig as TextFigure;
                    if (textfigure == null) { continue; }
                    if (string.IsNullOrEmpty(textfigure.Text)) continue;
                    if (textfigure.Text == keyValuePair.Key && textfigure.Category == (int)HarnessCategory.Formboard) count += 1;
                }

                // One or two matching texts are accepted. Three or more are reported, and for
                // three texts the row message begins with "3".
                if (count > 2)
                {
                    if (!drcMap.ContainsKey(keyValuePair.Value.WireName))
                    {
                        // The row is keyed by the wire name rather than the map key, so two keys
                        // that share a wire name produce one row.
                        DRCErrorListDataGrid dl = new DRCErrorListDataGrid(keyValuePair.Value.WireName, "Text", keyValuePair.Value.WireName, "", count + " 중복 회로 체크", "Blue", "", "");
                        drcMap.Add(keyValuePair.Value.WireName, dl);
                    }
                }
            }
            return drcMap;
        }
        #endregion


        #region 회로 이탈
        /// <summary>
        /// 회로 이탈
        /// </summary>
        /// <param name="design"></param>
        public static Dictionary<string, DRCErrorListDataGrid> DRCCircuit4(IHarnessDesign design)
        {
            // Each connector that has cavities and a figure on the Others layer is checked. A
            // circuit text whose centre lies outside the connector's enlarged box gets a blue row.
            Dictionary<string, DRCErrorListDataGrid> drcMap = new Dictionary<string, DRCErrorListDataGrid>();
            IList<ConnectorAssignment> ca = design.Document.PartAssignments.GetItems<ConnectorAssignment>();
            ILayer annoLayer = AppHelper.GetLayer(design, HarnessLayerType.Annotation);
            ILayer otherLayer = AppHelper.GetLayer(design, HarnessLayerType.Others);
            foreach (ConnectorAssignment c in ca)
            {
                Dictionary<string, CavityAssignment> cavityModelMap = FindHelper.GetCavityModelMapByConnectorModel(design, c);
                if (cavityModelMap.Count == 0) { continue; }

                IFigure fig = otherLayer.FindFigure(c.Id);
                if(fig == null){ continue; }
                // The box is enlarged on a copy, so the connector figure on the layer is left
                // unchanged.
                IFigure copyCompoundFig = fig.Copy();
                PointD middlePos= new PointD(copyCompoundFig.FitBox.CenterX, copyCompoundFig.FitBox.CenterY);
                // Scaling by 2 about the centre doubles the box in each direction. For example, a
                // 10×6 box centred at (50,50) becomes 20×12, spanning 40–60 on X and 44–56 on Y.
                copyCompoundFig = copyCompoundFig.ScaleAt(2, middlePos);

                //회로 이탈
                foreach (KeyValuePair<string, CavityAssignment> cavityKeyValuePair in cavityModelMap)
                {
                    // Cavities with no circuits are skipped. Each remaining circuit is looked up
                    // on the annotation layer by its map key, and circuits with no figure there
                    // are not checked.
                    Dictionary<string, CircuitReference> circuitModelMap = FindHelper.GetCircuitModelMapByCavityModel(design, cavityKeyValuePair.Value);
                    if (circuitModelMap.Count == 0) { continue; }
                    
                    foreach(KeyValuePair<string, CircuitReference> circuitModelKeyValuePair in circuitModelMap)
                    {
                        IFigure circuitFig = annoLayer.FindFigure(circuitModelKeyValuePair.Key);
                        if (circuitFig != null)
                        {
                            PointD circuitPosition = new PointD(circuitFig.FitBox.CenterX, circuitFig.FitBox.CenterY);
                            // Only the circuit text's centre point is tested, so a text that
                            // partly crosses the box edge still passes if its centre is inside.
                            if (!GeometryUtil.IsPointInRectangle(circuitPosition.X, circuitPosition.Y, copyCompoundFig.FitBox.Left, copyCompoundFig.FitBox.Right, copyCompoundFig.FitBox.Top, copyCompoundFig.FitBox.Bottom))
                            {
                                // A circuit is reported once even if it is reached through several
                                // cavities or connectors.
                                if (!drcMap.ContainsKey(circuitModelKeyValuePair.Key))
                                {
                                    DRCErrorListDataGrid dl = new DRCErrorListDataGrid(circuitModelKeyValuePair.Key, "Text", circuitModelKeyValuePair.Value.CircuitName, "", "회로 이탈 체크", "Blue", "", "");
                                    drcMap.Add(circuitModelKeyValuePair.Key, dl);
                                }
                            }
                        }
                    }
                }
            }
            return drcMap;
        }
        #endregion


        #region 수동 사입 체크
        /// <summary>
        /// 수동 삽입
        /// </summary>
        /// <param name="design"></param>
        public static Dictionary<string, DRCErrorListDataGrid> DRCCircuit5(IHarnessDesign design)
        {
            // Every jig whose Alias equals the manual tag gets a blue row keyed by the jig id.
            // Jigs with no alias are skipped first, so Equals is never called on null.
            Dictionary<string, DRCErrorListDataGrid> drcMap = new Dictionary<string, DRCErrorListDataGrid>();
            IList<JigAssignment> jigAssignments = design.Document.PartAssignments.GetItems<JigAssignment>();
            foreach (JigAssignment jigAssignment in jigAssignments)
            {
                if(string.IsNullOrEmpty(jigAssignment.Alias)) { continue; }

                //수동삽입
                if (jigAssignment.Alias.Equals(HarnessTags.Manual))
                {
                    if (!drcMap.ContainsKey(jigAssignment.Id))
                    {
                        DRCErrorListDataGrid dl = new DRCErrorListDataGrid(jigAssignment.Id, "Jig", jigAssignment.JigName, "", "수동 삽입", "Blue", "", "");
                        drcMap.Add(jigAssignment.Id, dl);
                    }
                }
            }
            return drcMap;
        }
        #endregion

        #region 지그간 간섭 체크
        /// <summary>
        /// 지그간 간섭 체크
        /// </summary>
        /// <param name="design"></param>
        public static Dictionary<string, DRCErrorListDataGrid> DRCCircuit6(IHarnessDesign design)
        {
            // Every ordered pair of jigs is compared and only the second jig of each pair is
            // recorded. Because the pair is also visited in reverse order, both jigs of an
            // overlapping pair end up in the map.
            Dictionary<string, DRCErrorListDataGrid> drcMap = new Dictionary<string, DRCErrorListDataGrid>();
            IList<JigAssignment> jigAssignments = design.Document.PartAssignments.GetItems<JigAssignment>();
            ILayer layer = AppHelper.GetLayer(design, HarnessLayerType.Others);

            // Jigs whose names contain "KPSD", "SG" or "성형" are left out on both sides of every
            // pair.
            for (int i = 0; i < jigAssignments.Count; i++)
            {
                //SG와 KPSD는 삭성형지그라 겹칠수 있어 체크 안함
                if (jigAssignments[i].JigName.Contains("KPSD") || jigAssignments[i].JigName.Contains("SG") || jigAssignments[i].JigName.Contains("성형")) { continue; }

                for (int j = 0; j < jigAssignments.Count; j++)
                {
                    if (jigAssignments[j].JigName.Contains("KPSD") || jigAssignments[j].JigName.Contains("SG") || jigAssignments[j].JigName.Contains("성형")) { continue; }
                    bool isOverlap = false;

                    // A jig is never compared with itself. Pairs where either jig has no
                    // CompoundFigure on the Others layer are skipped.
                    if (!jigAssignments[i].Id.Equals(jigAssignments[j].Id))
                    {
                        CompoundFigure compoundFigure = layer.FindFigure(jigAssignments[i].Id) as CompoundFigure;
                        CompoundFigure compoundFigure1 = layer.FindFigure(jigAssignments[j].Id) as CompoundFigure;

                        if (compoundFigure != null && compoundFigure1 != null)
                        {
                            // The cheap fit-box test runs first. The costlier test over each pair
                            // of child figures runs only when the boxes intersect.
                            bool overlap = compoundFigure.FitBox.Intersect(compoundFigure1.FitBox);
                            if (!overlap) { continue; }


                            // Intersectors.Intersect adds any intersection points to this list.
                            // The first non-empty result records the jig and ends the search for
                            // this pair.
                            List<PointD> intersectPointList = new List<PointD>();
                            for (int cnt = 0; cnt < compoundFigure.Figures.Count; cnt++)
                            {
                                if (isOverlap) { break; }
                                for (int cnt1 = 0; cnt1 < compoundFigure1.Figures.Count; cnt1++)
                                {
                                    Intersectors.Intersect(compoundFigure.Figures[cnt], compoundFigure1.Figures[cnt1], intersectPointList, null);
                                    if (intersectPointList.Count != 0)
                                    {
                                        if (!drcMap.ContainsKey(jigAssignments[j].Id))
                                        {
                                            DRCErrorListDataGrid dl = new DRCErrorListDataGrid(jigAssignments[j].Id, "Jig", jigAssignments[j].JigName, "", "지그 간섭", "Blue", "", "");
                                            drcMap.Add(jigAssignments[j].Id, dl);
                                        }
                                        // The flag breaks the outer child loop after the inner
                                        // loop exits. It is reset for every new pair, so a pair
                                        // whose boxes overlap but whose children do not touch is
                                        // not reported.
                                        isOverlap = true;
                                        break;
                                    }
                                }
                            }
                        }
                    }
                }
            }
            return drcMap;
        }
        #endregion
    }
}
