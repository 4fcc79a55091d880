/*
 * Shows criteria tables, one per tab. The form either exports them to Excel or, when it closes
 * without an export, copies the edited criteria back into the simulation result grids of the
 * FrmInfo that owns it. FormSetting must run first to build the tabs. Export and the closing
 * handler both expect each tab's first control to be a PnlPublicGrid. After Export sets _export,
 * closing leaves the owner's grids untouched.
 */
using System;
using System.Collections.Generic;

using System.Data;
using System.Linq;
using System.Windows.Forms;
using Simulation.Table;
using Simulation.UC;
using DevExpress.Utils;
using DevExpress.XtraBars;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraEditors;
using DevExpress.XtraTab.ViewInfo;
using DevExpress.XtraTab;
using DevExpress.XtraBars.Docking;
// using Lemonade.Mathmatics.Finite; (no file declares this namespace)
using Simulation.Function;

namespace Simulation.UI
{
    public partial class FrmCriteria : XtraForm
    {
        public bool _export { get; set; }
        #region 初始化
        public FrmCriteria(string uiname)
        {
            InitializeComponent();
            this.Text = uiname;            
        }
        #endregion

        /// <summary>
        /// Builds one tab per table and titles it with the table's TableName. The closing handler
        /// later matches that title against the result table names, so TableName decides whether a
        /// tab's rows are read back.
        /// </summary>
        public void FormSetting(List<DataTable> dts)
        {
            foreach (DataTable dt in dts)
            {
                PnlPublicGrid pnl = new PnlPublicGrid();
                var dp = new DevExpress.XtraTab.XtraTabPage();
                pnl.FormSetting(dt);
                dp.Controls.Add(pnl);
                dp.Text = dt.TableName;
                pnl.Dock = DockStyle.Fill;
                this.xtraTabControl1.TabPages.Add(dp);
            }
        }

        /// <summary>
        /// Exports every tab's grid to the same path and passes the tab title with each call.
        /// </summary>
        public void Export(string path)
        {
            foreach (XtraTabPage tab in xtraTabControl1.TabPages)
            {
                var pnl = tab.Controls[0] as PnlPublicGrid;
                
                pnl.ExcelExport(path, tab.Text);
            }
            _export = true;
        }
        private void FrmCriteria_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (_export) return;
            // Criteria are keyed by load name and by fuse name. When a name appears in several
            // rows, the first row's value is the one kept.
            var volDic = new Dictionary<string, double>();
            var shortDic = new Dictionary<string, double>();
            foreach (XtraTabPage tab in xtraTabControl1.TabPages)
            {
                var pnl = tab.Controls[0] as PnlPublicGrid;
                var dt = pnl.gc.DataSource as DataTable;
                if (tab.Text == ConnectionAnaylsisCol.DTVoltageDropResult)
                {
                    foreach (DataRow row in dt.Rows)
                    {
                        var loadName = row["LoadName"].ToString();
                        var volDrop = Convert.ToDouble(row["VoltageDrop"]);
                        if (!volDic.ContainsKey(loadName))
                            volDic.Add(loadName, volDrop);
                    }
                }
                else if (tab.Text == ConnectionAnaylsisCol.DTShortCurrentResult)
                { 
                    foreach (DataRow row in dt.Rows)
                    {
                        var fuseName = row["FuseName"].ToString();
                        var crit = Convert.ToDouble(row["CurrnetCriteria"]);
                        if (!shortDic.ContainsKey(fuseName))
                            shortDic.Add(fuseName, crit);
                    }
                }

            }

            // The owner must be a FrmInfo. Each child of its first root dock panel is expected to
            // hold a PnlSimulationGrid two control levels down.
            var pnlConnDiagnosis = (this.Owner as FrmInfo).ucDock1.dockManager1.RootPanels.First().Controls;

            foreach (DockPanel pnlSimulationDock in pnlConnDiagnosis)
            {
                var pnlSimGrid = pnlSimulationDock.Controls[0].Controls[0] as PnlSimulationGrid;
                var dt = pnlSimGrid.gc.DataSource as DataTable;
                if (dt.TableName == ConnectionAnaylsisCol.DTVoltageDropResult)
                {
                    foreach (DataRow row in dt.Rows)
                    {
                        var loadName = row[ConnectionAnaylsisCol.VoltageDropTableCol.LoadName].ToString();

                        // Rows whose load has no criterion in this form keep their current value.
                        // For example, a Lamp → 0.5 entry sets VoltageCriteria to 0.5 on every
                        // Lamp row.
                        if (!volDic.ContainsKey(loadName))
                            continue;
                        var crit = volDic[loadName];
                        row[ConnectionAnaylsisCol.VoltageDropTableCol.VoltageCriteria] = crit;
                    }

                }
                else if (dt.TableName == ConnectionAnaylsisCol.DTShortCurrentResult)
                {
                    foreach (DataRow row in dt.Rows)
                    {
                        var fuseName = row[ConnectionAnaylsisCol.ShortCurrentTableCol.FuseName].ToString();

                        // Only fuses that are listed in the short-current tab get a new criterion.
                        // The value goes into the ShortCurrnetCriteria column.
                        if (!shortDic.ContainsKey(fuseName))
                            continue;
                        var crit = shortDic[fuseName];
                        row[ConnectionAnaylsisCol.ShortCurrentTableCol.ShortCurrnetCriteria] = crit;
                    }
                }
            }
        }
    }
}
