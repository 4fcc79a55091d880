/*
 * Turns the edited rows of the property grid into queued updates for the selected circuit
 * entities. UpdateProperty reads the grid's DataTable into a value map and a visibility map.
 * SetUpdateEntityActions then writes the edited values onto each entity's update instance and
 * queues a name edit. Follow-on passes give a mating connector its library pair and reassign
 * multicore core wires from cable data. Results build up in PropertyUpdateFactory's shared
 * collections (UptEntities, OrgEntities, queued actions) and in _figures, which
 * GetVisibleUpdateActions reads to decide which schematic labels to show or hide.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using CircuitDesignPackage;
using CircuitDesignPackage.Connectivity;
using CircuitDesignPackage.Data;
using CircuitDesignPackage.Document;
using CircuitDesignPackage.Entity;
using CircuitDesignPackage.Manager;
using CircuitDesignPresentor.Action;
using CircuitDesignPresentor.Create;
using CircuitDesignPresentor.Helper;
using CircuitDesignPresentor.Util;
using LocalizationPackage;
using DevExpress.Utils;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using Lemonade;
using ZenbeNex;
// using Lemonade.Geometry; (no file declares this namespace)
using Lemonade.Mathmatics;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraBars;
using Newtonsoft.Json;
using Ionic.Zip;
using DevExpress.Spreadsheet;
// using Lemonade.CadSytemInterface; (no file declares this namespace)
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraLayout;
using Localization;
// using OasisSchematic; (no file declares this namespace)
// using Lemonade.Utility; (no file declares this namespace)
using GuiLabs.Undo;
using CommPackage;
using NetDataAccess;
using NetDataPkg;
using AccessConfigService;
using MongoDB.Bson;
using NetDataPkg.NewLibData;
// using WiringSystem.Model.ExcelPackage; (no file declares this namespace)
using OfficeOpenXml;
using OfficeOpenXml.Style;
using OfficeOpenXml.Drawing;
using System.Drawing;
// using OfficeOpenXml.Drawing.Shape; (EPPlus 4.5.3.3, the version referenced, has no such namespace, and this file uses nothing from it)
using OfficeOpenXml.DataValidation.Formulas.Contracts;

namespace CircuitDesignPresentor.Gui.PropertyM
{
    public partial class PnlGeneralLogic : XtraUserControl, IPropertyPnl
    {
        #region UpdateData

        /// <summary>
        /// Order matters here. Entity values are written first, because the connector and multicore
        /// passes read the LibraryId just set on each update instance. schmList must also be filled
        /// before the last loop, so that core wires handled by the multicore pass get no further
        /// label actions.
        /// </summary>
        void UpdateProperty()
        {
            // Returns without changes when no grid data is bound.
            if (gc_info.DataSource == null) return;

            DataTable infoTable = gc_info.DataSource as DataTable;

            // ToDictionary throws ArgumentException if two grid rows share a Key, so each
            // attribute may appear in the grid at most once. Values are the raw cell text,
            // including the caption that SetUpdateEntityActions treats as unchanged.
            Dictionary<string, string> valueMap = infoTable.AsEnumerable()
                .ToDictionary<DataRow, string, string>(row => row.Field<string>("Key"),
                                                       row => row.Field<string>("Value"));

            // Visible is read with Field<bool>, so a DBNull in that column throws
            // InvalidCastException. This map drives which attribute labels are shown.
            Dictionary<string, bool> visibleMap = infoTable.AsEnumerable()
                .ToDictionary<DataRow, string, bool>(row => row.Field<string>("Key"),
                                                           row => row.Field<bool>("Visible"));
            // Ids of multicore core wires whose actions are built by the multicore pass. The final
            // loop skips these ids.
            List<string> schmList = new List<string>();

            // Several figures can show the same entity, so entities are de-duplicated by id and
            // the first figure's EntityPack is kept.
            Dictionary<string, EntityPack> entities = new Dictionary<string, EntityPack>();
            foreach (var f in _circuitFiguresInfo.Values)
            {
                if (entities.ContainsKey(f.Enty.Id)) continue;
                entities.Add(f.Enty.Id, f.Enty);
            }
            foreach (var entity in entities.Values)
            {
                // A grid value of "X" in Library or DevLibrary clears the library link. Library is
                // checked first, and the clearing happens on the entity before it is passed to
                // PropertyUpdateFactory.UptEnty.
                if (valueMap.ContainsKey("Library") && valueMap["Library"] == "X")
                {
                    entity.LibraryId = string.Empty;
                }
                else if (valueMap.ContainsKey("DevLibrary") && valueMap["DevLibrary"] == "X")
                {
                    entity.LibraryId = string.Empty;
                }

                //업데이트한 Entity 자체를 넘겨줘야 rollback이 가능하다.
                EntityPack uptEnty = PropertyUpdateFactory.UptEnty(_design, entity);
                // Values are written to the instance returned by PropertyUpdateFactory.UptEnty,
                // not to the entity taken from the figure.
                SetUpdateEntityActions(uptEnty, visibleMap, valueMap);
            }

            // An updated entity can be drawn by several schematic objects. Their figures are
            // collected into _figures by UniqueName so later steps know which drawings are
            // affected, and a null FindFigure result is skipped.
            foreach (var uptEnty in PropertyUpdateFactory.UptEntities.Values)
            {
                Usage usage = FindQueries.Usage(_design, uptEnty.Id);
                foreach (var schmId in usage.SchmIds)
                {
                    IFigure figure = _design.Presentor.FigureContainer.FindFigure(schmId);
                    if (figure != null)
                        if (!_figures.ContainsKey(figure.UniqueName)) _figures.Add(figure.UniqueName, figure);
                }
            }

            #region ConnectorEntities
            // The type of the first de-duplicated entity decides whether the connector pass runs,
            // so a mixed selection follows the kind of that first entity.
            if (entities.Count() != 0)
            {
                if (entities.First().Value is ConnectorEntity)
                {
                    #region Mating connector library pair
                    // Rows.Find below searches by primary key, so this cached table must have one
                    // set on the id column being looked up.
                    DataTable dt = MemCachedPartLib.LstDt(3000);

                    // Mates found in the loop are added to UptEntities only after it finishes,
                    // because adding to a dictionary while enumerating it throws
                    // InvalidOperationException.
                    List<ConnectorEntity> uptSchmEntity = new List<ConnectorEntity>();

                    foreach (var uptEnty in PropertyUpdateFactory.UptEntities.Values)
                    {
                        if (!(uptEnty is ConnectorEntity)) continue;


                        // A connector is skipped when its library row is missing, its Pair cell is
                        // empty, or its connectivity has no matches. Example: connector C1 with
                        // library L1, whose Pair is "L2" and which is matched to C2, sets
                        // C2.LibraryId to "L2".
                        DataRow row = dt.Rows.Find(uptEnty.LibraryId);
                        if (row == null) continue;
                        string strPairs = row[CommonCol.Pair].ToString();
                        if (strPairs == "") continue;
                        Usage usg = FindQueries.Usage(_design, uptEnty.Id);
                        EntityConn conn = _design.CDocument.EntityConnMgr.Find<EntityConn>(usg.EntityConnectivityId);
                        if (conn.MatchIds == null || conn.MatchIds.Count() == 0) continue;
                        // Only the first key of MatchIds is used, so a connectivity with several
                        // matches pairs with just one of them.
                        var enConn = _design.CDocument.EntityConnMgr.Find<EntityConn>(conn.MatchIds.Keys.First());
                        ConnectorEntity cnty = FindQueries.EntityById<ConnectorEntity>(_design, enConn.EntityId);
                        cnty.LibraryId = strPairs;
                        uptSchmEntity.Add(cnty);

                        // The mate's figures are also added to _figures, so that
                        // GetVisibleUpdateActions treats the mate's schematic objects as affected.
                        Usage usg1 = FindQueries.Usage(_design, cnty.Id);
                        foreach (var schmId in usg1.SchmIds)
                        {
                            IFigure figure = _design.Presentor.FigureContainer.FindFigure(schmId);
                            if (figure != null)
                                if (!_figures.ContainsKey(figure.UniqueName)) _figures.Add(figure.UniqueName, figure);
                        }
                    }
                    if (uptSchmEntity.Count() != 0)
                    {
                        foreach (ConnectorEntity item in uptSchmEntity)
                        {
                            // A mate that is already in UptEntities, for instance because it was
                            // selected too, keeps its existing entry.
                            if (!PropertyUpdateFactory.UptEntities.ContainsKey(item.Id))
                                PropertyUpdateFactory.UptEntities.Add(item.Id, item);
                        }
                    }

                    #endregion
                }
            }
            #endregion

            #region Multicore
            // Runs only when the first entity is a multicore. Each updated multicore has its core
            // wires reassigned from its cable's child wire list.
            if (entities.Count() != 0)
            {
                if (entities.First().Value is MulticoreEntity)
                {
                    // Holds a snapshot of each core, keyed by core id and taken before its
                    // LibraryId is overwritten. The snapshots are passed to
                    // SetMultiCoreWireDummyUpDateEntityActions.
                    Dictionary<string, EntityPack> reverseMcore = new Dictionary<string, EntityPack>();

                    List<WireEntity> mCoreWires = new List<WireEntity>();

                    DataTable wireDt = MemCachedPartLib.LstDt(5003);
                    // Cable data keyed by library id. A multicore whose LibraryId is not in it
                    // gets a null Cbl, and all its cores are cleared below.
                    Dictionary<string, Cable> db = GetCableDBDatas();
                    foreach (var uptEnty in PropertyUpdateFactory.UptEntities.Values)
                    {
                        Cable Cbl = new Cable();
                        if (!(uptEnty is MulticoreEntity)) continue;

                        if (!db.ContainsKey(uptEnty.LibraryId))
                        {
                            Cbl = null;
                        }
                        else
                        {
                            Cbl = db[uptEnty.LibraryId];
                        }

                        Usage usg = FindQueries.Usage(_design, uptEnty.Id);
                        // A multicore not placed on any schematic is skipped. Otherwise its first
                        // schematic object is used to find its child wires.
                        if (usg.SchmIds.Count() == 0)
                        {
                            continue;
                        }

                        EntityConn conn = _design.CDocument.EntityConnMgr.Find<EntityConn>(usg.EntityConnectivityId);
                        SchmConn schm = FindQueries.Schm(_design, usg.SchmIds.First());

                        #region use Original Logic..
                        var proj = CacheProjectManager.FromMemory(_design.Project);

                        // The LibraryId changes below are made directly on these child wire
                        // instances, which are then gathered into mCoreWires.
                        List<WireEntity> children = FindQueries.ChildWireEntitiesInMultiCore<WireEntity>(_design, proj, conn, schm);

                        if (children.Count() != 0)
                        {
                            int idx = 0;

                            if (Cbl != null)
                            {
                                // Cable child wires are assigned to cores in list order. Ids
                                // missing from the wire table are skipped, and wires whose
                                // material, with spaces removed and upper-cased, equals SH use up
                                // no core. Example: W1 (material "s h"), W2, W3 with cores c0 and
                                // c1 gives c0=W2 and c1=W3. Cores beyond the count of non-SH wires
                                // keep their old LibraryId.
                                foreach (string wireId in Cbl.ChildWireIdList)
                                {
                                    DataRow dummyRow = wireDt.Rows.Find(wireId);
                                    if (dummyRow == null)
                                    {
                                        continue;
                                    }
                                    string dummyMtr = dummyRow[CommonCol.Material].ToString().Replace(" ", "").ToUpper();

                                    if (dummyMtr != "SH")
                                    {
                                        if (idx >= children.Count()) break;
                                        EntityPack dummyCore = children[idx].Copy();
                                        // The snapshot is given the core's Id so it lines up with
                                        // the core. Only the first snapshot per id is kept, so a
                                        // core reached twice keeps its earliest state.
                                        dummyCore.Id = children[idx].Id;
                                        if (!reverseMcore.ContainsKey(children[idx].Id))
                                            reverseMcore.Add(children[idx].Id, dummyCore);

                                        // Non-"SH" wires beyond the number of cores are not
                                        // applied.
                                        children[idx].LibraryId = wireId;
                                        idx++;
                                    }
                                }
                            }
                            else
                            {
                                // Without cable data, every core loses its library link.
                                foreach (var wire in children)
                                {
                                    wire.LibraryId = "";
                                }
                            }
                        }
                        mCoreWires.AddRange(children);
                        #endregion
                    }

                    #region Core LibraryId Edit Non BFC Type
                    // Every gathered core is recorded in schmList and gets actions from
                    // SetMultiCoreWireDummyUpDateEntityActions. The row passed is its wire-table
                    // row when it has a LibraryId (null if that id is not in the table), and null
                    // otherwise.
                    if( mCoreWires != null && mCoreWires.Count() != 0)
                    {
                        foreach (var wireEntity in mCoreWires)
                        {
                            if (wireEntity.LibraryId != "")
                            {
                                DataRow dummyRow = wireDt.Rows.Find(wireEntity.LibraryId);
                                // Starts empty for each core and is handed to
                                // SetMultiCoreWireVisible.
                                Dictionary<string, bool> valueRangeMap = new Dictionary<string, bool>();
                                SetMultiCoreWireVisible(wireEntity, valueRangeMap);
                                SetMultiCoreWireDummyUpDateEntityActions(wireEntity, dummyRow, reverseMcore);
                                schmList.Add(wireEntity.Id);
                            }
                            else
                            {
                                SetMultiCoreWireDummyUpDateEntityActions(wireEntity, null, reverseMcore);
                                schmList.Add(wireEntity.Id);
                            }
                        }
                    }
                    #endregion
                }
            }
            #endregion

            // No symbol-link manager is built here, so UpdateFollowSchmActions receives null
            // through GetVisibleUpdateActions.
            CacheSymbolLinkManagers sd = null;

            // Entities from every earlier step, including mates added by the connector pass, get
            // label visibility actions, except the core wires already handled.
            foreach (var uptEnty in PropertyUpdateFactory.UptEntities.Values)
            {
                if (schmList.Contains(uptEnty.Id)) continue;

                List<AbstractAction> actions = GetVisibleUpdateActions(uptEnty, visibleMap, valueMap, sd);

                PropertyUpdateFactory.AddEtcActions(actions);
            }
        }

        /// <summary>
        /// Builds show, hide and follow-text actions for each schematic object of uptEnty in every
        /// live design that uses it. Visibility flags are written onto update instances from
        /// PropertyUpdateFactory.UptSchm, and _figures limits which objects are touched. Returns an
        /// empty list outside the Logic module.
        /// </summary>
        private List<AbstractAction> GetVisibleUpdateActions(EntityPack uptEnty, Dictionary<string, bool> visibleMap, Dictionary<string, string> valueMap, CacheSymbolLinkManagers slm)
        {
            List<AbstractAction> actions = new List<AbstractAction>();

            // Label visibility actions are built only in the Logic module. Any other
            // module gets an empty list.
            if (AccessConfiguration.ActiveModule != Apps.Logic.ToString()) return actions;

            #region visible on schm
            // The entity can be placed in several live designs, so usage and schematic lookups are
            // made per design. A design with no usage is skipped.
            Dictionary<string, ICircuitDesign> usedDesigns = FindQueries.UsedLiveDesigns(_design, uptEnty.Id);
            foreach (KeyValuePair<string, ICircuitDesign> item in usedDesigns)
            {
                ICircuitDesign design = item.Value;
                var usage = FindQueries.Usage(design, uptEnty);
                if (usage == null) continue;
                foreach (var schmId in usage.SchmIds)
                {
                    SchmConn sc = FindQueries.Schm(design, schmId);
                    if (sc == null) continue;
                    // For these schematic objects, the child ids in MatchIds are walked. Only
                    // children whose figures are in _figures get their Name label visibility
                    // updated.
                    if (BoolQueries.IsMulticore((EntityType)sc.Type))
                    {
                        foreach (string childId in sc.MatchIds.Keys)//bundle
                        {
                            if (_figures.ContainsKey(childId))
                            {
                                SchmConn schm1 = FindQueries.Schm(design, childId);
                                if (schm1 == null) continue;
                                SchmConn uptCSchm1 = PropertyUpdateFactory.UptSchm(design, schm1);
                                SetSchmVisibleAttributes(uptCSchm1, visibleMap);
                                AttributesUtil.AddFollowTextVisibleActions(actions, design, uptCSchm1, AttrName.Name.ToString());
                            }
                        }
                    }
                    else if (sc.Type == (int)EntityType.MulticoreEntity)
                    {
                        // This uses the design being looped over. The same is true of the hide and
                        // show actions below.
                        SchmConn uptCSchm = PropertyUpdateFactory.UptSchm(design, sc);
                        SetEntyVisibleAttributes(uptEnty, visibleMap);
                        // For each child in _figures, the Name follow text is toggled. A flag of 1
                        // queues a hide action and sets 0 on both entity and schematic object; any
                        // other value queues a show action and sets 1. The
                        // SetSchmVisibleAttributes call after the loop then sets the flags from
                        // visibleMap.
                        foreach (var childSchm in uptCSchm.ChildIds)
                        {
                            if (_figures.ContainsKey(childSchm.Key))
                            {
                                AttributesUtil.AddFollowTextVisibleActions(actions, design, uptCSchm, AttrName.Name.ToString());
                                //FollowName
                                string followKey = AttrName.Name.ToString();
                                string followTextId = uptCSchm.GetFollowTextId(followKey);
                                // An empty follow-text id means there is no Name label to toggle,
                                // so the flags are left as they are.
                                if (!String.IsNullOrEmpty(followTextId))
                                {
                                    if (uptCSchm.VisibleAttributes.ContainsKey(followKey))
                                    {
                                        if (uptCSchm.VisibleAttributes[followKey] == 1)
                                        {
                                            actions.Add(new HideFigureAction(design, followTextId));
                                            uptEnty.VisibleAttributes[followKey] = 0;
                                            uptCSchm.VisibleAttributes[followKey] = 0;
                                        }
                                        else
                                        {
                                            actions.Add(new ShowFigureAction(design, followTextId));
                                            uptEnty.VisibleAttributes[followKey] = 1;
                                            uptCSchm.VisibleAttributes[followKey] = 1;
                                        }
                                    }
                                }
                            }
                        }
                        SetSchmVisibleAttributes(uptCSchm, visibleMap);
                        AttributesUtil.AddFollowTextVisibleActions(actions, design, uptCSchm, AttrName.Name.ToString());
                        AttributesUtil.UpdateWireFollowTextActions(actions, design, uptCSchm, uptEnty);
                    }
                    else if (sc.Type == (int)EntityType.WireEntity)
                    {
                        SchmConn uptCSchm = PropertyUpdateFactory.UptSchm(design, sc);
                        SetEntyVisibleAttributes(uptEnty, visibleMap);

                        // Schematic flags are updated only when at least one child of the wire's
                        // schematic object is in _figures. The entity flags were already set from
                        // visibleMap.
                        foreach (var childSchm in uptCSchm.ChildIds)
                        {
                            if (_figures.ContainsKey(childSchm.Key))
                            {
                                SetSchmVisibleAttributes(uptCSchm, visibleMap);
                            }
                        }
                        AttributesUtil.UpdateWireFollowTextActions(actions, design, uptCSchm, uptEnty);
                    }
                    else if (sc.Type == (int)EntityType.RatLine)
                    {
                        // A rat line without a figure on the FollowLineAndText layer is skipped.
                        // Its flags change only when its own id is in _figures, and the actions
                        // returned by PlateTypeCreator.UpdateActions are appended.
                        ZenbeNex.ILayer lr = AppHelper.GetLayer(design, CircuitLayerCategory.FollowLineAndText);
                        IFigure figure = CircuitFindHelper.FindFigure(design, sc.Id, lr);
                        if (figure == null) continue;
                        SchmConn uptCSchm2 = PropertyUpdateFactory.UptSchm(design, sc);
                        if (_figures.ContainsKey(uptCSchm2.Id)) SetSchmVisibleAttributes(uptCSchm2, visibleMap);
                        AttributesUtil.AddFollowTextVisibleActions(actions, design, uptCSchm2, AttrName.Name.ToString());
                        PlateTypeCreator pc = new PlateTypeCreator(design);
                        actions.AddRange(pc.UpdateActions(uptCSchm2, uptEnty));
                    }
                    else
                    {
                        // All remaining types get schematic flags from visibleMap, plus
                        // follow-text actions for the Name label, the pin owner and the follow
                        // schematic. slm may be null here.
                        SchmConn uptCSchm = PropertyUpdateFactory.UptSchm(design, sc);
                        SetSchmVisibleAttributes(uptCSchm, visibleMap);
                        AttributesUtil.AddFollowTextVisibleActions(actions, design, uptCSchm, AttrName.Name.ToString());
                        AttributesUtil.UpdatePinOwnerFollowTextActions(actions, design, uptCSchm, uptEnty);
                        AttributesUtil.UpdateFollowSchmActions(actions, design, uptCSchm, uptEnty, slm);
                    }
                }
            }
            #endregion

            return actions;
        }

        /// <summary>
        /// Copies visibility flags from grid keys to schematic attribute names. Name applies to
        /// every type. Connectors map PartNumber to SerialNo, Series to PartNo, CustomerNumber to
        /// CustomerNo, OptionCode to Option and Symbol to ObjSymbol. Wires take Description, and
        /// rat lines map PinNumber to Number and Plate to Plate. A key missing from visibleMap
        /// leaves that flag unchanged.
        /// </summary>
        void SetSchmVisibleAttributes(SchmConn uptSchm, Dictionary<string, bool> visibleMap)
        {
            if (uptSchm == null) return;
            if (visibleMap.ContainsKey(AttrName.Name.ToString())) uptSchm.UpdateVisibleAttributes(AttrName.Name.ToString(), visibleMap[AttrName.Name.ToString()]);
            if (BoolQueries.IsConnector((EntityType)uptSchm.Type))
            {
                if (visibleMap.ContainsKey(AttrName.PartNumber.ToString())) uptSchm.UpdateVisibleAttributes(AttrName.SerialNo.ToString(), visibleMap[AttrName.PartNumber.ToString()]);
                if (visibleMap.ContainsKey(AttrName.Series.ToString())) uptSchm.UpdateVisibleAttributes(AttrName.PartNo.ToString(), visibleMap[AttrName.Series.ToString()]);
                if (visibleMap.ContainsKey(AttrName.CustomerNumber.ToString())) uptSchm.UpdateVisibleAttributes(AttrName.CustomerNo.ToString(), visibleMap[AttrName.CustomerNumber.ToString()]);
                if (visibleMap.ContainsKey(AttrName.HarnessCode.ToString())) uptSchm.UpdateVisibleAttributes(AttrName.HarnessCode.ToString(), visibleMap[AttrName.HarnessCode.ToString()]);
                if (visibleMap.ContainsKey(AttrName.OptionCode.ToString())) uptSchm.UpdateVisibleAttributes(AttrName.Option.ToString(), visibleMap[AttrName.OptionCode.ToString()]);
                if (visibleMap.ContainsKey(AttrName.Symbol.ToString())) uptSchm.UpdateVisibleAttributes(AttrName.ObjSymbol.ToString(), visibleMap[AttrName.Symbol.ToString()]);
                
            }
            else if (uptSchm.Type == (int)EntityType.WireEntity)
            {
                if (visibleMap.ContainsKey(AttrName.Description.ToString())) uptSchm.UpdateVisibleAttributes(AttrName.Description.ToString(), visibleMap[AttrName.Description.ToString()]);
            }
            // This is a separate if rather than an else-if, so the rat-line check runs after the
            // connector and wire checks.
            if (uptSchm.Type == (int)EntityType.RatLine)
            {
                if (visibleMap.ContainsKey(AttrName.PinNumber.ToString())) uptSchm.UpdateVisibleAttributes(AttrName.Number.ToString(), visibleMap[AttrName.PinNumber.ToString()]);
                if (visibleMap.ContainsKey(AttrName.Plate.ToString())) uptSchm.UpdateVisibleAttributes(AttrName.Plate.ToString(), visibleMap[AttrName.Plate.ToString()]);
            }
        }

        /// <summary>
        /// Entity-level counterpart of SetSchmVisibleAttributes. Every key keeps its own name
        /// except OptionCode, which sets Option, and absent keys leave their flags untouched.
        /// </summary>
        static void SetEntyVisibleAttributes(EntityPack uptEnty, Dictionary<string, bool> visibleMap)
        {
            if (visibleMap.ContainsKey(AttrName.Name.ToString())) uptEnty.UpdateVisibleAttributes(AttrName.Name.ToString(), visibleMap[AttrName.Name.ToString()]);
            if (visibleMap.ContainsKey(AttrName.HarnessCode.ToString())) uptEnty.UpdateVisibleAttributes(AttrName.HarnessCode.ToString(), visibleMap[AttrName.HarnessCode.ToString()]);
            if (visibleMap.ContainsKey(AttrName.CSA.ToString())) uptEnty.UpdateVisibleAttributes(AttrName.CSA.ToString(), visibleMap[AttrName.CSA.ToString()]);
            if (visibleMap.ContainsKey(AttrName.Color.ToString())) uptEnty.UpdateVisibleAttributes(AttrName.Color.ToString(), visibleMap[AttrName.Color.ToString()]);
            if (visibleMap.ContainsKey(AttrName.OptionCode.ToString())) uptEnty.UpdateVisibleAttributes(AttrName.Option.ToString(), visibleMap[AttrName.OptionCode.ToString()]);
            if (visibleMap.ContainsKey(AttrName.Material.ToString())) uptEnty.UpdateVisibleAttributes(AttrName.Material.ToString(), visibleMap[AttrName.Material.ToString()]);
            if (visibleMap.ContainsKey(AttrName.Description.ToString())) uptEnty.UpdateVisibleAttributes(AttrName.Description.ToString(), visibleMap[AttrName.Description.ToString()]);
            
        }

        /// <summary>
        /// Maps grid keys to the attribute names used on schematic objects. These are the same
        /// pairs SetSchmVisibleAttributes uses for connectors and rat lines, without Name, Symbol
        /// and Description.
        /// </summary>
        Dictionary<string, string> GetAttributeNameMap()
        {
            Dictionary<string, string> map = new Dictionary<string, string>();

            map.Add(AttrName.HarnessCode.ToString(), AttrName.HarnessCode.ToString());
            map.Add(AttrName.OptionCode.ToString(), AttrName.Option.ToString());
            map.Add(AttrName.PinNumber.ToString(), AttrName.Number.ToString());
            map.Add(AttrName.Plate.ToString(), AttrName.Plate.ToString());
            map.Add(AttrName.PartNumber.ToString(), AttrName.SerialNo.ToString());
            map.Add(AttrName.Series.ToString(), AttrName.PartNo.ToString());
            map.Add(AttrName.CustomerNumber.ToString(), AttrName.CustomerNo.ToString());


            return map;
        }


        /// <summary>
        /// Writes grid values onto uptEnty according to its runtime type, then queues an
        /// EditNameAction pairing the OrgEntities entry with uptEnty. Keys are read with the
        /// indexer, so a missing grid row for a key the type needs throws KeyNotFoundException.
        /// PinType is the only key checked first.
        /// </summary>
        void SetUpdateEntityActions(EntityPack uptEnty, Dictionary<string, bool> visibleMap, Dictionary<string, string> valueMap)
        {
            // A grid cell still holding this caption is left unchanged on the entity, and each
            // field below is compared against it.
            string readOnlyValue = _lcz.GetCaption(MenuStrings.SelectGeneralLogicMultiChecker);

            DupType dupType = DupType.Name;
            // Returns before any change when IsAllowName rejects the new name. The dupType it sets
            // decides below whether the name edit is queued.
            bool isAllow = IsAllowName(uptEnty, valueMap[AttrName.Name.ToString()], out dupType);
            if (isAllow == false) return;

            #region EntityType에 따른 Update Logic
            if (uptEnty is DeviceEntity)
            {
                // Only objects whose Type is exactly DeviceEntity take a device library. The grid
                // text is a display key translated through _cbDevLibraryMap; an unknown key leaves
                // LibraryId unchanged, and the as cast yields null when the stored value is not a
                // string.
                if (uptEnty.Type == (int)EntityType.DeviceEntity)
                {
                    string libKey = valueMap[AttrName.DevLibrary.ToString()];
                    if (_cbDevLibraryMap.ContainsKey(libKey))
                    {
                        uptEnty.LibraryId = _cbDevLibraryMap[libKey] as string;
                    }
                }
            }
            else if (uptEnty is ConnectorEntity)
            {
                if (valueMap[AttrName.LibraryId.ToString()] != readOnlyValue) uptEnty.LibraryId = valueMap[AttrName.LibraryId.ToString()];
                if (valueMap[AttrName.HarnessCode.ToString()] != readOnlyValue) uptEnty.HarnessCode = valueMap[AttrName.HarnessCode.ToString()];
            }
            else if (uptEnty is PinEntity)
            {
                // PinType may be absent from the grid. When present, its text is converted by
                // GetPinSubType.
                if (valueMap[AttrName.Plate.ToString()] != readOnlyValue) ((PinEntity)uptEnty).PlateCode = valueMap[AttrName.Plate.ToString()];
                if (valueMap.ContainsKey(AttrName.PinType.ToString()))
                {
                    string pinType = valueMap[AttrName.PinType.ToString()];
                    if (!pinType.Equals(readOnlyValue)) ((PinEntity)uptEnty).SubType = GetPinSubType(pinType);
                }
            }
            else if (uptEnty is WireEntity)
            {
                if (valueMap[AttrName.LibraryId.ToString()] != readOnlyValue) uptEnty.LibraryId = valueMap[AttrName.LibraryId.ToString()];
                if (valueMap[AttrName.HarnessCode.ToString()] != readOnlyValue) uptEnty.HarnessCode = valueMap[AttrName.HarnessCode.ToString()];
                if (valueMap[AttrName.OptionCode.ToString()] != readOnlyValue) uptEnty.OptionExpression = valueMap[AttrName.OptionCode.ToString()];
                if (valueMap[AttrName.Color.ToString()] != readOnlyValue) ((WireEntity)uptEnty).Color = valueMap[AttrName.Color.ToString()];
                if (valueMap[AttrName.EMC.ToString()] != readOnlyValue) ((WireEntity)uptEnty).EMC = valueMap[AttrName.EMC.ToString()];
                if (valueMap[AttrName.Description.ToString()] != readOnlyValue) ((WireEntity)uptEnty).Description = valueMap[AttrName.Description.ToString()];
                if (valueMap[AttrName.Length.ToString()] != readOnlyValue)
                {
                    string lengthValue = valueMap[AttrName.Length.ToString()];
                    if (String.IsNullOrEmpty(lengthValue))
                        ((WireEntity)uptEnty).Length = 0;
                    else
                        ((WireEntity)uptEnty).Length = Convert.ToDouble(valueMap[AttrName.Length.ToString()]);
                }
                if (valueMap[AttrName.Temperature.ToString()] != readOnlyValue)
                {
                    string tempValue = valueMap[AttrName.Temperature.ToString()];
                    if (String.IsNullOrEmpty(tempValue))
                        ((WireEntity)uptEnty).Temperature = 0;
                    else
                        ((WireEntity)uptEnty).Temperature = Convert.ToDouble(valueMap[AttrName.Temperature.ToString()]);
                }
                // Dummy holds "/"-separated fields: harness code, CSA, colour, option, material,
                // then a sixth slot. Example: "H1/0.5/R/O1/AVS/" becomes "H2/0.5/R/O1/AVS/" when
                // only the harness code changes. A Dummy with fewer than five parts is padded to
                // five.
                char sep = '/'; string[] arrTxt = null;
                // An empty Dummy starts as six null slots, which String.Join writes as empty text,
                // so setting only harness code H1 gives "H1/////". A Dummy such as "A/B" is
                // resized to five slots, keeping A and B.
                if (String.IsNullOrEmpty(uptEnty.Dummy)) arrTxt = new string[6];
                else arrTxt = uptEnty.Dummy.Split(sep);
                if (arrTxt.Length < 5) Array.Resize(ref arrTxt, 5);

                if (valueMap[AttrName.HarnessCode.ToString()] != readOnlyValue) arrTxt[0] = valueMap[AttrName.HarnessCode.ToString()];
                if (valueMap[AttrName.CSA.ToString()] != readOnlyValue) arrTxt[1] = valueMap[AttrName.CSA.ToString()];
                if (valueMap[AttrName.Color.ToString()] != readOnlyValue) arrTxt[2] = valueMap[AttrName.Color.ToString()];
                if (valueMap[AttrName.OptionCode.ToString()] != readOnlyValue) arrTxt[3] = valueMap[AttrName.OptionCode.ToString()];
                if (valueMap[AttrName.Material.ToString()] != readOnlyValue) arrTxt[4] = valueMap[AttrName.Material.ToString()];

                // Slots past the fifth are joined back unchanged.
                uptEnty.Dummy = String.Join("/", arrTxt);
            }
            else if (uptEnty is NetEntity)
            {
                if (valueMap[AttrName.Name.ToString()] != readOnlyValue) ((NetEntity)uptEnty).Name = valueMap[AttrName.Name.ToString()];
            }
            else if (uptEnty is MulticoreEntity)
            {
                if (valueMap[AttrName.Name.ToString()] != readOnlyValue) ((MulticoreEntity)uptEnty).Name = valueMap[AttrName.Name.ToString()];
                if (valueMap[AttrName.LibraryId.ToString()] != readOnlyValue)
                {
                    ((MulticoreEntity)uptEnty).LibraryId = valueMap[AttrName.LibraryId.ToString()];
                }
            }
            else if (uptEnty is SpliceEntity)
            {
                if (valueMap[AttrName.Name.ToString()] != readOnlyValue) ((SpliceEntity)uptEnty).Name = valueMap[AttrName.Name.ToString()];
            }
            #endregion

            // Reaching this point means IsAllowName returned true. The name edit is queued unless
            // dupType is All.
            if (dupType != DupType.All)
            {
                if (isAllow || uptEnty is WireEntity)
                {
                    // OrgEntities must hold uptEnty.Id, or the indexer throws. EditNameAction
                    // receives the pair of the original entry and the updated instance.
                    if (!valueMap[AttrName.Name.ToString()].Equals(readOnlyValue)) uptEnty.Name = valueMap[AttrName.Name.ToString()];
                    List<Pair<EntityPack, EntityPack>> uptArgs = new List<Pair<EntityPack, EntityPack>>();
                    Dictionary<string, EntityPack> dic = PropertyUpdateFactory.OrgEntities;
                    EntityPack oldEntity = dic[uptEnty.Id];

                    uptArgs.Add(new Pair<EntityPack, EntityPack>(oldEntity, uptEnty));
                    EditNameAction eta = new EditNameAction(_design, uptArgs, null);
                    PropertyUpdateFactory.AddEtcAction(eta);
                }
            }

        }


        #endregion
    }
}
