/*
 * Fills and drives the property grid of this panel from the parts library, the drawing and the
 * cable documents. GetWireData and GetMulticoreWireEntity narrow the wire library table to the
 * child wires of a multicore cable. MulticoreLibInputCheck checks a chosen cable library against
 * the multicore's drawn cores before ChangeGridDataToLibraryId copies a library row's values into
 * the grid. That copy expects gc_info.DataSource to already be a DataTable with Key and Value
 * columns. The grid event handlers then pick editors, hide the LibraryId row, block editing and
 * grey out locked cells, all keyed on each row's Key text and on the type of the first entity in
 * _circuitFiguresInfo. The harness code and option code editors write into the focused row's Value
 * cell and then call _parent.IsChanged.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Windows.Forms;

using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;

using NetDataAccess;
using NetDataPkg;
using CircuitDesignPackage;
// using CircuitDesignPackage.Basic; (no file declares this namespace)
using CircuitDesignPackage.Connectivity;
using CircuitDesignPackage.Data;
using CircuitDesignPackage.Document;
using CircuitDesignPackage.Entity;
using CircuitDesignPackage.Foundation;
// using CircuitDesignPackage.Figure; (no file declares this namespace)
// using CircuitDesignPackage.Figure.Circuit; (no file declares this namespace)
using CircuitDesignPackage.Manager;
using CommPackage;
using LocalizationPackage;
using CircuitDesignPresentor.Network;
using NetDataPkg.NewLibData;

namespace CircuitDesignPresentor.Gui.PropertyM
{
    public partial class PnlGeneralLogic : XtraUserControl, IPropertyPnl
    {
        /// <summary>
        /// Chooses the wire list for a wire schematic. With a parent id, a joint box, multicore,
        /// connector or connection dummy parent narrows the list to that parent's cable wires, and
        /// any other parent gets the full table. Without a parent, it searches the matches for a
        /// multicore reached through a wire tube and narrows by that multicore. In every other case
        /// the full wire table comes back.
        /// </summary>
        DataTable GetWireData(SchmConn wireSchm)
        {
            var ret = MemCachedPartLib.LstDt((int)PartType.Wire);
            // An empty ParentId marks a top-level wire figure, which goes to the else branch.
            if (wireSchm.ParentId != "")
            {
                // Convert를 통해 multicore를 삽입한 케이블에 속해있음
                var parentWireSchm = CircuitDesignPackage.FindQueries.Schm(_design, wireSchm.ParentId);
                if (parentWireSchm.Type == WiringSubType.JointBox || parentWireSchm.Type == WiringSubType.Multicore || parentWireSchm.Type == WiringSubType.Connector || parentWireSchm.Type == WiringSubType.ConnectionDummy)
                {
                    // case 1. JunctionBlock 내부에 있는 WireFigure인 경우
                    //  a. multicore chiled 전선을 출력해야 한다.
                    return GetMulticoreWireEntity(ret, parentWireSchm.Id);
                }
                else
                {
                    // case 2. 매크로 내부의 Wire Figure인 경우
                    return ret;
                }
            }
            else
            {
                // The loop does not stop on the first hit, so when several matches lead to a
                // multicore, the last one found sets multiSchmId.
                bool isHavingMulticore = false;
                string multiSchmId = string.Empty;
                // case 3. WireFigure이지만 Convert를 통해 Multicore를 포함한 케이블인 경우
                foreach (var pair in wireSchm.MatchIds)
                {
                    var mPairSchm = CircuitDesignPackage.FindQueries.Schm(_design, pair.Key);
                    var mPairSchmParent = CircuitDesignPackage.FindQueries.Schm(_design, mPairSchm.ParentId);
                    // Cable과 Wire가 매칭되어서 넘어오는 경우가 있기 때문에 count 조건 추가
                    if (mPairSchmParent.InnerMatchIds.Count() == 0)
                        continue;

                    if (mPairSchmParent.Type == WiringSubType.WireTube)
                    {
                        // Follows the chain matched schematic, then its wire tube parent, then the
                        // tube's first inner match (a terminal), then that terminal's first match.
                        // That last schematic counts only if it is a Multicore. Only the first
                        // entry is followed at each step.
                        var mulTermiSchm = CircuitDesignPackage.FindQueries.Schm(_design, mPairSchmParent.InnerMatchIds.First().Key);
                        if (mulTermiSchm == null || mulTermiSchm.MatchIds.Count() == 0)
                            continue;

                        var mulSchm = CircuitDesignPackage.FindQueries.Schm(_design, mulTermiSchm.MatchIds.First().Key);
                        if (mulSchm == null)
                            continue;

                        if (mulSchm.Type == WiringSubType.Multicore)
                        {
                            isHavingMulticore = true;
                            multiSchmId = mulSchm.Id;
                        }
                    }
                }
                if (isHavingMulticore == true)
                {
                    return GetMulticoreWireEntity(ret, multiSchmId);
                }
                else return ret;
            }
        }

        /// <summary>
        /// Looks up the multicore's entity pack and, when it has a library id, loads that Cable
        /// document by _id from the electric database. Keeps only rows of fulldt whose Id is in the
        /// cable's ChildWireIdList. For example, with 50 wire rows and a cable listing 3 ids that
        /// are all present, 3 rows come back. With no library id, no cable, or an empty child list,
        /// the unfiltered fulldt is returned.
        /// </summary>
        DataTable GetMulticoreWireEntity(DataTable fulldt, string multischmid)
        {
            var mulentp = CircuitDesignPackage.FindQueries.EntityBySchmId<CircuitDesignPackage.Entity.EntityPack>(_design, multischmid);
            DataTable ret = new DataTable();
            if (mulentp.LibraryId == "")
            {
                return fulldt;
            }
            else
            {
                // Cable Library 가져오기
                var isConnectionFailed = false;
                var msg = new NetMessage(AccessConfigService.AccessConfiguration.User);
                var dbName = DatabaseNames.GetName(AccessConfigService.AccessConfiguration.Domain, Apps.Electric.ToString());
                var findPack = MongoDB.Driver.Builders.Query.EQ("_id", mulentp.LibraryId);
                var cable = NetObjGetter.FindDocument<NetDataPkg.NewLibData.Cable>(dbName, NetDataPkg.CollectionNames.Cable1, findPack, out isConnectionFailed);
                if (cable == null || cable.ChildWireIdList == null || cable.ChildWireIdList.Count() == 0)
                    return fulldt;

                // Columns are added by name only, so the copy takes the DataColumnCollection
                // default string type, not the source column types.
                foreach (DataColumn col in fulldt.Columns)
                    ret.Columns.Add(col.ColumnName);

                foreach (DataRow childProp in fulldt.Rows)
                {
                    var id = childProp["Id"].ToString();

                    // ChildWireIdList ids that match no row add nothing, so the result can hold
                    // fewer rows than the cable lists.
                    if (cable.ChildWireIdList.Contains(id))
                    {
                        DataRow nnriw = ret.NewRow();
                        nnriw = childProp;
                        ret.ImportRow(nnriw);
                    }
                }
                return ret;
            }
        }

        /// <summary>
        /// Returns the cable documents of the electric database as a dictionary.
        /// MulticoreLibInputCheck looks the chosen library id up among its keys.
        /// </summary>
        System.Collections.Generic.Dictionary<string, Cable> GetCableDBDatas()
        {
            var dbName = DatabaseNames.GetName(AccessConfigService.AccessConfiguration.Domain, Apps.Electric.ToString());
            return NetObjGetter.FindDocuments<Cable>(dbName, CollectionNames.Cable1, null);
        }

        /// <summary>
        /// Returns true only when every check passes. The entity exists, the cable library loads
        /// and contains libraryId, and the wire table is non-empty. The cable has a child list
        /// yielding at least one non-SH core, all cores share the first core's Material and CSA,
        /// and the schematic has a match. Finally, the drawn child wire count equals the core
        /// count, or the count query returns null. Most failures write a message to the output; the
        /// empty wire table, empty core list and no-match cases return false silently.
        /// </summary>
        bool MulticoreLibInputCheck(MulticoreEntity multicoreEntity, SchmConn schmConn, string libraryId)
        {
            if (multicoreEntity == null)
            {
                _design.App.AppendOutputTxt(MenuStrings.Msg_UnDefined);
                return false;
            }

            var dbDatas = GetCableDBDatas();
            if(dbDatas == null)
            {
                _design.App.AppendOutputTxt($"{MenuStrings.Msg_Fail_NoLibrary}: {multicoreEntity.Name}");
                return false;
            }
            if (!dbDatas.ContainsKey(libraryId))
            {
                _design.App.AppendOutputTxt(MenuStrings.Msg_Fail_LibraryNotExist);
                return false;
            }

            var selectedCable = dbDatas[libraryId];
            List<DataRow> datarows = new List<DataRow>();

            DataTable dtWire = MemCachedPartLib.LstDt((int)PartType.Wire);
            if (dtWire == null || dtWire.Rows.Count == 0) return false;

            if (selectedCable.ChildWireIdList == null)
            {
                _design.App.AppendOutputTxt($"{MenuStrings.Msg_Fail_NoLibrary}: {multicoreEntity.Name}");
                return false;
            }

            foreach (var wireId in selectedCable.ChildWireIdList)
            {
                // Rows.Find searches by the wire table's primary key; child ids with no library
                // row are skipped and not counted as cores.
                var dtRow = dtWire.Rows.Find(wireId);
                if (dtRow == null)
                    continue;

                // SH는 Excluding
                var Material = dtRow[CommonCol.Material].ToString().Replace(" ", "").ToUpper();
                if (Material == "SH")
                    continue;

                datarows.Add(dtRow);
            }

            if (datarows.Count() != 0)
            {
                foreach (var row in datarows)
                {
                    // Compares the raw, unnormalized Material and CSA strings against the first
                    // core. For example, cores with CSA 0.5, 0.5 and 0.85 fail on the third row.
                    if (datarows.First()[CommonCol.Material].ToString() != row[CommonCol.Material].ToString() ||
                        datarows.First()[CommonCol.CSA].ToString() != row[CommonCol.CSA].ToString())
                    {
                        _design.App.AppendOutputTxt("The cable's core information is different: " + multicoreEntity.Name);
                        return false;
                    }
                }
            }
            else return false; // 빈케이블은 오류

            // Resolves the multicore's usage to its entity connectivity; that object and the
            // in-memory project cache feed the child wire query below.
            var usage = CircuitDesignPackage.FindQueries.Usage(_design, multicoreEntity.Id);
            var entityConn = _design.CDocument.EntityConnMgr.Find<EntityConn>(usage.EntityConnectivityId);
            var mgr = CacheProjectManager.FromMemory(_design.Project);

            // Multicore에 속한 Child Wire를 가져온다.
            if (schmConn.MatchIds.Count() != 0)
            {
                // Only the first match is used as the wire tube schematic for finding the drawn
                // child wires.
                var tuIdPair = schmConn.MatchIds.First();
                // multicore와 entityconn => childwireschm만 가져옴
                var wireSchmsOfMulticore = CircuitDesignPackage.FindQueries.ChildWireEntitiesInMultiCore<WireEntity>(_design, mgr, /*MulticoreEntity*/ entityConn, /*wiretubeschm*/ CircuitDesignPackage.FindQueries.Schm(_design, tuIdPair.Key));
                // For example, 4 non-SH library cores against 3 drawn child wires prints the
                // mismatch message and returns false. A null query result skips this comparison
                // and passes.
                if (wireSchmsOfMulticore != null && wireSchmsOfMulticore.Count() != datarows.Count())
                {
                    _design.App.AppendOutputTxt("The number of cores in the drawing and the number of cores in the cable library are different: " + multicoreEntity.Name);
                    return false;
                }
                return true;
            }
            else return false; // 빈케이블은 오류
        }

        /// <summary>
        /// Picks a library table by entity type: electronic parts for devices and parent devices,
        /// wires for wires, and cables for multicores only after MulticoreLibInputCheck passes.
        /// Then it finds the row for libId, works out the symbol flag and writes the matching
        /// values into the grid rows by Key. Any other type, an empty id, a failed check or a
        /// missing row leaves the grid unchanged.
        /// </summary>
        void ChangeGridDataToLibraryId(string libId, EntityType type)
        {
            if (string.IsNullOrEmpty(libId))
                return;

            DataTable dtLibrary = null;

            //1. DataTable 확보
            if (type == EntityType.Device || type == EntityType.ParentDevice)
            {
                dtLibrary = MemCachedPartLib.LstDt((int)PartType.Electronic);
            }
            else if (type == EntityType.Wire)
            {
                dtLibrary = MemCachedPartLib.LstDt((int)PartType.Wire);
            }
            else if (type == EntityType.Multicore)
            {
                // Convert 가능 하면 테이블 변경
                bool isMultiLibIdSettingOk = MulticoreLibInputCheck(_circuitFiguresInfo.First().Value.Enty as MulticoreEntity, _circuitFiguresInfo.First().Value.Schms.First().Value, libId);
                if (isMultiLibIdSettingOk)
                    dtLibrary = MemCachedPartLib.LstDt((int)PartType.Cable);
            }

            if (dtLibrary == null)
                return;

            // Rows.Find relies on the library table's primary key being the library id.
            DataRow row = dtLibrary.Rows.Find(libId);
            if (row == null)
                return;

            //2. DataRow 찾기
            string symbol = string.Empty;

            //2.1 Symbol 정보 find - SymbolId가 확실히 유효한지 확인
            var dbName = DatabaseNames.GetName(AccessConfigService.AccessConfiguration.Domain, Apps.Design.ToString());
            // The symbol document is fetched from the design database by the same library id. "O"
            // means a main symbol exists for the Symbol view; a missing document or an empty main
            // symbol gives "X".
            var symMgr = NetObjGetter.FindDocument<SymbolManager>(dbName, CollectionNames.Symbol, libId);
            if (symMgr == null)
            {
                symbol = "X";
            }
            else
            {
                if (!symMgr.IsEmptyMainSymbolId(SymbolViewType.Symbol)) symbol = "O";
                else symbol = "X";
            }

            #region Grid Data Setting

            // 3. Row 정보 설정
            var dtProperty = gc_info.DataSource as DataTable;
            // Rows whose Key is not listed below keep their current Value. Library is always set
            // to "O", marking the entity as library-bound.
            foreach (DataRow rows in dtProperty.Rows)
            {
                if (rows["Key"].ToString() == "LibraryId")
                    rows["Value"] = libId;

                // 일단 주요인 정보 먼저 설정
                else if (rows["Key"].ToString() == "Library")
                    rows["Value"] = "O";
                else if (rows["Key"].ToString() == "PartNumber")
                    rows["Value"] = GetCellValue(dtLibrary, row, CommonCol.PartNumber);
                else if (rows["Key"].ToString() == "Series")
                    rows["Value"] = GetCellValue(dtLibrary, row, CommonCol.Series);
                else if (rows["Key"].ToString() == "CustomerNumber")
                    rows["Value"] = GetCellValue(dtLibrary, row, CommonCol.CustomerNumber);
                else if (rows["Key"].ToString() == "InternalNumber")
                    rows["Value"] = GetCellValue(dtLibrary, row, CommonCol.InternalNumber);
                else if (rows["Key"].ToString() == "Manufacturer")
                    rows["Value"] = GetCellValue(dtLibrary, row, CommonCol.Manufacturer);
                else if (rows["Key"].ToString() == "CavityCount")
                    rows["Value"] = GetCellValue(dtLibrary, row, CommonCol.CavityCount);
                else if (rows["Key"].ToString() == "SubType")
                    rows["Value"] = GetCellValue(dtLibrary, row, CommonCol.SubType);
                else if (rows["Key"].ToString() == "PartDescription")
                    rows["Value"] = GetCellValue(dtLibrary, row, CommonCol.PartDescription);
                else if (rows["Key"].ToString() == "Symbol")
                    rows["Value"] = symbol;
                else if (rows["Key"].ToString() == "Material")
                    rows["Value"] = GetCellValue(dtLibrary, row, CommonCol.Material);
                else if (rows["Key"].ToString() == "CSA")
                    rows["Value"] = GetCellValue(dtLibrary, row, CommonCol.CSA);
                else if (rows["Key"].ToString() == "Color")
                    rows["Value"] = GetCellValue(dtLibrary, row, CommonCol.Color);
            }
            #endregion
        }

        /// <summary>
        /// Swaps in a dedicated editor per row, chosen by the row's Key text, for cells outside the
        /// Key, Name and Visible columns. Keys not listed keep the column's default editor.
        /// </summary>
        private void gv_info_CustomRowCellEdit(object sender, CustomRowCellEditEventArgs e)
        {
            var view = sender as GridView;

            if (e.Column.FieldName == "Key" ||
                e.Column.FieldName == "Name" ||
                e.Column.FieldName == "Visible")
                return;

            // The null-conditional call means a row with an empty Key cell keeps its default
            // editor and does not throw.
            var currentTag = view.GetRowCellValue(e.RowHandle, view.Columns["Key"])?.ToString();
            if (currentTag == null)
                return;

            if (currentTag == "Name") e.RepositoryItem = txt_name as RepositoryItem;
            else if (currentTag == "Library") e.RepositoryItem = puc_library as RepositoryItem;
            else if (currentTag == "CSA") e.RepositoryItem = cb_wireCSA as RepositoryItem;
            else if (currentTag == "Color") e.RepositoryItem = cb_wireColor as RepositoryItem;
            else if (currentTag == "HarnessCode") e.RepositoryItem = btn_harnessCode as RepositoryItem;
            else if (currentTag == "OptionCode") e.RepositoryItem = puc_optionCode as RepositoryItem;
            else if (currentTag == "Plate") e.RepositoryItem = cb_plate as RepositoryItem;
            else if (currentTag == "PinType") e.RepositoryItem = cb_pinType as RepositoryItem;
            else if (currentTag == "Length") e.RepositoryItem = txt_wireLength as RepositoryItem;
            else if (currentTag == "Temperature") e.RepositoryItem = txt_wireTemperture as RepositoryItem;
            else if (currentTag == "DevLibrary") e.RepositoryItem = cb_eDevLibrary as RepositoryItem;
        }

        // Grid에서 Row를 강제로 Invisible 시키는데 사용 된다.
        private void gv_info_CustomRowFilter(object sender, RowFilterEventArgs e)
        {
            var view = sender as GridView;
            var dataview = view.DataSource as DataView;
            if (dataview == null)
                return;

            // Hiding and marking the row handled keeps LibraryId in the data table, where
            // ChangeGridDataToLibraryId writes it, while it never shows in the grid. All other
            // rows fall through to normal filtering.
            if (dataview[e.ListSourceRow]["Key"].ToString() == "LibraryId")
            {
                e.Visible = false;
                e.Handled = true;
            }
        }

        /// <summary>
        /// Cancels editing for locked cells. In the Visible column, a common set of keys is locked,
        /// plus extra keys that depend on the entity type. In the Value column, read-only library
        /// fields are locked, and so is a Name equal to the MenuStrings.직결 caption.
        /// </summary>
        private void gv_info_ShowingEditor(object sender, CancelEventArgs e)
        {
            var view = sender as GridView;
            GridColumn col = view.FocusedColumn;
            if (col == null)
                return;

            // The type of the first figure entry decides the rules for the whole grid, so a mixed
            // selection follows its first entity.
            int type = _circuitFiguresInfo.First().Value.Enty.Type;
            // Visible Column
            if (col.FieldName.Equals("Visible"))
            {
                var tag = view.GetRowCellValue(view.FocusedRowHandle, view.Columns["Key"]) as string;
                // 라이브러리 구분하여 편집창 설정
                if (tag == "Library" ||
                    tag == "Length" ||
                    tag == "Temperature" ||
                    tag == "DevLibrary" ||
                    tag == "PinNumber" ||
                    tag == "Plate" ||
                    tag == "PartDescription" ||
                    tag == "PinType")
                    e.Cancel = true;

                // The per-type blocks only add cancellations; none of them re-enables a key
                // already locked above.
                if (type == (int)EntityType.Device)
                {
                    // Device는 Revision이 표시가 되면 안된다.
                    if (tag == "LibraryId" ||
                        tag == "Manufacturer" ||
                        tag == "CavityCount" ||
                        tag == "SubType" ||
                        tag == "PartDescription" ||
                        tag == "Revision")
                        e.Cancel = true;
                }
                else if (type == (int)EntityType.Wire)
                {
                    if (tag == "LibraryId" ||
                    tag == "PartNumber" ||
                    tag == "Series" ||
                    tag == "CustomerNumber" ||
                    tag == "InternalNumber" ||
                    tag == "Manufacturer" ||
                    tag == "EMC" ||
                    tag == "Contact Resistance" ||
                    tag == "PartDescription" ||
                    tag == "Unit Resistance")
                        e.Cancel = true;
                }
                else if (type == (int)EntityType.Unknown || type == (int)EntityType.Multicore)
                {
                    if (tag == "LibraryId" ||
                               tag == "PartNumber" ||
                               tag == "Series" ||
                               tag == "CustomerNumber" ||
                               tag == "InternalNumber" ||
                               tag == "Manufacturer" ||
                               tag == "CSA" ||
                               tag == "Contact Resistance" ||
                               tag == "PartDescription" ||
                               tag == "Unit Resistance")
                        e.Cancel = true;
                }
            }
            // Value Column
            else if (col.FieldName.Equals("Value"))
            {
                var tag = view.GetRowCellValue(view.FocusedRowHandle, view.Columns["Key"]) as string;
                var value = view.GetRowCellValue(view.FocusedRowHandle, view.Columns["Value"]) as string;
                // Tag가 Label인 경우는 Cancel
                if (tag == "PinNumber" ||
                    tag == "LibraryId" ||
                    tag == "PartNumber" ||
                    tag == "Series" ||
                    tag == "CustomerNumber" ||
                    tag == "InternalNumber" ||
                    tag == "Manufacturer" ||
                    tag == "CavityCount" ||
                    tag == "PartDescription" ||
                    tag == "SubType" ||
                    tag == "Revision" ||
                    tag == "Symbol" ||
                    tag == "Material" ||
                    tag == "Rated Voltage" ||
                    tag == "Allowable Currnet" ||
                    tag == "Unit Resistance" ||
                    tag == "Watt")
                    e.Cancel = true;

                // A name shown as the MenuStrings.직결 caption cannot be edited directly.
                if (tag == "Name" && value == _lcz.GetCaption(MenuStrings.직결))
                    e.Cancel = true;
            }
        }

        /// <summary>
        /// Greys out cells with Gainsboro using its own key lists, separate from
        /// gv_info_ShowingEditor. Changing which cells are locked means updating both handlers to
        /// keep the look and the behaviour in step.
        /// </summary>
        private void gv_info_RowCellStyle(object sender, RowCellStyleEventArgs e)
        {
            var view = sender as GridView;
            if (view.DataSource == null)
                return;

            // ToString is called directly on the Key and Value cells, so both must be non-null for
            // every row styled here.
            var tag = view.GetRowCellValue(e.RowHandle, view.Columns["Key"]).ToString();
            var value = view.GetRowCellValue(e.RowHandle, view.Columns["Value"]).ToString();
            int type = _circuitFiguresInfo.First().Value.Enty.Type;
            bool isChange = false;
            if (e.Column.FieldName.Equals("Visible"))
            {
                if (tag == "Library" ||
                    tag == "Length" ||
                    tag == "Temperature" ||
                    tag == "DevLibrary" ||
                    tag == "PinNumber" ||
                    tag == "Plate" ||
                    tag == "PinType" ||
                    tag == "LibraryId" ||
                    tag == "Manufacturer" ||
                    tag == "CavityCount" ||
                    tag == "SubType" ||
                    tag == "PartDescription" ||
                    tag == "Revision" ||
                    tag == "CavityCount" ||
                    tag == "Rated Voltage" ||
                    tag == "Allowable Currnet" ||
                    tag == "Unit Resistance" ||
                    tag == "Watt" ||
                    tag == "Contact Resistance" ||
                    tag == "PartDescription")
                {
                    isChange = true;
                }

                if (type == (int)EntityType.Device)
                {
                    if (tag == "HarnessCode")
                    {
                        isChange = true;
                    }
                }

                // Later blocks can override earlier ones: for a Wire, a Description tag explicitly
                // stays ungreyed.
                if (type == (int)EntityType.Wire)
                {
                    if (tag == "LibraryId" ||
                        tag == "PartNumber" ||
                        tag == "Series" ||
                        tag == "CustomerNumber" ||
                        tag == "InternalNumber" ||
                        tag == "Manufacturer" ||
                        tag == "EMC")
                        isChange = true;
                    else if (tag == "Description")
                        isChange = false;
                }
                else if (type == (int)EntityType.Unknown || type == (int)EntityType.Multicore)
                {
                    if (tag == "LibraryId" ||
                            tag == "PartNumber" ||
                            tag == "Series" ||
                            tag == "CustomerNumber" ||
                            tag == "InternalNumber" ||
                            tag == "Manufacturer" ||
                            tag == "CSA" ||
                        tag == "Material")
                        isChange = true;
                }
                else if (type == (int)EntityType.Splice)
                {
                    if (tag == "PartNumber")
                    {
                        isChange = true;
                    }
                }
            }
            else if (e.Column.FieldName.Equals("Value"))
            {
                if (tag == "PinNumber" ||
                    tag == "LibraryId" ||
                    tag == "PartNumber" ||
                    tag == "Series" ||
                    tag == "CustomerNumber" ||
                    tag == "InternalNumber" ||
                    tag == "Manufacturer" ||
                    tag == "CavityCount" ||
                    tag == "SubType" ||
                    tag == "Revision" ||
                    tag == "Symbol" ||
                    tag == "Material" ||
                    tag == "Rated Voltage" ||
                    tag == "Allowable Currnet" ||
                    tag == "Unit Resistance" ||
                    tag == "PartDescription" ||
                    tag == "Watt" ||
                    tag == "Contact Resistance" ||
                    tag == "CSA")
                {
                    isChange = true;
                }

                // A Wire's CSA value is editable through cb_wireCSA and is absent from the
                // ShowingEditor Value list, so it is not greyed despite the list above.
                if (type == (int)EntityType.Wire)
                {
                    if (tag == "CSA")
                        isChange = false;
                }

                // Matches the ShowingEditor rule that locks a Name equal to the MenuStrings.직결
                // caption.
                if (tag == "Name" && value == _lcz.GetCaption(MenuStrings.직결))
                    isChange = true;
            }

            if (isChange)
            {
                e.Appearance.Options.UseBackColor = true;
                e.Appearance.BackColor = System.Drawing.Color.Gainsboro;
                e.Appearance.BackColor2 = System.Drawing.Color.Gainsboro;
            }
        }

        /// <summary>
        /// Handles the Add and Clear buttons of the harness code editor on the focused row. Add
        /// lists the harness code keys from the project's database manager and writes the chosen
        /// string into the Value cell on OK. Clear blanks that cell.
        /// </summary>
        private void btn_harnessCode_ButtonClick(object sender, ButtonPressedEventArgs e)
        {
            if (_design == null || _design.Project == null)
                return;

            var fedit = (ButtonEdit)sender;

            EditorButton button = e.Button;
            if (button == null)
                return;

            var tag = button.Tag?.ToString();
            if (string.IsNullOrEmpty(tag))
                return;

            // current gridcontrol
            GridControl gridControl = gc_info as GridControl;
            var view = gridControl.MainView as GridView;

            #region Add - PartNumber, HarnessCode
            if (tag == "Add")
            {
                List<string> list = new List<string>();
                var mgr = _design.Project.HarnessCodeMgrFromDB;
                // With no harness code manager, the selector still opens, but with an empty list.
                if (mgr != null) list.AddRange(mgr.Entities.Keys);

                var defValue = view.GetRowCellValue(view.FocusedRowHandle, view.Columns["Value"]) as string;
                // The MenuStrings.직결 caption is not offered as a default selection, so the
                // selector starts empty.
                if (defValue == _lcz.GetCaption(MenuStrings.직결))
                    defValue = string.Empty;

                _dataSelector.Do(list, defValue, _lcz.GetCaption(MenuStrings.속성));
                if (_dataSelector.ShowDialog() == DialogResult.OK)
                {
                    view.SetRowCellValue(view.FocusedRowHandle, view.Columns["Value"], _dataSelector.DataStr);
                }
            }
            #endregion
            #region Clear - PartNumber, HarnessCode
            else if (tag == "Clear")
            {
                view.SetRowCellValue(view.FocusedRowHandle, view.Columns["Value"], string.Empty);
            }
            #endregion

            // Runs for any non-empty button tag, including a cancelled dialog, so the parent is
            // flagged as changed even when no value changed.
            _parent.IsChanged();
        }

        /// <summary>
        /// OptionCode 선출 과정
        /// Popup은 한번만 생성된 후 계속 사용되기 때문에 QueryPopup 이벤트를 통해 계속 값을 변경해 줘야 한다.
        /// 이벤트에서 sender는 작성 시점에 null값을 가지고 있지만 내부 로직상 값의 설정이 가능하다.
        /// </summary>
        private void puc_optionCode_QueryPopup(object sender, CancelEventArgs e)
        {
            if (_design == null || _design.Project == null)
                return;

            // Popup 창에 사용될 User Control 을 가장 먼저 생성해서 크기에 맞는 포팝업창을 만든다.
            PnlOptionSelector pnlOptionSelector = puc_optionCode.PopupControl.Controls[0] as PnlOptionSelector;

            // Width는 크되 Height는 Width 비율에 맞게 설정한다.
            int width = pnlOptionSelector.OptimalWidth;
            // The popup width is at least 215, and the height is 0.725 of the width with a floor
            // of 215. For example, OptimalWidth 400 gives 400 by 290, and 250 gives 250 by 215
            // because 181 is raised to the floor.
            if (width < 215)
                width = 215;
            int height = (int)(width * 0.725);
            if (height < 215)
                height = 215;

            // 팝업의 크기를 설정한다.
            puc_optionCode.PopupFormSize = new System.Drawing.Size(width, height);
            puc_optionCode.PopupFormMinSize = new System.Drawing.Size(width, height);

            #region Option List 생성
            List<string> allOptions = new List<string>();
            var optMgr = _design.Project.OptionMgrFromDB;
            if (optMgr != null)
            {
                foreach (var key in optMgr.Entities.Keys)
                {
                    var opt = optMgr.Entities[key] as CircuitDesignPackage.Foundation.Option;
                    // Obsolete options, flagged by Obsolute, are left out of the selectable list.
                    if (opt.Obsolute)
                        continue;

                    allOptions.Add(key);
                }
            }
            #endregion
            #region default value 설정
            // 기본값
            // Option은 .. 그리드뷰에서 가져오는게 가장 편리 (MongoDB에서도 가져가는 구문 존재)
            GridControl gridControl = gc_info as GridControl;
            GridView view = gridControl.MainView as GridView;
            string bindedData = string.Empty;
            // Reads the focused row's current value as the preselection, mapping the
            // MenuStrings.직결 caption to empty.
            var val = view.GetRowCellValue(view.FocusedRowHandle, view.Columns["Value"]).ToString();
            if (val != null)
            {
                bindedData = val as string;
                if (bindedData == _lcz.GetCaption(MenuStrings.직결))
                    bindedData = string.Empty;
            }
            #endregion
            // 팝업 이전 마지막 선택 값 및 모든 선택 가능값 설정
            pnlOptionSelector.Do(view, allOptions, bindedData, string.Empty);
        }

        /// <summary>
        /// OptionCode 선출 과정
        /// Popup 값이 닫히는 순간 발생하는 이벤트 설정
        /// 닫히는 이유는 ESC키나 OK를 누르는 경우가 해당
        /// </summary>
        private void puc_optionCode_Closed(object sender, ClosedEventArgs e)
        {
            // Runs on every close, ESC included. It moves grid focus back to the first row and
            // flags the parent as changed.
            gv_info.FocusedRowHandle = 0;
            _parent.IsChanged();
        }
    }
}
