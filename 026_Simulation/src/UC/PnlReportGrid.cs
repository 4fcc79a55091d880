/*
 * Shows a simulation report in a banded DevExpress grid, groups its columns under captioned bands,
 * colors rows by their voltage and current verdicts, and exports the grid to Excel. Bands are
 * built only for a table named VoltageShortReport; for any other name FormSetting binds nothing.
 * The RowCellStyle handler, attached in InitializeComponent, reads each row's two result columns
 * through VoltageShortSimCol names.
 */
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.BandedGrid;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraPrinting;
using Simulation.Class;
using Simulation.Table;
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace Simulation.UC
{
    public partial class PnlReportGrid : XtraUserControl
    {
        public PnlReportGrid()
        {
            InitializeComponent();
        }
        /// <summary>
        /// Expects at least eight columns in this order: two leading columns under a blank band,
        /// three voltage-drop columns and three wiring-protection columns. A table with fewer
        /// columns makes the index lookups below fail.
        /// </summary>
        public void FormSetting(DataTable dt)
        {
            if(dt.TableName == "VoltageShortReport")
            {
                DevExpress.XtraGrid.Views.BandedGrid.GridBand empty_band = new DevExpress.XtraGrid.Views.BandedGrid.GridBand();
                DevExpress.XtraGrid.Views.BandedGrid.GridBand voltage_band= new DevExpress.XtraGrid.Views.BandedGrid.GridBand();
                DevExpress.XtraGrid.Views.BandedGrid.GridBand wiringprotection_band = new DevExpress.XtraGrid.Views.BandedGrid.GridBand();
                empty_band.Name = "empty_band";
                empty_band.Caption = " ";
                voltage_band.Name = "voltage_band";
                voltage_band.Caption = "Voltage Drop";
                wiringprotection_band.Name = "wiringprotection_band";
                wiringprotection_band.Caption = "Wiring Protection";
                bandedGridView.Bands.AddRange(new DevExpress.XtraGrid.Views.BandedGrid.GridBand[] { empty_band, voltage_band, wiringprotection_band });
                // The data source is set before columns are placed into bands because the view
                // generates its columns from the bound table.
                gc.DataSource = dt;
                empty_band.Columns.Add(bandedGridView.Columns[0]);
                empty_band.Columns.Add(bandedGridView.Columns[1]);
                voltage_band.Columns.Add(bandedGridView.Columns[2]);
                voltage_band.Columns.Add(bandedGridView.Columns[3]);
                voltage_band.Columns.Add(bandedGridView.Columns[4]);
                wiringprotection_band.Columns.Add(bandedGridView.Columns[5]);
                wiringprotection_band.Columns.Add(bandedGridView.Columns[6]);
                wiringprotection_band.Columns.Add(bandedGridView.Columns[7]);
                // Columns 5 and 6 keep their field names but display a "(%)" suffix; for example,
                // a field named Rate is captioned Rate(%).
                bandedGridView.Columns[5].Caption = bandedGridView.Columns[5].FieldName + "(%)";
                bandedGridView.Columns[6].Caption = bandedGridView.Columns[6].FieldName + "(%)";
                foreach (GridColumn column in bandedGridView.Columns)
                {
                    column.AppearanceCell.TextOptions.HAlignment = HorzAlignment.Center;
                    column.AppearanceCell.TextOptions.VAlignment = VertAlignment.Center;
                }
                // Column sizing runs after captions and alignment are final, so the added suffix
                // is counted in the widths.
                bandedGridView.BestFitColumns();
            }
           
        }
        public void ExcelExport(string folderpath)
        {
            DataTable dt = gc.DataSource as DataTable;
            DevExpress.XtraPrinting.XlsxExportOptions xlsxOptions = new DevExpress.XtraPrinting.XlsxExportOptions();
            xlsxOptions.ShowGridLines = true;
            xlsxOptions.ExportMode = XlsxExportMode.SingleFile;
            xlsxOptions.TextExportMode = TextExportMode.Value;
            // The sheet takes the table name. folderpath is passed whole as the target file, so
            // unlike PnlPublicGrid it must already include the file name and extension.
            xlsxOptions.SheetName = dt.TableName;
            var temp = gc.DataSource;
            gc.ExportToXlsx(folderpath, xlsxOptions);
        }

        private void bandedGridView_RowCellStyle(object sender, DevExpress.XtraGrid.Views.Grid.RowCellStyleEventArgs e)
        {
            var grid = sender as BandedGridView;
            // Negative row handles are not data rows, so those cells keep their default look.
            if (e.RowHandle >= 0)
            {
                var row = grid.GetRow(e.RowHandle) as DataRowView;
                // Rows without a DataRowView, and tables lacking either result column, are left
                // uncolored.
                if (row == null) return;
                if (row.Row.Table.Columns.Contains(VoltageShortSimCol.VoltageResult) &&
                row.Row.Table.Columns.Contains(VoltageShortSimCol.CurrentResult))
                {
                    string voltage = row[VoltageShortSimCol.VoltageResult].ToString();
                    string current = row[VoltageShortSimCol.CurrentResult].ToString();
                    // Any "NG" gives a reddish background, and two "OK" values leave the
                    // background unchanged. Any other pair, such as "OK" with an empty current
                    // result, gives a yellowish background.
                    if (voltage == "NG" || current == "NG")
                        e.Appearance.BackColor = Color.FromArgb(255, 121, 121);
                    else if (voltage == "OK" && current == "OK")
                        e.Appearance.BackColor = e.Appearance.BackColor;
                    else
                        e.Appearance.BackColor = Color.FromArgb(255, 230, 153);
                }
            }
        }
    }
}
