/*
 * Compares two spreadsheets of the same kind (Wire, Connector or PartNumber rows). HValidationForm
 * loads them, and they appear side by side above two merged result grids. KeySupplement pads each
 * table with blank rows for keys that only the other side has, so that after sorting by key both
 * source grids line up row for row. ExcelCombine then stacks them as Before/After pairs, and
 * ExcelCompare_Part drops the pairs that agree everywhere. The RowCellStyle handlers color
 * differing cells and write Delete, Add or Modify into Remarks, and the FocusedRowChanged handlers
 * select the matching source row. _Type and the two key lists are shared state set by an import,
 * and the export handlers write grids to multi-sheet xlsx files.
 */
using CircuitDesignPackage;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using DevExpress.XtraPrinting;
using DevExpress.XtraPrintingLinks;
// using Lemonade.Utility.Forms; (no file declares this namespace)
using NPOI.SS.UserModel;
using NPOI.XSSF.UserModel;
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;

namespace CircuitDesignPresentor.Gui.Compare {
    public partial class HPnlCompare : XtraUserControl {

        /// <summary>
        /// Keys of the Before table in its row order, with Wire keys trimmed. KeySupplement
        /// rebuilds the list on each import. An After row whose key is missing here is treated as
        /// an addition.
        /// </summary>
        List<string> _bExcelKey;
        /// <summary>
        /// Keys of the After table, built the same way. A Before row whose key is missing here is
        /// treated as a deletion.
        /// </summary>
        List<string> _rExcelKey;
        /// <summary>
        /// Sheet kind copied from the import dialog. Every handler branches on the exact strings
        /// "Wire", "Connector" and "PartNumber" to choose the key column and how many leading
        /// columns to skip.
        /// </summary>
        string _Type;
        /// <summary>
        /// Column positions of the Wire layout, in the same order as the Wire column list in
        /// Create_Download_Form. Its twelve members match the column count ExcelCombine assumes
        /// when it looks for the added Division column at index 12.
        /// </summary>
        public enum WireHeader { Harness = 0, Wire = 1, Sq = 2, Col = 3, Mat = 4, F_Connector = 5, F_Pin = 6, F_Plating = 7, T_Connector = 8, T_Pin = 9, T_Plating = 10, Option = 11 };
        public new event ScrollEventHandler Scroll;
        /// <summary>
        /// Hides the group-by panel on each grid it touches. It widens the row indicator of the
        /// four comparison grids to 50 pixels so the 1-based numbers drawn by the
        /// CustomDrawRowIndicator handlers have room.
        /// </summary>
        public HPnlCompare() {
            InitializeComponent();

            gv_excel1.OptionsView.ShowGroupPanel = false;
            gv_excel2.OptionsView.ShowGroupPanel = false;
            gv_result.OptionsView.ShowGroupPanel = false;
            gv_result_Part.OptionsView.ShowGroupPanel = false;
            gv_Wire_Form.OptionsView.ShowGroupPanel = false;
            gv_Wire_Form.BestFitColumns();
            gv_Connector_Form.OptionsView.ShowGroupPanel = false;
            gv_Connector_Form.BestFitColumns();
            gv_PartNumber_Form.OptionsView.ShowGroupPanel = false;
            gv_PartNumber_Form.BestFitColumns();
            gv_excel1.IndicatorWidth = 50;
            gv_excel2.IndicatorWidth = 50;
            gv_result.IndicatorWidth = 50;
            gv_result_Part.IndicatorWidth = 50;
        }

        //엑셀파일 불러오기시
        private void navButton_Import_Excel_ElementClick(object sender, DevExpress.XtraBars.Navigation.NavElementEventArgs e) {
            // On OK the dialog's fields supply both tables, their file names, the sheet type and
            // two optional cost tables, all of which are read below.
            HValidationForm dialog = new HValidationForm();
            dialog.StartPosition = FormStartPosition.CenterScreen;
            if (dialog.ShowDialog() == DialogResult.OK) {

                gc_Excel1_Before.Text = "(Before) : " + dialog._bExcelName;
                gc_Excel2_After.Text = "(After) : " + dialog._rExcelName;

                // _Type must be assigned before KeySupplement, which picks the key column from it,
                // and before any paint handler runs.
                _Type = dialog._bType;

                gv_excel1.BestFitColumns();
                gv_excel2.BestFitColumns();

                // Rebuilds the key lists, binds the padded tables to both source grids and fills
                // both result grids.
                KeySupplement(dialog._bDataTable, dialog._rDataTable); //엑셀 파일 컨트롤러에 불러오기

                // The cost chart opens only when both cost tables came back. It is modal, so this
                // handler finishes only after the chart window closes.
                if (dialog._wireCostDt != null && dialog._connCostDt != null) {
                    ChartCompare(dialog._bDataTable, dialog._rDataTable, dialog._wireCostDt, dialog._connCostDt); //비용 차트 창 호출
                }
            }
        }
        //클리어버튼
        private void navButton_Clear_ElementClick(object sender, DevExpress.XtraBars.Navigation.NavElementEventArgs e) {
            // Unbinds every grid. PopulateColumns then rebuilds the four comparison grids' columns
            // from the now empty sources, so no stale columns remain.
            gc_excel1.DataSource = null;
            gc_excel2.DataSource = null;
            gc_result.DataSource = null;
            gc_result_Part.DataSource = null;
            gc_Wire_Form.DataSource = null;
            gc_Connector_Form.DataSource = null;
            gc_PartNumber_Form.DataSource = null;

            gv_excel1.PopulateColumns();
            gv_excel2.PopulateColumns();
            gv_result.PopulateColumns();
            gv_result_Part.PopulateColumns();
            gv_excel1.RefreshData();
            gv_excel2.RefreshData();
            gv_result.RefreshData();
            gv_result_Part.RefreshData();
            // Captions return to plain titles; the next import replaces them with the file names.
            gc_Excel1_Before.Text = "Excel 1(Before)";
            gc_Excel2_After.Text = "Excel 2 (After)";
        }

        #region < Grid Row Number >

        /// <summary>
        /// Shows 1-based row numbers in the indicator, so handle 0 shows 1. Negative handles, such
        /// as group or new-item rows, keep their default text.
        /// </summary>
        private void gv_excel1_CustomDrawRowIndicator(object sender, DevExpress.XtraGrid.Views.Grid.RowIndicatorCustomDrawEventArgs e) {
            GridView View = sender as GridView;
            View.IndicatorWidth = 50;
            if (e.RowHandle >= 0) e.Info.DisplayText = (e.RowHandle + 1).ToString();
        }
        /// <summary>
        /// Same numbering as the Before grid, applied to the After grid.
        /// </summary>
        private void gv_excel2_CustomDrawRowIndicator(object sender, DevExpress.XtraGrid.Views.Grid.RowIndicatorCustomDrawEventArgs e) {
            GridView View = sender as GridView;
            View.IndicatorWidth = 50;
            if (e.RowHandle >= 0) e.Info.DisplayText = (e.RowHandle + 1).ToString();
        }

        /// <summary>
        /// Same numbering for the merged result grid, where each key takes two consecutive numbers.
        /// </summary>
        private void gv_result_CustomDrawRowIndicator(object sender, DevExpress.XtraGrid.Views.Grid.RowIndicatorCustomDrawEventArgs e) {
            GridView View = sender as GridView;
            View.IndicatorWidth = 50;
            if (e.RowHandle >= 0) e.Info.DisplayText = (e.RowHandle + 1).ToString();
        }

        /// <summary>
        /// Same numbering for the Add/Delete/Modify grid.
        /// </summary>
        private void gv_result_Part_CustomDrawRowIndicator_1(object sender, DevExpress.XtraGrid.Views.Grid.RowIndicatorCustomDrawEventArgs e) {
            GridView View = sender as GridView;
            View.IndicatorWidth = 50;
            if (e.RowHandle >= 0) e.Info.DisplayText = (e.RowHandle + 1).ToString();
        }

        #endregion

        #region < RowCell Color >

        /// <summary>
        /// Paints a Before cell yellow when its row's key never appears in the After sheet,
        /// skipping the Harness column. Otherwise it paints the cell yellow when the After grid's
        /// cell at the same handle and field differs and the key exists on both sides. Comparing by
        /// handle relies on KeySupplement having sorted both tables by key and padded them to the
        /// same key set.
        /// </summary>
        private void gv_excel1_RowCellStyle(object sender, RowCellStyleEventArgs e) {
            GridView view = sender as GridView;
            if (e.RowHandle >= 0) {
                object key = null;
                if (_Type == "Wire") {
                    key = view.GetRowCellValue(e.RowHandle, "Wire");
                }
                if (_Type == "Connector") {
                    key = view.GetRowCellValue(e.RowHandle, "Name");
                }
                if (_Type == "PartNumber") {
                    key = view.GetRowCellValue(e.RowHandle, "P/NO");
                }
                string Fieldname = e.Column.FieldName;

                // With no key value the cell keeps its default look.
                if (key == null) return;
                // The key is an object here, so the LINQ Contains overload is used. It compares
                // through Equals, which for strings means equal text.
                if (!_rExcelKey.Contains(key)) {
                    if (Fieldname == "Harness") return;
                    e.Appearance.BackColor = Color.Yellow;
                }
                // Both grids are read at the same row handle. Convert.ToString turns null and
                // DBNull into empty strings, so an empty cell and a missing value count as equal.
                if (Convert.ToString(gv_excel1.GetRowCellValue(e.RowHandle, Fieldname)).Trim() != Convert.ToString(gv_excel2.GetRowCellValue(e.RowHandle, Fieldname)).Trim())
                    if (_bExcelKey.Contains(key) && _rExcelKey.Contains(key))
                        e.Appearance.BackColor = Color.Yellow;
            }
        }

        /// <summary>
        /// Mirror of the Before grid's painter for the After grid. Aqua marks keys absent from the
        /// Before sheet and cells that differ from the Before row at the same handle.
        /// </summary>
        private void gv_excel2_RowCellStyle(object sender, RowCellStyleEventArgs e) {
            GridView view = sender as GridView;
            if (e.RowHandle >= 0) {
                object key = null;
                if (_Type == "Wire") {
                    key = view.GetRowCellValue(e.RowHandle, "Wire");
                }
                if (_Type == "Connector") {
                    key = view.GetRowCellValue(e.RowHandle, "Name");
                }
                if (_Type == "PartNumber") {
                    key = view.GetRowCellValue(e.RowHandle, "P/NO");
                }
                string Fieldname = e.Column.FieldName;

                if (key == null) return;
                if (!_bExcelKey.Contains(key)) {
                    if (Fieldname == "Harness") return;
                    e.Appearance.BackColor = Color.Aqua;
                }
                if (Convert.ToString(gv_excel1.GetRowCellValue(e.RowHandle, Fieldname)).Trim() != Convert.ToString(gv_excel2.GetRowCellValue(e.RowHandle, Fieldname)).Trim())
                    if (_rExcelKey.Contains(key) && _bExcelKey.Contains(key)) e.Appearance.BackColor = Color.Aqua;
            }
        }

        /// <summary>
        /// Paints the merged grid, whose rows come in Before/After pairs from ExcelCombine: even
        /// handles are Before and odd handles are After. Besides coloring, it writes Delete, Add or
        /// Modify into Remarks, so the Remarks text shown and exported comes from painting, not
        /// from ExcelCombine.
        /// </summary>
        private void gv_result_RowCellStyle(object sender, RowCellStyleEventArgs e) {
            GridView view = sender as GridView;
            if (e.RowHandle >= 0) {
                string current = string.Empty;
                string next = string.Empty;
                string last = string.Empty;
                string before = string.Empty;
                string key = null;
                string col_key = null;
                if (_Type == "Wire") {
                    // Wire keys are trimmed to match KeySupplement, which trimmed them when it
                    // built the lists; Connector and PartNumber keys are compared as stored.
                    key = view.GetRowCellValue(e.RowHandle, "Wire").ToString().Trim();
                    col_key = "Wire";
                }
                if (_Type == "Connector") {
                    key = view.GetRowCellValue(e.RowHandle, "Name").ToString();
                    col_key = "Name";
                }
                if (_Type == "PartNumber") {
                    key = view.GetRowCellValue(e.RowHandle, "P/NO").ToString();
                    col_key = "P/NO";
                }
                string Fieldname = e.Column.FieldName;

                // Before rows get a blue Division, and their Division and Remarks cells are bold.
                if (e.RowHandle % 2 == 0) {
                    if (Fieldname == "Division" || Fieldname == "Remarks") {
                        if (Fieldname == "Division") {
                            e.Appearance.ForeColor = Color.Blue;
                        }
                        e.Appearance.Font = new Font("Tahoma", 9, System.Drawing.FontStyle.Bold);
                    }
                    // An even row reads the next handle and an odd row reads the previous one; the
                    // last even row of an odd-length grid reads past the end and gets an empty key.
                    current = gv_result.GetRowCellValue(e.RowHandle, col_key).ToString().Trim();
                    next = Convert.ToString(gv_result.GetRowCellValue(e.RowHandle + 1, col_key)).Trim();
                }
                // After rows get a red Division. before holds the key of the paired Before row
                // just above.
                if (e.RowHandle % 2 == 1) {
                    if (Fieldname == "Division" || Fieldname == "Remarks") {
                        if (Fieldname == "Division") {
                            e.Appearance.ForeColor = Color.Red;
                        }
                        e.Appearance.Font = new Font("Tahoma", 9, System.Drawing.FontStyle.Bold);
                    }
                    before = gv_result.GetRowCellValue(e.RowHandle - 1, col_key).ToString().Trim();
                    last = gv_result.GetRowCellValue(e.RowHandle, col_key).ToString().Trim();
                }
                if (key == null || col_key == null) return;

                // A Before row whose key the After sheet never had is a deletion, and its pair is
                // a padding row. Example: Before {W1,W2} and After {W2,W3} give rows W1, W1pad,
                // W2, W2, W3pad, W3. Handle 0 becomes Delete and handle 5 becomes Add.
                if (!_rExcelKey.Contains(key) && e.RowHandle % 2 == 0) {
                    if (!(Fieldname == "Harness") && !(Fieldname == "Division") && !(Fieldname == "Remarks"))
                        e.Appearance.BackColor = Color.Yellow;
                    // Writing Remarks inside a paint event makes the grid repaint. The
                    // display-text check stops the write from repeating once the value is already
                    // there.
                    if (gv_result.GetRowCellDisplayText(e.RowHandle, "Remarks") != "Delete") {
                        gv_result.SetRowCellValue(e.RowHandle, "Remarks", "Delete");
                    }
                    // Returning here keeps the Modify checks below from touching a deleted row.
                    return;
                }
                // An After row whose key the Before sheet never had is an addition.
                if (!_bExcelKey.Contains(key) && e.RowHandle % 2 == 1) {
                    if (!(Fieldname == "Harness") && !(Fieldname == "Division") && !(Fieldname == "Remarks"))
                        e.Appearance.BackColor = Color.Aqua;
                    if (gv_result.GetRowCellDisplayText(e.RowHandle, "Remarks") != "Add") {
                        gv_result.SetRowCellValue(e.RowHandle, "Remarks", "Add");
                    }
                    return;
                }

                // When the pair shares a key, each field that differs from the After row below
                // turns yellow and the row is marked Modify. Division is skipped because it always
                // reads Before against After. Padding rows such as W3pad never color here, because
                // their key is absent from their own side's list.
                if (current == next && current != "" && next != "" && e.RowHandle % 2 == 0) {
                    if (Fieldname == "Division") return;
                    if ((gv_result.GetRowCellValue(e.RowHandle, Fieldname)).ToString().Trim() != (gv_result.GetRowCellValue(e.RowHandle + 1, Fieldname)).ToString().Trim()) {
                        if (_bExcelKey.Contains(key)) {
                            e.Appearance.BackColor = Color.Yellow;
                            if (gv_result.GetRowCellDisplayText(e.RowHandle, "Remarks") != "Modify") {
                                gv_result.SetRowCellValue(e.RowHandle, "Remarks", "Modify");
                                return;
                            }
                        }
                    }
                }
                // Same check for an After row against the Before row above it, in aqua. An odd
                // handle is always at least 1.
                if (last == before && e.RowHandle >= 1 && e.RowHandle % 2 == 1) {
                    if (Fieldname == "Division") return;
                    if ((gv_result.GetRowCellValue(e.RowHandle, Fieldname)).ToString().Trim() != (gv_result.GetRowCellValue(e.RowHandle - 1, Fieldname)).ToString().Trim()) {
                        if (_rExcelKey.Contains(key)) {
                            e.Appearance.BackColor = Color.Aqua;
                            if (gv_result.GetRowCellDisplayText(e.RowHandle, "Remarks") != "Modify") {
                                gv_result.SetRowCellValue(e.RowHandle, "Remarks", "Modify");
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Applies the same coloring and Remarks rules to the Add/Delete/Modify grid. The even/odd
        /// pairing still holds there because ExcelCompare_Part removes whole pairs only.
        /// </summary>
        private void gv_result_Part_RowCellStyle(object sender, RowCellStyleEventArgs e) {
            GridView view = sender as GridView;
            if (e.RowHandle >= 0) {
                string current = string.Empty;
                string next = string.Empty;
                string last = string.Empty;
                string before = string.Empty;
                string key = null;
                string col_key = null;
                if (_Type == "Wire") {
                    key = view.GetRowCellValue(e.RowHandle, "Wire").ToString().Trim();
                    col_key = "Wire";
                }
                if (_Type == "Connector") {
                    key = view.GetRowCellValue(e.RowHandle, "Name").ToString();
                    col_key = "Name";
                }
                if (_Type == "PartNumber") {
                    key = view.GetRowCellValue(e.RowHandle, "P/NO").ToString();
                    col_key = "P/NO";
                }
                string Fieldname = e.Column.FieldName;

                if (e.RowHandle % 2 == 0) {
                    if (Fieldname == "Division" || Fieldname == "Remarks") {
                        if (Fieldname == "Division") {
                            e.Appearance.ForeColor = Color.Blue;
                        }
                        e.Appearance.Font = new Font("Tahoma", 9, System.Drawing.FontStyle.Bold);
                    }
                    current = gv_result_Part.GetRowCellValue(e.RowHandle, col_key).ToString().Trim();
                    next = Convert.ToString(gv_result_Part.GetRowCellValue(e.RowHandle + 1, col_key)).Trim();
                }
                if (e.RowHandle % 2 == 1) {
                    if (Fieldname == "Division" || Fieldname == "Remarks") {
                        if (Fieldname == "Division") {
                            e.Appearance.ForeColor = Color.Red;
                        }
                        e.Appearance.Font = new Font("Tahoma", 9, System.Drawing.FontStyle.Bold);
                    }
                    before = gv_result_Part.GetRowCellValue(e.RowHandle - 1, col_key).ToString().Trim();
                    last = gv_result_Part.GetRowCellValue(e.RowHandle, col_key).ToString().Trim();
                }
                if (key == null || col_key == null) return;

                if (!_rExcelKey.Contains(key) && e.RowHandle % 2 == 0) {
                    if (!(Fieldname == "Harness") && !(Fieldname == "Division") && !(Fieldname == "Remarks"))
                        e.Appearance.BackColor = Color.Yellow;
                    if (gv_result_Part.GetRowCellDisplayText(e.RowHandle, "Remarks") != "Delete") {
                        gv_result_Part.SetRowCellValue(e.RowHandle, "Remarks", "Delete");
                    }
                    return;
                }
                if (!_bExcelKey.Contains(key) && e.RowHandle % 2 == 1) {
                    if (!(Fieldname == "Harness") && !(Fieldname == "Division") && !(Fieldname == "Remarks"))
                        e.Appearance.BackColor = Color.Aqua;
                    if (gv_result_Part.GetRowCellDisplayText(e.RowHandle, "Remarks") != "Add") {
                        gv_result_Part.SetRowCellValue(e.RowHandle, "Remarks", "Add");
                    }
                    return;
                }

                if (current == next && current != "" && next != "" && e.RowHandle % 2 == 0) {
                    if (Fieldname == "Division") return;
                    if ((gv_result_Part.GetRowCellValue(e.RowHandle, Fieldname)).ToString().Trim() != (gv_result_Part.GetRowCellValue(e.RowHandle + 1, Fieldname)).ToString().Trim()) {
                        if (_bExcelKey.Contains(key)) {
                            e.Appearance.BackColor = Color.Yellow;
                            if (gv_result_Part.GetRowCellDisplayText(e.RowHandle, "Remarks") != "Modify") {
                                gv_result_Part.SetRowCellValue(e.RowHandle, "Remarks", "Modify");
                                return;
                            }
                        }
                    }
                }
                if (last == before && e.RowHandle >= 1 && e.RowHandle % 2 == 1) {
                    if (Fieldname == "Division") return;
                    if ((gv_result_Part.GetRowCellValue(e.RowHandle, Fieldname)).ToString().Trim() != (gv_result_Part.GetRowCellValue(e.RowHandle - 1, Fieldname)).ToString().Trim()) {
                        if (_rExcelKey.Contains(key)) {
                            e.Appearance.BackColor = Color.Aqua;
                            if (gv_result_Part.GetRowCellDisplayText(e.RowHandle, "Remarks") != "Modify") {
                                gv_result_Part.SetRowCellValue(e.RowHandle, "Remarks", "Modify");
                            }
                        }
                    }
                }
            }
        }

        #endregion

        #region < Row Select >

        /// <summary>
        /// Maps the focused result row back to the source grids. Result handle h belongs to source
        /// row h / 2, because each key contributes one Before and one After row to the stacked
        /// result and both source grids are sorted by the same key. Example: handle 5, the After
        /// row of the third key, selects row 2 in both source grids.
        /// </summary>
        private void gv_result_FocusedRowChanged(object sender, FocusedRowChangedEventArgs e) {
            GridView view = sender as GridView;
            // The source grids allow multi-cell selection, so the previous highlight is cleared
            // first or it would accumulate.
            gv_excel1.ClearSelection();
            gv_excel2.ClearSelection();
            if (e.FocusedRowHandle >= 0 && e.FocusedRowHandle < gv_result.RowCount) {
                string current = string.Empty;
                string next = string.Empty;
                string last = string.Empty;
                string before = string.Empty;
                string key = null;
                string col_key = null;
                int start_col = 0;
                if (_Type == "Wire") {
                    key = view.GetRowCellValue(e.FocusedRowHandle, "Wire").ToString().Trim();
                    col_key = "Wire";
                    start_col = 2;
                    // The key cell is selected at once: column 1 for Wire and Connector, where
                    // column 0 is Harness, and column 0 for PartNumber.
                    gv_excel1.SelectCell(e.FocusedRowHandle / 2, gv_excel1.Columns[1]);
                    gv_excel2.SelectCell(e.FocusedRowHandle / 2, gv_excel2.Columns[1]);
                }
                if (_Type == "Connector") {
                    key = view.GetRowCellValue(e.FocusedRowHandle, "Name").ToString();
                    col_key = "Name";
                    start_col = 2;
                    gv_excel1.SelectCell(e.FocusedRowHandle / 2, gv_excel1.Columns[1]);
                    gv_excel2.SelectCell(e.FocusedRowHandle / 2, gv_excel2.Columns[1]);
                }
                if (_Type == "PartNumber") {
                    key = view.GetRowCellValue(e.FocusedRowHandle, "P/NO").ToString();
                    col_key = "P/NO";
                    start_col = 1;
                    gv_excel1.SelectCell(e.FocusedRowHandle / 2, gv_excel1.Columns[0]);
                    gv_excel2.SelectCell(e.FocusedRowHandle / 2, gv_excel2.Columns[0]);
                }

                if (e.FocusedRowHandle % 2 == 0) {
                    current = gv_result.GetRowCellValue(e.FocusedRowHandle, col_key).ToString().Trim();
                    next = Convert.ToString(gv_result.GetRowCellValue(e.FocusedRowHandle + 1, col_key)).Trim();
                }
                if (e.FocusedRowHandle % 2 == 1) {
                    before = gv_result.GetRowCellValue(e.FocusedRowHandle - 1, col_key).ToString().Trim();
                    last = gv_result.GetRowCellValue(e.FocusedRowHandle, col_key).ToString().Trim();
                }
                if (key == null || col_key == null) return;

                // For Delete and Add rows the whole source row is focused and selected.
                if (!_rExcelKey.Contains(key) && e.FocusedRowHandle % 2 == 0) {
                    gv_excel1.FocusedRowHandle = gv_excel1.GetDataSourceRowIndex(e.FocusedRowHandle / 2);
                    gv_excel2.FocusedRowHandle = gv_excel1.GetDataSourceRowIndex(e.FocusedRowHandle / 2);
                    gv_excel1.SelectRow(e.FocusedRowHandle / 2);
                    gv_excel2.SelectRow(e.FocusedRowHandle / 2);
                    return;
                }
                if (!_bExcelKey.Contains(key) && e.FocusedRowHandle % 2 == 1) {
                    gv_excel1.FocusedRowHandle = gv_excel1.GetDataSourceRowIndex(e.FocusedRowHandle / 2);
                    gv_excel2.FocusedRowHandle = gv_excel1.GetDataSourceRowIndex(e.FocusedRowHandle / 2);
                    gv_excel1.SelectRow(e.FocusedRowHandle / 2);
                    gv_excel2.SelectRow(e.FocusedRowHandle / 2);
                    return;
                }

                // For a key kept on both sides, the whole row is selected only when some column
                // from start_col on differs within the pair. After ExcelCombine's reordering,
                // start_col 2 passes Division and Remarks. An unchanged pair leaves just the key
                // cell selected.
                if (current == next && current != "" && next != "" && e.FocusedRowHandle % 2 == 0) {
                    for (int i = start_col; i < gv_result.Columns.Count; i++) {
                        if ((gv_result.GetRowCellValue(e.FocusedRowHandle, gv_result.Columns[i])).ToString().Trim() != (gv_result.GetRowCellValue(e.FocusedRowHandle + 1, gv_result.Columns[i])).ToString().Trim()) {
                            if (_bExcelKey.Contains(key)) {
                                gv_excel1.FocusedRowHandle = gv_excel1.GetDataSourceRowIndex(e.FocusedRowHandle / 2);
                                gv_excel2.FocusedRowHandle = gv_excel1.GetDataSourceRowIndex(e.FocusedRowHandle / 2);
                                gv_excel1.SelectRow(e.FocusedRowHandle / 2);
                                gv_excel2.SelectRow(e.FocusedRowHandle / 2);
                                return;
                            }
                        }
                    }
                }
                if (last == before && e.FocusedRowHandle >= 1 && e.FocusedRowHandle % 2 == 1) {
                    for (int i = start_col; i < gv_result.Columns.Count; i++) {
                        if ((gv_result.GetRowCellValue(e.FocusedRowHandle, gv_result.Columns[i])).ToString().Trim() != (gv_result.GetRowCellValue(e.FocusedRowHandle - 1, gv_result.Columns[i])).ToString().Trim()) {
                            if (_rExcelKey.Contains(key)) {
                                gv_excel1.FocusedRowHandle = gv_excel1.GetDataSourceRowIndex(e.FocusedRowHandle / 2);
                                gv_excel2.FocusedRowHandle = gv_excel1.GetDataSourceRowIndex(e.FocusedRowHandle / 2);
                                gv_excel1.SelectRow(e.FocusedRowHandle / 2);
                                gv_excel2.SelectRow(e.FocusedRowHandle / 2);
                                return;
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Works like the merged grid's handler, but identical pairs were removed from this grid,
        /// so h / 2 no longer points at the source row. LocateByValue finds the gv_excel1 row whose
        /// key column holds the focused key, and that handle serves both source grids, which share
        /// one sorted order.
        /// </summary>
        private void gv_result_Part_FocusedRowChanged(object sender, FocusedRowChangedEventArgs e) {
            GridView view = sender as GridView;
            gv_excel1.ClearSelection();
            gv_excel2.ClearSelection();
            if (e.FocusedRowHandle >= 0 && e.FocusedRowHandle < gv_result_Part.RowCount) {
                string current = string.Empty;
                string next = string.Empty;
                string last = string.Empty;
                string before = string.Empty;
                string key = null;
                string col_key = null;
                int start_col = 0;
                int position = 0;
                if (_Type == "Wire") {
                    key = view.GetRowCellValue(e.FocusedRowHandle, "Wire").ToString().Trim();
                    col_key = "Wire";
                    start_col = 2;
                    position = gv_excel1.LocateByValue(col_key, key);
                    gv_excel1.SelectCell(position, gv_excel1.Columns[1]);
                    gv_excel2.SelectCell(position, gv_excel2.Columns[1]);
                }
                if (_Type == "Connector") {
                    key = view.GetRowCellValue(e.FocusedRowHandle, "Name").ToString();
                    col_key = "Name";
                    start_col = 2;
                    position = gv_excel1.LocateByValue(col_key, key);
                    gv_excel1.SelectCell(position, gv_excel1.Columns[1]);
                    gv_excel2.SelectCell(position, gv_excel2.Columns[1]);
                }
                if (_Type == "PartNumber") {
                    key = view.GetRowCellValue(e.FocusedRowHandle, "P/NO").ToString();
                    col_key = "P/NO";
                    start_col = 1;
                    position = gv_excel1.LocateByValue(col_key, key);
                    gv_excel1.SelectCell(position, gv_excel1.Columns[0]);
                    gv_excel2.SelectCell(position, gv_excel2.Columns[0]);
                }

                if (e.FocusedRowHandle % 2 == 0) {
                    current = gv_result_Part.GetRowCellValue(e.FocusedRowHandle, col_key).ToString().Trim();
                    next = Convert.ToString(gv_result_Part.GetRowCellValue(e.FocusedRowHandle + 1, col_key)).Trim();
                }
                if (e.FocusedRowHandle % 2 == 1) {
                    before = gv_result_Part.GetRowCellValue(e.FocusedRowHandle - 1, col_key).ToString().Trim();
                    last = gv_result_Part.GetRowCellValue(e.FocusedRowHandle, col_key).ToString().Trim();
                }
                if (key == null || col_key == null) return;

                if (!_rExcelKey.Contains(key) && e.FocusedRowHandle % 2 == 0) {
                    gv_excel1.FocusedRowHandle = gv_excel1.GetDataSourceRowIndex(position);
                    gv_excel2.FocusedRowHandle = gv_excel1.GetDataSourceRowIndex(position);
                    gv_excel1.SelectRow(position);
                    gv_excel2.SelectRow(position);
                    return;
                }
                if (!_bExcelKey.Contains(key) && e.FocusedRowHandle % 2 == 1) {
                    gv_excel1.FocusedRowHandle = gv_excel1.GetDataSourceRowIndex(position);
                    gv_excel2.FocusedRowHandle = gv_excel1.GetDataSourceRowIndex(position);
                    gv_excel1.SelectRow(position);
                    gv_excel2.SelectRow(position);
                    return;
                }

                if (current == next && current != "" && next != "" && e.FocusedRowHandle % 2 == 0) {
                    for (int i = start_col; i < gv_result_Part.Columns.Count; i++) {
                        if ((gv_result_Part.GetRowCellValue(e.FocusedRowHandle, gv_result_Part.Columns[i])).ToString().Trim() != (gv_result_Part.GetRowCellValue(e.FocusedRowHandle + 1, gv_result_Part.Columns[i])).ToString().Trim()) {
                            if (_bExcelKey.Contains(key)) {

                                gv_excel1.FocusedRowHandle = gv_excel1.GetDataSourceRowIndex(position);
                                gv_excel2.FocusedRowHandle = gv_excel1.GetDataSourceRowIndex(position);
                                gv_excel1.SelectRow(position);
                                gv_excel2.SelectRow(position);
                                return;
                            }
                        }
                    }
                }
                if (last == before && e.FocusedRowHandle >= 1 && e.FocusedRowHandle % 2 == 1) {
                    for (int i = start_col; i < gv_result_Part.Columns.Count; i++) {
                        if ((gv_result_Part.GetRowCellValue(e.FocusedRowHandle, gv_result_Part.Columns[i])).ToString().Trim() != (gv_result_Part.GetRowCellValue(e.FocusedRowHandle - 1, gv_result_Part.Columns[i])).ToString().Trim()) {
                            if (_rExcelKey.Contains(key)) {

                                gv_excel1.FocusedRowHandle = gv_excel1.GetDataSourceRowIndex(position);
                                gv_excel2.FocusedRowHandle = gv_excel1.GetDataSourceRowIndex(position);
                                gv_excel1.SelectRow(position);
                                gv_excel2.SelectRow(position);
                                return;
                            }
                        }
                    }
                }
            }
        }

        #endregion

        #region < Export Button >

        /// <summary>
        /// Exports the merged grid, the Add/Delete/Modify grid and the After grid as three sheets
        /// of one xlsx.
        /// </summary>
        private void navButton_Export_Result_ElementClick(object sender, DevExpress.XtraBars.Navigation.NavElementEventArgs e) {
            // Does nothing until both source grids have rows. RowCount counts visible rows, so a
            // filter that hides every row also blocks the export.
            if (gv_excel1.RowCount < 1 || gv_excel2.RowCount < 1) return;
            List<DevExpress.XtraGrid.GridControl> gridConList = new List<DevExpress.XtraGrid.GridControl>();

            // Sheet indexes follow the order in which the grids are added to gridConList below.
            Dictionary<int, string> sheetNamesMap = new Dictionary<int, string> { { 0, "All_Compare" }, { 1, "Part_Compare" }, { 2, "Excel2_After" } };

            // Auto width is turned off so that BestFitColumns sizes each column to its content and
            // the export keeps those widths instead of squeezing columns into the view.
            gv_result.OptionsView.ColumnAutoWidth = false;
            gv_result_Part.OptionsView.ColumnAutoWidth = false;
            gv_excel2.OptionsView.ColumnAutoWidth = false;
            gv_result.OptionsPrint.AutoWidth = false;
            gv_result_Part.OptionsPrint.AutoWidth = false;
            gv_excel2.OptionsPrint.AutoWidth = false;
            gv_result.BestFitColumns();
            gv_result_Part.BestFitColumns();
            gv_excel2.BestFitColumns();

            gridConList.Add(gc_result);
            gridConList.Add(gc_result_Part);
            gridConList.Add(gc_excel2);

            if (sheetNamesMap.Count != 0 && gridConList.Count != 0)
                MultipleSheetsExportToExcel_FileDialog("Compare_Result", sheetNamesMap, gridConList);

            // Restores the on-screen layout. PopulateColumns rebuilds the columns from the data
            // source, which drops the best-fit widths.
            gv_result.OptionsView.ColumnAutoWidth = true;
            gv_result_Part.OptionsView.ColumnAutoWidth = true;
            gv_excel2.OptionsView.ColumnAutoWidth = true;
            gv_result.PopulateColumns();
            gv_result_Part.PopulateColumns();
            gv_excel2.PopulateColumns();
        }

        /// <summary>
        /// Fills three header-only tables for the Wire, Connector and PartNumber layouts and saves
        /// them as one workbook with one sheet per layout.
        /// </summary>
        private void navButton_Download_Form_ElementClick(object sender, DevExpress.XtraBars.Navigation.NavElementEventArgs e) {
            // Index 1 is the Add/Delete/Modify tab; the page holding the form grids has
            // PageVisible set to false in the designer.
            xtraTabControl1.SelectedTabPageIndex = 1;
            List<DevExpress.XtraGrid.GridControl> gridConList = new List<DevExpress.XtraGrid.GridControl>();
            Dictionary<int, string> sheetNamesMap = new Dictionary<int, string> { { 0, "Wire_Form" }, { 1, "Connector_Form" }, { 2, "PartNumber_Form" } };
            Create_Download_Form();
            gridConList.Add(gc_Wire_Form);
            gridConList.Add(gc_Connector_Form);
            gridConList.Add(gc_PartNumber_Form);
            // The map always has three entries here, so the save dialog always opens.
            if (sheetNamesMap.Count != 0) MultipleSheetsExportToExcel_FileDialog("Download_Form", sheetNamesMap, gridConList);
        }

        #endregion

        #region < Chart >

        /// <summary>
        /// Prices each row of the Before (dt1) and After (dt2) sheets against the wire cost table
        /// dt3 or the connector cost table dt4. It sums those costs and passes the totals, plus
        /// tables from ECDHelper, to the modal ECDChartForm. For PartNumber neither branch runs, so
        /// the form receives zero totals and four empty tables.
        /// </summary>
        private void ChartCompare(DataTable dt1, DataTable dt2, DataTable dt3, DataTable dt4) {

            // Copy followed by Clear keeps the cost table's columns with no rows, so ImportRow can
            // append matched cost rows with the same schema.
            DataTable dt1_1 = dt3.Copy(); //차트에 사용될 dt
            DataTable dt2_1 = dt3.Copy(); //차트에 사용될 dt
            DataTable dt3_1 = dt4.Copy(); //차트에 사용될 dt
            DataTable dt4_1 = dt4.Copy(); //차트에 사용될 dt
            dt1_1.Clear();
            dt2_1.Clear();
            dt3_1.Clear();
            dt4_1.Clear();
            int Total_Before = 0;
            int Total_After = 0;
            int Con_Total_B = 0;
            int Con_Total_A = 0;

            int All_Total_befor = 0;
            int All_Total_after = 0;
            DataTable SqCost_B, SqCost_A, MatCost_B, MatCost_A;
            SqCost_B = new DataTable();
            SqCost_A = new DataTable();
            MatCost_B = new DataTable();
            MatCost_A = new DataTable();
            if (_Type == "Wire") {
                // For each wire, the first cost row with the same Sq and Mat text is copied and
                // its Cost added. Example: three Before wires sharing Sq and Mat with Cost 10 add
                // three rows and 30 to Total_Before. A wire with no matching cost row adds
                // nothing.
                for (int i = 0; i < dt1.Rows.Count; i++) {
                    for (int j = 0; j < dt3.Rows.Count; j++) {
                        if (dt1.Rows[i]["Sq"].ToString() == dt3.Rows[j]["Sq"].ToString() && dt1.Rows[i]["Mat"].ToString() == dt3.Rows[j]["Mat"].ToString()) {
                            dt1_1.ImportRow(dt3.Rows[j]);
                            // Cost must be integer text, since Convert.ToInt32 throws on anything
                            // else; the running totals are plain int.
                            Total_Before += Convert.ToInt32(dt3.Rows[j]["Cost"].ToString());
                            // Setting j to the last index ends the inner loop after the increment,
                            // so only the first match counts.
                            j = dt3.Rows.Count - 1;
                        }
                    }
                }
                for (int i = 0; i < dt2.Rows.Count; i++) {
                    for (int j = 0; j < dt3.Rows.Count; j++) {
                        if (dt2.Rows[i]["Sq"].ToString() == dt3.Rows[j]["Sq"].ToString() && dt2.Rows[i]["Mat"].ToString() == dt3.Rows[j]["Mat"].ToString()) {
                            dt2_1.ImportRow(dt3.Rows[j]);
                            Total_After += Convert.ToInt32(dt3.Rows[j]["Cost"].ToString());
                            j = dt3.Rows.Count - 1;
                        }
                    }
                }

                All_Total_befor = Total_Before;
                All_Total_after = Total_After;

                // The matched rows, one per wire, go through ECDHelper's SqCost and MatCost, and
                // the results are sorted by Sq and Mat with DtSort.
                var ch = new ECDHelper();
                SqCost_B = ch.SqCost(dt1_1);
                SqCost_A = ch.SqCost(dt2_1);
                MatCost_B = ch.MatCost(dt1_1);
                MatCost_A = ch.MatCost(dt2_1);
                SqCost_B = ch.DtSort(SqCost_B, "Sq");
                SqCost_A = ch.DtSort(SqCost_A, "Sq");
                MatCost_B = ch.DtSort(MatCost_B, "Mat");
                MatCost_A = ch.DtSort(MatCost_A, "Mat");
            }

            if (_Type == "Connector") {
                // Connectors are priced the same way, by exact PartNumber text and first match
                // only.
                for (int i = 0; i < dt1.Rows.Count; i++) {
                    for (int j = 0; j < dt4.Rows.Count; j++) {
                        if (dt1.Rows[i]["PartNumber"].ToString() == dt4.Rows[j]["PartNumber"].ToString()) {
                            dt3_1.ImportRow(dt4.Rows[j]);
                            Con_Total_B += Convert.ToInt32(dt4.Rows[j]["Cost"].ToString());
                            j = dt4.Rows.Count - 1;
                        }
                    }
                }
                for (int i = 0; i < dt2.Rows.Count; i++) {
                    for (int j = 0; j < dt4.Rows.Count; j++) {
                        if (dt2.Rows[i]["PartNumber"].ToString() == dt4.Rows[j]["PartNumber"].ToString()) {
                            dt4_1.ImportRow(dt4.Rows[j]);
                            Con_Total_A += Convert.ToInt32(dt4.Rows[j]["Cost"].ToString());
                            j = dt4.Rows.Count - 1;
                        }
                    }
                }

                All_Total_befor = Con_Total_B;
                All_Total_after = Con_Total_A;
                var ch = new ECDHelper();
                // Here all four chart tables come from MfcCost, and only the first two are sorted
                // by Manufacturer.
                SqCost_B = ch.MfcCost(dt3_1);
                SqCost_A = ch.MfcCost(dt4_1);
                MatCost_B = ch.MfcCost(dt3_1);
                MatCost_A = ch.MfcCost(dt4_1);
                SqCost_B = ch.DtSort(SqCost_B, "Manufacturer");
                SqCost_A = ch.DtSort(SqCost_A, "Manufacturer");
            }
            // The form also receives _Type, and ShowDialog blocks until it closes.
            ECDChartForm ECD_form = new ECDChartForm(All_Total_befor, All_Total_after, SqCost_B, SqCost_A, MatCost_B, MatCost_A, this._Type);
            ECD_form.StartPosition = FormStartPosition.CenterScreen;
            ECD_form.ShowDialog();
        }
        
        #endregion

        #region < KeySupplement,ExcelCombine,GetExcelFileSave,MultipleSheetsExportToExcel >
        
        /// <summary>
        /// Builds the key lists and pads each sheet with blank rows for keys found only on the
        /// other side. Afterwards both tables hold the same keys, and sorting on the key lines them
        /// up row for row. A padded row keeps the columns before start_col (Harness and key for
        /// Wire/Connector, key only for PartNumber) and blanks the rest. Wire keys are trimmed but
        /// Connector and PartNumber keys are not, so the paint handlers read those keys untrimmed.
        /// </summary>
        private void KeySupplement(DataTable dt1, DataTable dt2) {
            _bExcelKey = new List<string>();
            _rExcelKey = new List<string>();
            string key = "";
            int start_col = 0;
            string col_key = "";
            // Padding goes into these copies, so the dialog's tables stay as loaded; ChartCompare
            // later reads those originals.
            DataTable b = dt1.Copy();
            DataTable r = dt2.Copy();
            // All four grids are unbound and their columns rebuilt before rebinding, so columns
            // from an earlier import of another sheet kind do not linger.
            gc_excel1.DataSource = null;
            gc_excel2.DataSource = null;
            gc_result.DataSource = null;
            gc_result_Part.DataSource = null;
            gv_excel1.PopulateColumns();
            gv_excel2.PopulateColumns();
            gv_result.PopulateColumns();
            gv_result_Part.PopulateColumns();
            gv_excel1.BestFitColumns();
            gv_excel2.BestFitColumns();
            gv_result.BestFitColumns();
            gv_result_Part.BestFitColumns();
            if (_Type == "Wire") {
                for (int i = 0; i < dt1.Rows.Count; i++) {
                    key = dt1.Rows[i]["Wire"].ToString().Trim();
                    _bExcelKey.Add(key);
                }
                for (int i = 0; i < dt2.Rows.Count; i++) {
                    key = dt2.Rows[i]["Wire"].ToString().Trim();
                    _rExcelKey.Add(key);
                }
                start_col = 2;
                col_key = "Wire";
            }

            if (_Type == "Connector") {
                for (int i = 0; i < dt1.Rows.Count; i++) {
                    key = dt1.Rows[i]["Name"].ToString();
                    _bExcelKey.Add(key);
                }
                for (int i = 0; i < dt2.Rows.Count; i++) {
                    key = dt2.Rows[i]["Name"].ToString();
                    _rExcelKey.Add(key);
                }
                start_col = 2;
                col_key = "Name";
            }

            if (_Type == "PartNumber") {
                for (int i = 0; i < dt1.Rows.Count; i++) {
                    key = dt1.Rows[i]["P/NO"].ToString();
                    _bExcelKey.Add(key);
                }
                for (int i = 0; i < dt2.Rows.Count; i++) {
                    key = dt2.Rows[i]["P/NO"].ToString();
                    _rExcelKey.Add(key);
                }
                start_col = 1;
                col_key = "P/NO";
            }
            // For each After key missing from Before, the After row at the same index is copied,
            // blanked from start_col on, and appended to b. Index i lines up with dt2 because
            // _rExcelKey was filled in row order. Blanking a copy keeps dt2 unchanged. Example:
            // Before {W1,W2}, After {W2,W3} gives b a W3 row with only Harness and Wire filled.
            for (int i = 0; i < _rExcelKey.Count; i++) {
                if (!_bExcelKey.Contains(_rExcelKey[i])) {
                    DataTable checkInnerDtTable = dt2.Copy();
                    DataRow dr = checkInnerDtTable.Rows[i];
                    for (int j = start_col; j < dt2.Columns.Count; j++) {
                        dr[j] = "";
                    }
                    b.ImportRow(dr);
                }
            }
            // Same padding in the other direction. Index i still finds the right row in b's copy
            // because b begins with dt1's rows in order, and padding was only appended after them.
            // In the example, r gains a W1 row.
            for (int i = 0; i < _bExcelKey.Count; i++) {
                if (!_rExcelKey.Contains(_bExcelKey[i])) {
                    DataTable checkInnerDtTable = b.Copy();
                    DataRow dr = checkInnerDtTable.Rows[i];
                    for (int j = start_col; j < dt1.Columns.Count; j++) {
                        dr[j] = "";
                    }
                    r.ImportRow(dr);
                }
            }
            // Both grids show their tables through DefaultView, so sorting here puts equal keys at
            // the same row handle in both grids, provided each key occurs once per sheet.
            DataView Bview = b.DefaultView;
            Bview.Sort = col_key;
            DataView Rview = r.DefaultView;
            Rview.Sort = col_key;

            gc_excel1.DataSource = b;
            gc_excel2.DataSource = r;

            // The paint handlers read the key lists, which exist only from this point, so they are
            // attached here.
            gv_excel1.RowCellStyle += gv_excel1_RowCellStyle;
            gv_excel2.RowCellStyle += gv_excel2_RowCellStyle;
            //엑셀 컨트롤
            gv_result.RowCellStyle += gv_result_RowCellStyle;
            gv_result_Part.RowCellStyle += gv_result_Part_RowCellStyle;
            //all_compare마지막 컨트롤러
            gc_result.DataSource = ExcelCombine(b, r);
            //part_compare
            gc_result_Part.DataSource = ExcelCompare_Part(b, r);
        }

        /// <summary>
        /// Merges the padded Before and After tables, adds Division and Remarks columns, sorts by
        /// key and moves the two new columns to the front. Division is set by position alone, even
        /// rows Before and odd rows After, which is the pairing the paint and focus handlers
        /// assume.
        /// </summary>
        private DataTable ExcelCombine(DataTable dt1, DataTable dt2) { //엑셀창 2개 합침.
            DataTable dt3 = dt1.Copy();
            DataTable dt4 = dt2.Copy();
            dt3.Merge(dt4);
            int start_col = 0;
            string col_key = "";
            if (_Type == "Wire") {
                // start_col is the index where Division lands. The Wire, Connector and PartNumber
                // layouts in Create_Download_Form have 12, 5 and 3 columns.
                start_col = 12;
                col_key = "Wire";
            }
            if (_Type == "Connector") {
                start_col = 5;
                col_key = "Name";
            }
            if (_Type == "PartNumber") {
                start_col = 3;
                col_key = "P/NO";
            }
            // Division starts as Before on every row, and the loop below relabels odd rows.
            // Remarks stays empty until the paint handlers write into it.
            DataColumn aColumn = new DataColumn("Division", typeof(String));
            aColumn.DefaultValue = "Before";
            aColumn.Caption = "Division";
            dt3.Columns.Add(aColumn);
            DataColumn RColumn = new DataColumn("Remarks", typeof(String));
            RColumn.DefaultValue = "";
            RColumn.Caption = "Remarks";
            dt3.Columns.Add(RColumn);
            DataView Bview = dt3.DefaultView;
            Bview.Sort = col_key;
            // ToTable materialises the sorted order, so the row indexes below follow key order.
            dt3 = Bview.ToTable();
            for (int i = 0; i < dt3.Rows.Count; i++) {
                if (i % 2 == 1) {
                    dt3.Rows[i]["Division"] = "After";
                }
            }
            // Moving Division to 0 shifts the columns in between, which leaves Remarks at
            // start_col + 1, and it then moves to 1. Example for PartNumber: P/NO, DESCRIPTION,
            // CIRCUIT, Division, Remarks becomes Division, Remarks, P/NO, DESCRIPTION, CIRCUIT.
            dt3.Columns[start_col].SetOrdinal(0);
            dt3.Columns[start_col + 1].SetOrdinal(1);
            return dt3;
        }

        /// <summary>
        /// Builds the same stacked table as ExcelCombine. It then deletes every Before/After pair
        /// whose trimmed values agree in every column from start_compare_col on, leaving only
        /// added, deleted or modified keys.
        /// </summary>
        private DataTable ExcelCompare_Part(DataTable dt1, DataTable dt2) {
            DataTable dt3 = dt1.Copy();
            DataTable dt4 = dt2.Copy();
            dt3.Merge(dt4);
            int start_col = 0;
            string col_key = "";
            int start_compare_col = 0;
            if (_Type == "Wire") {
                start_col = 12;
                col_key = "Wire";
                // start_compare_col counts in the reordered table, where 0 is Division and 1 is
                // Remarks. A value of 2 skips both, while 1 for PartNumber also compares Remarks,
                // which is still empty in both rows.
                start_compare_col = 2;
            }
            if (_Type == "Connector") {
                start_col = 5;
                col_key = "Name";
                start_compare_col = 2;
            }
            if (_Type == "PartNumber") {
                start_col = 3;
                col_key = "P/NO";
                start_compare_col = 1;
            }
            DataColumn aColumn = new DataColumn("Division", typeof(String));
            aColumn.DefaultValue = "Before";
            aColumn.Caption = "Division";
            dt3.Columns.Add(aColumn);
            DataColumn RColumn = new DataColumn("Remarks", typeof(String));
            RColumn.DefaultValue = "";
            RColumn.Caption = "Remarks";
            dt3.Columns.Add(RColumn);
            DataView Bview = dt3.DefaultView;
            Bview.Sort = col_key;
            // Sorting and relabeling match ExcelCombine, so each pair is adjacent before the
            // removal pass.
            dt3 = Bview.ToTable();
            for (int i = 0; i < dt3.Rows.Count; i++) {
                if (i % 2 == 1) {
                    dt3.Rows[i]["Division"] = "After";
                }
            }
            dt3.Columns[start_col].SetOrdinal(0);
            dt3.Columns[start_col + 1].SetOrdinal(1);
            string before = string.Empty;
            string after = string.Empty;
            // Only even indexes start a pair. The bound is read again on each pass as rows are
            // removed.
            for (int i = 0; i < dt3.Rows.Count-1; i++) {
                if (i % 2 == 0) {
                    before = dt3.Rows[i][col_key].ToString();
                    after = dt3.Rows[i + 1][col_key].ToString();
                    if(before == after) {
                        int same = 0;
                        for (int j = start_compare_col; j < dt3.Columns.Count; j++) {
                            // Values are compared as trimmed text, so blank and whitespace-only
                            // cells count as equal.
                            if(dt3.Rows[i][j].ToString().Trim()==dt3.Rows[i + 1][j].ToString().Trim()) {
                                same++;
                            }
                        }
                        // Removing at i twice drops the whole pair, since the After row moves up
                        // into i. Setting i to -1 restarts the scan at 0 after the increment,
                        // which keeps even indexes on Before rows. Example: rows A, A', B, B' with
                        // A and A' equal become B, B', and the scan resumes at B.
                        if(same==dt3.Columns.Count- start_compare_col) {
                            dt3.Rows.RemoveAt(i);
                            dt3.Rows.RemoveAt(i);
                            i = -1;
                        }
                    }
                }
            }
            return dt3;
        }
        
        /// <summary>
        /// Printing system handed to the composite link in MultipleSheetsExportToExcel_FileDialog;
        /// it holds the index-to-sheet-name map it is given.
        /// </summary>
        public class MyPrintingSystem : PrintingSystemBase {
            Dictionary<int, string> m_indexToSheetNameMap;
            // stores the indexToSheetNameMap
            public MyPrintingSystem(Dictionary<int, string> indexToSheetNameMap) {
                m_indexToSheetNameMap = indexToSheetNameMap;
            }
        }

        /// <summary>
        /// Writes the merged grid, the Add/Delete/Modify grid and the After grid to three sheets of
        /// a new xlsx with NPOI. Each sheet gets one header row of column texts, then one row per
        /// visible row handle. Cancelling writes nothing, and FileMode.Create replaces any existing
        /// file. Each cell value is cast to string, so every column must hold text or null.
        /// </summary>
        private void GetExcelFileSave(string fileName) {
            SaveFileDialog sfd = new SaveFileDialog {
                Filter = "Excel files (*.xlsx)|*.xlsx",
                Title = "엑셀 파일 저장",
                FileName = fileName
            };
            if (sfd.ShowDialog() != DialogResult.OK) return;
            string fileToSave = sfd.FileName;
            XSSFWorkbook wb = new XSSFWorkbook();
            ISheet sheet1 = wb.CreateSheet("All_Compare");
            ISheet sheet2 = wb.CreateSheet("Part_Compare");
            ISheet sheet3 = wb.CreateSheet("Excel2_After");
            IRow headerRow = sheet1.CreateRow(0);
            for (int i = 0; i < gv_result.Columns.Count; i++) {
                ICell headerCell = headerRow.CreateCell(i);
                headerCell.SetCellValue(gv_result.Columns[i].ToString().Trim());
            }
            // Rows are read by handle, so each sheet follows the grid's current sort and filter.
            for (int i = 0; i < gv_result.RowCount; i++) {
                IRow row = sheet1.CreateRow(i + 1);
                for (int j = 0; j < gv_result.Columns.Count; j++) {
                    ICell cell = row.CreateCell(j);
                    cell.SetCellValue((string)gv_result.GetRowCellValue(i, gv_result.Columns[j]));
                }
            }
            IRow headerRow1 = sheet2.CreateRow(0);
            for (int i = 0; i < gv_result_Part.Columns.Count; i++) {
                ICell headerCell = headerRow1.CreateCell(i);
                headerCell.SetCellValue(gv_result_Part.Columns[i].ToString().Trim());
            }
            for (int i = 0; i < gv_result_Part.RowCount; i++) {
                IRow row = sheet2.CreateRow(i + 1);
                for (int j = 0; j < gv_result_Part.Columns.Count; j++) {
                    ICell cell = row.CreateCell(j);
                    cell.SetCellValue((string)gv_result_Part.GetRowCellValue(i, gv_result_Part.Columns[j]));
                }
            }
            IRow headerRow2 = sheet3.CreateRow(0);
            for (int i = 0; i < gv_excel2.Columns.Count; i++) {
                ICell headerCell = headerRow2.CreateCell(i);
                headerCell.SetCellValue(gv_excel2.Columns[i].ToString().Trim());
            }
            for (int i = 0; i < gv_excel2.RowCount; i++) {
                IRow row = sheet3.CreateRow(i + 1);
                for (int j = 0; j < gv_excel2.Columns.Count; j++) {
                    ICell cell = row.CreateCell(j);
                    cell.SetCellValue((string)gv_excel2.GetRowCellValue(i, gv_excel2.Columns[j]));
                }
            }
            using (FileStream stream = new FileStream(fileToSave, FileMode.Create, FileAccess.Write)) {
                wb.Write(stream);
            }
        }

        /// <summary>
        /// Binds three empty tables whose columns are the Wire, Connector and PartNumber layouts.
        /// It then sizes the form grids for export the same way the result export does.
        /// </summary>
        private void Create_Download_Form() {
            List<string> Wire_HPnlF = new List<string>() { "Harness", "Wire", "Sq", "Col", "Mat",
                                                          "F_Connector", "F_Pin", "F_Plating", "T_Connector", "T_Pin",
                                                          "T_Plating", "Option" };
            List<string> Connector_HPnlF = new List<string>() { "Harness", "Name", "PartNumber", "Series", "CustomerNumber" };
            List<string> PartNumber_HPnlF = new List<string>() { "P/NO", "DESCRIPTION", "CIRCUIT" };

            DataTable Wire_dt = new DataTable();
            DataTable Connector_dt = new DataTable();
            DataTable PartNumber_dt = new DataTable();
            for (int i = 0; i < Wire_HPnlF.Count; i++) {
                Wire_dt.Columns.Add(Wire_HPnlF[i]);
            }
            for (int i = 0; i < Connector_HPnlF.Count; i++) {
                Connector_dt.Columns.Add(Connector_HPnlF[i]);
            }
            for (int i = 0; i < PartNumber_HPnlF.Count; i++) {
                PartNumber_dt.Columns.Add(PartNumber_HPnlF[i]);
            }

            this.gc_Wire_Form.DataSource = Wire_dt;
            this.gc_Connector_Form.DataSource = Connector_dt;
            this.gc_PartNumber_Form.DataSource = PartNumber_dt;

            // Auto width off plus BestFitColumns makes each header column as wide as its caption
            // in the exported sheet.
            gv_Wire_Form.OptionsView.ColumnAutoWidth = false;
            gv_Connector_Form.OptionsView.ColumnAutoWidth = false;
            gv_PartNumber_Form.OptionsView.ColumnAutoWidth = false;
            gv_Wire_Form.OptionsPrint.AutoWidth = false;
            gv_Connector_Form.OptionsPrint.AutoWidth = false;
            gv_PartNumber_Form.OptionsPrint.AutoWidth = false;
            gv_Wire_Form.BestFitColumns();
            gv_Connector_Form.BestFitColumns();
            gv_PartNumber_Form.BestFitColumns();
        }

        /// <summary>
        /// Saves the given grids to one xlsx file and returns without writing if the dialog is
        /// cancelled.
        /// </summary>
        public static void MultipleSheetsExportToExcel_FileDialog(string fileName, Dictionary<int, string> sheetNamesMap, List<DevExpress.XtraGrid.GridControl> gridconList) {
            SaveFileDialog dialog = new SaveFileDialog {
                Filter = "Excel files (*.xlsx)|*.xlsx",
                FileName = fileName,
            };
            if (dialog.ShowDialog() != DialogResult.OK) return;

            MyPrintingSystem ps = new MyPrintingSystem(sheetNamesMap);
            // The composite link prints through MyPrintingSystem, which carries the sheet-name
            // map.
            CompositeLinkBase compositeLink = new CompositeLinkBase() { PrintingSystemBase = ps };

            XlsxExportOptions xlsxOptions = new XlsxExportOptions() { ExportMode = XlsxExportMode.SingleFilePageByPage };
            // Each grid becomes a printable link, added in gridconList order.
            foreach (PrintableComponentLinkBase link in gridconList.Select(grid => new PrintableComponentLinkBase() { Component = grid })) {
                compositeLink.Links.Add(link);
            }

            // Each link gets its own page, and SingleFilePageByPage writes every page to a
            // separate sheet, so each grid ends up on its own sheet in list order.
            compositeLink.CreatePageForEachLink();
            compositeLink.ExportToXlsx(dialog.FileName, xlsxOptions);
        }
        #endregion

    }

}
