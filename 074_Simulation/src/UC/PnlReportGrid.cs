/*
 * A DevExpress user control that shows a report DataTable in a banded grid, groups its columns
 * under captioned bands, colors rows by their result columns, and exports the grid to an .xlsx
 * file. FormSetting must be called with the table before ExcelExport, because the export reads the
 * table back from the grid's DataSource.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Data;
using DevExpress.Data.Filtering;
using DevExpress.Data.Linq;
using DevExpress.Data.Linq.Helpers;
using DevExpress.XtraEditors;
using DevExpress.XtraPrinting;
using Simulation.Table;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.BandedGrid;

namespace Simulation.UC
{
    public partial class PnlReportGrid : DevExpress.XtraEditors.XtraUserControl
    {
        public PnlReportGrid()
        {
            InitializeComponent();
        }


        /// <summary>
        /// Only a table named "VoltageShortReport" gets bands and formatting; any other table is
        /// ignored and is not bound to the grid.
        /// </summary>
        public void FormSetting(DataTable dt)
        {
             
                

           
            if (dt.TableName == "VoltageShortReport")
            {                
                GridBand band = new GridBand();
                GridBand band2 = new GridBand();
                GridBand band3 = new GridBand();
                
                //빈 독립 밴드를 넣은 이유는 두 개의 병합된 밴드에 대한 구분 라인을 넣기 위함.
                //그렇지 않을 경우 첫 번째 밴드("anonymous")에 대한 스타일(라인,정렬 등)을 수정해야 하는 의도하지 않은 작업 발생.
                
                band.Name = "empty_band";
                band.Caption = " ";
                
                band2.Name = "voltage_band";
                band2.Caption = "Voltage Drop";
                band3.Name = "wiringprotection_band";
                band3.Caption = "Wiring Protection";

                bandedGridView.Bands.AddRange(new GridBand[] { band, band2, band3 });


                
                // Binding comes before the band assignments because the grid creates its columns
                // from the table when DataSource is set, and the table must have at least eight
                // columns for indexes 0 through 7.
                gc.DataSource = dt;

                // Columns 0–1 go under the blank band, 2–4 under Voltage Drop, and 5–7 under
                // Wiring Protection.
                band.Columns.Add(bandedGridView.Columns[0]);
                band.Columns.Add(bandedGridView.Columns[1]);
                band2.Columns.Add(bandedGridView.Columns[2]);
                band2.Columns.Add(bandedGridView.Columns[3]);
                band2.Columns.Add(bandedGridView.Columns[4]);
                band3.Columns.Add(bandedGridView.Columns[5]);
                band3.Columns.Add(bandedGridView.Columns[6]);
                band3.Columns.Add(bandedGridView.Columns[7]);



                // Columns 5 and 6 show their field name with "(%)" appended; for example, a field
                // named Ratio gets the caption Ratio(%).
                bandedGridView.Columns[5].Caption = bandedGridView.Columns[5].FieldName + "(%)";
                bandedGridView.Columns[6].Caption = bandedGridView.Columns[6].FieldName + "(%)";

                foreach (GridColumn col in bandedGridView.Columns)
                {
                    col.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
                    col.AppearanceCell.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
                 
                }
                // Runs last, once every column is banded, captioned and aligned.
                bandedGridView.BestFitColumns();


                
            }
            
        }

        /// <summary>
        /// The argument is used as the full output file path, and the sheet is named after the
        /// bound table. TextExportMode.Value writes cell values rather than their display text.
        /// </summary>
        public void ExcelExport(string folderpath)
        {

            DataTable dt = gc.DataSource as DataTable;     
           

            XlsxExportOptions xlsui = new XlsxExportOptions();
            xlsui.ShowGridLines = true;
            xlsui.ExportMode = XlsxExportMode.SingleFile;
            xlsui.TextExportMode = TextExportMode.Value;
            xlsui.SheetName = dt.TableName;
            gc.ExportToXlsx(folderpath, xlsui);
          

        }

        /// <summary>
        /// Rows with a negative handle are skipped, so only data rows are colored, and only when
        /// the table has both result columns.
        /// </summary>
        private void bandedGridView_RowCellStyle(object sender, DevExpress.XtraGrid.Views.Grid.RowCellStyleEventArgs e)
        {
            BandedGridView view = sender as BandedGridView;

            if (e.RowHandle >= 0)
            {
                DataRowView dr = view.GetRow(e.RowHandle) as DataRowView;
                if (dr != null)
                {
                    if (dr.Row.Table.Columns.Contains(VoltageShortSimCol.VoltageResult) && dr.Row.Table.Columns.Contains(VoltageShortSimCol.CurrentResult))
                    {
                        string valueresult = dr[VoltageShortSimCol.VoltageResult].ToString();
                        string currentresult = dr[VoltageShortSimCol.CurrentResult].ToString();

                        // If either result is NG, the row gets the NG color; if both are OK, it
                        // keeps its default; any other mix, such as OK with an empty current
                        // result, gets the intermediate color.
                        if (valueresult == "NG" || currentresult == "NG")
                            e.Appearance.BackColor = Color.FromArgb(0xFF, 0x79, 0x79);      //ng인 경우
                        else if(valueresult == "OK" && currentresult == "OK")
                            e.Appearance.BackColor = e.Appearance.BackColor;
                        else
                            e.Appearance.BackColor = Color.FromArgb(0xFF, 0xE6, 0x99);      //중간 인 경우
                    }
                }
            }
        }        
    }
}
