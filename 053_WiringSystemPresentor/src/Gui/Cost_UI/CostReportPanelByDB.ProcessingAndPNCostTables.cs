/*
 * Builds and drives two banded cost grids on this panel: a processing-cost grid with a band of
 * fixed process columns followed by a three-column band for each sample part number and each
 * option, and a part-number cost grid with fixed cost bands and one flag column per option.
 * Right-clicking either grid stores the focused row's code and, when the focused column belongs to
 * a known option, the option code in shared fields, then shows a context menu built from them.
 * Menu clicks on the processing grid run FindProItemInDrawing or FindOptProItemInDrawing. These
 * read those fields together with proCodeFigureIdListMap, narrow the figure ids to the selection,
 * and install a find tool as the open design's controller. Any mouse click on a grid clears the
 * selection fields first. The grids react to clicks only after their Set… method has run, because
 * that method attaches the MouseClick handler.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraGrid.Views.BandedGrid;
// using WiringSystem.Presentor.UnConnectedNodes; (no file declares this namespace)
// using WiringSystem.Presentor.Derivatives.Transformations; (no file declares this namespace)
using WiringSystem.Presentor.CreationTool;
using Lemonade;
using ZenbeNex.Controller;
// using ZenbeNex.Presentor; (no file declares this namespace)
using WiringSystem.Model;
using WiringSystem.Model.Connectivity;
// using WiringSystem.Model.Geometryes; (no file declares this namespace)
// using WiringSystem.Presentor.Persistence; (no file declares this namespace)
using WiringSystem.Presentor;
using WiringSystem.Presentor.Helper;
using DevExpress.XtraBars.Ribbon.ViewInfo;
// using ZenbeNex.Presentor.Layer; (no file declares this namespace)
using DevExpress.XtraBars.Docking;
// using WiringSystem.Presentor.encore; (no file declares this namespace)
using MongoDB.Driver;
// using WiringSystem.Presentor.Helper.Query; (no file declares this namespace)
// using WiringSystem.Presentor.Helper.Config; (no file declares this namespace)
// using WCFCollection.Concrete; (no file declares this namespace)
// using Lemonade.Utility; (no file declares this namespace)
using WiringSystem.Presentor.OptionBom;
using WiringSystem.Presentor.OptionBom_CostTeam;
using WiringSystem.Presentor.OptionBom_CostTeam.Model;
// using WiringSystem.Presentor.OptionBom_CostTeam.ViewModel; (no file declares this namespace)
using WiringSystem.Presentor.Management;
// using AppResource; (no file declares this namespace)
using DevExpress.XtraLayout;
// using BomLib.Model; (no file declares this namespace)
using DevExpress.XtraLayout.Customization;
using DevExpress.XtraGrid.Columns;

namespace WiringSystem.Presentor.Gui.Cost_UI
{
    public partial class CostReportPanelByDB : UserControl
    {
        /// <summary>
        /// Adds the processing-cost grid's columns and binds its data. Field names built here are
        /// the keys the click handler and find methods later read from rows, so they must match
        /// column names of m_proCostDt for cells to show values and for those lookups to succeed.
        /// </summary>
        private void SetProcessingCostDataTable()
        {
            // The first band has an empty caption and groups the fixed per-process columns; 코드,
            // 공정명 and 단위 among them are read back by name in gridControlProCost_MouseClick and the
            // find methods.
            DevExpress.XtraGrid.Views.BandedGrid.GridBand gb0 = new DevExpress.XtraGrid.Views.BandedGrid.GridBand();
            gb0.Caption = "";
            String[] fieldNameList0 = { "코드", "공정명", "단위", "준비시간(초)", "NET C/T", "경비율(%)", "기계경비", "컨베이어적용"};
            int cnt0 = fieldNameList0.Length;
            DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn[] bandedGridColumnPN = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn[cnt0];
            for (int i = 0; i < cnt0; ++i)
            {
                // AddField creates the column in the view with the string as its field name, and
                // OwnerBand places it under gb0.
                bandedGridColumnPN[i] = this.bandedGridViewProCost.Columns.AddField(fieldNameList0[i]);
                bandedGridColumnPN[i].OwnerBand = gb0;
                bandedGridColumnPN[i].Visible = true;
            }
            //Model P/N 별
            foreach (PartList pn in _samplePnList)
            {
                // Null entries and parts without a part number are skipped, since the part number
                // becomes both the band caption and the suffix that keeps field names distinct.
                if (pn == null)
                    continue;
                else if (string.IsNullOrEmpty(pn.PartNumber))
                    continue;

                DevExpress.XtraGrid.Views.BandedGrid.GridBand gb = new DevExpress.XtraGrid.Views.BandedGrid.GridBand();
                gb.Caption = pn.PartNumber;

                // Every part gets the same three labels; the field name appends the part number so
                // columns of different parts do not collide, while Caption keeps the header short.
                // For part number P1 the fields become 공정수P1, 노무비P1 and 경비P1 under a band
                // captioned P1.
                String[] fieldNameList = { "공정수", "노무비", "경비" };
                int cnt = fieldNameList.Length;
                DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn[] bandedGridColumn = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn[cnt];
                for (int i = 0; i < cnt; ++i)
                {
                    bandedGridColumn[i] = this.bandedGridViewProCost.Columns.AddField(fieldNameList[i] + pn.PartNumber);
                    bandedGridColumn[i].Caption = fieldNameList[i];
                    bandedGridColumn[i].OwnerBand = gb;
                    bandedGridColumn[i].Visible = true;
                }
            }

            // Options get bands built the same way as part numbers, so the band caption is the
            // option string and its fields are the labels suffixed with it; the right-click
            // handler relies on that pairing to rebuild 공정수 plus the band caption as a field name.
            foreach (string option in m_optionList)
            {
                DevExpress.XtraGrid.Views.BandedGrid.GridBand gb = new DevExpress.XtraGrid.Views.BandedGrid.GridBand();
                gb.Caption = option;

                String[] fieldNameList = { "공정수", "노무비", "경비" };
                int cnt = fieldNameList.Length;
                DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn[] bandedGridColumn = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn[cnt];
                for (int i = 0; i < cnt; ++i)
                {
                    bandedGridColumn[i] = this.bandedGridViewProCost.Columns.AddField(fieldNameList[i] + option);
                    bandedGridColumn[i].Caption = fieldNameList[i];
                    bandedGridColumn[i].OwnerBand = gb;
                    bandedGridColumn[i].Visible = true;
                }
            }

            // newDt gets one untyped column per field name in the view, covering the fixed,
            // per-part and per-option columns in the order they were added.
            DataTable newDt = new DataTable();
            foreach (BandedGridColumn column in bandedGridViewProCost.Columns)
            {
                DataColumn newDtColumn = new DataColumn(column.FieldName);
                newDt.Columns.Add(newDtColumn);
            }

            // The grid is bound to newDt and then to m_proCostDt; the second assignment is the
            // source the rows come from, and BestFitColumns sizes the columns to the data it
            // holds.
            this.gridControlProCost.DataSource = newDt;
            this.gridControlProCost.DataSource = m_proCostDt;
            bandedGridViewProCost.BestFitColumns();
            // Attaching the handler here ties right-click support to this setup step.
            gridControlProCost.MouseClick += gridControlProCost_MouseClick;
        }

        /// <summary>
        /// Clears the shared selection on any mouse button, then on a right-click fills
        /// selectedProCode from the focused row and selectedOptionCode from the focused column's
        /// band, and shows a menu whose items call the two find methods that read those fields.
        /// </summary>
        private void gridControlProCost_MouseClick(object sender, MouseEventArgs e)
        {
            selectedProCode = "";
            selectedOptionCode = "";

            if (e.Button == MouseButtons.Right)
            {
                DevExpress.XtraGrid.Views.Base.ColumnView view = (DevExpress.XtraGrid.Views.Base.ColumnView)gridControlProCost.FocusedView;
                // The row and column come from the view's focus rather than from hit-testing e.X
                // and e.Y; when GetDataRow yields no row the handler returns without a menu.
                DataRow currentRow = view.GetDataRow(view.FocusedRowHandle);

                if (currentRow == null)
                    return;

                selectedProCode = currentRow["코드"].ToString();

                // A row with an empty 코드 gives no menu, and selectedOptionCode stays empty.
                if (string.IsNullOrEmpty(selectedProCode))
                    return;

                BandedGridColumn gridCol = view.FocusedColumn as BandedGridColumn;
                // The band caption names the part number or option the column sits under; it is
                // kept only when isExistOption accepts it and the focused column has a field name,
                // otherwise it is cleared so only the process item is offered. Columns in the
                // fixed first band have an empty band caption.
                selectedOptionCode = gridCol.OwnerBand.Caption;
                if (!isExistOption(selectedOptionCode) || string.IsNullOrEmpty(view.FocusedColumn.FieldName))
                {
                    selectedOptionCode = "";
                }

                ContextMenu m = new ContextMenu();

                MenuItem mIItm = new MenuItem();
                // Doubling ampersands keeps WinForms from treating an & in the process name as a
                // mnemonic marker, while (&F) makes F the item's access key.
                mIItm.Text = "[" + currentRow["공정명"].ToString().Replace("&", "&&") + "] Find Design (&F)";
                mIItm.Click += new EventHandler(mItemPro_Click);
                m.MenuItems.Add(mIItm);

                if (!string.IsNullOrEmpty(selectedOptionCode))
                {
                    // The row is probed for the 공정수 column of the chosen band, e.g. option A gives
                    // field 공정수A. The DataRow indexer throws when m_proCostDt has no such column,
                    // and the empty catch then leaves the menu with only the process item; an
                    // empty count also leaves the option item out.
                    try
                    {
                        string proCount = currentRow["공정수" + selectedOptionCode].ToString();
                        if (!string.IsNullOrEmpty(proCount))
                        {
                            MenuItem mIOpt = new MenuItem();
                            // The literal && in the text displays as a single ampersand between
                            // the process name and the option.
                            mIOpt.Text = "[" + currentRow["공정명"].ToString().Replace("&", "&&") + "] && [" + selectedOptionCode + "] Find Design (&O)";
                            mIOpt.Click += new EventHandler(mItemOptPro_Click);
                            m.MenuItems.Add(mIOpt);
                        }
                    }
                    catch
                    {
                    }
                }
                // The menu opens at the click point in grid coordinates, while its actions work on
                // the focused row and the stored codes.
                m.Show(this.gridControlProCost, new Point(e.X, e.Y));
            }
        }

        /// <summary>
        /// Menu handlers only forward to the find methods; they carry no selection of their own and
        /// depend on the fields set by the right-click.
        /// </summary>
        private void mItemOptPro_Click(Object sender, EventArgs e)
        {
            FindOptProItemInDrawing();
        }

        private void mItemPro_Click(Object sender, EventArgs e)
        {
            FindProItemInDrawing();
        }

        /// <summary>
        /// Highlights in the open design the figures of the selected process that also belong to
        /// the selected band's option or sample part. It intersects the process's figure ids from
        /// proCodeFigureIdListMap with the option figure pairs from ViewOptionDesign. It then
        /// either builds circuit pairs for route display when the row's unit is 회로수, or hands the
        /// ids to FindCostItemsTool.
        /// </summary>
        private void FindOptProItemInDrawing()
        {
            // When no design with DesignId is open in the tabbed view there is nothing to search,
            // so it returns silently.
            IHarnessDesign harDesign = FindHelper.GetHarnessDesignInTabbedViewById(m_designs, m_tabbedView, this.DesignId);
            if (harDesign == null)
                return;

            DevExpress.XtraGrid.Views.Base.ColumnView gridView = (DevExpress.XtraGrid.Views.Base.ColumnView)this.gridControlProCost.FocusedView;
            // Row values used below come from the row focused at click time, while the process
            // code comes from selectedProCode stored at right-click.
            DataRow row = gridView.GetDataRow(gridView.FocusedRowHandle);
            string unitName = row["단위"].ToString();
            // An unknown process code is reported to the user; a key mapped to null ends without a
            // message.
            if (!proCodeFigureIdListMap.ContainsKey(selectedProCode))
            {
                MessBox msg = new MessBox("Figure has not found.");
                msg.ShowDialog();
                return;
            }
            List<string> ConnectedFigureIdList = proCodeFigureIdListMap[selectedProCode];
            if (ConnectedFigureIdList == null)
                return;

            // ViewOptionDesign supplies OptionFigureIdMap, keyed by option string. Each pair's
            // first item is matched against the process item name and its second item against
            // figure ids. A null or empty map ends the search.
            ViewOptionDesign viewOption = new ViewOptionDesign(harDesign, m_wireList, m_hsgList);
            if (viewOption.OptionFigureIdMap == null)
                return;
            if (viewOption.OptionFigureIdMap.Count == 0)
                return;
            List<Pair<string, string>> OptionDicList = new List<Pair<string, string>>();
                        
            // A result of -1 from GetSamplePnIndex means the band is not one of the sample parts,
            // so the pairs of that single option are used. Otherwise the pairs of every key the
            // sample part passes are merged, with STD or std keys always included.
            int pnIndex = GetSamplePnIndex(selectedOptionCode);
            if (pnIndex == -1)
            {
                OptionDicList = viewOption.OptionFigureIdMap[selectedOptionCode];
            }
            else
            {
                foreach (KeyValuePair<string, List<Pair<string, string>>> kv in viewOption.OptionFigureIdMap)
                {
                    string optStr = kv.Key;

                    if(kv.Key == "STD" || kv.Key == "std")
                    {
                        OptionDicList.AddRange(kv.Value);
                        continue;
                    }
                    // Pass is called with the option key and true; a key it accepts contributes
                    // all of its pairs.
                    if (_samplePnList[pnIndex].Pass(optStr, true))
                    {
                        OptionDicList.AddRange(kv.Value);
                    }
                } 
            }

            // op becomes the 품명 of the cost item whose 코드 matches the row, taken from the
            // ProcessingCost entry whose 차수 equals StrRev; only the first matching entry and item
            // are used. It stays empty when the row has no code or nothing matches.
            string op = "";
            string prCode = row["코드"].ToString();
            if (!string.IsNullOrEmpty(prCode))
            {
                List<ProcessingCostItem> itemList = new List<ProcessingCostItem>();
                foreach (ProcessingCost item in ProcessingCostList)
                {
                    if (item.차수 == StrRev)
                    {
                        itemList = item.데이타;
                        break;
                    }
                }

                foreach (ProcessingCostItem item in itemList)
                {
                    if (item.코드 == prCode)
                    {
                        op = item.품명;
                        break;
                    }
                }
            }

            // Keeps each process figure id once, in its original order, when some option pair has
            // it as SecondItem; when op is set, the pair's FirstItem must also be a substring of
            // op. E.g. with op ABC, pair (B, F1) keeps F1 but (D, F1) does not.
            List<string> items = new List<string>();
            foreach (var itm in ConnectedFigureIdList)
            {
                if (items.Contains(itm))
                    continue;
                bool found = false;
                foreach (var itm2 in OptionDicList)
                {
                    if (!string.IsNullOrEmpty(op))//옵션과 공정으로 찾기
                    {
                        if (itm == itm2.SecondItem && op.Contains(itm2.FirstItem))
                        {
                            found = true;
                            break;
                        }
                    }
                    else //공정으로 찾기
                    {
                        if (itm == itm2.SecondItem)
                        {
                            found = true;
                            break;
                        }
                    }
                }
                if (found)
                    items.Add(itm);
            }
            // No overlap between the process and the option means there is nothing to show.
            if (items.Count == 0)
                return;

            // For circuit-count units the ids are treated as circuit references and expanded to
            // the wires attached at either end, so the route view can show each wire with its
            // segments and length.
            if (unitName == "회로수")
            {
                List<CircuitReference> circuitRefLst = new List<CircuitReference>();
                foreach (string id in items)
                {
                    // Ids that do not resolve to a CircuitReference in the document are dropped,
                    // and duplicates are filtered by Contains.
                    CircuitReference circuitRef = harDesign.Document.Connectivities.FindItem<CircuitReference>(id);
                    if (circuitRef != null)
                    {
                        if (!circuitRefLst.Contains(circuitRef)) circuitRefLst.Add(circuitRef);
                    }
                }

                if (circuitRefLst.Count == 0)
                    return;

                // A wire is kept when either end matches a selected circuit, and it is added once
                // even if both ends match.
                List<WireOptionBomItem> wireItemLst = new List<WireOptionBomItem>();
                foreach (CircuitReference circuit in circuitRefLst)
                {
                    foreach (WireOptionBomItem wItem in m_wireList)
                    {
                        if (wItem.FirstCircuitReferenceId == circuit.Id || wItem.SecondCircuitReferenceId == circuit.Id)
                        {
                            if (!wireItemLst.Contains(wItem)) {
                                wireItemLst.Add(wItem);
                            }
                        }
                    }
                }

                if (wireItemLst.Count == 0)
                    return;

                List<CircuitPair> cPairLst = new List<CircuitPair>();
                foreach (WireOptionBomItem item in wireItemLst)
                {
                    // Each pair resolves both end references again by id, copies the wire's
                    // segment ids and option expression, and converts NetLen to a double through
                    // ChangeToDouble.
                    CircuitPair cp = new CircuitPair();
                    cp.FirstCircuitReference = harDesign.Document.Connectivities.FindItem<CircuitReference>(item.FirstCircuitReferenceId);
                    cp.SecondCircuitReference = harDesign.Document.Connectivities.FindItem<CircuitReference>(item.SecondCircuitReferenceId);
                    cp.SegmentIdList = item.segmentIdList;
                    cp.OptionExpressions.Add(item.Option);
                    cp.Length = ChangeToDouble(item.NetLen);
                    cPairLst.Add(cp);
                }

                // The tool caption combines code, option and item name, e.g. process P10, option A
                // and item X give [P10] && [A] X.
                string findOp = "[" + selectedProCode + "] && [" + selectedOptionCode + "] " + op;
                // The route list is filled before the tool is created, and assigning the tool as
                // the design's Controller activates it in place of the design's previous
                // controller.
                FindHelper.SetRouteListView(cPairLst, harDesign, ref RouteInfoListView,null);
                FindCircuitConnectionTool tool =
                    new FindCircuitConnectionTool(harDesign, findOp, cPairLst, this.RouteInfoDockPanel, this.RouteInfoListView, true);
                harDesign.Presentor.Controller = tool;
            }
            else
            {
                string findOp = "[" + selectedProCode + "] && [" + selectedOptionCode + "] " + op;
                // Other units pass the filtered figure ids straight to FindCostItemsTool with the
                // same caption.
                FindCostItemsTool tool =
                    new FindCostItemsTool(harDesign, findOp, items, 1.5, true, null, null, true);
                harDesign.Presentor.Controller = tool;
            }
        }

        /// <summary>
        /// Same flow as FindOptProItemInDrawing without the option filter: every figure id mapped
        /// to selectedProCode is used, and the tool caption is just the process code.
        /// </summary>
        private void FindProItemInDrawing()
        {
            IHarnessDesign harDesign = FindHelper.GetHarnessDesignInTabbedViewById(m_designs, m_tabbedView, this.DesignId);
            if (harDesign == null)
                return;

            if (!proCodeFigureIdListMap.ContainsKey(selectedProCode))
            {
                MessBox msg = new MessBox("Figure has not found.");
                msg.ShowDialog();
                return;
            }
            DevExpress.XtraGrid.Views.Base.ColumnView gridView = (DevExpress.XtraGrid.Views.Base.ColumnView)this.gridControlProCost.FocusedView;
            DataRow row = gridView.GetDataRow(gridView.FocusedRowHandle);
            string unitName = row["단위"].ToString();
            List<string> ConnectedFigureIdList = proCodeFigureIdListMap[selectedProCode];
            if (ConnectedFigureIdList == null)
                return;

            // Circuit-count units go through the same expansion from circuit to wire to
            // CircuitPair as the option search.
            if (unitName == "회로수")
            {
                List<CircuitReference> circuitRefLst = new List<CircuitReference>();
                foreach (string id in ConnectedFigureIdList)
                {
                    CircuitReference circuitRef = harDesign.Document.Connectivities.FindItem<CircuitReference>(id);
                    if (circuitRef != null)
                    {
                        if (!circuitRefLst.Contains(circuitRef)) circuitRefLst.Add(circuitRef);
                    }
                }

                if (circuitRefLst.Count == 0)
                    return;

                List<WireOptionBomItem> wireItemLst = new List<WireOptionBomItem>();
                foreach (CircuitReference circuit in circuitRefLst)
                {
                    foreach (WireOptionBomItem wItem in m_wireList)
                    {
                        if (wItem.FirstCircuitReferenceId == circuit.Id || wItem.SecondCircuitReferenceId == circuit.Id)
                        {
                            if (!wireItemLst.Contains(wItem))
                            {
                                wireItemLst.Add(wItem);
                            }
                        }
                    }
                }

                if (wireItemLst.Count == 0)
                    return;

                List<CircuitPair> cPairLst = new List<CircuitPair>();
                foreach (WireOptionBomItem item in wireItemLst)
                {
                    CircuitPair cp = new CircuitPair();
                    cp.FirstCircuitReference = harDesign.Document.Connectivities.FindItem<CircuitReference>(item.FirstCircuitReferenceId);
                    cp.SecondCircuitReference = harDesign.Document.Connectivities.FindItem<CircuitReference>(item.SecondCircuitReferenceId);
                    cp.SegmentIdList = item.segmentIdList;
                    cp.OptionExpressions.Add(item.Option);
                    cp.Length = ChangeToDouble(item.NetLen);
                    cPairLst.Add(cp);
                }

                FindHelper.SetRouteListView(cPairLst, harDesign, ref RouteInfoListView, null);
                FindCircuitConnectionTool tool =
                    new FindCircuitConnectionTool(harDesign, selectedProCode, cPairLst, this.RouteInfoDockPanel, this.RouteInfoListView, true);
                harDesign.Presentor.Controller = tool;
            }
            else
            {
                // Here the list from proCodeFigureIdListMap is passed as it is, without the
                // de-duplication the option search applies.
                FindCostItemsTool tool =
                    new FindCostItemsTool(harDesign, selectedProCode, ConnectedFigureIdList, 1.5, true, null, null, true);
                harDesign.Presentor.Controller = tool;
            }
        }

        #region P/N COST

        /// <summary>
        /// Asks for confirmation and, unless No is chosen, exports the part-number cost grid
        /// through SaveToExcel under a name that ends in the current date formatted yyyyMMdd.
        /// </summary>
        private void toolStripMenuItem7_Click(object sender, EventArgs e)
        {
            YesNoBox yesNo = new YesNoBox("Export Excel", "가격참조를 Excel파일로 저장하시겠습니까?", false);
            if (yesNo.ShowDialog() == DialogResult.No)
                return;
            SaveToExcel(gridControlPNCost, "가격참조_"+ DateTime.Now.ToString("yyyyMMdd"));
        }

        /// <summary>
        /// Shades odd-numbered row handles light grey, but only for rows with a non-empty P/NO, so
        /// rows without a part number keep the default background.
        /// </summary>
        private void bandedGridViewPNCost_RowStyle(object sender, DevExpress.XtraGrid.Views.Grid.RowStyleEventArgs e)
        {
            DevExpress.XtraGrid.Views.BandedGrid.BandedGridView View = sender as DevExpress.XtraGrid.Views.BandedGrid.BandedGridView;
            // Negative handles do not refer to data rows, so GetDataRow is not called for them.
            if (e.RowHandle < 0) return;
            DataRow row = View.GetDataRow(e.RowHandle);
            if (!string.IsNullOrEmpty(row["P/NO"].ToString()))
            {
                if (e.RowHandle % 2 == 1)
                {
                    e.Appearance.BackColor = Color.FromArgb(242, 242, 242);
                }
            }
        }

        /// <summary>
        /// Builds the part-number cost grid. Most fixed bands hold one column whose field name
        /// matches the caption, and three bands pair an amount with its ratio. A last band holds
        /// OPTION plus one column per option string, and the same bind-and-fit steps as the
        /// processing grid follow.
        /// </summary>
        private void SetPNCostDataTable()
        {
            DevExpress.XtraGrid.Views.BandedGrid.GridBand gb = new DevExpress.XtraGrid.Views.BandedGrid.GridBand();
            gb.Caption = "순";
            DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn column_gb_0 = this.bandedGridViewPNCost.Columns.AddField("순");
            column_gb_0.OwnerBand = gb;
            column_gb_0.Visible = true;

            DevExpress.XtraGrid.Views.BandedGrid.GridBand gb1 = new DevExpress.XtraGrid.Views.BandedGrid.GridBand();
            gb1.Caption = "P/NO";
            DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn column_gb_1 = this.bandedGridViewPNCost.Columns.AddField("P/NO");
            column_gb_1.OwnerBand = gb1;
            column_gb_1.Visible = true;

            DevExpress.XtraGrid.Views.BandedGrid.GridBand gb2 = new DevExpress.XtraGrid.Views.BandedGrid.GridBand();
            gb2.Caption = "P/NAME";
            DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn column_gb_2 = this.bandedGridViewPNCost.Columns.AddField("P/NAME");
            column_gb_2.OwnerBand = gb2;
            column_gb_2.Visible = true;


            DevExpress.XtraGrid.Views.BandedGrid.GridBand gb3 = new DevExpress.XtraGrid.Views.BandedGrid.GridBand();
            gb3.Caption = "ASS'Y";
            DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn column_gb_3 = this.bandedGridViewPNCost.Columns.AddField("ASS'Y");
            column_gb_3.OwnerBand = gb3;
            column_gb_3.Visible = true;

            DevExpress.XtraGrid.Views.BandedGrid.GridBand gb4 = new DevExpress.XtraGrid.Views.BandedGrid.GridBand();
            gb4.Caption = "재료비";
            DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn column_gb_4 = this.bandedGridViewPNCost.Columns.AddField("재료비");
            column_gb_4.OwnerBand = gb4;
            column_gb_4.Visible = true;
            DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn column_gb_4_1 = this.bandedGridViewPNCost.Columns.AddField("재료비율");
            column_gb_4_1.OwnerBand = gb4;
            column_gb_4_1.Visible = true;

            DevExpress.XtraGrid.Views.BandedGrid.GridBand gb5 = new DevExpress.XtraGrid.Views.BandedGrid.GridBand();
            gb5.Caption = "노무비";
            DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn column_gb_5 = this.bandedGridViewPNCost.Columns.AddField("노무비");
            column_gb_5.OwnerBand = gb5;
            column_gb_5.Visible = true;
            DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn column_gb_5_1 = this.bandedGridViewPNCost.Columns.AddField("노무비율");
            column_gb_5_1.OwnerBand = gb5;
            column_gb_5_1.Visible = true;

            DevExpress.XtraGrid.Views.BandedGrid.GridBand gb6 = new DevExpress.XtraGrid.Views.BandedGrid.GridBand();
            gb6.Caption = "경비";
            DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn column_gb_6 = this.bandedGridViewPNCost.Columns.AddField("경비");
            column_gb_6.OwnerBand = gb6;
            column_gb_6.Visible = true;
            DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn column_gb_6_1 = this.bandedGridViewPNCost.Columns.AddField("경비율");
            column_gb_6_1.OwnerBand = gb6;
            column_gb_6_1.Visible = true;

            DevExpress.XtraGrid.Views.BandedGrid.GridBand gb7 = new DevExpress.XtraGrid.Views.BandedGrid.GridBand();
            gb7.Caption = "물류비";
            DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn column_gb_7 = this.bandedGridViewPNCost.Columns.AddField("물류비");
            column_gb_7.OwnerBand = gb7;
            column_gb_7.Visible = true;

            DevExpress.XtraGrid.Views.BandedGrid.GridBand gb8 = new DevExpress.XtraGrid.Views.BandedGrid.GridBand();
            gb8.Caption = "임가공관세";
            DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn column_gb_8 = this.bandedGridViewPNCost.Columns.AddField("임가공관세");
            column_gb_8.OwnerBand = gb8;
            column_gb_8.Visible = true;

            DevExpress.XtraGrid.Views.BandedGrid.GridBand gb9 = new DevExpress.XtraGrid.Views.BandedGrid.GridBand();
            gb9.Caption = "일관비";
            DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn column_gb_9 = this.bandedGridViewPNCost.Columns.AddField("일관비");
            column_gb_9.OwnerBand = gb9;
            column_gb_9.Visible = true;

            DevExpress.XtraGrid.Views.BandedGrid.GridBand gb10 = new DevExpress.XtraGrid.Views.BandedGrid.GridBand();
            gb10.Caption = "이윤";
            DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn column_gb_10 = this.bandedGridViewPNCost.Columns.AddField("이윤");
            column_gb_10.OwnerBand = gb10;
            column_gb_10.Visible = true;

            DevExpress.XtraGrid.Views.BandedGrid.GridBand gb11 = new DevExpress.XtraGrid.Views.BandedGrid.GridBand();
            gb11.Caption = "재관비";
            DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn column_gb_11 = this.bandedGridViewPNCost.Columns.AddField("재관비");
            column_gb_11.OwnerBand = gb11;
            column_gb_11.Visible = true;

            DevExpress.XtraGrid.Views.BandedGrid.GridBand gb12 = new DevExpress.XtraGrid.Views.BandedGrid.GridBand();
            gb12.Caption = "R&D";
            DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn column_gb_12 = this.bandedGridViewPNCost.Columns.AddField("R&D");
            column_gb_12.OwnerBand = gb12;
            column_gb_12.Visible = true;

            DevExpress.XtraGrid.Views.BandedGrid.GridBand gb13 = new DevExpress.XtraGrid.Views.BandedGrid.GridBand();
            gb13.Caption = "회로수";
            DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn column_gb_13 = this.bandedGridViewPNCost.Columns.AddField("회로수");
            column_gb_13.OwnerBand = gb13;
            column_gb_13.Visible = true;

            DevExpress.XtraGrid.Views.BandedGrid.GridBand gb14 = new DevExpress.XtraGrid.Views.BandedGrid.GridBand();
            gb14.Caption = "회로당금액";
            // This band's caption differs from its field names; it groups 회로ASS'Y and 가공비.
            DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn column_gb_14 = this.bandedGridViewPNCost.Columns.AddField("회로ASS'Y");
            column_gb_14.OwnerBand = gb14;
            column_gb_14.Visible = true;
            DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn column_gb_15 = this.bandedGridViewPNCost.Columns.AddField("가공비");
            column_gb_15.OwnerBand = gb14;
            column_gb_15.Visible = true;

            DevExpress.XtraGrid.Views.BandedGrid.GridBand gb16 = new DevExpress.XtraGrid.Views.BandedGrid.GridBand();
            gb16.Caption = "부품관세";
            DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn column_gb_16 = this.bandedGridViewPNCost.Columns.AddField("부품관세");
            column_gb_16.OwnerBand = gb16;
            column_gb_16.Visible = true;

            DevExpress.XtraGrid.Views.BandedGrid.GridBand gb17 = new DevExpress.XtraGrid.Views.BandedGrid.GridBand();
            gb17.Caption = "";
            DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn column_gb_17 = this.bandedGridViewPNCost.Columns.AddField("OPTION");
            column_gb_17.OwnerBand = gb17;
            column_gb_17.Visible = true;

            // Each option column's field name is the option string itself.
            // gridControlPNCost_MouseClick reads currentRow[option] for every entry of
            // m_optionList, so m_pnCostDt needs a column for each.
            foreach (String option in m_optionList)
            {
                DevExpress.XtraGrid.Views.BandedGrid.BandedGridColumn column_gb_18 = this.bandedGridViewPNCost.Columns.AddField(option);
                column_gb_18.OwnerBand = gb17;
                column_gb_18.Visible = true;
            }

            DataTable newDt = new DataTable();
            foreach (BandedGridColumn column in bandedGridViewPNCost.Columns)
            {
                DataColumn newDtColumn = new DataColumn(column.FieldName);
                newDt.Columns.Add(newDtColumn);
            }

            // As in the processing grid, m_pnCostDt is the source the grid ends up bound to.
            this.gridControlPNCost.DataSource = newDt;
            this.gridControlPNCost.DataSource = m_pnCostDt;
            bandedGridViewPNCost.BestFitColumns();
            gridControlPNCost.MouseClick += gridControlPNCost_MouseClick;
        }

        /// <summary>
        /// Records the focused row's P/NO and, if the focused column is an option column, its
        /// option name. It then refreshes pNCostOptionMap from the row and offers up to two find
        /// items, depending on which of the two values is set.
        /// </summary>
        private void gridControlPNCost_MouseClick(object sender, MouseEventArgs e)
        {
            selectedPNCostCode = "";
            selectedOptionCode = "";
            if (e.Button == MouseButtons.Right)
            {
                DevExpress.XtraGrid.Views.Base.ColumnView view = (DevExpress.XtraGrid.Views.Base.ColumnView)gridControlPNCost.FocusedView;
                DataRow currentRow = view.GetDataRow(view.FocusedRowHandle);

                if (currentRow == null)
                    return;

                selectedPNCostCode = currentRow["P/NO"].ToString();
                selectedOptionCode = view.FocusedColumn.FieldName;

                // Option columns use the option as their field name, so the focused column's
                // FieldName is tested directly, unlike the processing grid, which uses the band
                // caption.
                if (!isExistOption(view.FocusedColumn.FieldName) || string.IsNullOrEmpty(view.FocusedColumn.FieldName))
                {
                    selectedOptionCode = "";
                }

                // pNCostOptionMap holds, for each option, whether the row's cell is exactly the
                // string 1; keys added on an earlier click stay and their values are overwritten.
                // An option column missing from the row makes the indexer throw.
                foreach (string item in m_optionList)
                {
                    if (!pNCostOptionMap.ContainsKey(item))
                    {
                        if (currentRow[item].ToString() == "1")
                            pNCostOptionMap.Add(item, true);
                        else
                            pNCostOptionMap.Add(item, false);
                    }
                    else
                    {
                        if (currentRow[item].ToString() == "1")
                            pNCostOptionMap[item] = true;
                        else
                            pNCostOptionMap[item] = false;
                    }
                }

                // With both values set two items appear, with only one set a single item, and with
                // neither an empty menu is still shown.
                ContextMenu m = new ContextMenu();
                if (!string.IsNullOrEmpty(selectedPNCostCode) && !string.IsNullOrEmpty(selectedOptionCode))
                {
                    MenuItem mIItm = new MenuItem();
                    mIItm.Text = "[" + selectedPNCostCode.Replace("&","&&") + "] Find Design (&F)";
                    mIItm.Click += new EventHandler(mItemPNCost_Click);
                    m.MenuItems.Add(mIItm);
                    MenuItem mIItm2 = new MenuItem();
                    mIItm2.Text = "[" + selectedOptionCode.Replace("&", "&&") + "] Find Design (&O)";
                    mIItm2.Click += new EventHandler(mItemPnOptCost_Click);
                    m.MenuItems.Add(mIItm2);
                }
                else if (!string.IsNullOrEmpty(selectedPNCostCode) && string.IsNullOrEmpty(selectedOptionCode))
                {
                    MenuItem mIItm = new MenuItem();
                    mIItm.Text = "[" + selectedPNCostCode.Replace("&", "&&") + "] Find Design (&F)";
                    mIItm.Click += new EventHandler(mItemPNCost_Click);
                    m.MenuItems.Add(mIItm);
                }
                else if (string.IsNullOrEmpty(selectedPNCostCode) && !string.IsNullOrEmpty(selectedOptionCode))
                {
                    MenuItem mIItm = new MenuItem();
                    mIItm.Text = "[" + selectedOptionCode.Replace("&", "&&") + "] Find Design (&O)";
                    mIItm.Click += new EventHandler(mItemPnOptCost_Click);
                    m.MenuItems.Add(mIItm);
                }
                else
                {

                }
                m.Show(this.gridControlPNCost, new Point(e.X, e.Y));
            }
        }

        /// <summary>
        /// These handlers only forward to the part-number searches, which run after a right-click
        /// has set the selection fields.
        /// </summary>
        private void mItemPnOptCost_Click(Object sender, EventArgs e)
        {
            FindPnOptCostItemInDrawing();
        }

        private void mItemPNCost_Click(Object sender, EventArgs e)
        {
            FindPNCostItemInDrawing();
        }
        #endregion
    }
}
