/*
 * Builds two cost grids in the cost report panel and lets the user find the clicked cost entry in
 * the open drawing. The cover table is one banded grid with an item label column, then an amount
 * and two note columns for each sample P/N and for each option. Its cost rows (Cover재료비Row and the
 * others) are kept in fields, and SetPNCOSTBaseRows copies their option amounts into the P/N cost
 * table, so the cover table must be built first. A right-click on either grid stores
 * selectedPNCostCode, selectedOptionCode and pNCostOptionMap. The Find methods later read these to
 * collect figure ids and hand them to a FindCostItemsTool set as the design's controller.
 */
using DevExpress.Spreadsheet;
using DevExpress.Utils;
using DevExpress.XtraBars.Docking2010.Views.Tabbed;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.BandedGrid;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraSplashScreen;
using Lemonade;
using ZenbeNex.Controller;
// using Lemonade.CollectionHelper; (no file declares this namespace)
// using Lemonade.Geometry; (no file declares this namespace)
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using WiringSystem.Model;
using WiringSystem.Presentor;
using WiringSystem.Presentor.CreationTool;
// using WiringSystem.Presentor.Excel; (no file declares this namespace)
// using WiringSystem.Presentor.Excel.ReportExcel; (no file declares this namespace)
// using WiringSystem.Presentor.Gui.UI_ToolBar; (no file declares this namespace)
// using WiringSystem.Presentor.Log; (no file declares this namespace)
using WiringSystem.Presentor.Management;
// using WiringSystem.Presentor.Management.OptionBomProperty; (no file declares this namespace)
// using WiringSystem.Presentor.Network_9192.NetWork_WireBom9192; (no file declares this namespace)
using WiringSystem.Presentor.OptionBom;
using WiringSystem.Presentor.OptionBom_CostTeam;
using WiringSystem.Presentor.Properties;
// using WiringSystem.Presentor.UndoRedoEvent.Command; (no file declares this namespace)
// using WiringSystem.Presentor.Util.CadControl.ControlUtil; (no file declares this namespace)
// using WiringSystem.Presentor.Widget.Loading_Forms; (no file declares this namespace)

namespace WiringSystem.Presentor.Gui.Cost_UI
{
    public partial class CostReportPanel : UserControl
    {
        #region PNCOST
        /// <summary>
        /// Handles a click on the P/N cost grid. On a right click it records the focused row's
        /// P/NO, the focused column as an option code, and which option cells of that row hold "1".
        /// It then shows a menu with up to two Find Design items.
        /// </summary>
        private void gridControlPNCost_MouseClick(object sender, MouseEventArgs e)
        {
            // Both codes are cleared before the button test, so a left click also drops the
            // previous selection and a later menu click can't act on an old cell.
            selectedPNCostCode = "";
            selectedOptionCode = "";

            if (e.Button != MouseButtons.Right) return;

            // DevExpress.XtraGrid에서 상속된 GridView이기 때문에, BaseView가 아니라 ColumnView로 캐스팅해줘도 된다.
            // 다만, selectedRows속성을 사용하고자 한다면 GridView로 캐스팅하는게 맞다.
            ColumnView view = (ColumnView)this.gridControlPNCost.FocusedView;
            // The row and column come from the grid's focus, not from a hit test at e.X/e.Y.
            DataRow selectedRow = view.GetDataRow(view.FocusedRowHandle);
            // GetDataRow gives null when the focused handle is not a data row, and then no menu is
            // shown.
            if (selectedRow == null) return;

            //PN Cost tab context menu
            selectedPNCostCode = selectedRow["P/NO"].ToString();
            // The column's field name stands for the option code. A column such as P/NAME is not
            // an option, so the check below clears it.
            selectedOptionCode = view.FocusedColumn.FieldName;

            // If isExistOption rejects the column, only the P/N item can reach the menu.
            if (!isExistOption(view.FocusedColumn.FieldName) || string.IsNullOrEmpty(view.FocusedColumn.FieldName))
            {
                selectedOptionCode = "";
            }

            // Keeps one flag per option for the clicked row. FindPNCostItemInDrawing later uses
            // these flags to choose which option's figures belong to this P/N.
            foreach (string option in m_optionList)
            {
                // The first click adds the key and later clicks overwrite it. Either way the flag
                // is true only when the cell text is exactly "1", so an empty cell gives false.
                if (!pNCostOptionMap.ContainsKey(option))
                {
                    if (selectedRow[option].ToString()  == "1")
                        pNCostOptionMap.Add(option, true);
                    else
                        pNCostOptionMap.Add(option, false);
                }
                else
                {
                    if(selectedRow[option].ToString() == "1")
                        pNCostOptionMap[option] = true;
                    else
                        pNCostOptionMap[option] = false;
                }
            }

            ContextMenu contextMenu = new ContextMenu();
            // The three branches cover P/N plus option, P/N only and option only. A row with an
            // empty P/NO cell reaches the option-only branch. When both codes are empty, the menu
            // is shown with no items.
            if (!string.IsNullOrEmpty(selectedPNCostCode) && !string.IsNullOrEmpty(selectedOptionCode))
            {
                MenuItem mItem1 = new MenuItem();
                // A single "&" would be read as a menu mnemonic marker, so each literal ampersand
                // is doubled. The trailing "&F" makes F the access key.
                mItem1.Text = "[" + selectedPNCostCode.Replace("&", "&&") + "] Find Design (&F)";
                mItem1.Click += new EventHandler(mItemPNCost_Click);
                contextMenu.MenuItems.Add(mItem1);

                MenuItem mItem2 = new MenuItem();
                // Uses the O access key so it does not share F with the P/N item in the same menu.
                mItem2.Text = "[" + selectedOptionCode.Replace("&", "&&") + "] Find Design (&O)";
                mItem2.Click += new EventHandler(mItemPnOptCost_Click);
                contextMenu.MenuItems.Add(mItem2);
            }
            else if (!string.IsNullOrEmpty(selectedPNCostCode) && string.IsNullOrEmpty(selectedOptionCode))
            {
                MenuItem mItem1 = new MenuItem();
                mItem1.Text = "[" + selectedPNCostCode.Replace("&", "&&") + "] Find Design (&F)";
                mItem1.Click += new EventHandler(mItemPNCost_Click);
                contextMenu.MenuItems.Add(mItem1);
            }
            else if (string.IsNullOrEmpty(selectedPNCostCode) && !string.IsNullOrEmpty(selectedOptionCode))
            {
                MenuItem mItem2 = new MenuItem();
                mItem2.Text = "[" + selectedOptionCode.Replace("&", "&&") + "] Find Design (&O)";
                mItem2.Click += new EventHandler(mItemPnOptCost_Click);
                contextMenu.MenuItems.Add(mItem2);
            }

            // The coordinates are relative to the grid control, so the menu opens at the cursor.
            contextMenu.Show(this.gridControlPNCost, new Point(e.X, e.Y));
        }
        private void mItemPnOptCost_Click(object sender, EventArgs e)
        {
            // Both this item and the cover grid's item use the same option lookup.
            FindPnOptCostItemInDrawing();
        }
        private void mItemPNCost_Click(object sender, EventArgs e)
        {
            FindPNCostItemInDrawing();
        }
        /// <summary>
        /// Highlights every figure tied to selectedOptionCode in the design opened for DesignId. It
        /// first tries the option's own entry in OptionFigureIdMap. If there is none, it falls back
        /// to a sample P/N. Each early exit closes the wait form it opened.
        /// </summary>
        private void FindPnOptCostItemInDrawing()
        {
            if (string.IsNullOrEmpty(selectedOptionCode)) return;

            // Any open wait form is closed first, so only one is shown at a time.
            if (SplashScreenManager.Default != null) SplashScreenManager.CloseForm();
            SplashScreenManager.ShowForm(typeof(LoadingPanelForm), true, true);
            SplashScreenManager.Default.SetWaitFormDescription("OPT : " + selectedOptionCode);

            IHarnessDesign selectedDesign = null;
            // Finds the design with id DesignId among the documents in m_tabbedView. When it is
            // not open, nothing can be highlighted.
            selectedDesign = Helper.FindHelper.GetHarnessDesignInTabbedViewById(m_designs, m_tabbedView, DesignId);
            if (selectedDesign == null)
            {
                SplashScreenManager.CloseForm();
                return;
            } 

            // OptionFigureIdMap maps an option key to pairs whose SecondItem is used below as a
            // figure id. A null or empty map means there is nothing to find.
            ViewOptionDesign viewOptionDesign = new ViewOptionDesign(selectedDesign, m_wireList, m_hsgList);
            if (viewOptionDesign.OptionFigureIdMap == null)
            {
                SplashScreenManager.CloseForm();
                return;
            }
            if (viewOptionDesign.OptionFigureIdMap.Count == 0)
            {
                SplashScreenManager.CloseForm();
                return;
            }                

            List<Pair<string, string>> sidStrList = new List<Pair<string, string>>();
            //선택된 PN의 ID를 찾는다. 
            if (viewOptionDesign.OptionFigureIdMap.ContainsKey(selectedOptionCode))
            {
                // An exact key match uses only that option's pairs.
                sidStrList = viewOptionDesign.OptionFigureIdMap[selectedOptionCode];
            }
            else
            {
                //해당 사양을 찾지 못함.
                //Common에서 처리하자.
                int samplePnIndex = GetSamplePnIndex(selectedOptionCode);
                if (samplePnIndex != -1)
                {
                    foreach (var kvp in viewOptionDesign.OptionFigureIdMap)
                    {
                        // STD entries, in either case spelling, are always included in the
                        // fallback.
                        if (kvp.Key == "STD" || kvp.Key == "std")
                        {
                            sidStrList.AddRange(kvp.Value);
                            continue;
                        }

                        // Every other key is kept when the sample P/N passes it. For example, with
                        // keys STD, A and B and a sample that passes only A, the list gets the
                        // pairs of STD and A.
                        if (_samplePnList[samplePnIndex].Pass(kvp.Key, true)) //EV258-STD   Pass true
                        {
                            //Option은 검증하지 않음.
                            sidStrList.AddRange(kvp.Value);
                        }
                    }
                }
            }

            // Collects the distinct figure ids in first-seen order. List.Contains makes this a
            // linear check for each pair.
            List<string> figureIdSet = new List<string>();
            foreach (Pair<string, string> sidStr in sidStrList)
            {
                if (!figureIdSet.Contains(sidStr.SecondItem)) figureIdSet.Add(sidStr.SecondItem);
            }
            
            // A yellow pen of width 2 and a yellow brush are passed to the tool for drawing the
            // found items.
            Pen pen = new Pen(Color.Yellow, 2);
            Brush brush = Brushes.Yellow;
            FindCostItemsTool findCostItemsTool = new FindCostItemsTool(selectedDesign, selectedOptionCode, figureIdSet, 0, false, pen, brush, true);// WIRE COST UI 실객장 수정시 springFlag 는 true 이어야 한다.
            // Replaces the design's current controller with the find tool. The wait form closes
            // only after this, so it stays up while ViewOptionDesign is built.
            selectedDesign.Presentor.Controller = findCostItemsTool;
            SplashScreenManager.CloseForm();
        }
        /// <summary>
        /// Highlights the figures of the clicked P/N. It goes through OptionFigureIdMap and keeps
        /// the keys that pNCostOptionMap marks true for that row. The setup and early exits are the
        /// same as in the option lookup.
        /// </summary>
        private void FindPNCostItemInDrawing()
        {
            if (string.IsNullOrEmpty(selectedPNCostCode)) return;

            if (SplashScreenManager.Default != null) SplashScreenManager.CloseForm();
            SplashScreenManager.ShowForm(typeof(LoadingPanelForm), true, true);
            SplashScreenManager.Default.SetWaitFormDescription("P/N : " + selectedPNCostCode);

            IHarnessDesign selectedDesign = null;
            selectedDesign = Helper.FindHelper.GetHarnessDesignInTabbedViewById(m_designs, m_tabbedView, DesignId);
            if (selectedDesign == null)
            {
                SplashScreenManager.CloseForm();
                return;
            }

            ViewOptionDesign viewOptionDesign = new ViewOptionDesign(selectedDesign, m_wireList, m_hsgList);
            if (viewOptionDesign.OptionFigureIdMap == null)
            {
                SplashScreenManager.CloseForm();
                return;
            }
            if (viewOptionDesign.OptionFigureIdMap.Count == 0)
            {
                SplashScreenManager.CloseForm();
                return;
            }

            List<string> figureIdSet = new List<string>();
            foreach (var kvp in viewOptionDesign.OptionFigureIdMap)
            {
                // A key without a flag is skipped. For example, a row with "1" under STD and A
                // gives STD=true, A=true and B=false, so only the figures of STD and A are
                // collected.
                if (!pNCostOptionMap.ContainsKey(kvp.Key)) continue;
                if (pNCostOptionMap[kvp.Key] == true)
                {
                    foreach (Pair<string, string> sidStr in kvp.Value)
                    {
                        if (!figureIdSet.Contains(sidStr.SecondItem)) figureIdSet.Add(sidStr.SecondItem);
                    }
                }
            }

            Pen pen = new Pen(Color.Yellow, 2);
            Brush brush = Brushes.Yellow;
            FindCostItemsTool findCostItemsTool = new FindCostItemsTool(selectedDesign, selectedPNCostCode, figureIdSet, 0, false, pen, brush, true);// WIRE COST UI 실객장 수정시 springFlag 는 true 이어야 한다.
            selectedDesign.Presentor.Controller = findCostItemsTool;
            SplashScreenManager.CloseForm();
        }


        /// <summary>
        /// Builds the option-level rows of the P/N cost table, one row per cost category, labelled
        /// in the OPTION column. Each option column copies the cover table's "금액"+option amount for
        /// that category. The rows are kept in fields that SetPNCOSTPartnumberCostDatas reads
        /// later. The table must already have an OPTION column and one column per option.
        /// </summary>
        private void SetPNCOSTBaseRows(ref DataTable dt)
        {
            PNASSYRow = dt.NewRow();
            PNASSYRow["OPTION"] = "ASS'Y";
            foreach (string option in m_optionList)
                PNASSYRow[option] = Cover견적가격Row["금액" + option];

            dt.Rows.Add(PNASSYRow);

            PN재료비Row = dt.NewRow();
            PN재료비Row["OPTION"] = "재료비";
            foreach (string option in m_optionList)
                PN재료비Row[option] = Cover재료비Row["금액" + option];
            dt.Rows.Add(PN재료비Row);

            PN노무비Row = dt.NewRow();
            PN노무비Row["OPTION"] = "노무비";
            foreach (string option in m_optionList)
                PN노무비Row[option] = Cover노무비Row["금액" + option];
            dt.Rows.Add(PN노무비Row);

            PN경비Row = dt.NewRow();
            PN경비Row["OPTION"] = "경비";
            foreach (string option in m_optionList)
                PN경비Row[option] = Cover경비Row["금액" + option];
            dt.Rows.Add(PN경비Row);

            PN물류비Row = dt.NewRow();
            PN물류비Row["OPTION"] = "물류비";
            foreach (string option in m_optionList)
                PN물류비Row[option] = Cover물류비Row["금액" + option];
            dt.Rows.Add(PN물류비Row);

            PN임가공관세Row = dt.NewRow();
            PN임가공관세Row["OPTION"] = "임가공관세";
            foreach (string option in m_optionList)
                PN임가공관세Row[option] = Cover임가공관세Row["금액" + option];
            dt.Rows.Add(PN임가공관세Row);

            PN일관비Row = dt.NewRow();
            PN일관비Row["OPTION"] = "일관비";
            // The 일관비 row takes its value from Cover일반관리비Row, so the label and the source name
            // differ.
            foreach (string option in m_optionList)
                PN일관비Row[option] = Cover일반관리비Row["금액" + option];
            dt.Rows.Add(PN일관비Row);

            PN이윤Row = dt.NewRow();
            PN이윤Row["OPTION"] = "이윤";
            foreach (string option in m_optionList)
                PN이윤Row[option] = Cover이윤Row["금액" + option];
            dt.Rows.Add(PN이윤Row);

            PN재관비Row = dt.NewRow();
            PN재관비Row["OPTION"] = "재관비";
            // The 재관비 row reads Cover재료관리비Row.
            foreach (string option in m_optionList)
                PN재관비Row[option] = Cover재료관리비Row["금액" + option];
            dt.Rows.Add(PN재관비Row);

            PNRnDRow = dt.NewRow();
            PNRnDRow["OPTION"] = "R&D";
            foreach (string option in m_optionList)
                PNRnDRow[option] = CoverRnD비Row["금액" + option];
            dt.Rows.Add(PNRnDRow);

            PN회로수Row = dt.NewRow();
            PN회로수Row["OPTION"] = "회로수";
            // 회로수 is not taken from the cover table. It comes from CircuitCountByOption for each
            // option.
            foreach (string option in m_optionList)
                PN회로수Row[option] = CircuitCountByOption(option).ToString();
            dt.Rows.Add(PN회로수Row);

            PN부품관세Row = dt.NewRow();
            PN부품관세Row["OPTION"] = "부품관세";
            foreach (string option in m_optionList)
                PN부품관세Row[option] = Math.Round(CalculateTariffByOption(option), 2, MidpointRounding.AwayFromZero).ToString();
            dt.Rows.Add(PN부품관세Row);
        }
        /// <summary>
        /// Adds one row per entry of m_partnumberList, numbered 1, 2, 3 and so on in 순. An option
        /// cell is set to 1 when the option is "STD", which applies to every part, or when the part
        /// passes it. Other option cells stay unset, so their text is not "1".
        /// </summary>
        private void SetPNCOSTPartnumberRows(ref DataTable dt)
        {
            int count = 0;
            foreach (PartList pno in m_partnumberList)
            {
                count++;
                DataRow row = dt.NewRow();
                row["순"] = count.ToString();
                row["P/NO"] = pno.PartNumber;
                row["P/NAME"] = pno.Description;
                foreach (string option in m_optionList)
                {
                    if (option == "STD")
                    {
                        row[option] = 1;
                    }
                    else if (pno.Pass(option, true))
                    {
                        row[option] = 1;
                    }
                }
                dt.Rows.Add(row);
            }
        }
        /// <summary>
        /// Gives each P/N row its cost by summing the option-level rows over every option the row
        /// marks with "1". It then derives the ratios. For example, STD ASS'Y 100 plus A 20 gives
        /// 120, and 재료비 60+12=72 gives 재료비율 72/120*100 = "60%". It needs SetPNCOSTBaseRows and
        /// SetPNCOSTPartnumberRows to have run first.
        /// </summary>
        private void SetPNCOSTPartnumberCostDatas(ref DataTable dt)
        {
            foreach (DataRow row in dt.Rows)
            {
                // Rows with an empty P/NO, such as the base rows, are not summed.
                if (string.IsNullOrEmpty(row["P/NO"].ToString())) continue;
                foreach (string option in m_optionList)
                {
                    if (row[option].ToString() == "1")
                    {
                        // Each sum is added to whatever the cell already holds, so the method
                        // expects freshly created rows.
                        row["재료비"] = ChangeToDouble(row["재료비"].ToString()) + ChangeToDouble(PN재료비Row[option].ToString());
                        row["노무비"] = ChangeToDouble(row["노무비"].ToString()) + ChangeToDouble(PN노무비Row[option].ToString());
                        row["경비"] = ChangeToDouble(row["경비"].ToString()) + ChangeToDouble(PN경비Row[option].ToString());
                        row["물류비"] = ChangeToDouble(row["물류비"].ToString()) + ChangeToDouble(PN물류비Row[option].ToString());
                        row["일관비"] = ChangeToDouble(row["일관비"].ToString()) + ChangeToDouble(PN일관비Row[option].ToString());
                        row["이윤"] = ChangeToDouble(row["이윤"].ToString()) + ChangeToDouble(PN이윤Row[option].ToString());
                        row["재관비"] = ChangeToDouble(row["재관비"].ToString()) + ChangeToDouble(PN재관비Row[option].ToString());
                        row["ASS'Y"] = ChangeToDouble(row["ASS'Y"].ToString()) + ChangeToDouble(PNASSYRow[option].ToString());
                        row["R&D"] = ChangeToDouble(row["R&D"].ToString()) + ChangeToDouble(PNRnDRow[option].ToString());
                        row["회로수"] = ChangeToDouble(row["회로수"].ToString()) + ChangeToDouble(PN회로수Row[option].ToString());
                        row["임가공관세"] = ChangeToDouble(row["임가공관세"].ToString()) + ChangeToDouble(PN임가공관세Row[option].ToString());
                        row["부품관세"] = ChangeToDouble(row["부품관세"].ToString()) + ChangeToDouble(PN부품관세Row[option].ToString());
                    }
                }
                // The three ratio columns use Math.Round's default to-even midpoint rule. 회로ASS'Y
                // and 가공비 below round away from zero.
                row["재료비율"] = Math.Round(ChangeToDouble(row["재료비"].ToString()) / ChangeToDouble(row["ASS'Y"].ToString()) * 100, 2).ToString() + "%";
                row["노무비율"] = Math.Round(ChangeToDouble(row["노무비"].ToString()) / ChangeToDouble(row["ASS'Y"].ToString()) * 100, 2).ToString() + "%";
                row["경비율"] = Math.Round(ChangeToDouble(row["경비"].ToString()) / ChangeToDouble(row["ASS'Y"].ToString()) * 100, 2).ToString() + "%";
                // 회로ASS'Y is ASS'Y per circuit, and 가공비 is (노무비+경비) per circuit. For example, 120
                // over 40 circuits gives 3.
                row["회로ASS'Y"] = Math.Round(ChangeToDouble(row["ASS'Y"].ToString()) / ChangeToDouble(row["회로수"].ToString()), 2, MidpointRounding.AwayFromZero);
                row["가공비"] = Math.Round((ChangeToDouble(row["노무비"].ToString()) + ChangeToDouble(row["경비"].ToString())) / ChangeToDouble(row["회로수"].ToString()), 2, MidpointRounding.AwayFromZero);
            }
        }
        private void toExcelToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Any answer other than No goes on to export the cover grid.
            YesNoBox yesNoBox = new YesNoBox("Export Excel", "표지를 Excel파일로 저장하시겠습니까?", false);
            if (yesNoBox.ShowDialog() == DialogResult.No) return;

            // The file name is "표지_" followed by today's date as yyyyMMdd.
            SaveToExcel(gridControlCover, "표지_" + DateTime.Now.ToString("yyyyMMdd"));
        }
        /// <summary>
        /// Colours the cover grid. Every column captioned 금액 gets a light gray cell background.
        /// Each section title row gets pale yellow.
        /// </summary>
        private void bandedGridViewCover_RowStyle(object sender, RowStyleEventArgs e)
        {
            BandedGridView view = sender as BandedGridView;
            // Negative handles are not data rows, so they are left unstyled.
            if (e.RowHandle < 0) return;
            foreach (BandedGridColumn column in view.Columns)
            {
                if (column.Caption == "금액") column.AppearanceCell.BackColor = Color.LightGray;
            }
            string itemName = view.GetRowCellDisplayText(e.RowHandle, view.Columns["항목"]);
            // The match is on exact text, including inner spaces such as the four in "3. 경    비".
            // A label changed in a Cover_Row method must be changed here as well, or the row loses
            // its colour.
            if (itemName == "1. 재 료 비"
                || itemName == "2. 노 무 비"
                || itemName == "3. 경    비"
                || itemName == "4. 가 공 비"
                || itemName == "5. 물 류 비"
                || itemName == "6. 임가공 관세"
                || itemName == "7. 제조 원가"
                || itemName == "8. 일반관리비"
                || itemName == "9. 이    윤"
                || itemName == "10. 재료관리비"
                || itemName == "11. R & D"
                || itemName == "12. 견 적 가 격"
                )
            {
                e.Appearance.BackColor = Color.FromArgb(255, 255, 150);
            }
        }
        /// <summary>
        /// Builds the cover grid's bands and columns, creates a matching DataTable, then adds the
        /// cost rows in their display order. The P/N band cells are filled last by Cover_PnColumn.
        /// </summary>
        private void SetCoverDataTable()
        {
            //Dynamic Columns
            GridBand enableBand1 = new GridBand { Caption = WireBomInfo, Fixed = FixedStyle.Left };
            string[] columnNames1 = { "항목" };
            int length1 = columnNames1.Length;
            BandedGridColumn[] cols1 = new BandedGridColumn[length1];
            for (int i = 0; i < length1; i++)
            {
                cols1[i] = bandedGridViewCover.Columns.AddField(columnNames1[i]);
                cols1[i].OwnerBand = enableBand1;
                cols1[i].Visible = true;
            }
            // Each sample P/N with a part number gets a band with fields "금액", "비고1" and "비고2"
            // followed by the part number. The captions drop the suffix, so every band shows the
            // same three headings.
            foreach (PartList partlist in this._samplePnList)
            {
                if (partlist == null) continue;
                if (string.IsNullOrEmpty(partlist.PartNumber)) continue;
                GridBand enableBand = new GridBand { Caption = partlist.PartNumber };
                string[] columnNames2 = { "금액", "비고1", "비고2" };
                int length2 = columnNames2.Length;
                BandedGridColumn[] cols = new BandedGridColumn[length2];
                for (int i = 0; i < length2; i++)
                {
                    cols[i] = bandedGridViewCover.Columns.AddField(columnNames2[i] + partlist.PartNumber);
                    cols[i].Caption = columnNames2[i];
                    cols[i].OwnerBand = enableBand;
                    cols[i].Visible = true;
                }
            }
            // The option bands follow the same naming. For an option A the fields are 금액A, 비고1A
            // and 비고2A, which the Cover_Row methods split apart again.
            foreach (string option in m_optionList)
            {
                GridBand enableBand = new GridBand { Caption = option };
                string[] columnNames = new string[] { "금액", "비고1", "비고2" };
                int length = columnNames.Length;
                BandedGridColumn[] cols = new BandedGridColumn[length];
                for (int i = 0; i < length; i++)
                {
                    cols[i] = bandedGridViewCover.Columns.AddField(columnNames[i] + option);
                    cols[i].Caption = columnNames[i];
                    cols[i].OwnerBand = enableBand;
                    cols[i].Visible = true;
                }
            }

            // DataColumn built from a name alone has type string. The rounded amounts are
            // therefore stored as text, and readers convert them back through ToString and
            // ChangeToDouble.
            System.Data.DataTable dt = new System.Data.DataTable();

            foreach (BandedGridColumn dynamicColumn in bandedGridViewCover.Columns)
            {
                DataColumn myDataColumn = new DataColumn(dynamicColumn.FieldName);
                dt.Columns.Add(myDataColumn);
            }


            //1. 재료비
            Cover_Row1(ref dt);

            //2. 노무비
            Cover_Row2(ref dt);

            //3. 경비
            Cover_Row3(ref dt);

            //4. 가공비 (노무비+경비)
            Cover_Row4(ref dt);

            //5. 물류비
            Cover_Row5(ref dt);

            //6. 임가공 관세
            Cover_Row6(ref dt);

            //.7. 제조원가(1+2+3+4+5+6)
            Cover_Row7(ref dt);

            //8. 일반관리비
            Cover_Row8(ref dt);

            //9. 이윤
            Cover_Row9(ref dt);

            //10. 재료관리비
            Cover_Row10(ref dt);

            //11. R&D
            Cover_Row11(ref dt);

            //12. 견적가격
            Cover_Row12(ref dt);

            //Pn Colum
            Cover_PnColumn(ref dt);

            // Binding comes before BestFitColumns so widths fit the data. 항목 is set to 250
            // afterwards, so the best fit doesn't override it.
            gridControlCover.DataSource = dt;
            bandedGridViewCover.BestFitColumns();

            bandedGridViewCover.Columns["항목"].Width = 250;
            this.gridControlCover.MouseClick += new System.Windows.Forms.MouseEventHandler(this.gridControlCover_MouseClick);
        }
        /// <summary>
        /// Handles a right click on the cover grid. The option is taken from the caption of the
        /// band that owns the focused column, so the amount and both note columns of an option band
        /// all select that option.
        /// </summary>
        void gridControlCover_MouseClick(object sender, MouseEventArgs e)
        {
            selectedOptionCode = "";

            if (e.Button != MouseButtons.Right) return;

            // DevExpress.XtraGrid에서 상속된 GridView이기 때문에, BaseView가 아니라 ColumnView로 캐스팅해줘도 된다.
            // 다만, selectedRows속성을 사용하고자 한다면 GridView로 캐스팅하는게 맞다.
            ColumnView view = (ColumnView)this.gridControlCover.FocusedView;
            DataRow selectedRow = view.GetDataRow(view.FocusedRowHandle);
            if (selectedRow == null) return;
            
            BandedGridColumn col = view.FocusedColumn as BandedGridColumn;
            // P/N bands and the label band have captions that are not options, and isExistOption
            // is expected to reject them.
            selectedOptionCode = col.OwnerBand.Caption;

            if (!isExistOption(selectedOptionCode) || string.IsNullOrEmpty(view.FocusedColumn.FieldName))
            {
                selectedOptionCode = "";
            }

            ContextMenu contextMenu = new ContextMenu();
            // Only an option item is offered. This handler does not touch selectedPNCostCode.
            if (!string.IsNullOrEmpty(selectedOptionCode))
            {
                MenuItem mItem2 = new MenuItem();
                mItem2.Text = "[" + selectedOptionCode.Replace("&", "&&") + "] Find Design (&F)";
                mItem2.Click += new EventHandler(mItemCoverCost_Click);
                contextMenu.MenuItems.Add(mItem2);
            }

            contextMenu.Show(this.gridControlCover, new Point(e.X, e.Y));
        }
        private void mItemCoverCost_Click(object sender, EventArgs e)
        {
            FindPnOptCostItemInDrawing();
        }
        /// <summary>
        /// Hands every pair of row and option, with every non-null sample P/N, to SetPnColumn for
        /// the 금액 column. For example, 20 rows, 3 options and 2 samples make 120 calls, spacer rows
        /// included.
        /// </summary>
        private void Cover_PnColumn(ref System.Data.DataTable dt)
        {
            foreach (System.Data.DataRow row in dt.Rows)
            {
                foreach (string option in m_optionList)
                {
                    foreach (PartList partlist in this._samplePnList)
                    {
                        if (partlist == null) continue;
                        SetPnColumn(row, partlist, option, "금액");
                    }
                }
            }

        }
        /// <summary>
        /// Adds four rows: the 재료비 total, its KD and LP parts, and a rate row with an empty label.
        /// Amounts are written only to option 금액 columns, so P/N amount cells stay empty here. Note
        /// cells are filled in every band, because the match is a substring match on the column
        /// name.
        /// </summary>
        private void Cover_Row1(ref System.Data.DataTable dt)
        {
            Cover재료비Row = dt.NewRow();
            Cover재료비Row["항목"] = "1. 재 료 비";

            foreach (DataColumn dc in dt.Columns)
            {
                if (dc.ColumnName.Contains("금액"))
                {
                    string option = dc.ColumnName.Replace("금액", "");
                    if (m_optionList.Contains(option))
                    {
                        // The total is the 소요량 and 금액 of 재료비RowTotal for the option, added and
                        // then rounded. For example, 1200.456 + 300.1 gives 1500.56. The parts are
                        // rounded separately, so they can differ from the total in the last digit.
                        Cover재료비Row[dc.ColumnName] = Math.Round(
                            ChangeToDouble(재료비RowTotal["소요량" + option].ToString()) + ChangeToDouble(재료비RowTotal["금액" + option].ToString()), 2, MidpointRounding.AwayFromZero);
                    }
                }
                else if (dc.ColumnName.Contains("비고1"))
                {
                    Cover재료비Row[dc.ColumnName] = "원자재 :";
                }
                else if (dc.ColumnName.Contains("비고2"))
                {
                    Cover재료비Row[dc.ColumnName] = StrWireCost;
                }
            }
            dt.Rows.Add(Cover재료비Row);

            CorverKD재료비row = dt.NewRow();
            CorverKD재료비row["항목"] = "KD 재료비";
            foreach (DataColumn dc in dt.Columns)
            {
                if (dc.ColumnName.Contains("금액"))
                {
                    string option = dc.ColumnName.Replace("금액", "");
                    if (m_optionList.Contains(option))
                    {
                        // The KD row holds only the 소요량 part of the total.
                        CorverKD재료비row[dc.ColumnName] = Math.Round(ChangeToDouble(재료비RowTotal["소요량" + option].ToString()), 2, MidpointRounding.AwayFromZero);
                    }
                }
                else if (dc.ColumnName.Contains("비고1"))
                {
                    CorverKD재료비row[dc.ColumnName] = "환  율 :";
                }
                else if (dc.ColumnName.Contains("비고2"))
                {
                    // The C# literal "\\" is one backslash character, which comes before the USD
                    // rate.
                    CorverKD재료비row[dc.ColumnName] = "\\" + USD.ToString() + "/$";
                }
            }
            dt.Rows.Add(CorverKD재료비row);

            CorverLP재료비row = dt.NewRow();
            CorverLP재료비row["항목"] = "LP 재료비";
            foreach (DataColumn dc in dt.Columns)
            {
                if (dc.ColumnName.Contains("금액"))
                {
                    string option = dc.ColumnName.Replace("금액", "");
                    if (m_optionList.Contains(option))
                    {
                        // The LP row holds only the 금액 part of the total.
                        CorverLP재료비row[dc.ColumnName] = Math.Round(ChangeToDouble(재료비RowTotal["금액" + option].ToString()), 2, MidpointRounding.AwayFromZero);
                    }
                }
                else if (dc.ColumnName.Contains("비고1"))
                {
                    continue;
                }
                else if (dc.ColumnName.Contains("비고2"))
                {
                    CorverLP재료비row[dc.ColumnName] = "\\" + JPY.ToString() + "/￥";
                }
            }
            dt.Rows.Add(CorverLP재료비row);

            // This row has an empty 항목 and no amounts. It only carries the EUR rate in 비고2, and
            // the row styling leaves it uncoloured.
            DataRow Cover환율Row = dt.NewRow();
            Cover환율Row["항목"] = "";
            foreach (DataColumn dc in dt.Columns)
            {
                if (dc.ColumnName.Contains("금액"))
                {

                }
                else if (dc.ColumnName.Contains("비고1"))
                {
                    continue;
                }
                else if (dc.ColumnName.Contains("비고2"))
                {
                    Cover환율Row[dc.ColumnName] = "\\" + EUR.ToString() + "/€";
                }
            }
            dt.Rows.Add(Cover환율Row);
        }
        /// <summary>
        /// The labour row takes 노무비+option from 가공비sumRowTotal, rounded to 2 decimals. Its notes
        /// show the wage as 원/HR. An empty spacer row follows it.
        /// </summary>
        private void Cover_Row2(ref System.Data.DataTable dt)
        {
            Cover노무비Row = dt.NewRow();
            Cover노무비Row["항목"] = "2. 노 무 비";
            foreach (DataColumn dc in dt.Columns)
            {
                if (dc.ColumnName.Contains("금액"))
                {
                    string option = dc.ColumnName.Replace("금액", "");
                    if (m_optionList.Contains(option))
                    {
                        Cover노무비Row[dc.ColumnName] = Math.Round(ChangeToDouble(가공비sumRowTotal["노무비" + option].ToString()), 2, MidpointRounding.AwayFromZero);
                    }
                }
                else if (dc.ColumnName.Contains("비고1"))
                {
                    Cover노무비Row[dc.ColumnName] = "적용 임율 :";
                }
                else if (dc.ColumnName.Contains("비고2"))
                {
                    Cover노무비Row[dc.ColumnName] = Wage + "원/HR";
                }
            }
            dt.Rows.Add(Cover노무비Row);
            DataRow CoverRow3 = dt.NewRow();
            dt.Rows.Add(CoverRow3);
        }
        /// <summary>
        /// The expense row takes 경비+option from 가공비sumRowTotal. Its notes show StrLineType. An
        /// empty spacer row follows it.
        /// </summary>
        private void Cover_Row3(ref System.Data.DataTable dt)
        {
            Cover경비Row = dt.NewRow();
            Cover경비Row["항목"] = "3. 경    비";
            foreach (DataColumn dc in dt.Columns)
            {
                if (dc.ColumnName.Contains("금액"))
                {
                    string option = dc.ColumnName.Replace("금액", "");
                    if (m_optionList.Contains(option))
                    {
                        Cover경비Row[dc.ColumnName] = Math.Round(ChangeToDouble(가공비sumRowTotal["경비" + option].ToString()), 2, MidpointRounding.AwayFromZero);
                    }
                }
                else if (dc.ColumnName.Contains("비고1"))
                {
                    Cover경비Row[dc.ColumnName] = "잡선 여부 :";
                }
                else if (dc.ColumnName.Contains("비고2"))
                {
                    Cover경비Row[dc.ColumnName] = StrLineType;
                }
            }
            dt.Rows.Add(Cover경비Row);
            DataRow CoverRow4 = dt.NewRow();
            dt.Rows.Add(CoverRow4);
        }


        /// <summary>
        /// The 가공비 row adds the 노무비 and 경비 of the same total row before rounding. For example,
        /// 500.2 + 120.3 gives 620.5. The note shows 간접경비율 with "%", and a spacer row follows.
        /// </summary>
        private void Cover_Row4(ref System.Data.DataTable dt)
        {
            Cover가공비Row = dt.NewRow();
            Cover가공비Row["항목"] = "4. 가 공 비";
            foreach (DataColumn dc in dt.Columns)
            {
                if (dc.ColumnName.Contains("금액"))
                {
                    string option = dc.ColumnName.Replace("금액", "");
                    if (m_optionList.Contains(option))
                    {
                        Cover가공비Row[dc.ColumnName] = Math.Round(ChangeToDouble(가공비sumRowTotal["노무비" + option].ToString()) + ChangeToDouble(가공비sumRowTotal["경비" + option].ToString()), 2, MidpointRounding.AwayFromZero);
                    }
                }
                else if (dc.ColumnName.Contains("비고1"))
                {
                    Cover가공비Row[dc.ColumnName] = "간접경비율 :";
                }
                else if (dc.ColumnName.Contains("비고2"))
                {
                    Cover가공비Row[dc.ColumnName] = 간접경비율.ToString() + "%";
                }
            }
            dt.Rows.Add(Cover가공비Row);
            DataRow CoverRow5 = dt.NewRow();
            dt.Rows.Add(CoverRow5);
        }
        #endregion
    }
}
