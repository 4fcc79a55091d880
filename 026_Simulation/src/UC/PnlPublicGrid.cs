/*
 * Shows any DataTable in a plain DevExpress grid with centered cells and exports it to an .xlsx
 * file. ExcelExport writes whatever FormSetting last bound.
 */
using System.Data;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraPrinting;

namespace Simulation.UC
{
    public partial class PnlPublicGrid : XtraUserControl
    {
        public PnlPublicGrid()
        {
            InitializeComponent();
        }
        /// <summary>
        /// 폼 세팅입니다.
        /// </summary>
        public void FormSetting(DataTable dt)
        {
            // Binding comes first so the view creates its columns from the table; the alignment
            // loop below then reaches each of those columns.
            gc.DataSource = dt;
            gc.Refresh();
            foreach (DevExpress.XtraGrid.Columns.GridColumn column in gridView1.Columns)
            {
                column.AppearanceCell.TextOptions.HAlignment = HorzAlignment.Center;
                column.AppearanceCell.TextOptions.VAlignment = VertAlignment.Center;
            }
        }
        public void ExcelExport(string folderpath, string TabName)
        {
            DevExpress.XtraPrinting.XlsxExportOptions xlsxOptions = new DevExpress.XtraPrinting.XlsxExportOptions();
            xlsxOptions.ShowGridLines = true;
            xlsxOptions.ExportMode = XlsxExportMode.SingleFilePageByPage;
            xlsxOptions.TextExportMode = TextExportMode.Value;
            xlsxOptions.SheetName = TabName;
            var temp = gc.DataSource;
            // The target is folderpath, a backslash, TabName and ".xlsx", so folder "out" and tab
            // "Drop" give out\Drop.xlsx. TabName also names the sheet.
            gc.ExportToXlsx(folderpath + "\\" +TabName + ".xlsx", xlsxOptions);
        }
    }
}
