/*
 * Drives the wire, Hsg, material-cost and 가공비 grids of the cost report panel. SetHsgBom binds the
 * Hsg list, and SetMaterialCostDataTable lays out the banded material-cost view. The RowStyle
 * handlers colour rows by cost code or by label text, and the export handlers save a grid to Excel
 * after a yes/no prompt. Right-clicks open context menus that find the clicked item in the open
 * harness design. Each right-click handler stores its row in selectedWireItem, selectedHsgItem,
 * selectedMatchCode or selectedOptionCode, and the menu handlers read those fields later, so a
 * find acts on the last right-click. The material finds also depend on matchCodeFigureIdListMap,
 * which SetMaterialCostDataTable fills, and every find installs a tool as the presenter's
 * controller of the design found by DesignId.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using WiringSystem.Presentor.OptionBom;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.BandedGrid;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraBars.Docking2010.Views.Tabbed;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using WiringSystem.Presentor.Management;
using WiringSystem.Presentor.OptionBom_CostTeam;
using WiringSystem.Presentor.Report;
using DevExpress.XtraBars.Docking;
using WiringSystem.Presentor.Helper;
using System.Data.OleDb;
using Forms = System.Windows.Forms;
using WiringSystem.Model.Connectivity;
using WiringSystem.Presentor.CreationTool;
using Lemonade;
// using Lemonade.Geometry; (no file declares this namespace)
using DevExpress.XtraGrid.Columns;
// using WiringSystem.Presentor.ExtendedTool; (no file declares this namespace)
// using ZenbeNex.Entity; (no file declares this namespace)

namespace WiringSystem.Presentor.Gui.Cost_UI
{
    public partial class CostReportPanelByDB : UserControl
    {
        #region HsgBom

        /// <summary>
        /// Only a right click on a focused WireOptionBomItem row opens the one-item menu. Every
        /// early return leaves selectedWireItem as the previous click left it. The field is set
        /// before the menu is shown because mItemWire_Click reads it later, after this handler has
        /// returned.
        /// </summary>
        private void gridControlWireList_MouseClick(object sender, MouseEventArgs e)
        {
            if (e.Button != MouseButtons.Right) return;
            // The target is the focused row of whichever view has focus, read through
            // GetFocusedRow, not a hit test at e.X and e.Y.
            ColumnView view = (ColumnView)gridControlWireList.FocusedView;
            object focusedRow = view.GetFocusedRow();
            if (focusedRow == null) return;
            WireOptionBomItem wireItem = focusedRow as WireOptionBomItem;
            if (wireItem == null) return;
            selectedWireItem = wireItem;
            Forms.ContextMenu cmenu = new Forms.ContextMenu();
            Forms.MenuItem memuItem = new Forms.MenuItem();            
            // The ampersand before F makes F the item's keyboard mnemonic.
            memuItem.Text = "Find Design (&F)";
            memuItem.Click += new EventHandler(mItemWire_Click);
            cmenu.MenuItems.Add(memuItem);
            cmenu.Show(gridControlWireList, new Point(e.X, e.Y));
        }

        /// <summary>
        /// Menu handler for the wire find; it works on the row that the right-click stored in
        /// selectedWireItem.
        /// </summary>
        private void mItemWire_Click(object sender, EventArgs e)
        {
            FindWireItemInDrawing();
        }

        /// <summary>
        /// Routes the single selected wire. Its two circuit references are looked up by id in the
        /// design's connectivity, and its segment ids, option and net length go into one
        /// CircuitPair. The route list view is filled from that one-pair list, and a
        /// FindCircuitConnectionTool named after the wire's Circuit becomes the controller. Nothing
        /// happens when no open tab holds the design with DesignId.
        /// </summary>
        private void FindWireItemInDrawing()
        {
            IHarnessDesign design = FindHelper.GetHarnessDesignInTabbedViewById(m_designs, m_tabbedView, DesignId);
            if (design == null) return;
            List<CircuitPair> circuitPairList = new List<CircuitPair>();
            CircuitPair circuitPair = new CircuitPair();            
            circuitPair.FirstCircuitReference = design.Document.Connectivities.FindItem<CircuitReference>(selectedWireItem.FirstCircuitReferenceId);
            circuitPair.SecondCircuitReference = design.Document.Connectivities.FindItem<CircuitReference>(selectedWireItem.SecondCircuitReferenceId);
            circuitPair.SegmentIdList = selectedWireItem.segmentIdList;
            circuitPair.OptionExpressions.Add(selectedWireItem.Option);
            circuitPair.Length = ChangeToDouble(selectedWireItem.NetLen);
            circuitPairList.Add(circuitPair);
            // RouteInfoListView is passed by ref, so SetRouteListView may replace the field
            // itself. The tool below receives the field's value as it stands after this call, so
            // the order of these two steps matters.
            FindHelper.SetRouteListView(circuitPairList, design, ref RouteInfoListView, null);
            FindCircuitConnectionTool tool = new FindCircuitConnectionTool(design, selectedWireItem.Circuit, circuitPairList, RouteInfoDockPanel, RouteInfoListView, true);
            // Handing the tool to the design's presenter as its controller is the last step, after
            // the route list is filled.
            design.Presentor.Controller = tool;
        }
        /// <summary>
        /// Tints a wire row whose CostCode display text equals a key of m_codeColorMap, using the
        /// mapped int as a packed ARGB value for Color.FromArgb. The comparison is exact and
        /// case-sensitive. If several entries matched, the last one enumerated would win, and a
        /// code with no entry keeps the default look.
        /// </summary>
        private void gridViewWireList_RowStyle(object sender, RowStyleEventArgs e)
        {
            GridView view = sender as GridView;
            string code = view.GetRowCellDisplayText(e.RowHandle, view.Columns["CostCode"]);
            foreach (KeyValuePair<string, int> item in m_codeColorMap)
            {
                if (code.Equals(item.Key))
                {
                    e.Appearance.BackColor = Color.FromArgb(item.Value);
                }
            }
        }
        /// <summary>
        /// Exports the Hsg grid unless the prompt returns No; any other dialog result, not only
        /// Yes, leads to SaveToExcel. The file name is HsgBom_ followed by today's date as an
        /// eight-digit year, month, day stamp.
        /// </summary>
        private void toolStripMenuItem11_Click(object sender, EventArgs e)
        {
            YesNoBox yesnoMessageBox = new YesNoBox("Export Excel", "HsgBom를 Excel파일로 저장하시겠습니까?", false);
            if (yesnoMessageBox.ShowDialog() == DialogResult.No)
            {
                return;
            }
            else
                SaveToExcel(gridControlHsgList, "HsgBom_" + DateTime.Now.ToString("yyyyMMdd"));            
        }

        /// <summary>
        /// Binds m_hsgList to the Hsg grid and best-fits every column. It then caps the Option
        /// column at 300 pixels, so a best fit of 450 becomes 300 while one of 200 stays 200.
        /// Finally it subscribes the right-click handler to the grid.
        /// </summary>
        private void SetHsgBom()
        {
            gridControlHsgList.DataSource = m_hsgList;
            gridViewHsgList.BestFitColumns();
            if (gridViewHsgList.Columns["Option"].VisibleWidth > 300)
                gridViewHsgList.Columns["Option"].Width = 300;
            gridControlHsgList.MouseClick += new MouseEventHandler(gridControlHsgList_MouseClick);
        }

        /// <summary>
        /// Unlike the wire handler, this one clears selectedHsgItem first, so any click that
        /// returns early leaves no Hsg row selected. A row is stored even when its FigureID is
        /// empty, but no menu is shown then, because the find passes only that FigureID.
        /// </summary>
        void gridControlHsgList_MouseClick(object sender, MouseEventArgs e)
        {
            selectedHsgItem = null;
            if (e.Button != MouseButtons.Right) return;
            ColumnView view = (ColumnView)gridControlHsgList.FocusedView;
            object focusedRow = view.GetFocusedRow();
            if (focusedRow == null) return;
            HsgOptionBomItem hsgItem = focusedRow as HsgOptionBomItem;            
            if (hsgItem == null) return;
            selectedHsgItem = hsgItem;
            if (string.IsNullOrEmpty(selectedHsgItem.FigureID)) return;
            Forms.ContextMenu cmenu = new Forms.ContextMenu();
            Forms.MenuItem memuItem = new Forms.MenuItem();
            memuItem.Text = "Find Design (&F)";
            memuItem.Click += new EventHandler(mItem1_Click);
            cmenu.MenuItems.Add(memuItem);
            cmenu.Show(gridControlHsgList, new Point(e.X, e.Y));
        }

        /// <summary>
        /// Menu handler for the Hsg find; it relies on selectedHsgItem set by the right-click.
        /// </summary>
        private void mItem1_Click(object sender, EventArgs e)
        {
            FindHsgItemInDrawing();
        }

        /// <summary>
        /// Passes only the selected row's FigureID to FindCostItemTool; unlike the wire find, no
        /// route list is filled.
        /// </summary>
        private void FindHsgItemInDrawing()
        {
            IHarnessDesign design = FindHelper.GetHarnessDesignInTabbedViewById(m_designs, m_tabbedView, DesignId);
            if (design == null) return;
            FindCostItemTool tool = new FindCostItemTool(design, this.selectedHsgItem.FigureID, null, false);
            design.Presentor.Controller = tool;
        }
        #endregion

        #region 재료비
        /// <summary>
        /// Applies the same cost-code tinting as the wire grid, here to Hsg rows.
        /// </summary>
        private void gridViewHsgList_RowStyle(object sender, RowStyleEventArgs e)
        {
            GridView view = sender as GridView;
            string code = view.GetRowCellDisplayText(e.RowHandle, view.Columns["CostCode"]);
            foreach (KeyValuePair<string, int> item in m_codeColorMap)
            {
                if (code.Equals(item.Key))
                {
                    e.Appearance.BackColor = Color.FromArgb(item.Value);
                }
            }
        }

        /// <summary>
        /// Exports the material-cost grid unless the answer is No, using the same date-stamped
        /// naming as the Hsg export.
        /// </summary>
        private void toolStripMenuItem2_Click(object sender, EventArgs e)
        {
            YesNoBox yesnoMessageBox = new YesNoBox("Export Excel", "재료비를 Excel파일로 저장하시겠습니까?", false);
            if (yesnoMessageBox.ShowDialog() == DialogResult.No)
            {
                return;
            }
            else
                SaveToExcel(gridControlMatCost, "재료비_" + DateTime.Now.ToString("yyyyMMdd"));
        }

        /// <summary>
        /// Styles one row of the banded material-cost view. Negative row handles, which DevExpress
        /// uses for group rows and other non-data rows, are left alone. The back-colour steps run
        /// in order and later ones override earlier ones: odd handles are striped first, and rows
        /// labelled with one of the seven listed texts are then painted yellow over the stripe. The
        /// red fore colour for a bad unit cost does not depend on either step.
        /// </summary>
        private void bandedGridViewMatCost_RowStyle(object sender, RowStyleEventArgs e)
        {
            BandedGridView view = sender as BandedGridView;
            if (e.RowHandle >= 0)
            {
                // A row whose 단가 text is empty or exactly ERROR gets red text.
                string unitCost = view.GetRowCellDisplayText(e.RowHandle, view.Columns["단가"]);
                if (string.IsNullOrEmpty(unitCost) || unitCost.Equals("ERROR"))
                {
                    e.Appearance.ForeColor = System.Drawing.Color.Red;
                }
                // This sets the cell appearance of every column captioned 소요량, which colours that
                // whole column, not just this row. Every per-part and per-option band built by
                // SetMaterialCostDataTable has such a column.
                foreach (object column in view.Columns)
                {
                    BandedGridColumn bdColumn = column as BandedGridColumn;
                    if (bdColumn.Caption == "소요량")
                    {
                        bdColumn.AppearanceCell.BackColor = Color.LightGray;
                    }
                }
                // Handles 1, 3, 5 and so on get the light grey stripe, so rows alternate by
                // handle.
                if (e.RowHandle % 2 == 1)
                {
                    e.Appearance.BackColor = Color.FromArgb(242, 242, 242);
                }

                // Total rows are recognised by label text held in the 단가 column. The comparison is
                // exact, so the data must match these labels character for character, including
                // the run of spaces in 총      합 =.
                string consumeCode = view.GetRowCellDisplayText(e.RowHandle, view.Columns["단가"]);
                if (consumeCode == "[재료비 TOTAL]" || consumeCode == "WIRE TOTAL =" || consumeCode == "HSG TOTAL =" ||
                    consumeCode == "TML TOTAL =" || consumeCode == "SEAL TOTAL =" || consumeCode == "기타 TOTAL =" || consumeCode == "총      합 =")
                {
                    e.Appearance.BackColor = System.Drawing.Color.FromArgb(255, 255, 150);
                }
            }
        }
        /// <summary>
        /// Builds the column layout of the banded material-cost view, then files the ids behind
        /// each match code, then binds m_matCostDt. The view gets an untitled leading band with
        /// sixteen fixed columns, followed by one band per non-empty sample part number and one
        /// band per option code. Each of those later bands holds three columns whose field name is
        /// the caption plus the band's key.
        /// </summary>
        private void SetMaterialCostDataTable()
        {
            BandedGridView bdView = bandedGridViewMatCost;
            // The untitled band holds the fixed columns. Their field names double as DataTable
            // column names, so MATCHCODE, 품명1, 품명2 and 단가 are read back by name in the click, find
            // and style handlers.
            GridBand parentBand = new GridBand();
            parentBand.Caption = "";
            bdView.Bands.Add(parentBand);

            string[] bands0 = new string[] { "순위1", "순위2", "순위3", "품명1", "품명2", "규격", "MATCHCODE", "단위", "적출국", "FOB단가", "통화", "적용환율", "LDC율", "관세율", "관세", "단가" };
            int count = bands0.Length;
            BandedGridColumn[] priceColumns = new BandedGridColumn[count];
            for (int i = 0; i < count; i++)
            {
                priceColumns[i] = bdView.Columns.AddField(bands0[i]);
                priceColumns[i].OwnerBand = parentBand;
                priceColumns[i].Visible = true;
            }

            // Part numbers that are null or empty get no band. Field names join the column name
            // and the key: part number P100 gives fields 소요량P100, 금액P100 and 비고P100, while the
            // captions stay 소요량, 금액 and 비고. The bound table must use these field names for values
            // to appear.
            foreach (PartList samplePn in _samplePnList)
            {
                if (!string.IsNullOrEmpty(samplePn.PartNumber))
                {
                    GridBand newBand = new GridBand();
                    newBand.Caption = samplePn.PartNumber;
                    bdView.Bands.Add(newBand);

                    string[] bands1 = new string[] { "소요량", "금액", "비고" };
                    int count1 = bands1.Length;

                    BandedGridColumn[] totalChildColumns = new BandedGridColumn[count1];
                    for (int i = 0; i < count1; i++)
                    {
                        totalChildColumns[i] = bdView.Columns.AddField(bands1[i] + samplePn.PartNumber);
                        totalChildColumns[i].Caption = bands1[i];
                        totalChildColumns[i].OwnerBand = newBand;
                        totalChildColumns[i].Visible = true;
                    }
                }
            }
            // Option bands follow the same scheme; gridControlMatCost_MouseClick rebuilds a field
            // name as 소요량 plus the band caption to read the clicked option's quantity.
            foreach (string opCode in m_optionList)
            {
                GridBand newBand = new GridBand();
                newBand.Caption = opCode;
                bdView.Bands.Add(newBand);

                string[] bands1 = new string[] { "소요량", "금액", "비고" };
                int count1 = bands1.Length;

                BandedGridColumn[] totalChildColumns = new BandedGridColumn[count1];
                for (int i = 0; i < count1; i++)
                {
                    totalChildColumns[i] = bdView.Columns.AddField(bands1[i] + opCode);
                    totalChildColumns[i].Caption = bands1[i];
                    totalChildColumns[i].OwnerBand = newBand;
                    totalChildColumns[i].Visible = true;
                }
            }
            
            // A DataTable with one string column per view field, in column order, is bound first.
            // The grid is bound again to m_matCostDt at the end of this method, and that table
            // supplies the rows.
            DataTable gridViewDt = new DataTable();
            foreach (object column in bdView.Columns)
            {
                BandedGridColumn bdColumn = column as BandedGridColumn;
                DataColumn newColumn = new DataColumn(bdColumn.FieldName);
                gridViewDt.Columns.Add(newColumn); 
            }
            gridControlMatCost.DataSource = gridViewDt;

            // Each wire's ids are filed under its Standard. A new key starts with the wire's
            // segment ids followed by its first and second circuit reference ids, and later wires
            // with the same Standard add only ids not yet listed. For example, Standard X with
            // circuits C1 and C2 and segments S1 and S2 gives [S1, S2, C1, C2]; a second X wire
            // with C1, C3 and segment S2 then adds just C3.
            foreach (WireOptionBomItem wireItem in m_wireList)
            {
                if (matchCodeFigureIdListMap.ContainsKey(wireItem.Standard))
                {
                    if (!matchCodeFigureIdListMap[wireItem.Standard].Contains(wireItem.FirstCircuitReferenceId))
                        matchCodeFigureIdListMap[wireItem.Standard].Add(wireItem.FirstCircuitReferenceId);
                    if (!matchCodeFigureIdListMap[wireItem.Standard].Contains(wireItem.SecondCircuitReferenceId))
                        matchCodeFigureIdListMap[wireItem.Standard].Add(wireItem.SecondCircuitReferenceId);
                    foreach (string id in wireItem.segmentIdList)
                    {
                        if (!matchCodeFigureIdListMap[wireItem.Standard].Contains(id))
                            matchCodeFigureIdListMap[wireItem.Standard].Add(id);
                    }
                }
                else
                {
                    List<string> newIdList = new List<string>();
                    foreach (string id in wireItem.segmentIdList)
                    {
                        newIdList.Add(id);
                    }
                    matchCodeFigureIdListMap.Add(wireItem.Standard, newIdList);
                    matchCodeFigureIdListMap[wireItem.Standard].Add(wireItem.FirstCircuitReferenceId);
                    matchCodeFigureIdListMap[wireItem.Standard].Add(wireItem.SecondCircuitReferenceId);
                }
            }
            // Hsg items go into the same map keyed by VenCode and contribute only their FigureID,
            // once per key. A VenCode equal to some wire Standard shares that wire's list.
            foreach (HsgOptionBomItem hsgItem in m_hsgList)
            {
                if (matchCodeFigureIdListMap.ContainsKey(hsgItem.VenCode))
                {
                    if (!matchCodeFigureIdListMap[hsgItem.VenCode].Contains(hsgItem.FigureID))
                        matchCodeFigureIdListMap[hsgItem.VenCode].Add(hsgItem.FigureID);
                }
                else
                {
                    matchCodeFigureIdListMap.Add(hsgItem.VenCode, new List<string>() { hsgItem.FigureID });
                }
            }
            
            // From here the grid shows m_matCostDt, whose columns must carry the field names built
            // above.
            gridControlMatCost.DataSource = m_matCostDt;
            bandedGridViewMatCost.BestFitColumns();
            gridControlMatCost.MouseClick += new MouseEventHandler(gridControlMatCost_MouseClick);
        }

        /// <summary>
        /// Clears both selections on every click, then acts only on a right click over a data row.
        /// The match code comes from the focused row's MATCHCODE cell, and the option code from the
        /// caption of the focused column's band. The option code is dropped unless isExistOption
        /// accepts it and the focused column has a field name.
        /// </summary>
        void gridControlMatCost_MouseClick(object sender, MouseEventArgs e)
        {
            selectedMatchCode = "";
            selectedOptionCode = "";
            if (e.Button != MouseButtons.Right) return;
            ColumnView view = (ColumnView)gridControlMatCost.FocusedView;
            // GetDataRow returns null for a handle with no data row, such as a group row, and no
            // menu is shown then.
            DataRow rolItem = view.GetDataRow(view.FocusedRowHandle);
            if (rolItem == null) return;            
            selectedMatchCode = rolItem["MATCHCODE"].ToString();
            BandedGridColumn bdColumn = view.FocusedColumn as BandedGridColumn;
            selectedOptionCode = bdColumn.OwnerBand.Caption;
            if (!isExistOption(selectedOptionCode) || string.IsNullOrEmpty(view.FocusedColumn.FieldName))
            {
                selectedOptionCode = "";
            }
            
            Forms.ContextMenu cmenu = new Forms.ContextMenu();
            Forms.MenuItem memuItem = new Forms.MenuItem();
            // A single & in the match code would be taken by the menu as a mnemonic marker, so
            // each one is doubled to display literally; the && between the brackets shows one
            // ampersand in the same way.
            memuItem.Text = "[" + selectedMatchCode.Replace("&","&&") + "] Find Design (&F)";
            memuItem.Click += new EventHandler(mItemMat_Click);
            cmenu.MenuItems.Add(memuItem);
            // The option item appears only when the row has a non-empty value in the 소요량 column of
            // that option's band. Its Tag carries the row's 품명2 text, which mItemOptMat_Click
            // passes on as the cost code to match against the option map. An exception from the
            // column lookup, such as for a field absent from m_matCostDt, is swallowed and simply
            // leaves the item out.
            if (!string.IsNullOrEmpty(selectedOptionCode))
            {
                try
                {
                    string val = rolItem["소요량" + selectedOptionCode].ToString();
                    if (!string.IsNullOrEmpty(val))
                    {
                        Forms.MenuItem memuItem1 = new Forms.MenuItem();
                        memuItem1.Tag = rolItem["품명2"].ToString();
                        memuItem1.Text = "[" + selectedMatchCode.Replace("&", "&&") + "] && [" + selectedOptionCode + "] Find Design (&O)";
                        memuItem1.Click += new EventHandler(mItemOptMat_Click);
                        cmenu.MenuItems.Add(memuItem1);
                    }
                }
                catch { }
            }
            cmenu.Show(gridControlMatCost, new Point(e.X, e.Y));
        }
        /// <summary>
        /// Reads the cost code from the clicked menu item's Tag, not from a field.
        /// </summary>
        private void mItemOptMat_Click(object sender, EventArgs e)
        {
            Forms.MenuItem mItem = sender as Forms.MenuItem;
            string costCode = mItem.Tag.ToString();
            FindOptMatItemInDrawing(costCode);
        }
        private void mItemMat_Click(object sender, EventArgs e)
        {
            FindMatItemInDrawing();
        }

        /// <summary>
        /// Shows where the selected match code is used under the selected option. It takes the ids
        /// filed under selectedMatchCode and keeps only those the option map pairs with costCode.
        /// Depending on the row's 품명1 category, it shows them either as wire routes or through
        /// FindCostItemsTool.
        /// </summary>
        private void FindOptMatItemInDrawing(string costCode)
        {
            IHarnessDesign design = FindHelper.GetHarnessDesignInTabbedViewById(m_designs, m_tabbedView, DesignId);
            if (design == null) return;

            // The category is read from the row focused now. If focus moved after the right-click,
            // the category comes from the new row while selectedMatchCode keeps the old row's
            // code.
            ColumnView view = (ColumnView)gridControlMatCost.FocusedView;
            DataRow rolItem = view.GetDataRow(view.FocusedRowHandle);
            string category = rolItem["품명1"].ToString();

            List<string> figureIdList;
            // The find ends without any message when there is no id list for the match code, when
            // that list is null, or when the option map is null or empty.
            if (!matchCodeFigureIdListMap.TryGetValue(selectedMatchCode, out figureIdList)) return;
            if (figureIdList == null) return;
            ViewOptionDesign viewOptionDesign = new ViewOptionDesign(design, m_wireList, m_hsgList);
            if (viewOptionDesign.OptionFigureIdMap == null) return;
            if (viewOptionDesign.OptionFigureIdMap.Count == 0) return;

            List<Pair<string, string>> optionFigureIdList = new List<Pair<string, string>>();
            // When the option code is not a sample part number (index -1), its own entry in
            // OptionFigureIdMap is used as it is. Otherwise the list is the union of the STD or
            // std entries and every option entry for which that sample's Pass returns true.
            int sampleIndex = GetSamplePnIndex(selectedOptionCode);

            if (sampleIndex == -1)
            {
                optionFigureIdList = viewOptionDesign.OptionFigureIdMap[selectedOptionCode];
            }
            else
            {
                foreach (KeyValuePair<string, List<Pair<string, string>>> item in viewOptionDesign.OptionFigureIdMap)
                {
                    string optioncode = item.Key;
                    if (item.Key == "STD" || item.Key == "std")
                    {
                        optionFigureIdList.AddRange(item.Value);
                    }
                    else
                    {
                        if (_samplePnList[sampleIndex].Pass(optioncode, true))
                        {
                            optionFigureIdList.AddRange(item.Value);
                        }
                    }
                }
            }
            // Keeps each id from figureIdList once, and only if some pair has FirstItem equal to
            // costCode and SecondItem equal to that id. For example, ids [F1, F2, F3] with pairs
            // (A, F1), (B, F2), (A, F3) and costCode A give [F1, F3]. An empty result ends the
            // find.
            List<string> compareList = new List<string>();
            foreach (string figureId in figureIdList)
            {
                if (compareList.Contains(figureId))
                {

                }
                else
                {
                    bool isAdd = false;
                    foreach (Pair<string, string> optItem in optionFigureIdList)
                    {
                        if (optItem.FirstItem == costCode)
                        {
                            if (figureId == optItem.SecondItem)
                            {
                                isAdd = true;
                                break;
                            }                            
                        }
                    }
                    if (isAdd)
                        compareList.Add(figureId);
                }
            }
            if (compareList.Count == 0) return;

            // W or w in 품명1 selects the route display. Ids that resolve to a CircuitReference in
            // the design are collected once each, and every wire in m_wireList that touches any of
            // them at either end is gathered once. One CircuitPair per wire then feeds the route
            // list and a FindCircuitConnectionTool titled with both codes.
            if (category == "W" || category == "w")
            {
                List<CircuitReference> circuitList = new List<CircuitReference>();
                foreach (string id in compareList)
                {
                    CircuitReference circuit = design.Document.Connectivities.FindItem<CircuitReference>(id);
                    if (circuit != null)
                    {
                        if (!circuitList.Contains(circuit))
                            circuitList.Add(circuit);
                    }
                }
                if (circuitList.Count == 0) return;

                List<WireOptionBomItem> wireItemList = new List<WireOptionBomItem>();
                foreach (CircuitReference circuit in circuitList)
                {
                    foreach (WireOptionBomItem wItem in m_wireList)
                    {
                        if (wItem.FirstCircuitReferenceId == circuit.Id || wItem.SecondCircuitReferenceId == circuit.Id)
                        {
                            if (!wireItemList.Contains(wItem))
                            {
                                wireItemList.Add(wItem);
                            }
                        }
                    }

                }
                if (wireItemList.Count == 0) return;

                List<CircuitPair> circuitPairList = new List<CircuitPair>();
                foreach (WireOptionBomItem wireItem in wireItemList)
                {
                    CircuitPair circuitPair = new CircuitPair();
                    circuitPair.FirstCircuitReference = design.Document.Connectivities.FindItem<CircuitReference>(wireItem.FirstCircuitReferenceId);
                    circuitPair.SecondCircuitReference = design.Document.Connectivities.FindItem<CircuitReference>(wireItem.SecondCircuitReferenceId);
                    circuitPair.SegmentIdList = wireItem.segmentIdList;
                    circuitPair.OptionExpressions.Add(wireItem.Option);
                    circuitPair.Length = ChangeToDouble(wireItem.NetLen);
                    circuitPairList.Add(circuitPair); 
                }
                string circuitName = "[" + selectedMatchCode + "] && [" + selectedOptionCode + "]";
                FindHelper.SetRouteListView(circuitPairList, design, ref RouteInfoListView, null);
                FindCircuitConnectionTool tool = new FindCircuitConnectionTool(design, circuitName, circuitPairList, RouteInfoDockPanel, RouteInfoListView, true);
                design.Presentor.Controller = tool;
            }
            else
            {
                // Other categories hand the filtered ids directly to FindCostItemsTool, titled
                // with both codes.
                string matchCodeName = "[" + selectedMatchCode + "] && [" + selectedOptionCode + "]";
                FindCostItemsTool tool = new FindCostItemsTool(design, matchCodeName, compareList, 1.5, true, null, null, true);
                design.Presentor.Controller = tool;
            }
        }

        /// <summary>
        /// Shows every id filed under selectedMatchCode, with no option filtering. It runs the same
        /// wire-route or cost-item display as FindOptMatItemInDrawing, titled with the match code
        /// alone. A match code missing from the map gets a message box instead of a silent return.
        /// </summary>
        private void FindMatItemInDrawing()
        {
            IHarnessDesign design = FindHelper.GetHarnessDesignInTabbedViewById(m_designs,m_tabbedView,DesignId);
            if (design == null) return;
            if(!matchCodeFigureIdListMap.ContainsKey(selectedMatchCode))
            {
                MessBox faildMessageBox = new MessBox("Figure has not found.");
                faildMessageBox.ShowDialog();
                return;
            }
            // As in the option find, the category comes from the row focused now, not necessarily
            // the right-clicked one.
            ColumnView view = (ColumnView)gridControlMatCost.FocusedView;
            DataRow rolItem = view.GetDataRow(view.FocusedRowHandle);
            string category = rolItem["품명1"].ToString();

            List<string> figureIdList = matchCodeFigureIdListMap[selectedMatchCode];
            if (figureIdList == null) return;
            if (category == "W" || category == "w")
            {
                List<CircuitReference> circuitList = new List<CircuitReference>();
                foreach (string id in figureIdList)
                {
                    CircuitReference circuit = design.Document.Connectivities.FindItem<CircuitReference>(id);
                    if (circuit != null)
                    {
                        if (!circuitList.Contains(circuit))
                            circuitList.Add(circuit);
                    }
                }
                if (circuitList.Count == 0) return;

                List<WireOptionBomItem> wireItemList = new List<WireOptionBomItem>();
                foreach (CircuitReference circuit in circuitList)
                {
                    foreach (WireOptionBomItem wItem in m_wireList)
                    {
                        if (wItem.FirstCircuitReferenceId == circuit.Id || wItem.SecondCircuitReferenceId == circuit.Id)
                        {
                            if (!wireItemList.Contains(wItem))
                            {
                                wireItemList.Add(wItem);
                            }
                        }
                    }

                }
                if (wireItemList.Count == 0) return;

                List<CircuitPair> circuitPairList = new List<CircuitPair>();
                foreach (WireOptionBomItem wireItem in wireItemList)
                {
                    CircuitPair circuitPair = new CircuitPair();
                    circuitPair.FirstCircuitReference = design.Document.Connectivities.FindItem<CircuitReference>(wireItem.FirstCircuitReferenceId);
                    circuitPair.SecondCircuitReference = design.Document.Connectivities.FindItem<CircuitReference>(wireItem.SecondCircuitReferenceId);
                    circuitPair.SegmentIdList = wireItem.segmentIdList;
                    circuitPair.OptionExpressions.Add(wireItem.Option);
                    circuitPair.Length = ChangeToDouble(wireItem.NetLen);
                    circuitPairList.Add(circuitPair);                        
                }  
                FindHelper.SetRouteListView(circuitPairList, design, ref RouteInfoListView, null);
                FindCircuitConnectionTool tool = new FindCircuitConnectionTool(design, selectedMatchCode, circuitPairList, RouteInfoDockPanel, RouteInfoListView, true);
                design.Presentor.Controller = tool;
            }
            else
            {
                FindCostItemsTool tool = new FindCostItemsTool(design, selectedMatchCode, figureIdList, 1.5, true, null, null, true);
                design.Presentor.Controller = tool;
            }
        }
        #endregion

        #region 가공비 BOM List

        /// <summary>
        /// Exports the 가공비 grid unless the answer is No, with a date-stamped file name.
        /// </summary>
        private void toolStripMenuItem4_Click(object sender, EventArgs e)
        {
            YesNoBox yesnoMessageBox = new YesNoBox("Export Excel", "가공비를 Excel파일로 저장하시겠습니까?", false);
            if (yesnoMessageBox.ShowDialog() == DialogResult.No)
            {
                return;
            }
            else
                SaveToExcel(gridControlProCost,"가공비_" + DateTime.Now.ToString("yyyyMMdd"));
        }

        /// <summary>
        /// Styles the 가공비 view in the same way as the material-cost one. Columns captioned 공정수 get
        /// a grey cell background for the whole column, and odd row handles get the stripe. Rows
        /// whose 공정명 text equals one of the five listed labels are then painted yellow over the
        /// stripe, and negative handles are skipped.
        /// </summary>
        private void bandedGridViewProCost_RowStyle(object sender, RowStyleEventArgs e)
        {
            BandedGridView view = sender as BandedGridView;
            if (e.RowHandle >= 0)
            {
                foreach (object column in view.Columns)
                {
                    BandedGridColumn bdColumn = column as BandedGridColumn;
                    if (bdColumn.Caption == "공정수")
                    {
                        bdColumn.AppearanceCell.BackColor = Color.LightGray;
                    }
                }
                if (e.RowHandle % 2 == 1)
                {
                    e.Appearance.BackColor = Color.FromArgb(242, 242, 242);
                }

                string consumeCode = view.GetRowCellDisplayText(e.RowHandle, view.Columns["공정명"]);
                if (consumeCode == "WIRE 절단, 압착공정 계" || consumeCode == "ASS'Y 준비공정 계" || consumeCode == "SUB ASS'Y 공정 계" || consumeCode == "MAIN ASS'Y 공정 계" || consumeCode == "가  공  비  =")
                {
                    e.Appearance.BackColor = System.Drawing.Color.FromArgb(255, 255, 150);
                }
            }
        }
        #endregion
    }
}
