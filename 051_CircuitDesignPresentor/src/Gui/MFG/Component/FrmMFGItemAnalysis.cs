/*
 * Builds a read-only banded grid that lists per-item connector, wire and terminal counts, weights
 * and costs, followed by a highlighted Total row, and can export the grid to an Excel file. The
 * constructor first declares the band tree and columns through the small GetGridBand, AddBand,
 * AddChildGridBand, AddGridColumn and GetBandedGridColumn helpers. It then fills a DataTable from
 * the source values and appends a totals row computed by Sum. Binding between grid columns and the
 * table goes through matching FieldName strings, so both lists must stay in step. Style handlers
 * attached after binding right-align the numeric cells and colour the total row.
 */
using CircuitDesignPresentor.Helper.MFG;
using DevExpress.Data;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.BandedGrid;
using DevExpress.XtraGrid.Views.Grid;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Diagnostics;
using System.IO;
using System.Windows.Forms;

namespace CircuitDesignPresentor.Gui.MFG.Component
{
    public partial class FrmMFGItemAnalysis : DevExpress.XtraEditors.XtraForm
    {
        /// <summary>
        /// Takes item data keyed by string; only the values are shown, and the keys are ignored. A
        /// null source is treated as empty, which yields a grid holding just the Total row.
        /// </summary>
        public FrmMFGItemAnalysis(Dictionary<string, TopologyItemData> source)
        {
            InitializeComponent();
            // The wait cursor stays up while the bands and rows are built and is reset at the end
            // of the constructor.
            Cursor.Current = Cursors.WaitCursor;
            if (source == null)
                source = new Dictionary<string, TopologyItemData>();

            // Bands are added in display order, so the on-screen column order is No, Item, Cost,
            // BundleLen, Connector, Wire, Terminal, whatever order the DataTable columns are
            // declared in.
            var gridBandNo = GetGridBand("No", 200, "No");
            AddBand(advBandedGridView1, gridBandNo);
            AddGridColumn(advBandedGridView1, gridBandNo, GetBandedGridColumn("No", "No", UnboundColumnType.String, 100, HorzAlignment.Center, false, FormatType.None, null));

            var gridBandItem = GetGridBand("Item", 200, "Item");
            AddBand(advBandedGridView1, gridBandItem);
            AddGridColumn(advBandedGridView1, gridBandItem, GetBandedGridColumn("Item", "Item", UnboundColumnType.String, 100, HorzAlignment.Center, false, FormatType.None, null));

            var gridBandCost = GetGridBand("Cost", 200, "Cost");
            AddBand(advBandedGridView1, gridBandCost);
            AddGridColumn(advBandedGridView1, gridBandCost, GetBandedGridColumn("Cost", "Cost", UnboundColumnType.String, 100, HorzAlignment.Center, false, FormatType.None, null));

            var gridBandBundleLen = GetGridBand("BundleLen", 200, "BundleLen");
            AddBand(advBandedGridView1, gridBandBundleLen);
            AddGridColumn(advBandedGridView1, gridBandBundleLen, GetBandedGridColumn("BundleLen", "BundleLen", UnboundColumnType.String, 100, HorzAlignment.Center, false, FormatType.None, null));

            // Connector, Wire and Terminal hold no columns of their own; each gets 100-wide child
            // bands (Cnt, Weight, Cost and, for Wire, Len) that carry the columns, giving a
            // two-row header.
            var gridBandConnector = GetGridBand("Connector", 200, "Connector");
            AddBand(advBandedGridView1, gridBandConnector);

            var gridBandConnectorCnt = GetGridBand("ConnectorCnt", 100, "Cnt");
            AddChildGridBand(gridBandConnector, gridBandConnectorCnt);
            // Captions such as Cost or Weight repeat across bands, so the FieldName (Conn_Cost,
            // Wire_Cost and so on) is what tells the columns apart and must match a DataTable
            // column name exactly.
            AddGridColumn(advBandedGridView1, gridBandConnectorCnt, GetBandedGridColumn("End", "Conn_End", UnboundColumnType.String, 100, HorzAlignment.Center, false, FormatType.None, null));
            AddGridColumn(advBandedGridView1, gridBandConnectorCnt, GetBandedGridColumn("Inline", "Conn_Inline", UnboundColumnType.String, 100, HorzAlignment.Center, false, FormatType.None, null));

            var gridBandConnectorWeight = GetGridBand("ConnectorWeight", 100, "Weight");
            AddChildGridBand(gridBandConnector, gridBandConnectorWeight);
            AddGridColumn(advBandedGridView1, gridBandConnectorWeight, GetBandedGridColumn("Weight", "Conn_Weight", UnboundColumnType.String, 100, HorzAlignment.Center, false, FormatType.None, null));

            var gridBandConnectorCost = GetGridBand("ConnectorCost", 100, "Cost");
            AddChildGridBand(gridBandConnector, gridBandConnectorCost);
            AddGridColumn(advBandedGridView1, gridBandConnectorCost, GetBandedGridColumn("Cost", "Conn_Cost", UnboundColumnType.String, 100, HorzAlignment.Center, false, FormatType.None, null));

            var gridBandWire = GetGridBand("Wire", 200, "Wire");
            AddBand(advBandedGridView1, gridBandWire);

            var gridBandWireCnt = GetGridBand("WireCnt", 100, "Cnt");
            AddChildGridBand(gridBandWire, gridBandWireCnt);
            AddGridColumn(advBandedGridView1, gridBandWireCnt, GetBandedGridColumn("General", "Wire_General", UnboundColumnType.String, 100, HorzAlignment.Center, false, FormatType.None, null));
            AddGridColumn(advBandedGridView1, gridBandWireCnt, GetBandedGridColumn("Special", "Wire_Special", UnboundColumnType.String, 100, HorzAlignment.Center, false, FormatType.None, null));

            var gridBandWireLen = GetGridBand("WireLen", 100, "Len");
            AddChildGridBand(gridBandWire, gridBandWireLen);
            AddGridColumn(advBandedGridView1, gridBandWireLen, GetBandedGridColumn("Len", "Wire_Len", UnboundColumnType.String, 100, HorzAlignment.Center, false, FormatType.None, null));

            var gridBandWireWeight = GetGridBand("WireWeight", 100, "Weight");
            AddChildGridBand(gridBandWire, gridBandWireWeight);
            AddGridColumn(advBandedGridView1, gridBandWireWeight, GetBandedGridColumn("Weight", "Wire_Weight", UnboundColumnType.String, 100, HorzAlignment.Center, false, FormatType.None, null));

            var gridBandWireCost = GetGridBand("WireCost", 100, "Cost");
            AddChildGridBand(gridBandWire, gridBandWireCost);
            AddGridColumn(advBandedGridView1, gridBandWireCost, GetBandedGridColumn("Cost", "Wire_Cost", UnboundColumnType.String, 100, HorzAlignment.Center, false, FormatType.None, null));

            var gridBandTerminal = GetGridBand("Terminal", 200, "Terminal");
            AddBand(advBandedGridView1, gridBandTerminal);

            var gridBandTerminalCnt = GetGridBand("TerminalCnt", 100, "Cnt");
            AddChildGridBand(gridBandTerminal, gridBandTerminalCnt);
            AddGridColumn(advBandedGridView1, gridBandTerminalCnt, GetBandedGridColumn("General", "Tml_General", UnboundColumnType.String, 100, HorzAlignment.Center, false, FormatType.None, null));
            AddGridColumn(advBandedGridView1, gridBandTerminalCnt, GetBandedGridColumn("Earth", "Tml_Earth", UnboundColumnType.String, 100, HorzAlignment.Center, false, FormatType.None, null));
            AddGridColumn(advBandedGridView1, gridBandTerminalCnt, GetBandedGridColumn("Joint", "Tml_Joint", UnboundColumnType.String, 100, HorzAlignment.Center, false, FormatType.None, null));

            var gridBandTerminalWeight = GetGridBand("TerminalWeight", 100, "Weight");
            AddChildGridBand(gridBandTerminal, gridBandTerminalWeight);
            AddGridColumn(advBandedGridView1, gridBandTerminalWeight, GetBandedGridColumn("Weight", "Tml_Weight", UnboundColumnType.String, 100, HorzAlignment.Center, false, FormatType.None, null));

            var gridBandTerminalCost = GetGridBand("TerminalCost", 100, "Cost");
            AddChildGridBand(gridBandTerminal, gridBandTerminalCost);
            AddGridColumn(advBandedGridView1, gridBandTerminalCost, GetBandedGridColumn("Cost", "Tml_Cost", UnboundColumnType.String, 100, HorzAlignment.Center, false, FormatType.None, null));

            //Apply Data
            DataTable table = new DataTable();
            // Columns are untyped, so every cell holds a string; numbers are formatted before
            // storage and parsed again in Sum.
            table.Columns.Add("No");
            table.Columns.Add("Item");
            table.Columns.Add("BundleLen");
            table.Columns.Add("Cost");
            table.Columns.Add("Conn_End");
            table.Columns.Add("Conn_Inline");
            table.Columns.Add("Conn_Weight");
            table.Columns.Add("Conn_Cost");
            table.Columns.Add("Wire_General");
            table.Columns.Add("Wire_Special");
            table.Columns.Add("Wire_Len");
            table.Columns.Add("Wire_Weight");
            table.Columns.Add("Wire_Cost");
            table.Columns.Add("Tml_General");
            table.Columns.Add("Tml_Earth");
            table.Columns.Add("Tml_Joint");
            table.Columns.Add("Tml_Weight");
            table.Columns.Add("Tml_Cost");

            // Row numbers start at 1 and follow the enumeration order of the dictionary values.
            int cnt = 0;
            foreach (TopologyItemData itemData in source.Values)
            {
                cnt++;
                DataRow row = table.NewRow();
                row["No"] = cnt;
                row["Item"] = itemData.Item;
                // Every numeric field goes through MFGHelper.DoubleToString, so the grid shows the
                // helper's formatting and Sum must be able to read that same format back.
                row["Cost"] = MFGHelper.DoubleToString(itemData.Cost);
                row["BundleLen"] = MFGHelper.DoubleToString(itemData.BundleLen);
                row["Conn_End"] = MFGHelper.DoubleToString(itemData.Conn_End);
                row["Conn_Inline"] = MFGHelper.DoubleToString(itemData.Conn_Inline);
                row["Conn_Weight"] = MFGHelper.DoubleToString(itemData.Conn_Weight);
                row["Conn_Cost"] = MFGHelper.DoubleToString(itemData.Conn_Cost);
                row["Wire_General"] = MFGHelper.DoubleToString(itemData.Wire_General);
                row["Wire_Special"] = MFGHelper.DoubleToString(itemData.Wire_Special);
                row["Wire_Len"] = MFGHelper.DoubleToString(itemData.Wire_Len);
                row["Wire_Weight"] = MFGHelper.DoubleToString(itemData.Wire_Weight);
                row["Wire_Cost"] = MFGHelper.DoubleToString(itemData.Wire_Cost);
                row["Tml_General"] = MFGHelper.DoubleToString(itemData.Tml_General);
                row["Tml_Earth"] = MFGHelper.DoubleToString(itemData.Tml_Earth);
                row["Tml_Joint"] = MFGHelper.DoubleToString(itemData.Tml_Joint);
                row["Tml_Weight"] = MFGHelper.DoubleToString(itemData.Tml_Weight);
                row["Tml_Cost"] = MFGHelper.DoubleToString(itemData.Tml_Cost);
                table.Rows.Add(row);
            }
            // The Total row is built before it is added to the table, so each Sum pass covers only
            // the item rows and never counts the total itself. Its No cell is left unset.
            var newRow = table.NewRow();
            newRow["Item"] = "Total";
            newRow["Cost"] = Sum(table, "Cost");
            // DataTable resolves a column name case-insensitively when only one column matches, so
            // this lookup reaches the BundleLen column.
            newRow["BundleLen"] = Sum(table, "BunDleLen");
            newRow["Conn_End"] = Sum(table, "Conn_End");
            newRow["Conn_Inline"] = Sum(table, "Conn_Inline");
            newRow["Conn_Weight"] = Sum(table, "Conn_Weight");
            newRow["Conn_Cost"] = Sum(table, "Conn_Cost");
            newRow["Wire_General"] = Sum(table, "Wire_General");
            newRow["Wire_Special"] = Sum(table, "Wire_Special");
            newRow["Wire_Len"] = Sum(table, "Wire_Len");
            newRow["Wire_Weight"] = Sum(table, "Wire_Weight");
            newRow["Wire_Cost"] = Sum(table, "Wire_Cost");
            newRow["Tml_General"] = Sum(table, "Tml_General");
            newRow["Tml_Earth"] = Sum(table, "Tml_Earth");
            newRow["Tml_Joint"] = Sum(table, "Tml_Joint");
            newRow["Tml_Weight"] = Sum(table, "Tml_Weight");
            newRow["Tml_Cost"] = Sum(table, "Tml_Cost");
            table.Rows.Add(newRow);

            // The view is refreshed and best-fitted after binding so widths reflect the real
            // content, replacing the fixed 100 set on each column.
            gridControl1.DataSource = table;
            advBandedGridView1.RefreshData();
            advBandedGridView1.BestFitColumns();
            // The style handlers are attached only after the data is in place; they run on each
            // repaint from then on.
            advBandedGridView1.RowStyle += AdvBandedGridView1_RowStyle;
            advBandedGridView1.RowCellStyle += AdvBandedGridView1_RowCellStyle;
            Cursor.Current = Cursors.Default;
        }

        /// <summary>
        /// Overrides the centred cell alignment set in GetBandedGridColumn: every column except
        /// Item and No is drawn with far alignment, which lines the numbers up on the right.
        /// </summary>
        private void AdvBandedGridView1_RowCellStyle(object sender, RowCellStyleEventArgs e)
        {
            if (e.Column.FieldName != "Item" && e.Column.FieldName != "No")
                e.Appearance.TextOptions.HAlignment = HorzAlignment.Far;
        }

        /// <summary>
        /// Parses every row's value in the column with MFGHelper.StringToDouble, adds them up and
        /// formats the result. For example, item rows holding "1.5" and "2" give 3.5, which is
        /// returned through DoubleToString. A total of exactly zero returns an empty string, so a
        /// column with nothing in it shows a blank total instead of 0.
        /// </summary>
        private string Sum(DataTable dt, string columnName)
        {
            double result = 0.0;
            foreach(DataRow row in dt.Rows)
            {
                result += MFGHelper.StringToDouble(row[columnName].ToString());
            }
            if (result == 0)
                return "";
            return MFGHelper.DoubleToString(result);
        }

        /// <summary>
        /// Gives a YellowGreen background to any data row whose Item text contains "Total". That
        /// covers the appended totals row, but also any item whose own name contains that word.
        /// </summary>
        private void AdvBandedGridView1_RowStyle(object sender, DevExpress.XtraGrid.Views.Grid.RowStyleEventArgs e)
        {
            var advView = sender as AdvBandedGridView;
            // Negative handles are not data rows, so they get no styling.
            if (e.RowHandle < 0) return;
            // Scans for the Item column and stops after the first match; if no column has that
            // FieldName, no row is coloured.
            foreach (GridColumn col in advView.Columns)
            {
                if (col.FieldName != "Item")
                    continue;

                // An exception while reading the display text leaves the row in its default colour
                // and does not interrupt painting.
                try
                {
                    string val = advView.GetRowCellDisplayText(e.RowHandle, advView.Columns["Item"]);
                    if (val.Contains("Total"))
                        e.Appearance.BackColor = System.Drawing.Color.YellowGreen;
                }
                catch
                {
                }
                break;
            }
        }

        /// <summary>
        /// Return clicks the OK button and Escape closes the form, so the grid can be dismissed
        /// from the keyboard while it has focus.
        /// </summary>
        private void gridControl1_KeyDown(object sender, KeyEventArgs e)
        {
            // simpleButtonOk has DialogResult OK, so when the form is shown modally this click
            // also ends the dialog with OK once its Click handler returns.
            if (e.KeyCode == Keys.Return)
                simpleButtonOk.PerformClick();
            else if (e.KeyCode == Keys.Escape)
                Close();
        }

        /// <summary>
        /// Writes 1-based row numbers into the row indicator, so handle 0 shows "1". Handles that
        /// are not valid rows keep their default indicator text.
        /// </summary>
        private void gridView1_CustomDrawRowIndicator(object sender, RowIndicatorCustomDrawEventArgs e)
        {
            var view = sender as AdvBandedGridView;
            if (!view.IsValidRowHandle(e.RowHandle)) return;
            e.Info.DisplayText = (e.RowHandle + 1).ToString();
        }

        private void simpleButtonOk_Click(object sender, EventArgs e)
        {
            var cview = gridControl1.FocusedView as ColumnView;
            
            Cursor.Current = Cursors.WaitCursor;

            Cursor.Current = Cursors.Default;
        }

        /// <summary>
        /// simpleButtonSaveXls also has DialogResult OK, so in a modal dialog a click closes the
        /// form after this handler has run, whether or not the file was saved.
        /// </summary>
        private void simpleButtonSaveXls_Click(object sender, EventArgs e)
        {
            SaveFileDialog fDlg = new SaveFileDialog();
            // The filter offers both .xls and .xlsx, but ExportToXlsx always writes the xlsx
            // format, whatever extension the user picks.
            fDlg.Filter = "Excel files (*.xls;*.xlsx)|*.xls;*.xlsx";
            fDlg.FileName = "ItemAnalysis.xlsx";
            if (fDlg.ShowDialog() == DialogResult.OK)
            {
                // The export writes the grid as it is laid out, with its bands, the Total row and
                // the current formatting.
                gridControl1.ExportToXlsx(fDlg.FileName);
                XtraMessageBox.Show("Excel File Save Complete.");
                // Opening a directory path through Process.Start shows the folder that holds the
                // saved file in the shell.
                Process.Start(Path.GetDirectoryName(fDlg.FileName));
            }
        }

        /// <summary>
        /// Builds a band with a header centred or aligned as requested; UseTextOptions must be true
        /// or the header alignment settings are not applied.
        /// </summary>
        private GridBand GetGridBand(string name, int width, string caption, HorzAlignment horzAlignment, VertAlignment vertAlignment)
        {
            GridBand gridBand = new GridBand();
            gridBand.Name = name;
            gridBand.Width = width;
            gridBand.Caption = caption;
            gridBand.AppearanceHeader.Options.UseTextOptions = true;
            gridBand.AppearanceHeader.TextOptions.HAlignment = horzAlignment;
            gridBand.AppearanceHeader.TextOptions.VAlignment = vertAlignment;
            return gridBand;
        }

        /// <summary>
        /// Convenience overload that centres band headers both horizontally and vertically; all
        /// bands in the constructor use it.
        /// </summary>
        private GridBand GetGridBand(string name, int width, string caption)
        {
            return GetGridBand(name, width, caption, HorzAlignment.Center, VertAlignment.Center);
        }

        /// <summary>
        /// Adds a top-level band to the view; child bands go through AddChildGridBand instead.
        /// </summary>
        private void AddBand(AdvBandedGridView advBandedGridView, GridBand gridBand)
        {
            advBandedGridView.Bands.Add(gridBand);
        }

        /// <summary>
        /// Nests a band under its parent; the child is not added to the view's top-level Bands, so
        /// it shows only beneath its parent.
        /// </summary>
        private void AddChildGridBand(GridBand parentGridBand, GridBand childGridBand)
        {
            parentGridBand.Children.Add(childGridBand);

        }

        /// <summary>
        /// A column must be in the view's Columns to be bound and in a band's Columns to be
        /// displayed under that band. A null band leaves the column registered on the view without
        /// placing it in any band.
        /// </summary>
        private void AddGridColumn(AdvBandedGridView advBandedGridView, GridBand gridBand, BandedGridColumn bandedGridColumn)
        {
            advBandedGridView.Columns.Add(bandedGridColumn);
            if(gridBand != null)
                gridBand.Columns.Add(bandedGridColumn);
        }

        /// <summary>
        /// Creates a visible column whose header is always centred and whose cell alignment, edit
        /// permission and display format come from the arguments. Name is left empty, so columns
        /// are found by FieldName, as the style handlers do.
        /// </summary>
        private BandedGridColumn GetBandedGridColumn(string caption, string fieldName, UnboundColumnType unboundColumnType, int width, HorzAlignment horzAlignment, bool allowEdit, FormatType formatType, string formatString)
        {
            BandedGridColumn bandedGridColumn = new BandedGridColumn();
            bandedGridColumn.Name = string.Empty;
            bandedGridColumn.Caption = caption;
            bandedGridColumn.FieldName = fieldName;
            bandedGridColumn.UnboundType = unboundColumnType;
            bandedGridColumn.Width = width;
            // AutoFillDown lets the cell stretch down to fill space left in its band, which keeps
            // the layout even under the two-row band headers.
            bandedGridColumn.AutoFillDown = true;
            bandedGridColumn.AppearanceHeader.Options.UseTextOptions = true;
            bandedGridColumn.AppearanceHeader.TextOptions.HAlignment = HorzAlignment.Center;
            bandedGridColumn.AppearanceCell.Options.UseTextOptions = true;
            bandedGridColumn.AppearanceCell.TextOptions.HAlignment = horzAlignment;
            bandedGridColumn.OptionsColumn.AllowEdit = allowEdit;
            bandedGridColumn.DisplayFormat.FormatType = formatType;
            bandedGridColumn.DisplayFormat.FormatString = formatString;
            bandedGridColumn.Visible = true;
            return bandedGridColumn;
        }
    }
}
