// Written from its callers because no file of the tree held it: the menu handlers of the analysis
// window (FrmInfo.Designer) for the report, the restart, the voltage-drop and wire-protection
// criteria and the drawing background, built on the report, criteria and Excel helpers the
// assembly holds (Arrange, PnlReportGrid, FrmCriteria, ExcelUpload, FileFunction).
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using Simulation.Function;
using Simulation.Table;
using Simulation.UC;
using Simulation.UI;
using ZenbeNex;

namespace Simulation.Controls
{
    public static class ReportControl
    {
        /// <summary>
        /// Shows the combined voltage-drop and wire-protection report of the results on screen.
        /// </summary>
        public static void ba_ReportView_ItemClick(object sender, ItemClickEventArgs e)
        {
            FrmInfo info = Window(e);
            if (info == null) return;
            DataTable report = Arrange.GetVoltageShortReport(ResultTables(info));

            PnlReportGrid pnl = new PnlReportGrid { Dock = DockStyle.Fill };
            pnl.FormSetting(report);
            XtraForm frm = new XtraForm { Text = "Voltage Drop / Wiring Protection Report", Size = new Size(900, 500) };
            frm.Controls.Add(pnl);
            frm.Show(info);
        }

        /// <summary>
        /// Writes the same report to an Excel file the user names.
        /// </summary>
        public static void ba_ReportExport_ItemClick(object sender, ItemClickEventArgs e)
        {
            FrmInfo info = Window(e);
            if (info == null) return;
            DataTable report = Arrange.GetVoltageShortReport(ResultTables(info));
            string path = FileFunction.GetSavePath(report.TableName);
            if (path == "") return;

            PnlReportGrid pnl = new PnlReportGrid();
            pnl.FormSetting(report);
            pnl.ExcelExport(path);
            pnl.Dispose();
        }

        /// <summary>
        /// Runs the window's analysis again (the one it was opened for) on fresh data.
        /// </summary>
        public static void ba_Restart_ItemClick(object sender, ItemClickEventArgs e)
        {
            FrmInfo info = Window(e);
            if (info == null) return;
            info.ucDock1.TabAllClear();
            if ((info.Tag as string) == "Connection")
                info.CircuitConnectionAnaylsis();
            else
                info.CircuitSimulation();
        }

        /// <summary>
        /// Opens the criteria of the results (voltage drop per load, current per fuse) for editing;
        /// FrmCriteria writes the edited values back when it closes.
        /// </summary>
        public static void ba_CriteriaView_ItemClick(object sender, ItemClickEventArgs e)
        {
            FrmInfo info = Window(e);
            if (info == null) return;
            FrmCriteria frm = new FrmCriteria("Criteria");
            frm.FormSetting(CriteriaTables(info));
            frm.Show(info);
        }

        /// <summary>
        /// Writes the criteria tables to Excel files in a folder the user picks.
        /// </summary>
        public static void bs_CriteriaExport_ItemClick(object sender, ItemClickEventArgs e)
        {
            FrmInfo info = Window(e);
            if (info == null) return;
            string folder = FileFunction.GetFolderPath();
            if (folder == "") return;
            FrmCriteria frm = new FrmCriteria("Criteria");
            frm.FormSetting(CriteriaTables(info));
            frm.Export(folder);
            frm.Dispose();
        }

        /// <summary>
        /// Reads a criteria sheet (voltage drop per load or current per fuse) and sets the
        /// criteria of the result rows whose load or fuse it names.
        /// </summary>
        public static void ba_CriteriaLoad_ItemClick(object sender, ItemClickEventArgs e)
        {
            FrmInfo info = Window(e);
            if (info == null) return;
            string path = FileFunction.GetFilePath();
            if (path == "") return;

            Dictionary<string, double> criteria = ExcelUpload.GetVoltageCriteria(path) ?? ExcelUpload.GetCurrentCriteria(path);
            if (criteria == null)
            {
                XtraMessageBox.Show("The file is not a voltage-drop or wire-protection criteria sheet.");
                return;
            }

            DataTable criteriadt = new DataTable();
            criteriadt.Columns.Add("Name");
            criteriadt.Columns.Add("Criteria", typeof(double));
            foreach (var c in criteria) criteriadt.Rows.Add(c.Key, c.Value);

            foreach (PnlSimulationGrid grid in Grids(info))
            {
                DataTable dt = grid.gc.DataSource as DataTable;
                if (dt == null) continue;
                Arrange.GetVoltageShortCriteria(ref dt, criteriadt);
            }
        }

        public static void ba_Black_ItemClick(object sender, ItemClickEventArgs e)
        {
            SetBackground(Window(e), Color.Black);
        }

        public static void ba_White_ItemClick(object sender, ItemClickEventArgs e)
        {
            SetBackground(Window(e), Color.White);
        }

        private static FrmInfo Window(ItemClickEventArgs e)
        {
            return e.Item.Manager == null ? null : e.Item.Manager.Form as FrmInfo;
        }

        private static void SetBackground(FrmInfo info, Color color)
        {
            if (info == null) return;
            foreach (CadControl cc in Find<CadControl>(info))
            {
                cc.BackColor = color;
                cc.Invalidate();
            }
        }

        /// <summary>
        /// The tables of the result grids the window shows.
        /// </summary>
        private static List<DataTable> ResultTables(FrmInfo info)
        {
            List<DataTable> dts = new List<DataTable>();
            foreach (PnlSimulationGrid grid in Grids(info))
            {
                DataTable dt = grid.gc.DataSource as DataTable;
                if (dt != null) dts.Add(dt);
            }
            return dts;
        }

        /// <summary>
        /// The criteria as FrmCriteria edits them: a table named after the voltage-drop results
        /// (LoadName, VoltageDrop) and one named after the wire-protection results (FuseName,
        /// CurrnetCriteria), one row per load or fuse.
        /// </summary>
        private static List<DataTable> CriteriaTables(FrmInfo info)
        {
            DataTable vol = new DataTable(ConnectionAnaylsisCol.DTVoltageDropResult);
            vol.Columns.Add("LoadName");
            vol.Columns.Add("VoltageDrop", typeof(double));
            DataTable cur = new DataTable(ConnectionAnaylsisCol.DTShortCurrentResult);
            cur.Columns.Add("FuseName");
            cur.Columns.Add("CurrnetCriteria", typeof(double));

            List<string> loads = new List<string>();
            List<string> fuses = new List<string>();
            foreach (DataTable dt in ResultTables(info))
            {
                if (dt.TableName == ConnectionAnaylsisCol.DTVoltageDropResult)
                {
                    foreach (DataRow row in dt.Rows)
                    {
                        string name = row[ConnectionAnaylsisCol.VoltageDropTableCol.LoadName].ToString();
                        if (loads.Contains(name)) continue;
                        loads.Add(name);
                        vol.Rows.Add(name, Arrange.TransferDouble(row[ConnectionAnaylsisCol.VoltageDropTableCol.VoltageCriteria].ToString()));
                    }
                }
                else if (dt.TableName == ConnectionAnaylsisCol.DTShortCurrentResult)
                {
                    foreach (DataRow row in dt.Rows)
                    {
                        string name = row[ConnectionAnaylsisCol.ShortCurrentTableCol.FuseName].ToString();
                        if (fuses.Contains(name)) continue;
                        fuses.Add(name);
                        cur.Rows.Add(name, Arrange.TransferDouble(row[ConnectionAnaylsisCol.ShortCurrentTableCol.ShortCurrnetCriteria].ToString()));
                    }
                }
            }
            return new List<DataTable> { vol, cur };
        }

        private static List<PnlSimulationGrid> Grids(FrmInfo info)
        {
            return Find<PnlSimulationGrid>(info);
        }

        private static List<T> Find<T>(Control parent) where T : Control
        {
            List<T> found = new List<T>();
            foreach (Control c in parent.Controls)
            {
                if (c is T) found.Add((T)c);
                found.AddRange(Find<T>(c));
            }
            return found;
        }
    }
}
