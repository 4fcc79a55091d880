/*
 * Lets the user open the wire-list arrangement dialog (frmWireList) for the active design's
 * project. The constructor and Do both read a CacheProjectManager and a zoom rate from the active
 * design, and Do repeats this so the values match the design active at call time. Do returns false
 * without showing anything when there is no active design or project. Otherwise Run opens the
 * dialog modally with no table. Run_Back reads the first sheet of a chosen .xls/.xlsx file into a
 * DataTable, whose columns depend on the width of the first non-empty row, and hands that table to
 * the same dialog.
 */
using System;

using System.Data;
using System.IO;
using System.Windows.Forms;

using ZenbeNex;
using CircuitDesignPackage.Document;
using CircuitDesignPackage;
using CircuitDesignPackage.Connectivity;
using CircuitDesignPresentor.Util;

using NPOI.SS.UserModel;
using NPOI.HSSF.UserModel;
using NPOI.XSSF.UserModel;

using Localization;
using LocalizationPackage;
using CircuitDesignCommands;

using CircuitDesignPresentor.Helper.MFG.Arrage;


namespace ProjectSystem.CommandManager
{    
    public class AutoArrageWithWireListCmdMgr
    {
        AppGuis _guis;
        IApp _app;
        AboveApp App;

        CircuitDesignPackage.Document.CacheProjectManager _cpm;
        double ZoomRate = 1.0;

        /// <summary>
        /// Requires app to be an AboveApp, because _guis is read through an `as` cast. _cpm stays
        /// null and ZoomRate stays 1.0 when no design or project is active.
        /// </summary>
        public AutoArrageWithWireListCmdMgr(IApp app)
        {
            _guis = (app as AboveApp).Guis;
            _app = app;
            App = app as AboveApp;
            if (App.ActiveDesign != null && App.ActiveDesign.Project != null)
            {
                _cpm = CacheProjectManager.FromMemory(App.ActiveDesign.Project);
                // ZoomRate is GridStepX relative to 20, for example GridStepX 10 gives 0.5 and
                // GridStepX 40 gives 2.0.
                ZoomRate = App.ActiveDesign.Sheet.GridStepX / 20.0;
            }
        }

        public bool Do()
        {
            if (App.ActiveDesign != null && App.ActiveDesign.Project != null)
            {
                _cpm = CacheProjectManager.FromMemory(App.ActiveDesign.Project);
                ZoomRate = App.ActiveDesign.Sheet.GridStepX / 20.0;

                Run();

                return true;
            }
            else
                return false;
        }

        /// <summary>
        /// Shows the dialog modally with null in place of the DataTable that Run_Back builds from a
        /// workbook.
        /// </summary>
        void Run()
        {
            CircuitDesignPresentor.Helper.MFG.Arrage.frmWireList frm = new CircuitDesignPresentor.Helper.MFG.Arrage.frmWireList(_app, _cpm, _guis, null);
            frm.ShowDialog();
        }

        void Run_Back()
        {
            using (OpenFileDialog openFileDlg = new OpenFileDialog())
            {
                openFileDlg.Filter = "Excel Files|*.xls;*.xlsx";
                openFileDlg.FilterIndex = 1;
                openFileDlg.RestoreDirectory = true;

                if (openFileDlg.ShowDialog() == DialogResult.OK)
                {
                    // This three-column table is a default only; both branches below replace it
                    // once the sheet's width is known.
                    DataTable dt = new DataTable();
                    dt.Columns.Add("NAME", typeof(string));
                    dt.Columns.Add("PARTNO", typeof(string));
                    dt.Columns.Add("REMARK", typeof(string));

                    string strPath = openFileDlg.FileName;
                    try
                    {
                        IWorkbook workbook;
                        using (FileStream file = new FileStream(strPath, FileMode.Open, FileAccess.Read))
                        {
                            // The extension check ignores case. Anything other than ".xls" is
                            // opened as xlsx.
                            if (string.Equals(Path.GetExtension(strPath), ".xls", StringComparison.OrdinalIgnoreCase))
                                workbook = new HSSFWorkbook(file);
                            else
                                workbook = new XSSFWorkbook(file);
                        }

                        // Only the first worksheet is read.
                        ISheet sheet = workbook.GetSheetAt(0);
                        // Stays -1 when every row is null. NPOI's LastCellNum is one past the last
                        // cell index, so a first row filled from column A through N gives 14.
                        int cellscount = -1;
                        for (int i = 0; i <= sheet.LastRowNum; i++)
                        {
                            IRow row = sheet.GetRow(i);
                            if (row != null)
                            {
                                cellscount = row.LastCellNum;
                                break;
                            }
                        }

                        // A 14-cell row selects the wire layout, whose first 14 columns match the
                        // sheet in order. RESULT and ReasonForFailure have no sheet column and
                        // stay unset for 14-cell rows.
                        if (cellscount == 14)
                        {
                            dt = new DataTable();
                            dt.Columns.Add("PartNo", typeof(string));
                            dt.Columns.Add("HARN", typeof(string));
                            dt.Columns.Add("WIRE", typeof(string));
                            dt.Columns.Add("SQUA", typeof(float));
                            dt.Columns.Add("COL", typeof(string));
                            dt.Columns.Add("MAT", typeof(string));
                            dt.Columns.Add("FROM_CONNECTOR", typeof(string));
                            dt.Columns.Add("PIN_ID1", typeof(string));
                            dt.Columns.Add("T1", typeof(string));
                            dt.Columns.Add("TO_CONNECTOR", typeof(string));
                            dt.Columns.Add("PIN_ID2", typeof(string));
                            dt.Columns.Add("T2", typeof(string));
                            dt.Columns.Add("APPCODE", typeof(string));
                            dt.Columns.Add("REMARKS", typeof(string));
                            dt.Columns.Add("RESULT", typeof(bool));
                            dt.Columns.Add("ReasonForFailure", typeof(string));
                        }
                        else
                        {
                            dt = new DataTable();
                            dt.Columns.Add("NAME", typeof(string));
                            dt.Columns.Add("PARTNO", typeof(string));
                            dt.Columns.Add("REMARK", typeof(string));
                        }

                        // Starts at row 1 to skip the header row. Null rows are skipped, but a row
                        // whose cells are all null still adds an empty DataRow.
                        for (int i = 1; i <= sheet.LastRowNum; i++)
                        {
                            IRow row = sheet.GetRow(i);
                            if (row == null) continue;
                            DataRow dr = dt.NewRow();
                            for (int j = 0; j < row.LastCellNum; j++)
                            {
                                ICell cell = row.GetCell(j);
                                // Cells are placed by their sheet index j, so a missing cell
                                // leaves that column DBNull rather than shifting later values
                                // left.
                                if (cell == null) { continue; }
                                else
                                {
                                    // Index 3 is SQUA, the one float column in the wire layout.
                                    // Text such as "2.5" becomes 2.5f, while text that does not
                                    // parse throws, the exception is swallowed, and the column
                                    // stays DBNull.
                                    if (j == 3)
                                    {
                                        try
                                        {
                                            dr[j] = float.Parse(cell.ToString());
                                        }
                                        catch (Exception) { }
                                    }
                                    else
                                        dr[j] = cell.ToString();
                                }
                            }
                            dt.Rows.Add(dr);
                        }
                        
                        // The dialog receives the filled table, unlike Run, which passes null.
                        CircuitDesignPresentor.Helper.MFG.Arrage.frmWireList frm = new CircuitDesignPresentor.Helper.MFG.Arrage.frmWireList(_app, _cpm, _guis, dt);
                        frm.ShowDialog();
                    }
                    catch (IOException ex)
                    {
                        Localization.MenuLocalizer menuLoc = App.ActiveDesign.App.Localizer;
                        DevExpress.XtraEditors.XtraMessageBox.Show(ex.Message.ToString(), menuLoc.GetCaption(MenuStrings.Alarm), MessageBoxButtons.OK, MessageBoxIcon.Error);

                        return;
                    }
                }
            }
        }

    }
}
