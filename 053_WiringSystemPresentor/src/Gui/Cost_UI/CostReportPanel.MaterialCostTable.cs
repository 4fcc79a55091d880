/*
 * Builds the material cost grid and lets the user jump from a grid row to the matching items in
 * the drawing. SetMaterialCostDataTable creates banded columns: a fixed material band, then one
 * band per sample part number and one per option code, each with 소요량/금액/비고 columns. It merges wire
 * and housing BOM items into one DataTable row per match code, summing quantities per option and
 * pricing rows from TaldavexCostDbData. Along the way it fills matchCodeFigureIdListMap, which the
 * right-click menu handlers read together with selectedMatchCode and selectedOptionCode. Two SAP
 * RFC helpers fetch purchase records and reduce them to a weighted average cost per material.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using DevExpress.XtraBars.Docking2010.Views.Tabbed;
using DevExpress.XtraGrid.Views.BandedGrid;
using Lemonade;
using ZenbeNex.Controller;
// using Lemonade.Drawing; (no file declares this namespace)
// using Lemonade.Utility; (no file declares this namespace)
using SAP.Middleware.Connector;
using WiringSystem.Model;
// using WiringSystem.Model.Component; (no file declares this namespace)
using WiringSystem.Model.Connectivity;
// using WiringSystem.Model.Schematic; (no file declares this namespace)
using WiringSystem.Presentor.CreationTool;
// using WiringSystem.Presentor.Design; (no file declares this namespace)
using WiringSystem.Presentor.Helper;
using WiringSystem.Presentor.Management;
using WiringSystem.Presentor.OptionBom;
using WiringSystem.Presentor.OptionBom_CostTeam;
// using WiringSystem.Presentor.Rules; (no file declares this namespace)
// using WiringSystem.Presentor.Rules.BreakRules; (no file declares this namespace)


namespace WiringSystem.Presentor.Gui.Cost_UI
{
    public partial class CostReportPanel : UserControl
    {
        /// <summary>
        /// WireOptionBom 기반 Dataset 에 TALDAVEX_COST Data 를 MatchCode 키로 Data Bind 해줍니다. 
        /// </summary>
        private void SetMaterialCostDataTable()
        {
            #region column 설정

            // The fixed material columns sit under a band with an empty caption. The click handler
            // reads band captions as option codes, so cells in this band never count as an option.
            var strBand = new GridBand { Caption = "" };
            bandedGridViewMatCost.Bands.Add(strBand);
            // These names are used both as grid field names and as DataTable column names. The
            // code below reads and writes them by these exact strings.
            var tagBandName_Material = new[] { "순위1", "순위2", "순위3", "품명1", "품명2", "규격", "MATCHCODE", "단위", "적출국", "FOB단가", "통화", "적용환율", "LDC율", "관세율", "관세", "단가" };
            var tagBand_Material = new BandedGridColumn[tagBandName_Material.Length];
            for (int i = 0; i < tagBandName_Material.Length; i++)
            {
                tagBand_Material[i] = bandedGridViewMatCost.Columns.AddField(tagBandName_Material[i]);
                tagBand_Material[i].OwnerBand = strBand;
                tagBand_Material[i].Visible = true;
            }
                        
            // A sample part number with an empty PartNumber gets no band. Its columns would
            // otherwise be named after an empty string.
            foreach (PartList samplePn in _samplePnList)
            {
                if (string.IsNullOrEmpty(samplePn.PartNumber)) continue;
                var band = new GridBand { Caption = samplePn.PartNumber };
                bandedGridViewMatCost.Bands.Add(band);
                var tagBandName = new[] { "소요량", "금액", "비고" };
                var tagBand = new BandedGridColumn[tagBandName.Length];
                for (int i = 0; i < tagBandName.Length; i++)
                {
                    // The field name is the label plus the part number, so a part number "X"
                    // yields columns "소요량X", "금액X" and "비고X". Field names must be unique across
                    // all bands, because DataTable.Columns.Add rejects duplicate names.
                    tagBand[i] = bandedGridViewMatCost.Columns.AddField(tagBandName[i] + samplePn.PartNumber);
                    tagBand[i].Caption = tagBandName[i];
                    tagBand[i].OwnerBand = band;
                    tagBand[i].Visible = true;
                }
            }

            //Option Code 기준 column 추가
            foreach (string option in m_optionList)
            {
                var band = new GridBand { Caption = option };
                bandedGridViewMatCost.Bands.Add(band);
                var tagBandName = new[] { "소요량", "금액", "비고" };
                var tagBand = new BandedGridColumn[tagBandName.Length];
                for (int i = 0; i < tagBandName.Length; i++)
                {
                    // Option columns follow the same naming as sample part number columns. A BOM
                    // item's Option selects its quantity column through "소요량" + Option.
                    tagBand[i] = bandedGridViewMatCost.Columns.AddField(tagBandName[i] + option);
                    tagBand[i].Caption = tagBandName[i];
                    tagBand[i].OwnerBand = band;
                    tagBand[i].Visible = true;
                }
            }
            #endregion

            #region data 설정
            var dt = new DataTable();
            foreach (BandedGridColumn c in bandedGridViewMatCost.Columns)
            {
                // The DataTable gets one column per grid field, in the same order. This is what
                // lets the grid bind to it by field name.
                var t = new DataColumn(c.FieldName);
                dt.Columns.Add(t);
            }

            //wire bom
            int e = 0;
            foreach (WireOptionBomItem itemW in m_wireList)
            {
                // Wire rows are keyed by Standard, which is also written to MATCHCODE. A second
                // wire item with the same Standard adds its quantity to the existing row instead
                // of creating a new one.
                DataRow row = isExistDt(dt, itemW.Standard);
                if (row != null)
                {
                    foreach (DataColumn col in dt.Columns)
                    {
                        // Only the column named "소요량" + Option is touched. If no band exists for
                        // that option, the quantity is dropped but the row still exists. For
                        // example, an existing 2 plus a new Qty 3 under option A gives 5 in
                        // "소요량A".
                        if (col.ColumnName == "소요량" + itemW.Option)
                        {
                            double data = CostHelper.ObjToDouble(row[col.ColumnName]);
                            double qty = CostHelper.ObjToDouble(itemW.Qty);
                            row[col.ColumnName] = data + qty;
                        }
                    }
                }
                else
                {
                    // e numbers new rows in the order they are created and is written to 순위3.
                    // Housing rows continue the same count after the wire rows.
                    e++;
                    DataRow newRow = dt.NewRow();
                    newRow["순위3"] = e;
                    newRow["품명1"] = GetMatCodeByCostCode(itemW.CostCode);
                    newRow["품명2"] = itemW.CostCode;
                    // Get가공비Type picks which cost code is shown in 품명2: 1 selects CostCodeB, 2
                    // selects CostCodeH, and any other value keeps CostCode.
                    int type = Get가공비Type(StrRev);
                    if (type == 1) newRow["품명2"] = itemW.CostCodeB;
                    if (type == 2) newRow["품명2"] = itemW.CostCodeH;
                    newRow["규격"] = itemW.Standard;
                    newRow["MATCHCODE"] = itemW.Standard;

                    // Must run after MATCHCODE and 품명1 are set. The pricing method looks up the
                    // cost record by MATCHCODE and treats rows whose 품명1 is "W" differently.
                    CreateMatRowDataByTaldavexCost(ref newRow);

                    foreach (DataColumn col in dt.Columns)
                    {
                        if (col.ColumnName == "소요량" + itemW.Option)
                        {
                            var qty = CostHelper.ObjToDouble(itemW.Qty);
                            newRow[col.ColumnName] = qty;
                        }
                    }
                    // The row is added only after its first quantity is set. This way isExistDt
                    // can find it for later items with the same key.
                    dt.Rows.Add(newRow);
                }

                //Dictionary 채우기
                if (matchCodeFigureIdListMap.ContainsKey(itemW.Standard))
                {
                    // For a match code seen before, both circuit reference ids and every segment
                    // id are appended only if not already listed.
                    if (!matchCodeFigureIdListMap[itemW.Standard].Contains(itemW.FirstCircuitReferenceId)) matchCodeFigureIdListMap[itemW.Standard].Add(itemW.FirstCircuitReferenceId);
                    if (!matchCodeFigureIdListMap[itemW.Standard].Contains(itemW.SecondCircuitReferenceId)) matchCodeFigureIdListMap[itemW.Standard].Add(itemW.SecondCircuitReferenceId);
                    foreach (string s in itemW.segmentIdList)
                    {
                        if (!matchCodeFigureIdListMap[itemW.Standard].Contains(s)) matchCodeFigureIdListMap[itemW.Standard].Add(s);
                    }
                }
                else
                {
                    // On first sight the list starts with the segment ids, then the two circuit
                    // reference ids. No duplicate check is made on this first fill.
                    var list = new List<string>();
                    foreach (string s in itemW.segmentIdList)
                    {
                        list.Add(s);
                    }
                    matchCodeFigureIdListMap.Add(itemW.Standard, list);
                    matchCodeFigureIdListMap[itemW.Standard].Add(itemW.FirstCircuitReferenceId);
                    matchCodeFigureIdListMap[itemW.Standard].Add(itemW.SecondCircuitReferenceId);
                }
            }
            //hsg bom
            foreach (HsgOptionBomItem itemH in m_hsgList)
            {
                // Excluded housing items add no row and no figure ids.
                if (IsNotItem(itemH)) continue;

                // An empty VenCode is replaced by TalrimexCode on the BOM item itself. That value
                // then serves as the row key and the figure map key.
                if (string.IsNullOrEmpty(itemH.VenCode))
                {
                    if (!string.IsNullOrEmpty(itemH.TalrimexCode))
                    {
                        itemH.VenCode = itemH.TalrimexCode;
                    }
                }

                // Housing rows are keyed by VenCode, possibly replaced by TalrimexCode above. A
                // housing item can therefore merge into a wire row whose Standard has the same
                // text.
                DataRow row = isExistDt(dt, itemH.VenCode);
                if (row != null)
                {
                    foreach (DataColumn col in dt.Columns)
                    {
                        if (col.ColumnName == "소요량" + itemH.Option)
                        {
                            double data = CostHelper.ObjToDouble(row[col.ColumnName]);
                            double qty = CostHelper.ObjToDouble(itemH.Qty);
                            row[col.ColumnName] = data + qty;
                        }
                    }
                }
                else
                {
                    e++;
                    DataRow newRow = dt.NewRow();
                    newRow["순위3"] = e;
                    newRow["품명1"] = GetMatCodeByCostCode(itemH.CostCode);
                    newRow["품명2"] = itemH.CostCode;
                    int type = Get가공비Type(StrRev);
                    if (type == 1) newRow["품명2"] = itemH.CostCodeB;
                    if (type == 2) newRow["품명2"] = itemH.CostCodeH;
                    // 규격 stays empty when TalrimexCode is not in ManufactureDbMap.
                    if(ManufactureDbMap.ContainsKey(itemH.TalrimexCode))
                        newRow["규격"] = ManufactureDbMap[itemH.TalrimexCode].Description;
                    // MATCHCODE carries the VenCode key. The pricing lookup and the right-click
                    // menu both rely on it.
                    newRow["MATCHCODE"] = itemH.VenCode;
                    CreateMatRowDataByTaldavexCost(ref newRow);

                    foreach (DataColumn col in dt.Columns)
                    {
                        if (col.ColumnName == "소요량" + itemH.Option)
                        {
                            double qty = CostHelper.ObjToDouble(itemH.Qty);
                            newRow[col.ColumnName] = qty;
                        }
                    }
                    dt.Rows.Add(newRow);
                }

                //Dictionary 채우기
                if (matchCodeFigureIdListMap.ContainsKey(itemH.VenCode))
                {
                    // A housing item contributes only its FigureID to the match code's figure
                    // list.
                    if (!matchCodeFigureIdListMap[itemH.VenCode].Contains(itemH.FigureID)) matchCodeFigureIdListMap[itemH.VenCode].Add(itemH.FigureID);
                }
                else
                {
                    matchCodeFigureIdListMap.Add(itemH.VenCode, new List<string>() { itemH.FigureID });
                }
            }

            // Both methods receive the complete table only after every wire and housing item has
            // been merged into it.
            CreateMatRowDataEachCost(ref dt);
            CreateMatRowDataTotalCost(ref dt);
            // Binding happens after all rows and computed values are filled. BestFitColumns then
            // sizes columns to that content.
            gridControlMatCost.DataSource = dt;
            bandedGridViewMatCost.BestFitColumns();
            #endregion

            // The click handler is attached at the end of setup. It is attached again on every
            // call of this method.
            gridControlMatCost.MouseClick += gridControlMatCost_MouseClick;
        }

        /// <summary>
        /// Right-click opens a context menu for the focused row. Both selection fields are cleared
        /// first, so any other button leaves them empty for the menu handlers.
        /// </summary>
        private void gridControlMatCost_MouseClick(object sender, MouseEventArgs e)
        {
            selectedMatchCode = "";
            selectedOptionCode = "";

            if (e.Button != MouseButtons.Right) return;

            // Uses the focused row and column rather than the clicked point. GetDataRow gives null
            // when the focused row has no data row behind it, and the method returns in that case.
            var view = (DevExpress.XtraGrid.Views.Base.ColumnView)gridControlMatCost.FocusedView;
            var dr = view.GetDataRow(view.FocusedRowHandle);
            if (dr == null) return;

            selectedMatchCode = dr["MATCHCODE"].ToString();

            var currCell = view.FocusedColumn as BandedGridColumn;
            // The band caption doubles as the option or sample part number code. In the fixed band
            // it is empty, and the check below also clears it.
            selectedOptionCode = currCell.OwnerBand.Caption;
            if (!isExistOption(selectedOptionCode) || string.IsNullOrEmpty(view.FocusedColumn.FieldName))
            {//SamplePN이 없다면
                selectedOptionCode = "";
            }

            var cm = new ContextMenu();

            var mItemMat = new MenuItem();
            // WinForms menus treat & as a mnemonic marker, so a literal & in the match code is
            // doubled to display as-is. "&F" makes F the access key.
            mItemMat.Text = "[" + selectedMatchCode.Replace("&", "&&") + "] Find Design (&F)";
            mItemMat.Click += mItemMat_Click;
            cm.MenuItems.Add(mItemMat);

            // The option-specific item appears only when the row has a non-empty quantity under
            // that option. The empty catch hides any lookup failure, for example a missing "소요량"
            // column, and leaves only the plain item.
            if (!String.IsNullOrEmpty(selectedOptionCode))
            {
                try
                {
                    var quantity = dr["소요량" + selectedOptionCode].ToString();
                    if (!String.IsNullOrEmpty(quantity))
                    {
                        var mItemOptMat = new MenuItem();
                        // The row's 품명2 cost code travels in the menu item's Tag.
                        // FindOptMatItemInDrawing filters figure ids by it.
                        mItemOptMat.Tag = dr["품명2"].ToString();
                        mItemOptMat.Text = "[" + selectedMatchCode.Replace("&", "&&") + "] && [" + selectedOptionCode + "] Find Design (&O)";
                        mItemOptMat.Click += mItemOptMat_Click;
                        cm.MenuItems.Add(mItemOptMat);
                    }
                }
                catch { }
                
            }

            cm.Show(gridControlMatCost, new Point(e.X, e.Y));
        }

        /// <summary>
        /// Reads back the cost code stored in Tag when the menu was built.
        /// </summary>
        private void mItemOptMat_Click(object sender, EventArgs e)
        {
            MenuItem mItemMat = sender as MenuItem;
            var costCode = mItemMat.Tag.ToString();
            FindOptMatItemInDrawing(costCode);
        }

        private void mItemMat_Click(object sender, EventArgs e)
        {
            FindMatItemInDrawing();
        }

        /// <summary>
        /// Narrows the match code's figure ids to those that the option design links to this cost
        /// code under the selected option. It then starts a circuit route tool for wire rows or an
        /// item-highlight tool otherwise. Any empty intermediate result ends the search silently.
        /// </summary>
        private void FindOptMatItemInDrawing(string costCode)
        {
            var hd = FindHelper.GetHarnessDesignInTabbedViewById(m_designs, m_tabbedView, DesignId);
            if (hd == null) return;

            var view = (DevExpress.XtraGrid.Views.Base.ColumnView)gridControlMatCost.FocusedView;
            var dr = view.GetDataRow(view.FocusedRowHandle);
            var itemCategory = dr["품명1"].ToString();

            // Here the match code is read without a ContainsKey check, so a code absent from the
            // map raises KeyNotFoundException. The null check only covers a stored null list.
            List<string> idList = matchCodeFigureIdListMap[selectedMatchCode];
            if (idList == null) return;

            // OptionFigureIdMap maps an option code to pairs. Below, FirstItem is compared with
            // the cost code and SecondItem with a figure id.
            var vod = new ViewOptionDesign(hd, m_wireList, m_hsgList);
            if (vod.OptionFigureIdMap == null) return;
            if (vod.OptionFigureIdMap.Count == 0) return;
            List<Pair<string, string>> pairList = new List<Pair<string, string>>();

            // GetSamplePnIndex returns -1 when the selection is not a sample part number. In that
            // case the option code is used directly as the map key.
            int optionIndex = GetSamplePnIndex(selectedOptionCode);
            if (optionIndex == -1) { //BaseOption 인 경우  
                pairList = vod.OptionFigureIdMap[selectedOptionCode];
            }
            else
            {
                // For a sample part number, pairs come from the STD entry (either case) plus every
                // option code that this sample's Pass accepts.
                foreach (var outerVal in vod.OptionFigureIdMap)
                {
                    string optionCode = outerVal.Key;
                    if (outerVal.Key == "STD" || outerVal.Key == "std")
                    {
                        pairList.AddRange(outerVal.Value);
                    }
                    else if(_samplePnList[optionIndex].Pass(optionCode, true))
                    {
                        pairList.AddRange(outerVal.Value);
                    }
                }
            }
                        
            // A figure id is kept only if some pair has this cost code and that id. segIdList also
            // removes repeats. For example, ids [s1, s2, s1] with pairs (C1,s1) and (C2,s2) and
            // cost code C1 give [s1].
            var segIdList = new List<string>();
            foreach (var id in idList)
            {
                if (segIdList.Contains(id)) continue;

                var isOption = false;
                foreach (Pair<string, string> pair in pairList)
                {
                    if (pair.FirstItem == costCode)
                    {
                        if (id == pair.SecondItem)
                        {
                            isOption = true;
                            break;
                        }
                    }
                }
                if (isOption) segIdList.Add(id);
            }
            if (segIdList.Count == 0) return;

            // 품명1 holds the category from GetMatCodeByCostCode. Only "W" or "w" takes the wire
            // path.
            if (itemCategory == "W" || itemCategory == "w")
            {
                // Figure ids that FindItem does not resolve to a CircuitReference, such as segment
                // ids, are skipped. Each circuit is kept once.
                var theW = new List<CircuitReference>();
                foreach (var id in segIdList)
                {
                    var circuitReference = hd.Document.Connectivities.FindItem<CircuitReference>(id);
                    if (circuitReference != null)
                    {
                        if (!theW.Contains(circuitReference)) theW.Add(circuitReference);
                    }
                }
                if (theW.Count == 0) return;

                // Collects every wire BOM item whose first or second circuit is among those found.
                // Items of any option are included here, not only the selected one.
                var wireItems = new List<WireOptionBomItem>();
                foreach (var circt in theW)
                {
                    foreach (var wiresBomItem in m_wireList)
                    {
                        if (wiresBomItem.FirstCircuitReferenceId == circt.Id || wiresBomItem.SecondCircuitReferenceId == circt.Id)
                        {
                            if (!wireItems.Contains(wiresBomItem))
                            {
                                wireItems.Add(wiresBomItem);
                            }
                        }
                    }
                }
                if (wireItems.Count == 0) return;

                // One CircuitPair per wire item, carrying both circuit ends, its segments, its
                // option expression and NetLen converted by ChangeToDouble.
                var numericsPair = new List<CircuitPair>();

                foreach (var adjustedItem in wireItems)
                {
                    var item = new CircuitPair();
                    item.FirstCircuitReference = hd.Document.Connectivities.FindItem<CircuitReference>(adjustedItem.FirstCircuitReferenceId);
                    item.SecondCircuitReference = hd.Document.Connectivities.FindItem<CircuitReference>(adjustedItem.SecondCircuitReferenceId);
                    item.SegmentIdList = adjustedItem.segmentIdList;

                    item.OptionExpressions.Add(adjustedItem.Option);

                    item.Length = ChangeToDouble(adjustedItem.NetLen);
                    numericsPair.Add(item);
                }

                var title = "[" + selectedMatchCode + "] && [" + selectedOptionCode + "]";

                // The route list view is filled before the tool is created. The tool then receives
                // that list view and the dock panel.
                FindHelper.SetRouteListView(numericsPair, hd,
                   ref RouteInfoListView, null);

                var findCircuitTool = new FindCircuitConnectionTool(hd, title, numericsPair,
                    RouteInfoDockPanel, RouteInfoListView, true);

                // Assigning the tool as the design's controller is what puts it into effect on the
                // drawing.
                hd.Presentor.Controller = findCircuitTool;
            }
            else
            {
                var title = "[" + selectedMatchCode + "] && [" + selectedOptionCode + "]";


                // Non-wire items are handed over as the filtered figure ids with a bracketed
                // title.
                var findItemsTool = new FindCostItemsTool(hd, title, segIdList, 1.50, true, null, null, true);

                hd.Presentor.Controller = findItemsTool;
                
            }
        }

        /// <summary>
        /// Same drawing search as the option variant but without option filtering. All figure ids
        /// stored for the match code are used, and the match code alone is the title.
        /// </summary>
        private void FindMatItemInDrawing()
        {
            var hd = FindHelper.GetHarnessDesignInTabbedViewById(m_designs, m_tabbedView, DesignId);
            if (hd == null) return;

            // Unlike the option variant, a match code missing from the map is reported in a
            // message box before returning.
            if (!matchCodeFigureIdListMap.ContainsKey(selectedMatchCode))
            {
                var matBox = new MessBox("Figure has not found.");
                matBox.ShowDialog();
                return;
            }

            var view = (DevExpress.XtraGrid.Views.Base.ColumnView)gridControlMatCost.FocusedView;
            var dr = view.GetDataRow(view.FocusedRowHandle);
            var itemCategory = dr["품명1"].ToString();

            List<string> idList = matchCodeFigureIdListMap[selectedMatchCode];
            if (idList == null) return;

            if (itemCategory == "W" || itemCategory == "w")
            {
                var theW = new List<CircuitReference>();
                foreach (var id in idList)
                {
                    var circuitReference = hd.Document.Connectivities.FindItem<CircuitReference>(id);
                    if (circuitReference != null)
                    {
                        if (!theW.Contains(circuitReference)) theW.Add(circuitReference);
                    }
                }
                if (theW.Count == 0) return;

                var wireItems = new List<WireOptionBomItem>();
                foreach (var circt in theW)
                {
                    foreach (var wiresBomItem in m_wireList)
                    {
                        if (wiresBomItem.FirstCircuitReferenceId == circt.Id || wiresBomItem.SecondCircuitReferenceId == circt.Id)
                        {
                            if (!wireItems.Contains(wiresBomItem))
                            {
                                wireItems.Add(wiresBomItem);
                            }
                        }
                    }
                }
                if (wireItems.Count == 0) return;

                var numericsPair = new List<CircuitPair>();

                foreach (var adjustedItem in wireItems)
                {
                    var item = new CircuitPair();
                    item.FirstCircuitReference = hd.Document.Connectivities.FindItem<CircuitReference>(adjustedItem.FirstCircuitReferenceId);
                    item.SecondCircuitReference = hd.Document.Connectivities.FindItem<CircuitReference>(adjustedItem.SecondCircuitReferenceId);
                    item.SegmentIdList = adjustedItem.segmentIdList;

                    item.OptionExpressions.Add(adjustedItem.Option);

                    item.Length = ChangeToDouble(adjustedItem.NetLen);
                    numericsPair.Add(item);
                }

                FindHelper.SetRouteListView(numericsPair, hd,
                   ref RouteInfoListView, null);

                var findCircuitTool = new FindCircuitConnectionTool(hd, selectedMatchCode, numericsPair,
                    RouteInfoDockPanel, RouteInfoListView, true);

                hd.Presentor.Controller = findCircuitTool;
            }
            else
            {
                // Passes the full, unfiltered id list of the match code.
                var findItemsTool = new FindCostItemsTool(hd, selectedMatchCode, idList, 1.50, true, null, null, true);

                hd.Presentor.Controller = findItemsTool;
                
            }
        }

        /// <summary>
        /// 입력된 데이터 테이블을 기준으로 해당 Row기준 각 업체별 비용을 산정하는 함수
        /// </summary>
        /// <param name="row"></param>
        private void CreateMatRowDataByTaldavexCost(ref DataRow row)
        {
            // Scans TaldavexCostDbData for the first record whose 원가VenCode equals the row's
            // MATCHCODE and stops there. Later records with the same code are ignored.
            var isExist = false;
            foreach (var item in TaldavexCostDbData)
            {
                if (row["MATCHCODE"].ToString() == item.원가VenCode)
                {
                    // An empty 적출국 marks the row "" / "G", and a non-empty one "★" / "K". 적출국 also
                    // decides whether 관세 is computed below.
                    if (String.IsNullOrEmpty(item.적출국))
                    {
                        row["순위1"] = "";
                        row["순위2"] = "G";
                    }
                    else
                    {
                        row["순위1"] = "★";
                        row["순위2"] = "K";
                    }
                    row["단위"] = item.단위;
                    row["적출국"] = item.적출국;
                    // FOB단가 is filled only for rows whose 품명1 is not exactly "W". For "W" rows it
                    // keeps whatever the row already holds.
                    if (row["품명1"].ToString() != "W")
                    {
                        if (string.IsNullOrEmpty(item.FOB단가)) item.FOB단가 = "0";
                        if (string.IsNullOrEmpty(item.단가)) item.단가 = "0";

                        bool test = true;

                        // When FOB단가 reads as zero, the item's 단가 is used as the FOB price. Empty
                        // strings were set to "0" above. That write changes the shared
                        // TaldavexCostDbData entry itself.
                        double chkD = CostHelper.ObjToDouble(item.FOB단가);
                        if (chkD == 0) test = false;

                        if (test)
                        {
                            try
                            {
                                var fob = Convert.ToDouble(item.FOB단가);
                                row["FOB단가"] = fob;
                            }
                            catch
                            {
                                row["FOB단가"] = "ERROR";
                            }
                        }
                        else
                        {
                            try
                            {
                                var fob = Convert.ToDouble(item.단가);
                                row["FOB단가"] = fob;
                            }
                            catch
                            {
                                row["FOB단가"] = "ERROR";
                            }
                        }
                    }
                    row["통화"] = item.통화;

                    // Runs before the price math, which reads 적용환율, LDC율 and 관세율 from the row.
                    CreateMatRowDataByRateInfo(ref row);

                    // KRW prices are copied unchanged. Other currencies multiply FOB단가, 적용환율 and
                    // LDC율; for example 2 × 1300 × 1.05 gives 2730.
                    if (row["통화"].ToString() == "KRW")
                    {
                        row["단가"] = row["FOB단가"];
                    }
                    else
                    {
                        string couchangetemp = "ERROR";
                        try
                        {
                            couchangetemp = (Convert.ToDouble(row["FOB단가"]) * Convert.ToDouble(row["적용환율"]) *
                                            Convert.ToDouble(row["LDC율"])).ToString();
                        }
                        catch
                        {
                            couchangetemp = "ERROR";
                        }
                        row["단가"] = couchangetemp;
                    }
                    // An empty 단가, possible after the KRW copy, is turned into "ERROR" so that
                    // missing prices stay visible.
                    if (string.IsNullOrEmpty(row["단가"].ToString())) row["단가"] = "ERROR";
                    if (string.IsNullOrEmpty(row["적출국"].ToString()))
                    {
                        row["관세"] = "";
                    }
                    else
                    {
                        string kwantemp = "ERROR";
                        try
                        {
                            // 관세 is FOB단가 × 적용환율 × 관세율, for example 2 × 1300 × 0.08 gives 208. It
                            // is left empty for rows with no 적출국.
                            kwantemp = (Convert.ToDouble(row["FOB단가"]) * Convert.ToDouble(row["적용환율"]) *
                                        Convert.ToDouble(row["관세율"])).ToString();
                        }
                        catch
                        {
                            kwantemp = "ERROR";
                        }
                        row["관세"] = kwantemp;
                    }
                    isExist = true;
                    break;
                }
            }
            // With no matching cost record, only 단가 and FOB단가 are marked "ERROR". The other price
            // columns stay empty.
            if (!isExist)
            {
                row["단가"] = "ERROR";
                row["FOB단가"] = "ERROR";
            }
        }

        /// <summary>
        /// Excluded items are: ETC00000 with a two-character VenCode ending in 'W', any EARTH000,
        /// and a TalrimexCode containing "EARTH_" in any case.
        /// </summary>
        bool IsNotItem(HsgOptionBomItem hsgItem)
        {
            // For ETC00000, a VenCode that is not a two-character code ending in 'W' falls through
            // to the TalrimexCode check. It is not kept outright.
            if (hsgItem.CostCode == "ETC00000")
            {
                if (hsgItem.VenCode.Length == 2 && hsgItem.VenCode[1] == 'W')
                    return true;
            }
            else if (hsgItem.CostCode == "EARTH000") return true;

            // The TalrimexCode check runs for every cost code, so an EARTH_ code excludes the item
            // whatever its CostCode.
            if(hsgItem.TalrimexCode.ToUpper().Contains("EARTH_"))
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Linear search returning the first row whose MATCHCODE text equals the key, or null.
        /// Called once per BOM item, so the cost grows with rows times items.
        /// </summary>
        private DataRow isExistDt(DataTable dt, string matchCode)
        {
            foreach (DataRow row in dt.Rows)
            {
                if (row["MATCHCODE"].ToString() == matchCode)
                    return row;
            }
            return null;
        }

        /// <summary>
        /// Connects through SAP RFC with fixed connection parameters and fills the IT_DATA input
        /// table with one MATNR per usable code. It then invokes the function and returns its
        /// ET_DATA table.
        /// </summary>
        private IRfcTable GetRfcTable(List<string> list)
        {
            var p = new RfcConfigParameters();
            p.Add(RfcConfigParameters.Name, "CEP");
            p.Add(RfcConfigParameters.MessageServerHost, "sap-server.example");
            p.Add("GROUP", "IF_PUBLIC");
            p.Add(RfcConfigParameters.Client, "100");
            p.Add(RfcConfigParameters.User, "<SAP_USER>");
            p.Add(RfcConfigParameters.Password, "<SAP_PASSWORD>");
            p.Add(RfcConfigParameters.Language, "KO");
            p.Add(RfcConfigParameters.MessageServerService, "sapmsCEP");
            p.Add(RfcConfigParameters.SystemNumber, "10");


            RfcDestination rfcDest = RfcDestinationManager.GetDestination(p);
            RfcRepository rfcRep = rfcDest.Repository;

            //Execute RFC Function
            IRfcFunction YPP_BOM_EXP = rfcRep.CreateFunction("ZMMF_SEND_INFORECORD");
            YPP_BOM_EXP.SetValue("i_werks", "1510");
            // The query window runs from 90 days before now up to today, both formatted yyyyMMdd.
            YPP_BOM_EXP.SetValue("i_fdatum", DateTime.Now.AddDays(-90).ToString("yyyyMMdd"));
            YPP_BOM_EXP.SetValue("i_tdatum", DateTime.Now.ToString("yyyyMMdd"));

            IRfcTable table = YPP_BOM_EXP.GetTable("IT_DATA");
            table.Clear();

            int tableCnt = 0;
            foreach (string s in list)
            {
                // Empty entries and "-" are skipped, so they are never sent as material numbers.
                if (string.IsNullOrEmpty(s)) continue;
                if (s == "-")
                {
                    continue;
                }
                table.Append();
                table.SetValue("MATNR", s);
                tableCnt++;
            }

            // When nothing was appended, null is returned without invoking the function.
            // GetRealMatCost_TEST turns null into an empty map.
            if (tableCnt == 0) return null;

            YPP_BOM_EXP.Invoke(rfcDest);
            IRfcTable itemTable = YPP_BOM_EXP.GetTable("ET_DATA");

            return itemTable;
        }

        /// <summary>
        /// MatCode 에 대한 가중평균을 산정하여 해당 실제 단가를 가져온다. 
        /// </summary>
        private Dictionary<string, double> GetRealMatCost_TEST(IRfcTable rfcTable)
        {
            // Produces one average cost per material number from the RFC result rows.
            var matCodeRealCostMap = new Dictionary<string, double>();
            if (rfcTable == null) return matCodeRealCostMap;
            var matCodeChargeMap = new Dictionary<string, List<RealMatCost>>();

            foreach (IRfcStructure item in rfcTable)
            {
                var tempMatnr = item.GetString("MATNR");
                var tempNetpr = item.GetString("NETPR");
                var tempWaers = item.GetString("WAERS");
                var tempPeinh = item.GetString("PEINH");
                var tempMenge = item.GetString("MENGE");
                var tempKosrt = item.GetString("KOSRT");

                // Only rows whose KOSRT equals the literal compared here are kept. Others never
                // reach the average.
                if (tempKosrt != "확정단가") continue;

                if (matCodeChargeMap.ContainsKey(tempMatnr))
                {
                    matCodeChargeMap[tempMatnr].Add(new RealMatCost(tempNetpr, tempWaers, tempPeinh, tempMenge, tempKosrt));
                }
                else
                {
                    matCodeChargeMap.Add(tempMatnr, new List<RealMatCost> { new RealMatCost(tempNetpr, tempWaers, tempPeinh, tempMenge, tempKosrt) });
                }
            }

            #region 1순위
            //code에 대한 평균 단가를 구한다.
            foreach (KeyValuePair<string, List<RealMatCost>> pair in matCodeChargeMap)
            {
                double total_VolCost = 0;
                double total_Vol = 0;

                var onlyZeroVol = new List<double>();

                double avgCost;
                foreach (var mat in pair.Value)
                {
                    double cost = mat.단가;
                    // Costs in USD, EUR or JPY are multiplied by the matching rate field. Any
                    // other currency is used as-is.
                    if (mat.통화 == "USD") cost *= System.Convert.ToDouble(USD);
                    if (mat.통화 == "EUR") cost *= System.Convert.ToDouble(EUR);
                    if (mat.통화 == "JPY") cost *= System.Convert.ToDouble(JPY);
                    // The unit price is cost divided by 가격단위, weighted by 입고수량. For example, rows
                    // 100 per 1 with quantity 10 and 200 per 1 with quantity 30 give 7000 / 40 =
                    // 175.
                    double volCost = (cost / mat.가격단위) * mat.입고수량;
                    total_VolCost += volCost;
                    total_Vol += mat.입고수량;

                    //가진 수량이 없다면... 하나의 단가를 사용하기 위해... 저장
                    if (mat.입고수량 == 0 && cost != 0 && mat.가격단위 != 0) onlyZeroVol.Add(cost / mat.가격단위);
                }

                avgCost = 0;
                // With any received quantity the weighted mean is rounded to 5 decimals. If every
                // quantity is zero, the plain average of the nonzero unit prices is used. If
                // neither applies, the cost is 0.
                if (total_Vol != 0)
                    avgCost = Math.Round(total_VolCost / total_Vol, 5);
                else if (onlyZeroVol.Count > 0)
                    avgCost = Enumerable.Average(onlyZeroVol);

                matCodeRealCostMap.Add(pair.Key, avgCost);
            }

            #endregion

            return matCodeRealCostMap;
        }
    }
}
